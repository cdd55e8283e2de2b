/*
 * Fills the inherited SceneTexture fields with the horrible scene's textures, all loaded from
 * textures/horrible/, when an instance is constructed.
 */
using UnityEngine;

public class HorribleSceneTexture : SceneTexture
{
	public HorribleSceneTexture()
	{
			string texturePath = "textures/horrible/" ;
		floorTexture = Resources.Load( texturePath + "road_uv_horrible") as Texture2D;
		scoreBoardTexture = Resources.Load(texturePath + "scoreboard_horrible") as Texture2D;
		// Slightly reddened scoreboard tint with alpha 0.89.
		scoreBoardColor = new Color(1f,0.926f,0.925f,0.89f);
		backgroundTexture = Resources.Load(texturePath + "sence_horrible") as Texture2D;
		walkwayTexture = Resources.Load(texturePath + "floor_horrible") as Texture2D;
		wallPicture  =   Resources.Load(texturePath + "bg_horrible") as Texture2D;
		ballTextures = getHorribleBallTextures() ;
	}
	
	static private Texture2D[] getHorribleBallTextures()
	{
			Texture2D[]  ballTextures   =   new Texture2D[5]; 
			string texturePath = "textures/horrible/ball_uv_horrible" ;
			for(int i = 0 ; i < ballTextures.Length ; i++)
			{
				// The suffix is i + 1, so indexes 0 to 4 hold ball_uv_horrible1 to
				// ball_uv_horrible5.
				ballTextures[i]   =   Resources.Load(texturePath + (i+1)) as Texture2D;
			}
			
			return ballTextures ;
	}
}
