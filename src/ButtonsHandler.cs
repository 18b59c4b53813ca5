/*
 * Turns a finished touch on the menu into a button action. Each frame, the first touch is cast as
 * a ray from UICamera, and when that touch ends or is cancelled over a collider, the collider's
 * tag picks which handler runs. Every handler plays SoundManager's first clip as a click. The
 * handlers then load the game scene, open or close the settings and help panels, open leaderboards
 * or a store page, or flip the music and sound mute flags. The two mute toggles keep their state
 * in the PlayerPrefs keys "Music" and "Sound", where 1 means muted, and show that state on the
 * tapped button's material.
 */
using UnityEngine;

public class ButtonsHandler : MonoBehaviour
{    
    /// <summary>
    /// Camera that turns the touch point into a ray; if left unset in the inspector, Start fills it
    /// from the object tagged MainCamera.
    /// </summary>
    public Camera UICamera;
    /// <summary>
    /// HowToPlay is the help panel that ShowHelp and CloseHelp scale in and out; HelpTint is shown
    /// and hidden alongside it.
    /// </summary>
    public GameObject HowToPlay, HelpTint;
    
    private Ray ray;
    private RaycastHit hit;
    private Vector3 touchPosition;
    private Touch currentTouch;
    
    void Start()
    {        
        if (!UICamera)                
            UICamera = GameObject.FindGameObjectWithTag("MainCamera").camera;        
    }
    
    void Update()
    {
        // With no touches there is nothing to test this frame; only touch 0 is read, so any
        // further fingers are ignored.
        if (Input.touchCount <= 0)
            return;
        currentTouch = Input.GetTouch (0);
        touchPosition = currentTouch.position;
        ray = UICamera.ScreenPointToRay (touchPosition);
        // The ray test runs on every frame of a touch, but actions fire only in the Ended or
        // Canceled phase, so a press acts once, on lift, on whatever collider is under the finger
        // at that moment.
        if (Physics.Raycast (ray, out hit)) {
            if (currentTouch.phase == TouchPhase.Ended || currentTouch.phase == TouchPhase.Canceled) {
                // The tags are compared with independent ifs; a collider has one tag, so at most
                // one handler runs per touch.
                if (hit.collider.tag == "Play")
                    Play ();
                if (hit.collider.tag == "Settings")
                    OpenSettings ();
                if (hit.collider.tag == "SettingsClose")
                    CloseSettings ();
                if (hit.collider.tag == "LeaderBoard")
                    ShowLeaderBoard ();
                if (hit.collider.tag == "MoreGames")
                    ShowMoreGames ();
                if (hit.collider.tag == "Music")
                    OnOffBGSound (hit.collider.renderer);
                if (hit.collider.tag == "Sound")
                    OnOffSound (hit.collider.renderer);
                if (hit.collider.tag == "Help")
                    ShowHelp ();
                if (hit.collider.tag == "NoAds")
                    RemoveAds ();
                if (hit.collider.tag == "HelpClose")
                    CloseHelp ();
                if (hit.collider.tag == "Restore")
                    Restore ();
            }
        }
    }
    
    void Play()
    {
        if (SoundManager.Instance)
            SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[0]);
        Application.LoadLevel("JellyGame");
    }
    
    void OpenSettings()
    {
        if (SoundManager.Instance)
            SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[0]);
        // Settings do not open while WebViewTest reports the more-games view as showing; closing
        // them has no such check.
        if (!WebViewTest.ismoreGamesShowing)
            StartCoroutine(SettingsEffects.Instance.SetActiveSettings(true, 0f));
    }
    
    void CloseSettings()
    {
        if (SoundManager.Instance)
            SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[0]);
        StartCoroutine(SettingsEffects.Instance.SetActiveSettings(false, 0f));
    }
    
    void ShowLeaderBoard()
    {
        if (SoundManager.Instance)
            SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[0]);
        Debug.Log("Show Leader board");
        // If the player is not signed in, the tap only starts authentication and shows no
        // leaderboard; a later tap after sign-in shows it.
        if (!PlayGameServices.isSignedIn())
            PlayGameServices.authenticate();
        else
            PlayGameServices.showLeaderboards();
    }
    
    void ShowMoreGames()
    {
        if (SoundManager.Instance)
            SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[0]);
        Debug.Log("Show More Games");
        Application.OpenURL("market://search?q=pub:Example Studio");
    }
    
    void OnOffBGSound(Renderer renderer)
    {
        if (SoundManager.Instance)
            SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[0]);        
        // A Music flag of 0, which is also the default when the key is unset, means music plays.
        // On the first ever tap, GetInt returns 0, so 1 is written and BGSoundManager is muted;
        // the next tap writes 0 and unmutes it.
        if (PlayerPrefs.GetInt("Music", 0) == 0) {
            PlayerPrefs.SetInt("Music", 1);
            BGSoundManager.Instance.IsMute = true;
        } else {
            PlayerPrefs.SetInt("Music", 0);
            BGSoundManager.Instance.IsMute = false;
        }
        // The shader's _Progress takes the stored flag, 0 or 1, so the button's look tracks the
        // muted state.
        renderer.material.SetFloat("_Progress", PlayerPrefs.GetInt("Music"));
    }
    
    void OnOffSound(Renderer renderer)
    {
        // Same toggle as the music button, but for sound effects and the "Sound" key.
        if (PlayerPrefs.GetInt("Sound", 0) == 0) {
            PlayerPrefs.SetInt("Sound", 1);
            SoundManager.Instance.IsMute = true;
        } else {
            PlayerPrefs.SetInt("Sound", 0);
            SoundManager.Instance.IsMute = false;
        }
        renderer.material.SetFloat("_Progress", PlayerPrefs.GetInt("Sound"));
        
        // The click is requested after the mute flag changes, unlike in the other handlers.
        if (SoundManager.Instance)
            SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[0]);
    }
    
    void ShowHelp()
    {        
        if (SoundManager.Instance)
            SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[0]);
        // The panel starts at zero scale and tweens to full size over 0.5 s; the tint appears at
        // once.
        HowToPlay.transform.localScale = Vector3.zero;
        HowToPlay.SetActive(true);
        HelpTint.SetActive(true);
        iTween.ScaleTo(HowToPlay, iTween.Hash("scale", Vector3.one, "time", 0.5f));
        Debug.Log("Show Help");
    }
    
    void RemoveAds()
    {
        if (SoundManager.Instance)
            SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[0]);
        Debug.Log("No ads button clicked");
        store.mee.CheckStore ();
    }
    
    void CloseHelp()
    {
        if (SoundManager.Instance)
            SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[0]);
        HelpTint.SetActive(false);
        // The panel shrinks to zero but stays active; ShowHelp resets its scale before showing it
        // again.
        iTween.ScaleTo(HowToPlay, iTween.Hash("scale", Vector3.zero, "time", 0.5f));
    }
    
    void Restore()
    {
        if (SoundManager.Instance)
            SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[0]);
        Debug.Log("Restore button clicked");
    }
}
