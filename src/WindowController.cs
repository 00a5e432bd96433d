/*
 * Shows and hides a window by toggling its GameObject. Both methods are virtual for subclasses.
 */
using UnityEngine;

public class WindowController : MonoBehaviour {

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
