/*
 * On Start, scales the GUITexture's inset from a 480x800 layout to the current screen and places
 * it at x 0 with its top edge at the screen's top.
 */
using UnityEngine;

public class BackgroundScale : MonoBehaviour
{

    void Start ()
    {
        Resolution res = Screen.currentResolution;
        float width = res.width;
        float height = Screen.currentResolution.height;
        
        float wscale = width / 480.0f;
        float hscale = height / 800.0f;
        
        Rect guRect = guiTexture.pixelInset;
        guiTexture.pixelInset = new Rect (0, height - guRect.height * hscale, guRect.width * wscale, guRect.height * hscale);
    }
}
