// Stand-in for the analytics plug-in: the instance is always there, and LogScreen prints the screen's
// name instead of sending it. It is not the plug-in's code.
using System;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {

	public static GoogleAnalytics instance = new GoogleAnalytics ();

	public void LogScreen (string title) {
		Console.WriteLine ("Analytics: screen " + title);
	}
}
