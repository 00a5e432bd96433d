using UnityEngine;

/// <summary>
/// Holds a reference to a rewarded-video panel; no behaviour of its own.
/// </summary>
public class GetCarPointsWindowController : MonoBehaviour {

    public GameObject WatchRewardedVideos;


	// Use this for initialization
	void Start () {
    }
}
