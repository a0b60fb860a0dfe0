// Part of a plain stand-in for the game engine: the frame loop that a host drives, and the copying of objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// What a host (an example program or a test) uses to load a scene and step the engine.
	public static class Host
	{
		// Objects created inside build are scene objects; their Awake waits until build returns.
		public static void LoadScene(Action build)
		{
			Engine.loading = true;
			try
			{
				build();
			}
			finally
			{
				Engine.loading = false;
			}
			foreach (Component c in Engine.components.ToArray())
			{
				if (!c.destroyed && c.gameObject.IsLive && c.gameObject.activeInHierarchy) Engine.Awake(c);
			}
		}

		// An asset: it and everything parented under it get no callbacks and no physics until instantiated.
		// Components may be given as for new GameObject(name, components); none of them wakes.
		public static GameObject Prefab(string name, params Type[] components)
		{
			GameObject g = new GameObject(name, Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new[] { typeof(RectTransform) } : new Type[0]);
			g.asset = true;
			foreach (Type type in components)
			{
				if (type != typeof(RectTransform) && type != typeof(Transform)) g.AddComponent(type);
			}
			return g;
		}

		public static void Frame() { Engine.Frame(); }

		public static void SetMouse(Vector2 position, bool held) { Input.SetMouse(position, held); }

		public static void SetTouches(params Touch[] touches) { Input.SetTouches(touches); }

		public static void PressKey(KeyCode key) { Input.PressKey(key); }

		public static List<string> TakeSounds()
		{
			List<string> sounds = new List<string>(Engine.sounds);
			Engine.sounds.Clear();
			return sounds;
		}

		public static List<GameObject> Roots
		{
			get { return Engine.objects.Where(g => g.transform.parent is null && g.IsLive).ToList(); }
		}

		public static List<string> Labels { get { return new List<string>(Engine.labels); } }

		public static void Reset()
		{
			foreach (Component c in Engine.components) c.destroyed = true;
			foreach (GameObject g in Engine.objects) g.destroyed = true;
			Engine.components.Clear();
			Engine.objects.Clear();
			Engine.coroutines.Clear();
			Engine.pendingDestroy.Clear();
			Engine.sounds.Clear();
			Engine.labels.Clear();
			Engine.frame = 0;
			Engine.fixedTime = 0;
			Engine.loading = false;
			Time.now = 0;
			Time.timeScale = 1;
			Time.deltaTime = Time.FrameSeconds;
			Input.Clear();
			Physics2D.Clear();
			Random.Reseed();
		}
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<string> sounds = new List<string>();
		internal static List<string> labels = new List<string>();
		internal static bool loading;
		internal static int frame;
		internal static double fixedTime;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// A script's callback, private or public, found by name and number of parameters.
		static MethodInfo Method(Type type, string name, int count)
		{
			var key = (type, name);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
			}
			methods[key] = found;
			return found;
		}

		// An exception from a script is written out and the loop goes on, as the engine does.
		internal static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Method(mb.GetType(), name, args.Length);
			if (m == null) return;
			try
			{
				m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken) return;
			mb.awoken = true;
			// Unlike Unity, no OnEnable call follows Awake here.
			Call(mb, "Awake");
		}

		// Wakes the components of every active object of a live tree that never woke.
		internal static void WakeTree(GameObject g)
		{
			if (loading || !g.IsLive || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) Awake(c);
			foreach (Transform child in g.transform.children.ToArray()) WakeTree(child.gameObject);
		}

		internal static void StopTree(GameObject g)
		{
			foreach (Component c in g.components) if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c);
			foreach (Transform child in g.transform.children) StopTree(child.gameObject);
		}

		static bool Runnable(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy && mb.gameObject.IsLive;
		}

		// Start comes before a script's first FixedUpdate, Update or OnGUI.
		static void EnsureStarted(MonoBehaviour mb)
		{
			if (mb.started) return;
			mb.started = true;
			Call(mb, "Start");
		}

		static void Each(string name)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
			{
				if (!Runnable(mb) || Method(mb.GetType(), name, 0) == null) continue;
				EnsureStarted(mb);
				if (Runnable(mb)) Call(mb, name);
			}
		}

		// Sends a physics message to every script of the object.
		internal static void Send(GameObject g, string name, object arg)
		{
			if (!g.IsLive || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed || !mb.awoken) continue;
				if (Runnable(mb)) EnsureStarted(mb);
				Call(mb, name, arg);
			}
		}

		internal static void Frame()
		{
			frame++;
			Input.NextFrame();
			Time.deltaTime = Time.FrameSeconds * Time.timeScale;
			Time.now += Time.deltaTime;

			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
			{
				if (Runnable(mb)) EnsureStarted(mb);
			}

			// Fixed steps follow scaled time, so none run while timeScale is 0.
			float frameDelta = Time.deltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			while (fixedTime + Time.fixedDeltaTime <= Time.now + 1e-6)
			{
				fixedTime += Time.fixedDeltaTime;
				Each("FixedUpdate");
				Physics2D.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = frameDelta;

			Each("Update");
			RunCoroutines();

			List<string> drawn = labels = new List<string>();
			Each("OnGUI");
			labels = drawn;

			DestroyPending();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines)
			{
				if (ReferenceEquals(co.owner, owner)) co.done = true;
			}
		}

		static void Step(Coroutine co)
		{
			co.lastFrame = frame;
			try
			{
				if (!co.routine.MoveNext())
				{
					co.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				co.done = true;
				Debug.LogException(e);
				return;
			}
			co.wait = co.routine.Current;
			WaitForSeconds w = co.wait as WaitForSeconds;
			if (w != null) co.resumeAt = Time.now + w.seconds;
		}

		static bool Ready(Coroutine co)
		{
			if (co.wait is WaitForSeconds) return Time.now >= co.resumeAt - 1e-6;
			if (co.wait is WaitUntil) return ((WaitUntil)co.wait).predicate();
			if (co.wait is Coroutine) return ((Coroutine)co.wait).done;
			return true;
		}

		// Each coroutine moves at most one step a frame, after Update.
		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.lastFrame == frame) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
				{
					co.done = true;
					continue;
				}
				bool ready;
				try
				{
					ready = Ready(co);
				}
				catch (Exception e)
				{
					co.done = true;
					Debug.LogException(e);
					continue;
				}
				if (ready) Step(co);
			}
			coroutines.RemoveAll(co => co.done);
		}

		static void DestroyPending()
		{
			Object[] pending = pendingDestroy.ToArray();
			pendingDestroy.Clear();
			foreach (Object o in pending) DestroyNow(o);
			components.RemoveAll(c => c.destroyed);
			objects.RemoveAll(g => g.destroyed);
		}

		/// <summary>
		/// Unlike Unity, which calls OnDestroy on each destroyed script that had woken, no
		/// OnDisable or OnDestroy is sent to destroyed scripts here.
		/// </summary>
		static void DestroyNow(Object o)
		{
			// A Transform passed in is skipped without any message, whereas Unity logs an error
			// when asked to destroy a Transform.
			if (o.destroyed || o is Transform) return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null)
			{
				Transform parent = g.transform.parentTransform;
				if (parent is not null) parent.children.Remove(g.transform);
				DestroyTree(g);
			}
			else if (c != null)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c);
			}
			else
			{
				o.destroyed = true;
			}
		}

		static void DestroyTree(GameObject g)
		{
			StopTree(g);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform.children) DestroyTree(child.gameObject);
		}

		// Copies the tree of the original's game object. Each component is a new instance of its class with the
		// public fields of the original (all fields for the engine's own components); references into the
		// original tree point to the copy's counterparts, and arrays and lists are new collections.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, null, map);
			root.transform.localPosition = position ?? source.transform.position;
			root.transform.localRotation = rotation ?? source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
			{
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			WakeTree(root);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			Transform st = source.transform;
			// The copy keeps the source's exact name, while Unity adds "(Clone)" to the name of
			// the instantiated root.
			GameObject g = new GameObject(source.name, st is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			Transform gt = g.transform;
			g.tag = source.tag;
			g.active = source.active;
			gt.localPosition = st.localPosition;
			gt.localRotation = st.localRotation;
			gt.localScale = st.localScale;
			if (parent is not null)
			{
				gt.parentTransform = parent;
				parent.children.Add(gt);
			}
			map[source] = g;
			map[st] = gt;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				g.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in st.children) CloneTree(child.gameObject, gt, map);
			return g;
		}

		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// For scripts only public fields are copied, so a private field that Unity
					// would serialize keeps its initial value in the copy instead of the
					// original's value.
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || (!engineType && !f.IsPublic)) continue;
					f.SetValue(copy, CopyValue(f.GetValue(source), map));
				}
			}
			copy.Cloned();
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o is not null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value) list.Add(CopyValue(item, map));
				return list;
			}
			// Any other reference, such as a dictionary or a plain class instance, is shared by
			// the original and the copy. Unity deep-copies serializable class values and leaves
			// unserialized fields at their initial value.
			return value;
		}
	}
}
