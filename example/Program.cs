using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part as host: loads the Loading scene, then takes one command a line from
/// standard input, each followed by one frame, until quit or the end of input.
/// </summary>
public static class Program {

	public static void Main () {
		Scenes.Register ();
		Engine.Open ("playerprefs.txt", "Loading");
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine ()) != null) {
			Run (line.Trim ());
			Engine.Frame ();
		}
		Engine.Quit ();
	}

	static void Run (string line) {
		string[] words = line.Split (' ', 2);
		string argument = words.Length > 1 ? words [1].Trim () : "";
		KeyCode key;
		float seconds;
		switch (words [0]) {
		case "":
			break;
		case "click":
			Click (argument);
			break;
		case "key":
			if (Enum.TryParse (argument, out key)) Engine.HoldKey (key);
			else Console.WriteLine ("no key " + argument);
			break;
		case "wait":
			if (!float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				Console.WriteLine ("not a number of seconds: " + argument);
			}
			for (int frame = 1; frame < Math.Round (seconds / Engine.FrameTime); frame++) Engine.Frame ();
			break;
		case "set":
			Set (argument);
			break;
		case "show":
			Show (argument);
			break;
		case "gizmos":
			Engine.DrawGizmos ();
			break;
		case "quit":
			Application.Quit ();
			break;
		default:
			Console.WriteLine ("unknown command " + words [0]);
			break;
		}
	}

	/// <summary>
	/// Calls the public method of that name on the first active script that has one, as a button's On Click.
	/// </summary>
	static void Click (string method) {
		foreach (GameObject go in Engine.objects.Where (o => o.activeInHierarchy).ToList ()) {
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour> ()) {
				MethodInfo handler = script.GetType ().GetMethod (method,
					BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (handler != null) {
					handler.Invoke (script, null);
					return;
				}
			}
		}
		Console.WriteLine ("no script here has " + method);
	}

	/// <summary>
	/// OBJECT.COMPONENT.FIELD VALUE, split from the right, since an object's name may hold spaces and dots.
	/// </summary>
	static void Set (string argument) {
		int space = argument.LastIndexOf (' ');
		string path = space < 0 ? argument : argument.Substring (0, space);
		int fieldDot = path.LastIndexOf ('.');
		int componentDot = fieldDot > 0 ? path.LastIndexOf ('.', fieldDot - 1) : -1;
		GameObject go = componentDot < 0 ? null : Engine.objects.FirstOrDefault (o => o.name == path.Substring (0, componentDot));
		Component component = go == null ? null : go.GetComponents<Component> ()
			.FirstOrDefault (c => c.GetType ().Name == path.Substring (componentDot + 1, fieldDot - componentDot - 1));
		FieldInfo field = component == null ? null : component.GetType ().GetField (path.Substring (fieldDot + 1));
		if (space < 0 || field == null) {
			Console.WriteLine ("nothing to set at " + path);
			return;
		}
		try {
			field.SetValue (component, Convert.ChangeType (argument.Substring (space + 1), field.FieldType, CultureInfo.InvariantCulture));
		} catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException) {
			Console.WriteLine ("not a value for " + path + ": " + argument.Substring (space + 1));
		}
	}

	/// <summary>
	/// The screen, read as text: the scene and time scale, then each active object, or the one named,
	/// with its components' public values.
	/// </summary>
	static void Show (string name) {
		Console.WriteLine (Application.loadedLevelName + " timeScale=" + Time.timeScale.ToString (CultureInfo.InvariantCulture));
		bool found = false;
		foreach (GameObject go in Engine.objects) {
			if (name == "" ? !go.activeInHierarchy : go.name != name) continue;
			found = true;
			Console.WriteLine (go.name + (go.activeInHierarchy ? "" : " (inactive)"));
			foreach (Component component in go.GetComponents<Component> ()) {
				var values = component.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
					.Where (f => f.FieldType.IsValueType || f.FieldType == typeof(string) || f.FieldType == typeof(Mesh))
					.Select (f => FormattableString.Invariant ($"{f.Name}={f.GetValue (component)}"));
				Console.WriteLine ("  " + component.GetType ().Name + " " + string.Join (" ", values));
			}
		}
		if (!found) Console.WriteLine ("no object named " + name);
	}
}
