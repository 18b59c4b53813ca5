/*
 * Animates a settings panel open and closed with iTween scale tweens. Awake records each element's
 * authored scale as its tween target and shrinks the element to zero, so the panel starts hidden.
 * Callers reach the component through the cached Instance and run the SetActiveSettings coroutine,
 * which grows the background, title and buttons in turn, or shrinks them in reverse, then calls
 * store.mee.checkLocks().
 */
using UnityEngine;
using System.Collections;

public class SettingsEffects : MonoBehaviour
{
    public GameObject Tint;
    public GameObject SettingsBG;
    public GameObject SettingsTitle;
    public GameObject[] Buttons;

    /// <summary>
    /// These targets must be read in SetDefaults before anything zeroes localScale, since
    /// afterwards the authored size is lost.
    /// </summary>
    private Vector3 targetSettingsBGScale;
    private Vector3 targetSettingsTitleScale;
    private Vector3[] targetButtonsScales;

    private static SettingsEffects _instance;
    public static SettingsEffects Instance
    {
        get
        {
            if (_instance == null)
            {
                // If the scene has no such component this stays null, and the search repeats on
                // every access.
                _instance = FindObjectOfType<SettingsEffects>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        SetDefaults();
    }

    void SetDefaults()
    {
        Tint.SetActive(false);

        targetSettingsBGScale = SettingsBG.transform.localScale;
        SettingsBG.transform.localScale = Vector3.zero;

        targetSettingsTitleScale = SettingsTitle.transform.localScale;
        SettingsTitle.transform.localScale = Vector3.zero;

        // Each target shares its index with Buttons, so the open loop can restore every button's
        // own size.
        targetButtonsScales = new Vector3[Buttons.Length];
        for (int i = 0; i < Buttons.Length; i++)
        {
            targetButtonsScales[i] = Buttons[i].transform.localScale;
            Buttons[i].transform.localScale = Vector3.zero;
        }
    }

    public IEnumerator SetActiveSettings(bool isActive, float waitTime)
    {
        // Nothing changes until waitTime seconds have passed.
        yield return new WaitForSeconds(waitTime);

        if (isActive == true)
        {
            Tint.SetActive(true);
            SettingsBG.SetActive(true);
            iTween.ScaleTo(SettingsBG, iTween.Hash("scale", targetSettingsBGScale, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
            yield return new WaitForSeconds(0.4f);

            // The title starts flat on y only, so just its height bounces in.
            SettingsTitle.transform.localScale = new Vector3(targetSettingsTitleScale.x, 0, targetSettingsTitleScale.z);
            SettingsTitle.SetActive(true);
            iTween.ScaleTo(SettingsTitle, iTween.Hash("y", targetSettingsTitleScale.y, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.3f);

            // GetInt returns 0 for a missing key, so an unset preference gives _Progress 0;
            // Buttons needs at least two entries here.
            Buttons[0].renderer.material.SetFloat("_Progress", PlayerPrefs.GetInt("Music"));
            Buttons[1].renderer.material.SetFloat("_Progress", PlayerPrefs.GetInt("Sound"));

            for (int i = 0; i < Buttons.Length; i++)
            {
                Buttons[i].SetActive(true);
                iTween.ScaleTo(Buttons[i], iTween.Hash("scale", targetButtonsScales[i], "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
                // Starts are staggered, so three buttons begin at 0, 0.15 and 0.3 seconds.
                yield return new WaitForSeconds(0.15f);
            }
        }
        else
        {
            // Closing runs last button first, reversing the opening order.
            for (int i = Buttons.Length - 1; i >= 0; i--)
            {
                Buttons[i].SetActive(true);
                iTween.ScaleTo(Buttons[i], iTween.Hash("scale", Vector3.zero, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(0.3f);

            iTween.ScaleTo(SettingsTitle, iTween.Hash("scale", Vector3.zero, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
            iTween.ScaleTo(SettingsBG, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
            yield return new WaitForSeconds(0.4f);
            // The tint goes after 0.4 seconds, before the 0.5 second background tween ends.
            Tint.SetActive(false);
        }
        store.mee.checkLocks();
    }
}
