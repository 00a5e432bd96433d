/*
 * Plays one scripted session against the game scene and prints what it shows. Main loads the Game
 * level, builds the scene and clicks the Bugatti gaze button. It then rebuilds the scene, as a
 * host must after any LoadLevel. From there it steps through the countdown, the checkpoints,
 * car-point collection and the gaze buttons, ending with the return to the menu. ShowCar reads the
 * static scene, so it reports the latest build.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part: loads the game scene, builds it as the scene file would and plays one session
/// frame by frame, delivering what the player does and printing what the player sees and what is
/// saved.
/// </summary>
public static class Program
{
    private static GameScene scene;

    public static void Main()
    {
        // LoadLevel destroys every object present, so it has to come before Build, not after.
        Application.LoadLevel("Game");
        scene = GameScene.Build();
        // Play(1) runs 50 frames of 0.02 s; the first calls Start on each active, enabled script,
        // which is when VrGazingInputButton registers its click listener.
        EngineLoop.Play(1);
        ShowCar();

        Console.WriteLine("Gaze click on the Bugatti button");
        GameScene.Click(scene.Menu.SelectBugattiButton);
        Console.WriteLine("Scene loaded: {0}; saved car {1}, car chosen {2}", Application.loadedLevelName, PlayerInfoPrefs.CurrentCar, PlayerInfoPrefs.WasCarChoosen);
        scene = GameScene.Build();
        // One frame so the rebuilt scene's scripts run Start.
        EngineLoop.Step(0.02f);
        ShowCar();
        var car = scene.CurrentCar;
        var controller = car.GetComponent<RCCCarControllerV2>();

        var countdown = scene.Timer.StartCountDownText;
        var shown = countdown.text;
        while (countdown.enabled)
        {
            EngineLoop.Step(0.02f);
            // Prints only when the countdown text changes, and not on the frame that disabled it.
            if (countdown.text == shown || !countdown.enabled) continue;
            shown = countdown.text;
            Console.WriteLine("{0,6:F2} s  {1,-6} engine torque {2}", Time.time, shown, controller.engineTorque);
        }
        Console.WriteLine("Countdown text off; race time on screen: {0}", scene.Timer.TimeOnScreen.activeSelf);

        // Nothing moves the car by itself, so speed is set here and the car is placed onto each
        // checkpoint.
        controller.speed = 120;
        Console.WriteLine("Driving at {0} km/h", controller.speed);
        foreach (var checkPoint in scene.CheckPoints)
        {
            // At 120 km/h, 7.5 s covers 120 / 3.6 × 7.5 = 250 m, the spacing between checkpoints.
            EngineLoop.Play(7.5f);
            car.transform.position = checkPoint.transform.position;
            scene.Enter(checkPoint);
            var timer = scene.Timer;
            Console.WriteLine("{0} reached: race time {1}:{2}:{3}, distance {4:F0} m", checkPoint.name,
                timer.MinutesOnScreen.text, timer.SecondsOnScreen.text, timer.MiliSecondsOnScreen.text,
                scene.GameController.distanceCounter.distance);
        }
        EngineLoop.Step(0.02f);
        // FindObjectOfType skips objects inactive in the hierarchy, so map cameras under
        // switched-off cars are passed over.
        Console.WriteLine("Map camera over the car at {0}", UnityEngine.Object.FindObjectOfType<FollowCar>().transform.position);
        var game = scene.GameController;
        Console.WriteLine("Finish: race saved as played {0}; racing UI {1}, car camera {2}, sky camera {3}; race time {4}",
            PlayerInfoPrefs.WasGamePlayed, game.RacingUI.activeSelf, game.CarCamera.gameObject.activeSelf,
            game.Tracks.Single(track => track.gameObject.activeSelf).TrackSkyCamera.activeSelf, scene.Timer.GetTime().ToRaceTimeString());

        controller.speed = 0;
        foreach (var point in scene.CarPoints)
        {
            scene.Enter(point);
            // point == null turns true once the trigger has been destroyed, since destroyed
            // objects compare equal to null.
            Console.WriteLine("{0} entered: {1} shown, collected window {2}, sound '{3}', removed {4}", point.name,
                game.CarPointsCollected.text, game.CarPointCollectedWindow.activeSelf, scene.Audio.AudioScource.clip, point == null);
            // Stops at the first point that shows the unlock window, before more frames pass;
            // otherwise waits 2.5 s before the next point.
            if (game.NewCarUnlockedWindow.activeSelf) break;
            EngineLoop.Play(2.5f);
            Console.WriteLine("  2.5 s later: collected window {0}", game.CarPointCollectedWindow.activeSelf);
        }
        Console.WriteLine("Car unlocked: window shows {0}, time scale {1}, volume {2}, sound plays through: {3}",
            game.NewCarUnlockedImage.sprite, Time.timeScale, AudioListener.volume, scene.Audio.AudioScource.ignoreListenerVolume);
        Console.WriteLine("Closing the unlock window");
        // SendMessage runs the named method, private ones included, on every script of the game
        // controller object, and does nothing if that object is inactive.
        game.gameObject.SendMessage("HideUnlockedCarWindowIfCarWasUnlocked");
        EngineLoop.Play(2.5f);
        Console.WriteLine("Time scale {0}, volume {1}, collected window {2}", Time.timeScale, AudioListener.volume, game.CarPointCollectedWindow.activeSelf);

        GameScene.Click(scene.Sound.soundOnButton);
        Console.WriteLine("Sound button: volume {0}, sound-off button shown {1}", AudioListener.volume, scene.Sound.soundOffButton.gameObject.activeSelf);
        GameScene.Click(scene.Quality.highButton);
        Console.WriteLine("High quality button: quality level {0}", QualitySettings.GetQualityLevel());
        GameScene.Click(scene.Motorbike.StartStopButton);
        // One frame so the scripts' Update runs after the click.
        EngineLoop.Step(0.02f);
        Console.WriteLine("Motorbike button: label {0}, bike accelerating {1}", scene.Motorbike.StartStopButton.buttonText.text, scene.Motorbike.bikeControl.isAcceling);

        EngineLoop.Play(1);
        game.gameObject.SendMessage("LoadMenu");
        Console.WriteLine("Menu: loading image '{0}', see ranks {1}, play time saved {2}, points saved {3}; scene loaded: {4}",
            game.LoadingImage.sprite, PlayerInfoPrefs.SeeRanks, GamePrefs.GetTimeSpanFromPrefs("PlayTimeKey"),
            PlayerInfoPrefs.CarPointsCollected, Application.loadedLevelName);
    }

    private static void ShowCar()
    {
        // CurrentCar and the track lookup throw unless exactly one of each is active; displays
        // print by name through ToString.
        var car = scene.CurrentCar;
        Console.WriteLine("Car switched on: {0} (engine torque {1}); track {2}; menu displays shown: {3}", car.carType,
            car.GetComponent<RCCCarControllerV2>().engineTorque, scene.GameController.Tracks.Single(track => track.gameObject.activeSelf).name,
            string.Join(", ", scene.Displays.Where(GameScene.Shown)));
    }
}
