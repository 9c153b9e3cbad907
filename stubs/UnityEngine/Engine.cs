// Stand-in of the Unity player loop: the host's part. It runs frames (pending Starts, Updates, due
// Invokes and coroutines, then the scene load asked for), presses keys, clicks, sets the Android
// activity's answers and resets everything between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float due; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float due; }

		/// <summary>A frame's time, a power of two so that frame times add up exactly.</summary>
		public const float FrameTime = 1 / 64f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<string> scenes = new List<string>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool mouseDown;
		internal static string sceneToLoad;
		static int frameCount;

		/// <summary>What the Android activity's getAdSwitch1 answers.</summary>
		public static int AdSwitch;
		/// <summary>Each call made on the Android activity, as "method(arg,...)".</summary>
		public static readonly List<string> AndroidCalls = new List<string>();

		public static string Scene { get; private set; }

		internal static int SceneIndex(string scene)
		{
			if (!scenes.Contains(scene)) scenes.Add(scene);
			return scenes.IndexOf(scene);
		}

		internal static string SceneName(int index) { return scenes[index]; }

		internal static void Activate(GameObject go, bool on)
		{
			foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (on) behaviour.Activate();
				else behaviour.Deactivate();
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf) Activate(child.gameObject, on);
			}
		}

		internal static void Step(Routine routine)
		{
			if (!routine.body.MoveNext()) return;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.frame = frameCount;
			routine.due = Time.time + (wait == null ? 0 : wait.seconds);
			routines.Add(routine);
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Running())
			{
				if (behaviour.started || !behaviour || !behaviour.gameObject.activeInHierarchy) continue;
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in Running())
			{
				if (behaviour.started && behaviour && behaviour.gameObject.activeInHierarchy) behaviour.Call("Update");
			}
			foreach (Invocation invocation in invokes.Where(i => i.due <= Time.time).ToArray())
			{
				invokes.Remove(invocation);
				if (invocation.target) invocation.target.Call(invocation.method);
			}
			foreach (Routine routine in routines.Where(r => r.frame < frameCount && r.due <= Time.time).ToArray())
			{
				routines.Remove(routine);
				if (routine.owner && routine.owner.gameObject.activeInHierarchy) Step(routine);
			}
			keys.Clear();
			mouseDown = false;
			if (sceneToLoad != null) LoadScene();
		}

		static void LoadScene()
		{
			Scene = sceneToLoad;
			sceneToLoad = null;
			foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.kept).ToArray()) Object.Destroy(go);
		}

		/// <summary>
		/// Adds a component on a new object as a scene loads it: its fields are filled (public arrays empty,
		/// as serialized) before Awake and OnEnable.
		/// </summary>
		public static T Create<T>(string name, Action<T> fill = null, bool active = true) where T : Component, new()
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			T component = go.AddComponent<T>();
			foreach (FieldInfo field in typeof(T).GetFields())
			{
				if (field.FieldType.IsArray && field.GetValue(component) == null) field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
			}
			if (fill != null) fill(component);
			go.SetActive(active);
			return component;
		}

		/// <summary>Runs the frames of the given time.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < System.Math.Ceiling(seconds / FrameTime); i++) Frame();
		}

		/// <summary>Holds the key down for one frame.</summary>
		public static void PressKey(KeyCode key)
		{
			keys.Add(key);
			Frame();
		}

		/// <summary>Presses the mouse at a screen point for one frame.</summary>
		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			mouseDown = true;
			Frame();
		}

		/// <summary>Destroys every object and clears prefs, time, input and calls; the given scene is loaded.</summary>
		public static void Reset(string scene)
		{
			foreach (GameObject go in objects.Where(go => go.transform.parent == null).ToArray()) Object.Destroy(go);
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			keys.Clear();
			mouseDown = false;
			sceneToLoad = null;
			Scene = scene;
			Time.time = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
			AdSwitch = 0;
			AndroidCalls.Clear();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}
}
