using UnityEngine;

/// <summary>
/// Plays the background music as a loop; IsMute silences it without stopping it.
/// </summary>
public class BGSoundManager : MonoBehaviour
{
	public AudioClip[] Clips;

	private static BGSoundManager _instance;
	public static BGSoundManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<BGSoundManager>();
			}
			return _instance;
		}
	}

	public bool IsMute
	{
		get { return audio.mute; }
		set { audio.mute = value; }
	}

	public void PlayAudioClip(AudioClip clip)
	{
		audio.clip = clip;
		audio.loop = true;
		audio.Play();
	}
}
