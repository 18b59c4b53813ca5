using Prime31;
using UnityEngine;

public class FirstLoad : MonoBehaviour
{
	public string menuName;

	// Use this for initialization

	void Start ()
	{
		// Invoke finds the method by name, so renaming LoadScene stops the call.
		Invoke( "LoadScene", 5.0f);//After 5 seconds to launch LoadScene function.
	}

	void LoadScene()
	{
		Application.LoadLevel(menuName);
	}
	
	void Update ()
	{
	}
}
