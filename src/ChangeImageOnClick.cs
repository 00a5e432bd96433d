/*
 * Polls Rccngui.input each frame and swaps Image between Normal and SpriteWhenClicked. isPressed
 * holds the current state, so the sprite is assigned only when the input crosses the threshold.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeImageOnClick : MonoBehaviour
{
    public RCCUIController Rccngui;

    public bool isPressed;
    public Image Image;
    public Sprite Normal;
    public Sprite SpriteWhenClicked;

    // Update is called once per frame
    void Update()
    {
        // Input above 0.1 counts as pressed. An input of exactly 0.1 counts as released.
        if (Rccngui.input > 0.1f)
        {
            if (!isPressed)
            {
                Image.sprite = SpriteWhenClicked;
                isPressed = true;
            }
        }
        else
        {
            if (isPressed)
            {
                Image.sprite = Normal;
                isPressed = false;
            }
        }
    }
}
