/*
 * Resets the saved car point count to zero when the scene starts, then copies it into
 * carPointsCollected every frame.
 */
using UnityEngine;

public class CarPartsCollectionController : MonoBehaviour {

    public int carPointsCollected;
    private void Start()
    {
        PlayerInfoPrefs.CarPointsCollected = 0;
    }

    private void Update()
    {
        carPointsCollected = PlayerInfoPrefs.CarPointsCollected;
    }
}
