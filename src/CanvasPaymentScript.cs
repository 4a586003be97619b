using UnityEngine;
using UnityEngine.UI;

public class CanvasPaymentScript : MonoBehaviour 
{
	//***************************
	//			PUBLIC
	//***************************

	//Elements
	public Text textPayment;						//Text with the payment
	public Image imageCoin;							//Sprite of the coin
	public RectTransform mainBoxTransform;			//Main box that return after a while

	//***************************
	//			PRIVATE
	//***************************

	//Colors
	private Color shownColor = new Color (1f, 1f, 1f, 1f);			//Fully shown
	private Color hiddenColor = new Color(1f, 1f, 1f, 0f);			//Not shown

	//Animation times
	private float timeShow = 1.5f;					//Showing coin time
	private float timeHide = 3f;					//Hiding coin time

	//***************************
	//			METHODS
	//***************************

	void Awake()
	{
		//Hide coin and text
		imageCoin.color = hiddenColor;
		textPayment.color = hiddenColor;
	}

	void Start()
	{
		//Play animation to show both elements with LeanTween and then start hiding
		LeanTween.value(gameObject, hiddenColor, shownColor, timeShow).setOnUpdate((Color val)=>
		                                                                          {
			imageCoin.color = val;
			textPayment.color = val;
		}).setOnComplete(StartHidding);
	}

	//Config value
	public void SetPaymentAmount(int _paymentAmount)
	{
		// Group separators come from the current culture; 0 prints "0" thanks to the trailing 0
		// digit.
		textPayment.text =_paymentAmount.ToString("###,###,##0");
	}

	//After showing for a while, hide it
	private void StartHidding()
	{
		// Clears the finished fade-in before starting new tweens on the same object.
		LeanTween.cancel(gameObject);

		//Move the main box
		LeanTween.move(mainBoxTransform, new Vector2(0, 300), 5f);

		//Play animation to hide both elements with LeanTween
		LeanTween.value(gameObject, shownColor, hiddenColor, timeHide).setOnUpdate((Color val)=>
		                                                                   {
			imageCoin.color = val;
			textPayment.color = val;
		}).setOnComplete(FinishedAnimation);
	}

	//Finished! remove the prefab
	private void FinishedAnimation()
	{
		Destroy(gameObject);
	}
}
