/*
 * Static flags record whether a word animation is running and whether one started since Awake.
 */
using UnityEngine;

public class WordAnimation : MonoBehaviour {
	
	public static  bool animationing ;
	public static  bool animated ;
	
	void Awake()
	{
		animated = false ;
	}
	
	void startAnimation()
	{
		animationing = true ;
		animated = true ;
	}
	
	public void  endAnimation()
	{
		animationing = false ;
	
	}
}
