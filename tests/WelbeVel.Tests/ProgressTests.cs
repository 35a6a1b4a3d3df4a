/*
 * Checks that progress outlives a restart. Three of the four tests call Start on a temporary file,
 * change progress, PlayerPrefs or volume, then call Start again on the same file and read the
 * values back. The remaining test seeds PlayerPrefs directly and wins a mission. The file is
 * deleted before the final asserts.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace WelbeVel.Tests
{
	public class ProgressTests : GameTest
	{
		[Fact]
		public void ProgressIsReadBackOnTheNextRun()
		{
			string file = Path.GetTempFileName();
			Start(file);
			// The given gold has to cover the Buy click that follows, because plane 1 is expected
			// to be unlocked after the restart.
			Give(25000);
			Do("click Next", "click Buy");
			GameProgress progress = Manager.GetProgress();
			progress.UnlockStar(3, 1);
			progress.SetSocialMediaLike();
			progress.SaveGameRating();
			progress.DisableAds();
			PlayerPrefs.SetInt("victories", 7);
			Manager.TutorialCompleted = true;
			PlayerPrefs.Save();
			// Starting again on the same file begins the second run, and the asserts below read
			// back what the first run set.
			Start(file);
			progress = Manager.GetProgress();
			Assert.True(progress.IsStarUnlocked(3, 1) && progress.IsPlaneUnlocked(1) && progress.GetSocialMediaLike() && progress.IsGameRated() && progress.AreAdsDisabled());
			Assert.True(Manager.Victories == 7 && Manager.TutorialCompleted);
			Do("click Next", "click Next", "click GoldBuy");
			// Deleting before the asserts means the temporary file is removed even when an assert
			// throws.
			File.Delete(file);
			Assert.True(progress.IsPlaneUnlocked(2));
			// Zero matches means buying a second plane in the new run doesn't report the New plane
			// achievement again.
			Assert.Equal(0, Count("achievement=New plane"));
		}

		[Fact]
		public void AnInFlightAchievementIsNotReportedAgainInTheNextRun()
		{
			string file = Path.GetTempFileName();
			Start(file);
			Do("click Mission1", "wait 1");
			Assert.Equal(1, Count("achievement_finished {achievement=Low pass}"));
			PlayerPrefs.Save();
			Start(file);
			Do("click Mission1", "wait 1");
			File.Delete(file);
			Assert.Equal(0, Count("achievement=Low pass"));
		}

		[Fact]
		public void WinningTheLastOfTenMissionsGivesTenMissions()
		{
			PlayerPrefs.SetInt("MissionID0", 1);
			// Missions 0 and 2–9 are marked won, so MissionID1 is the only one of ten still unset.
			// Winning Mission1 completes all ten.
			for (int id = 2; id < 10; id++) PlayerPrefs.SetInt("MissionID" + id, 1);
			Do("click Mission1", "wait 1");
			Find<Mission>().Win(true);
			Assert.Equal(1, PlayerPrefs.GetInt("MissionID1"));
			Assert.Contains("achievement_finished {achievement=Ten missions}", Log);
		}

		[Fact]
		public void TheSoundVolumeIsKeptApartFromTheMusic()
		{
			string file = Path.GetTempFileName();
			Start(file);
			Do("slide Sound slider 0.3");
			Assert.Equal(0.3f, Obj("Sound").GetComponent<AudioSource>().volume);
			PlayerPrefs.Save();
			Start(file);
			File.Delete(file);
			string screen = Look();
			// The value reloaded after the restart is shown with two decimals. The music slider
			// keeps its own 1.00.
			Assert.Contains("Sound slider = 0.30", screen);
			Assert.Contains("Music slider = 1.00", screen);
			Assert.Equal(0.3f, Obj("Sound").GetComponent<AudioSource>().volume);
			Assert.Equal(1f, Obj("Music").GetComponent<AudioSource>().volume);
		}
	}
}
