/*
 * Fills the inherited SceneTexture fields with the dance scene's textures when constructed, taking
 * some images from other scenes' folders.
 */
using UnityEngine;

public class DanceSceneTexture : SceneTexture
{
	public DanceSceneTexture()
	{
			string texturePath = "textures/dance/" ;
		
		
     floorTexture  =   Resources.Load(texturePath + "road_uv_dance") as Texture2D;
		backgroundTexture  =   Resources.Load(texturePath + "sence_dance") as Texture2D;
		 // The scoreboard image is reused from the colour scene's folder.
		 scoreBoardTexture  =   Resources.Load("textures/color/scoreboard_colourful") as Texture2D;
		
		scoreBoardColor = new Color(0.85f,0.757f,0.53f,0.53f);
		
        walkwayTexture  =   Resources.Load(texturePath + "floor_dance") as Texture2D;
		 // The wall picture is reused from scene_default.
		 wallPicture  =   Resources.Load("textures/scene_default/bg_normal") as Texture2D;
		ballTextures = getDanceBallTextures() ;
	}
	
	
	private static  Texture2D[] getDanceBallTextures()
  {
				Texture2D[]  ballTextures   =   new Texture2D[5]; 
				string texturePath = "textures/dance/ball_uv_dance" ;
				for(int i = 0 ; i < ballTextures.Length ; i++)
				{
					// Loads ball_uv_dance1 through ball_uv_dance5, so index i maps to suffix i +
					// 1.
					ballTextures[i]   =   Resources.Load(texturePath + (i+1)) as Texture2D;
				}
				
				return ballTextures ;
   }
}
