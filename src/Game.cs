/*
 * Gives static access to the scene's AudioController and GameController. Each is found with
 * FindObjectOfType on first access and then cached. A cached object that has been destroyed
 * compares equal to null under Unity's == operator, so the next access searches again. If no such
 * object exists, the getter returns null.
 */
using System;
using UnityEngine;

public static class Game
{
    private static AudioController audioController;

    public static AudioController AudioController
    {
        get
        {
            if (audioController == null)
            {
                audioController = UnityEngine.Object.FindObjectOfType<AudioController>();
            }
            return audioController;
        }
        private set { audioController = value; }
    }
    private static GameController gameController;

    public static GameController GameController
    {
        get
        {
            if (gameController==null)
            {
                gameController = UnityEngine.Object.FindObjectOfType<GameController>();
            }
            return gameController;
        }
        private set { gameController = value; }
    }


}
