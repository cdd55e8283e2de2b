/*
 * Starts looping the current scene's background music at the saved music volume when the object
 * awakes, and skips playback when that volume is near zero.
 */
using UnityEngine;

/// <summary>
/// 背景音乐播放
/// </summary>
public class BackgroundMusicPlayer : MonoBehaviour {
	
	void Awake ()
	{
		playBackgroundMusic();
	}
	
	private void playBackgroundMusic(){
		float musicVolume = GamePreference.getGameMusicVolume();
		//背景音乐音量小于8，则不播放背景音乐，主要是配合用户操作，用户将背景音乐声音调为0则不需要播放背景音乐，播放了反而浪费资源
		if(musicVolume < 0.08f)
			return;
		int sceneId = GamePreference.getSceneId();
		audio.loop = true;
		audio.volume = musicVolume;
		audio.clip= SoundConst.getSceneBackgroundMusic(sceneId);
		audio.Play();
	}
}
