// Stand-in for the local notifications plugin (LocalNotification): says what it would schedule.
using System;
using UnityEngine;

public static class LocalNotification {
	public enum NotificationExecuteMode { Inexact }

	/// <summary>
	/// Colour, sound, vibration, lights, icon and mode are ignored here, unlike in the plugin.
	/// </summary>
	public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode) {
		Console.WriteLine("[Notification] " + id + " in " + delay + " s: " + title + ": " + message);
	}

	public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon) {
		Console.WriteLine("[Notification] " + id + " in " + delay + " s, every " + timeout + " s: " + title + ": " + message);
	}
}
