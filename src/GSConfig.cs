/*
 * Holds the leaderboard and achievement IDs and initialises Play Games on mobile builds. Start
 * stores the instance statically and subscribes to authentication success, which sets isSignG, and
 * OnDisable unsubscribes. The static checkAchievments compares the saved total score against five
 * thresholds and unlocks each one reached.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour
{

    public static string LB_1 = "YOUR_LEADERBOARD_ID";
    public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
    public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
    public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
    public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
    public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";

    /// <summary>
    /// Set in Start, so it stays null until a GSConfig has started.
    /// </summary>
    public static GSConfig mee;

	public static bool isSignG;


	void Start()
	{


		mee = this;


		if(gameConfigs.ForMobile){

			PlayGameServices.init("YOUR_PLAY_GAMES_APP_ID",true,true,true);

			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;

		}

	
	
		// Written only when absent, so a value stored earlier survives later launches.
		if(!PlayerPrefs.HasKey(gameConfigs.NoAdsDone)){
			
			PlayerPrefs.SetString(gameConfigs.NoAdsDone, "false");
			
		}





	}


    public void SubmitScore(int scoree)
    {
		
        PlayGameServices.submitScore(LB_1, scoree);
    }
	

	void Update()
	{



	}
	
	void OnDisable()
	{

	
		if(gameConfigs.ForMobile){


			// Mirrors the subscription in Start under the same ForMobile condition.
			GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;

		}
		

	}


	void authenticationSucceededEvent(string param)
	{
		
		isSignG = true;

		
	}
	





    public static void checkAchievments(){

        if (gameConfigs.ForMobile)
        {

          

                // The thresholds are cumulative, so a total of 30 unlocks the first three
                // achievements. A missing key reads as 0 and unlocks none.
                if (PlayerPrefs.GetInt(Manager.TotalScore) >= 5)
                {
                    PlayGameServices.unlockAchievement(ACH_1, true);
                }
                if (PlayerPrefs.GetInt(Manager.TotalScore) >= 15)
                {
                    PlayGameServices.unlockAchievement(ACH_2, true);
                }
                if (PlayerPrefs.GetInt(Manager.TotalScore) >= 30)
                {
                    PlayGameServices.unlockAchievement(ACH_3, true);
                }
                if (PlayerPrefs.GetInt(Manager.TotalScore) >= 50)
                {
                    PlayGameServices.unlockAchievement(ACH_4, true);
                }
                if (PlayerPrefs.GetInt(Manager.TotalScore) >= 80)
                {
                    PlayGameServices.unlockAchievement(ACH_5, true);
                }
         

        }

    }

}
