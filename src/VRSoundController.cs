using UnityEngine;
using UnityEngine.UI;

public class VRSoundController : MonoBehaviour
{

    // assign in the inspector two buttons
    // one for on and one for off

    public VrGazingInputButton   soundOnButton;
    public VrGazingInputButton   soundOffButton;

    // Use this for initialization
    void Start ()
    {
        // The buttons are cross-wired so that clicking the visible button switches sound to the
        // opposite state and shows the other button.
        soundOnButton.OnVrButtonClicked += SoundOffButtonClicked;
        soundOffButton.OnVrButtonClicked += SoundOnButtonClicked;
    }
    
    public void SoundOnButtonClicked()
    {
        soundOnButton.gameObject.SetActive(true);
        soundOffButton.gameObject.SetActive(false);

        AudioListener.volume=1;
    }

    public void SoundOffButtonClicked()
    {
        soundOnButton.gameObject.SetActive(false);
        soundOffButton.gameObject.SetActive(true);

        // AudioListener.volume is global and silences every audio source at once.
        AudioListener.volume = 0;
    }

    // Update is called once per frame
    void Update ()
    {
	}
}
