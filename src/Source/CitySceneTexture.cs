/*
 * Loads the city scene's floor, background, scoreboard, walkway, wall and ball textures from
 * Resources into the fields inherited from SceneTexture when an instance is constructed.
 */
using UnityEngine;

public class CitySceneTexture : SceneTexture
{
  public CitySceneTexture()
  {
    string texturePath = "textures/city/" ;
    floorTexture  =   Resources.Load(texturePath + "road_uv_city") as Texture2D;
    backgroundTexture  =   Resources.Load(texturePath + "sence_city") as Texture2D;
    // The scoreboard image comes from the shared scene_default folder rather than the city folder.
    scoreBoardTexture = Resources.Load("textures/scene_default/scoreboard_reality")as Texture2D;
    
    scoreBoardColor = new Color(1f,1f,1f,1f);
    walkwayTexture  =   Resources.Load(texturePath + "floor_city") as Texture2D;
    wallPicture  =   Resources.Load(texturePath + "bg_city") as Texture2D;
    ballTextures = getCityBallTextures();
   }
   
   
   private static  Texture2D[] getCityBallTextures()
   {
        Texture2D[]  ballTextures   =   new Texture2D[5]; 
        string texturePath = "textures/city/ball_uv_city" ;
        for(int i = 0 ; i < ballTextures.Length ; i++)
        {
          // Suffixes start at 1, not 0: i = 0 loads ball_uv_city1 and i = 4 loads ball_uv_city5.
          ballTextures[i]   =   Resources.Load(texturePath + (i+1)) as Texture2D;
        }
        
        return ballTextures ;
   }
}
