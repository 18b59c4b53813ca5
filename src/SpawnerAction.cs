/*
 * Plays a sprite frame animation: spriteAnim restarts a repeating 0.05 s step through frames 0 to
 * 8, and Anim shows frame 2.
 */
using UnityEngine;

public class SpawnerAction : MonoBehaviour {

	public static SpawnerAction Go_Anim;

	public Sprite[] sprite;
	private SpriteRenderer spriteRenderer;

	int count;
	void Start ()
	{
		Go_Anim = this;
		spriteRenderer = GetComponent <SpriteRenderer>();
		if (spriteRenderer.sprite == null) {
			spriteRenderer.sprite = sprite[0];
		}
	}

	public void spriteAnim(){

		CancelInvoke ("animateIt");



		count = 0;
		InvokeRepeating ("animateIt", 0, 0.05f);

		print ("count:" + count);

	}

	void animateIt(){



		// At 9 the count wraps without drawing, so frame 8 is held for one extra step.
		if (count>=9) {
			count = 0;
			return;
		}
		spriteRenderer.sprite = sprite[count];



		count ++;
	}

	public void Anim(){
		spriteRenderer.sprite = sprite [2];
	}

}
