/*
 * Exercises the store, ad and reward buttons. Results are checked through gold and other keys in
 * PlayerPrefs, log lines, and which buttons are still on screen. Some tests restart on a temporary
 * file to see what a later run keeps.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace WelbeVel.Tests
{
	public class StoreTests : GameTest
	{
		[Fact]
		public void ProductButtonsShowTheProductAndADeclinedPurchaseGivesNothing()
		{
			string screen = Look();
			Assert.Contains("SmallGold name: Small gold pack", screen);
			Assert.Contains("SmallGold price: 0.99", screen);
			Assert.Contains("SmallGold amount: 10000", screen);
			// Both purchase clicks are declined and give no gold. Restore fails on this platform.
			Do("click SmallGold", "click SmallGold", "click Restore");
			Assert.Equal(2, Count("FailPurchaseProduct:Fail to purchase product. PurchaseFailureReason:PaymentDeclined product: c25_pack_1"));
			Assert.Equal(0, PlayerPrefs.GetInt("gold"));
			Assert.Contains("RestorePurchases FAIL. Not supported on this platform", Log);
		}

		[Fact]
		public void APaidPurchaseGivesTheGoldPackOrTheGoldenVehicleAndDisablesAds()
		{
			// With Paid set, the same SmallGold click that is declined above grants 10000 gold,
			// logs the pack and stores ads_disabled.
			UnityPurchasing.Paid = true;
			Do("click SmallGold");
			Assert.Equal(10000, PlayerPrefs.GetInt("gold"));
			Assert.Equal(1, Count("bought_iap_pack {pack=c25_pack_1}"));
			Assert.True(PlayerPrefs.HasKey("ads_disabled"));
			Do("click GoldenVehicle");
			Assert.True(Manager.GetProgress().IsPlaneUnlocked(5));
		}

		[Fact]
		public void TheMenuHidesTheBannerAMissionLoadsItAndMoreGamesOpens()
		{
			// The hide line is already logged at the menu, before any click.
			Assert.Contains("AdMob: would hide the banner ad", Log);
			Do("click MoreGames", "click Mission1", "wait 1");
			Assert.Contains("More games: would show the more-games page", Log);
			Assert.Contains("AdMob: would show a Banner ad", Log);
			Assert.Contains("Interstitial: would show an interstitial", Log);
		}

		[Fact]
		public void DisabledAdsHideTheBannerAndSkipTheInterstitial()
		{
			string file = Path.GetTempFileName();
			Start(file);
			Manager.GetProgress().DisableAds();
			Start(file);
			Do("click Mission1", "wait 1");
			File.Delete(file);
			Assert.Equal(2, Engine.ActiveScene);
			// Two hide lines, no banner show and no interstitial, yet scene 2 still loads.
			Assert.Equal(2, Count("AdMob: would hide the banner ad"));
			Assert.DoesNotContain("AdMob: would show a Banner ad", Log);
			Assert.DoesNotContain("Interstitial: would show an interstitial", Log);
		}

		[Fact]
		public void FreeCoinsPayTwiceThenHideForADay()
		{
			string file = Path.GetTempFileName();
			Start(file);
			Do("click FreeCoins");
			// The first claim pays 500. The second click removes the button, and it stays gone
			// after a restart.
			Assert.Equal(500, PlayerPrefs.GetInt("gold"));
			Do("click FreeCoins");
			Assert.Null(Obj("FreeCoins"));
			PlayerPrefs.Save();
			Start(file);
			Assert.Null(Obj("FreeCoins"));
			// A claim time 25 hours back, stored as a file-time string, is over a day old, so the
			// next Start shows the button again.
			PlayerPrefs.SetString("freeCoinsDate", DateTime.Now.AddHours(-25).ToFileTime().ToString());
			PlayerPrefs.Save();
			Start(file);
			File.Delete(file);
			Assert.NotNull(Obj("FreeCoins"));
		}

		[Fact]
		public void TheTimerLetsClaimsAgainOnceTheHourHasGrown()
		{
			Do("click FreeCoins");
			// Each 61-second wait lets more than a minute pass. With the stored hour at 24,
			// CLAIMED stays 1. With it at -1, the claim count is reset to 0 and the current UTC
			// hour is stored.
			PlayerPrefs.SetInt("CHECK_TIME_HOUR_KEY", 24);
			Do("wait 61");
			Assert.Equal(1, RewardedVideoButton.CLAIMED);
			PlayerPrefs.SetInt("CHECK_TIME_HOUR_KEY", -1);
			Do("wait 61");
			Assert.Equal(0, RewardedVideoButton.CLAIMED);
			Assert.Equal(DateTime.UtcNow.Hour, PlayerPrefs.GetInt("CHECK_TIME_HOUR_KEY"));
		}

		[Fact]
		public void TheLikeRewardIsGivenOnceAndTheButtonStaysHidden()
		{
			string file = Path.GetTempFileName();
			Start(file);
			Do("click Facebook");
			// One click pays 2000 and hides the button. After a restart it is absent from the
			// screen text.
			Assert.Equal(2000, PlayerPrefs.GetInt("gold"));
			Assert.Null(Obj("Facebook"));
			Assert.Contains("Application.OpenURL: https://www.facebook.com/ExampleStudio/", Log);
			Start(file);
			File.Delete(file);
			Assert.DoesNotContain("[Facebook]", Look());
		}
	}
}
