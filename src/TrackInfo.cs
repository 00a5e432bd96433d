/*
 * Describes a track with its type, display name, distance text and two pivots, and toggles its own
 * GameObject.
 */
using UnityEngine;

public class TrackInfo : MonoBehaviour
{
    public TrackType trackType;
    public string Name;
    public string Distance;
    public Transform CameraPivot;
    public Transform ActiveRectPivot;

    /// <summary>
    /// Member names are matched as strings against the saved CurrentTrack. Renaming a member stops
    /// old saved values from matching.
    /// </summary>
    public enum TrackType
    {
        Track01,
        Track02,
        Track03,
        Track04,
        Track05
    }

    public void Activate()
    {
        gameObject.SetActive(true);
    }

    public void Disactivate()
    {
        gameObject.SetActive(false);
    }
}
