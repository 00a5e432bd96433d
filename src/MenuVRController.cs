/*
 * Wires five gaze buttons to handlers that hide every car object, store the chosen car's CarType
 * name in PlayerInfoPrefs.CurrentCar, set WasCarChoosen, and then reload the current scene. The
 * handlers differ only in the enum member they store. Nothing in this class reads those values
 * back or uses MenuCars.
 */
using UnityEngine;

public class MenuVRController : MonoBehaviour {

	public VrGazingInputButton SelectBugattiButton;
	public VrGazingInputButton SelectVenenoButton;
	public VrGazingInputButton SelectKoenigseggButton;
	public VrGazingInputButton SelectGallardoButton;
	public VrGazingInputButton SelectAudiButton;
	public GameObject Bugatti;
	public GameObject Veneno;
	public GameObject Koenigsegg;
	public GameObject Gallardo;
	public GameObject Audi;
	public GameObject MenuCars;
	// Use this for initialization
	void Start () {

		SelectBugattiButton.OnVrButtonClicked += SelectBugattiClicked;
		SelectVenenoButton.OnVrButtonClicked += SelectVenenoClicked;
		SelectKoenigseggButton.OnVrButtonClicked += SelectKoenigseggClicked;
		SelectGallardoButton.OnVrButtonClicked += SelectGallardoClicked;
		SelectAudiButton.OnVrButtonClicked += SelectAudiClicked;
	}

	/// <summary>
	/// Hides all five car objects at once, whichever one was showing.
	/// </summary>
	void DeactivateAllCars()
	{
		Bugatti.SetActive(false);
		Veneno.SetActive(false);
		Koenigsegg.SetActive(false);
		Gallardo.SetActive(false);
		Audi.SetActive(false);
	}



	public void SelectBugattiClicked()
	{
		DeactivateAllCars ();

		// The stored string is the enum member's name, so Veneno stores "LVeneno" and Koenigsegg
		// stores "Kenigsegg", not the button names.
		PlayerInfoPrefs.CurrentCar = CarType.Bugatti.ToString();
		PlayerInfoPrefs.WasCarChoosen = true;
		// Reloads whichever scene is loaded now, so the scene starts over with the new choice
		// already stored.
		Application.LoadLevel(Application.loadedLevel);
	}

	public void SelectVenenoClicked()
	{
		DeactivateAllCars ();
			
		PlayerInfoPrefs.CurrentCar = CarType.LVeneno.ToString();
		PlayerInfoPrefs.WasCarChoosen = true;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void SelectKoenigseggClicked()
	{
		DeactivateAllCars ();
			
		PlayerInfoPrefs.CurrentCar = CarType.Kenigsegg.ToString();
		PlayerInfoPrefs.WasCarChoosen = true;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void SelectGallardoClicked()
	{
		DeactivateAllCars ();
	
		PlayerInfoPrefs.CurrentCar = CarType.LGallardo.ToString();
		PlayerInfoPrefs.WasCarChoosen = true;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void SelectAudiClicked()
	{
		DeactivateAllCars ();
			
		PlayerInfoPrefs.CurrentCar = CarType.Audi.ToString();
		PlayerInfoPrefs.WasCarChoosen = true;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	
}
