/*
 * Counts hits on objects whose names start with "pin", and plays one hit clip once the attached
 * audio source is idle. OnCollisionEnter only records hits. A later FixedUpdate passes the count
 * by SendMessage to playHitSound and resets the count, so a burst of hits gives one sound.
 */
using System;
using UnityEngine;

/// <summary>
/// 监听球与保龄球与瓶子的碰撞，播放碰撞声音
/// </summary>
public class BallCollider:MonoBehaviour
{
	/** 是否发生碰撞 */
	private bool hasCollision;
	/** 碰撞的次数 */
	private int collisionCount;
	/** 快速移动，解决升级快时的声音 */
	private bool isLastFrameChecked;

	/** 碰撞声音片段1 */
	public AudioClip hitSound1;
	/** 碰撞声音片段2 */
	public AudioClip hitSound2;
	/** 碰撞声音片段3 */
	public AudioClip hitSound3;
	
	void Start ()
	{
		hasCollision = false;
		collisionCount = 0;
		isLastFrameChecked = false;
	}
	
	void FixedUpdate ()
	{
		if(isLastFrameChecked){
			isLastFrameChecked = false;
			return;
		}
		if(!audio.isPlaying && hasCollision){
			SendMessage("playHitSound",collisionCount,SendMessageOptions.DontRequireReceiver);
			collisionCount = 0;
			hasCollision = false;
		}
	}
	
	void OnCollisionEnter(Collision collisionInfo){
		if(GamePreference.soundVolume>0.1f && collisionInfo.gameObject.name.StartsWith("pin")){
			hasCollision = true;
			collisionCount++;
		}
	}
	
	/// <summary>
	/// Worked cases: 1 hit gives hitSound1, 2 or 3 hits give hitSound2, and 4 or more give
	/// hitSound3.
	/// </summary>
	public void playHitSound(int count){
		if (count == 1)
			audio.clip = hitSound1;
		else if(count < 4)
			audio.clip = hitSound2;
		else
			audio.clip = hitSound3;
		audio.volume = GamePreference.soundVolume;
		audio.Play();
	}
}
