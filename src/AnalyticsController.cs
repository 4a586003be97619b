/*
 * Sends fixed analytics events through a GoogleAnalyticsV3 object. Each method builds an action
 * and a label string and logs them with value 1. The two video-reward methods use category
 * "Revenue" and all the others use "General". Methods that take an index append it to the action,
 * giving one action name per index.
 */
using UnityEngine;

public class AnalyticsController : MonoBehaviour
{
	/// <summary>
	/// Must be assigned in the inspector, because every Send_ method calls it without a null check.
	/// </summary>
	public GoogleAnalyticsV3 analyticsObject;

	// Use this for initialization
	void Start () {
		// Keeps this controller alive across scene loads, so its methods can still be called after
		// the first scene unloads.
		DontDestroyOnLoad(this.gameObject);
	}

	public void Send_WatchingVideoCoins() {
		string action = "VideoCoins";
		string label = "VideoReward";
		int value = 1;

		analyticsObject.LogEvent("Revenue", label, action, value);
	}

	public void Send_WatchingVideoCrystals() {
		string action = "VideoCrystals";
		string label = "VideoReward";
		int value = 1;
		
		analyticsObject.LogEvent("Revenue", label, action, value);
	}

	public void Send_Facebook() {
		string action = "Facebook";
		string label = "General";
		int value = 1;
		
		analyticsObject.LogEvent("General", label, action, value);
	}

	public void Send_ShareNormal() {
		string action = "ShareNormal";
		string label = "General";
		int value = 1;
		
		analyticsObject.LogEvent("General", label, action, value);
	}


	public void Send_RateGame() {
		string action = "Rate";
		string label = "General";
		int value = 1;
		
		analyticsObject.LogEvent("General", label, action, value);
	}

	public void Send_GetGift() {
		string action = "Gift";
		string label = "General";
		int value = 1;
		
		analyticsObject.LogEvent("General", label, action, value);
	}
	
	public void Send_GetGems() {
		string action = "Gems";
		string label = "General";
		int value = 1;
		
		analyticsObject.LogEvent("General", label, action, value);
	}

	public void Send_SharePic() {
		string action = "SharePic";
		string label = "General";
		int value = 1;
		
		analyticsObject.LogEvent("General", label, action, value);
	}


	public void Send_UpgradeBought(int _upgradeIndex) {
		// Example: _upgradeIndex 3 gives action "Upgrade_Bought_3" under label "Upgrade_Bought".
		string action = "Upgrade_Bought_" + _upgradeIndex;
		string label = "Upgrade_Bought";
		int value = 1;
		
		analyticsObject.LogEvent("General", label, action, value);
	}

	public void Send_UnlockCharacter(int _charaIndex) {
		string action = "Character_Unlocked_" + _charaIndex;
		string label = "Characters_Unlocked";
		int value = 1;
		
		analyticsObject.LogEvent("General", label, action, value);
	}

	public void Send_EarnStar(int _charaIndex) {
		string action = "Earned_Star_" + _charaIndex;
		string label = "Characters_Stars";
		int value = 1;
		
		analyticsObject.LogEvent("General", label, action, value);
	}

	public void Send_PlayCharacter(int _charaIndex) {
		string action = "Play_Character_" + _charaIndex;
		string label = "Characters_Played";
		int value = 1;
		
		analyticsObject.LogEvent("General", label, action, value);
	}

	public void Send_PlayResult(int _result) {
		// The number is appended unchanged; for example, 2 gives "Play_Result_2".
		string action = "Play_Result_" + _result;
		string label = "Results";
		int value = 1;
		
		analyticsObject.LogEvent("General", label, action, value);

	}
}
