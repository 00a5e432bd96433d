/*
 * Each frame, keeps this object at height 100 directly above Car's x and z.
 */
using UnityEngine;

public class FollowCar : MonoBehaviour {

    public Transform Car;
    
void Update() {
transform.position = new Vector3(Car.position.x, 100, Car.position.z);
}
}
