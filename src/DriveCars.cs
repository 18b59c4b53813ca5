using UnityEngine;

public class DriveCars : MonoBehaviour
{
	public float speed;
	private Vector3 movingspeed;

	// Use this for initialization
	void Start ()
	{
		movingspeed = new Vector3 (0, 0, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves down by speed each frame, so travel rate depends on frame rate.
		movingspeed.y = -speed;
		transform.localPosition += movingspeed;
	}
}
