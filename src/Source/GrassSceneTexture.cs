/*
 * Fills the inherited SceneTexture fields with the grass scene's textures, all loaded from
 * textures/grass/, when an instance is constructed.
 */
using UnityEngine;

public class GrassSceneTexture : SceneTexture
{
	public GrassSceneTexture()
	{
		
		string texturePath = "textures/grass/" ;
		scoreBoardTexture = Resources.Load(texturePath +  "score_grass") as Texture2D;
		scoreBoardColor = new Color(1f,1f,1f,0.9f);
		walkwayTexture = Resources.Load(texturePath + "floor_grass") as Texture2D;
		floorTexture = Resources.Load(texturePath + "road_uv_grass") as Texture2D;
		backgroundTexture = Resources.Load(texturePath + "sence_grass") as Texture2D;
		// In this scene the wall picture is the board_grass image.
		wallPicture  =   Resources.Load(texturePath + "board_grass") as Texture2D;
		ballTextures = loadBallTextures() ;
	}
	
	private static Texture2D[] loadBallTextures()
	{
		Texture2D[]  ballTextures   =   new Texture2D[5]; 
		string texturePath = "textures/grass/ball_uv_grass" ;
		for(int i = 0 ; i < ballTextures.Length ; i++)
		{
			// The suffix is i + 1: indexes 0 to 4 hold ball_uv_grass1 to ball_uv_grass5.
			ballTextures[i]   =   Resources.Load(texturePath + (i+1)) as Texture2D;
		}
     
     return ballTextures ;
	}
}
