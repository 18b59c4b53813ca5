/*
 * Handles the player object's collisions. A piece whose tag matches Manager.PlayerType (blue for
 * 1, pink for 2) is eaten, which raises and saves the score. A piece of the other colour ends the
 * game. Score milestones held in static thresholds send camera messages to the GameManager object
 * and set enemyBirth1.PowerTypeGen to 1, while pieces tagged pwr alternate between two colour-swap
 * messages. Start must run before any collision, since it finds GameManager and resets the
 * thresholds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarResponse : MonoBehaviour {
	
	private GameObject GameM;
	public Tweens MouthAnim;
	public Texture FailMouth;
	public GameObject GameFailAnim;
	private static CarResponse _instance;
	/// <summary>
	/// Looks up the scene's CarResponse once and caches it; if none exists it returns null and
	/// searches again on the next call.
	/// </summary>
	public static CarResponse Instance
	{
    	get 
		{
        	if (_instance == null)
            	 _instance = GameObject.FindObjectOfType(typeof(CarResponse)) as CarResponse;
        	return _instance;
     	}
  	}
	
	/// <summary>
	/// Static fields outlive scene reloads, so the thresholds are reset to their defaults each time
	/// play starts.
	/// </summary>
	private void Start () {
		GameM = GameObject.Find("GameManager");
		//Defining PowerBoost Generation At level 5
		GenerateSecondJelly = DefaultSecondJelly;
		GoBackToFirst = DefaultGoBack;
	}
	
	public int count;
	public static int GenerateSecondJelly = 5;
	public static int GoBackToFirst = 15;
	public static int NoTakePower;
	public static int DefaultSecondJelly = 5;
	public static int DefaultGoBack = 15;
	
	/// <summary>
	/// Stops the mouth tween, then starts the ButtonAnims tween with 0 and the mouth tween with 0.5
	/// as their arguments.
	/// </summary>
	public IEnumerator PlayAnim()
	{
		MouthAnim.StopAnim();
		StartCoroutine(GetComponent<ButtonAnims>().StartAnim(0));
		StartCoroutine(MouthAnim.StartAnim(0.5f));
		yield return new WaitForSeconds(0.45f);
	}
	
	/// <summary>
	/// Disabling this collider stops further OnCollisionEnter calls; the fail effect is parented
	/// here so it moves with the player.
	/// </summary>
	public void FailAnim() 
	{
		// Player didnt have enough Energy Dissapear	
		collider.enabled = false;
		MouthAnim.renderer.material.mainTexture = FailMouth;
		MouthAnim.StopAnim();
		MouthAnim.transform.localPosition = new Vector3(-0.001000001f, 0.07f, -0.02783685f);
		MouthAnim.transform.localScale = new Vector3(0.02629165f, 0.01124517f, 0.02714919f);
		GameObject failEffect = Instantiate(GameFailAnim) as GameObject;
		failEffect.transform.position = transform.position;
		failEffect.transform.parent = transform;

	}
	
	
	void OnCollisionEnter(Collision collision)
	{
		//Animation for player
		iTween.PunchScale(gameObject, iTween.Hash("x",5f,"y",-5f,"time",0.5f));
		//Blue Player - Collision with type blue
		
		if(collision.gameObject.tag == "blue" && Manager.PlayerType == 1)
		{
			Destroy(collision.gameObject);
			Manager.Score++;
			// Saves the running score under the key held in Manager.LevelScore after every eaten
			// piece.
			PlayerPrefs.SetInt(Manager.LevelScore,Manager.Score);
			StartCoroutine( PlayAnim());
			//Spawn Frozen
			if(Manager.Score == GenerateSecondJelly)
			{
				// With defaults 5 and 15, MoveCam1 fires at score 5 and moves its next trigger to
				// 20, and MoveCamBack fires at 15 and moves its own to 30, so the two alternate:
				// 5, 15, 20, 30, 35, 45.
				GenerateSecondJelly = DefaultSecondJelly + GoBackToFirst;
				GameM.SendMessage("MoveCam1");
			}
			
			if(Manager.Score == GoBackToFirst)
			{
				GoBackToFirst += DefaultGoBack;
				GameM.SendMessage("MoveCamBack");
			}
			//First Powerup
			if(Manager.Score == 8 ||Manager.Score == 14 ||Manager.Score == 22 ||Manager.Score == 32 ||Manager.Score == 45
				||Manager.Score == 52 ||Manager.Score == 60)
			{
				// These are the blue-player milestones; the pink player has its own list below,
				// and scores 18 and 28 count as milestones only while NoTakePower is 1.
				enemyBirth1.PowerTypeGen = 1;
			}
			//Complementary Power
			if((Manager.Score == 18 && NoTakePower == 1) || (Manager.Score == 28 && NoTakePower == 1))
			{
				enemyBirth1.PowerTypeGen = 1;
			}
			
			GameM.SendMessage("CheckScore");
			//Just for control and showing a str in console, 
			print("collide:"+collision);
		}
		//Pink Player - Metal ingot collision
		if(collision.gameObject.tag == "pink" && Manager.PlayerType == 1)
		{

			// Making the ingot's collider a trigger ends physical contact with it before it is
			// destroyed.
			collision.collider.isTrigger = true;
			//End Game
			FailAnim();
			GameM.SendMessage("Result");
			//Destroy Metal ingot
			Destroy(collision.gameObject);
		}
		
		//Pink Player - Collision with type pink
		if(collision.gameObject.tag == "pink" && Manager.PlayerType == 2)
		{
			Destroy(collision.gameObject);
			Manager.Score++;
			PlayerPrefs.SetInt(Manager.LevelScore,Manager.Score);
			StartCoroutine( PlayAnim());
			//Spawn Frozen
			if(Manager.Score == GenerateSecondJelly)
			{
				GenerateSecondJelly = DefaultSecondJelly + GoBackToFirst;
				GameM.SendMessage("MoveCam1");
			}
			
			if(Manager.Score == GoBackToFirst)
			{
				GoBackToFirst += DefaultGoBack;
				GameM.SendMessage("MoveCamBack");
			}
			//First Powerup
			if(Manager.Score == 12 ||Manager.Score == 22 ||Manager.Score == 37 ||Manager.Score == 52 ||Manager.Score == 67)
			{
				enemyBirth1.PowerTypeGen = 1;
			}
			//Complementary Power
			if((Manager.Score == 18 && NoTakePower == 1) || (Manager.Score == 28 && NoTakePower == 1))
			{
				enemyBirth1.PowerTypeGen = 1;
			}
			
			GameM.SendMessage("CheckScore");
		}
		//Blue Player - Metal ingot collision
		if(collision.gameObject.tag == "blue" && Manager.PlayerType == 2)
		{
			collision.collider.isTrigger = true;
			//End Game
			FailAnim();
			GameM.SendMessage("Result");
			//Destroy Metal ingot
			Destroy(collision.gameObject);
		}
		
		
		//Power in jellyfish
		if(collision.gameObject.tag == "pwr")
		{
			if(SoundManager.Instance)
			{
				SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[3]);
			}
			// The first pwr hit sends ChangeBluToPinkLJ, and the second sends ChangePinkToBluLJ
			// and resets count to 0, so later hits keep alternating.
			count++;
			
			if(count == 1)
			{
				GameM.SendMessage("ChangeBluToPinkLJ");
				Destroy(collision.gameObject);
			}
			if(count == 2)
			{
				GameM.SendMessage("ChangePinkToBluLJ");
				Destroy(collision.gameObject);
				count=0;
			}
			print ("Change Blue to PInk");
		}
		
	}
}
