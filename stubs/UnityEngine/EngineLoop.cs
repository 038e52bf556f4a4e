// Stand-in for the Unity engine's player loop and services: the frame loop, Time, Input, Debug, Application,
// PlayerPrefs, Resources, WaitForSeconds, the inspector attributes and SceneManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// Stand-in only: what the engine does each frame, called by the example and the tests.
	public static class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly object Missing = new object();
		static int frame;

		// One frame of the given length in real seconds: Awake, Start, FixedUpdate, Update, coroutines, then physics.
		public static void Step(float frameTime)
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Running().Where(b => !b.awoken))
			{
				Awake(behaviour);
			}
			foreach (MonoBehaviour behaviour in Running().Where(b => !b.started && b.enabled))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Running().Where(b => b.started && b.enabled))
			{
				Call(behaviour, "FixedUpdate");
				Call(behaviour, "Update");
			}
			foreach (Routine routine in routines.ToList())
			{
				if (routines.Contains(routine) && routine.frame < frame && Time.time >= routine.waitUntil && !Advance(routine))
				{
					routines.Remove(routine);
				}
			}
			foreach (Rigidbody2D body in components.OfType<Rigidbody2D>().Where(b => b.gameObject.activeInHierarchy).ToList())
			{
				ConstantForce2D constantForce = body.GetComponent<ConstantForce2D>();
				if (constantForce != null && constantForce.enabled)
				{
					body.AddForce(constantForce.force);
				}
				body.velocity += body.force * Time.deltaTime;
				body.force = Vector2.zero;
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
				body.transform.angle = Transform.Wrap(body.transform.angle + body.angularVelocity * Time.deltaTime);
			}
			Input.EndFrame();
			SceneManagement.SceneManager.EndFrame();
		}

		// Empties the scene, the prefabs and the engine's state, before a new scene is built.
		public static void ClearScene()
		{
			DestroyAll();
			routines.Clear();
			Resources.prefabs.Clear();
			Input.SetMouseButton(false);
			SceneManagement.SceneManager.Reset();
			Time.timeScale = 1f;
			Time.time = 0f;
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				if (behaviour && behaviour.gameObject.activeInHierarchy)
				{
					yield return behaviour;
				}
			}
		}

		static void Awake(Component component)
		{
			component.awoken = true;
			Call(component, "Awake");
		}

		// Calls a method by name, private or public, as Unity does; Missing where the component has none.
		internal static object Call(Component target, string method, params object[] args)
		{
			MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
			return info == null ? Missing : info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Routine started = new Routine { owner = owner, routine = routine, methodName = methodName, frame = frame };
			if (Advance(started))
			{
				routines.Add(started);
			}
		}

		static bool Advance(Routine routine)
		{
			if (!routine.routine.MoveNext())
			{
				return false;
			}
			WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
			routine.waitUntil = wait == null ? 0f : Time.time + wait.seconds;
			return true;
		}

		internal static void Destroy(GameObject target)
		{
			if (!target)
			{
				return;
			}
			foreach (Transform child in target.transform.children.ToList())
			{
				Destroy(child.gameObject);
			}
			foreach (Component component in target.components)
			{
				if (component is MonoBehaviour behaviour && behaviour.awoken && behaviour.enabled && target.activeInHierarchy)
				{
					Call(behaviour, "OnDisable");
				}
				component.destroyed = true;
				components.Remove(component);
			}
			target.destroyed = true;
			objects.Remove(target);
			target.transform.parent?.children.Remove(target.transform);
			routines.RemoveAll(r => !r.owner);
		}

		internal static void DestroyAll()
		{
			foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList())
			{
				Destroy(root);
			}
		}

		internal static void TakeOut(GameObject prefab)
		{
			objects.Remove(prefab);
			components.RemoveAll(c => c.gameObject == prefab);
			foreach (Transform child in prefab.transform.children)
			{
				TakeOut(child.gameObject);
			}
		}

		// Copies an object with its children and components into the scene; references inside the copied
		// tree point at the copies. Awake runs on the copies at once.
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, copies);
			copy.name = original.name + "(Clone)";
			foreach (Component component in copies.Values.OfType<Component>().Where(c => !(c is Transform)))
			{
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (field.GetValue(component) is Object value && copies.TryGetValue(value, out Object mapped))
					{
						field.SetValue(component, mapped);
					}
				}
			}
			foreach (MonoBehaviour behaviour in copies.Values.OfType<MonoBehaviour>().Where(b => b.gameObject.activeInHierarchy).ToList())
			{
				Awake(behaviour);
			}
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.angle = original.transform.angle;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
			{
				Component clone = component.Clone();
				clone.awoken = clone.started = false;
				copy.Attach(clone);
				copies[component] = clone;
			}
			foreach (Transform child in original.transform.children)
			{
				CopyTree(child.gameObject, copy.transform, copies);
			}
			return copy;
		}
	}

	class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator routine;
		public string methodName;
		public int frame;
		public float waitUntil;
	}

	public static class Time
	{
		public static float timeScale = 1f;

		// The frame's length times timeScale.
		public static float deltaTime { get; internal set; }

		internal static float time;
	}

	public static class Input
	{
		static bool held, pressedThisFrame;

		// Stand-in only: the example presses or releases mouse button 0.
		public static void SetMouseButton(bool pressed)
		{
			pressedThisFrame = pressed && !held;
			held = pressed;
		}

		public static bool GetMouseButton(int button) => button == 0 && held;

		public static bool GetMouseButtonDown(int button) => button == 0 && pressedThisFrame;

		internal static void EndFrame() => pressedThisFrame = false;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Application
	{
		// Stand-in for the device's browser: the address goes to the console.
		public static void OpenURL(string url) => Console.WriteLine("Opening " + url);
	}

	// Kept in PlayerPrefs.txt in the working folder, as on a device: read on first use, written by Save.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					foreach (string[] entry in File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('\t')) : new string[0][])
					{
						values[entry[0]] = entry[1] == "int" ? int.Parse(entry[2]) : entry[2];
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;

		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;

		public static void SetInt(string key, int value) => Values[key] = value;

		public static void SetString(string key, string value) => Values[key] = value;

		public static void DeleteAll() => Values.Clear();

		public static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + (p.Value is int ? "\tint\t" : "\tstring\t") + p.Value));
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		// Stand-in only: the example registers a prefab, which leaves the running scene.
		public static void Register(string path, GameObject prefab)
		{
			EngineLoop.TakeOut(prefab);
			prefabs[path] = prefab;
		}

		public static Object Load(string path, Type systemTypeInstance) => prefabs.TryGetValue(path, out GameObject prefab) && systemTypeInstance.IsInstanceOfType(prefab) ? prefab : null;
	}

	// Waits in scaled time.
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	public class HideInInspector : Attribute;

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// The project holds no other scene: loading one unloads the running scene at the end of the frame and
	// reports the name.
	public static class SceneManager
	{
		static bool unloadDue;

		// Stand-in only: the scene last asked for, null until then.
		public static string requestedScene { get; private set; }

		public static void LoadScene(string sceneName)
		{
			requestedScene = sceneName;
			unloadDue = true;
		}

		internal static void EndFrame()
		{
			if (unloadDue)
			{
				unloadDue = false;
				EngineLoop.DestroyAll();
				Debug.Log("Scene " + requestedScene + " asked for");
			}
		}

		internal static void Reset()
		{
			requestedScene = null;
			unloadDue = false;
		}
	}
}
