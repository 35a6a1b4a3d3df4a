using UnityEngine;
using Xunit;

namespace WelbeVel.Tests
{
	public class StartTests : GameTest
	{
		[Fact]
		public void StartUpFillsTheSliderThenOpensTheMenu()
		{
			Engine.Reset();
			Example.Scenes.Register();
			UnityEngine.SceneManagement.SceneManager.LoadScene(0);
			Engine.Run(1.02f);
			var slider = Find<UnityEngine.UI.Slider>();
			Assert.InRange(slider.value, 0.29f, 0.32f);
			Engine.Run(1.1f);
			Assert.Equal(1, slider.value);
			Engine.Frame();
			Assert.Equal(1, Engine.ActiveScene);
			Assert.Equal("Sparrow", GameObject.Find("PlaneName").GetComponent<UnityEngine.UI.Text>().text);
		}
	}
}
