using UnityEngine;

public class MenuDisplayController : MonoBehaviour {

	public GameObject correspondingCar;

	void Start () {
	
	}
	
	void Update () {
	
		// Polled every frame, so the menu mirrors its car's active state.
		if (correspondingCar.activeInHierarchy == true) {

			this.gameObject.SetActive (true);
		
		} else {

			this.gameObject.SetActive (false);

		}
	}
}
