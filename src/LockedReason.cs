/// <summary>
/// Reason an item is locked: a default case, stars or crystals.
/// </summary>
public enum LockedReason
{
    Default,
    Stars,
    Crystals
}
