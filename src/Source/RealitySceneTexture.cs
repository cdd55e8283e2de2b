/*
 * Fills the inherited SceneTexture fields with the default reality scene's textures from
 * textures/scene_default/, whose ball textures are named by colour rather than numbered.
 */
using UnityEngine;

public class RealitySceneTexture : SceneTexture
{
    public RealitySceneTexture()
    {
       string texturePath = "textures/scene_default/" ;
    // The floor here is the runway image, not a road_uv texture as in the themed scenes.
    floorTexture  =   Resources.Load(texturePath + "runway") as Texture2D;
    scoreBoardTexture  =   Resources.Load(texturePath + "scoreboard_reality") as Texture2D;
    
    scoreBoardColor = new Color(1f,1f,1f,1f);
    
    backgroundTexture  =   Resources.Load(texturePath + "sence_reality") as Texture2D;
    walkwayTexture  =   Resources.Load(texturePath + "floor_reality") as Texture2D;
    wallPicture  =   Resources.Load(texturePath + "bg_normal") as Texture2D;
    ballTextures = getRealityBallTextures();
    
    }

    static private Texture2D[] getRealityBallTextures()
    {
        // Six entries, the most of any scene; a ball texture id selects by position in this list,
        // 0 being blue through 5 being yellow.
        Texture2D[]  ballTextures   =   new Texture2D[6]; 
        string texturePath = "textures/scene_default/ball_uv_" ;
        
        ballTextures[0]   =   Resources.Load(texturePath + "blue") as Texture2D;
        ballTextures[1]   =   Resources.Load(texturePath + "green") as Texture2D;
        ballTextures[2]   =   Resources.Load(texturePath + "pink") as Texture2D;
        ballTextures[3]   =   Resources.Load(texturePath + "purpre") as Texture2D;
        ballTextures[4]   =   Resources.Load(texturePath + "red") as Texture2D;
        ballTextures[5]   =   Resources.Load(texturePath + "yellow") as Texture2D;
        
        return ballTextures ;
    }
}
