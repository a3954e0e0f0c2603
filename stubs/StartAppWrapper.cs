// Stand-in for the StartApp ad SDK's Unity wrapper: each call writes a log line; no ad is shown.
using UnityEngine;

public class StartAppWrapper
{
	public static void loadAd()
	{
		Debug.Log("StartApp: ad loaded");
	}

	public static void showAd()
	{
		Debug.Log("StartApp: ad shown");
	}
}
