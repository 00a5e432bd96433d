/*
 * Exposes a banner size in pixels and a list of RectTransforms as inspector fields. Its Start does
 * nothing with them.
 */
using System.Collections.Generic;
using UnityEngine;

public class Wp8GameUIAdjuster : MonoBehaviour
{
    public int SizeOfBannerInPixels;
    public List<RectTransform> ButtonsToBeAdjusted;
    void Start()
    {
    }
}
