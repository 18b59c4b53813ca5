// Stand-in for the in-app store (a billing service, not rebuilt here): every purchase answers
// unpaid, so NoAdsDone stays "false".
using com.solvara;
using UnityEngine;

public class store
{
	public static store mee = new store();

	public void CheckStore()
	{
		Debug.Log("store.CheckStore: not purchased");
	}

	public void checkLocks()
	{
		Debug.Log("store.checkLocks " + gameConfigs.NoAdsDone + "=" + PlayerPrefs.GetString(gameConfigs.NoAdsDone));
	}
}
