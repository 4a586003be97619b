// The HQ office's prefabs: three levels of every upgrade, and the crystals-for-video dialog.
using UnityEngine;

public static partial class Prefabs
{
	// Levels of every upgrade by UpgradeType, for InsideScene's InsideViewController
	public static GameObject[][] InsideLevels = new GameObject[5][];

	static partial void RegisterInside()
	{
		//***************************
		//			LEVELS
		//***************************

		GameObject shine = Make.Prefab("Shine");

		//Where each upgrade stands in the room and the objects of each of its levels
		InsideLevels[(int)UpgradeType.SalesDesk] = Levels(UpgradeType.SalesDesk, shine, new Vector3(2f, 0f, 0f), "Desk", "Computer");
		InsideLevels[(int)UpgradeType.SalesDecoration] = Levels(UpgradeType.SalesDecoration, shine, new Vector3(3f, 0f, -3f), "Plant", "Poster");
		InsideLevels[(int)UpgradeType.StaffDecoration] = Levels(UpgradeType.StaffDecoration, shine, new Vector3(-2f, 0f, 0f), "Sofa", "Painting");
		InsideLevels[(int)UpgradeType.StaffEnvironment] = Levels(UpgradeType.StaffEnvironment, shine, new Vector3(-3f, 0f, -3f), "Television", "Console");
		InsideLevels[(int)UpgradeType.Bathroom] = Levels(UpgradeType.Bathroom, shine, new Vector3(0f, 0f, -5f), "Sink", "Mirror");

		//***************************
		//			DIALOG
		//***************************

		GameObject dialog = Make.Resource("CanvasPrefabs/CanvasDialogGemsForVideo");
		dialog.AddComponent<VideoForGems>().textCrystals = Make.Text(dialog, "TextCrystalsOffered");
		Make.Button(dialog, "ButtonWatchVideo", "VideoForGems.ButtonWatchVideo");
		Make.Button(dialog, "ButtonNoThanks", "VideoForGems.ButtonClose");
	}

	// One prefab per level ("Bathroom_0"...), its UnlockItem's oldLevel being its own objects
	static GameObject[] Levels(UpgradeType type, GameObject shine, Vector3 place, params string[] parts)
	{
		GameObject[] levels = new GameObject[3];
		for (int i = 0; i < levels.Length; i++)
		{
			levels[i] = Make.Prefab(type + "_" + i);
			levels[i].transform.position = place;
			GameObject[] objects = new GameObject[parts.Length];
			for (int j = 0; j < parts.Length; j++)
			{
				objects[j] = Make.Object(parts[j] + "_" + i, levels[i]);
				objects[j].transform.localPosition = new Vector3(j, 0f, 0f);
			}
			UnlockItem item = levels[i].AddComponent<UnlockItem>();
			item.upgradeTypeSelected = type;
			item.shinePrefab = shine;
			item.oldLevel = objects;
		}
		return levels;
	}
}
