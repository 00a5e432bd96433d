/*
 * Adds up the distance travelled each frame from the car controller's speed.
 */
using UnityEngine;

public class DistanceCounter : MonoBehaviour
{
    public float distance;
    public RCCCarControllerV2 carController;

    void Update()
    {
        // A speed of 100 held for one second adds about 27.8.
        distance += carController.speed*0.278f*Time.deltaTime; 
    }
}
