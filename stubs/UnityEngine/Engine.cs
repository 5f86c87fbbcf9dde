// Stand-in for the Unity engine's runtime: scenes, frames, coroutines, Application, Time,
// PlayerPrefs, Resources, Input, Debug and Gizmos, as Unity documents them, and the small interface
// by which a host drives it (Engine). It is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host's side: it adds the scenes in build order, opens the first, runs frames, holds keys,
	/// draws the scene view and quits.
	/// </summary>
	public static class Engine {

		/// <summary>
		/// A frame is a fixed sixtieth of a second of unscaled time.
		/// </summary>
		public const float FrameTime = 1f / 60;

		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly List<string> sceneNames = new List<string> ();
		internal static string pendingScene;
		internal static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode> ();

		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static readonly List<Routine> routines = new List<Routine> ();

		public static bool quitRequested { get; internal set; }

		/// <summary>
		/// The loaded scene's objects, active or not.
		/// </summary>
		public static IReadOnlyList<GameObject> objects { get { return scene; } }

		public static void AddScene (string name, Action build) {
			if (!builders.ContainsKey (name)) sceneNames.Add (name);
			builders [name] = build;
		}

		/// <summary>
		/// Starts afresh: PlayerPrefs read from that file, time at normal speed, the first scene loaded.
		/// </summary>
		public static void Open (string prefsFile, string firstScene) {
			PlayerPrefs.Open (prefsFile);
			Time.timeScale = 1;
			quitRequested = false;
			heldKeys.Clear ();
			Load (firstScene);
		}

		static void Load (string name) {
			scene.Clear ();
			started.Clear ();
			routines.Clear ();
			pendingScene = null;
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneNames.IndexOf (name);
			builders [name] ();
		}

		public static void HoldKey (KeyCode key) {
			heldKeys.Add (key);
		}

		/// <summary>
		/// Start for each live behaviour that has not had it, Update for each started one, then the
		/// coroutines that were waiting before the frame; a level load asked for meanwhile happens last,
		/// and one asked for between frames, as by a button, first.
		/// </summary>
		public static void Frame () {
			if (pendingScene != null) Load (pendingScene);
			List<MonoBehaviour> behaviours = Live ().ToList ();
			List<Routine> waiting = routines.ToList ();
			foreach (MonoBehaviour behaviour in behaviours) {
				if (IsLive (behaviour) && started.Add (behaviour)) Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (IsLive (behaviour) && started.Contains (behaviour)) Call (behaviour, "Update");
			}
			foreach (Routine routine in waiting) {
				routine.wait -= FrameTime * Time.timeScale;
				if (routine.wait <= 0 && !routine.Advance ()) routines.Remove (routine);
			}
			heldKeys.Clear ();
			if (pendingScene != null) Load (pendingScene);
		}

		public static void DrawGizmos () {
			foreach (MonoBehaviour behaviour in Live ().ToList ()) Call (behaviour, "OnDrawGizmos");
		}

		/// <summary>
		/// Sends OnApplicationQuit and saves PlayerPrefs, as Unity does when the player quits.
		/// </summary>
		public static void Quit () {
			foreach (MonoBehaviour behaviour in Live ().ToList ()) Call (behaviour, "OnApplicationQuit");
			PlayerPrefs.Save ();
		}

		internal static void StartCoroutine (IEnumerator body) {
			Routine routine = new Routine { body = body };
			if (routine.Advance ()) routines.Add (routine);
		}

		/// <summary>
		/// A message method such as Start or Update: private, found by name on the class or its bases.
		/// </summary>
		internal static MethodInfo Message (Type type, string name) {
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (; type != null; type = type.BaseType) {
				MethodInfo method = type.GetMethod (name, flags, Type.EmptyTypes);
				if (method != null) return method;
			}
			return null;
		}

		static void Call (MonoBehaviour behaviour, string name) {
			MethodInfo method = Message (behaviour.GetType (), name);
			if (method == null) return;
			try {
				method.Invoke (behaviour, null);
			} catch (TargetInvocationException e) {
				// As in Unity, a script's exception is logged and the frame goes on.
				Console.WriteLine (e.InnerException);
			}
		}

		static bool IsLive (MonoBehaviour behaviour) {
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static IEnumerable<MonoBehaviour> Live () {
			return scene.SelectMany (go => go.GetComponents<MonoBehaviour> ()).Where (IsLive);
		}

		sealed class Routine {

			public IEnumerator body;
			public double wait;

			/// <summary>
			/// Runs to the next yield; WaitForSeconds counts scaled time, anything else waits a frame.
			/// </summary>
			public bool Advance () {
				if (!body.MoveNext ()) return false;
				WaitForSeconds seconds = body.Current as WaitForSeconds;
				wait = seconds == null ? 0 : seconds.seconds;
				return true;
			}
		}
	}

	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Application {

		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The scene loads at the end of the current frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.pendingScene = name;
		}

		public static void LoadLevel (int index) {
			LoadLevel (Engine.sceneNames [index]);
		}

		public static void LoadLevelAsync (string levelName) {
			LoadLevel (levelName);
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit () {
			Engine.quitRequested = true;
		}
	}

	public static class Time {

		public static float timeScale = 1;

		public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
	}

	/// <summary>
	/// Kept in a plain text file, a key=value a line, that the host names; a missing key gives 0 or "".
	/// </summary>
	public static class PlayerPrefs {

		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();
		static string file;

		internal static void Open (string path) {
			file = path;
			values.Clear ();
			if (!File.Exists (path)) return;
			foreach (string line in File.ReadAllLines (path)) {
				int split = line.IndexOf ('=');
				if (split > 0) values [line.Substring (0, split).Trim ()] = line.Substring (split + 1).Trim ();
			}
		}

		public static int GetInt (string key) {
			int value;
			int.TryParse (GetString (key), out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			values [key] = value.ToString ();
		}

		public static string GetString (string key) {
			string value;
			return values.TryGetValue (key, out value) ? value : "";
		}

		public static void Save () {
			File.WriteAllLines (file, values.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Resources {

		/// <summary>
		/// The placeholder of that name under the build output's Resources folder, as an object
		/// outside the scene, or null when there is none.
		/// </summary>
		public static Object Load (string path, Type systemTypeInstance) {
			if (!File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".prefab"))) return null;
			GameObject asset = new GameObject (path);
			Engine.scene.Remove (asset);
			return asset;
		}
	}

	public enum KeyCode {
		Escape = 27
	}

	public static class Input {

		/// <summary>
		/// True for a key that the host holds this frame.
		/// </summary>
		public static bool GetKey (KeyCode key) {
			return Engine.heldKeys.Contains (key);
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Gizmos {

		public static Color color;

		/// <summary>
		/// Prints what it draws when the host draws the scene view.
		/// </summary>
		public static void DrawSphere (Vector3 center, float radius) {
			Console.WriteLine ("Gizmos.DrawSphere center=" + center + " radius=" + radius + " color=" + color);
		}
	}
}
