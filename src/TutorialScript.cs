/*
 * Runs the tutorial overlay as a set of looping demos. Apart from StepLeft, each public Step
 * method clears the overlay, sets the time scale back to 1, resets TutorialStepIndex to 0 and
 * schedules a demo with Invoke. Each demo freezes the game with time scale 0 and plays its tweens
 * with setIgnoreTimeScale so they still run. Its last tween calls the demo's start again, so it
 * repeats until the next Step call's StopAnyMovement cancels it. StepFinish also records the
 * tutorial as completed and destroys the overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour {
	
	/// <summary>
	/// Marks which demo is showing: 1 and 2 for the hand sliding left and right, 3 and 5 for the
	/// two tap demos, 4 for the mailbox demo, and 0 between steps.
	/// </summary>
	public static int TutorialStepIndex;

	//hand
	public Image imageBackground;
	public GameObject handObject;
	private RectTransform transformHand;
	private Image imageHand;
	public GameObject handHitObject;
	private RectTransform transformHandHit;
	private Image imageHandHit;
	//mailbox
	public GameObject mailboxObject;
	private Image imageMailbox;
	public Image imageMailboxHit;
	public GameObject paperObject;
	private RectTransform transformPaper;
	public GameObject panelPaperObject;
	public Text panelPaperCounter;
	public GameObject smileObject;
	private RectTransform transformSmile;
	private Image imageSmile;
	public GameObject sandclockObject;
	private RectTransform transformSandclock;
	private Image imageSandclock;
	public GameObject timeSliderObject;
	private Slider timeSlider;

	/// <summary>
	/// Scene-layout positions of the icons, captured in Awake so IconsAppear can fly them back from
	/// the centre.
	/// </summary>
	private Vector2 sandclockFinalPosition;
	private Vector2 smileFinalPosition;
	private Color handInitialColor;
	private Color handVanishedColor;
	private Color mailboxHitInitialColor;
	private Color mailboxHitFinalColor;
	private Color visibleColor;
	private Color hiddenColor;

	void Awake () {
		this.transformHand = this.handObject.GetComponent<RectTransform>();
		this.imageHand = this.handObject.GetComponent<Image>();
		this.transformHandHit = this.handHitObject.GetComponent<RectTransform>();
		this.imageHandHit = this.handHitObject.GetComponent<Image>();
		this.imageMailbox = this.mailboxObject.GetComponent<Image>();
		this.transformSmile = this.smileObject.GetComponent<RectTransform>();
		this.imageSmile = this.smileObject.GetComponent<Image>();
		this.transformSandclock = this.sandclockObject.GetComponent<RectTransform>();
		this.imageSandclock = this.sandclockObject.GetComponent<Image>();
		this.transformPaper = this.paperObject.GetComponent<RectTransform>();
		this.timeSlider = this.timeSliderObject.GetComponent<Slider>();

		// The fade target keeps the hand's RGB and only drops alpha to 0; the mailbox flash is the
		// reverse, going from transparent to its scene colour.
		this.handInitialColor = this.imageHand.color;
		this.handVanishedColor = new Color(this.handInitialColor.r, this.handInitialColor.g, this.handInitialColor.b, 0f);
		this.mailboxHitFinalColor = this.imageMailboxHit.color;
		this.mailboxHitInitialColor = new Color(this.mailboxHitFinalColor.r, this.mailboxHitFinalColor.g, this.mailboxHitFinalColor.b, 0f);
		this.visibleColor = new Color(1f, 1f, 1f, 1f);
		this.hiddenColor = new Color(1f, 1f, 1f, 0f);

		this.sandclockFinalPosition = this.transformSandclock.anchoredPosition;
		this.smileFinalPosition = this.transformSmile.anchoredPosition;
		// The overlay starts with every demo object hidden.
		this.StopAnyMovement();
	}
	
	public void StepLeft () {
		// StepLeft only schedules; unlike the other Step methods it leaves the overlay, time scale
		// and index as they are.
		Invoke("MovementLeft", 2.5f);
	}

	public void StepRight () {
		this.StopAnyMovement();
		// Invoke counts scaled time, so with time still frozen at 0 from a previous demo the
		// scheduled call would never fire.
		Time.timeScale = 1f;
		TutorialScript.TutorialStepIndex = 0;
		Invoke("MovementRight", 1.35f);
	}

	public void StepTap () {
		this.StopAnyMovement();
		Time.timeScale = 1f;
		TutorialScript.TutorialStepIndex = 0;
		Invoke("MovementTap", 1.5f);
	}
	
	public void StepExplanation () {
		this.StopAnyMovement();
		Time.timeScale = 1f;
		TutorialScript.TutorialStepIndex = 0;
		Invoke("MovementHitMailbox", 0.5f);
	}
	
	public void StepLastTap () {
		this.StopAnyMovement();
		Time.timeScale = 1f;
		TutorialScript.TutorialStepIndex = 0;
		Invoke("HitCar", 2f);
	}
	public void StepFinish () {
		this.StopAnyMovement();
		Time.timeScale = 1f;
		TutorialScript.TutorialStepIndex = 0;
		PlayerPrefsController.IsTutorial = false;
		// PlayerPrefs keeps the completion flag across sessions.
		PlayerPrefs.SetInt("tutorialCompleted", 1);
		Destroy(this.gameObject);
	}
	
	private void StopAnyMovement () {
		this.imageBackground.gameObject.SetActive(false);
		// Tweens are cancelled before hiding so no pending completion callback restarts a demo
		// loop afterwards.
		LeanTween.cancel(this.transformHand.gameObject);
		LeanTween.cancel(this.transformHandHit.gameObject);
		LeanTween.cancel(this.timeSliderObject);
		LeanTween.cancel(this.paperObject);
		LeanTween.cancel(this.mailboxObject);
		LeanTween.cancel(this.imageMailboxHit.gameObject);
		LeanTween.cancel(this.sandclockObject);
		LeanTween.cancel(this.smileObject);
		this.handObject.SetActive(false);
		this.handHitObject.SetActive(false);
		this.timeSliderObject.SetActive(false);
		this.paperObject.SetActive(false);
		this.panelPaperObject.SetActive(false);
		this.mailboxObject.SetActive(false);
		this.sandclockObject.SetActive(false);
		this.smileObject.SetActive(false);
		// The tap demos tilt the hand 30 degrees on x; a cancel mid-tilt would otherwise leave it
		// tilted for the next demo.
		this.transformHand.gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
	}

	private void MovementLeft () {
		// Frozen time holds the game behind the overlay while the unscaled tweens play.
		Time.timeScale = 0f;
		
		this.StopAnyMovement();
		this.handObject.SetActive(true);
		this.imageBackground.gameObject.SetActive(true);
		this.transformHand.anchoredPosition = new Vector2(100f, 0f);
		this.imageHand.color = this.handInitialColor;
		// The hand slides from x 100 to x -100 in 1.1 s and fades out over 0.4 s in
		// VanishHandLeft, whose completion restarts this method.
		LeanTween.move(this.transformHand, new Vector2(-100f, 0f), 1.1f).setEase(LeanTweenType.easeInOutSine).setOnComplete(this.VanishHandLeft).setIgnoreTimeScale(true);
		TutorialScript.TutorialStepIndex = 1;
	}

	private void VanishHandLeft () {
		LeanTween.value(this.transformHand.gameObject, this.handInitialColor, this.handVanishedColor, 0.4f).setOnUpdate(
			val => {
				this.imageHand.color = val;
			}).setOnComplete(this.MovementLeft).setIgnoreTimeScale(true);
	}
	
	private void MovementRight () {
		Time.timeScale = 0f;
		
		this.StopAnyMovement();
		this.handObject.SetActive(true);
		this.imageBackground.gameObject.SetActive(true);
		this.transformHand.anchoredPosition = new Vector2(-100f, 0f);
		this.imageHand.color = this.handInitialColor;
		// Mirrors MovementLeft, going from -100 to 100 and looping through VanishHandRight.
		LeanTween.move(this.transformHand, new Vector2(100f, 0f), 1.1f).setEase(LeanTweenType.easeInOutSine).setOnComplete(this.VanishHandRight).setIgnoreTimeScale(true);
		TutorialScript.TutorialStepIndex = 2;
	}
	
	private void VanishHandRight () {
		LeanTween.value(this.transformHand.gameObject, this.handInitialColor, this.handVanishedColor, 0.4f).setOnUpdate(
			val => {
				this.imageHand.color = val;
			}).setOnComplete(this.MovementRight).setIgnoreTimeScale(true);
	}

	private void MovementTap () {
		Time.timeScale = 0f;
		
		this.StopAnyMovement();
		this.handObject.SetActive(true);
		this.imageBackground.gameObject.SetActive(true);
		this.transformHand.anchoredPosition = new Vector2(42f, -19f);
		this.transformHandHit.anchoredPosition = new Vector2(10f, 10f);
		this.imageHand.color = this.handInitialColor;
		
		// A 0.5 s tilt comes first, then TapStart grows the hit marker while tilting back; one
		// loop lasts 1 s.
		LeanTween.rotate(this.transformHand.gameObject, new Vector3(30f, 0f, 0f), 0.5f).setOnComplete(this.TapStart).setIgnoreTimeScale(true);
	}

	private void TapStart () {
		this.transformHandHit.localScale = Vector3.zero;
		this.handHitObject.SetActive(true);
		// The scale tween's completion restarts MovementTap; the rotate tween has the same length
		// and needs no callback.
		LeanTween.scale(this.transformHandHit, new Vector3(1f, 1f, 1f), 0.5f).setOnComplete(this.MovementTap).setIgnoreTimeScale(true);
		LeanTween.rotate(this.transformHand.gameObject, Vector3.zero, 0.5f).setIgnoreTimeScale(true);
		// Index 3 is set only after the first tilt, so for 1.5 s plus 0.5 s it stays at the 0 from
		// StepTap.
		TutorialScript.TutorialStepIndex = 3;
	}

	private void MovementHitMailbox () {
		Time.timeScale = 0f;
		this.StopAnyMovement();
		this.imageBackground.gameObject.SetActive(true);
		this.imageMailbox.color = this.visibleColor;
		// The counter and slider are reset each loop so the add-up in SumResources plays from the
		// same values every time.
		this.panelPaperCounter.text = "0";
		this.timeSlider.value = 0.75f;
		this.imageMailboxHit.color = new Color(this.imageMailboxHit.color.r, this.imageMailboxHit.color.g, this.imageMailboxHit.color.b, 0f);
		// The paper flies from (510, 37.5) to the centre in 0.7 s while spinning a full turn every
		// 0.4 s on a loop.
		this.transformPaper.anchoredPosition = new Vector2(510f, 37.5f);
		this.panelPaperObject.SetActive(true);
		this.timeSliderObject.SetActive(true);
		this.paperObject.SetActive(true);
		this.mailboxObject.SetActive(true);
		LeanTween.move(this.transformPaper, Vector2.zero, 0.7f).setOnComplete(this.PaperHitMailbox).setIgnoreTimeScale(true);
		LeanTween.rotateAroundLocal(this.transformPaper, Vector3.forward, 360f, 0.4f).setLoopClamp().setIgnoreTimeScale(true);
	}
	
	private void PaperHitMailbox () {
		// The spin loops with no end, so it is cancelled here before the paper is hidden.
		LeanTween.cancel(this.paperObject);
		this.paperObject.SetActive(false);
		// The hit image flashes in and back out over 0.2 s each before the icons appear.
		LeanTween.value(this.imageMailboxHit.gameObject, this.mailboxHitInitialColor, this.mailboxHitFinalColor, 0.2f).setOnUpdate(
			val => {
				this.imageMailboxHit.color = val;
			}).setOnComplete(this.PaperHitMailboxFinish).setIgnoreTimeScale(true);
	}

	private void PaperHitMailboxFinish () {
		LeanTween.value(this.imageMailboxHit.gameObject, this.mailboxHitFinalColor, this.mailboxHitInitialColor, 0.2f).setOnUpdate(
			val => {
				this.imageMailboxHit.color = val;
			}).setOnComplete(this.IconsAppear).setIgnoreTimeScale(true);
	}

	private void IconsAppear () {
		// The icons start transparent at the centre, fade in over 0.4 s as the mailbox fades out,
		// and travel to their captured positions over 1.6 s.
		this.imageSandclock.color = this.hiddenColor;
		this.imageSmile.color = this.hiddenColor;
		this.transformSmile.anchoredPosition = Vector2.zero;
		this.transformSandclock.anchoredPosition = Vector2.zero;
		this.smileObject.SetActive(true);
		this.sandclockObject.SetActive(true);
		LeanTween.value(this.mailboxObject, this.visibleColor, this.hiddenColor, 0.4f).setOnUpdate(
			val => {
				this.imageMailbox.color = val;
			}).setIgnoreTimeScale(true);
		LeanTween.value(this.sandclockObject, this.hiddenColor, this.visibleColor, 0.4f).setOnUpdate(
			val => {
				this.imageSandclock.color = val;
			}).setIgnoreTimeScale(true);
		LeanTween.value(this.smileObject, this.hiddenColor, this.visibleColor, 0.4f).setOnUpdate(
			val => {
				this.imageSmile.color = val;
			}).setIgnoreTimeScale(true);
		LeanTween.move(this.transformSandclock, this.sandclockFinalPosition, 1.6f).setEase(LeanTweenType.easeOutSine).setIgnoreTimeScale(true);
		// Only the smile tween carries the callback; both moves last 1.6 s, so they finish
		// together.
		LeanTween.move(this.transformSmile, this.smileFinalPosition, 1.6f).setOnComplete(this.SumResources).setEase(LeanTweenType.easeOutSine).setIgnoreTimeScale(true);
	}

	private void SumResources () {
		this.panelPaperCounter.text = "1";
		// The slider rises from its current 0.75 to 1 in 0.6 s, then MovementHitMailbox restarts
		// the cycle, about 3.3 s in all.
		LeanTween.value(this.timeSliderObject, this.timeSlider.value, 1, 0.6f).setOnUpdate(
			val => {
				this.timeSlider.value = val;
			}).setOnComplete(this.MovementHitMailbox).setIgnoreTimeScale(true);
		// Index 4 appears only once the first cycle gets here; until then it keeps the 0 from
		// StepExplanation.
		TutorialScript.TutorialStepIndex = 4;
	}

	/// <summary>
	/// Uses the same pose and timing as MovementTap, looping through HitCarStart with index 5.
	/// </summary>
	private void HitCar () {
		Time.timeScale = 0f;
		
		this.StopAnyMovement();
		this.handObject.SetActive(true);
		this.imageBackground.gameObject.SetActive(true);
		this.transformHand.anchoredPosition = new Vector2(42f, -19f);
		this.transformHandHit.anchoredPosition = new Vector2(10f, 10f);
		this.imageHand.color = this.handInitialColor;
		
		LeanTween.rotate(this.transformHand.gameObject, new Vector3(30f, 0f, 0f), 0.5f).setOnComplete(this.HitCarStart).setIgnoreTimeScale(true);
	}
	
	private void HitCarStart () {
		this.transformHandHit.localScale = Vector3.zero;
		this.handHitObject.SetActive(true);
		LeanTween.scale(this.transformHandHit, new Vector3(1f, 1f, 1f), 0.5f).setOnComplete(this.HitCar).setIgnoreTimeScale(true);
		LeanTween.rotate(this.transformHand.gameObject, Vector3.zero, 0.5f).setIgnoreTimeScale(true);
		// As with index 3, this is set only after the first 0.5 s tilt.
		TutorialScript.TutorialStepIndex = 5;
	}
}
