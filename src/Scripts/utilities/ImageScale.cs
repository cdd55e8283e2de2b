/*
 * On Start, scales the GUITexture's pixel inset, both its position and its size, from a 480x800
 * reference layout to the current screen.
 */
using UnityEngine;

public class ImageScale : MonoBehaviour
{
	public static int HDPI = 1;
	public static int MDPI = 2;
	public static int LDPI = 3;
	
	public static float HDPI_BELOW = 382721f;
	public static float MDPI_BELOW = 152801f;
	public static float LDPI_BELOW = 76241f;
	
    void Start ()
    {
        Resolution res = Screen.currentResolution;
        float width = res.width;
        float height = Screen.currentResolution.height;
        
        // E.g. on 720x1200 both factors are 1.5, so an inset at (10,20) sized 100x50 becomes
        // (15,30) sized 150x75.
        float wscale = width / 480.0f;
        float hscale = height / 800.0f;
        
        Rect guRect = guiTexture.pixelInset;
        guiTexture.pixelInset = new Rect(guRect.x * wscale, guRect.y * hscale, guRect.width * wscale, guRect.height * hscale);
    }
	
	int getScreenType() {
		Resolution res = Screen.currentResolution;
        float width = res.width;
        float height = Screen.currentResolution.height;
		float screenSize = width * height;
		if (screenSize >= HDPI_BELOW) {
			return HDPI;
		} else if (screenSize >= MDPI_BELOW && screenSize < HDPI_BELOW) {
			return MDPI;
		} else {
			return LDPI;
		}
	}
}
