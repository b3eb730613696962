// Stand-in for the Unity engine (UnityEngine): box colliders, ray and sphere casts, sweeps and contacts.
// A BoxCollider is an axis-aligned box at its object's world position; bodies have no forces (no physics engine),
// but a body on WheelColliders rolls on level ground the way its wheels face.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody != null) return t.rigidbody;
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		internal Vector3 min { get { return transform.position + center - size / 2; } }
		internal Vector3 max { get { return transform.position + center + size / 2; } }
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;

		// Moves this body's own boxes along direction and reports the nearest other box within distance
		public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (BoxCollider own in Physics.Boxes().Where(b => b.attachedRigidbody == this))
			{
				RaycastHit hit;
				if (Physics.Cast(own.transform.position + own.center, direction, out hit, distance, own.size / 2, b => b.attachedRigidbody == this)
					&& (!found || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider.transform; } }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public ContactPoint[] contacts { get; internal set; }
	}

	public static class Physics
	{
		internal static IEnumerable<BoxCollider> Boxes()
		{
			return Engine.objects.Where(o => o.activeInHierarchy && !o.dying).SelectMany(o => o.components.OfType<BoxCollider>()).ToList();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity)
		{
			return Cast(origin, direction, out hitInfo, distance, Vector3.zero, null);
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Cast(origin, direction, out hitInfo, distance, Vector3.one * radius, null);
		}

		// The nearest box that a box of the given half size, moved from origin along direction, meets within distance.
		// Boxes that already hold the start point are skipped.
		internal static bool Cast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, Vector3 half, Func<BoxCollider, bool> skip)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 d = direction.normalized;
			foreach (BoxCollider box in Boxes())
			{
				if (skip != null && skip(box)) continue;
				float t = Enter(origin, d, box.min - half, box.max + half);
				if (t > 0 && t <= distance && t < hitInfo.distance)
					hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = box };
			}
			return hitInfo.collider != null;
		}

		// The distance at which the ray enters the box: 0 when it starts inside, -1 when it misses
		static float Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
		{
			float near = 0, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				inside &= os[i] >= mins[i] && os[i] <= maxs[i];
				if (Math.Abs(ds[i]) < 1e-6f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return -1;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return inside ? 0 : near <= far ? near : -1;
		}

		// After FixedUpdate: each body whose children hold WheelColliders rolls along the way they face at their mean
		// motorTorque / 10 units a second (none while a wheel brakes), turning right by their mean steerAngle x speed degrees a second
		internal static void Roll()
		{
			foreach (Rigidbody body in Engine.objects.Where(o => o.activeInHierarchy && !o.dying).Select(o => o.rigidbody).Where(b => b != null).ToList())
			{
				WheelCollider[] wheels = body.GetComponentsInChildren<WheelCollider>();
				if (wheels.Length == 0) continue;
				Vector3 heading = wheels.Aggregate(Vector3.zero, (sum, w) => sum + w.transform.forward);
				heading.y = 0;
				float speed = wheels.Any(w => w.brakeTorque > 0) ? 0 : wheels.Average(w => w.motorTorque) / 10;
				body.velocity = heading.normalized * speed;
				body.transform.rotation = Quaternion.Euler(0, wheels.Average(w => w.steerAngle) * speed * Time.deltaTime, 0) * body.transform.rotation;
				body.transform.position += body.velocity * Time.deltaTime;
			}
		}

		static HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();

		// After FixedUpdate: trigger and collision messages for each overlapping pair with a body
		internal static void Contacts()
		{
			List<BoxCollider> boxes = Boxes().ToList();
			HashSet<Tuple<BoxCollider, BoxCollider>> now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb) continue;
					Vector3 lo = new Vector3(Math.Max(a.min.x, b.min.x), Math.Max(a.min.y, b.min.y), Math.Max(a.min.z, b.min.z));
					Vector3 hi = new Vector3(Math.Min(a.max.x, b.max.x), Math.Min(a.max.y, b.max.y), Math.Min(a.max.z, b.max.z));
					if (lo.x > hi.x || lo.y > hi.y || lo.z > hi.z) continue;
					Tuple<BoxCollider, BoxCollider> pair = Tuple.Create(a, b);
					now.Add(pair);
					bool was = touching.Contains(pair);
					if (a.isTrigger || b.isTrigger)
					{
						if (was) continue;
						Engine.Send(a.gameObject, "OnTriggerEnter", b);
						Engine.Send(b.gameObject, "OnTriggerEnter", a);
						continue;
					}
					string message = was ? "OnCollisionStay" : "OnCollisionEnter";
					ContactPoint[] contacts = { new ContactPoint { point = (lo + hi) / 2 } };
					Engine.Send(a.gameObject, message, new Collision { gameObject = b.gameObject, contacts = contacts });
					Engine.Send(b.gameObject, message, new Collision { gameObject = a.gameObject, contacts = contacts });
				}
			touching = now;
		}
	}
}
