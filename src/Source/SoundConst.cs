/*
 * Maps a scene id to its background music clip under sound/; any id without its own case, the
 * reality scene included, gets the reality track.
 */
using UnityEngine;

public class SoundConst  {

        public static AudioClip getSceneBackgroundMusic(int sceneId)
        {
          // Loads the clip again through Resources.Load on every call.
          switch(sceneId)
          {
            case SceneTextureBuilder.SCENE_TEXTURE_CITY :
        return Resources.Load("sound/city") as AudioClip;
              case SceneTextureBuilder.SCENE_TEXTURE_COLOR :
        return Resources.Load("sound/colourful") as AudioClip;
              case SceneTextureBuilder.SCENE_TEXTURE_DANCE :
        return Resources.Load("sound/dance") as AudioClip;
              case SceneTextureBuilder.SCENE_TEXTURE_HORRIBLE :
        return Resources.Load("sound/horrible") as AudioClip;
              case SceneTextureBuilder.SCENE_TEXTURE_DESERT :
        return Resources.Load("sound/desert") as AudioClip;
              case SceneTextureBuilder.SCENE_TEXTURE_GRASS :
        return Resources.Load("sound/grassland") as AudioClip;
          default:
        return Resources.Load("sound/reality") as AudioClip;
          }
        }
}
