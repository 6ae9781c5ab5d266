// Stand-in for Google Analytics: prints the screen's title; nothing is sent.
using UnityEngine;

public class GoogleAnalytics {
	public static readonly GoogleAnalytics instance = new GoogleAnalytics();
	public void LogScreen (string title) { Debug.Log("Analytics screen: " + title); }
}
