using UnityEngine;

public class DriveCars : MonoBehaviour
{
	public float speed;
	private Vector3 vvspeed;

	// Use this for initialization
	void Start ()
	{
		vvspeed = new Vector3 (0, 0, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves down by speed each frame, so travel rate depends on frame rate.
		vvspeed.y = -speed;
		transform.localPosition += vvspeed;
	}
}
