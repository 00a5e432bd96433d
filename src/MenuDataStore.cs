/*
 * Holds three inspector-assigned link strings and a GameObject; Start and Update are empty.
 */
using UnityEngine;

public class MenuDataStore : MonoBehaviour {

	public string PrivacyPolicyLink;
	public string MoreGamesLink;
	public string RateLink;

	public GameObject ThanksForFeedback;

	void Start () {
	
	}
	
	void Update () {

	}
}
