// Stand-in for the Unity engine: only the members that src/ and example/ call. It draws and plays
// nothing, and prints a line for each effect a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z);

	// A turn about Y: the game turns about no other axis.
	public record struct Quaternion(float yAngle)
	{
		/// <summary>
		/// The x and z angles are dropped here, unlike Unity, whose Euler turns about all three
		/// axes.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) => new(y);
		public static Quaternion operator *(Quaternion a, Quaternion b) => new((a.yAngle + b.yAngle) % 360);
	}

	public class GameObject
	{
		public static List<GameObject> all = new();
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public static GameObject Find(string name) => all.Find(o => o.activeSelf && o.name == name);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Awake and Start are not run when a component is added, unlike Unity, which calls Awake
		/// at once on an active object. Here they wait for the next Wake in Load or Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			components.Add(new T { gameObject = this });
			return (T)components.Last();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Console.WriteLine("SetActive " + name + " " + value);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = new(1, 1, 1);
		public Quaternion localRotation;
	}

	public class MonoBehaviour : Component
	{
		internal int wakes;
		public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
	}

	public class Collider : Component { }
	public class CanvasGroup : Component { public float alpha; }
	public class Camera : Component
	{
		/// <summary>
		/// The camera is found by the object name "Main Camera", unlike Unity, which looks for the
		/// MainCamera tag.
		/// </summary>
		public static Camera main => GameObject.Find("Main Camera")?.GetComponent<Camera>();
		// The screen maps one to one onto the world: a ray hits what stands at its origin.
		public Ray ScreenPointToRay(Vector3 position) => new(position);
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		double end;
		public bool isPlaying => Engine.realTime < end;

		public void Play()
		{
			end = Engine.realTime + clip.length;
			Console.WriteLine("Play " + clip.name);
		}
	}

	public record AudioClip(string name, float length);
	public record WaitForSeconds(float seconds);
	public record struct Ray(Vector3 origin);
	public struct RaycastHit { public Transform transform; }

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new() { transform = GameObject.all.Find(o => o.activeSelf && o.GetComponent<Collider>() != null && o.transform.position == ray.origin)?.transform };
			return hitInfo.transform != null;
		}
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Ended }
	public record struct Touch(TouchPhase phase, Vector3 position);

	public static class Input
	{
		public static Touch[] touches = { };
		public static Vector3 mousePosition;
		public static bool mouseUp;
		public static KeyCode key;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static bool GetKeyDown(KeyCode code) => key == code;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new();
		/// <summary>
		/// Values are kept only in memory for the process and are never saved, unlike Unity, which
		/// keeps PlayerPrefs between runs.
		/// </summary>
		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
	}

	public static class Time { public static float timeScale = 1, deltaTime; }
	public static class AudioListener { public static float volume = 1; }
	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class Screen { public static int sleepTimeout; }
	public static class Application { public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url); }
	public static class Debug { public static void Log(object message) => Console.WriteLine("Log " + message); }

	public static class Engine
	{
		public static string[] buildList;
		public static Action<string> layOut;
		internal static string next;
		internal static Scene active;
		internal static double clock, realTime;
		static List<(IEnumerator routine, double wake)> routines = new();

		public static void Load(string name)
		{
			Console.WriteLine("LoadScene " + name);
			next = null;
			GameObject.all.Clear();
			routines.Clear();
			active = new(name, Array.IndexOf(buildList, name));
			layOut(name);
			Wake();
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			realTime += seconds;
			Wake();
			Scripts().ForEach(s => Send(s, "Update"));
			foreach (var due in routines.Where(r => r.wake <= clock).ToList())
			{
				routines.Remove(due);
				Run(due.routine);
			}
			Input.touches = new Touch[0];
			Input.mouseUp = false;
			Input.key = KeyCode.None;
			if (next != null)
				Load(next);
		}

		// Runs to the next yield; WaitForSeconds waits on scaled time.
		internal static void Run(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		// Awake, then Start, once for each script before its first Update.
		static void Wake()
		{
			var scripts = Scripts().Where(s => s.wakes++ == 0).ToList();
			scripts.ForEach(s => Send(s, "Awake"));
			scripts.ForEach(s => Send(s, "Start"));
		}

		static List<MonoBehaviour> Scripts() => GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		static void Send(MonoBehaviour script, string method) => script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
	}
}

namespace UnityEngine.SceneManagement
{
	public record struct Scene(string name, int buildIndex);

	public static class SceneManager
	{
		public static Scene GetActiveScene() => Engine.active;
		public static void LoadScene(int sceneBuildIndex) => LoadScene(Engine.buildList.ElementAtOrDefault(sceneBuildIndex) ?? "#" + sceneBuildIndex);

		// Loads at the frame's end; a scene not in the build list is logged instead.
		public static void LoadScene(string sceneName)
		{
			if (Engine.buildList.Contains(sceneName))
				Engine.next = sceneName;
			else
				Debug.Log(sceneName + " is not in the build list");
		}
	}
}

namespace UnityEngine.UI { }
