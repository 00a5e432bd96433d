/// <summary>
/// Saved by name in PlayerInfoPrefs.GameMode; it picks the loading image.
/// </summary>
public enum GameMode
{
    FreePlay,
    Race
}
