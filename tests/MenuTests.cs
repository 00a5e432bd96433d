/*
 * Clicks the menu's gaze buttons and checks what each one does. A car button saves the car and
 * reloads the scene with it and its display. The sound buttons set the listener volume and swap
 * with each other, the quality buttons set the quality level, and the motorbike button toggles
 * acceleration and its label. A frame is stepped wherever a change only shows on the next frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void AGazeClickOnACarSavesItAndReloadsTheSceneWithIt()
    {
        // Pairs each saved car name with a function that picks its button from a menu, so one loop
        // covers all five cars.
        var buttons = new (string Car, System.Func<MenuVRController, VrGazingInputButton> Button)[]
        {
            ("Bugatti", menu => menu.SelectBugattiButton), ("LVeneno", menu => menu.SelectVenenoButton),
            ("Kenigsegg", menu => menu.SelectKoenigseggButton), ("LGallardo", menu => menu.SelectGallardoButton),
            ("Audi", menu => menu.SelectAudiButton)
        };
        var scene = Start();
        foreach (var choice in buttons)
        {
            // Cleared before each click, so the test shows that the click itself sets it.
            PlayerInfoPrefs.WasCarChoosen = false;
            // Taken before the click, because the click reloads the scene and the controller is
            // gone afterwards.
            var cars = scene.GameController.Cars;
            GameScene.Click(choice.Button(scene.Menu));

            Assert.All(cars, car => Assert.False(car.gameObject.activeSelf));
            Assert.Equal(choice.Car, PlayerInfoPrefs.CurrentCar);
            Assert.True(PlayerInfoPrefs.WasCarChoosen);
            Assert.Equal("Game", Application.loadedLevelName);
            Assert.True(scene.GameController == null);

            scene = Start();
            Assert.Equal(choice.Car, scene.CurrentCar.carType.ToString());
            // Only the display named after the chosen car plus " display" is on after the reload.
            Assert.Equal(new[] { choice.Car + " display" }, scene.Displays.Where(GameScene.Shown).Select(display => display.name));
        }

        // A display follows its car off and on again.
        var current = scene.CurrentCar.gameObject;
        // A frame must pass before the display follows its car.
        current.SetActive(false);
        EngineLoop.Step(0.02f);
        Assert.DoesNotContain(scene.Displays, GameScene.Shown);
        current.SetActive(true);
        EngineLoop.Step(0.02f);
        Assert.Single(scene.Displays, GameScene.Shown);
    }

    [Fact]
    public void SoundButtonsSwitchTheVolumeAndEachOther()
    {
        var sound = Start().Sound;
        GameScene.Click(sound.soundOnButton);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(sound.soundOnButton.gameObject.activeSelf);
        Assert.True(sound.soundOffButton.gameObject.activeSelf);

        // A frame passes before the second click.
        EngineLoop.Step(0.02f);
        GameScene.Click(sound.soundOffButton);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(sound.soundOnButton.gameObject.activeSelf);
        Assert.False(sound.soundOffButton.gameObject.activeSelf);
    }

    [Fact]
    public void QualityButtonsSetTheQualityLevel()
    {
        var quality = Start().Quality;
        GameScene.Click(quality.highButton);
        // High, medium and low map to quality levels 2, 1 and 0.
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        GameScene.Click(quality.mediumButton);
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        GameScene.Click(quality.lowButton);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void TheMotorbikeButtonTogglesAccelerationAndItsLabel()
    {
        var motorbike = Start().Motorbike;
        // The label starts as "Start", but after switching off it reads "START" in upper case.
        Assert.Equal("Start", motorbike.StartStopButton.buttonText.text);
        Assert.False(motorbike.bikeControl.isAcceling);

        GameScene.Click(motorbike.StartStopButton);
        EngineLoop.Step(0.02f);
        Assert.Equal("STOP", motorbike.StartStopButton.buttonText.text);
        Assert.True(motorbike.bikeControl.isAcceling);

        GameScene.Click(motorbike.StartStopButton);
        EngineLoop.Step(0.02f);
        Assert.Equal("START", motorbike.StartStopButton.buttonText.text);
        Assert.False(motorbike.bikeControl.isAcceling);
    }
}
