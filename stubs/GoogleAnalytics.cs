// Replacement for the analytics plug-in (outside code): sends nothing anywhere, it writes the
// screens it is given to standard output.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	public void Awake() { instance = this; }

	public void LogScreen(string title) { System.Console.WriteLine("LogScreen " + title); }
}
