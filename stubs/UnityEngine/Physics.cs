// Stand-in for the Unity engine: rigid bodies, colliders and contacts, ray and sphere queries,
// and the perspective camera. Bodies move and touch; they do not bounce off each other.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Acceleration,
		Impulse,
		VelocityChange
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		Vector3 acceleration;

		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.Force)
				acceleration += force / mass;
			else if (mode == ForceMode.Acceleration)
				acceleration += force;
			else
				velocity += mode == ForceMode.Impulse ? force / mass : force;
		}

		public void AddRelativeForce (Vector3 force)
		{
			AddForce(transform.rotation * force);
		}

		public void AddRelativeForce (float x, float y, float z)
		{
			AddRelativeForce(new Vector3(x, y, z));
		}

		/// <summary>Pushes away from the blast, falling off to nothing at the radius, lifted by upwardsModifier.</summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance < explosionRadius)
				AddForce((transform.position - from).normalized * explosionForce * (1 - distance / explosionRadius));
		}

		/// <summary>
		/// Sets the rotation at once, whereas Unity applies MoveRotation to the body during the
		/// next physics step.
		/// </summary>
		public void MoveRotation (Quaternion rot)
		{
			transform.rotation = rot;
		}

		internal void Step (float dt)
		{
			if (isKinematic)
				return;
			velocity += (acceleration + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
			acceleration = Vector3.zero;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
			transform.position += velocity * dt;
		}
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;

		/// <summary>The point of this collider nearest to p.</summary>
		internal abstract Vector3 Closest (Vector3 p);

		/// <summary>How far along the ray it is entered, or -1 when it is missed or the ray starts inside.</summary>
		internal abstract float Enter (Vector3 origin, Vector3 direction);
	}

	public class SphereCollider : Collider
	{
		/// <summary>
		/// The radius is not multiplied by the object's scale here, whereas Unity scales it by the
		/// largest axis of the object's scale.
		/// </summary>
		public float radius = 0.5f;

		internal override Vector3 Closest (Vector3 p)
		{
			Vector3 d = p - transform.position;
			return d.magnitude <= radius ? p : transform.position + d.normalized * radius;
		}

		internal override float Enter (Vector3 origin, Vector3 direction)
		{
			Vector3 o = origin - transform.position;
			float b = o.x * direction.x + o.y * direction.y + o.z * direction.z;
			float disc = b * b - (o.sqrMagnitude - radius * radius);
			return o.sqrMagnitude <= radius * radius || disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
		}
	}

	/// <summary>Axis-aligned: the size is in world units and the object's rotation is not applied.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override Vector3 Closest (Vector3 p)
		{
			Vector3 c = transform.position, h = size / 2;
			return new Vector3(Math.Max(c.x - h.x, Math.Min(c.x + h.x, p.x)), Math.Max(c.y - h.y, Math.Min(c.y + h.y, p.y)), Math.Max(c.z - h.z, Math.Min(c.z + h.z, p.z)));
		}

		internal override float Enter (Vector3 origin, Vector3 direction)
		{
			Vector3 c = transform.position, h = size / 2;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z }, lo = { c.x - h.x, c.y - h.y, c.z - h.z }, hi = { c.x + h.x, c.y + h.y, c.z + h.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near > far || near < 0 ? -1 : near;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	/// <summary>What one side of a contact is told: everything names the other side.</summary>
	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Transform transform;
		public Component other;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		/// <summary>Moves the bodies, then tells both sides of each contact that begins or ends.</summary>
		internal static void Step (float dt)
		{
			foreach (Rigidbody b in Host.Live<Rigidbody>())
				b.Step(dt);
			List<Collider> all = Host.Live<Collider>();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Vector3 p = a.Closest(b.Closest(a.transform.position));
					if ((a.rigidbody == null && b.rigidbody == null) || a.gameObject == b.gameObject || (b.Closest(p) - p).sqrMagnitude > 1e-4f)
						continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair))
						continue;
					if (a.isTrigger || b.isTrigger)
					{
						Tell(a, "OnTriggerEnter", b);
						Tell(b, "OnTriggerEnter", a);
					}
					else
					{
						Tell(a, "OnCollisionEnter", Side(b, p));
						Tell(b, "OnCollisionEnter", Side(a, p));
					}
				}
			// Only pairs in which neither collider is a trigger get an exit message, so a trigger
			// pair that separates sends nothing, whereas Unity sends OnTriggerExit. No Stay
			// messages are sent for pairs that keep touching, whereas Unity sends OnCollisionStay
			// and OnTriggerStay.
			foreach (Tuple<Collider, Collider> gone in touching.Where(t => !now.Contains(t) && t.Item1 && t.Item2 && !t.Item1.isTrigger && !t.Item2.isTrigger))
			{
				Tell(gone.Item1, "OnCollisionExit", Side(gone.Item2, gone.Item1.transform.position));
				Tell(gone.Item2, "OnCollisionExit", Side(gone.Item1, gone.Item2.transform.position));
			}
			touching = now;
		}

		static Collision Side (Collider other, Vector3 point)
		{
			return new Collision { gameObject = other.gameObject, collider = other, transform = other.transform, other = other, contacts = new[] { new ContactPoint { point = point } } };
		}

		static void Tell (Collider c, string message, object argument)
		{
			foreach (MonoBehaviour b in c.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (c.gameObject.activeInHierarchy)
					Host.Send(b, message, argument);
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			direction = direction.normalized;
			foreach (Collider c in Host.Live<Collider>())
			{
				float t = c.Enter(origin, direction);
				if (t >= 0 && t <= hitInfo.distance)
					hitInfo = new RaycastHit { point = origin + direction * t, collider = c, distance = t };
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo);
		}

		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			return Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end));
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return Host.Live<Collider>().Where(c => Vector3.Distance(c.Closest(position), position) <= radius).ToArray();
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				GameObject g = Host.Live().Find(o => o.tag == "MainCamera" && o.camera != null);
				return g == null ? null : g.camera;
			}
		}

		float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>Pixels from the bottom left; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((p.x / (p.z * Tan * Aspect) + 1) / 2 * Screen.width, (p.y / (p.z * Tan) + 1) / 2 * Screen.height, p.z);
		}

		public Ray ViewportPointToRay (Vector3 position)
		{
			Vector3 d = new Vector3((position.x * 2 - 1) * Tan * Aspect, (position.y * 2 - 1) * Tan, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10;
	}

	public class Animator : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Nothing sounds: a source remembers what it played.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public List<AudioClip> played = new List<AudioClip>();

		public void Play ()
		{
			played.Add(clip);
		}

		/// <summary>
		/// volumeScale is ignored, whereas Unity plays the one-shot at the source's volume
		/// multiplied by it.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale = 1)
		{
			played.Add(clip);
		}

		/// <summary>
		/// Plays nothing and records nothing in any played list, whereas Unity creates a temporary
		/// source that plays the clip at the position.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}
