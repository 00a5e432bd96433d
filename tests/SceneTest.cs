using System;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine anew with the game scene loaded, as the engine starts a game.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        EngineLoop.Reset();
        Application.LoadLevel("Game");
    }

    /// <summary>Builds the game scene and plays its first frame.</summary>
    protected static GameScene Start()
    {
        var scene = GameScene.Build();
        EngineLoop.Step(0.02f);
        return scene;
    }

    /// <summary>Plays frames until the countdown text goes off.</summary>
    protected static void PlayCountdown(GameScene scene)
    {
        for (var frame = 0; scene.Timer.StartCountDownText.enabled; frame++)
        {
            Assert.True(frame < 1000, "the countdown does not end");
            EngineLoop.Step(0.02f);
        }
    }
}
