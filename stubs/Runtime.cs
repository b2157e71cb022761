// Stand-in for the Unity engine (not the engine itself): time, input, the camera, PlayerPrefs,
// 2D physics components, and the renderers, animators and audio kept as plain state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		Escape,
		Menu,
		Home
	}

	// The host sets the input; it counts from the next frame.
	public static class Input
	{
		static bool held, wasHeld, nextHeld;
		static HashSet<KeyCode> keys = new HashSet<KeyCode> (), nextKeys = new HashSet<KeyCode> ();

		public static Vector3 mousePosition { get; private set; }

		/// <summary>
		/// Only button 0 is tracked; other buttons always read false, unlike Unity, which reports
		/// each mouse button.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && held && !wasHeld; }

		public static bool GetMouseButton (int button) { return button == 0 && held; }

		public static bool GetMouseButtonUp (int button) { return button == 0 && !held && wasHeld; }

		/// <summary>
		/// A key from PressKey lasts exactly one frame, so GetKey reads the same as GetKeyDown; in
		/// Unity GetKey stays true for as long as the key is held.
		/// </summary>
		public static bool GetKey (KeyCode key) { return keys.Contains (key); }

		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }

		public static void SetMouse (bool down, float x, float y)
		{
			nextHeld = down;
			mousePosition = new Vector3 (x, y, 0);
		}

		// Pressed for the next frame only.
		public static void PressKey (KeyCode key) { nextKeys.Add (key); }

		internal static void BeginFrame ()
		{
			wasHeld = held;
			held = nextHeld;
			keys = nextKeys;
			nextKeys = new HashSet<KeyCode> ();
		}

		internal static void Clear ()
		{
			held = wasHeld = nextHeld = false;
			keys.Clear ();
			nextKeys.Clear ();
			mousePosition = Vector3.zero;
		}
	}

	public class Camera : Behaviour
	{
		// The active camera tagged MainCamera.
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag ("MainCamera");
				return g == null ? null : g.GetComponent<Camera> ();
			}
		}

		// Screen points are world points in this headless stand-in.
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object> ();
		static string file;

		public static int GetInt (string key, int defaultValue = 0) { object v; return values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue; }

		public static float GetFloat (string key, float defaultValue = 0f) { object v; return values.TryGetValue (key, out v) && v is float ? (float)v : defaultValue; }

		public static string GetString (string key, string defaultValue = "") { object v; return values.TryGetValue (key, out v) && v is string ? (string)v : defaultValue; }

		public static void SetInt (string key, int value) { values [key] = value; }

		public static void SetFloat (string key, float value) { values [key] = value; }

		public static void SetString (string key, string value) { values [key] = value; }

		public static void DeleteAll () { values.Clear (); }

		// Writes to the file the host loaded from, if any: one "type<TAB>key<TAB>value" a line.
		public static void Save ()
		{
			if (file == null)
				return;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> p in values)
				lines.Add (p.Value.GetType ().Name + "\t" + p.Key + "\t" + Convert.ToString (p.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines (file, lines);
		}

		public static void Load (string path)
		{
			file = path;
			values.Clear ();
			if (!File.Exists (path))
				return;
			foreach (string line in File.ReadAllLines (path)) {
				string[] f = line.Split ('\t');
				if (f.Length < 3)
					continue;
				if (f [0] == "Int32")
					values [f [1]] = int.Parse (f [2], CultureInfo.InvariantCulture);
				else if (f [0] == "Single")
					values [f [1]] = float.Parse (f [2], CultureInfo.InvariantCulture);
				else
					values [f [1]] = f [2];
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
		public Vector2 offset;

		internal Vector3 Center ()
		{
			Vector3 s = Scale ();
			return transform.position + new Vector3 (offset.x * s.x, offset.y * s.y, 0);
		}

		internal Vector2 Half ()
		{
			Vector3 s = Scale ();
			return new Vector2 (Math.Abs (size.x * s.x) / 2, Math.Abs (size.y * s.y) / 2);
		}

		Vector3 Scale ()
		{
			Vector3 s = Vector3.one;
			for (Transform t = transform; t != null; t = t.parent)
				s = Vector3.Scale (s, t.localScale);
			return s;
		}
	}

	public class Sprite : Object
	{
		public Sprite (string name) { this.name = name; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public string state { get; private set; }

		public void SetBool (string name, bool value) { bools [name] = value; }

		public bool GetBool (string name) { bool v; return bools.TryGetValue (name, out v) && v; }

		public void Play (string stateName) { state = stateName; }

		public void StopPlayback () { state = null; }
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		/// <summary>
		/// Sets isPlaying even without a clip, and it stays true until Pause or Stop; in Unity,
		/// Play without a clip plays nothing and isPlaying turns false when the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }

		public void Pause () { isPlaying = false; }

		public void UnPause () { isPlaying = clip != null; }

		public void Stop () { isPlaying = false; }

		/// <summary>
		/// Does nothing in this stub; Unity creates a temporary object that plays the clip at that
		/// point and then removes itself.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1f)
		{
		}
	}

	public class Canvas : Behaviour
	{
		/// <summary>
		/// Empty here, so no layout is rebuilt; Unity brings all canvases up to date.
		/// </summary>
		public static void ForceUpdateCanvases ()
		{
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static int targetFrameRate;

		// Ends the host's run.
		public static void Quit () { Engine.QuitRequested = true; }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Write (message == null ? "Null" : message.ToString ()); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IScore
	{
		long value { get; }
	}
}

namespace UnityEngine.SceneManagement
{
	// Named by a using in src/; nothing of it is called.
	public static class SceneManager
	{
	}
}

namespace UnityEngine.EventSystems
{
	// Named by a using in src/; nothing of it is called.
	public class EventSystem : MonoBehaviour
	{
	}
}
