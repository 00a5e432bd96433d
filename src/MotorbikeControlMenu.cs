/*
 * A gaze button toggles isDriving, and Update copies it into bikeControl.isAcceling every frame.
 */
using UnityEngine;

public class MotorbikeControlMenu : MonoBehaviour {

	public bool isDriving;
	public BikeControl bikeControl;
	public VrGazingInputButton StartStopButton;

	void Start () {

		StartStopButton.OnVrButtonClicked += StartStopClicked;
		StartStopButton.buttonText.text = "Start";
	}
	
	void Update () {

		if(isDriving)
		{
			bikeControl.isAcceling = true;
		}
		else
		{
			bikeControl.isAcceling = false;
		}
	
	}

	public void StartStopClicked()
	{
		// The label holds the toggle state. Any text other than "STOP", including the initial
		// "Start", switches driving on.
		if (StartStopButton.buttonText.text == "STOP")
		{
			StartStopButton.buttonText.text = "START";
			isDriving = false;
		}
		else
		{
			StartStopButton.buttonText.text = "STOP";
			isDriving = true;
		}
	}		
}
