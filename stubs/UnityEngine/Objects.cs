// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // == as in Unity; Equals by reference.
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;

		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Only a GameObject can be copied here, and a component throws on the cast; Unity clones a
		/// component together with its object.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)EngineLoop.Copy((GameObject)(Object)original);

		/// <summary>
		/// A component throws on this cast, while Unity removes just that component.
		/// </summary>
		public static void Destroy(Object obj) => EngineLoop.Destroy((GameObject)obj);

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object => EngineLoop.components.Where(c => c.gameObject.activeInHierarchy).OfType<T>().ToArray();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			EngineLoop.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; }

		public bool activeSelf => active;

		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes; Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => active = value;

		public bool CompareTag(string value) => tag == value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			EngineLoop.components.Add(component);
		}

		// By name or by a path such as "Parent/Child"; inactive objects are found too.
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			return EngineLoop.objects.FirstOrDefault(o => Matches(o.transform, names, names.Length - 1));
		}

		static bool Matches(Transform transform, string[] names, int index) =>
			transform != null && transform.gameObject.name == names[index] && (index == 0 || Matches(transform.parent, names, index - 1));

		public void SendMessage(string methodName) => Send(methodName);

		public void SendMessage(string methodName, object value) => Send(methodName, value);

		void Send(string methodName, params object[] args)
		{
			bool received = false;
			foreach (Component component in components.ToList())
			{
				received |= EngineLoop.Call(component, methodName, args) != EngineLoop.Missing;
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
			}
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine, null);

		public void StartCoroutine(string methodName) => EngineLoop.StartCoroutine(this, (IEnumerator)EngineLoop.Call(this, methodName), methodName);

		public void StopCoroutine(IEnumerator routine) => EngineLoop.routines.RemoveAll(r => r.routine == routine);

		public void StopCoroutine(string methodName) => EngineLoop.routines.RemoveAll(r => r.owner == this && r.methodName == methodName);
	}

	// 2D only: the angle is about z. A child keeps its offset from its parent; turning the parent turns the
	// child's up and right, not its offset.
	public class Transform : Component
	{
		internal Vector3 localPosition;
		internal float angle;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		// Keeps the world position, as Unity does by default.
		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			position = world;
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		float worldAngle => angle + (parent == null ? 0f : parent.worldAngle);

		// Quaternion.identity alone: upright.
		public Quaternion rotation
		{
			set => angle = Wrap(angle - worldAngle);
		}

		public Vector3 localEulerAngles
		{
			get => new Vector3(0f, 0f, angle);
			set => angle = Wrap(value.z);
		}

		public Vector3 up => Direction(worldAngle + 90f);

		public Vector3 right => Direction(worldAngle);

		static Vector3 Direction(float degrees)
		{
			double radians = degrees * System.Math.PI / 180;
			return new Vector3((float)System.Math.Cos(radians), (float)System.Math.Sin(radians), 0f);
		}

		internal static float Wrap(float degrees) => (degrees % 360f + 360f) % 360f;
	}
}
