/// <summary>
/// Scene targets to load; MainMenu is zero, the default value.
/// </summary>
public enum SceneLoad
{
    MainMenu,
    MainMenuNewSong,
    CharaSelection,
    Game,
    InsideView
}
