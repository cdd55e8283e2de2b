/*
 * On Awake, picks a help-words image by screen pixel count and stretches the GUITexture to cover
 * the whole screen. getScreenType sorts the screen into a type by comparing width times height
 * against the thresholds.
 */
using UnityEngine;

public class HelpWordScale : MonoBehaviour
{
	public static int HDPI = 1;
	public static int MDPI = 2;
	public static int LDPI = 3;
	
	/// <summary>
	/// Thresholds are compared against width times height, not diagonal or density; e.g. 480x800
	/// gives 384000, which is at least HDPI_BELOW and so counts as HDPI.
	/// </summary>
	public static float HDPI_BELOW = 382721f;
	public static float MDPI_BELOW = 152801f;
	public static float LDPI_BELOW = 76241f;
	
    void Awake ()
    {
        
        Resolution res = Screen.currentResolution;
        float width = res.width;
        float height = Screen.currentResolution.height;
        int screenType = getScreenType();
        // Only HDPI screens get the full-size image; MDPI and LDPI both load the mdpi image, and
        // every case fills the full screen.
        if (HDPI == screenType) {
            guiTexture.texture = Resources.Load("textures/settings/help_words") as Texture2D;
            guiTexture.pixelInset = new Rect(0, 0, width, height);
        } else {
            guiTexture.texture = Resources.Load("textures/settings/help_words_mdpi") as Texture2D;
            guiTexture.pixelInset = new Rect(0, 0, width, height);
        }       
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
