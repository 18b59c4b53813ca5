using UnityEngine;

public class Pregamepage : MonoBehaviour {


	// Use this for initialization
	void Start () {

		// callMain is found by name, so renaming it stops the scene change.
		Invoke("callMain",3);

	
	}


	void callMain(){

		Application.LoadLevel("gameConfigsDllJar1");

	}
}
