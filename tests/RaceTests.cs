/*
 * Runs the race in the built scene. The start uses the saved car and track and holds the engine. A
 * countdown shown one second at a time then releases the engine and starts the race clock.
 * Checkpoints turn on one after another until the last one ends the race, and distance grows from
 * the car's speed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
    [Fact]
    public void SceneStartUsesTheSavedCarAndTrackAndHoldsTheEngine()
    {
        PlayerInfoPrefs.CurrentCar = CarType.Kenigsegg.ToString();
        PlayerInfoPrefs.CurrentTrack = TrackInfo.TrackType.Track03.ToString();
        var scene = Start();

        var game = scene.GameController;
        Assert.Equal(CarType.Kenigsegg, scene.CurrentCar.carType);
        // Only the saved track stays active; all others are switched off.
        Assert.Equal(new[] { "Track03" }, game.Tracks.Where(track => track.gameObject.activeSelf).Select(track => track.name));
        var carController = scene.CurrentCar.GetComponent<RCCCarControllerV2>();
        // Zero torque holds the car still until the countdown ends.
        Assert.Equal(0, carController.engineTorque);
        Assert.Same(carController, game.distanceCounter.carController);
        Assert.Same(scene.CurrentCar.transform, game.CarCamera.playerCar);
    }

    [Fact]
    public void CountdownShowsEachSecondThenStartsTheRaceAndItsTime()
    {
        var scene = Start();
        var text = scene.Timer.StartCountDownText;
        var shown = new List<string>();
        var times = new List<float>();
        while (text.text != "START!")
        {
            EngineLoop.Step(0.02f);
            // Records each new non-empty text with its time, so frames repeating the same text
            // count once.
            if (text.text != "" && text.text != shown.LastOrDefault())
            {
                shown.Add(text.text);
                times.Add(Time.time);
            }
        }
        Assert.Equal(new[] { "3", "2", "1", "START!" }, shown);
        Assert.All(times.Zip(times.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, 0.99f, 1.01f));
        // The engine gets its torque back at "START!".
        Assert.Equal(1500, scene.CurrentCar.GetComponent<RCCCarControllerV2>().engineTorque);
        Assert.True(text.enabled);
        Assert.False(scene.Timer.TimeOnScreen.activeSelf);

        // "START!" stays on for about a second before the race time appears.
        EngineLoop.Play(1);
        Assert.False(text.enabled);
        Assert.True(scene.Timer.TimeOnScreen.activeSelf);
        EngineLoop.Play(61.5f);
        Assert.Equal("01", scene.Timer.MinutesOnScreen.text);
        // 61.5 s of play reads as 01 and 01: one minute and one second.
        Assert.Equal("01", scene.Timer.SecondsOnScreen.text);
    }

    [Fact]
    public void GetTimeReturnsTheRaceTimeOnScreen()
    {
        var scene = Start();
        PlayCountdown(scene);
        EngineLoop.Play(12.05f);

        var time = scene.Timer.GetTime();
        Assert.InRange(time.TotalSeconds, 12, 12.1);
        Assert.Equal(scene.Timer.SecondsOnScreen.text, time.Seconds.ToString("D2"));
        Assert.Equal(scene.Timer.MiliSecondsOnScreen.text, time.Milliseconds.ToString("D3"));
    }

    [Fact]
    public void CheckpointsAreTakenInTurnAndTheFinalOneEndsTheRace()
    {
        var scene = Start();
        PlayCountdown(scene);
        Func<IEnumerable<int>> on = () => Enumerable.Range(0, 4).Where(i => scene.CheckPoints[i].gameObject.activeSelf);
        Assert.Equal(new[] { 0 }, on());

        // A collider on the motorbike rather than the car does not take the checkpoint.
        scene.CheckPoints[0].gameObject.SendMessage("OnTriggerEnter", scene.Motorbike.bikeControl.gameObject.AddComponent<Collider>());
        Assert.Equal(new[] { 0 }, on());
        for (var i = 0; i < 3; i++)
        {
            scene.Enter(scene.CheckPoints[i]);
            // Taking checkpoint i leaves only checkpoint i + 1 on.
            Assert.Equal(new[] { i + 1 }, on());
        }
        Assert.False(PlayerInfoPrefs.WasGamePlayed);
        scene.Enter(scene.CheckPoints[3]);

        var game = scene.GameController;
        Assert.True(PlayerInfoPrefs.WasGamePlayed);
        Assert.False(game.RacingUI.activeSelf);
        Assert.False(game.CarCamera.gameObject.activeSelf);
        // After the final checkpoint, only the first track's sky camera is on.
        Assert.Equal(new[] { true, false, false, false, false }, game.Tracks.Select(track => track.TrackSkyCamera.activeSelf));
    }

    [Fact]
    public void DistanceAddsUpFromTheCarsSpeed()
    {
        var scene = Start();
        scene.CurrentCar.GetComponent<RCCCarControllerV2>().speed = 100;
        EngineLoop.Play(10);
        // A speed of 100 for 10 s gives about 278, which matches speed read as km/h: 100 / 3.6 ×
        // 10 ≈ 277.8.
        Assert.InRange(scene.GameController.distanceCounter.distance, 277.5f, 278.5f);
    }
}
