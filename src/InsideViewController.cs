using UnityEngine;

/// <summary>
/// The upgrades of the HQ office as they stand in the room. Each upgrade has one prefab per level,
/// and each prefab carries an UnlockItem of that upgrade whose oldLevel are its own objects. The
/// owned level of every upgrade is placed on load. Buying shrinks the placed level away and grows
/// the next one in its place. StaffEnvironment uses the StaffEntertainment levels, as the UI does.
/// </summary>
public class InsideViewController : MonoBehaviour
{
    // Levels of every upgrade, one prefab each, in the order of the InsideUnlocked arrays
    public GameObject[] levelsSalesDesk;
    public GameObject[] levelsSalesDecoration;
    public GameObject[] levelsStaffDecoration;
    public GameObject[] levelsStaffEntertainment;
    public GameObject[] levelsBathroom;

    // Level placed in the room for every upgrade, by UpgradeType
    private GameObject[] placedLevels = new GameObject[5];

    // UI controller
    private InsideViewUIController insideViewUIController;

    private void Awake()
    {
        // Getters
        insideViewUIController = gameObject.GetComponent<InsideViewUIController>();

        // Place the owned level of every upgrade
        for (int i = 0; i < placedLevels.Length; i++)
        {
            UpgradeType _type = (UpgradeType)i;
            placedLevels[i] = Instantiate(GetLevels(_type)[GetScenarioLvl(_type)]) as GameObject;
        }
    }

    // Level owned of an upgrade, 0 the first
    public int GetScenarioLvl(UpgradeType _type)
    {
        bool[] _unlocked = GetUnlocked(_type);
        int _level = 0;

        // The highest one owned
        for (int i = 0; i < _unlocked.Length; i++)
        {
            if (_unlocked[i])
            {
                _level = i;
            }
        }

        return _level;
    }

    // Upgrade bought: the money is already taken
    public void UnlockUpgrade(UpgradeType _type)
    {
        // Next level owned, saved with the money paid
        GetUnlocked(_type)[GetScenarioLvl(_type) + 1] = true;
        PlayerPrefsController.Save_UpgradeUnlocked();

        // Crystals per day count the new level from now on
        insideViewUIController.UpdateMoneyUI();

        // Old level goes away, then its UnlockItem calls UnlockInstantiate
        placedLevels[(int)_type].GetComponent<UnlockItem>().MakeOldGoAway();
    }

    // Old level is gone, the new one takes its place
    public void UnlockInstantiate(UpgradeType _type)
    {
        Destroy(placedLevels[(int)_type]);

        // New level grows with a shine through its own UnlockItem
        placedLevels[(int)_type] = Instantiate(GetLevels(_type)[GetScenarioLvl(_type)]) as GameObject;
        placedLevels[(int)_type].GetComponent<UnlockItem>().Unlock();
    }

    // Prefabs of the levels of an upgrade
    private GameObject[] GetLevels(UpgradeType _type)
    {
        switch (_type)
        {
            case UpgradeType.SalesDesk:
                return levelsSalesDesk;
            case UpgradeType.SalesDecoration:
                return levelsSalesDecoration;
            case UpgradeType.StaffDecoration:
                return levelsStaffDecoration;
            case UpgradeType.StaffEnvironment:
                return levelsStaffEntertainment;
            default:
                return levelsBathroom;
        }
    }

    // Saved flags of the levels of an upgrade
    private bool[] GetUnlocked(UpgradeType _type)
    {
        switch (_type)
        {
            case UpgradeType.SalesDesk:
                return PlayerPrefsController.InsideUnlockedSalesDesk;
            case UpgradeType.SalesDecoration:
                return PlayerPrefsController.InsideUnlockedSalesDecoration;
            case UpgradeType.StaffDecoration:
                return PlayerPrefsController.InsideUnlockedStaffDecoration;
            case UpgradeType.StaffEnvironment:
                return PlayerPrefsController.InsideUnlockedStaffEntertainment;
            default:
                return PlayerPrefsController.InsideUnlockedBathroom;
        }
    }
}
