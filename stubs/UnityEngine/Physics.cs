// Stand-in for the game engine: plain physics. Bodies fall, lose speed to drag, move by their
// velocity and are set back on top of the static boxes they sink into; axis-aligned boxes are the
// one shape; trigger messages and raycasts as the engine sends and casts them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1;
		public Vector3 centerOfMass;
		public Vector3 inertiaTensor = Vector3.one;
		public float maxAngularVelocity = 7;

		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	/// <summary>An axis-aligned box in world space around its transform's position.</summary>
	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 Min { get { return transform.position + transform.rotation * center - size / 2; } }
		internal Vector3 Max { get { return transform.position + transform.rotation * center + size / 2; } }

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		internal bool Contains(Vector3 p)
		{
			Vector3 a = Min, b = Max;
			return p.x > a.x && p.x < b.x && p.y > a.y && p.y < b.y && p.z > a.z && p.z < b.z;
		}
	}

	/// <summary>Its motor torque pushes its body along the body's forward axis, its steer angle turns the body as it rolls; brake is kept.</summary>
	public sealed class WheelCollider : Behaviour
	{
		public float radius = 0.5f;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;

		/// <summary>The body's forward speed, in turns of this wheel a minute.</summary>
		public float rpm
		{
			get
			{
				Rigidbody body = GetComponentInParent<Rigidbody>();
				if (body == null) return 0;
				float forwardSpeed = Vector3.Dot(body.velocity, body.transform.forward);
				return forwardSpeed / (2 * Mathf.PI * radius) * 60;
			}
		}

		public void GetWorldPose(out Vector3 pos, out Quaternion quat)
		{
			pos = transform.position;
			quat = transform.rotation * Quaternion.Euler(0, steerAngle, 0);
		}

		public void ConfigureVehicleSubsteps(float speedThreshold, int stepsBelowThreshold, int stepsAboveThreshold) { }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

		internal static void Reset()
		{
			_touching.Clear();
		}

		static List<T> Live<T>() where T : Component
		{
			var found = new List<T>();
			foreach (T c in Object.FindObjectsOfType<T>())
				if (Engine.IsLive(c)) found.Add(c);
			return found;
		}

		internal static void Step(float dt)
		{
			List<BoxCollider> boxes = Live<BoxCollider>();
			foreach (WheelCollider wheel in Live<WheelCollider>())
			{
				Rigidbody body = wheel.GetComponentInParent<Rigidbody>();
				if (body == null || body.isKinematic) continue;
				Vector3 forward = body.transform.forward;
				body.velocity += forward * (wheel.motorTorque / wheel.radius / body.mass * dt);
				// A steered wheel turns its body, and the body's velocity, about the up axis as it rolls, so that
				// it rolls where it points about a point as far behind the body's centre as the wheel is ahead.
				float ahead = Vector3.Dot(wheel.transform.position - body.transform.position, forward);
				if (ahead == 0) continue;
				float turn = Vector3.Dot(body.velocity, forward) * (float)Math.Tan(wheel.steerAngle * Mathf.Deg2Rad) / (2 * ahead) * dt;
				Quaternion yaw = Quaternion.Euler(0, turn * Mathf.Rad2Deg, 0);
				body.transform.rotation = yaw * body.transform.rotation;
				body.velocity = yaw * body.velocity;
			}
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
			{
				if (body.isKinematic) continue;
				if (body.useGravity) body.velocity += gravity * dt;
				body.velocity *= Mathf.Max(0, 1 - body.drag * dt);
				body.transform.position += body.velocity * dt;
				foreach (BoxCollider own in boxes)
				{
					if (own.isTrigger || own.attachedRigidbody != body) continue;
					foreach (BoxCollider ground in boxes)
					{
						if (ground.isTrigger || ground.attachedRigidbody != null || !own.Overlaps(ground)) continue;
						body.transform.position += Vector3.up * (ground.Max.y - own.Min.y);
						if (body.velocity.y < 0) body.velocity.y = 0;
					}
				}
			}
			SendTriggers(boxes);
		}

		static void SendTriggers(List<BoxCollider> boxes)
		{
			var touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					Rigidbody bodyA = a.attachedRigidbody, bodyB = b.attachedRigidbody;
					if ((bodyA == null && bodyB == null) || bodyA == bodyB || !a.Overlaps(b)) continue;
					touching.Add((a, b));
				}
			foreach ((Collider a, Collider b) in touching)
				Send(a, b, _touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider a, Collider b) in _touching)
				if (!touching.Contains((a, b))) Send(a, b, "OnTriggerExit");
			_touching = touching;
		}

		static void Send(Collider a, Collider b, string message)
		{
			if (!Engine.IsLive(a) || !Engine.IsLive(b)) return;
			foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour>())
				if (Engine.IsLive(m)) Engine.Call(m, message, b);
			if (!Engine.IsLive(a) || !Engine.IsLive(b)) return;
			foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour>())
				if (Engine.IsLive(m)) Engine.Call(m, message, a);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, maxDistance);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>Hits the nearest non-trigger box that does not hold the ray's origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = maxDistance;
			foreach (BoxCollider box in Live<BoxCollider>())
			{
				if (box.isTrigger || box.Contains(origin)) continue;
				float t;
				if (Enter(box, origin, d, out t) && t <= nearest)
				{
					nearest = t;
					hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = box };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Enter(BoxCollider box, Vector3 o, Vector3 d, out float t)
		{
			Vector3 min = box.Min, max = box.Max;
			float near = 0, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) { t = 0; return false; }
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			t = near;
			// A ray that only grazes a face, as one leaving the box from its surface does, hits nothing.
			return near < far;
		}
	}
}
