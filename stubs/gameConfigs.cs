// Stand-in for the ad config SDK (an ad service, not rebuilt here): this is the phone build, and
// runActions logs the page it is asked for and shows no ad.
using UnityEngine;

namespace com.solvara
{
	public class gameConfigs
	{
		public static gameConfigs mee = new gameConfigs();
		public static bool ForMobile = true;
		public static string NoAdsDone = "NoAdsDone";
		public static string MENU_page = "MENU_page";

		public void runActions(string page)
		{
			Debug.Log("gameConfigs.runActions " + page + ": no ad");
		}
	}
}
