/*
 * Checks small scene scripts one at a time: a button's own sound on click, and a pedal image that
 * swaps sprite with the pedal input. It also checks camera helpers that follow the car, point an
 * arrow and ease a highlight towards a target. Last, the static Game lookups must find the new
 * controllers after each scene load.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneScriptTests : SceneTest
{
    [Fact]
    public void ButtonSoundPlaysOnAClick()
    {
        var button = Start().Quality.lowButton;
        Assert.False(button.GetComponent<AudioSource>().isPlaying);
        GameScene.Click(button);
        Assert.True(button.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ChangeImageOnClickSwapsTheSpriteWhileThePedalIsPressed()
    {
        var pedal = new GameObject("Gas pedal");
        var change = pedal.AddComponent<ChangeImageOnClick>();
        change.Rccngui = pedal.AddComponent<RCCUIController>();
        change.Image = pedal.AddComponent<Image>();
        change.Normal = new Sprite();
        change.SpriteWhenClicked = new Sprite();

        // Input 0.5 shows the clicked sprite and 0.1 the normal one, so the switch point lies
        // between them.
        change.Rccngui.input = 0.5f;
        EngineLoop.Step(0.02f);
        Assert.Same(change.SpriteWhenClicked, change.Image.sprite);
        change.Rccngui.input = 0.1f;
        EngineLoop.Step(0.02f);
        Assert.Same(change.Normal, change.Image.sprite);
    }

    [Fact]
    public void CameraScriptsFollowTurnTowardsAndEaseToTheirTargets()
    {
        var scene = Start();
        var car = scene.CurrentCar.transform;
        car.position = new Vector3(1000, 0, 1000);
        // Two frames let the following scripts catch up with the moved car.
        EngineLoop.Step(0.02f);
        EngineLoop.Step(0.02f);

        Assert.Equal(new Vector3(1000, 100, 1000), UnityEngine.Object.FindObjectOfType<FollowCar>().transform.position);
        var arrow = UnityEngine.Object.FindObjectOfType<PointAtObject>().transform;
        Assert.Equal(new Vector3(1000, 3, 1000), arrow.position);
        // The arrow faces along -x (yaw -90) and tilts by asin(3 / √(1000² + 9)), about 0.17°, as
        // it would for a point 1000 units away and 3 lower.
        var expected = Quaternion.Euler((float)(Math.Asin(3 / Math.Sqrt(1000 * 1000 + 9)) * 180 / Math.PI), -90, 0);
        Assert.Equal(expected.y, arrow.rotation.y, 4);
        Assert.Equal(expected.x, arrow.rotation.x, 4);

        var highlight = UnityEngine.Object.FindObjectOfType<SmoothMovement>();
        highlight.transform.position = new Vector3(0, -20, 0);
        highlight.target.localScale = new Vector3(2, 2, 2);
        highlight.target.rotation = Quaternion.Euler(0, 0, 90);
        highlight.rotate = true;
        EngineLoop.Step(0.1f);
        // In 0.1 s the highlight rises from -20 to -14 and its x scale goes from 1 to 1.5, while
        // its z scale stays at 1.
        Assert.Equal(-14, highlight.transform.position.y, 3);
        Assert.Equal(1.5f, highlight.transform.localScale.x, 3);
        Assert.Equal(1, highlight.transform.localScale.z);
        // Rotation eases 10% of the way per 0.1 s step, so it goes from 0 to 9 of 90 degrees.
        Assert.Equal(9, highlight.transform.eulerAngles.z, 2);
        highlight.target.rotation = Quaternion.Euler(0, 0, 270);
        EngineLoop.Step(0.1f);
        // Toward 270, which is -90, it moves from 9 by 10% of -99 to -0.9, taking the shorter way
        // round.
        Assert.Equal(-0.9f, Mathf.DeltaAngle(0, highlight.transform.eulerAngles.z), 2);
        EngineLoop.Play(5);
        // After 5 s the position matches the target exactly.
        Assert.Equal(highlight.target.position, highlight.transform.position);
    }

    [Fact]
    public void GameFindsTheSceneControllersAgainAfterALoad()
    {
        var first = Start();
        // Game's lookups return the current scene's controllers and pick up the new ones after a
        // reload.
        Assert.Same(first.GameController, Game.GameController);
        Assert.Same(first.Audio, Game.AudioController);

        Application.LoadLevel("Game");
        var second = Start();
        Assert.Same(second.GameController, Game.GameController);
        Assert.Same(second.Audio, Game.AudioController);
    }
}
