/*
 * Runs the race scene. Start sets up the saved car and track, points the distance counter and
 * camera at the car, and holds its engine torque until TimerController's countdown calls
 * RaceStarted. Pickups call AddCarPoint, which shows a brief window. When the new count reaches a
 * car's unlock point, it also pauses time and mutes the listener until
 * HideUnlockedCarWindowIfCarWasUnlocked undoes both. The methods that load a scene save the play
 * time first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class GameController : MonoBehaviour
{

    public GameObject VRChooseCarMenu;
    public GameMode GameMode;
    public CarMenuInfo[] Cars;
    public TrackInGameInfo[] Tracks;
    public Assets.ExitWindowController ExitWindowController;
    private CarMenuInfo CurrentCar;
    private TrackInGameInfo CurrentTrack;
    public RCCCarCamera CarCamera;
    public GameObject SkidMarkController;
    public GameObject SkyCamera;
    public GameObject RacingUI;
    public GameObject CarPointCollectedWindow;
    public GameObject AllCarPointsCollectedWindow;
    public Text CarPointsCollected;
    public GameObject CarPointsCollectionController;
    public GameObject NewCarUnlockedWindow;
    public Image NewCarUnlockedImage;
    public GameObject Jumps;
    public GameObject AdditionalBuildigsInRaceMode;
    public GameObject LoadingWindow;
    public TimerController TimerController;
    public Transform StartPosition;
    public DistanceCounter distanceCounter;
    public Image LoadingImage;
    public Sprite LoadingImageOnFreePlay;
    public Sprite LoadingImageOnRacingRace;
    public GamePlayTimer GamePlayTimer;
    private float holderForCarTorqueValueOfCurrentCar;
    public bool isInDebugMode;

    void Start()
    {
        // The saved car and track are switched on and the others off.
        CurrentCar = Cars.First(car => car.carType.ToString() == PlayerInfoPrefs.CurrentCar);
        // First throws if nothing matches the saved name, so Cars and Tracks must cover every
        // saved value. With nothing saved, the defaults are Audi and Track01.
        CurrentTrack = Tracks.First(track => track.trackType.ToString() == PlayerInfoPrefs.CurrentTrack);
        foreach (var car in Cars)
        {
            car.gameObject.SetActive(car == CurrentCar);
        }
        foreach (var track in Tracks)
        {
            if (track == CurrentTrack) track.Activate();
            else track.Disactivate();
        }
        var carController = CurrentCar.GetComponent<RCCCarControllerV2>();
        // The distance counter and race camera follow whichever car was switched on above.
        distanceCounter.carController = carController;
        CarCamera.playerCar = CurrentCar.transform;
        // The engine is held at 0 torque until RaceStarted gives it back at the end of the countdown.
        holderForCarTorqueValueOfCurrentCar = carController.engineTorque;
        carController.engineTorque = 0;
    }


    public void ShowExitWindow()
    {
        ExitWindowController.ShowExitWindow();
    }

    public void RaceFinished()
    {
        // Saved at once through PlayerInfoPrefs, so the flag outlives this scene.
        PlayerInfoPrefs.WasGamePlayed = true;
        RacingUI.SetActive(false);
        this.CarCamera.gameObject.SetActive(false);
        // The track's own sky camera takes over once the race camera is off.
        CurrentTrack.TrackSkyCamera.SetActive(true);
    }

    public void AddCarPoint()
    {
        PlayerInfoPrefs.CarPointsCollected++;
        // Shows the count against a fixed 15, such as "3/15". Neither Cars nor any saved value
        // sets that 15.
        CarPointsCollected.text = PlayerInfoPrefs.CarPointsCollected + "/" + 15;
        CarPointCollectedWindow.SetActive(true);
        // IsCarUnlocked needs an exact match with a car's carPointToUnlock, so each threshold
        // fires on the pickup that reaches it.
        if (IsCarUnlocked())
        {
            ShowCarUnlockedWindow();
        }
        // Invoke runs on scaled time, so while the unlock window holds timeScale at 0 the
        // two-second hide waits until time resumes.
        Invoke("HideCarPointCollecedWindow", 2f);
    }

    bool IsCarUnlocked()
    {
        return Cars.Any(car => car.carPointToUnlock == PlayerInfoPrefs.CarPointsCollected);
    }

    void ShowCarUnlockedWindow()
    {
        // timeScale 0 freezes scaled time and physics. Volume 0 mutes the other sounds, but
        // AudioController's source ignores listener volume, so the unlock sound still plays.
        Time.timeScale = 0;
        AudioListener.volume = 0;
        Game.AudioController.PlayCarUnlockedSound();
        // Uses the same test as IsCarUnlocked. If two cars share a threshold, the first one in
        // array order is shown.
        var unlockedCar = Cars.First(car => car.carPointToUnlock == PlayerInfoPrefs.CarPointsCollected);
        NewCarUnlockedImage.sprite = unlockedCar.CarImage;
        NewCarUnlockedWindow.SetActive(true);
    }

    /// <summary>
    /// Undoes ShowCarUnlockedWindow by restoring timeScale and volume to 1 and hiding the window.
    /// </summary>
    public void HideUnlockedCarWindowIfCarWasUnlocked()
    {
        Time.timeScale = 1;
        NewCarUnlockedWindow.SetActive(false);
        AudioListener.volume = 1;
    }
    public void HideCarPointCollecedWindow()
    {
        CarPointCollectedWindow.SetActive(false);
    }

    public void LoadRanks()
    {
        // Adds this visit's play time to the saved total before the scene is left.
        GamePlayTimer.RegisterPlayTime();
        // Set true here, while LoadMenu sets it false.
        PlayerInfoPrefs.SeeRanks = true;
        SetProperLoadingImage();
        LoadingWindow.SetActive(true);
        Application.LoadLevel("Menu");
    }

    private void SetProperLoadingImage()
    {
        // Compares the saved string with the enum name. Any other value, including an unset mode,
        // picks the race image.
        if (PlayerInfoPrefs.GameMode == GameMode.FreePlay.ToString())
        {
            LoadingImage.sprite = LoadingImageOnFreePlay;
        }
        else
        {
            LoadingImage.sprite = LoadingImageOnRacingRace;
        }
    }

    public void LoadMenu()
    {
        // Time.timeScale and AudioListener.volume are global and persist across scene loads, so a
        // pause from the unlock window is cleared here.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        PlayerInfoPrefs.SeeRanks = false;
        GamePlayTimer.RegisterPlayTime();
        SetProperLoadingImage();
        LoadingWindow.SetActive(true);
        Application.LoadLevel("Menu");
    }

    public void RaceStarted()
    {
        // Gives back the torque that Start held.
        CurrentCar.GetComponent<RCCCarControllerV2>().engineTorque = holderForCarTorqueValueOfCurrentCar;
    }

    public void RestartGame()
    {
        GamePlayTimer.RegisterPlayTime();

        // Reloads the current scene by name after saving the play time.
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void RestartGameInWindow()
    {
        // Restores time and volume in case the restart comes from the paused unlock window.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        GamePlayTimer.RegisterPlayTime();
        Application.LoadLevel(Application.loadedLevelName);
    }
}
