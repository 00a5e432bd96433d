/*
 * Wires three gaze buttons so each click switches Unity's quality level to a fixed index: 0, 1 or
 * 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class VrQualityInput : MonoBehaviour
{
    public VrGazingInputButton lowButton;
    public VrGazingInputButton mediumButton;
    public VrGazingInputButton highButton;

    // Use this for initialization
    void Start()
    {
        // Each button field must be assigned before Start runs, or subscribing throws.
        lowButton.OnVrButtonClicked += OnLowQualityButtonClicked;
        mediumButton.OnVrButtonClicked += OnMediumQualityButtonClicked;
        highButton.OnVrButtonClicked += OnHighQualityButtonClicked;

    }

    public void OnLowQualityButtonClicked()
    {
        // Indices count from the first level in the project's quality settings list.
        QualitySettings.SetQualityLevel(0);
    }

    public void OnMediumQualityButtonClicked()
    {
        QualitySettings.SetQualityLevel(1);
    }

    public void OnHighQualityButtonClicked()
    {
        QualitySettings.SetQualityLevel(2);
    }
}
