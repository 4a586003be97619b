/// <summary>
/// Skin time-of-day variants; Day is zero and the default.
/// </summary>
public enum SkinTime
{
    Day,
    Afternoon,
    Night
}
