using UnityEngine;

/// <summary>
/// Sets the light and the rain of the main menu street (object WeatherCreator) from the time and
/// weather of the skin shown there, as WorldBuilder does for the run.
/// </summary>
public class SkyAnimation : MonoBehaviour {

	//***************************
	//			PUBLIC
	//***************************

	// A direct reference, because DynamicContent calls InitializeScript from its own Awake, which
	// can run before this script's Awake.
	public Light directionalLight;
	public GameObject prefabRain;						//Spawned where the prefab itself sits

	//***************************
	//			METHODS
	//***************************

	//Called by DynamicContent once the skin is known
	public void InitializeScript(SkinTime _time, SkinWeather _weather)
	{
		// Same lights as WorldBuilder.SetWeather.
		switch(_time)
		{
			case SkinTime.Day:
				directionalLight.intensity = .9f;
				directionalLight.color = new Color32(219, 201, 144, 255);
				break;
			case SkinTime.Afternoon:
				directionalLight.intensity = .8f;
				directionalLight.color = new Color32(221, 129, 165, 255);
				break;
			case SkinTime.Night:
				directionalLight.intensity = .3f;
				directionalLight.color = new Color32(255, 255, 255, 255);
				break;
		}

		//Rain
		if(_weather == SkinWeather.Raining)
		{
			Instantiate(prefabRain, prefabRain.transform.position, prefabRain.transform.rotation);
		}
	}
}
