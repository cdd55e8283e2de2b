/*
 * Fills the inherited SceneTexture fields with the colourful scene's textures, loaded from
 * textures/color/ in the constructor.
 */
using UnityEngine;

public class ColorSceneTexture : SceneTexture
{
	public ColorSceneTexture()
	{
			string texturePath = "textures/color/" ;
		
		
    floorTexture  =   Resources.Load(texturePath + "road_uv_colourful") as Texture2D;
		backgroundTexture  =   Resources.Load(texturePath + "sence_colourful") as Texture2D;
		scoreBoardTexture  =   Resources.Load(texturePath + "scoreboard_colourful") as Texture2D;
		
		// Unlike the city scene, the scoreboard tint has an alpha of 0.9 instead of 1.
		scoreBoardColor = new Color(1f,1f,1f,0.9f);
		
    walkwayTexture  =   Resources.Load(texturePath + "floor_colourful") as Texture2D;
		wallPicture  =   Resources.Load(texturePath + "bg_colourful") as Texture2D;
		ballTextures  =  getColorBallTextures() ;
	}
	
	private static  Texture2D[] getColorBallTextures()
	{
				// This scene has only four ball textures, one fewer than most other scenes.
				Texture2D[]  ballTextures   =   new Texture2D[4]; 
				string texturePath = "textures/color/ball_uv_colourful_" ;
				for(int i = 0 ; i < ballTextures.Length ; i++)
				{
					// The prefix ends in an underscore, so i = 0 loads ball_uv_colourful_1.
					ballTextures[i]   =   Resources.Load(texturePath + (i+1)) as Texture2D;
				}
				
				return ballTextures ;
   }
}
