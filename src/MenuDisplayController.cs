using UnityEngine;

public class MenuDisplayController : MonoBehaviour {

	public GameObject correspondingCar;

	void Start () {
	
	}
	
	void Update () {
	
		// Polled every frame, so the menu mirrors its car's active state. Its children are switched
		// rather than this object, whose Update would stop once it was inactive.
		if (correspondingCar.activeInHierarchy == true) {

			foreach (Transform child in transform) child.gameObject.SetActive (true);
		
		} else {

			foreach (Transform child in transform) child.gameObject.SetActive (false);

		}
	}
}
