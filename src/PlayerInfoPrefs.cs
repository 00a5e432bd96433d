/*
 * Gives typed access to the player's saved settings and progress, each as a GamePrefs call under a
 * constant key. Several getters write a default first when their key is missing, so reading them
 * creates and saves the key. Data is stored under each constant's string, not its name:
 * WasGamePlayedKey stores "LastTrackPlayedKey".
 */
using System.Collections.Generic;
using UnityEngine;

public static class PlayerInfoPrefs
{
    private const string WasCarChoosenKey = "WasSetKey";
    private const string NameKey = "nickKey";
    private const string UniqueGuidKey = "UniqueGuid";
    private const string CurrentCarKey = "CurrentCarKey";
    private const string GameModeKey = "GameModeKey";
    private const string WasGamePlayedKey = "LastTrackPlayedKey";
    private const string CurrentTrackKey = "CurrentTrackKey";
    private const string SeeRanksKey = "SeeRanksKey";
    private const string CarPointsCollectedKey = "CarPointsCollectedKey";
    private const string WasGamePlayedInThisSessionKey = "WasGamePlayedInThisSessionKey";
    private const string WasRateMessageBoxShownKey = "WasRateMessageBoxShownKey";
    private const string HasPlayerAgreedToPolicyKey = "HasPlayerAgreedToPolicyKey";
    private const string GyroScopeSteeringIsOnKey = "GyroScopeSteeringIsOnKey";

    /// <summary>
    /// These are literals kept apart from TrackInfo.TrackType, though the names match its members.
    /// </summary>
    public static readonly List<string> AvailableTracks = new List<string>
    {
        "Track01",
        "Track02",
        "Track03",
        "Track04",
        "Track05"
    };

    public static bool GyroScopeSteeringIsOn
    {
        get
        {
            // Writing false first means that after any read, HasKey reports the key as present.
            if (!GamePrefs.HasKey(GyroScopeSteeringIsOnKey))
            {
                GyroScopeSteeringIsOn = false;
            }
            return GamePrefs.GetBool(GyroScopeSteeringIsOnKey);
        }
        set { GamePrefs.SetBool(GyroScopeSteeringIsOnKey, value); }
    }

    public static string Nick
    {
        get { return GamePrefs.GetString(NameKey); }
        set { GamePrefs.SetString(NameKey, value); }
    }

    public static bool GetWasCarPartCollected(int number)
    {
        // int plus string puts the number first, so part 3 uses the key "3CarPointsCollectedKey".
        // That key sits next to the count's own key.
        return GamePrefs.GetBool(number+CarPointsCollectedKey);
    }

    public static void SetWasPartCollected(int number, bool value)
    {
        GamePrefs.SetBool(number + CarPointsCollectedKey, value);
    }

    public static int CarPointsCollected
    {
        // No default is written, so a missing count reads as 0.
        get { return GamePrefs.GetInt(CarPointsCollectedKey); }
        set { GamePrefs.SetInt(CarPointsCollectedKey, value); }
    }


    public static bool WasCarChoosen
    {
        get
        {
            if (!GamePrefs.HasKey(WasCarChoosenKey)) WasCarChoosen = false;
            return GamePrefs.GetBool(WasCarChoosenKey);
        }
        set { GamePrefs.SetBool(WasCarChoosenKey, value); }
    }

    public static bool WasGamePlayedInThisSession
    {
        get
        {
            if (!GamePrefs.HasKey(WasGamePlayedInThisSessionKey)) WasGamePlayedInThisSession = false;
            return GamePrefs.GetBool(WasGamePlayedInThisSessionKey);
        }
        set { GamePrefs.SetBool(WasGamePlayedInThisSessionKey, value); }
    }
    public static bool HasPlayerAgreedToPolicy
    {
        get
        {
            if (!GamePrefs.HasKey(HasPlayerAgreedToPolicyKey)) HasPlayerAgreedToPolicy = false;
            return GamePrefs.GetBool(HasPlayerAgreedToPolicyKey);
        }
        set { GamePrefs.SetBool(HasPlayerAgreedToPolicyKey, value); }
    }

    public static bool WasRateMessageBoxShown
    {
        get
        {
            if (!GamePrefs.HasKey(WasRateMessageBoxShownKey)) WasRateMessageBoxShown = false;
            return GamePrefs.GetBool(WasRateMessageBoxShownKey);
        }
        set { GamePrefs.SetBool(WasRateMessageBoxShownKey, value); }
    }

    public static bool HasNameBeenChoosen()
    {
        // True as soon as Nick is set, even to an empty string.
        return GamePrefs.HasKey(NameKey);
    }

    public static string CurrentCar
    {
        get
        {
            // The first read saves and returns "Audi". After that, the stored value is returned.
            if (!HasCarBeenChoosen()) CurrentCar = CarType.Audi.ToString();
            return GamePrefs.GetString(CurrentCarKey);
        }
        set { GamePrefs.SetString(CurrentCarKey, value); }
    }

    public static string CurrentTrack
    {
        get
        {
            // As with CurrentCar, the first read saves "Track01".
            if (!HasTrackBeenChoosen()) CurrentTrack = TrackInfo.TrackType.Track01.ToString();
            return GamePrefs.GetString(CurrentTrackKey);
        }
        set { GamePrefs.SetString(CurrentTrackKey, value); }
    }

    private static bool HasCarBeenChoosen()
    {
        return GamePrefs.HasKey(CurrentCarKey);
    }

    private static bool HasTrackBeenChoosen()
    {
        return GamePrefs.HasKey(CurrentTrackKey);
    }

    public static string UniqueGuid
    {
        get { return GamePrefs.GetString(UniqueGuidKey); }
        set { GamePrefs.SetString(UniqueGuidKey, value); }
    }

    public static bool WasGamePlayed
    {
        // No default is written, so a missing key reads as false.
        get { return GamePrefs.GetBool(WasGamePlayedKey); }
        set { GamePrefs.SetBool(WasGamePlayedKey, value); }
    }

    public static bool SeeRanks
    {
        get { return GamePrefs.GetBool(SeeRanksKey); }
        set { GamePrefs.SetBool(SeeRanksKey, value); }
    }

    public static string GameMode
    {
        // GameController compares this with GameMode.FreePlay's enum name.
        get { return GamePrefs.GetString(GameModeKey); }
        set { GamePrefs.SetString(GameModeKey, value); }
    }

    public static bool HasRecordBeatenKey(string trackType)
    {
        // Reads PlayerPrefs directly. For Track02 the key is "wasRankBeatenTrack02".
        return PlayerPrefs.HasKey("wasRankBeaten" + trackType);
    }


    private static bool WasTrackFinnished(string track)
    {
        return GamePrefs.HasKey("bestTimeOnTrack" + track);
    }

    public static bool WasCurrentTrackFinnished()
    {
        // A track counts as finished once a best time key exists for it. Reading CurrentTrack here
        // can save the Track01 default.
        return GamePrefs.HasKey("bestTimeOnTrack" + CurrentTrack);
    }
}
