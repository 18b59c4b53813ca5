/*
 * Does the same removal work as EndDanger, but ignores every hit until
 * Manager.IsTwoJelliesPlayStarted is set. Here a power tile sets CarResponse.NoTakePower instead.
 * Game over goes through CarResponse1 when a blue hit meets PlayerRJType 2 or a pink hit meets
 * PlayerRJType 1.
 */
using UnityEngine;

public class EndDangerRj : MonoBehaviour {

	private GameObject GameM;
	void Start()
	{
		GameM = GameObject.Find ("GameManager");
	}
	
	public GameObject YellowAnim;
	public GameObject VioletAnim;	
	void OnCollisionEnter (Collision collision)
	{
		// Because of this early return, hits before two-player play starts neither remove pieces
		// nor end the game.
		if (!Manager.IsTwoJelliesPlayStarted)
			return;

		Collider otherCol = collision.collider;
		
		otherCol.isTrigger = true;
		if (otherCol.gameObject.tag == "blue") {
			
			otherCol.rigidbody.isKinematic = true;
			otherCol.GetComponent<Animator> ().enabled = false;
			
			GameObject KillAnim = Instantiate (VioletAnim) as GameObject;
			KillAnim.transform.position = otherCol.gameObject.transform.position;
			// The object survives until frame end, so the game-over tests below still see its blue
			// tag.
			Destroy (otherCol.gameObject, 0);
			Destroy (KillAnim, 0.35f);
			
		} else {
		}
		
		if (otherCol.gameObject.tag == "pink") {
			
			otherCol.rigidbody.isKinematic = true;
			otherCol.GetComponent<Animator> ().enabled = false;
			
			GameObject KillAnim = Instantiate (YellowAnim) as GameObject;
			KillAnim.transform.position = otherCol.gameObject.transform.position;
			Destroy (otherCol.gameObject, 0);
			Destroy (KillAnim, 0.35f);
		}
		
		if (otherCol.gameObject.tag == "pwr") {
			Debug.Log ("power tile touched");
			if (SoundManager.Instance)
				SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[3]);
			CarResponse.NoTakePower = 1;
			otherCol.rigidbody.isKinematic = true;
			// Flattens the tile's z scale to 0 over 0.2 seconds, which finishes well before the
			// one-second destroy.
			iTween.ScaleTo (otherCol.gameObject, iTween.Hash ("z", 0, "time", 0.2f));
			Destroy (otherCol.gameObject, 1);
			
		}else
		{}

		if (otherCol.gameObject.tag == "blue" && Manager.PlayerRJType == 2) {
			CarResponse1.Instance.FailAnim();
			GameM.SendMessage("Result");
			print ("BlueEnem GameOver");
		}

		if (otherCol.gameObject.tag == "pink" && Manager.PlayerRJType == 1) {
			CarResponse1.Instance.FailAnim();
			GameM.SendMessage("Result");
			print ("PinkEnem GameOver");
		}
		
	}
}
