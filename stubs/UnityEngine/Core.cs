// Stand-in of the Unity engine (not Unity's code): objects, components, the transform hierarchy and the script loop.
// It draws, sounds and simulates nothing; the host's hooks are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return o is Object ? this == (Object)o : (o == null && destroyed);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Destroys at once in this stub, so the object tests as null for the rest of the frame;
		/// Unity waits until the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (IsNull(obj))
				return;
			GameObject go = obj as GameObject;
			if (go != null)
				go.DestroyNow();
			else if (obj is Component)
				((Component)obj).gameObject.RemoveComponent((Component)obj);
			else
				obj.destroyed = true;
		}

		public static void Destroy(Object obj, float delay)
		{
			if (delay <= 0)
				Destroy(obj);
			else
				Scene.delayed.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Transform t = source.transform;
			return Instantiate(original, t.position, t.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component c = original as Component;
			GameObject source = c != null ? c.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = source.CloneTree(null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component)
					Cloner.CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.AwakeTree();
			return c != null ? map[c] : copy;
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Scene.objects.ToArray())
				if (go.activeInHierarchy)
					found.AddRange(go.GetComponents<T>());
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
		public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
		public void SendMessage(string method) { owner.SendMessage(method); }
		public void SendMessage(string method, object value) { owner.SendMessage(method, value); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>
		/// Setting enabled calls neither OnEnable nor OnDisable in this stub, though Unity calls
		/// them.
		/// </summary>
		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		internal bool Runs { get { return isEnabled && !destroyed && owner.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float waitUntil;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = this };
			Scene.Advance(co);
			if (!co.done)
				Scene.coroutines.Add(co);
			return co;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool inScene;
		Transform t;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			inScene = !Scene.buildingAsset;
			if (inScene)
				Scene.objects.Add(this);
			t = new Transform();
			t.owner = this;
			components.Add(t);
		}

		public Transform transform { get { return t; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (t.parent == null || t.parent.gameObject.activeInHierarchy); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>
		/// Switching off calls nothing, and switching on only awakes components not yet awoken, in
		/// this stub. Unity also calls OnDisable and OnEnable.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value)
				AwakeTree();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string type)
		{
			return AddComponent(Scene.TypeNamed(type));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			// While a scene is being built, Awake waits until Load awakes the whole tree. Unity
			// calls Awake inside AddComponent for an active object.
			if (inScene && !Scene.loading && activeInHierarchy)
				Scene.Awake(c);
			return c;
		}

		internal void RemoveComponent(Component c)
		{
			c.destroyed = true;
			components.Remove(c);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type)
					return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add((T)c);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			CollectInChildren(found);
			return found.ToArray();
		}

		void CollectInChildren<T>(List<T> found) where T : Component
		{
			if (!activeInHierarchy)
				return;
			found.AddRange(GetComponents<T>());
			foreach (Transform child in t.children)
				child.gameObject.CollectInChildren(found);
		}

		public void SendMessage(string method)
		{
			SendMessage(method, null);
		}

		/// <summary>
		/// A method that no script has is skipped silently here, while Unity by default logs an
		/// error when there is no receiver.
		/// </summary>
		public void SendMessage(string method, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					Scene.Call(c, method, value);
		}

		/// <summary>
		/// Compares only the object's own name, so a path such as "Parent/Child" finds nothing in
		/// this stub, unlike Unity, whose Find follows such paths.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Scene.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Scene.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Scene.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal void DestroyNow()
		{
			foreach (Transform child in t.children.ToArray())
				child.gameObject.DestroyNow();
			foreach (Component c in components)
				c.destroyed = true;
			destroyed = true;
			if (t.parent != null)
				t.parent.children.Remove(t);
			Scene.objects.Remove(this);
		}

		internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			map[this] = copy;
			map[t] = copy.t;
			copy.t.localPosition = t.localPosition;
			copy.t.localRotation = t.localRotation;
			copy.t.localScale = t.localScale;
			if (parent != null)
				copy.t.SetParent(parent, false);
			bool wasLoading = Scene.loading;
			Scene.loading = true;
			foreach (Component c in components)
				if (!(c is Transform))
					map[c] = copy.AddComponent(c.GetType());
			Scene.loading = wasLoading;
			foreach (Transform child in t.children)
				child.gameObject.CloneTree(copy.t, map);
			return copy;
		}

		internal void AwakeTree()
		{
			if (!inScene || Scene.loading || !activeInHierarchy)
				return;
			foreach (Component c in components.ToArray())
				Scene.Awake(c);
			foreach (Transform child in t.children.ToArray())
				child.gameObject.AwakeTree();
		}
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 scale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			if (worldPositionStays)
			{
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		public Vector3 lossyScale
		{
			get
			{
				if (parentTransform == null)
					return scale;
				Vector3 p = parentTransform.lossyScale;
				return new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			return position + rotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 v) { position += rotation * v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(float x, float y, float z) { localRot = localRot * Quaternion.Euler(x, y, z); }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			if (d.sqrMagnitude > 0)
				rotation = Quaternion.LookRotation(d, Vector3.up);
		}

		public Transform Find(string path)
		{
			Transform at = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in at.children)
					if (child.name == part)
					{
						next = child;
						break;
					}
				if (next == null)
					return null;
				at = next;
			}
			return at;
		}

		public Transform FindChild(string path) { return Find(path); }
	}

	public static class Time
	{
		internal static float now, delta, scale = 1, stepSize = 1f / 30;
		internal static int frames;

		public static float time { get { return now; } }
		public static float deltaTime { get { return delta; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	public static class Application
	{
		internal static string pendingLevel;
		internal static string levelName = "";

		public static int loadedLevel { get { return Array.IndexOf(Host.levels, levelName); } }
		public static string loadedLevelName { get { return levelName; } }
		public static RuntimePlatform platform { get { return Host.platform; } }

		public static void LoadLevel(string name)
		{
			pendingLevel = name;
		}

		public static void LoadLevel(int index)
		{
			pendingLevel = Host.levels[index];
		}

		public static void Quit()
		{
			Host.quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Host.openedUrls.Add(url);
		}
	}

	// The scene and the loop that runs its scripts.
	internal static class Scene
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<float, Object>> delayed = new List<KeyValuePair<float, Object>>();
		internal static bool loading, buildingAsset;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static Type TypeNamed(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found))
				return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type type in a.GetTypes())
					if (type.Name == name && typeof(Component).IsAssignableFrom(type))
						return types[name] = type;
			throw new ArgumentException("No component type named " + name);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type at = type; at != null && at != typeof(MonoBehaviour) && found == null; at = at.BaseType)
				foreach (MethodInfo m in at.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
			return methods[key] = found;
		}

		internal static void Call(Component c, string name, object value)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null)
				return;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			// As in Unity, a value that the parameter does not take (a float for an int) calls nothing.
			if (ps.Length == 1 && value != null && !ps[0].ParameterType.IsInstanceOfType(value))
				return;
			if (ps.Length == 1)
				args[0] = value;
			try
			{
				object result = m.Invoke(c, args);
				if (result is IEnumerator && c is MonoBehaviour)
					((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void Awake(Component c)
		{
			if (c.awoken || c.destroyed)
				return;
			c.awoken = true;
			if (c is MonoBehaviour)
				Call(c, "Awake", null);
		}

		// One frame: input, time, Start, rigidbody motion and contacts, FixedUpdate, Update, coroutines, LateUpdate, OnGUI, delayed destroys, then a level load.
		internal static void Step(float seconds)
		{
			Input.BeginStep();
			Time.stepSize = seconds;
			Time.delta = seconds * Time.scale;
			Time.now += Time.delta;
			Time.frames++;
			foreach (Behaviour b in Runnable())
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			foreach (Component c in Live())
				if (c is Rigidbody && !((Rigidbody)c).isKinematic && c.gameObject.activeInHierarchy)
					c.transform.position += ((Rigidbody)c).velocity * Time.delta;
			Physics.SendContacts();
			Run("FixedUpdate");
			Run("Update");
			// A coroutine whose object is inactive is only held back here and resumes once the
			// object is active again; Unity stops the coroutines of a deactivated object.
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.owner.gameObject.activeInHierarchy && !co.owner.destroyed && Time.frames >= co.frame && Time.now >= co.waitUntil)
					Advance(co);
			coroutines.RemoveAll(co => co.done || co.owner.destroyed);
			Run("LateUpdate");
			Run("OnGUI");
			foreach (KeyValuePair<float, Object> d in delayed.ToArray())
				if (Time.now >= d.Key)
				{
					delayed.Remove(d);
					Object.Destroy(d.Value);
				}
			if (Application.pendingLevel != null)
			{
				string level = Application.pendingLevel;
				Application.pendingLevel = null;
				Load(level);
			}
		}

		internal static void Advance(Coroutine co)
		{
			if (!co.routine.MoveNext())
			{
				co.done = true;
				return;
			}
			// Any yielded value other than WaitForSeconds, a nested coroutine included, waits only
			// one frame in this stub; Unity waits for a nested coroutine to finish.
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.waitUntil = wait != null ? Time.now + wait.seconds : Time.now;
			co.frame = Time.frames + 1;
		}

		static List<Component> Live()
		{
			List<Component> all = new List<Component>();
			foreach (GameObject go in objects.ToArray())
				all.AddRange(go.components);
			return all;
		}

		static IEnumerable<Behaviour> Runnable()
		{
			foreach (Component c in Live())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.Runs)
					yield return b;
			}
		}

		static void Run(string message)
		{
			foreach (Behaviour b in Runnable())
				if (b.started && Method(b.GetType(), message) != null)
					Call(b, message, null);
		}

		internal static void Clear()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					go.DestroyNow();
			objects.Clear();
			coroutines.Clear();
			delayed.Clear();
		}

		internal static void Load(string level)
		{
			Clear();
			Application.levelName = level;
			loading = true;
			try
			{
				if (Host.sceneBuilder != null)
					Host.sceneBuilder(level);
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					go.AwakeTree();
		}
	}

	// Unity's copy rule for Instantiate: engine components keep all their state, scripts their public fields;
	// references into the copied hierarchy point into the copy.
	internal static class Cloner
	{
		internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Transform)
				return;
			bool script = from is MonoBehaviour;
			if (from is Behaviour)
				((Behaviour)to).enabled = ((Behaviour)from).enabled;
			for (Type type = from.GetType(); type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) || f.IsInitOnly)
						continue;
					// Private fields marked with SerializeField are not copied here, unlike Unity,
					// which copies them just as it copies public fields.
					if (script && (!f.IsPublic || f.IsNotSerialized || !Serializable(f.FieldType)))
						continue;
					f.SetValue(to, Copy(f.GetValue(from), map, !script));
				}
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray)
				return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsValueType && t.Namespace == "UnityEngine") || (t.IsSerializable && t.IsClass);
		}

		static object Copy(object value, Dictionary<Object, Object> map, bool deep)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return value;
			Object o = value as Object;
			if (o != null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Copy(array.GetValue(i), map, deep), i);
				return copy;
			}
			IDictionary dict = value as IDictionary;
			if (dict != null)
			{
				IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
				foreach (DictionaryEntry e in dict)
					copy[e.Key] = Copy(e.Value, map, deep);
				return copy;
			}
			IList list = value as IList;
			if (list != null)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object e in list)
					copy.Add(Copy(e, map, deep));
				return copy;
			}
			if (deep && value.GetType().Assembly == typeof(Object).Assembly)
				return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
			return value;
		}
	}
}
