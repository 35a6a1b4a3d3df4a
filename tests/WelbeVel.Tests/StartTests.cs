/*
 * Covers start-up and loading. The splash slider fills and hands over to the menu scene, a click
 * handler that throws is logged while play goes on, and the loading overlay and interstitial come
 * before a mission scene becomes active.
 */
using UnityEngine;
using Xunit;

namespace WelbeVel.Tests
{
	public class StartTests : GameTest
	{
		[Fact]
		public void StartUpFillsTheSliderThenOpensTheMenu()
		{
			// The engine is reset and scene 0 is loaded directly, so the splash scene is seen from
			// its first frame.
			Engine.Reset();
			Example.Scenes.Register();
			UnityEngine.SceneManagement.SceneManager.LoadScene(0);
			// About 0.3 after 1.02 s. It reaches 1 by 2.12 s, and the next frame makes scene 1
			// active.
			Engine.Run(1.02f);
			var slider = Find<UnityEngine.UI.Slider>();
			Assert.InRange(slider.value, 0.29f, 0.32f);
			Engine.Run(1.1f);
			Assert.Equal(1, slider.value);
			Engine.Frame();
			Assert.Equal(1, Engine.ActiveScene);
			Assert.Equal("Sparrow", GameObject.Find("PlaneName").GetComponent<UnityEngine.UI.Text>().text);
		}

		[Fact]
		public void AHandlerThatThrowsIsLoggedAndPlayGoesOn()
		{
			// ModeTransitionB finds its animators only after Start's short wait.
			Do("click Mission0", "wait 0.18", "click Switch");
			// The thrown exception appears in the log with its method, yet the screen still shows
			// the player.
			Assert.Contains("Exception: System.NullReferenceException", Log);
			Assert.Contains("at ModeTransitionB.SwitchStart()", Log);
			Assert.Contains("Player at", Look());
		}

		[Fact]
		public void LoadingShowsTheOverlayThenTheInterstitialBeforeTheSceneComesIn()
		{
			Do("click Mission1");
			Assert.Contains("Progress: ", Look());
			Do("wait 0.2");
			Assert.Equal(2, Engine.ActiveScene);
			// The interstitial line has to come before the mission analytics line in the log.
			Assert.True(Log.IndexOf("Interstitial: would show an interstitial ad") < Log.IndexOf("Analytics: mission {title=Two gates"));
			Assert.Null(Obj("Overlay"));
			Assert.Null(Obj("Black overlay"));
		}

		[Fact]
		public void LoadFakeShowsTheOverlayUntilTheAdCloses()
		{
			bool closed = false;
			LoadingScreen.LoadingScreen screen = LoadingScreen.LoadingScreen.instance;
			// The callback only flags that the ad closed. The overlay is still up after 2 s and
			// goes away within 1.1 s of the interstitial being shown.
			screen.LoadFake(() => closed = true);
			Do("wait 2");
			Assert.NotNull(Obj("Overlay"));
			screen.GetComponent<vg_interstitial>().Show();
			Assert.True(closed);
			Do("wait 1.1");
			Assert.Null(Obj("Overlay"));
		}
	}
}
