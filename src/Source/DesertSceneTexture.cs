/*
 * Fills the inherited SceneTexture fields with the desert scene's textures, all loaded from
 * textures/desert/, when an instance is constructed.
 */
using UnityEngine;

public class DesertSceneTexture : SceneTexture
{
	public DesertSceneTexture()
	{
			string texturePath = "textures/desert/" ;
		scoreBoardTexture = Resources.Load(texturePath +  "scoreboard_shamo") as Texture2D;
		// Scoreboard tint as red, green, blue and alpha, each from 0 to 1.
		scoreBoardColor = new Color(0.85f,0.75f,0.75f,0.8f);
		walkwayTexture = Resources.Load(texturePath + "floor_shamo") as Texture2D;
		floorTexture = Resources.Load(texturePath + "road_uv_shamo") as Texture2D;
		backgroundTexture = Resources.Load(texturePath + "scene_desert") as Texture2D;
		wallPicture  =   Resources.Load(texturePath + "bg_shamo") as Texture2D;
		ballTextures   =   getDesertBallTextures(); 
	}
	
	private  static Texture2D[] getDesertBallTextures()
	{
			Texture2D[]  ballTextures   =   new Texture2D[5]; 
			string texturePath = "textures/desert/ball_uv_shamo" ;
			for(int i = 0 ; i < ballTextures.Length ; i++)
			{
				// The suffix is i + 1, so the array holds ball_uv_shamo1 to ball_uv_shamo5 at
				// indexes 0 to 4.
				ballTextures[i]   =   Resources.Load(texturePath + (i+1)) as Texture2D;
			}
			
			return ballTextures ;
	}
}
