// Stand-in of the analytics, store and mail links: logs and writes each call to the console, opens nothing.
using UnityEngine;

public static class AGameUtils
{
	public static void initAnalytics()
	{
		Call("AGameUtils.initAnalytics");
	}

	public static void moreAppsLink()
	{
		Call("AGameUtils.moreAppsLink");
	}

	public static void SendFeedbackMail()
	{
		Call("AGameUtils.SendFeedbackMail");
	}

	public static void rateUsLink()
	{
		Call("AGameUtils.rateUsLink");
	}

	static void Call(string call)
	{
		Debug.Log(call);
		System.Console.WriteLine(call);
	}
}
