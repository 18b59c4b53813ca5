/*
 * Polls every half second and deactivates or destroys the object once its particle system,
 * children included, is dead.
 */
using UnityEngine;
using System.Collections;

[RequireComponent( typeof( ParticleSystem ) )]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable()
	{
		// Restarted on every enable, so reactivated objects poll again.
		StartCoroutine( "CheckIfAlive" );
	}

	IEnumerator CheckIfAlive()
	{
		while( true )
		{
			yield return new WaitForSeconds( 0.5f );
			if( !GetComponent<ParticleSystem>().IsAlive( true ) )
			{
				if( OnlyDeactivate )
				{
					gameObject.SetActive(false);
				}
				else
				{
					Destroy( gameObject );
				}
				break;
			}
		}
	}
}
