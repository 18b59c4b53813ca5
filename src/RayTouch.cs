/*
 * Moves one or two jellies sideways in response to screen taps. Start blocks tapping until the
 * FirstHelp preference is set. Each frame TouchingObj does nothing while the game is paused or
 * finished or while tapping is blocked. Otherwise it plays a sound for each new touch, marks help
 * screens as seen, and toggles a jelly. In two-jelly play the left half of the screen drives Obj1
 * and the right half drives Obj2; otherwise every tap drives Obj1.
 */
using UnityEngine;

public class RayTouch : MonoBehaviour {

	public bool Is_Left;
	public bool Is_Right;
    public GameObject Obj1;
	public GameObject Obj2;
	/// <summary>
	/// Static, so it is shared by all instances and other classes can set it.
	/// </summary>
	public static bool CanTap =true;

	float percent;
	Vector3[] positions;

	private RaycastHit hit = new RaycastHit ();
	private Ray ray = new Ray ();
	// Use this for initialization
	void Start () {

		Is_Left = false;
		Is_Right = false;
        

        if (PlayerPrefs.GetInt ("FirstHelp", 0) == 0) {
			CanTap =false;
		}
		else {
			PlayerPrefs.SetInt("SpecialHelp",1);
			CanTap = true;
		}
		

	}
	
	// Update is called once per frame
	void Update () {
          TouchingObj();


	}

    void PerabolaPath()
    {
        percent = 0.0f;

        // Each step runs every 0.01 s and adds 0.01 to percent, so about 100 steps carry Obj1
        // along positions before the punch.
        InvokeRepeating("increaseAmount", 0.0f, 0.01f);
    }

    void increaseAmount()
    {
        percent += 0.01f;
        iTween.PutOnPath(Obj1, positions, percent);
        if (percent >= 1)
        {
            CancelInvoke("increaseAmount");
            iTween.PunchScale(Obj1, new Vector3(0.25f, -0.5f, 0), 1);
        }
    }


    void HandleFirstJelly()
    {
		if (Is_Left == false) {
			Is_Left = true;
			iTween.MoveTo (Obj1, iTween.Hash ("x", -2.47f, "time", 0.5f, "easetype", "easeOutQuad"));
		} else {
			Is_Left = false;
			iTween.MoveTo (Obj1, iTween.Hash ("x",-.93f , "time", 0.5f, "easetype", "easeOutQuad"));
		}

    }

    void HandleSecondJelly()
    {
		if (Is_Right == false) {
			Is_Right = true;
			iTween.MoveTo (Obj2, iTween.Hash ("x", 2.26f, "time", 0.5f, "easetype", "easeOutQuad"));
		} else {
			Is_Right = false;
			iTween.MoveTo (Obj2, iTween.Hash ("x", .68f, "time", 0.5f, "easetype", "easeOutQuad"));
		}
    }

	void TouchingObj()
	{
		if (Manager.gamePaused||Manager.IsGameFinished)
			return;
		
		if (!CanTap)
			return;
		

		if (Input.touchCount > 0) {
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {

					if(SoundManager.Instance)
						SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[2]);

					// The tap that marks the first help as seen sets CanTap to false but still
					// goes on to move a jelly below.
					if(PlayerPrefs.GetInt ("FirstHelp", 0) == 0){

						PlayerPrefs.SetInt ("FirstHelp",1);
						CanTap =false;

						StartCoroutine (enemyBirth1.Instance.CloseHelp (.35f));
					}
				
					if(enemyBirth1.Instance.IsShownSpecialHelp && PlayerPrefs.GetInt ("SpecialHelp", 0) == 0)
					{
						PlayerPrefs.SetInt ("SpecialHelp", 1);
						StartCoroutine (enemyBirth1.Instance.CloseSecondHelp (.35f));
					}

					if (Manager.IsTwoJelliesPlayStarted) {
						if (touch.position.x < Screen.width / 2)
							HandleFirstJelly ();
						else
							HandleSecondJelly ();
					}
                    else
                        HandleFirstJelly();
				}
			}
		}
	}
	
}
