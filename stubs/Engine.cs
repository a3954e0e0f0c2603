// Stand-in for Unity's player loop (UnityEngine): the build's scenes, scene loads, frames,
// invokes, delayed destroys, triggers, the log and the player's input. Engine itself is not
// Unity's: it is what example/ and the tests drive. See README.md.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour behaviour;
			public string method;
			public float time;
			public float repeatRate;
			public bool cancelled;
		}

		public static readonly List<string> log = new List<string>();
		public static List<string> screen = new List<string>();
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();
		internal static List<string> drawing = new List<string>();
		internal static string click;
		internal static KeyCode? key;
		static KeyCode? pressed;
		static object levelToLoad;
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static List<GameObject> activeObjects
		{
			get { return objects.FindAll(o => o.activeInHierarchy); }
		}

		// A prefab: an object kept out of the scene, only there to be copied.
		public static T Prefab<T>(T original) where T : Object
		{
			GameObject go = original as GameObject ?? ((Component)(Object)original).gameObject;
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
			{
				Prefab(child.gameObject);
			}
			return original;
		}

		public static void LoadLevel(object level)
		{
			int index = level is int i ? i : scenes.FindIndex(s => s.Key == (string)level);
			if (index < 0 || index >= scenes.Count)
			{
				Debug.Log("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
			destroys.Clear();
			touching.Clear();
			RenderSettings.skybox = null;
			Debug.Log("loaded scene " + index + " \"" + scenes[index].Key + "\"");
			scenes[index].Value();
			foreach (GameObject go in objects.ToArray())
			{
				Wake(go);
			}
		}

		internal static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour behaviour && !behaviour.awoken)
				{
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Wake(child.gameObject);
			}
		}

		public static void Press(KeyCode keyCode)
		{
			pressed = keyCode;
		}

		// Queues a click on the button drawn with this custom style; false when the last frame drew none.
		public static bool Click(string style)
		{
			if (!screen.Exists(e => e.StartsWith("Button ") && e.Split(' ')[2] == style))
			{
				return false;
			}
			click = style;
			return true;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			key = pressed;
			pressed = null;
			foreach (GameObject go in activeObjects)
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null)
				{
					go.transform.position += body.velocity * Time.deltaTime;
				}
			}
			Triggers();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
				if (Live(behaviour))
				{
					Send(behaviour, "Update");
				}
			}
			foreach (Invocation invocation in invokes.ToArray())
			{
				if (!invocation.cancelled && invocation.time <= Time.time && Live(invocation.behaviour))
				{
					invocation.cancelled = invocation.repeatRate < 0;
					invocation.time += invocation.repeatRate;
					Send(invocation.behaviour, invocation.method);
				}
			}
			invokes.RemoveAll(inv => inv.cancelled || inv.behaviour.gameObject.destroyed);
			drawing = new List<string>();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				Send(behaviour, "OnGUI");
			}
			screen = drawing;
			foreach (KeyValuePair<GameObject, float> due in destroys.FindAll(d => d.Value <= Time.time))
			{
				Object.DestroyImmediate(due.Key);
				destroys.Remove(due);
			}
			key = null;
			click = null;
			Time.time += Time.deltaTime;
			if (levelToLoad != null)
			{
				object level = levelToLoad;
				levelToLoad = null;
				LoadLevel(level);
			}
		}

		internal static void LoadAfterFrame(object level)
		{
			levelToLoad = level;
		}

		static bool Live(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in activeObjects)
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour behaviour && behaviour.enabled)
					{
						list.Add(behaviour);
					}
				}
			}
			return list;
		}

		static void Triggers()
		{
			List<SphereCollider> colliders = new List<SphereCollider>();
			foreach (GameObject go in activeObjects)
			{
				colliders.AddRange(go.components.FindAll(c => c is SphereCollider).ConvertAll(c => (SphereCollider)c));
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					SphereCollider a = colliders[i];
					SphereCollider b = colliders[j];
					// Only sphere colliders are tested, only OnTriggerEnter is sent and no
					// Rigidbody is needed. Unity also sends OnTriggerStay and OnTriggerExit, and
					// it needs a Rigidbody on one of the pair.
					if ((a.isTrigger || b.isTrigger) && a.transform.parent != b.transform && b.transform.parent != a.transform && Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius)
					{
						KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
						now.Add(pair);
						if (!touching.Contains(pair))
						{
							Message(a.gameObject, "OnTriggerEnter", b);
							Message(b.gameObject, "OnTriggerEnter", a);
						}
					}
				}
			}
			touching = now;
		}

		static void Message(GameObject go, string method, object argument)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour behaviour && Live(behaviour))
				{
					Send(behaviour, method, argument);
				}
			}
		}

		static void Send(MonoBehaviour behaviour, string method, params object[] arguments)
		{
			MethodInfo m = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
			{
				return;
			}
			try
			{
				m.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : arguments, null);
			}
			catch (Exception e)
			{
				Debug.Log(e.GetType().Name + ": " + e.Message + " (" + behaviour.GetType().Name + "." + method + ")");
			}
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index)
		{
			Engine.LoadAfterFrame(index);
		}

		public static void LoadLevel(string name)
		{
			Engine.LoadAfterFrame(name);
		}

		/// <summary>
		/// This only logs the URL, whereas Unity opens it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("open URL " + url);
		}

		/// <summary>
		/// This only logs and sets Engine.quit, whereas Unity closes the player. Shell's loop stops
		/// once it sees the flag.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// deltaTime is fixed at 0.02 here, and time moves only in Engine.Frame. In Unity both
		/// follow the real length of each frame.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	/// <summary>
	/// Only three keys exist here, unlike Unity's full KeyCode set.
	/// </summary>
	public enum KeyCode { A, N, Escape }

	public static class Input
	{
		/// <summary>
		/// This is true only during the frame after Engine.Press, not from a real keyboard as in
		/// Unity.
		/// </summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 800 by 480, whereas Unity reports the actual screen resolution.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}
}
