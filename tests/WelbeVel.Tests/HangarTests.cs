/*
 * Checks the hangar menu: cycling planes and their dots, the turning plane, buying with gold and
 * the achievements that follow, the shop opened by too little gold, and Quit.
 */
using UnityEngine;
using Xunit;

namespace WelbeVel.Tests
{
	public class HangarTests : GameTest
	{
		[Fact]
		public void NextAndPreviousCycleThePlanesAndALockedPlaneLocksTheMissions()
		{
			// Previous from the first plane wraps to the sixth, index 5, whose locked state locks
			// Mission1.
			Do("click Previous");
			string screen = Look();
			Assert.Contains("PlaneName: Golden Eagle", screen);
			Assert.Contains("Price: 250,000", screen);
			Assert.Contains("[Mission1 locked]", screen);
			Assert.True(Obj("Plane 5") != null && Obj("Dot 5") != null && Obj("Plane 0") == null && Obj("Dot 0") == null);
			// Three Nexts from index 5 reach index 2, which offers GoldBuy and no Buy.
			Do("click Next", "click Next", "click Next");
			screen = Look();
			Assert.Contains("PlaneName: Falcon", screen);
			Assert.Contains("[GoldBuy]", screen);
			Assert.DoesNotContain("[Buy]", screen);
			Do("click Previous", "click Previous");
			Assert.Contains("[Mission1]", Look());
		}

		[Fact]
		public void ThePlaneSpinsAndTheTurntableTurnsItFurther()
		{
			Transform plane = Obj("Plane 0").transform;
			Do("wait 10");
			float spun = plane.localEulerAngles.y;
			// Ten seconds of idle spin leave the plane between 356 and 357 degrees.
			Assert.InRange(spun, 356f, 357f);
			Do("drag Turntable 100 0", "release Turntable", "wait 1");
			Assert.InRange(Mathf.DeltaAngle(spun, plane.localEulerAngles.y), 30f, 180f);
		}

		[Fact]
		public void EnoughGoldBuysThePlaneSavesReportsAndCountsForTheAchievement()
		{
			Give(6000);
			Do("click Next", "click Buy");
			// 6000 gold less the price leaves 1000, so the second plane costs 5000.
			Assert.Equal(1000, PlayerPrefs.GetInt("gold"));
			Assert.Equal(1, PlayerPrefs.GetInt("plane_unlocked1"));
			Assert.Contains("Analytics: bought_plane {plane=Hawk}", Log);
			Assert.Contains("achievement_finished {achievement=New plane}", Log);
			Assert.Null(Obj("Buy"));
			Do("click Next", "click Previous");
			string screen = Look();
			Assert.DoesNotContain("[Buy]", screen);
			Assert.Contains("[Mission1]", screen);
		}

		[Fact]
		public void TheBundleUnlocksThreePlanesAndFivePlanesGiveTheirAchievement()
		{
			Give(170000);
			// GoldBuy on the third plane unlocks the second too; Five planes is first logged after
			// the next two buys, which spend the 170000 exactly.
			Do("click Next", "click Next", "click GoldBuy");
			GameProgress progress = Manager.GetProgress();
			Assert.True(progress.IsPlaneUnlocked(1) && progress.IsPlaneUnlocked(2));
			Assert.Contains("bought_plane {plane=Falcon}", Log);
			Do("click Next", "click Buy");
			Assert.Equal(0, Count("achievement=Five planes"));
			Do("click Next", "click Buy");
			Assert.Equal(1, Count("achievement_finished {achievement=Five planes}"));
			Assert.Equal(0, PlayerPrefs.GetInt("gold"));
		}

		[Fact]
		public void TooLittleGoldOpensTheShopAndTakesNothing()
		{
			Give(4000);
			// 4000 is below the 5000 the second plane costs.
			Do("click Next", "click Buy");
			Assert.Contains("NotEnoughGold: Not enough gold", Look());
			Assert.False(Manager.GetProgress().IsPlaneUnlocked(1));
			Assert.Equal(4000, PlayerPrefs.GetInt("gold"));
			Do("click CloseShop");
			Assert.Null(Obj("Shop"));
		}

		[Fact]
		public void QuitEndsTheGame()
		{
			Do("click Quit");
			Assert.True(Engine.QuitRequested);
			Assert.Contains("Application.Quit", Log);
		}
	}
}
