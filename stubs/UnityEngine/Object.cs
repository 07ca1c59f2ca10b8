// Stand-in for the Unity engine: objects, game objects, components and behaviours.
// Host runs them frame by frame; nothing here draws or sounds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool Gone { get { return destroyed; } }

		static bool IsNull (Object o)
		{
			return ReferenceEquals(o, null) || o.Gone;
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull(o);
		}

		public static bool operator == (Object a, Object b)
		{
			return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode();
		}

		/// <summary>Done at the end of the frame, as in the engine.</summary>
		public static void Destroy (Object o)
		{
			// Only this object is queued: its child objects stay live after it goes, whereas Unity
			// destroys a game object's whole hierarchy.
			Host.destroyQueue.Add(o);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, and any other Object fails this cast, whereas
			// Unity also clones a component's whole object and returns the copy's matching
			// component.
			GameObject clone = ((GameObject)original).Clone();
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.Wake();
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool asset;
		bool active = true;

		public string tag { get; set; }

		public GameObject (string name) : this(name, false)
		{
		}

		internal GameObject (string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			tag = "Untagged";
			AddComponent<Transform>();
			if (!asset)
				Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeInHierarchy { get { return active && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
			// Only Awake can follow from this, and no OnEnable or OnDisable is sent, unlike Unity.
			Wake();
		}

		public bool CompareTag (string t)
		{
			return tag == t;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent (Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		public Component GetComponent (string type)
		{
			return components.Find(c => c.GetType().Name == type && !c.destroyed);
		}

		public T AddComponent<T> () where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T));
			c.gameObject = this;
			// The serializer gives every public field of a plain serializable type an instance.
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.GetValue(c) == null && !typeof(Object).IsAssignableFrom(f.FieldType))
				{
					if (f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1)
						f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (!f.FieldType.IsArray && Attribute.IsDefined(f.FieldType, typeof(SerializableAttribute)) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
						f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
			components.Add(c);
			Wake();
			return c;
		}

		/// <summary>Awake runs once, when the component is on an active object.</summary>
		internal void Wake ()
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components.ToArray())
				if (!c.awake)
				{
					c.awake = true;
					Host.Send(c, "Awake");
				}
		}

		internal GameObject Clone ()
		{
			GameObject clone = new GameObject(name + "(Clone)");
			clone.tag = tag;
			clone.active = active;
			Dictionary<object, object> map = new Dictionary<object, object> { { this, clone }, { transform, clone.transform } };
			// Only this object's own components are copied; Unity's Instantiate also copies the
			// child objects under it.
			foreach (Component c in components.GetRange(1, components.Count - 1))
			{
				Component copy = c.CopyTo(clone);
				map[c] = copy;
				clone.components.Add(copy);
			}
			// References to the original's own parts point at the clone's, as in the engine.
			foreach (Component copy in clone.components)
				for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(copy);
						if (v != null && map.ContainsKey(v))
							f.SetValue(copy, map[v]);
					}
			return clone;
		}

		public static GameObject Find (string name)
		{
			// The whole name must match; Unity also reads a name containing '/' as a path down the
			// hierarchy.
			return Host.Live().Find(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Host.Live().Find(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Host.Live().FindAll(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		internal bool awake;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool Gone { get { return destroyed || gameObject.destroyed; } }

		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
		public Collider collider { get { return gameObject.collider; } }

		public Component GetComponent (string type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component CopyTo (GameObject owner)
		{
			// A shallow copy: arrays, lists and private fields are shared or carried over as they
			// are, whereas Unity's Instantiate gives the copy fresh serialized arrays and lists.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.awake = false;
			return c;
		}
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public override string ToString ()
		{
			return name + " (UnityEngine.Transform)";
		}
	}

	public class Behaviour : Component
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public int frame;
			public float time;
			public IEnumerator body;
			public string method;
		}

		internal bool started;
		List<Routine> routines = new List<Routine>();

		/// <summary>Runs to the first yield at once; null waits a frame, WaitForSeconds scaled time.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Step(routine);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
		}

		public void Invoke (string methodName, float time)
		{
			routines.Add(new Routine { frame = Time.frameCount, time = Time.time + time, method = methodName });
		}

		public static void print (object message)
		{
			Debug.Log(message);
		}

		void Step (IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			routines.Add(new Routine { frame = Time.frameCount + 1, time = Time.time + (wait == null ? 0 : wait.seconds), body = routine });
		}

		/// <summary>Resumes the coroutines and Invokes that are due; Host calls it after Update.</summary>
		internal void RunDue ()
		{
			foreach (Routine r in routines.ToArray())
				if (r.frame <= Time.frameCount && r.time <= Time.time)
				{
					routines.Remove(r);
					if (r.body != null)
						Host.Guard(this, () => Step(r.body));
					else
						Host.Send(this, r.method);
				}
		}

		internal override Component CopyTo (GameObject owner)
		{
			MonoBehaviour m = (MonoBehaviour)base.CopyTo(owner);
			m.started = false;
			m.routines = new List<Routine>();
			return m;
		}
	}
}
