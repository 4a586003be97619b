/// <summary>
/// Skin weather variants; Normal is zero and the default value.
/// </summary>
public enum SkinWeather
{
    Normal,
    Raining
}
