/*
 * Marks a track in the race scene with its type, start position and sky camera. Activate and
 * Disactivate toggle the whole object.
 */
using UnityEngine;

public class TrackInGameInfo : MonoBehaviour
{
    public TrackInfo.TrackType trackType;
    public Transform RaceStartingPosition;
    public GameObject TrackSkyCamera;


    public void Activate()
    {
        gameObject.SetActive(true);
    }

    public void Disactivate()
    {
        gameObject.SetActive(false);
    }
}
