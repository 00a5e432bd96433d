/*
 * Checks the saved-settings helpers against the PlayerPrefs store. It covers defaults written on
 * first read, values read back after saving, keys built from a prefix plus a name or number, and a
 * time span split across keys. It also checks the coloured log messages, the race time format, and
 * that the show and hide calls on a window and on tracks switch their GameObject on and off.
 */
using System;
using UnityEngine;
using Xunit;

public class PrefsTests : SceneTest
{
    [Fact]
    public void PlayerInfoPrefsWritesDefaultsOnFirstReadAndReadsBackWhatIsSaved()
    {
        Assert.Equal("Audi", PlayerInfoPrefs.CurrentCar);
        Assert.Equal("Track01", PlayerInfoPrefs.CurrentTrack);
        Assert.False(PlayerInfoPrefs.WasCarChoosen || PlayerInfoPrefs.GyroScopeSteeringIsOn || PlayerInfoPrefs.WasRateMessageBoxShown
            || PlayerInfoPrefs.HasPlayerAgreedToPolicy || PlayerInfoPrefs.WasGamePlayedInThisSession);
        // Reading the defaults above has already created these keys.
        foreach (var key in new[] { "CurrentCarKey", "CurrentTrackKey", "WasSetKey", "GyroScopeSteeringIsOnKey" })
        {
            Assert.True(PlayerPrefs.HasKey(key), key);
        }

        PlayerInfoPrefs.SetWasPartCollected(3, true);
        PlayerInfoPrefs.CarPointsCollected = 7;
        Assert.True(PlayerInfoPrefs.GetWasCarPartCollected(3));
        // Part 7 was never set, so it reads as not collected.
        Assert.False(PlayerInfoPrefs.GetWasCarPartCollected(7));
        Assert.Equal(7, PlayerInfoPrefs.CarPointsCollected);

        Assert.False(PlayerInfoPrefs.HasNameBeenChoosen());
        PlayerInfoPrefs.Nick = "";
        // The name counts as chosen once Nick has been assigned, even with an empty value.
        Assert.True(PlayerInfoPrefs.HasNameBeenChoosen());
        PlayerInfoPrefs.GameMode = GameMode.Race.ToString();
        PlayerInfoPrefs.UniqueGuid = "guid";
        Assert.Equal("Race", PlayerInfoPrefs.GameMode);
        Assert.Equal("guid", PlayerInfoPrefs.UniqueGuid);

        Assert.False(PlayerInfoPrefs.WasCurrentTrackFinnished());
        // The key is "bestTimeOnTrack" plus the current track, "Track01" by default, so saving a
        // time under it marks that track finished.
        GamePrefs.SetFloat("bestTimeOnTrackTrack01", 61.5f);
        Assert.True(PlayerInfoPrefs.WasCurrentTrackFinnished());
        // Written through PlayerPrefs directly, to show that the check reads the key
        // "wasRankBeaten" plus the track name.
        PlayerPrefs.SetInt("wasRankBeatenTrack02", 1);
        Assert.True(PlayerInfoPrefs.HasRecordBeatenKey("Track02"));
    }

    [Fact]
    public void GamePrefsReadsBackEachKindOfValue()
    {
        GamePrefs.SetInt("int", 42);
        GamePrefs.SetFloat("float", 1.5f);
        GamePrefs.SetString("string", "text");
        GamePrefs.SetBool("bool", true);
        var date = new DateTime(2026, 12, 13, 21, 47, 9);
        GamePrefs.SaveTimeToPrefs("date", date);
        var playTime = new TimeSpan(0, 1, 15, 30, 250);
        GamePrefs.SaveTimeSpanToPrefs("span", playTime);
        GameInfo.InstalledGameVersion = "1.2";

        Assert.Equal(42, GamePrefs.GetInt("int"));
        Assert.Equal(1.5f, GamePrefs.GetFloat("float"));
        Assert.Equal("text", GamePrefs.GetString("string"));
        Assert.True(GamePrefs.GetBool("bool"));
        // A key that was never set reads as false.
        Assert.False(GamePrefs.GetBool("unset"));
        Assert.Equal(date, GamePrefs.GetDateTimeFromPrefs("date"));
        // 1 h 15 min 30.25 s stores its total minutes under "span_m": 1 × 60 + 15 = 75.
        Assert.Equal(75, PlayerPrefs.GetInt("span_m"));
        Assert.Equal(playTime, GamePrefs.GetTimeSpanFromPrefs("span"));
        Assert.Equal("1.2", GameInfo.InstalledGameVersion);
    }

    [Fact]
    public void HelpersColourMessagesFormatRaceTimesAndShowObjects()
    {
        Assert.Equal("<color=green>ok</color>", DebugLogger.SuccessMessage("ok"));
        Assert.Equal("<color=red>no</color>", DebugLogger.ErrorMessage("no"));
        Assert.Equal("<color=blue>info</color>", DebugLogger.InfoMessage("info"));
        // Minutes and seconds take two digits and milliseconds three, so 5 ms shows as 005.
        Assert.Equal("01:02:005", new TimeSpan(0, 0, 1, 2, 5).ToRaceTimeString());
        Assert.Equal("01:02:123", new TimeSpan(0, 0, 1, 2, 123).ToRaceTimeString());

        var window = new GameObject("Window").AddComponent<WindowController>();
        var track = window.gameObject.AddComponent<TrackInfo>();
        var trackInGame = window.gameObject.AddComponent<TrackInGameInfo>();
        var toggles = new (Action Show, Action Hide)[] { (window.Show, window.Hide), (track.Activate, track.Disactivate), (trackInGame.Activate, trackInGame.Disactivate) };
        foreach (var toggle in toggles)
        {
            // Hiding first means each show call is checked from the inactive state.
            toggle.Hide();
            Assert.False(window.gameObject.activeSelf);
            toggle.Show();
            Assert.True(window.gameObject.activeSelf);
        }
    }
}
