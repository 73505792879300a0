// Stand-in of the analytics, store and mail links: logs, opens nothing.
using UnityEngine;

public static class AGameUtils
{
	public static void initAnalytics()
	{
		Debug.Log("AGameUtils.initAnalytics");
	}

	public static void moreAppsLink()
	{
		Debug.Log("AGameUtils.moreAppsLink");
	}

	public static void SendFeedbackMail()
	{
		Debug.Log("AGameUtils.SendFeedbackMail");
	}

	public static void rateUsLink()
	{
		Debug.Log("AGameUtils.rateUsLink");
	}
}
