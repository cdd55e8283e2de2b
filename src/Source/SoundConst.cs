using UnityEngine;

public class SoundConst  {

        public static AudioClip getSceneBackgroundMusic(int sceneId)
        {
          switch(sceneId)
          {
            case 0 :
        return Resources.Load("sound/city") as AudioClip;
              case 1 :
        return Resources.Load("sound/colourful") as AudioClip;
              case 3 :
        return Resources.Load("sound/dance") as AudioClip;
              case 4 :
        return Resources.Load("sound/horrible") as AudioClip;
              case 5 :
        return Resources.Load("sound/desert") as AudioClip;
              case 6 :
        return Resources.Load("sound/grassland") as AudioClip;
          default:
        return Resources.Load("sound/reality") as AudioClip;
          }
        }
}
