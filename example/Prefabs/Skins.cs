// The characters: one Skin_<n> prefab each (Resources "Skin_0".."Skin_36", tag SkinPackage) with its
// mission, lock, time and weather, its model for the menus, and its street (StreetSkin).
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterSkins()
	{
		Skin(0, MissionReason.HitMailbox, 5, LockedReason.Default, 0, SkinTime.Day, SkinWeather.Normal, new Color(0.8f, 0.8f, 0.75f, 1f));
		Skin(1, MissionReason.CatchDonut, 3, LockedReason.Default, 0, SkinTime.Afternoon, SkinWeather.Normal, new Color(0.8f, 0.6f, 0.65f, 1f));
		Skin(2, MissionReason.HitWindow, 5, LockedReason.Stars, 1, SkinTime.Night, SkinWeather.Normal, new Color(0.3f, 0.3f, 0.45f, 1f));
		Skin(3, MissionReason.CatchCoin, 20, LockedReason.Crystals, 10, SkinTime.Day, SkinWeather.Raining, new Color(0.6f, 0.65f, 0.7f, 1f));

		// The rest by a rule over the index: the mission kinds and the locks in turn, amounts rising
		// along the roster, the times in turn every three characters, and rain on every fourth
		Color[] ambients = { new Color(0.8f, 0.8f, 0.75f, 1f), new Color(0.8f, 0.6f, 0.65f, 1f), new Color(0.3f, 0.3f, 0.45f, 1f) };
		for (int n = 4; n < 37; n++)
		{
			LockedReason locked = (LockedReason)(n % 3);
			int lockedAmount = locked == LockedReason.Stars ? n / 3 : locked == LockedReason.Crystals ? n * 5 : 0;
			Skin(n, (MissionReason)(n % 21), 3 + n / 2, locked, lockedAmount, (SkinTime)(n / 3 % 3), n % 4 == 3 ? SkinWeather.Raining : SkinWeather.Normal, ambients[n / 3 % 3]);
		}
	}

	static void Skin(int n, MissionReason mission, int missionAmount, LockedReason locked, int lockedAmount, SkinTime time, SkinWeather weather, Color ambient)
	{
		SkinPackage skin = Make.Resource("Skin_" + n, "SkinPackage").AddComponent<SkinPackage>();
		skin.skinID = n;
		skin.selectorObject = Selector(n);
		skin.missionReason = mission;
		skin.missionAmount = missionAmount;
		skin.lockedReason = locked;
		skin.lockedAmount = lockedAmount;
		skin.skinTime = time;
		skin.skinWeather = weather;
		skin.ambientColor = ambient;
		StreetSkin(skin);
	}

	// The character's model on the menu street and in the selection, standing on its skate
	static GameObject Selector(int n)
	{
		GameObject model = Make.Prefab("Selector_" + n);
		Make.Object("Skate", model);
		model.AddComponent<CharacterSelectionBehaviour>().colorStarOn = new Color(1f, 0.85f, 0.2f, 1f);
		return model;
	}
}
