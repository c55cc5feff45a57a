// Stand-in for the Unity engine: time, screen, input, physics, GUI, logging, the Android bridge and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime = 1f / 60;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	/// <summary>
	/// Input as the host feeds it before each frame: the mouse button, pointer, wheel, touches and
	/// keys. A touch also drives the mouse from its first finger, as on the device.
	/// </summary>
	public static class Input
	{
		public static bool mouseHeld;
		public static Vector3 mousePosition;
		public static float scrollWheel;
		public static Touch[] touches = new Touch[0];
		public static List<KeyCode> keys = new List<KeyCode>();
		static bool wasHeld;
		static Vector3 lastPosition;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseHeld && wasHeld; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static float GetAxis(string axis)
		{
			Vector3 moved = GetMouseButtonDown(0) ? Vector3.zero : mousePosition - lastPosition;
			if (axis == "Mouse X") return moved.x * 0.1f;
			if (axis == "Mouse Y") return moved.y * 0.1f;
			if (axis == "Mouse ScrollWheel") return scrollWheel;
			return 0;
		}
		internal static void EndFrame() { wasHeld = mouseHeld; lastPosition = mousePosition; }
		internal static void Reset()
		{
			mouseHeld = wasHeld = false;
			mousePosition = lastPosition = Vector3.zero;
			scrollWheel = 0;
			touches = new Touch[0];
			keys.Clear();
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>Every enabled collider of an active object that the ray meets, nearest first.</summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject g in GameObject.all)
			{
				Collider c = g.collider;
				float d;
				if (c != null && c.enabled && g.activeInHierarchy && c.Hit(ray, out d) && d <= maxDistance)
					hits.Add(new RaycastHit { collider = c, distance = d });
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			RaycastHit[] hits = RaycastAll(ray, float.PositiveInfinity);
			hit = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}
	}

	public static class GUI
	{
		/// <summary>The labels drawn in the last frame.</summary>
		public static List<string> labels = new List<string>();
		public static void Label(Rect position, string text) { labels.Add(text); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log.WriteLine(message); }
	}

	/// <summary>OpenURL and Quit are kept in events for the host to show.</summary>
	public static class Application
	{
		public static List<string> events = new List<string>();
		public static void OpenURL(string url) { events.Add("open " + url); }
		public static void Quit() { events.Add("quit"); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The app's Android activity, as the UnityPlayer class hands it out. It keeps each call for
	/// the host to show; the host passes the activity's messages back through SendMessage.
	/// </summary>
	public class AndroidJavaObject
	{
		public static List<string> calls = new List<string>();
		public void Call(string method, params object[] args) { calls.Add(method + "(" + string.Join(", ", args) + ")"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly AndroidJavaObject activity = new AndroidJavaObject();
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public T GetStatic<T>(string field) where T : class
		{
			return className == "com.unity3d.player.UnityPlayer" && field == "currentActivity" ? activity as T : null;
		}
	}

	/// <summary>The engine's frame loop and the host's way in: reset, frames, script calls and the log.</summary>
	public static class Engine
	{
		internal class Routine { public IEnumerator body; public MonoBehaviour owner; public float until; }
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Routine> routines = new List<Routine>();
		public static TextWriter log = Console.Error;
		/// <summary>How many script calls ended in an exception.</summary>
		public static int exceptions;
		/// <summary>Every object of the scene, switched on or off, in the order made.</summary>
		public static GameObject[] objects { get { return GameObject.all.ToArray(); } }

		public static void Reset()
		{
			GameObject.all.Clear();
			behaviours.Clear();
			routines.Clear();
			Resources.loaded.Clear();
			GUI.labels.Clear();
			Application.events.Clear();
			AndroidJavaObject.calls.Clear();
			Input.Reset();
			Random.rng = new System.Random(0);
			Time.time = 0;
			Time.timeScale = 1;
			Screen.width = 1024;
			Screen.height = 768;
			exceptions = 0;
		}

		static bool Live(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>One frame: Start for new scripts, Update, coroutines, then OnGUI.</summary>
		public static void Frame()
		{
			Time.deltaTime = 1f / 60 * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] now = behaviours.ToArray();
			foreach (MonoBehaviour b in now)
				if (!b.started && Live(b)) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in now) if (b.started && Live(b)) Call(b, "Update", null);
			foreach (Routine r in routines.ToArray())
				if (Time.time >= r.until) { routines.Remove(r); Resume(r); }
			GUI.labels.Clear();
			foreach (MonoBehaviour b in now) if (b.started && Live(b)) Call(b, "OnGUI", null);
			Input.EndFrame();
		}

		internal static void Resume(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return;
				WaitForSeconds wait = r.body.Current as WaitForSeconds;
				r.until = Time.time + (wait == null ? 1e-4f : wait.seconds);
				routines.Add(r);
			}
			catch (Exception e) { Fail(e); }
		}

		/// <summary>Calls a script's method by name, if it has one; an exception is logged and play goes on.</summary>
		public static void Call(MonoBehaviour b, string method, object arg)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
			catch (TargetInvocationException e) { Fail(e.InnerException); }
		}

		static void Fail(Exception e)
		{
			exceptions++;
			log.WriteLine(e);
		}
	}
}
