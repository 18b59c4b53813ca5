using UnityEngine;

/// <summary>
/// Plays the game's sounds once each: Clips 0 button, 1 spawn, 2 tap, 3 power.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public AudioClip[] Clips;
	public bool IsMute;

	private static SoundManager _instance;
	public static SoundManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<SoundManager>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		// Same encoding as the Sound toggle: 1 means muted.
		IsMute = PlayerPrefs.GetInt("Sound", 0) == 1;
	}

	public void PlayAudioClip(AudioClip clip)
	{
		if (!IsMute)
			audio.PlayOneShot(clip);
	}
}
