/*
 * Shows the selected skin's mission progress as a panel that slides into view and then hides
 * itself. Awake reads the stored completion flag for the skin. If the mission is complete, the
 * object is switched off; otherwise the counter text and the icon for the mission type are set.
 * ShowMission, called from elsewhere, refreshes the counter and tweens the panel in, and Update
 * hides it again once timeShown seconds have passed since the last show.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMissions : MonoBehaviour {

	public RectTransform missionsTransform;
	public Text textMission;
	public Image imageMission;

	float timeCnt = 0;
	float timeShow = .5f;
	float timeHide = .5f;
	bool isShown = false;

	LeanTweenType leanUsedShow = LeanTweenType.easeOutSine;
	LeanTweenType leanUsedHide = LeanTweenType.easeInSine;
	float timeShown = 1.5f;
	bool isObjectiveComplete = false;

	public EventsControl eventsControl;
	
	void Awake () {
		
		// Read once here; nothing below changes it, so every later check uses this value.
		isObjectiveComplete = PlayerPrefsController.CharacterObjectiveComplete[eventsControl.SkinSelected.skinID];
		
		if(!isObjectiveComplete)
		{
			UpdateStatus();
			
			// Any reason without a case here keeps whatever sprite imageMission already had.
			switch(eventsControl.SkinSelected.missionReason)
			{
				case MissionReason.HitWindow:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIwindow");
					break;
				case MissionReason.HitMailbox:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UImailbox");
					break;
				case MissionReason.HitDoor:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIdoor");
					break;
				case MissionReason.HitDevil:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIdevil");
					break;
				case MissionReason.HitMilitary:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UImilitary");
					break;
				case MissionReason.HitCandy:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIchocolatebar");
					break;
				case MissionReason.CatchDonut:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIdonut");
					break;
				case MissionReason.CatchAmmoBox:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIammo");
					break;
				case MissionReason.CatchPhone:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UImobile");
					break;
				case MissionReason.CatchIceCube:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIicecube");
					break;
				case MissionReason.CatchPie:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIpie");
					break;
				case MissionReason.CatchPlunger:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIjanitor");
					break;
				case MissionReason.CatchWrench:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIwrench");
					break;
				case MissionReason.CatchSoda:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIdrink");
					break;
				case MissionReason.CatchCookie:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIcookie");
					break;	
				case MissionReason.CatchSuperCube:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIsupercube");
					break;
				case MissionReason.CatchFuelCan:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIfuel");
					break;
				case MissionReason.CatchBriefcase:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIbriefcase");
					break;
				case MissionReason.CatchBlood:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIbloodbag");
					break;
				case MissionReason.CatchMoney:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UImoney");
					break;
				case MissionReason.CatchCoin:
					imageMission.sprite = Resources.Load<Sprite> ("MissionsIcons/UIcoin");
					break;
				default:
					break;
			}
		}
		else
		{
			// A disabled object gets no Start or Update calls, so the panel of a completed mission
			// stays off.
			gameObject.SetActive(false);
		}
	}

	void Start () {
	
		if(!isObjectiveComplete)
		{
			// The panel counts as shown from the start, so Update hides it timeShown seconds into
			// the scene.
			isShown = true;
			timeCnt = 0;
		}
	}

	public void ShowMission()
	{
		//we started this mission
		if(!isObjectiveComplete)
		{
			isShown = true;
			// Resetting the timer lets a repeated call restart the full 1.5 second display.
			timeCnt = 0;

			UpdateStatus();

			// Cancelling first stops a hide tween that is still running from fighting the new move
			// over the same transform.
			LeanTween.cancel(missionsTransform.gameObject);
			// A y of 15.4 is the visible slot; HideMission moves the panel to y 79.
			LeanTween.move(missionsTransform, new Vector2(70, 15.4f), timeShow).setEase(leanUsedShow);
		}
	}

	void HideMission()
	{
		isShown = false;

		LeanTween.cancel(missionsTransform.gameObject);
		LeanTween.move(missionsTransform, new Vector2(70, 79), timeHide).setEase(leanUsedHide);
	}

	void UpdateStatus()
	{
		// The "00" format pads to two digits, so progress 3 of 10 reads "03 / 10"; values of 100
		// or more print all their digits.
		textMission.text = PlayerPrefsController.CharacterObjective[eventsControl.SkinSelected.skinID].ToString("00") + " / " + eventsControl.SkinSelected.missionAmount.ToString("00");
	}
	
	void Update () {
	
		if(isShown)
		{
			timeCnt+= Time.deltaTime;
			
			// Once deltaTime has summed to 1.5 seconds, the timer resets and the panel tweens out;
			// isShown turns false, so counting stops until the next ShowMission.
			if(timeCnt >= timeShown)
			{
				timeCnt = 0;
				HideMission ();
			}
		}
	}
}
