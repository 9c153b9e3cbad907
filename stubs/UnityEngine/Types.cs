// Stand-in of Unity's value types and static services (math, time, input, prefs, debug, application,
// scenes, physics, resources): the members the scripts under src/ use, with plain behaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z)); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>Hits the first enabled collider whose box (position and scale) holds the ray's x and y.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			// The ray's direction and length are ignored and only the x and y of its origin are
			// compared, unlike Unity, which casts along the direction against 3D collider shapes.
			hit.collider = Engine.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Collider>())
				.FirstOrDefault(c => c != null && c.enabled && Math.Abs(ray.origin.x - c.transform.position.x) <= c.transform.localScale.x / 2
					&& Math.Abs(ray.origin.y - c.transform.position.y) <= c.transform.localScale.y / 2);
			return hit.collider != null;
		}
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here, unlike Unity, where these report the actual screen or window
		/// size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public enum KeyCode { Escape, P }

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
		/// <summary>
		/// Only button 0 can read as pressed here, unlike Unity, which also reports buttons 1 and
		/// 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>Prefs kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { return prefs.TryGetValue(key, out object v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName { get { return Engine.Scene; } }
		public static int loadedLevel { get { return Engine.SceneIndex(Engine.Scene); } }
		/// <summary>The scene loads at the end of the frame; the host builds its objects.</summary>
		public static void LoadLevel(string name) { Engine.sceneToLoad = name; }
		public static void LoadLevel(int index) { LoadLevel(Engine.SceneName(index)); }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientSkyColor;
	}

	public static class Resources
	{
		/// <summary>Art is not part of the stand-in: a blank placeholder object named after the asset.</summary>
		public static Object Load(string path) { return new GameObject(path.Substring(path.LastIndexOf('/') + 1), false); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Returns nothing here, unlike Unity, which returns an AsyncOperation for following the
		/// load.
		/// </summary>
		public static void LoadSceneAsync(string sceneName) { Application.LoadLevel(sceneName); }
	}
}
