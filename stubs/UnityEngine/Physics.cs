// Stand-in for the Unity engine, which can't be had here: no physics engine, only unrotated boxes for
// rays and contacts, and rigidbodies that move by their forces with no gravity, drag or collision
// response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public float distance;
		public Vector3 point;
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public class Collision
	{
		public Collider collider;
	}

	public class Collider : Component
	{
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() != null)
						return t.GetComponent<Rigidbody>();
				return null;
			}
		}
	}

	/// <summary>
	/// A box of size around its object's position, not turned with it.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 gap = transform.position - other.transform.position, reach = (size + other.size) * 0.5f;
			return System.Math.Abs(gap.x) < reach.x && System.Math.Abs(gap.y) < reach.y && System.Math.Abs(gap.z) < reach.z;
		}
	}

	/// <summary>
	/// The whole vehicle model: a grounded wheel turns its rigidbody's path to its own forward when it
	/// is steered, and its brakeTorque slows the rigidbody.
	/// </summary>
	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float brakeTorque;

		public bool isGrounded
		{
			get
			{
				RaycastHit hit;
				return Physics.Raycast(transform.position, -Vector3.up, out hit, radius);
			}
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public float angularDrag;
		public bool freezeRotation;
		internal Vector3 force;

		public void AddRelativeForce(float x, float y, float z)
		{
			force += transform.rotation * new Vector3(x, y, z);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast(origin, direction, out hitInfo, distance, ~0);
		}

		/// <summary>
		/// The nearest box on a layer in layerMask that the ray enters within distance; a box that the
		/// ray starts inside is not hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 way = direction.normalized;
			foreach (BoxCollider box in Scene.All<BoxCollider>())
			{
				if ((layerMask & (1 << box.gameObject.layer)) == 0)
					continue;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					float low = box.transform.position[i] - box.size[i] / 2 - origin[i], high = low + box.size[i];
					if (way[i] == 0)
					{
						if (low >= 0 || high <= 0)
							enter = float.PositiveInfinity;
						continue;
					}
					enter = Mathf.Max(enter, Mathf.Min(low / way[i], high / way[i]));
					exit = Mathf.Min(exit, Mathf.Max(low / way[i], high / way[i]));
				}
				if (enter < 0 || enter > exit || enter > distance)
					continue;
				distance = enter;
				hitInfo = new RaycastHit { distance = enter, point = origin + way * enter, collider = box };
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Moves each rigidbody by its forces and wheels, then tells the boxes that start to overlap.
		/// </summary>
		internal static void Step()
		{
			float dt = Time.deltaTime;
			foreach (Rigidbody body in Scene.All<Rigidbody>())
			{
				body.velocity += body.force / body.mass * dt;
				body.force = Vector3.zero;
				foreach (WheelCollider wheel in body.GetComponentsInChildren(typeof(WheelCollider)))
				{
					if (!wheel.isGrounded)
						continue;
					Vector3 flat = new Vector3(body.velocity.x, 0, body.velocity.z);
					if (wheel.transform.localEulerAngles.y != 0)
						flat = new Vector3(wheel.transform.forward.x, 0, wheel.transform.forward.z).normalized * flat.magnitude;
					flat = flat.normalized * Mathf.Max(flat.magnitude - wheel.brakeTorque * dt, 0);
					body.velocity = new Vector3(flat.x, body.velocity.y, flat.z);
				}
				body.transform.position += body.velocity * dt;
			}

			List<BoxCollider> boxes = Scene.All<BoxCollider>().ToList();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (a.attachedRigidbody == b.attachedRigidbody || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					if (a.isTrigger || b.isTrigger)
					{
						Scene.Send(a.gameObject, "OnTriggerEnter", b);
						Scene.Send(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Scene.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						Scene.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			touching = now;
		}
	}
}
