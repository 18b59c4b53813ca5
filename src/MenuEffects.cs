/*
 * Sets up the main menu. On Awake it flattens the jelly, applies the saved mute flags to both
 * sound managers and starts the first background clip. On Start it launches a timed intro
 * coroutine and runs the menu page actions through gameConfigs. The coroutine reveals the jelly,
 * the title pieces, the wheel and the four buttons in turn, with waits between them.
 */
using UnityEngine;
using System.Collections;
using com.solvara;

public class MenuEffects : MonoBehaviour
{
    /// <summary>
    /// Flattened to zero Y scale by SetDefaults, so StartAnim can grow it back to 1.
    /// </summary>
    public GameObject MainJelly;
    public GameObject[] Title;
    public GameObject YellowWheel;
    /// <summary>
    /// StartAnim uses indices 0 to 3, so at least four entries are needed.
    /// </summary>
    public GameObject[] Buttons;

    void Awake()
    {
        SetDefaults();
        // Both mute flags are set before the first background clip is requested.
        SetSound();        
        BGSoundManager.Instance.PlayAudioClip(BGSoundManager.Instance.Clips[0]);
    }
    
    void Start()
    {   
        StartCoroutine(StartAnim(1.0f));
        gameConfigs.mee.runActions(gameConfigs.MENU_page);
        print("correct place for menu run actions tortatix.......");
    }
    
    void SetDefaults()
    {
        MainJelly.transform.localScale = new Vector3(1, 0, 1);
    }
    
    IEnumerator StartAnim(float waitTime)
    {            
        yield return new WaitForSeconds(waitTime);
        
        // The jelly grows in Y from 0 to 1 over 0.5 s with an elastic ease; its own Tweens
        // animation starts 0.5 s later.
        iTween.ScaleTo(MainJelly, iTween.Hash("y", 1, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(MainJelly.GetComponent<Tweens>().StartAnim(0.1f));
        yield return new WaitForSeconds(0.5f);
        
        for(int i = 0; i < Title.Length; i++)
        {
            // Each title piece starts three times wider and bounces back to its set width over 1
            // s; the pieces start 0.3 s apart.
            iTween.ScaleFrom(Title[i], iTween.Hash("x", (Title[i].transform.localScale.x * 3), "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce));
            Title[i].SetActive(true);
            StartCoroutine(Title[i].GetComponent<Tweens>().StartAnim(1.1f));
            yield return new WaitForSeconds(0.3f);
        }
        
        yield return new WaitForSeconds(0.7f);
        iTween.ScaleFrom(YellowWheel, iTween.Hash("scale", Vector3.zero, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
        StartCoroutine(YellowWheel.GetComponent<ButtonAnims>().StartAnim(0.4f));
        YellowWheel.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        
        iTween.ScaleFrom(Buttons[0], iTween.Hash("scale", Vector3.zero, "time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
        Buttons[0].SetActive(true);
        yield return new WaitForSeconds(0.3f);
        
        iTween.ScaleFrom(Buttons[1], iTween.Hash("scale", Vector3.zero, "time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ScaleFrom(Buttons[2], iTween.Hash("scale", Vector3.zero, "time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
        Buttons[1].SetActive(true);
        Buttons[2].SetActive(true);
        yield return new WaitForSeconds(0.4f);
        
        // The last button slides in to its placed position from one unit left of it and one unit
        // up.
        iTween.MoveFrom(Buttons[3], iTween.Hash("position", Buttons[3].transform.position + new Vector3(-1, 1, 0), "time", 0.3f, "easetype", iTween.EaseType.linear));
        Buttons[3].SetActive(true);
        
    }
    
    void SetSound()
    {
        // The flag meaning matches ButtonsHandler: 1 means muted, and 0 or a missing key means
        // playing.
        if (PlayerPrefs.GetInt("Music", 0) == 1)
            BGSoundManager.Instance.IsMute = true;
        else
            BGSoundManager.Instance.IsMute = false;
        
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
            SoundManager.Instance.IsMute = true;
        else
            SoundManager.Instance.IsMute = false;
    }
}
