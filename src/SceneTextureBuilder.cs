/*
 * Maps a stored scene id to the SceneTexture subclass that loads that scene's textures, creating a
 * new instance on every call.
 */
using UnityEngine;

public class SceneTextureBuilder
{
    /// <summary>
    /// These ids 0 to 6 are the values getSceneTexture switches on; GamePreference stores one under
    /// its scene key and defaults to SCENE_TEXTURE_REALITY.
    /// </summary>
    public const int SCENE_TEXTURE_CITY = 0;
    public const int SCENE_TEXTURE_COLOR = 1;
    public const int SCENE_TEXTURE_REALITY = 2;
    public const int SCENE_TEXTURE_DANCE = 3;
    public const int SCENE_TEXTURE_HORRIBLE = 4;
    public const int SCENE_TEXTURE_DESERT = 5;
    public const int SCENE_TEXTURE_GRASS = 6;
    
    public SceneTextureBuilder ()
    {
    }
    
    //设置场景材质
    public static SceneTexture getSceneTexture (int sceneId)
    {
        switch (sceneId){
        case SCENE_TEXTURE_CITY:
            return new CitySceneTexture();

        case SCENE_TEXTURE_COLOR:
            return new ColorSceneTexture();

        case SCENE_TEXTURE_REALITY:
            return new RealitySceneTexture();
        case SCENE_TEXTURE_DANCE:
            return new DanceSceneTexture();
        case SCENE_TEXTURE_HORRIBLE:
            return new HorribleSceneTexture();
        case SCENE_TEXTURE_DESERT:
            return new DesertSceneTexture();
        case SCENE_TEXTURE_GRASS:
            return new GrassSceneTexture();
        }
        // Any id outside 0 to 6 falls back to the reality scene, which is the same default
        // GamePreference.getSceneId returns.
        return new RealitySceneTexture();
    }
}
