/*
 * On Awake, swaps the attached GUIText's font for a smaller brlnsr size chosen by screen pixel
 * count. HDPI screens keep their font. getScreenType also stores the screen width and height in
 * mWidth and mHeight.
 */
using UnityEngine;

public class FontScale : MonoBehaviour 
{	
	public static int HDPI = 1;
	public static int MDPI = 2;
	public static int LDPI = 3;
	
	public static float HDPI_BELOW = 382721f;
	public static float MDPI_BELOW = 152801f;
	public static float LDPI_BELOW = 76241f;
	
	float mWidth;
	float mHeight;
	
	float mWidthScale;
	float mHeightScale;
	
	void Awake() 
	{
		int screenType = getScreenType();
		if (HDPI == screenType) {
			handlerHDPIFont();
		} else if (MDPI == screenType) {
			handlerMDPIFont();
		} else {
			handlerLDPIFont();
		}
	}
	
	void handlerHDPIFont() 
	{
		
	}
	
	/// <summary>
	/// Steps down one size: 32 to 24, 24 to 18, 18 to 12. Any other font name, including 108 and
	/// 12, is left as it is.
	/// </summary>
	void handlerMDPIFont() 
	{
		// The match is on Font.name, so a renamed font asset matches no branch and the font stays
		// unchanged.
		if (guiText.font.name == "brlnsr32") {
			guiText.font = Resources.Load("Fonts/brlnsr24", typeof(Font)) as Font;
		} else if (guiText.font.name == "brlnsr24") {
			guiText.font = Resources.Load("Fonts/brlnsr18", typeof(Font)) as Font;
		} else if (guiText.font.name == "brlnsr18") {
			guiText.font = Resources.Load("Fonts/brlnsr12", typeof(Font)) as Font;
		}
	}
	
	/// <summary>
	/// Steps down further than MDPI: 108 to 32, 32 to 18, and both 24 and 18 to 12. Other names are
	/// left alone.
	/// </summary>
	void handlerLDPIFont() 
	{
		if (guiText.font.name == "brlnsr108") {
			guiText.font = Resources.Load("Fonts/brlnsr32", typeof(Font)) as Font;
		} else if (guiText.font.name == "brlnsr32") {
			guiText.font = Resources.Load("Fonts/brlnsr18", typeof(Font)) as Font;
		} else if (guiText.font.name == "brlnsr24") {
			guiText.font = Resources.Load("Fonts/brlnsr12", typeof(Font)) as Font;
		} else if (guiText.font.name == "brlnsr18") {
			guiText.font = Resources.Load("Fonts/brlnsr12", typeof(Font)) as Font;
		}
	}
	
	int getScreenType() {
		mWidth = Screen.currentResolution.width;
		mHeight = Screen.currentResolution.height;
		float screenSize = mWidth * mHeight;
		// E.g. 320x480 gives 153600, which is MDPI; 240x320 gives 76800, which falls through to
		// LDPI.
		if (screenSize >= HDPI_BELOW) {
			return HDPI;
		} else if (screenSize >= MDPI_BELOW && screenSize < HDPI_BELOW) {
			return MDPI;
		} else {
			return LDPI;
		}
	}
}
