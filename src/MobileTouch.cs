/*
 * Turns taps on marked colliders into lane switches for two cars. Each frame TwoTouch goes through
 * the active touches, and for each touch that has just begun it casts a ray from the main camera
 * up to 100 units. A hit on an object tagged Touch and named RayTouch1 or RayTouch2 toggles Car1
 * or Car2. Is_Left and Is_Right record which of the two x positions each car was last sent to, so
 * each tap flips the car to the other one.
 */
using UnityEngine;

public class MobileTouch : MonoBehaviour {

	public bool Is_Left;
	public bool Is_Right;
	public GameObject Car1;
	public GameObject Car2;
	private float Go_left, Go_right;

	private RaycastHit hit = new RaycastHit ();
	private Ray ray = new Ray ();
	// Use this for initialization
	void Start () {
	
		Go_left = 0f;
		Go_right = 0f;
		Is_Left = false;
		Is_Right = false;



	}
	
	// Update is called once per frame
	void Update () {
		TwoTouch ();
		
		
	}
	void TwoTouch()
	{
		
		for(int i = 0;i<Input.touchCount; i ++){
			Touch myTouch = Input.GetTouch(i);
		// This first branch takes ended single taps, so the later Ended branch only sees ended
		// touches with other tap counts.
		if(myTouch.phase == TouchPhase.Ended && myTouch.tapCount == 1) {
				
				
				
			} else if(myTouch.phase == TouchPhase.Began) {
				
				ray = Camera.main.ScreenPointToRay (myTouch.position); 
				if(Physics.Raycast(ray,out hit,100f)){
					if (hit.transform.tag == "Touch") 
					{
						print ("Right....right");
						if (hit.transform.name == "RayTouch1")
						{
							if(hit.transform.name == "RayTouch1" && Is_Left == false)
							{
								Is_Left = true;
								// Each switch moves the car along x over 0.5 s and tilts it 25
								// degrees on z. A delayed second RotateTo levels it back to 0 once
								// the 0.2 s tilt is over.
								iTween.MoveTo(Car1,iTween.Hash("x", -2.47f, "time", 0.5f, "easetype", "easeOutQuad"));
								iTween.RotateTo(Car1,iTween.Hash("x",0,"y",0,"z",25,"time",0.2f,"easetype","easeOutQuad"));
								iTween.RotateTo(Car1,iTween.Hash("x",0,"y",0,"z",0,"delay",0.25,"time",0.3f,"easetype","easeOutQuad"));
								print ("car1.....left");
							}
							else if(hit.transform.name == "RayTouch1" && Is_Left == true)
							{
								Is_Left = false;
								iTween.MoveTo(Car1,iTween.Hash("x", -0.93f , "time", 0.5f, "easetype", "easeOutQuad"));
								iTween.RotateTo(Car1,iTween.Hash("x",0,"y",0,"z",-25,"time",0.2f,"easetype","easeOutQuad"));
								iTween.RotateTo(Car1,iTween.Hash("x",0,"y",0,"z",0,"delay",0.2,"time",0.2f,"easetype","easeOutQuad"));
								print ("car1.....right");
							}
							Debug.Log ("1 Selected");

						}
						if(hit.transform.name == "RayTouch2")
						{
							if(hit.transform.name == "RayTouch2" && Is_Right == false)
							{
								Is_Right = true;
								// Car2 alternates between x 2.26 and 0.68. Like Car1, it tilts -25
								// when moving right and +25 when moving left.
								iTween.MoveTo(Car2,iTween.Hash("x", 2.26f, "time", 0.5f, "easetype", "easeOutQuad"));
								iTween.RotateTo(Car2,iTween.Hash("x",0,"y",0,"z",-25,"time",0.2f,"easetype","easeOutQuad"));
								iTween.RotateTo(Car2,iTween.Hash("x",0,"y",0,"z",0,"delay",0.2,"time",0.2f,"easetype","easeOutQuad"));
								print ("car2....left");

							}
							else if(hit.transform.name == "RayTouch2" && Is_Right == true)
							{
								Is_Right = false;
								iTween.MoveTo(Car2,iTween.Hash("x", 0.68f, "time", 0.5f, "easetype", "easeOutQuad"));
								iTween.RotateTo(Car2,iTween.Hash("x",0,"y",0,"z",25,"time",0.2f,"easetype","easeOutQuad"));
								iTween.RotateTo(Car2,iTween.Hash("x",0,"y",0,"z",0,"delay",0.2,"time",0.2f,"easetype","easeOutQuad"));
								print ("car1....right");
							}
							Debug.Log ("2 Selected");

						}
						
					}
				}
				
				
			}
		else if(myTouch.phase == TouchPhase.Moved) {
				
			}
		else if(myTouch.phase == TouchPhase.Ended) {
				
			}
		}
	}
}
