// The tutorial overlay that UIControl instantiates on the first run: a dark background, the hand
// and its hit ring, and the mailbox explanation with its paper, paper counter, time bar, sand
// clock and smile. Positions are the anchored positions the editor would hold.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
	static partial void RegisterTutorial()
	{
		GameObject canvas = Make.Resource("CanvasPrefabs/CanvasTutorial", "TutorialController");

		GameObject background = TutorialImage(canvas, "Background", Vector2.zero);
		GameObject hand = TutorialImage(canvas, "Hand", Vector2.zero);
		GameObject handHit = TutorialImage(canvas, "HandHit", Vector2.zero);

		GameObject mailbox = TutorialImage(canvas, "Mailbox", Vector2.zero);
		GameObject mailboxHit = TutorialImage(mailbox, "MailboxHit", Vector2.zero);
		GameObject paper = TutorialImage(canvas, "Paper", Vector2.zero);

		// The HUD's paper counter and time bar, where the icons fly to
		GameObject panelPaper = TutorialImage(canvas, "PanelPaper", new Vector2(-380f, 820f));
		Text paperCounter = Make.Text(panelPaper, "PaperCounter", "0");
		GameObject timeSlider = Make.Object("TimeSlider", canvas);
		timeSlider.AddComponent<Slider>();
		GameObject sandclock = TutorialImage(canvas, "Sandclock", new Vector2(-100f, 820f));
		GameObject smile = TutorialImage(canvas, "Smile", new Vector2(100f, 820f));

		TutorialScript tutorial = canvas.AddComponent<TutorialScript>();
		tutorial.imageBackground = background.GetComponent<Image>();
		tutorial.handObject = hand;
		tutorial.handHitObject = handHit;
		tutorial.mailboxObject = mailbox;
		tutorial.imageMailboxHit = mailboxHit.GetComponent<Image>();
		tutorial.paperObject = paper;
		tutorial.panelPaperObject = panelPaper;
		tutorial.panelPaperCounter = paperCounter;
		tutorial.smileObject = smile;
		tutorial.sandclockObject = sandclock;
		tutorial.timeSliderObject = timeSlider;
	}

	// A UI image at its anchored position
	static GameObject TutorialImage(GameObject parent, string name, Vector2 position)
	{
		GameObject image = Make.Object(name, parent);
		image.AddComponent<RectTransform>().anchoredPosition = position;
		image.AddComponent<Image>();
		return image;
	}
}
