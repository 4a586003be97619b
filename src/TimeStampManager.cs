using UnityEngine;
using System;

/// <summary>
/// Gift and revenue timers. Each keeps in PlayerPrefs the moment it is due, as DateTime ticks in a
/// string since PlayerPrefs holds no long; a timer never given is due at once.
/// </summary>
public static class TimeStampManager
{

	//***************************
	//			GIFT
	//***************************

	public static bool CheckTimeGift()
	{
		return RetrieveTimeLeft("timeGift") <= TimeSpan.Zero;
	}

	//Time left as "hh:mm:ss", "00:00:00" once due
	public static string RetrieveTimeGift()
	{
		return FormatTimeLeft(RetrieveTimeLeft("timeGift"));
	}

	//Seconds until the gift, 0 or less when it is due
	public static long RetrieveTimeGiftNotification()
	{
		return (long)RetrieveTimeLeft("timeGift").TotalSeconds;
	}

	//The next gift comes _seconds from now
	public static void GiveGift(int _seconds)
	{
		SaveTimeDue("timeGift", _seconds);
	}


	//***************************
	//			REVENUE
	//***************************

	public static bool CheckTimeRevenue()
	{
		return RetrieveTimeLeft("timeRevenue") <= TimeSpan.Zero;
	}

	public static string RetrieveTimeRevenue()
	{
		return FormatTimeLeft(RetrieveTimeLeft("timeRevenue"));
	}

	public static void GiveRevenue(int _seconds)
	{
		SaveTimeDue("timeRevenue", _seconds);
	}


	//***************************
	//			CUSTOM
	//***************************

	private static TimeSpan RetrieveTimeLeft(string _key)
	{
		long ticksDue = long.Parse(PlayerPrefs.GetString(_key, "0"));
		return new DateTime(ticksDue) - DateTime.Now;
	}

	private static void SaveTimeDue(string _key, int _seconds)
	{
		PlayerPrefs.SetString(_key, DateTime.Now.AddSeconds(_seconds).Ticks.ToString());
		PlayerPrefs.Save();
	}

	private static string FormatTimeLeft(TimeSpan _timeLeft)
	{
		if(_timeLeft <= TimeSpan.Zero)
		{
			return "00:00:00";
		}

		// Hours are the total ones, not wrapped at 24.
		return ((int)_timeLeft.TotalHours).ToString("00") + ":" + _timeLeft.Minutes.ToString("00") + ":" + _timeLeft.Seconds.ToString("00");
	}
}
