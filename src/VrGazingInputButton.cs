using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Raises OnVrButtonClicked when the Button on the same object is clicked, as the gaze pointer
/// does; both components must be present.
/// </summary>
public class VrGazingInputButton : MonoBehaviour
{
    public Text buttonText;
    public event VrButtonClickedDelegate OnVrButtonClicked;

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            if (OnVrButtonClicked != null)
            {
                OnVrButtonClicked();
            }
        });
    }

    public delegate void VrButtonClickedDelegate();
}
