/*
 * Checks the ways of leaving the game scene: going to the menu or the ranks, restarting, and
 * opening the exit window. Where tested, leaving restores time scale and volume, shows the loading
 * window with an image chosen by game mode, loads the next scene and saves the time played, which
 * adds up over visits.
 */
using System;
using UnityEngine;
using Xunit;

public class LeavingTests : SceneTest
{
    [Fact]
    public void LoadMenuRestoresTimeAndShowsTheFreePlayLoadingImage()
    {
        PlayerInfoPrefs.GameMode = GameMode.FreePlay.ToString();
        PlayerInfoPrefs.SeeRanks = true;
        var game = Start().GameController;
        EngineLoop.Play(3);
        // Pausing and muting first shows that LoadMenu undoes both.
        Time.timeScale = 0;
        AudioListener.volume = 0;
        game.LoadMenu();

        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.False(PlayerInfoPrefs.SeeRanks);
        Assert.Equal("free play loading", game.LoadingImage.sprite.name);
        Assert.True(game.LoadingWindow.activeSelf);
        Assert.Equal("Menu", Application.loadedLevelName);
        // About 3 s were played, and that is the time saved.
        Assert.InRange(GamePrefs.GetTimeSpanFromPrefs("PlayTimeKey").TotalSeconds, 2.9, 3.1);
        Assert.True(game == null);
    }

    [Fact]
    public void LoadRanksSetsSeeRanksAndShowsTheRaceLoadingImage()
    {
        var game = Start().GameController;
        // No game mode is set in this test, and the race loading image is the one shown.
        game.LoadRanks();

        Assert.True(PlayerInfoPrefs.SeeRanks);
        Assert.Equal("race loading", game.LoadingImage.sprite.name);
        Assert.True(game.LoadingWindow.activeSelf);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void RestartsReloadTheGameAndPlayTimeAddsUpAcrossVisits()
    {
        var game = Start().GameController;
        EngineLoop.Play(40);
        game.RestartGame();
        Assert.True(game == null);
        Assert.Equal("Game", Application.loadedLevelName);

        game = Start().GameController;
        EngineLoop.Play(30);
        Time.timeScale = 0;
        AudioListener.volume = 0;
        game.RestartGameInWindow();
        Assert.True(game == null);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        // 40 s from the first visit plus 30 s from the second give the 70 s checked, so each
        // restart adds its visit's time to the saved total.
        Assert.InRange(GamePrefs.GetTimeSpanFromPrefs("PlayTimeKey").TotalSeconds, 69.9, 70.1);
    }

    [Fact]
    public void ShowExitWindowShowsIt()
    {
        var game = Start().GameController;
        Assert.False(game.ExitWindowController.gameObject.activeSelf);
        game.ShowExitWindow();
        Assert.True(game.ExitWindowController.gameObject.activeSelf);
    }
}
