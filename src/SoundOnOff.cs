/*
 * Keeps a sound on/off setting in PlayerPrefs and applies it to the global AudioListener volume
 * and to this object's GUITexture. On the first run the Sound key is set to On, once. Update flips
 * the setting when the left mouse button is pressed inside the texture's screen rect.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour {

	public Texture onTexture;

	public Texture OffTexture;

	void Start () {

		FirstTimeSoundOn ();
		CheckSound ();
	}
	
	// Update is called once per frame
	void Update () {

		if( transform.guiTexture.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)) {
			
			SwitchSound ();
		}
	}

	void FirstTimeSoundOn()
	{
		if(PlayerPrefs.GetInt ("OneTimeSoundCheck") == 0){
			
			Debug.Log ("SoundOn");
			
			PlayerPrefs.SetString ("Sound", "On");
			PlayerPrefs.SetInt ("OneTimeSoundCheck", 1);
			
			AudioListener.volume = 1.0f;
			
		}
	}


	void CheckSound()
	{
		// Any stored value other than On counts as muted.
		if (PlayerPrefs.GetString ("Sound") != "On") {
			
			AudioListener.volume = 0;
			transform.guiTexture.texture =  OffTexture;
			
		}
		else
		{

			AudioListener.volume = 1;
			transform.guiTexture.texture =  onTexture;

		}
	}
	void SwitchSound()
	{
		if(PlayerPrefs.GetString ("Sound") != "On")
		{
			transform.guiTexture.texture = onTexture;
			Debug.Log ("On");
			PlayerPrefs.SetString ("Sound", "On");
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
			transform.guiTexture.texture = OffTexture;
			PlayerPrefs.SetString ("Sound", "Off");
			Debug.Log ("Off");
		}
		
	}
}
