// Stand-in for Google Analytics (GoogleAnalyticsV3): the component the game sends its events to.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	//The label comes before the action, as AnalyticsController passes them
	public void LogEvent(string eventCategory, string eventLabel, string eventAction, long value) {
		Console.WriteLine("[Analytics] " + eventCategory + " / " + eventLabel + " / " + eventAction + " / " + value);
	}
}
