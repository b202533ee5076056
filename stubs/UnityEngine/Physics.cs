// Engine stand-in (not Unity): a plain physics step. Rigidbodies move by their velocity, with no
// gravity; when a rigidbody's collider first overlaps another collider, both objects get
// OnCollisionEnter(Collision), or OnTriggerEnter(Collider) when either is a trigger. Nothing
// bounces: the scripts decide what a touch does.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		/// <summary>Unity's default force mode: the force acts for one physics step.</summary>
		public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;
		internal abstract Vector3 Closest(Vector3 p);
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 Closest(Vector3 p)
		{
			Vector3 c = transform.position, d = p - c;
			// Only the radius is used: Unity would also scale the sphere by the transform and
			// offset it by the collider's center, which this stub has no field for.
			return d.magnitude <= radius ? p : c + d.normalized * radius;
		}
	}

	/// <summary>Axis-aligned about its object's position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 Closest(Vector3 p)
		{
			// The size is taken unrotated and unscaled about the object's position, while Unity's
			// box turns and scales with its transform.
			Vector3 c = transform.position, h = size / 2;
			return new Vector3(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y), Mathf.Clamp(p.z, c.z - h.z, c.z + h.z));
		}
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int listed = -1;
		static Collider[] all;
		static Rigidbody[] bodies;

		internal static void Step()
		{
			if (listed != Host.changes)
			{
				all = Host.All<Collider>();
				bodies = Host.All<Rigidbody>();
				listed = Host.changes;
			}
			Collider[] colliders = all.Where(c => c.gameObject.activeInHierarchy).ToArray();
			foreach (Rigidbody body in bodies)
			{
				if (body.gameObject.activeInHierarchy) body.transform.position += body.velocity * Time.fixedDeltaTime;
			}
			touching.RemoveWhere(p => !p.Item1.gameObject.activeInHierarchy || !p.Item2.gameObject.activeInHierarchy || p.Item1.destroyed || p.Item2.destroyed);
			foreach (Collider a in colliders.Where(c => c.GetComponent<Rigidbody>() != null))
			{
				foreach (Collider b in colliders)
				{
					if (a.gameObject == b.gameObject || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
					var pair = a.id < b.id ? (a, b) : (b, a);
					Vector3 pb = b.Closest(a.transform.position);
					if (Vector3.Distance(a.Closest(pb), pb) > 1e-4f)
					{
						touching.Remove(pair);
					}
					else if (touching.Add(pair))
					{
						if (a.isTrigger || b.isTrigger)
						{
							a.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
							b.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
						}
						else
						{
							ContactPoint[] contacts = { new ContactPoint { point = pb } };
							a.SendMessage("OnCollisionEnter", new Collision { collider = b, contacts = contacts }, SendMessageOptions.DontRequireReceiver);
							b.SendMessage("OnCollisionEnter", new Collision { collider = a, contacts = contacts }, SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			}
		}
	}
}
