/*
 * Handles whatever collides with this object. Blue and pink pieces are removed and replaced by a
 * burst effect that lasts 0.35 s. A power tile plays a sound, sets CarResponse1.NoTakePowerRJ and
 * shrinks away. A blue hit ends the game when Manager.PlayerType is 1, and a pink hit does so when
 * it is 2.
 */
using UnityEngine;

public class EndDanger : MonoBehaviour
{
	private GameObject GameM;
	void Start()
	{
		// Looked up by name once, so each game-over branch below can send Result to it.
		GameM = GameObject.Find ("GameManager");
	}
	
	public GameObject YellowAnim;
	public GameObject VioletAnim;

	void OnCollisionEnter (Collision collision)
	{

		Collider otherCol = collision.collider;

		// As a trigger, the collider stops pushing physically while it is removed or shrunk.
		otherCol.isTrigger = true;

		if (otherCol.gameObject.tag == "blue") {
			
			otherCol.rigidbody.isKinematic = true;
			otherCol.GetComponent<Animator> ().enabled = false;
		
			GameObject KillAnim = Instantiate (VioletAnim) as GameObject;
			KillAnim.transform.position = otherCol.gameObject.transform.position;
			// Destroy only takes effect at the end of the frame, so the tag checks further down
			// still read this object's tag.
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
		} else {

		}

		if (otherCol.gameObject.tag == "pwr") {
			Debug.Log ("power tile touched");
			if (SoundManager.Instance)
				SoundManager.Instance.PlayAudioClip(SoundManager.Instance.Clips[3]);
			CarResponse1.NoTakePowerRJ = 1;
			otherCol.rigidbody.isKinematic = true;
			iTween.ScaleTo (otherCol.gameObject, iTween.Hash ("z", 0, "time", 0.2f));
				Destroy (otherCol.gameObject, 1);

		}

		if (otherCol.gameObject.tag == "blue" && Manager.PlayerType == 1) {
			 CarResponse.Instance.FailAnim();
			GameM.SendMessage("Result");
			print ("BlueEnem GameOver");
		}

		if (otherCol.gameObject.tag == "pink" && Manager.PlayerType == 2) {
			 CarResponse.Instance.FailAnim();
			GameM.SendMessage("Result");
			print ("PinkEnem GameOver");
		}
	}
}
