/*
 * Wraps PlayerPrefs reads and writes for the ball texture, scene and volume settings and a
 * last-rate-prompt day. The volume setters update the static musicVolume and soundVolume caches as
 * well as the stored value. The getters read storage only, so refreshVolumes must be called to
 * fill the caches after startup.
 */
using System;
using UnityEngine;

public class GamePreference
{
    static string BALL_TEXTURE_ID = "ball_texture_id";
    static string SCENE_ID = "scene_id";
    static string MUSIC_VOLUME = "game_music";
    static string SOUND_VOLUME = "game_sound";
    static string LAST_SHOW_RATE_TIME = "last_show_rate_time";
    
    public static float musicVolume;
    public static float soundVolume;
    
    /// <summary>
    /// The key is made per scene by appending the scene id, e.g. scene 2 uses "ball_texture_id2".
    /// An unset entry gives 0.
    /// </summary>
    public static int getBallTextureId (int senid)
    {
       	return PlayerPrefs.GetInt (BALL_TEXTURE_ID + senid, 0);
    }
    
    public static void setBallTextureId (int senid, int id)
    {		
       	PlayerPrefs.SetInt (BALL_TEXTURE_ID + senid, id);
    }
    
    public static int getSceneId ()
    {
         // With nothing saved, the reality scene is used, which matches the builder's fallback.
         int sceneId = PlayerPrefs.GetInt (SCENE_ID, SceneTextureBuilder.SCENE_TEXTURE_REALITY);
		return sceneId;
    }
       
    public static void setSceneId (int id)
    {        
        PlayerPrefs.SetInt (SCENE_ID, id);
    }
    
    public static void setGameMusicVolume (float volume)
    {
        musicVolume = volume;
        PlayerPrefs.SetFloat (MUSIC_VOLUME, volume);
    }
    
    public static float getGameMusicVolume ()
    {     
        // Returns 0.4 if the music volume was never saved; the sound volume's default is 0.5.
        return PlayerPrefs.GetFloat (MUSIC_VOLUME, 0.4f);
    }
    
    public static void setGameSoundVolume (float volume)
    {
        soundVolume = volume;
        PlayerPrefs.SetFloat (SOUND_VOLUME, volume);
    }
    
    public static float getGameSoundVolume ()
    {
        return PlayerPrefs.GetFloat (SOUND_VOLUME, 0.5f);
    }
    
    public static void refreshVolumes ()
    {
        soundVolume = getGameSoundVolume ();
        musicVolume = getGameMusicVolume ();
    }
    
    public static int getLastShowRateTime ()
    {
        return PlayerPrefs.GetInt (LAST_SHOW_RATE_TIME, 0);
    }
    
    public static void refreshLastRateTime ()
    {
        // Stores only the day of the month (1 to 31), not a full date, so days from different
        // months can compare equal.
        DateTime time = System.DateTime.Now;
        int day = time.Day;
        PlayerPrefs.SetInt (LAST_SHOW_RATE_TIME, day);
    }
}
