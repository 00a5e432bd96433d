using System;
using UnityEngine;

public static class TelladorExtensions
{
    /// <summary>
    /// Milliseconds are padded to three digits, so 5 ms shows as "005" and 123 ms as "123".
    /// </summary>
    public static string ToRaceTimeString(this TimeSpan timeSpan)
    {
        return string.Format("{0:D2}:{1:D2}:{2:D3}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
    }

}
