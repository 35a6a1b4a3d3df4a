using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public enum MissionAction
{
	Started,
	Ended
}

public enum MissionResult
{
	Accomplished,
	Failed
}

public static class AnalyticEvents
{
	public static void Mission(string title, MissionAction action, MissionResult result)
	{
		Analytics.CustomEvent("mission", new Dictionary<string, object> { { "title", title }, { "action", action.ToString() }, { "result", result.ToString() } });
	}

	public static void FreeFlight(MissionAction action)
	{
		Analytics.CustomEvent("free_flight", new Dictionary<string, object> { { "action", action.ToString() } });
	}

	public static void Tutorial(MissionAction action)
	{
		Analytics.CustomEvent("tutorial", new Dictionary<string, object> { { "action", action.ToString() } });
	}

	public static void BoughtPlane(string plane)
	{
		Analytics.CustomEvent("bought_plane", new Dictionary<string, object> { { "plane", plane } });
	}

	public static void BoughtIAPPack(string pack)
	{
		Analytics.CustomEvent("bought_iap_pack", new Dictionary<string, object> { { "pack", pack } });
	}

	public static void AchievementFinished(string achievement)
	{
		Analytics.CustomEvent("achievement_finished", new Dictionary<string, object> { { "achievement", achievement } });
	}

	public static void ClickedOnFacebook()
	{
		Analytics.CustomEvent("clicked_on_facebook", new Dictionary<string, object>());
	}
}
