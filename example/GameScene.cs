/*
 * Builds the game scene's object tree in code and keeps handles to the scripts a host drives.
 * Build creates every object through Child and Add, wires the inspector fields, writes private
 * serialized fields by reflection through Set, and returns the handles; Click, Enter, Shown and
 * CurrentCar then act on that tree. Scripts on objects built inactive, such as the checkpoints,
 * get no Start while inactive, and SendMessage skips them. Build must follow any LoadLevel, since
 * loading destroys every object.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene built in code as the scene file would build it: its objects, their components
/// and the inspector wiring that the scripts read. Sprites and clips are blank placeholders.
/// </summary>
public class GameScene
{
    public GameController GameController;
    public TimerController Timer;
    public CheckPoint[] CheckPoints;
    public CarPointTrigger[] CarPoints;
    public AudioController Audio;
    public MenuVRController Menu;
    public MenuDisplayController[] Displays;
    public VRSoundController Sound;
    public VrQualityInput Quality;
    public MotorbikeControlMenu Motorbike;

    /// <summary>The car that GameController switched on.</summary>
    public CarMenuInfo CurrentCar
    {
        // Single throws unless exactly one car object is active, so this fails both before a car
        // is switched on and if two are on.
        get { return GameController.Cars.Single(car => car.gameObject.activeSelf); }
    }

    /// <summary>The gaze pointer clicks the Button on the gazed object.</summary>
    public static void Click(Component gazed)
    {
        // GetComponent gives null when the object has no Button, which throws here. Only listeners
        // added so far run; a VrGazingInputButton adds its own in Start, so a click before the
        // frame that starts it reaches none of its handlers.
        gazed.GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>Whether the display's car model is switched on.</summary>
    public static bool Shown(MenuDisplayController display)
    {
        // Enumerating a transform walks the objects whose parent it is; Single expects exactly the
        // one model child that Build gives each display, and throws if more are added.
        return display.transform.Cast<Transform>().Single().gameObject.activeSelf;
    }

    /// <summary>The current car drives into the trigger.</summary>
    public void Enter(Component trigger)
    {
        // SendMessage returns at once when the trigger's object is inactive in the hierarchy;
        // otherwise OnTriggerEnter runs on every script there with the current car's Collider,
        // added to each car in Build.
        trigger.gameObject.SendMessage("OnTriggerEnter", CurrentCar.GetComponent<Collider>());
    }

    public static GameScene Build()
    {
        var scene = new GameScene();
        var game = scene.GameController = Add<GameController>("Game controller");
        game.GamePlayTimer = game.gameObject.AddComponent<GamePlayTimer>();
        game.distanceCounter = game.gameObject.AddComponent<DistanceCounter>();
        game.CarCamera = Add<RCCCarCamera>("Car camera");

        scene.Audio = Add<AudioController>("Audio controller");
        scene.Audio.AudioScource = scene.Audio.gameObject.AddComponent<AudioSource>();
        Set(scene.Audio, "CarPointCollectedSound", new AudioClip { name = "car point collected" });
        Set(scene.Audio, "CarUnlockedSound", new AudioClip { name = "car unlocked" });

        game.RacingUI = new GameObject("Racing UI");
        // One TimerController serves both handles, so scene.Timer and game.TimerController are the
        // same component on the racing UI object.
        var timer = scene.Timer = game.TimerController = game.RacingUI.AddComponent<TimerController>();
        timer.StartCountDownText = Add<Text>("Countdown", game.RacingUI);
        // Race time starts inactive, so its minute, second and millisecond Texts are inactive in
        // the hierarchy until it is switched on.
        timer.TimeOnScreen = Child("Race time", game.RacingUI, false);
        timer.MinutesOnScreen = Add<Text>("Minutes", timer.TimeOnScreen);
        timer.SecondsOnScreen = Add<Text>("Seconds", timer.TimeOnScreen);
        timer.MiliSecondsOnScreen = Add<Text>("Milliseconds", timer.TimeOnScreen);

        var checkPoints = Add<CheckPointsController>("Checkpoints");
        // Four checkpoints 250 units apart along z, at 250, 500, 750 and 1000; only number 4 is
        // marked final, and every one starts inactive.
        scene.CheckPoints = checkPoints.CheckPoints = Enumerable.Range(1, 4).Select(i =>
        {
            var checkPoint = Child("Checkpoint " + i, checkPoints.gameObject, false).AddComponent<CheckPoint>();
            checkPoint.transform.position = new Vector3(0, 0, 250 * i);
            checkPoint.CheckPointsController = checkPoints;
            checkPoint.FinalCheckPoint = i == 4;
            return checkPoint;
        }).ToArray();

        // Five cars, each with its chase map camera and an arrow above it that points at the finish.
        var pointsToUnlock = new[] { 0, 3, 6, 10, 15 };
        // Car i needs pointsToUnlock[i] car points and gets engine torque 1500 + 250 × i, so car 0
        // needs 0 points with 1500 torque and car 4 needs 15 with 2500.
        game.Cars = Enumerable.Range(0, 5).Select(i =>
        {
            var car = Add<CarMenuInfo>(((CarType)i).ToString());
            car.carType = (CarType)i;
            car.carPointToUnlock = pointsToUnlock[i];
            car.CarImage = new Sprite { name = car.carType + " image" };
            car.tag = "Car";
            car.gameObject.AddComponent<Collider>();
            car.gameObject.AddComponent<RCCCarControllerV2>().engineTorque = 1500 + 250 * i;
            Add<FollowCar>("Map camera", car.gameObject).Car = car.transform;
            var arrow = Add<PointAtObject>("Arrow", car.gameObject);
            arrow.target = scene.CheckPoints.Last().transform;
            arrow.CarPossition = car.transform;
            return car;
        }).ToArray();

        // The TrackType given to each track is its index in AvailableTracks, so the two orders
        // have to agree. Each sky camera starts inactive.
        game.Tracks = PlayerInfoPrefs.AvailableTracks.Select((name, i) =>
        {
            var track = Add<TrackInGameInfo>(name);
            track.trackType = (TrackInfo.TrackType)i;
            track.RaceStartingPosition = Child("Start", track.gameObject).transform;
            track.TrackSkyCamera = Child("Sky camera", track.gameObject, false);
            return track;
        }).ToArray();

        // Fifteen car points numbered 1 to 15, matching the largest unlock count; each number goes
        // into a private field through Set.
        scene.CarPoints = Enumerable.Range(1, 15).Select(i =>
        {
            var point = Add<CarPointTrigger>("Car point " + i);
            Set(point, "_carPointNumber", i);
            return point;
        }).ToArray();
        game.CarPointsCollectionController = Add<CarPartsCollectionController>("Car points collection").gameObject;

        game.CarPointsCollected = Add<Text>("Car points");
        game.CarPointCollectedWindow = Child("Car point collected window", null, false);
        game.AllCarPointsCollectedWindow = Child("All car points collected window", null, false);
        game.NewCarUnlockedWindow = Child("New car unlocked window", null, false);
        game.NewCarUnlockedImage = Add<Image>("Unlocked car image", game.NewCarUnlockedWindow);
        game.ExitWindowController = Child("Exit window", null, false).AddComponent<Assets.ExitWindowController>();
        game.LoadingWindow = Child("Loading window", null, false);
        game.LoadingImage = Add<Image>("Loading image", game.LoadingWindow);
        game.LoadingImageOnFreePlay = new Sprite { name = "free play loading" };
        game.LoadingImageOnRacingRace = new Sprite { name = "race loading" };

        // The VR car choice: a gaze button and a display per car, and a highlight that eases to the
        // first button.
        var menu = scene.Menu = Add<MenuVRController>("VR choose car menu");
        game.VRChooseCarMenu = menu.gameObject;
        // The menu's car fields and button fields take cars and buttons by index, so index 0 fills
        // the Audi fields and index 4 the Bugatti ones, whatever CarType each car carries.
        var cars = game.Cars.Select(car => car.gameObject).ToArray();
        menu.Audi = cars[0];
        menu.Gallardo = cars[1];
        menu.Koenigsegg = cars[2];
        menu.Veneno = cars[3];
        menu.Bugatti = cars[4];
        var buttons = cars.Select(car => GazeButton("Select " + car.name, menu.gameObject)).ToArray();
        scene.Displays = cars.Select(car =>
        {
            var display = Add<MenuDisplayController>(car.name + " display", menu.gameObject);
            display.correspondingCar = car;
            // Each display gets exactly one child, the model whose activeSelf Shown reads.
            Child(car.name + " model", display.gameObject);
            return display;
        }).ToArray();
        menu.SelectAudiButton = buttons[0];
        menu.SelectGallardoButton = buttons[1];
        menu.SelectKoenigseggButton = buttons[2];
        menu.SelectVenenoButton = buttons[3];
        menu.SelectBugattiButton = buttons[4];
        var highlight = Add<SmoothMovement>("Highlight", menu.gameObject);
        // Starts 20 units below the buttons, which sit at the origin, with the first button as its
        // target.
        highlight.transform.position = new Vector3(0, -20, 0);
        highlight.target = buttons[0].transform;
        highlight.scale = true;

        scene.Sound = Add<VRSoundController>("Sound");
        scene.Sound.soundOnButton = GazeButton("Sound on", scene.Sound.gameObject);
        scene.Sound.soundOffButton = GazeButton("Sound off", scene.Sound.gameObject);
        // Hidden from the start, so its VrGazingInputButton gets no Start, and registers no click
        // listener, until it is shown.
        scene.Sound.soundOffButton.gameObject.SetActive(false);

        scene.Quality = Add<VrQualityInput>("Quality");
        scene.Quality.lowButton = GazeButton("Low", scene.Quality.gameObject);
        scene.Quality.mediumButton = GazeButton("Medium", scene.Quality.gameObject);
        scene.Quality.highButton = GazeButton("High", scene.Quality.gameObject);

        scene.Motorbike = Add<MotorbikeControlMenu>("Motorbike menu");
        scene.Motorbike.bikeControl = Add<BikeControl>("Motorbike");
        scene.Motorbike.StartStopButton = GazeButton("Start stop", scene.Motorbike.gameObject);
        scene.Motorbike.StartStopButton.buttonText = Add<Text>("Label", scene.Motorbike.StartStopButton.gameObject);
        return scene;
    }

    /// <summary>
    /// Each gaze button carries the Button that Click invokes and VrGazingInputButton listens to,
    /// plus an AudioSource with a clip and a ButtonSound.
    /// </summary>
    private static VrGazingInputButton GazeButton(string name, GameObject parent)
    {
        var button = Add<VrGazingInputButton>(name, parent);
        button.gameObject.AddComponent<Button>();
        button.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
        button.gameObject.AddComponent<ButtonSound>();
        return button;
    }

    private static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Child(name, parent).AddComponent<T>();
    }

    private static GameObject Child(string name, GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name);
        if (parent != null) gameObject.transform.parent = parent.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>Sets a private [SerializeField] field, as the scene file does.</summary>
    private static void Set(object script, string field, object value)
    {
        // GetField looks only at non-public instance fields of the script's runtime type, so a
        // private field declared in a base class is not found and the call throws.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
