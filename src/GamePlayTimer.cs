using System;
using UnityEngine;

/// <summary>
/// Measures time since this component started, using scaled Time.time.
/// </summary>
public class GamePlayTimer : MonoBehaviour
{
    private const string PlayTimeKey = "PlayTimeKey";
    private TimeSpan startTime;
    public TimeSpan ellapsedTime;

    void Start()
    {
        startTime = TimeSpan.FromSeconds(Time.time);
    }

    void Update()
    {
        // Time.time stops advancing while timeScale is 0, so pauses do not count.
        var now = TimeSpan.FromSeconds(Time.time);
        ellapsedTime = now - startTime;
    }

    /// <summary>
    /// Adds this visit's time to the time kept before, so play time adds up across visits.
    /// </summary>
    public void RegisterPlayTime()
    {
        GamePrefs.SaveTimeSpanToPrefs(PlayTimeKey, GamePrefs.GetTimeSpanFromPrefs(PlayTimeKey) + ellapsedTime);
    }

}
