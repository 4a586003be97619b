// Stand-in for Google Analytics (GoogleAnalyticsV3): the component the game sends its events to.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) {
		Console.WriteLine("[Analytics] " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}
