/*
 * Runs the statistics scene: on start it positions the camera, textures the scenery with the scene
 * set stored in GamePreference, and fills labels with saved statistics from StatisticsPreference.
 * It then forces a garbage collection and unloads unused assets. Each frame, the Escape key or a
 * touch on the back button loads scene index 0.
 */
using UnityEngine;
using System;

public class ScoreSceneManager : MonoBehaviour
{
  
  
  
    /// <summary>
    /// Statistic labels found by name in initObjects and filled by initScoreValues.
    /// </summary>
    GameObject game_object_best_score ; 
    GameObject game_object_average_score ;
    GameObject game_object_most_strike;
    GameObject game_object_most_spare;
    GameObject game_object_most_gutter;
    GameObject game_object_consecutive_strike;
    GameObject game_object_consecutive_spare;
    /// <summary>
    /// Back button, found in Start and hit-tested against touches in Update.
    /// </summary>
    GameObject game_texture_button_back; 
    

  public ScoreSceneManager()
  {
  }
  
  void Awake(){
    // With multi-touch off, the first touch is the only one Update tests.
    Input.multiTouchEnabled = false ;
  }
  
  /// <summary>
  /// initObjects must run before initScoreValues, which writes into the labels it finds; the
  /// collection pass comes last so it follows the texture loading.
  /// </summary>
  void Start()
  {
    CameraAdjust.adjustCameraPosition(Camera.main) ;
    
    // load textures
    loadSceneTextures() ;
    
    // init objects
	  initObjects() ;
      // init score values
	  initScoreValues() ;
	  
	  game_texture_button_back  = GameObject.Find("GUI_TEXTURE_button_back");
    
    clearGarbage() ;
  }
  
    /// <summary>
    /// Collecting first lets Resources.UnloadUnusedAssets release assets no longer referenced.
    /// </summary>
    void clearGarbage()
  {
	    System.GC.Collect() ;
      Resources.UnloadUnusedAssets() ;
  }
  
  void  Update()
  {
    if(Input.GetKeyDown(KeyCode.Escape))
    {
      Application.LoadLevel(0) ;
    }
    
    if(Input.touchCount > 0 )
    {
      // Tested on every frame a finger is down, not only when the touch begins.
      dealBackButtonClick(Input.touches[0].position);
    }
  }
  
   void dealBackButtonClick( Vector2 position)
  {
	    if(game_texture_button_back.guiTexture.HitTest(position))
	    {
	    	Application.LoadLevel(0);
	    }
  }
  
  void initObjects()
  {
    game_object_best_score = GameObject.Find("best_score_value") ;
    game_object_average_score = GameObject.Find("average_score_value") ;
    game_object_most_strike = GameObject.Find("most_strike_value") ;
    game_object_most_spare = GameObject.Find("most_spare_value") ;
    game_object_most_gutter = GameObject.Find("most_gutter_value") ;
    game_object_consecutive_strike = GameObject.Find("consecutive_strike_value") ;
    game_object_consecutive_spare = GameObject.Find("consecutive_spare_value") ;
  }
  
  
  /// <summary>
  /// Textures the scene from the set for the stored scene id. Pillars are textured only in the
  /// reality scene and deactivated in any other; floor, cylinders, tubes, lane, background and ball
  /// are set for every scene.
  /// </summary>
  void loadSceneTextures()
  {
    int sceneId = GamePreference.getSceneId() ;
    SceneTexture sceneTexture = SceneTextureBuilder.getSceneTexture(sceneId) ;
    
    // floor texture
    GameObject floor = GameObject.Find("runway_plane");
    floor.renderer.material.mainTexture = sceneTexture.getFloorTexture() ;
    
   
    GameObject leftPillar = GameObject.Find("Box06") ;
    GameObject rightPillar = GameObject.Find("Box08") ;
    
    if(sceneId == SceneTextureBuilder.SCENE_TEXTURE_REALITY)
    {
      leftPillar.renderer.material.mainTexture = sceneTexture.getLeftPillarTexture() ;
    rightPillar.renderer.material.mainTexture = sceneTexture.getRightPillarTexture() ;
    }else
    {
      leftPillar.active = false ;
      rightPillar.active = false ;
    }
    
    GameObject frameCylinderLeft = GameObject.Find("Cylinder02") ;
    GameObject frameCylinderRight = GameObject.Find("Cylinder03") ;
    frameCylinderLeft.renderer.material.mainTexture = sceneTexture.getLeftCylinderTexture() ;
    frameCylinderRight.renderer.material.mainTexture = sceneTexture.getRightCylinderTexture() ;
    
    GameObject frameLeft = GameObject.Find("Tube11") ;
    GameObject frameRight = GameObject.Find("Tube12") ;
    frameLeft.renderer.material.mainTexture = sceneTexture.getLeftTubeTexture() ;
    frameRight.renderer.material.mainTexture = sceneTexture.getRightTubeTexture() ;
    
    GameObject lane = GameObject.Find("lane") ;
    lane.renderer.material.mainTexture = sceneTexture.getWalkWayTexture() ;
    
    
    // background texture
     GameObject background = GameObject.Find("GUI_Texture_background") ;
    background.guiTexture.texture = sceneTexture.getBackgroundTexture();
    
    // Ball
    GameObject sceneBall = GameObject.Find("ball");
    // The ball texture index is the one stored in preferences for this scene id.
    sceneBall.renderer.material.mainTexture = sceneTexture.getBallTexture(GamePreference.getBallTextureId(sceneId));
  }
  
  
  void initScoreValues()
  {
    // Each label shows the stored statistic as plain text, read once when the scene starts.
    game_object_best_score.guiText.text = StatisticsPreference.getBestScore().ToString() ;
    game_object_average_score.guiText.text = StatisticsPreference.getAverageScore().ToString() ;
    game_object_most_strike.guiText.text = StatisticsPreference.getMostStrike().ToString() ;
    game_object_most_spare.guiText.text = StatisticsPreference.getMostSpare().ToString() ;
    game_object_most_gutter.guiText.text = StatisticsPreference.getMostGutter().ToString() ;
    game_object_consecutive_strike.guiText.text = StatisticsPreference.getConsecutiveStrike().ToString() ;
    game_object_consecutive_spare.guiText.text = StatisticsPreference.getConsecutvieSpare().ToString() ;
  }
  
}
