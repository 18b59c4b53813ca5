/*
 * Waits one second after start, then loads the Menu scene.
 */
using Prime31;
using System.Collections;
using UnityEngine;

public class LoadingScene : MonoBehaviour
{
	IEnumerator Start()
	{
		yield return new WaitForSeconds( 1 );
		Application.LoadLevel( "Menu" );
	}
}
