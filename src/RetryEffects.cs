/*
 * Builds the retry screen as a staged animation. Awake hides each panel, and ShowRetry brings them
 * in one by one about 0.3 s apart, each scaled or moved in from zero. ShowButtons runs alongside
 * that sequence and pops the buttons in one at a time, then bounces one chosen at random.
 */
using UnityEngine;
using System.Collections;

public class RetryEffects : MonoBehaviour
{
	public GameObject BGMain;
	public GameObject Tint;
	public GameObject Title;
	public GameObject BG;
	public GameObject Awesome;
	public GameObject ScoreBG;
	public GameObject Score;
	public GameObject BestScore;
	public GameObject[] Buttons;
	public Texture[] Compliments;

	private static RetryEffects _instance;
	public static RetryEffects Instance { 
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<RetryEffects> ();
			}
			return _instance;
		}
	}

	void Awake()
	{		
		SetDefaults ();
	}

	void SetDefaults()
	{
		BGMain.SetActive (false);
		Tint.SetActive (false);
		Title.SetActive (false);
		BG.SetActive (false);
		ScoreBG.SetActive (false);
		Score.SetActive (false);
		BestScore.SetActive (false);

		for (int i=0; i<Buttons.Length; i++) {
			Buttons [i].SetActive (false);
		}
	}
    		
	/// <summary>
	/// Title appears about 0.35 s after the background starts sliding up from 15 units below. The
	/// buttons begin after a further 0.3 s delay, so they overlap the compliment and score panels.
	/// </summary>
	public IEnumerator ShowRetry()
	{		
		iTween.MoveFrom (BGMain, iTween.Hash ("y",-15, "time", .3f,"islocal",true, "easetype", iTween.EaseType.linear));
		BGMain.SetActive (true);
		
		yield return new WaitForSeconds (.35f);
		
		iTween.ScaleFrom (Title, iTween.Hash ("x", 0, "time", .3f, "easetype", iTween.EaseType.easeOutBounce));
		Title.SetActive (true);
		StartCoroutine (Title.GetComponent<Tweens> ().StartAnim (.4f));

		yield return new WaitForSeconds (.3f);
		
		iTween.ScaleFrom (BG, iTween.Hash ("scale", Vector3.zero, "time", .3f, "easetype", iTween.EaseType.easeOutBack));
		BG.SetActive (true);
		
		StartCoroutine (ShowButtons (.3f));
		
		yield return new WaitForSeconds(.3f);
		
		// The compliment image depends on the score: under 10 uses image 0, 10 to 29 uses image 1,
		// and 30 or more uses image 2.
		if (Manager.Score < 10) {
			Awesome.renderer.material.mainTexture = Compliments[0];
		} else if (Manager.Score < 30) {
			Awesome.renderer.material.mainTexture = Compliments[1];
		} else {
			Awesome.renderer.material.mainTexture = Compliments[2];
		}
		iTween.ScaleFrom (Awesome, iTween.Hash ("scale", Vector3.zero, "time", .3f, "easetype", iTween.EaseType.easeOutBounce));
		Awesome.SetActive (true);
		StartCoroutine (Awesome.GetComponent<Tweens> ().StartAnim (.4f));
		
		yield return new WaitForSeconds(.3f);
		
		iTween.ScaleFrom (ScoreBG, iTween.Hash ("scale", Vector3.zero, "time", .3f, "easetype", iTween.EaseType.easeOutBack));
		ScoreBG.SetActive (true);
		StartCoroutine (ScoreBG.GetComponent<Tweens> ().StartAnim (.4f));
		
		yield return new WaitForSeconds(.3f);
		
		Score.SetActive (true);
		BestScore.SetActive (true);
	}

	public IEnumerator ShowButtons(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		
		// The integer range gives 0 to 3, and any nonzero value is shifted up by 2, so the
		// bouncing button is index 0, 3, 4 or 5. If the array is too short to reach that index, no
		// button bounces.
		int randomVal = Random.Range(0,4);
		if(randomVal > 0)
		{
		    randomVal = randomVal+2;
		}
		for(int i=0; i< Buttons.Length; i++)
		{
			iTween.ScaleFrom(Buttons[i], iTween.Hash("scale", Vector3.zero, "time",.3f,"easetype",iTween.EaseType.easeOutBounce));
			Buttons[i].SetActive(true);
			if(i == randomVal)
			{
				StartCoroutine(Buttons[i].GetComponent<ButtonAnims>().StartAnim(.4f));			
			}
			// Buttons appear 0.1 s apart.
			yield return new WaitForSeconds(.1f);
		}
	}
}
