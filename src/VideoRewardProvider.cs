/// <summary>
/// Video reward ad networks; UnityAds is zero and the default.
/// </summary>
public enum VideoRewardProvider
{
	UnityAds,
	AppLovin,
	AdColony
}
