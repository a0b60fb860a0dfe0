// Part of a plain stand-in for the game engine: objects, game objects, components, the transform hierarchy and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		[NonSerialized] internal readonly int id = ++nextId;
		[NonSerialized] internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID() { return id; }

		static bool Dead(Object o) { return o is null || o.destroyed; }

		// A destroyed object compares equal to null, as the scripts' `x == null` checks expect.
		public static bool operator ==(Object a, Object b)
		{
			if (a is null || b is null) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !Dead(o); }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return id; }
		/// <summary>
		/// Gives the bare name here, unlike Unity, where ToString also names the type in brackets
		/// after it.
		/// </summary>
		public override string ToString() { return name; }

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (!Dead(obj)) Engine.pendingDestroy.Add(obj);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Engine.Clone(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool asset;
		internal bool active = true;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, new Type[0]) { }

		// A RectTransform in the list takes the place of the Transform.
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			Attach(transform);
			Engine.objects.Add(this);
			foreach (Type type in components)
			{
				if (type != typeof(RectTransform) && type != typeof(Transform)) AddComponent(type);
			}
		}

		public Transform transform { get; private set; }

		// The object itself (UIManager reads displays[...].gameObject).
		public GameObject gameObject { get { return this; } }

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			Engine.components.Add(c);
		}

		// Not live: destroyed, or part of an asset (a prefab made by Host.Prefab).
		internal bool IsLive
		{
			get
			{
				if (destroyed) return false;
				Transform t = transform;
				while (t.parentTransform is not null) t = t.parentTransform;
				return !t.gameObject.asset;
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (!Engine.loading && IsLive && activeInHierarchy) Engine.Awake(c);
			return c;
		}

		// Matches subclasses too: GetComponent<Renderer>() finds a SpriteRenderer.
		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T found) return found;
			}
			return default(T);
		}

		// Self first, then the children depth first; active objects only.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parentTransform is null || transform.parentTransform.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			bool now = activeInHierarchy;
			if (was && !now) Engine.StopTree(this);
			if (!was && now) Engine.WakeTree(this);
		}

		/// <summary>
		/// A tag that was never defined gives an empty array in this stub, unlike Unity, which
		/// throws a UnityException for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.tag == tag && g.IsLive && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }

		// Called on a clone once its fields are copied.
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so changing it calls no OnEnable or OnDisable, unlike Unity, where
		/// enabled is a property that does.
		/// </summary>
		public bool enabled = true;
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform is null ? value : parentTransform.rotation.inverse * value; }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform is null ? p : parentTransform.TransformPoint(p);
		}

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = parentTransform is null ? point : parentTransform.InverseTransformPoint(point);
			p = localRotation.inverse * (p - localPosition);
			return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
		}

		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		// Like SetParent(value): the world position, rotation and scale are kept.
		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform parent) { SetParent(parent, true); }

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			for (Transform t = parent; t is not null; t = t.parentTransform)
			{
				if (ReferenceEquals(t, this)) return;
			}
			bool wasActive = gameObject.activeInHierarchy;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (parentTransform is not null) parentTransform.children.Remove(this);
			parentTransform = parent;
			if (parent is not null) parent.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = parent is null ? Vector3.one : parent.lossyScale;
				localScale = new Vector3(ps.x == 0 ? localScale.x : scale.x / ps.x, ps.y == 0 ? localScale.y : scale.y / ps.y, ps.z == 0 ? localScale.z : scale.z / ps.z);
			}
			if (wasActive && !gameObject.activeInHierarchy) Engine.StopTree(gameObject);
			Engine.WakeTree(gameObject);
		}

		// A direct child by name, or null.
		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
			{
				if (child.name == name) return child;
			}
			return null;
		}

		// A direct child by name; "a/b" goes down one child per part.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.FindChild(part);
				if (t is null) return null;
			}
			return t;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		// Turns about an axis of the object's own frame.
		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}
	}

	public class RectTransform : Transform
	{
		public enum Edge { Left, Right, Top, Bottom }

		public Vector2 offsetMin, offsetMax, anchoredPosition, sizeDelta;

		// Stores the inset and size: the size in sizeDelta, the middle of the span in anchoredPosition.
		public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
		{
			// Places the span by its middle and sets no anchors, so it acts as if the pivot were
			// centred; Unity also moves the anchors to the chosen edge and places the rect by its
			// pivot.
			float middle = inset + size / 2;
			if (edge == Edge.Left || edge == Edge.Right)
			{
				sizeDelta.x = size;
				anchoredPosition.x = edge == Edge.Left ? middle : -middle;
			}
			else
			{
				sizeDelta.y = size;
				anchoredPosition.y = edge == Edge.Bottom ? middle : -middle;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		// Runs the routine up to its first yield at once.
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.done = true;
		}

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal double resumeAt;
		internal int lastFrame;
		internal bool done;
	}

	// Counts scaled time, so it does not run out while Time.timeScale is 0.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitUntil
	{
		internal Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
