using System;
using UnityEngine;

public static class TelladorExtensions
{
    /// <summary>
    /// Milliseconds are padded to two digits, so 5 ms shows as "05" but 123 ms shows as "123".
    /// </summary>
    public static string ToRaceTimeString(this TimeSpan timeSpan)
    {
        return string.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
    }

}
