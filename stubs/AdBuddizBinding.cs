// Stand-in for the AdBuddiz ad SDK's Unity binding: each call writes a log line; no ad is shown.
using UnityEngine;

public class AdBuddizBinding
{
	public static void SetAndroidPublisherKey(string publisherKey)
	{
		Debug.Log("AdBuddiz: publisher key " + publisherKey);
	}

	public static void CacheAds()
	{
		Debug.Log("AdBuddiz: ads cached");
	}

	public static void ShowAd()
	{
		Debug.Log("AdBuddiz: ad shown");
	}
}
