// Engine stand-in: the host's side of the engine. It builds scenes (in code, through BuildScene), runs frames
// in Unity's order, feeds input and keeps what the engine drew, played and logged, so a host can show it.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct GuiDraw {
		public string kind, text, texture;
		public Rect rect;
		public Color color;

		public override string ToString() {
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}{2} at ({3}, {4}, {5}x{6})",
				kind, text == null ? "" : " \"" + text + "\"", texture == null ? "" : " [" + texture + "]", rect.x, rect.y, rect.width, rect.height);
		}
	}

	public static class EngineHost {
		public static Action<string> BuildScene;
		public static readonly List<GuiDraw> Drawn = new List<GuiDraw>();
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Played = new List<string>();
		public static bool QuitRequested;
		internal static bool inFrame;
		internal static readonly List<GameObject> objects = new List<GameObject>();

		public static void Reset() {
			foreach(GameObject go in objects.ToArray()) go.Destroy();
			BuildScene = null;
			Drawn.Clear();
			Log.Clear();
			Played.Clear();
			QuitRequested = inFrame = false;
			Application.held = null;
			PlayerPrefs.DeleteAll();
			Input.Reset();
			Application.loadedLevelName = string.Empty;
			Screen.width = 1024;
			Screen.height = 768;
		}

		// Start once before the first Update, then Update and OnGUI, for enabled behaviours on active objects.
		// A scene asked for during the frame loads when the frame ends.
		public static void Frame(float deltaTime = 0.02f) {
			Time.deltaTime = deltaTime;
			inFrame = true;
			foreach(MonoBehaviour b in Running()) {
				if(Runs(b) && !b.started) {
					b.started = true;
					b.Send("Start");
				}
			}
			Broadcast("Update");
			GUI.BeginFrame();
			Broadcast("OnGUI");
			Input.EndFrame();
			inFrame = false;
			if(Application.held != null) {
				string name = Application.held;
				Application.held = null;
				Application.LoadLevel(name);
			}
		}

		// Each behaviour is checked when its turn comes, as one earlier in the pass may turn it off.
		private static void Broadcast(string message) {
			foreach(MonoBehaviour b in Running()) {
				if(Runs(b) && b.started) b.Send(message);
			}
		}

		public static void Wait(float seconds) {
			for(float t = 0; t < seconds; t += 0.02f) Frame();
		}

		// x and y are screen pixels from the top left; the press and the release each take a frame.
		public static void Click(float x, float y) {
			Press(x, y);
			Frame();
			Release(x, y);
			Frame();
		}

		public static void Press(float x, float y) {
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.mouseDown = true;
		}

		public static void Release(float x, float y) {
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.mouseUp = true;
		}

		public static void Key(KeyCode key) {
			Input.keyDown = key;
			Frame();
		}

		internal static List<MonoBehaviour> Running() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach(GameObject go in objects.ToArray()) {
				foreach(Component c in go.components) {
					if(c is MonoBehaviour b) list.Add(b);
				}
			}
			return list;
		}

		private static bool Runs(MonoBehaviour b) {
			return b && b.awoken && b.enabled && b.gameObject.active;
		}
	}

	public static class Application {
		public static string loadedLevelName = string.Empty;
		private static readonly List<string> levels = new List<string>();
		internal static string held;

		// Asked during a frame, the load waits for the frame's end and the last scene asked stands.
		// Then the objects not kept by DontDestroyOnLoad go, the host builds the scene, the kept ones hear of it.
		public static void LoadLevel(string name) {
			if(EngineHost.inFrame) {
				held = name;
				return;
			}
			loadedLevelName = name;
			foreach(GameObject go in EngineHost.objects.ToArray()) {
				if(!go.kept) go.Destroy();
			}
			List<MonoBehaviour> kept = EngineHost.Running();
			EngineHost.BuildScene?.Invoke(name);
			if(!levels.Contains(name)) levels.Add(name);
			foreach(MonoBehaviour b in kept) {
				if(b && b.awoken) b.Send("OnLevelWasLoaded", levels.IndexOf(name));
			}
		}

		public static void LoadLevelAsync(string name) {
			LoadLevel(name);
		}

		public static void Quit() {
			Debug.Log("Application.Quit");
			EngineHost.QuitRequested = true;
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> buttons = new HashSet<string>();
		internal static bool mouseDown, mouseUp;
		internal static KeyCode keyDown = KeyCode.None;

		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetButton(string name) { return buttons.Contains(name); }

		public static float GetAxis(string name) {
			float value;
			return axes.TryGetValue(name, out value) ? value : 0f;
		}

		internal static void EndFrame() {
			mouseDown = mouseUp = false;
			keyDown = KeyCode.None;
		}

		internal static void Reset() {
			EndFrame();
			mousePosition = acceleration = Vector3.zero;
			axes.Clear();
			buttons.Clear();
		}
	}

	public enum KeyCode { None, Escape }

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log(object message) {
			EngineHost.Log.Add(message + "");
			Console.WriteLine(message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float f ? f : 0f; }
		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int i ? i : 0; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
		public static void Save() { }
	}

	public static class Random {
		private static readonly System.Random generator = new System.Random();

		public static float value { get { return (float)generator.NextDouble(); } }
		public static float Range(float min, float max) { return min + value * (max - min); }
	}

	// The game's art and sounds are not here: Load gives an empty placeholder of the asked type and name.
	public static class Resources {
		public static Object Load(string path, Type type) {
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = path.Substring(path.LastIndexOf('/') + 1);
			return asset;
		}
	}

	public class AudioClip : Object { }

	// Playing is recorded in EngineHost.Played; no sound is made.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			EngineHost.Played.Add(clip.name);
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip oneShot) {
			EngineHost.Played.Add(oneShot.name);
		}
	}

	public enum iPhoneMovieControlMode { CancelOnTouch }

	// The movie player: the movie is recorded as played.
	public static class iPhoneUtils {
		public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode controlMode) {
			EngineHost.Played.Add(path);
		}
	}
}
