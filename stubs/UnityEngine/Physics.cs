// Stand-in for the Unity engine's physics: colliders, rigid bodies and a raycast against box
// colliders. Nothing moves by itself: there is no simulation step.
using System;

namespace UnityEngine
{
	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static int solverIterationCount = 6;

		/// <summary>The nearest box the ray enters ahead of its origin; a box holding the origin is
		/// not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (BoxCollider box in Engine.Find<BoxCollider>())
			{
				Quaternion inverse = Quaternion.Inverse(box.transform.rotation);
				Vector3 o = inverse * (origin - box.transform.position) - box.center;
				Vector3 d = inverse * direction;
				Vector3 half = box.size / 2;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				if (Slab(o.x, d.x, half.x, ref near, ref far) && Slab(o.y, d.y, half.y, ref near, ref far) &&
					Slab(o.z, d.z, half.z, ref near, ref far) && near <= far && near >= 0 && near < hitInfo.distance)
				{
					hitInfo = new RaycastHit { collider = box, distance = near };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float origin, float direction, float half, ref float near, ref float far)
		{
			if (Math.Abs(direction) < 1e-6f) return Math.Abs(origin) <= half;
			float t1 = (-half - origin) / direction, t2 = (half - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return true;
		}
	}
}
