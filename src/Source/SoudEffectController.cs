/*
 * Plays strike, spare and turkey sounds requested through the static soundToPlay field. Update
 * polls it every frame, sends the matching play message to this GameObject and clears the request;
 * each play method loads its clip into the one AudioSource at the preferred volume.
 */
using UnityEngine;

public class SoudEffectController : MonoBehaviour {
	
	
	public const int SOUND_NONE = 0 ;
	public const int SOUND_STRIKE = 1 ;
	public const int SOUND_SPARE = 2 ;
	public const int SOUND_TURKEY = 3 ;
	
	public  AudioClip strikeSound;
	public  AudioClip turkeySound;
	public  AudioClip spareSound;
	/// <summary>
	/// Static, so any code can request a sound; each request is played at most once and then reset.
	/// </summary>
	public static int soundToPlay;
    private bool soundon;

	void Awake()
	{
		soundToPlay = SOUND_NONE ;
        // Read once per Awake; at volume 0.1 or below Update skips the switch, so a request stays
        // pending instead of being cleared.
        soundon = GamePreference.soundVolume > 0.1f ;     
	}

	void Update () {
	
        if(soundon)
        {		
    	switch(soundToPlay)
    	{
    		  case SOUND_SPARE:
    		  
    			  // SendMessage reaches this component's own playSpareSound; DontRequireReceiver
    			  // avoids an error if no component has the method.
    			  SendMessage ("playSpareSound", SendMessageOptions.DontRequireReceiver) ;
    			  soundToPlay = SOUND_NONE;
    			  break;
    			  
    			  case SOUND_STRIKE:
    			  
    			  SendMessage ("playStrikeSound", SendMessageOptions.DontRequireReceiver) ;
    			  soundToPlay = SOUND_NONE;
    			  break;
    			  
    			  case SOUND_TURKEY:
    			  
    			  SendMessage ("playTurkeySound", SendMessageOptions.DontRequireReceiver) ;
    			  soundToPlay = SOUND_NONE;
    			  break;
    			  
    			  default:
    			  // Any unknown value is cleared without playing anything.
    			  soundToPlay = SOUND_NONE ;
    			  break;
    	}
    
    }
    
	}
	
	
	void playThrowBall( )
	{
	
	}
	   
    void playSpareSound()
    {
      // All play methods share one AudioSource, so a new sound replaces any clip still playing.
      audio.clip = spareSound ;
      audio.volume = GamePreference.soundVolume ;
       audio.Play ();
	}

	
	   void playStrikeSound()
    {
      audio.clip = strikeSound ;
      audio.volume = GamePreference.soundVolume ;
      audio.Play ();
	}
	
	   
	   void playTurkeySound()
    {
      audio.clip = turkeySound ;
      audio.volume = GamePreference.soundVolume ;
       audio.Play ();
	}

}
