/*
 * Holds settable static strings for the game name and the policy link. It also stores the
 * installed version under a fixed key through GamePrefs.
 */
using UnityEngine;
public static class GameInfo
{
    private const string GameVersionInstalledKey = "GameVersionInstalledKey";

    public static string PrivacyPolicyUrl { get; set; }
    public static string GameName { get; set; }

    public static string InstalledGameVersion
    {
        get { return GamePrefs.GetString(GameVersionInstalledKey); }
        set { GamePrefs.SetString(GameVersionInstalledKey, value); }
    }
}
