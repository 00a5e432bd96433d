/*
 * Drives car-point pickups through the built game scene. Entering points updates the counter text,
 * shows the pickup window and plays its sound, and saves the part flags. Once enough points are
 * taken, the new-car window pauses and mutes play. A separate test checks that a car collection
 * raises its completion event only once, even when it is rebuilt on a second scene visit that
 * reads flags saved on the first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarPointTests : SceneTest
{
    [Fact]
    public void EnteringAPointCountsShowsPlaysSavesAndRemovesIt()
    {
        var scene = Start();
        var game = scene.GameController;
        // Index 4 is saved as part 5 and named "Car point 5", so saved part numbers run one above
        // the list index.
        var point = scene.CarPoints[4];
        scene.Enter(point);

        Assert.Equal("1/15", game.CarPointsCollected.text);
        Assert.True(game.CarPointCollectedWindow.activeSelf);
        Assert.False(game.NewCarUnlockedWindow.activeSelf);
        Assert.Equal("car point collected", scene.Audio.AudioScource.clip.name);
        Assert.True(scene.Audio.AudioScource.isPlaying);
        Assert.True(PlayerInfoPrefs.GetWasCarPartCollected(5));
        // Unity's overloaded equality makes a destroyed object compare equal to null, so this
        // checks that the point was destroyed.
        Assert.True(point == null);
        // With the next steps, the window is still up after 1.9 s and gone by 2.1 s, so it closes
        // after about 2 s.
        EngineLoop.Play(1.9f);
        Assert.True(game.CarPointCollectedWindow.activeSelf);
        EngineLoop.Play(0.2f);
        Assert.False(game.CarPointCollectedWindow.activeSelf);

        Application.LoadLevel("Game");
        scene = Start();
        // After a reload the per-visit counter starts again at 0, while the saved part flag keeps
        // point 5, and only it, switched off.
        Assert.Equal(0, PlayerInfoPrefs.CarPointsCollected);
        Assert.Equal(new[] { "Car point 5" }, scene.CarPoints.Where(p => !p.gameObject.activeSelf).Select(p => p.name));
    }

    [Fact]
    public void ReachingACarsPointsPausesMutesAndShowsItUntilClosed()
    {
        var scene = Start();
        var game = scene.GameController;
        // The first three points are enough to unlock the LGallardo.
        foreach (var point in scene.CarPoints.Take(3)) scene.Enter(point);

        Assert.True(game.NewCarUnlockedWindow.activeSelf);
        Assert.Equal("LGallardo image", game.NewCarUnlockedImage.sprite.name);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("car unlocked", scene.Audio.AudioScource.clip.name);
        // The unlock sound ignores listener volume, so it is heard while the listener is muted.
        Assert.True(scene.Audio.AudioScource.ignoreListenerVolume);
        // With the time scale at 0, the pickup window's close timer does not run, so the window is
        // still shown after 3 s.
        EngineLoop.Play(3);
        Assert.True(game.CarPointCollectedWindow.activeSelf);

        game.HideUnlockedCarWindowIfCarWasUnlocked();
        Assert.False(game.NewCarUnlockedWindow.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        EngineLoop.Play(2.1f);
        Assert.False(game.CarPointCollectedWindow.activeSelf);
    }

    [Fact]
    public void CarCollectionCompletesOnceAcrossSceneVisits()
    {
        var completed = 0;
        for (var visit = 0; visit < 2; visit++)
        {
            var collection = new GameObject("Audi collection").AddComponent<CarCollectionInfo>();
            collection.ArePartsCompletedList = new System.Collections.Generic.List<bool> { false, false };
            // One counter is shared by both visits' objects, so it counts completions across
            // visits.
            collection.OnCarCollectionCompleted += info => completed++;
            EngineLoop.Step(0.02f);
            collection.RegisterQuestPartCompleted(1);
            // On the first visit, part 1 alone neither completes the collection nor saves "Audi1".
            // On the second visit, "Audi1" is already saved from the first.
            Assert.Equal(visit, completed);
            Assert.Equal(visit == 1, GamePrefs.GetBool("Audi1"));
            collection.RegisterQuestPartCompleted(0);
            // Registering the same part twice, or completing a collection that was already saved,
            // does not raise the event again.
            collection.RegisterQuestPartCompleted(0);
            Assert.Equal(1, completed);
        }
        Assert.True(GamePrefs.GetBool("Audi0") && GamePrefs.GetBool("Audi1"));
    }
}
