/*
 * Language-picker panel that moves a selector graphic onto the flag at the stored language index
 * and lets flag buttons change that index. The language switch itself waits for confirmation:
 * ButtonOk maps the index to a language code, hands it to the localization manager, saves the
 * index to PlayerPrefs and destroys the panel. SelectLanguage only updates the shared index and
 * the selector.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class CanvasLanguage : MonoBehaviour {
	public RectTransform[] flagsTransform;
	public RectTransform flagSelectorTransform;

	private void Awake ()
	{
		// The saved index places the selector on start, so it must be within the bounds of
		// flagsTransform.
		flagSelectorTransform.anchoredPosition = flagsTransform[PlayerPrefsController.LanguageSelected].anchoredPosition;
	}

	private void Start () 
	{
	}
	
	private void Update () 
	{
	}

	public void SelectLanguage(int _languageIndex)
	{	
		// The index is only recorded here, so choosing several flags before confirming changes
		// nothing until ButtonOk.
		PlayerPrefsController.LanguageSelected = _languageIndex;
		flagSelectorTransform.anchoredPosition = flagsTransform[PlayerPrefsController.LanguageSelected].anchoredPosition;
	}

	public void ButtonOk()
	{
		// Indexes 0 to 9 map in order to the codes below. Any other index leaves the language
		// unchanged, but it is still saved, and the flag lookup below needs it to be in range.
		switch (PlayerPrefsController.LanguageSelected) 
		{
		case 0:
			PlayerPrefsController.languageManager.ChangeLanguage("en");
			break;
		case 1:
			PlayerPrefsController.languageManager.ChangeLanguage("ru");
			break;
		case 2:
			PlayerPrefsController.languageManager.ChangeLanguage("es");
			break;
		case 3:
			PlayerPrefsController.languageManager.ChangeLanguage("ca");
			break;
		case 4:
			PlayerPrefsController.languageManager.ChangeLanguage("pt");
			break;
		case 5:
			PlayerPrefsController.languageManager.ChangeLanguage("de");
			break;
		case 6:
			PlayerPrefsController.languageManager.ChangeLanguage("fr");
			break;
		case 7:
			PlayerPrefsController.languageManager.ChangeLanguage("it");
			break;
		case 8:
			PlayerPrefsController.languageManager.ChangeLanguage("ja");
			break;
		case 9:
			PlayerPrefsController.languageManager.ChangeLanguage("ko");
			break;
		}

		flagSelectorTransform.anchoredPosition = flagsTransform[PlayerPrefsController.LanguageSelected].anchoredPosition;

		// Saving writes the index to disk at once, so the choice survives even if the app closes
		// right after.
		PlayerPrefs.SetInt("languageSelected", PlayerPrefsController.LanguageSelected);
		PlayerPrefs.Save();

		// Destroying the panel's GameObject removes the picker once the choice is stored.
		Destroy(gameObject);
	}
}
