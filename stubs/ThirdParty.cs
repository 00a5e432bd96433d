// Stand-ins for the third-party car, camera and bike scripts: plain components with the members
// the game's scripts use. They drive, steer and film nothing; the host sets their values.
using UnityEngine;

/// <summary>The car's physics controller; speed is in km/h.</summary>
public class RCCCarControllerV2 : MonoBehaviour
{
    public float speed;
    public float engineTorque;
}

/// <summary>An on-screen pedal or button; input runs from 0 (released) to 1 (pressed).</summary>
public class RCCUIController : MonoBehaviour
{
    public float input;
}

/// <summary>The chase camera and the car it follows.</summary>
public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
}

public class BikeControl : MonoBehaviour
{
    public bool isAcceling;
}
