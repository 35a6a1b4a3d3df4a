/*
 * Holds the gold amounts and prices of the purchasable packs and grants their contents. Each buy
 * method logs an analytics event for its pack, adds gold or unlocks plane 5, and disables ads.
 * Gold and GameProgress must sit on the same object as this component.
 */
using UnityEngine;
using System.Globalization;

public class IAPManager : MonoBehaviour
{
	const string _format = "###0.00€";
	int _smallGold = 10000;
	int _mediumGold = 100000;
	int _bigGold = 350000;
	float _smallRealMoney = 0.99f;
	float _mediumRealMoney = 9.99f;
	float _bigRealMoney = 29.99f;
	float _goldRealMoney = 2.99f;

	public int SmallGold { get { return _smallGold; } }
	public int MediumGold { get { return _mediumGold; } }
	public int BigGold { get { return _bigGold; } }

	public float SmallRealMoney { get { return _smallRealMoney; } }
	public float MediumRealMoney { get { return _mediumRealMoney; } }
	public float BigRealMoney { get { return _bigRealMoney; } }
	public float GoldRealMoney { get { return _goldRealMoney; } }

	public void BuySmallGold()
	{
		AnalyticEvents.BoughtIAPPack("c25_pack_1");
		GetComponent<Gold>().Add(_smallGold);
		GetComponent<GameProgress>().DisableAds();
	}

	public void BuyMediumGold()
	{
		AnalyticEvents.BoughtIAPPack("c25_pack_2");
		GetComponent<Gold>().Add(_mediumGold);
		GetComponent<GameProgress>().DisableAds();
	}

	public void BuyBigGold()
	{
		AnalyticEvents.BoughtIAPPack("c25_pack_3");
		GetComponent<Gold>().Add(_bigGold);
		GetComponent<GameProgress>().DisableAds();
	}

	public void BuyGoldenVehicle()
	{
		AnalyticEvents.BoughtIAPPack("c25_pack_5");
		GetComponent<GameProgress>().UnlockPlane(5);
		GetComponent<GameProgress>().DisableAds();
	}

	/// <summary>
	/// Uses the invariant culture so the decimal separator is always a point: 0.99 becomes "0.99€"
	/// and 1234.5 becomes "1234.50€".
	/// </summary>
	public static string Format(float money)
	{
		return money.ToString(_format, CultureInfo.InvariantCulture);
	}

}
