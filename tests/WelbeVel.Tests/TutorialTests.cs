/*
 * Drives the in-flight tutorial and a standalone interactive tutorial. Engine time is stepped to
 * check fade alpha, which screens are active and the demo animations.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace WelbeVel.Tests
{
	public class TutorialTests : GameTest
	{
		/// <summary>
		/// Frames are stepped one at a time until scene 2 is active, so the test continues right
		/// after the load with no fixed wait.
		/// </summary>
		void Enter(string mission)
		{
			Do("click " + mission);
			while (Engine.ActiveScene != 2) Engine.Frame();
		}

		/// <summary>
		/// One digit per object in order, 1 when active. For four objects where only the first and
		/// third are active, the result is "1010".
		/// </summary>
		internal static string Shown(GameObject[] objects) { return string.Concat(objects.Select(o => o.activeSelf ? 1 : 0)); }

		[Fact]
		public void TheFirstFlightFadesTheTutorialInThroughAndOut()
		{
			Enter("Mission1");
			CanvasGroup group = Obj("Tutorial").GetComponent<CanvasGroup>();
			// Halfway through the fade in, alpha is about 0.5 and Continue refuses touches. By 1.1
			// s alpha is 1 and the click goes through.
			Do("wait 0.5", "click Continue");
			Assert.InRange(group.alpha, 0.4f, 0.6f);
			Assert.Contains("Continue can't be touched", Log);
			Do("wait 0.6", "click Continue");
			Assert.Equal(1, group.alpha);
			Assert.Contains("Title: Landing gear", Look());
			// After the last screen the tutorial fades to 0, stops blocking raycasts and stores
			// Tutorial = 1.
			Do("click Continue", "click Continue", "wait 1");
			Assert.Equal(0, group.alpha);
			Assert.False(group.blocksRaycasts);
			Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
			Assert.Contains("Analytics: tutorial {action=Ended}", Log);
			// A later free flight doesn't start the tutorial again. The Started count stays 1 and
			// alpha stays 0.
			Manager.PlayFreeFlight(2);
			Do("wait 2");
			Assert.Equal(1, Count("Analytics: tutorial {action=Started}"));
			Assert.Equal(0, Obj("Tutorial").GetComponent<CanvasGroup>().alpha);
		}

		[Fact]
		public void InteractiveTutorialStepsThroughItsScreensThenEnds()
		{
			GameObject[] screens = Hidden(6), texts = Hidden(7);
			var tutorial = new GameObject("InteractiveTutorial").AddComponent<InteractiveTutorial>();
			tutorial.tutorialScreens = screens;
			tutorial.textScreens = texts;
			// One frame lets the new component's Unity start-up run before NextScreen is called.
			Engine.Frame();
			tutorial.NextScreen(1);
			Assert.Equal("100000 1000000", Shown(screens) + " " + Shown(texts));
			// Each entry is screens then texts. For example, "000100 0001100" means only screen 3
			// is active, with texts 3 and 4. Feeding tutState back in steps to the next state, and
			// the last state deactivates the object.
			foreach (string shown in new[] { "110000 0100000", "111000 0010000", "000100 0001100", "000110 0001010", "000111 0001001", "000000 0000000" })
			{
				tutorial.NextScreen(tutorial.tutState);
				Assert.Equal(shown, Shown(screens) + " " + Shown(texts));
			}
			Assert.False(tutorial.gameObject.activeSelf);
		}

		static GameObject[] Hidden(int count)
		{
			return Enumerable.Range(0, count).Select(i => { var go = new GameObject("Screen " + i); go.SetActive(false); return go; }).ToArray();
		}

		[Fact]
		public void TheThrottleDemoSweepsUpThenBackDown()
		{
			Enter("Mission0");
			Slider slider = Obj("Demo throttle").GetComponent<Slider>();
			// The throttle moves about 1/3 per second. It reads 0.5 at 1.5 s and 1 at 3 s, then
			// falls back to about 0.67 one second later.
			Engine.Run(1.5f);
			Assert.InRange(slider.value, 0.49f, 0.51f);
			Assert.Equal("050 knots", Obj("Demo speed").GetComponent<Text>().text);
			Engine.Run(1.5f);
			Assert.InRange(slider.value, 0.99f, 1);
			Engine.Run(1);
			Assert.InRange(slider.value, 0.66f, 0.68f);
		}

		[Fact]
		public void TheGearDemoFadesAndUnlocksThenThePhoneDemoRocksInALoop()
		{
			Enter("Mission0");
			Do("wait 1.1", "click Continue");
			Image brake = Obj("Demo brake").GetComponent<Image>();
			Toggle gear = Obj("Demo gear").GetComponent<Toggle>();
			// The brake fades to about half alpha while the gear is still locked. The gear unlocks
			// by 2.8 s and stays unlocked as the brake keeps fading.
			Do("wait 1.5");
			Assert.InRange(brake.color.a, 0.49f, 0.53f);
			Assert.False(gear.interactable);
			Do("wait 1.3");
			Assert.True(gear.interactable);
			Do("wait 1.2");
			Assert.InRange(brake.color.a, 0.6f, 0.7f);
			Assert.True(gear.interactable);
			Do("click Continue", "wait 0.3");
			Transform phone = Obj("Demo phone").transform;
			Vector3 turned = phone.localEulerAngles;
			Assert.InRange(turned.z, 9, 10.5f);
			// 5.4 s later the phone is back within 0.1 degrees of the same angles, showing the
			// rocking repeats rather than settling.
			Engine.Run(5.4f);
			Assert.True(Vector3.Distance(turned, phone.localEulerAngles) < 0.1f);
		}
	}
}
