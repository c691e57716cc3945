// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with the members the game's scripts call. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Holds the scene objects and their transform tree; Destroy, activation and messages are
	/// handed to Engine, which runs the frames.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		internal bool keepOnLoad;

		public virtual string name { get; set; }

		// Unity treats a destroyed object as null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => o != null;

		public static void Destroy(Object obj, float t = 0f) => Engine.QueueDestroy(obj, t);

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root().gameObject.keepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();

		/// <summary>
		/// Only a GameObject can be copied here, as any other Object fails the cast, unlike Unity,
		/// whose Instantiate also copies a component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Clone((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object Instantiate(Object original, Transform parent) => Engine.Clone((GameObject)original, parent);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public Transform transform { get; }
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy) Engine.Broadcast(this, "OnDisable");
			// Becoming active runs Awake only on scripts not yet awoken and calls no OnEnable,
			// unlike Unity, which calls OnEnable on each activation.
			if (!was && activeInHierarchy) Engine.AwakeTree(this);
		}

		internal void SetActiveRaw(bool value) => active = value;

		/// <summary>
		/// Only an exact name is matched, unlike Unity's GameObject.Find, which also takes a path
		/// with slashes.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			if (activeInHierarchy) found.AddRange(components.OfType<T>());
			foreach (Transform child in transform) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			foreach (RequireComponent r in typeof(T).GetCustomAttributes<RequireComponent>(true))
				if (!components.Any(r.type.IsInstanceOfType)) Attach((Component)Activator.CreateInstance(r.type));
			T c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Engine.Awake(c);
		}

		/// <summary>
		/// A message no script receives does nothing here, unlike Unity, which by default logs an
		/// error for a missing receiver.
		/// </summary>
		public void SendMessage(string methodName) => Engine.Send(this, methodName);

		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => Engine.timers.Add(new Engine.Timer(this, methodName, time, -1f));

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.timers.Add(new Engine.Timer(this, methodName, time, repeatRate));

		public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform root() => parentTransform == null ? this : parentTransform.root();

		Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition
				: parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 s = parentTransform.lossyScale, p = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		// Setting the parent keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentRaw(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentRaw(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		/// <summary>
		/// Only direct children are searched, unlike Unity's Transform.Find, which also follows a
		/// path with slashes.
		/// </summary>
		public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);

		public Transform FindChild(string n) => Find(n);

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float len = Vector3.Distance(target.position, position);
			if (len == 0f) return;
			rotation = Quaternion.Euler(-MathF.Asin(d.y / len) * 57.29578f, MathF.Atan2(d.x, d.z) * 57.29578f, 0f);
		}

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

		public void Translate(Vector3 translation) => position = position + rotation * translation;

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}
}
