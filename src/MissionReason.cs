/// <summary>
/// Mission triggers: six Hit values and fifteen Catch values, numbered in declaration order.
/// </summary>
public enum MissionReason
{
    HitWindow,
    HitMailbox,
    HitDoor,
    HitMilitary,
    HitCandy,
    HitDevil,
    CatchDonut,
    CatchAmmoBox,
    CatchPhone,
    CatchIceCube,
    CatchPie,
    CatchPlunger,
    CatchWrench,
    CatchSoda,
    CatchCookie,
    CatchSuperCube,
    CatchFuelCan,
    CatchBriefcase,
    CatchMoney,
    CatchBlood,
    CatchCoin
}
