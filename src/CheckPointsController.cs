/*
 * Shows one checkpoint at a time. Start activates the first one, and each non-final report hides
 * the current checkpoint and shows the next in array order.
 */
using UnityEngine;
using System.Linq;

public class CheckPointsController : MonoBehaviour
{
    public CheckPoint[] CheckPoints;
    private int _currentCheckPointIndex = 0;
    void Start()
    {
        // First throws if the array is empty.
        CheckPoints.First().gameObject.SetActive(true);
    }


    public void RegisterCheckPoint(bool isFinalCheckPoint)
    {
        // The final report ends the race and switches this whole controller off.
        if (isFinalCheckPoint)
        {
            Game.GameController.RaceFinished();
            gameObject.SetActive(false);
            return;
        }
        CheckPoints[_currentCheckPointIndex].gameObject.SetActive(false);
        _currentCheckPointIndex++;
        // The array needs a later entry for every non-final report, or the index runs out of
        // range.
        CheckPoints[_currentCheckPointIndex].gameObject.SetActive(true);
    }
}
