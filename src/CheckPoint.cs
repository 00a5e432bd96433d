/*
 * Reports to CheckPointsController when a collider tagged "Car" enters this trigger, passing
 * whether this is the final checkpoint.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    public bool FinalCheckPoint;
    public CheckPointsController CheckPointsController;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Car")
        {
            CheckPointsController.RegisterCheckPoint(FinalCheckPoint);
        }
    }
}
