/// <summary>
/// Store a build targets: Google Play (zero, default) or SlideMe.
/// </summary>
public enum StoreRelease
{
    GooglePlay,
    SlideMe
}
