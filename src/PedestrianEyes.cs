/*
 * Shows the sprite that matches pedestrianEyesType on the assigned renderer. The sprite is set at
 * wake and again whenever a caller changes the type and calls UpdateEyes. Values without a case
 * leave the sprite unchanged.
 */
using UnityEngine;

public class PedestrianEyes : MonoBehaviour
{
	public SpriteRenderer mySprite;
	public Sprite normalSprite;
	public Sprite angrySprite;
	public Sprite deadSprite;
	public PedestrianEyesType pedestrianEyesType;

	void Awake ()
	{
		UpdateEyes ();
  }

	public void UpdateEyes ()
	{
		switch (pedestrianEyesType)
		{
			case PedestrianEyesType.Normal:
				mySprite.sprite = normalSprite;
				break;

			case PedestrianEyesType.Angry:
				mySprite.sprite = angrySprite;
				break;

			case PedestrianEyesType.Dead:
				mySprite.sprite = deadSprite;
				break;
		}
	}
}
