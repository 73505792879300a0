// Stand-in of the Unity engine (not Unity's code): colliders, rigidbodies, raycasts and cameras.
// No physics solver: rays and spheres are tested against box and sphere colliders, a free rigidbody moves by its velocity,
// and colliders that come to overlap, one of them with a rigidbody, get the trigger and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody != null)
						return t.rigidbody;
				return null;
			}
		}

		internal virtual bool Cast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
		{
			distance = 0;
			normal = Vector3.zero;
			return false;
		}

		internal virtual bool Touches(Vector3 point, float radius)
		{
			return false;
		}

		internal virtual bool Overlaps(Collider other)
		{
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		// The ray in the box's own space, where the box is centre +- size / 2; the ray's parameter is the same in both spaces.
		internal override bool Cast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
		{
			Vector3 o = transform.InverseTransformPoint(origin) - center;
			Vector3 d = transform.InverseTransformPoint(origin + direction) - center - o;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = -1;
			distance = 0;
			normal = -direction;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z, half = (i == 0 ? size.x : i == 1 ? size.y : size.z) / 2;
				if (Mathf.Abs(di) < 1e-9f)
				{
					if (Mathf.Abs(oi) > half)
						return false;
					continue;
				}
				float t1 = (-half - oi) / di, t2 = (half - oi) / di;
				if (Mathf.Min(t1, t2) > near)
				{
					near = Mathf.Min(t1, t2);
					axis = i;
				}
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			if (near > far || near < 0)
				return false;
			distance = Mathf.Max(near, 0);
			if (axis >= 0 && near > 0)
			{
				Vector3 n = axis == 0 ? Vector3.right : axis == 1 ? Vector3.up : Vector3.forward;
				normal = transform.TransformDirection((axis == 0 ? d.x : axis == 1 ? d.y : d.z) > 0 ? -n : n);
			}
			return true;
		}

		internal override bool Touches(Vector3 point, float radius)
		{
			Vector3 p = transform.InverseTransformPoint(point) - center;
			Vector3 nearest = new Vector3(Mathf.Clamp(p.x, -size.x / 2, size.x / 2), Mathf.Clamp(p.y, -size.y / 2, size.y / 2), Mathf.Clamp(p.z, -size.z / 2, size.z / 2));
			return Vector3.Distance(transform.TransformPoint(nearest + center), point) <= radius;
		}

		// Two boxes overlap unless one of their 15 separating axes parts them; a sphere is tested by the sphere.
		internal override bool Overlaps(Collider other)
		{
			BoxCollider box = other as BoxCollider;
			if (box == null)
				return other.Overlaps(this);
			Vector3[] mine = Corners(), its = box.Corners();
			List<Vector3> axes = new List<Vector3> { transform.right, transform.up, transform.forward, box.transform.right, box.transform.up, box.transform.forward };
			for (int i = 0; i < 3; i++)
				for (int j = 3; j < 6; j++)
					axes.Add(Vector3.Cross(axes[i], axes[j]));
			foreach (Vector3 axis in axes)
			{
				float min1, max1, min2, max2;
				Project(mine, axis, out min1, out max1);
				Project(its, axis, out min2, out max2);
				if (axis.sqrMagnitude > 1e-9f && (max1 < min2 || max2 < min1))
					return false;
			}
			return true;
		}

		Vector3[] Corners()
		{
			Vector3[] corners = new Vector3[8];
			for (int i = 0; i < 8; i++)
				corners[i] = transform.TransformPoint(center + new Vector3((i % 2 - 0.5f) * size.x, (i / 2 % 2 - 0.5f) * size.y, (i / 4 - 0.5f) * size.z));
			return corners;
		}

		static void Project(Vector3[] points, Vector3 axis, out float min, out float max)
		{
			min = float.PositiveInfinity;
			max = float.NegativeInfinity;
			foreach (Vector3 p in points)
			{
				min = Mathf.Min(min, Vector3.Dot(p, axis));
				max = Mathf.Max(max, Vector3.Dot(p, axis));
			}
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

		float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}

		internal override bool Cast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
		{
			Vector3 c = WorldCenter, oc = origin - c;
			float r = WorldRadius, b = Vector3.Dot(oc, direction), disc = b * b - (oc.sqrMagnitude - r * r);
			distance = 0;
			normal = -direction;
			if (disc < 0)
				return false;
			float s = Mathf.Sqrt(disc), t = -b - s;
			if (t < 0)
				return false;
			distance = t;
			if (t > 0)
				normal = (origin + direction * t - c).normalized;
			return true;
		}

		internal override bool Touches(Vector3 point, float r)
		{
			return Vector3.Distance(WorldCenter, point) <= WorldRadius + r;
		}

		internal override bool Overlaps(Collider other)
		{
			return other.Touches(WorldCenter, WorldRadius);
		}
	}

	public class WheelCollider : Collider
	{
		/// <summary>
		/// In this stub, rpm is a plain field that keeps whatever value is assigned. In Unity it is
		/// read-only and the wheel simulation computes it.
		/// </summary>
		public float brakeTorque, motorTorque, rpm, radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1;
		public Vector3 centerOfMass;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];

		public Collision(Collider other)
		{
			collider = other;
			// Every collision in this stub gets exactly one contact, placed at the other
			// collider's transform position with an upward normal. Unity instead reports the
			// actual contact points and surface normals.
			contacts = new ContactPoint[] { new ContactPoint { point = other.transform.position, normal = Vector3.up } };
		}

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		internal Collider hitCollider;
		internal Vector3 hitPoint, hitNormal;
		internal float hitDistance;

		public Collider collider { get { return hitCollider; } }
		public Vector3 point { get { return hitPoint; } }
		public Vector3 normal { get { return hitNormal; } }
		public float distance { get { return hitDistance; } }
		public Transform transform { get { return hitCollider == null ? null : hitCollider.transform; } }
	}

	public static class Physics
	{
		// The pairs of colliders that overlapped at the last step.
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		static List<Collider> Colliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in Scene.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if ((c is BoxCollider || c is SphereCollider) && ((Collider)c).enabled)
							found.Add((Collider)c);
			return found;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			direction = direction.normalized;
			bool any = false;
			foreach (Collider c in Colliders())
			{
				float d;
				Vector3 n;
				if (c.Cast(origin, direction, out d, out n) && d <= maxDistance && (!any || d < hit.hitDistance))
				{
					any = true;
					hit = new RaycastHit { hitCollider = c, hitDistance = d, hitPoint = origin + direction * d, hitNormal = n };
				}
			}
			return any;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			return Raycast(origin, direction, out hit, Mathf.Infinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, maxDistance);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			return Raycast(ray.origin, ray.direction, out hit, maxDistance);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().FindAll(c => c.Touches(position, radius)).ToArray();
		}

		// After bodies move: a pair of colliders, one of them on a rigidbody, that comes to overlap gets OnTriggerEnter
		// (either is a trigger) or OnCollisionEnter, and a colliding pair that parts OnCollisionExit.
		internal static void SendContacts()
		{
			List<Collider> all = Colliders();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !a.Overlaps(b))
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					if (!touching.Contains(pair))
						Send(pair, a.isTrigger || b.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter");
				}
			// Only non-trigger pairs that part get OnCollisionExit here. A trigger pair that
			// separates gets no OnTriggerExit, and no Stay message is ever sent. Unity sends both.
			foreach (KeyValuePair<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && all.Contains(pair.Key) && all.Contains(pair.Value) && !pair.Key.isTrigger && !pair.Value.isTrigger)
					Send(pair, "OnCollisionExit");
			touching = now;
		}

		// To each collider's object and its rigidbody's object, with the other collider (or a Collision with it).
		static void Send(KeyValuePair<Collider, Collider> pair, string message)
		{
			foreach (Collider[] c in new[] { new[] { pair.Key, pair.Value }, new[] { pair.Value, pair.Key } })
			{
				object other = message == "OnTriggerEnter" ? (object)c[1] : new Collision(c[1]);
				c[0].gameObject.SendMessage(message, other);
				Rigidbody body = c[0].attachedRigidbody;
				if (body != null && body.gameObject != c[0].gameObject)
					body.gameObject.SendMessage(message, other);
			}
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Scene.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera != null && go.camera.enabled)
						return go.camera;
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		float Tan { get { return Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

		public Ray ViewportPointToRay(Vector3 v)
		{
			Vector3 local = new Vector3((2 * v.x - 1) * Tan * aspect, (2 * v.y - 1) * Tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			if (Mathf.Abs(local.z) < 1e-9f)
				return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			return new Vector3((local.x / (local.z * Tan * aspect) + 1) / 2 * Screen.width, (local.y / (local.z * Tan) + 1) / 2 * Screen.height, local.z);
		}
	}
}
