using UnityEngine;

/// <summary>
/// Sits on each car of the game scene: which car it is, how many car points unlock it and the
/// image shown when it unlocks.
/// </summary>
public class CarMenuInfo : MonoBehaviour
{
    public CarType carType;
    public int carPointToUnlock;
    public Sprite CarImage;
}
