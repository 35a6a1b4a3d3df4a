/*
 * Plays missions from the menu to their end: the opening screen and pause, gates in order,
 * landing, red gates, crash zones and cargo drops, then rewards, next mission, restart, hangar and
 * the rate dialog. Several tests call Mission.Win or Lose directly to reach the end screens
 * without flying.
 */
using UnityEngine;
using Xunit;

namespace WelbeVel.Tests
{
	public class MissionTests : GameTest
	{
		[Fact]
		public void AMissionOpensWithItsPlaneSpawnObjectiveBannerAndTutorial()
		{
			Give(5000);
			Do("click Next", "click Buy", "click Mission1", "wait 1");
			// Mission scenes load as build index 2; the hangar menu is index 1.
			Assert.Equal(2, Engine.ActiveScene);
			Assert.NotNull(Obj("Two gates"));
			Assert.NotNull(Obj("Model 1"));
			Assert.Null(Obj("Model 0"));
			Assert.True(Obj("Airplane").transform.position == Vector3.zero);
			Assert.Contains("Objective: Fly through both gates.", Look());
			Assert.Contains("AdMob: would show a Banner ad at the Bottom", Log);
			Assert.Contains("Analytics: tutorial {action=Started}", Log);
			Do("click Pause");
			Assert.Equal(0, Time.timeScale);
			Do("click Resume");
			Assert.Equal(1, Time.timeScale);
			Assert.Null(Obj("PauseMenu"));
		}

		[Fact]
		public void GatesAreFlownThroughOneAfterAnotherWithTheArrowOnTheNext()
		{
			TakeOff("Mission1");
			Transform pointer = Obj("ArrowPointer").transform;
			// The arrow starts on the first gate and moves to the second once it is passed; the
			// turner must then face it within about 8 degrees, a dot product above 0.99.
			Assert.Equal(new Vector3(0, 40, 400), pointer.position);
			Do("wait 6");
			Assert.Equal(new Vector3(0, 40, 800), pointer.position);
			Assert.Equal(1, Count("Sound: NotificationWaypoint plays"));
			Transform turner = Obj("Turner").transform;
			Assert.True(Vector3.Dot(turner.forward, (pointer.position - turner.position).normalized) > 0.99f);
			Do("wait 5");
			Assert.Contains("WinTitle: Two gates", Look());
		}

		[Fact]
		public void LandingSlowlyOnThePadWinsAndTheBonusGateGivesStarOne()
		{
			// Eight seconds of flight, a stop, and Down land the helicopter on the pad.
			TakeOff("Mission2");
			Do("wait 8", "release Joystick", "wait 3", "press Down", "wait 8");
			Assert.True(Manager.GetProgress().IsStarUnlocked(2, 1));
			Assert.DoesNotContain("MissionCondition", Log);
			Assert.Contains("WinMoney: 300", Look());
		}

		[Fact]
		public void ARedGateLosesWithTheFailedSound()
		{
			Do("click Mission4", "wait 3", "click Switch", "wait 2", "drag Joystick 0 175", "wait 6");
			Assert.Contains("LoseTitle: Slalom", Look());
			Assert.Contains("Sound: Visual models plays Mission failed", Log);
			Assert.Contains("Analytics: mission {title=Slalom, action=Ended, result=Failed}", Log);
		}

		[Fact]
		public void TheCrashZoneCrashesWithTheDeathAchievementAndLoses()
		{
			// A full backward joystick drag after the switch ends in a crash.
			Do("click Mission1", "wait 3", "click Switch", "wait 2", "drag Joystick 0 -175", "wait 5");
			Assert.True(Find<Aircraft>().IsCrashed);
			Assert.Contains("Sound: Visual models plays Crash", Log);
			Assert.Equal(1, Count("achievement_finished {achievement=Crash}"));
			Assert.Contains("LoseTitle: Two gates", Look());
		}

		[Fact]
		public void CargoDroppedIntoTheTargetWinsAndCountsACharge()
		{
			TakeOff("Mission3");
			Do("wait 6", "release Joystick", "wait 5");
			Assert.Contains("Charges: 5/5", Look());
			Do("click Drop", "wait 4");
			string screen = Look();
			Assert.Contains("Charges: 4/5", screen);
			Assert.Contains("WinTitle: Cargo drop", screen);
			Assert.Contains("achievement_finished {achievement=Long drop}", Log);
		}

		[Fact]
		public void CargoThatLandsElsewhereIsAMissAfterTenSeconds()
		{
			// The missed cargo is not yet a loss 9 seconds after Drop, but is by 11.
			Do("click Mission3", "wait 3", "click Drop", "wait 9");
			Assert.DoesNotContain("LoseTitle", Look());
			Do("wait 2");
			Assert.Contains("LoseTitle: Cargo drop", Look());
		}

		[Fact]
		public void AWinGivesStarsPrizeVictoryAndTheWinScreenThenTheNextMission()
		{
			// The played-mission count is preset to 1 before this win, which is expected to show
			// the house ad.
			PlayerPrefs.SetInt("MissionCountPlayed", 1);
			TakeOff("Mission1");
			Do("wait 10");
			GameProgress progress = Manager.GetProgress();
			// The win gives stars 0 and 2 but not 1, 150 gold and one victory, and marks mission 1
			// done.
			Assert.True(progress.IsStarUnlocked(1, 0) && progress.IsStarUnlocked(1, 2) && !progress.IsStarUnlocked(1, 1));
			Assert.Equal(150, PlayerPrefs.GetInt("gold"));
			Assert.Equal(1, Manager.Victories);
			Assert.Equal(1, PlayerPrefs.GetInt("MissionID1"));
			Assert.Contains("Interstitial: would show the house ad", Log);
			Assert.NotNull(Obj("HouseAd"));
			string screen = Look();
			Assert.Contains("WinTitle: Two gates", screen);
			Assert.Contains("WinMoney: 150", screen);
			Do("click NextMission", "wait 1");
			Assert.Equal(1, Time.timeScale);
			Assert.Contains("Objective: Land on the pad.", Look());
		}

		[Fact]
		public void ARestartedWinMissesStarTwoAndHangarGoesBackToTheMenu()
		{
			Do("click Mission1", "wait 1");
			Find<Mission>().Lose(true);
			// After a loss and Restart, a win keeps star 0 but not star 2.
			Do("click Restart", "wait 1");
			Find<Mission>().Win(true);
			Do("wait 1");
			Assert.True(Manager.GetProgress().IsStarUnlocked(1, 0));
			Assert.False(Manager.GetProgress().IsStarUnlocked(1, 2));
			Do("click Hangar", "wait 1");
			Assert.Equal(1, Engine.ActiveScene);
		}

		[Fact]
		public void NextMissionStaysWithinTheLevelOfTen()
		{
			Do("click Mission4", "wait 1");
			Find<Mission>().Win(true);
			// Mission 4 is followed by mission 5 in scene 2; after free flight 10, NextMission
			// goes back to the menu, scene 1.
			Do("click Later", "click NextMission", "wait 1");
			Assert.Equal(5, Manager.CurrentMission);
			Assert.Equal(2, Engine.ActiveScene);
			Manager.PlayFreeFlight(10);
			Do("wait 1");
			Manager.NextMission();
			Do("wait 1");
			Assert.Equal(1, Engine.ActiveScene);
		}

		[Fact]
		public void TheRateDialogShowsWhereTheMissionAsksUntilRated()
		{
			Do("click Mission4", "wait 1");
			Find<Mission>().Win(true);
			Do("click Rate");
			Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/details?id=com.example.flyingcar", Log);
			// Rate opens the store page and records the game as rated, so later wins show no
			// dialog.
			Assert.True(Manager.GetProgress().IsGameRated());
			Assert.Null(Obj("RateDialog"));
			Do("click Restart", "wait 1");
			Find<Mission>().Win(true);
			Assert.Null(Obj("RateDialog"));
		}
	}
}
