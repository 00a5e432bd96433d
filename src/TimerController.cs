/*
 * Runs the start countdown and the race clock. Start calls CountDown every second after one
 * second. It shows 3, 2 and 1, then "START!" while calling GameController.RaceStarted. On the next
 * tick it hides the text, starts the clock and cancels itself. While CountingRaceTime is true,
 * Update measures time since the clock started. DisplayTime shows it and caches the parts for
 * GetTime.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TimerController : MonoBehaviour
{
    public Text StartCountDownText;
    public Text MinutesOnScreen;
    public Text SecondsOnScreen;
    public Text MiliSecondsOnScreen;
    public GameObject TimeOnScreen;
    private int _countDownNumber = 3;
    private TimeSpan _currentRaceTime;
    private float _raceTimeMinutes;
    private float _raceTimeSeconds;
    private float _raceTimeMiliseconds;
    private TimeSpan startTime;
    public TimeSpan ellapsedTime;
    public bool CountingRaceTime;

    // Use this for initialization
    void Start()
    {
        // InvokeRepeating uses scaled time, so a timeScale of 0 holds the countdown.
        InvokeRepeating("CountDown", 1, 1);
    }

    void Update()
    {
        if (CountingRaceTime)
        {
            // Time.time is scaled time, so pausing timeScale also freezes the race clock.
            var now = TimeSpan.FromSeconds(Time.time);
            ellapsedTime = now - startTime;
            DisplayTime(ellapsedTime);
        }
    }

    public void CountDown()
    {
        // Ticks go 3→2, 2→1, 1→0, then 0→-1. On that tick "0" is overwritten with START! in the
        // same call, so it is never seen. The next tick goes to -2 and hides the text.
        StartCountDownText.text = _countDownNumber.ToString();
        _countDownNumber--;
        if (_countDownNumber == -1)
        {
            StartCountDownText.text = "START!";
            Game.GameController.RaceStarted();
        }
        if (_countDownNumber == -2)
        {
            StartCountDownText.enabled = false;
            StartCountingRaceTime();
            CancelInvoke("CountDown");
        }
    }

    public TimeSpan GetTime()
    {
        // Built from the time last shown on screen.
        _currentRaceTime = new TimeSpan(0, 0, (int) _raceTimeMinutes, (int) _raceTimeSeconds, (int) _raceTimeMiliseconds);
        return _currentRaceTime;
    }

    private void StartCountingRaceTime()
    {
        startTime = TimeSpan.FromSeconds(Time.time);
        TimeOnScreen.SetActive(true);
        CountingRaceTime = true;
    }

    void DisplayTime(TimeSpan time)
    {
        // Minutes is the 0–59 part, so 61 minutes shows and is cached as 01.
        _raceTimeMinutes = time.Minutes;
        _raceTimeSeconds = time.Seconds;
        _raceTimeMiliseconds = time.Milliseconds;
        MinutesOnScreen.text = time.Minutes.ToString("D2");
        SecondsOnScreen.text = time.Seconds.ToString("D2");
        // Milliseconds are padded to three digits, so 50 shows as 050.
        MiliSecondsOnScreen.text = time.Milliseconds.ToString("D3");
    }
}
