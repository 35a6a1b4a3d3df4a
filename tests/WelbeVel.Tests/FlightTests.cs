/*
 * Drives the game through text commands and single frames to check the flying car: wheels, gears
 * and speed under keyboard, touch pedals and on-screen buttons, the switch into the helicopter and
 * back, joystick and tilt steering, gear, brakes, throttle and some animated parts. Every test but
 * the last opens Mission0 from the menu first. Body and Volumes look their objects up anew on each
 * read.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace WelbeVel.Tests
{
	public class FlightTests : GameTest
	{
		static Rigidbody Body { get { return Obj("Airplane").GetComponent<Rigidbody>(); } }
		static float[] Volumes { get { return new[] { Obj("Heli sound").GetComponent<AudioSource>().volume, Obj("Car sound").GetComponent<AudioSource>().volume }; } }

		[Fact]
		public void TheHelicopterClimbsLandsAndTeleportsToTheGround()
		{
			Do("click Mission0", "wait 3", "click Switch", "wait 1.5");
			Assert.Equal(Vector3.one, Obj("Main rotor").transform.localScale);
			var heli = Find<HelicopterDynamics>();
			Do("key Height 1", "wait 1");
			float y = heli.transform.position.y;
			Engine.Frame();
			Assert.True(y > 5);
			// The expected text is the last frame's rise scaled by 50 and by 1.9438444, the knots
			// in one metre per second, shown with three digits.
			Assert.Equal(((heli.transform.position.y - y) * 50 * 1.9438444f).ToString("000 knots"), Obj("Speed").GetComponent<Text>().text);
			Do("key Height 0", "press Down");
			// Down sets _down at once; two seconds later the helicopter is grounded and _down is
			// cleared again.
			Assert.True(heli._down);
			Do("wait 2");
			Assert.True(heli.GroundDetectionComponent.IsGrounded && !heli._down);
			heli.Teleport(new Vector3(100, 50, 100), Quaternion.identity);
			Assert.Equal(new Vector3(100, 0, 100), heli.transform.position);
		}

		[Fact]
		public void UpTheJoystickAndTheCalibratedTiltSteer()
		{
			Do("click Mission0", "wait 3", "click Switch", "wait 1.5", "press Up", "wait 1");
			var heli = Find<HelicopterDynamics>();
			Assert.True(heli.transform.position.y > 5);
			Do("release Up", "drag Joystick 175 175");
			// A drag of 175 pixels reads as full deflection: (175, 175) gives yaw 1 and move 1; in
			// the other mode (-87.5, -175) gives yaw -0.5 and pitch -1, as -87.5 / 175 = -0.5.
			Assert.Equal(new[] { 1f, 1f, 0f }, new[] { heli._yaw, heli._move, heli._pitch });
			Do("release Joystick");
			Find<Joystick>().mode = true;
			Do("drag Joystick -87.5 -175");
			Assert.Equal(new[] { -0.5f, 0f, -1f }, new[] { heli._yaw, heli._move, heli._pitch });
			// Before Calibrate this tilt gives no yaw; after calibrating with the device held at
			// (0, -1, 0), the same tilt gives yaw 0.5 and pitch -0.75.
			Do("release Joystick", "tilt 0.5 -0.7 -0.7", "wait 0.1");
			Assert.Equal(0, heli._yaw);
			Do("tilt 0 -1 0", "click Calibrate", "tilt 0.5 -0.7 -0.7");
			Assert.Equal(0.5f, heli._yaw, 3);
			Assert.Equal(-0.75f, heli._pitch, 3);
		}

		[Fact]
		public void GasLeftAndTheKeysDriveAndSteerTheCar()
		{
			Do("click Mission0", "wait 1", "press Gas", "wait 2");
			var car = Find<CarControl>();
			Assert.All(car.wheels, w => Assert.Equal(1000, w.motorTorque));
			Assert.True(car.transform.position.z > 10);
			Assert.Equal(1, car.gear);
			Assert.InRange(car.sound.pitch, 1.1f, 1.3f);
			Do("press Left", "wait 0.2");
			Assert.Equal(new[] { -25f, -25f, 0f, 0f }, car.wheels.Select(w => w.steerAngle));
			// The car turns left, its velocity with it, and the front tire shows the steer.
			float heading = car.transform.eulerAngles.y;
			Assert.True(car.transform.position.x < -1 && heading > 270 && heading < 330 && Body.velocity.x < -10);
			Assert.Equal(12.5f, Obj("Tire FL").transform.localEulerAngles.y, 3);
			Do("release Left", "release Gas", "key Vertical 1", "key Horizontal 1");
			// The keyboard axes act at once: Vertical 1 gives the same 1000 torque as Gas, and
			// Horizontal 1 steers +25.
			Assert.Equal(new[] { 1000f, 25f }, new[] { car.wheels[2].motorTorque, car.wheels[1].steerAngle });
			Do("wait 0.2");
			Assert.InRange(Mathf.DeltaAngle(heading, car.transform.eulerAngles.y), 30, 90);
			Do("key Horizontal 0", "key Vertical -1", "wait 4");
			Assert.Equal(-500, car.wheels[0].motorTorque);
			Assert.True(Body.velocity.z < 0);
		}

		[Fact]
		public void MobileInputDrivesByTouchedPedalsAndBrakesOnLift()
		{
			Do("click Mission0", "wait 1");
			var car = Find<CarControl>();
			var pedals = new GUITexture[4];
			// Four 100-pixel pedals side by side: gas at x 0 to 100, brake 100 to 200, left 200 to
			// 300, right 300 to 400.
			for (int i = 0; i < 4; i++) (pedals[i] = new GameObject("Pedal").AddComponent<GUITexture>()).pixelInset = new Rect(i * 100, 0, 100, 100);
			car.gasPedal = pedals[0]; car.brakePedal = pedals[1]; car.leftPedal = pedals[2]; car.rightPedal = pedals[3];
			car.mobileInput = true;
			Input.touches = new[] { Finger(50, TouchPhase.Stationary), Finger(250, TouchPhase.Stationary) };
			Do("key Vertical -1");
			// Fingers at x 50 and 250 press gas and left; the keyboard's Vertical -1 has no effect
			// in mobile input.
			Assert.Equal(new[] { 1000f, 0f, -25f }, new[] { car.wheels[3].motorTorque, car.wheels[3].brakeTorque, car.wheels[1].steerAngle });
			Input.touches = new[] { Finger(250, TouchPhase.Ended) };
			Engine.Frame();
			// With only the lifted left finger on the screen, torque and steer drop to 0 and the
			// brake takes 10.
			Assert.Equal(new[] { 0f, 10f, 0f }, new[] { car.wheels[3].motorTorque, car.wheels[3].brakeTorque, car.wheels[1].steerAngle });
		}

		/// <summary>
		/// A y of 50 lies inside every pedal's height, so x alone picks the pedal.
		/// </summary>
		static Touch Finger(float x, TouchPhase phase) { return new Touch { position = new Vector2(x, 50), phase = phase }; }

		[Fact]
		public void TheCarsSpeedCapDragCentreOfMassAndFrontTires()
		{
			Do("click Mission0", "wait 1");
			var body = Body;
			Assert.Equal(new Vector3(0, 0.5f, 0), body.centerOfMass);
			Assert.Equal(float.PositiveInfinity, body.maxAngularVelocity);
			Obj("COM point").transform.localPosition = Vector3.forward;
			Obj("Wheel FL").transform.localEulerAngles = new Vector3(0, -40, 0);
			Find<BrakeController>().enabled = false; // near the ground it overwrites the drag
			// A set speed of 160 along z is cut to 147 within one frame, and drag is 1; the
			// front-left wheel turned to -40 degrees shows on its tire as 20.
			body.velocity = new Vector3(0, 0, 160);
			Engine.Frame();
			Assert.Equal(Vector3.forward, body.centerOfMass);
			Assert.Equal(20, Obj("Tire FL").transform.localEulerAngles.y, 3);
			Assert.Equal(1, body.drag);
			Assert.Equal(147, body.velocity.z, 3);
			Engine.Frame();
			// One more frame at that speed puts the car in fourth gear.
			Assert.Equal(4, Find<CarControl>().gear);
		}

		[Fact]
		public void SwitchMakesAHelicopterAndBackACarKeepingItsMomentum()
		{
			TakeOff("Mission0");
			Assert.True(Find<HelicopterDynamics>().enabled && !Find<CarControl>().enabled && !Body.useGravity && Body.angularDrag == 1);
			Assert.Equal(new[] { 1f, 0f }, Volumes);
			Do("wait 3", "click Switch");
			var player = Obj("Airplane").transform;
			Vector3 from = player.position;
			// Runs frames until the helicopter script turns off, keeping in from the position
			// before the last frame.
			while (Find<HelicopterDynamics>().enabled) { from = player.position; Engine.Frame(); }
			Assert.True(Body.useGravity && Find<CarControl>().enabled && Body.velocity.z > 20);
			// The last frame's displacement over fixedDeltaTime matches the body's velocity within
			// 0.1, so the car leaves with the helicopter's motion.
			Assert.True(Vector3.Distance((player.position - from) / Time.fixedDeltaTime, Body.velocity) < 0.1f);
			Do("wait 1");
			Assert.True(Obj("Wheels") && !Obj("Main rotor"));
			Assert.Equal(new[] { 0f, 1f }, Volumes);
		}

		[Fact]
		public void StartInFlyingModeFliesAPlaneRigAndModeTransitionDrivesIt()
		{
			Do("click Mission0", "wait 1");
			var player = Obj("Airplane");
			// the car's sides, the plane's sides, the other models, a plane part, a car part
			var parts = Enumerable.Range(0, 5).Select(i => new GameObject("Part " + i, typeof(Animator))).ToArray();
			var mode = player.AddComponent<ModeTransition>();
			var start = player.AddComponent<StartInFlyingMode>();
			start.modeTransition = mode;
			mode.carLeft = mode.carRight = start.carLeft = start.carRight = parts[0];
			mode.planeLeft = mode.planeRight = start.planeLeft = start.planeRight = parts[1];
			mode.models = new[] { parts[0], parts[1], parts[2], parts[2], parts[2], parts[2], parts[2] };
			mode.planeObjects = new[] { parts[3] };
			mode.carObjects = new[] { parts[4] };
			mode.com = player.GetComponent<COM>();
			mode.carScript = player.GetComponent<CarControl>();
			Engine.Run(1.5f);
			// Between the flying start and the switch back every digit flips except the third, the
			// other models, which stay at 1; the car script is off in flight and on after.
			Assert.Equal("01110", TutorialTests.Shown(parts));
			Assert.False(mode.carScript.enabled);
			mode.SwitchStart();
			Engine.Run(1.5f);
			Assert.Equal("10101", TutorialTests.Shown(parts));
			Assert.True(mode.carScript.enabled);
		}

		[Fact]
		public void TheGearLocksWhileMovingBrakesNearTheGroundAndBlinksInTheAir()
		{
			Do("click Mission0", "wait 2", "click Gear");
			var flightModel = Find<GAircraft>();
			Assert.Equal(0, flightModel.inputGears_output);
			Assert.Null(Obj("Brakes"));
			var highlight = Obj("Gear").transform.GetChild(0).gameObject;
			Do("click Gear", "wait 1.8", "click Gear");
			// Both clicks within 1.8 seconds of the accepted one are refused and logged; 0.2
			// seconds later a click is taken again and raises the gear.
			Assert.Equal(2, Count("Gear can't be touched"));
			Do("wait 0.2", "click Gear");
			Assert.Equal(1, flightModel.inputGears_output);
			Do("press Brakes", "wait 0.1");
			// Near the ground held Brakes set drag to 1; after climbing in the helicopter for 2.5
			// seconds they leave it at 0.
			Assert.Equal(1, Body.drag);
			Do("release Brakes", "click Switch", "wait 2", "key Height 1", "wait 2.5", "press Brakes", "wait 0.1");
			Assert.Equal(0, Body.drag);
			string blinks = "";
			// Twenty samples 0.1 seconds apart must hold both an on-to-off and an off-to-on change
			// of the gear highlight.
			for (int i = 0; i < 20; i++, Do("wait 0.1")) blinks += highlight.activeSelf ? 1 : 0;
			Assert.Contains("10", blinks);
			Assert.Contains("01", blinks);
		}

		[Fact]
		public void ThrottleSetsTheFlightModelAndDebugLabelAndSpinsPropellers()
		{
			Do("click Mission0", "wait 1");
			var propeller = Obj("Propeller").transform;
			// The propeller turns 20 degrees per frame at rest and 48 at throttle 0.7.
			Assert.Equal(20, Turn(propeller), 3);
			Do("slide Throttle 0.7");
			Assert.Equal(0.7f, Find<GAircraft>().inputThrottle_output);
			Assert.Contains("Throttle = +000.700", Look());
			Assert.Equal(48, Turn(propeller), 3);
			Find<ThrottleSlider>().SetThrottle(true);
			Assert.Equal(1, Find<GAircraft>().inputThrottle_output);
			Find<ThrottleSlider>().SetThrottle(false);
			Assert.Equal(0, Find<GAircraft>().inputThrottle_output);
		}

		/// <summary>
		/// Degrees the transform turns about z in one frame; DeltaAngle turns a wrap past 360 into
		/// a small signed angle.
		/// </summary>
		static float Turn(Transform t)
		{
			float z = t.localEulerAngles.z;
			Engine.Frame();
			return Mathf.DeltaAngle(z, t.localEulerAngles.z);
		}

		[Fact]
		public void TheAfterburnerAndTheEngineShakerAnimateEachFrame()
		{
			var burner = new GameObject("Burner", typeof(Renderer)).AddComponent<Afterburner>();
			burner.burner = new[] { new GameObject("Flame", typeof(Renderer)) };
			// burnerMat starts with a null slot; the test reads it after a frame, so Afterburner
			// is expected to fill it.
			burner.burnerMat = new Material[1];
			burner.size = 3;
			var shaker = new GameObject("Engine", typeof(EngineShaker)).transform;
			Engine.Frame();
			Vector2 offset = burner.burnerMat[0].mainTextureOffset;
			Assert.Equal(5, burner.transform.localScale.z);
			Assert.Equal(1, burner.burnerMat[0].GetColor("_TintColor").a);
			Engine.Run(0.06f);
			// The texture offset moves within 0.06 seconds, and the shaker's z angle reads 359.5,
			// that is -0.5, with an x scale of 0.9875.
			Assert.NotEqual(offset, burner.burnerMat[0].mainTextureOffset);
			Assert.Equal(359.5f, shaker.localEulerAngles.z, 3);
			Assert.Equal(0.9875f, shaker.localScale.x, 4);
		}
	}
}
