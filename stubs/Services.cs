// Stand-ins for the ads, device-notification and install-tracking plugins: each call is printed.
using UnityEngine;

/// <summary>
/// Each call here only logs its name; no ad is shown, nothing scheduled or tracked.
/// </summary>
public class AdsController
{
	static AdsController instance;

	public static AdsController Instance
	{
		get
		{
			if (instance == null) instance = new AdsController();
			return instance;
		}
	}

	public void ShowRewardVideo() { Debug.Log("AdsController.ShowRewardVideo()"); }
}

public static class NotificationController
{
	public static void InitialiseNotificationsPlugin() { Debug.Log("NotificationController.InitialiseNotificationsPlugin()"); }
	public static void ScheduleFreePack() { Debug.Log("NotificationController.ScheduleFreePack()"); }
}

public static class AppsFlyerPluginWrapper
{
	public static void SetupAppsFlyer(string appId) { Debug.Log("AppsFlyerPluginWrapper.SetupAppsFlyer(" + appId + ")"); }
}
