/*
 * Each Path collider that hits this object moves up to y = AlreadyAt × ImageLenth; with ImageLenth
 * 10, the third hit lands at 30.
 */
using UnityEngine;

public class PathReplacer : MonoBehaviour {

	public float ImageLenth;
	public int AlreadyAt = 0;

	void OnCollisionEnter(Collision otherCollision)
	{
		Collider otherCol = otherCollision.collider;
		if (otherCol.tag == "Path") {
			
			AlreadyAt++;
			Vector3 temp = otherCol.transform.localPosition;
			temp.y = AlreadyAt * (ImageLenth);
			otherCol.transform.localPosition = temp;
		}

	}
}
