/*
 * Signs the player into Google Play Games and sends scores and achievements to it. Awake keeps the
 * object across scenes and rebuilds the unlocked-achievement cache from PlayerPrefs. Start
 * activates the platform and tries a silent sign-in when InitalizeService is set. Signing in and
 * out refreshes the main menu's Play Games buttons. Achievements are indexed by position in
 * achievementsIdArray and are not reported again once a report has succeeded.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
using GooglePlayGames;

public class GooglePlayController : MonoBehaviour
{
	public bool InitalizeService;
	public bool IsTesting;
	
	private bool[] achievementAlreadyUnlock;

	private string[] leaderboardIdArray = new string[] { "YOUR_LEADERBOARD_ID" };
	private string[] achievementsIdArray = new string[] { "YOUR_ACHIEVEMENT_ID_0", "YOUR_ACHIEVEMENT_ID_1", "YOUR_ACHIEVEMENT_ID_2", "YOUR_ACHIEVEMENT_ID_3", "YOUR_ACHIEVEMENT_ID_4", "YOUR_ACHIEVEMENT_ID_5", "YOUR_ACHIEVEMENT_ID_6", "YOUR_ACHIEVEMENT_ID_7", "YOUR_ACHIEVEMENT_ID_8",
		"YOUR_ACHIEVEMENT_ID_9", "YOUR_ACHIEVEMENT_ID_10"};
	
	
	

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(this.gameObject);
		
		achievementAlreadyUnlock = new bool[achievementsIdArray.Length];
		
		for(int i = 0; i < achievementAlreadyUnlock.Length; i ++) {
			// Only a stored 1 counts as unlocked; the default 0 leaves the slot false.
			int compare = PlayerPrefs.GetInt("Achieve_" + i, 0);
			
			if(compare == 1) {
				achievementAlreadyUnlock[i] = true;
			}
		}
	}
	
	void Start () {
		if (InitalizeService){
			if (IsTesting){
				PlayGamesPlatform.DebugLogEnabled = true;
			}
			
			PlayGamesPlatform.Activate();
			AuthenticateUser(true);
		}
	}


	public void AuthenticateUser(bool _silent){
		if(PlayGamesPlatform.Instance.IsAuthenticated() == false) {
			PlayGamesPlatform.Instance.Authenticate((bool success) => {
				if (success){
					// The menu refresh runs only in MainScene, where a Canvas with MainMenuUI is
					// looked up.
					if (SceneManager.GetActiveScene().name == "MainScene") {
						CheckMainMenuUI();
					}
				}
				
			}, _silent);
		}
	}
	
	public void LogOff(){
		if (PlayGamesPlatform.Instance.IsAuthenticated()){
			PlayGamesPlatform.Instance.SignOut();
			// Delays the refresh by 0.1 seconds. Invoke finds the method by its name string, so
			// renaming CheckMainMenuUI breaks this call.
			Invoke("CheckMainMenuUI",0.1f);
		}
	}

	public bool IsAuthenticated() {
		bool isAuthenticated = false;

		// Without the service enabled, this returns false without touching the Play Games
		// instance.
		if(InitalizeService) {
			isAuthenticated = PlayGamesPlatform.Instance.IsAuthenticated();
		}

		return isAuthenticated;
	}
	
	public void ShowLeaderboard(){
		if (PlayGamesPlatform.Instance.IsAuthenticated()){
			PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardIdArray[0]);
		}
	}
	
	public void ShowAchievements(){
		if (PlayGamesPlatform.Instance.IsAuthenticated()){
			Social.ShowAchievementsUI();
		}
	}
	
	public void SendLeaderboardScore(int _score){
		if (InitalizeService){
			if (PlayGamesPlatform.Instance.IsAuthenticated()){
				Social.ReportScore(_score, leaderboardIdArray[0], (bool success) => {
				});
			}
		}
	}
	
	public void UnlockAchievement(int _achievementID){
		// _achievementID must be 0 to 10 to match the 11 ids. The cache is set only when the
		// report succeeds, so a later call can retry a failed report.
		if(achievementAlreadyUnlock[_achievementID] == false) {
			if (PlayGamesPlatform.Instance.IsAuthenticated()){
				Social.ReportProgress(achievementsIdArray[_achievementID], 100.0f, (bool success) => {
					if (success){
						achievementAlreadyUnlock[_achievementID] = true;
						
						PlayerPrefs.SetInt("Achieve_" + _achievementID, 1);
					}
				});
			}
		}
	}
	
	
	
	private void CheckMainMenuUI() {
		MainMenuUI mainMenuUI = GameObject.Find("Canvas").GetComponent<MainMenuUI>();
		mainMenuUI.UpdateGPButtons();
	}
	
}
