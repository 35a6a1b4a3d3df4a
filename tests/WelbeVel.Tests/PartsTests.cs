/*
 * Builds small parts of the game on bare objects and checks each after one or more frames:
 * activators, the police light, the inertia setter, the accelerometer label, camera look,
 * self-destroying effects, the ground detector and the house ad pulse.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace WelbeVel.Tests
{
	public class PartsTests : GameTest
	{
		[Fact]
		public void PartsSetTheirObjectsBodyLabelAndLook()
		{
			var hidden = new GameObject("Hidden");
			hidden.SetActive(false);
			new GameObject("Activator").AddComponent<Activator>()._target = hidden;
			var shown = new GameObject("Shown");
			new GameObject("DeActivator").AddComponent<DeActivator>().objects = new[] { shown };
			var police = new GameObject("Police").AddComponent<PoliceLight>();
			new GameObject("Body", typeof(Rigidbody)).AddComponent<InertiaTensorChecker>().set = true;
			Input.acceleration = new Vector3(0.5f, -0.25f, 1);
			var label = new GameObject("Accelerometer", typeof(Text), typeof(AccelerometerLabel)).GetComponent<Text>();
			var look = new GameObject("Helicopter").AddComponent<Helicopter>();
			look.camPivot = look.camPoint = look.camPointer = new GameObject("Camera").transform;
			Input.SetAxis("Horizontal", 1);
			Engine.Frame();
			// One frame activates Hidden, deactivates Shown and hides the police light, which
			// Switch shows again.
			Assert.True(hidden.activeSelf && !shown.activeSelf && !police.gameObject.activeSelf);
			Assert.Equal(new Vector3(0.2f, 0.2f, 0.2f), Obj("Body").GetComponent<Rigidbody>().inertiaTensor);
			// The label prints each axis signed, with three integer and four decimal digits.
			Assert.StartsWith("(+000.5000, -000.2500, +001.0000)", label.text);
			// Horizontal 1 turns the helicopter 1.8 degrees in one frame.
			Assert.Equal(1.8f, look.transform.eulerAngles.y, 3);
			police.Switch();
			Assert.True(police.gameObject.activeSelf);
		}

		[Fact]
		public void EffectsFadeAndDestroyThemselvesWhenDone()
		{
			var sparks = new GameObject("Sparks", typeof(ParticleSystem), typeof(CFX_AutoDestructShuriken));
			sparks.GetComponent<ParticleSystem>().duration = 0.5f;
			var holder = new GameObject("Holder", typeof(CFX_AutodestructWhenNoChildren));
			new GameObject("Child").transform.SetParent(holder.transform);
			var flash = new GameObject("Flash", typeof(Light)).GetComponent<Light>();
			flash.intensity = 2;
			var fade = flash.gameObject.AddComponent<CFX_LightIntensityFade>();
			fade.delay = 0.5f;
			fade.autodestruct = true;
			Engine.Run(0.4f);
			// At 0.4 seconds the sparks, with 0.5 seconds of particles, and the holder with its
			// child still live, and the light is off during its 0.5 second delay.
			Assert.True(sparks && holder && !flash.enabled);
			Object.Destroy(holder.transform.GetChild(0).gameObject);
			Engine.Run(0.62f);
			// By 1.02 seconds both are destroyed, the holder once its child is gone; the light is
			// back on near 1 from its starting 2, and destroys itself within 0.6 seconds more.
			Assert.False(sparks || holder);
			Assert.True(flash.enabled);
			Assert.InRange(flash.intensity, 0.9f, 1.1f);
			Engine.Run(0.6f);
			Assert.True(flash == null);
		}

		[Fact]
		public void TheGroundDetectorZeroesAileronsOrRudderAndTheHouseAdPulses()
		{
			new GameObject("Ground").AddComponent<BoxCollider>().size = new Vector3(10, 1, 10);
			var detector = new GameObject("Wing").AddComponent<GroundDetector>();
			detector.transform.position = Vector3.up;
			Transform aileron = new GameObject("Aileron").transform, rudder = detector.rudder = new GameObject("Rudder").transform;
			detector.ailerons = new[] { aileron };
			aileron.localEulerAngles = rudder.localEulerAngles = Vector3.up * 20;
			Engine.Frame();
			// The wing 1 unit above the 10 by 10 ground box zeroes the ailerons and keeps the
			// rudder; at 5 units it is the other way round.
			Assert.True(aileron.localEulerAngles == Vector3.zero && rudder.localEulerAngles == Vector3.up * 20);
			detector.transform.position = Vector3.up * 5;
			aileron.localEulerAngles = Vector3.up * 20;
			Engine.Frame();
			Assert.True(aileron.localEulerAngles == Vector3.up * 20 && rudder.localEulerAngles == Vector3.zero);
			var ad = (RectTransform)new GameObject("HouseAd", typeof(RectTransform), typeof(HouseAdPulsade)).transform;
			ad.sizeDelta = new Vector2(200, 100);
			float smallest = 200, largest = 200;
			for (int i = 0; i < 150; i++, Engine.Frame()) { smallest = Mathf.Min(smallest, ad.sizeDelta.x); largest = Mathf.Max(largest, ad.sizeDelta.x); }
			// Over 150 frames the width pulses about 5% either side of 200, between about 190 and
			// 210.
			Assert.True(smallest > 189.9f && smallest < 191 && largest > 209 && largest < 210.1f);
		}
	}
}
