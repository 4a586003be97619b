// The finish screen's prefabs: the payment text that the rewards show, the gift box and its coins,
// the coin rain of a rewarded video, the bus of the main menu's unlock view and the mission panel's
// icons.
using UnityEngine;
using UnityEngine.UI;

public static partial class Prefabs
{
	public static GameObject CoinsRain;								//EventsControl.prefabCoinsRain
	public static GameObject UnlockBus;								//The bus of the main menu's unlock view

	static partial void RegisterFinish()
	{
		//***************************
		//			PAYMENT
		//***************************

		GameObject payment = Make.Resource("CanvasPrefabs/CanvasPayment");
		GameObject box = Make.Object("MainBox", payment);
		CanvasPaymentScript paymentScript = payment.AddComponent<CanvasPaymentScript>();
		paymentScript.mainBoxTransform = box.AddComponent<RectTransform>();
		paymentScript.imageCoin = Make.With<Image>(box, "ImageCoin");
		paymentScript.textPayment = Make.Text(box, "TextPayment");

		//***************************
		//			GIFT
		//***************************

		// Falls from above the player, shakes, bursts and throws its coins to the money text
		GameObject gift = Make.Resource("Objects/BoxGift");
		GameObject giftMesh = Make.Object("BoxMesh", gift);
		gift.AddComponent<Rigidbody>();
		gift.AddComponent<BoxCollider>();
		GiftBehaviour giftBehaviour = gift.AddComponent<GiftBehaviour>();
		giftBehaviour.timeToMove = 1f;
		giftBehaviour.timeToExplode = 1f;
		giftBehaviour.amountCoins = 10;
		giftBehaviour.prefabParticles = Make.Prefab("GiftParticles");
		giftBehaviour.myRenderers = new[] { giftMesh.AddComponent<MeshRenderer>() };

		GameObject giftCoin = Coin("GiftCoin");
		giftCoin.AddComponent<GiftCoinBehaviour>().timeToPocket = 1f;
		giftBehaviour.prefabCoin = giftCoin;

		//***************************
		//			VIDEO
		//***************************

		GameObject videoCoin = Coin("RewardedVideoCoin");
		videoCoin.AddComponent<RewardedVideoCoinBehaviour>().timeToPocket = 1.5f;
		CoinsRain = Make.Prefab("CoinsRain");
		CoinsRain.AddComponent<CoinsRainBehaviour>().prefabCoin = videoCoin;

		//***************************
		//			UNLOCK
		//***************************

		UnlockBus = Make.Prefab("Bus");

		//***************************
		//			MISSIONS
		//***************************

		// The icons of UIMissions, one per mission reason
		string[] icons = { "UIwindow", "UImailbox", "UIdoor", "UIdevil", "UImilitary", "UIchocolatebar", "UIdonut", "UIammo", "UImobile", "UIicecube",
			"UIpie", "UIjanitor", "UIwrench", "UIdrink", "UIcookie", "UIsupercube", "UIfuel", "UIbriefcase", "UIbloodbag", "UImoney", "UIcoin" };
		foreach (string icon in icons)
			Resources.Register("MissionsIcons/" + icon, Make.Sprite(icon));
	}

	// A coin of the rewards, thrown around by physics before it flies to the HUD
	static GameObject Coin(string name)
	{
		GameObject coin = Make.Prefab(name);
		coin.AddComponent<Rigidbody>();
		coin.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.05f);
		return coin;
	}
}
