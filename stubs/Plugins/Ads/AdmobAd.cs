// Stand-in for the AdMob plugin: ads are not shown here; each call logs what it would show.
using UnityEngine;

public class AdmobAd
{
	public enum BannerAdType
	{
		Banner
	}

	public enum AdLayout
	{
		Bottom
	}

	private static AdmobAd _instance;

	public static AdmobAd Instance()
	{
		if (_instance == null)
			_instance = new AdmobAd();
		return _instance;
	}

	public void LoadBannerAd(BannerAdType type, AdLayout layout)
	{
		Debug.Log("AdMob: would show a " + type + " ad at the " + layout);
	}

	public void HideBannerAd()
	{
		Debug.Log("AdMob: would hide the banner ad");
	}
}
