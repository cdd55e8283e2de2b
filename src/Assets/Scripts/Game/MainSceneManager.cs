using System;
using UnityEngine;

/// <summary>
/// this Class is main manager of the main scene
/// it touch event, 
/// scene and ball changes with drag action
/// it also contains setting menu events
/// </summary>
public class MainSceneManager : MonoBehaviour
{
	private const int STATUS_SELECT_NOTHING = 0;//user selection mode is nothing, 
	private const int STATUS_SELECT_SCENE = 1;//user selection mode is scene, 
	private const int STATUS_SELECT_BALL = 2;//user selection mode is ball,

	private const int GAME_STATUS_SELECTING = 1;//in selection mode that is user can change balls and scenes,
	private const int GAME_STATUS_HELP = 2;//help is displaying,
	private const int GAME_STATUS_SCENE_SELECTOR_ANIAMTIONING = 3;//scene is animationing,
	private const int GAME_STATUS_SETTING = 4;//game setting is showing
	private const int GAME_STATUS_PLAY_MODE = 5;//game play mode seleciton is showing
	private const int GAME_STATUS_STATISTICS = 6;//game statistic information is showing

	//background display,
	public GameObject gui_background;

	//bowling ball to display effect
	public GameObject bowling_ball;

	//two title texts
	public GameObject gui_text_choose_scene;
	public GameObject gui_text_choose_ball;

	//yellow light,
	public GameObject haloLight;

	//setting layer
	private GameObject gui_texture_setting_background;
	private GameObject gui_texture_slide_button_soud;
	private GameObject gui_texture_slide_button_music;
	private GameObject gui_texture_slided_bar_sound;
	private GameObject gui_texture_slided_bar_music;
	private GameObject gui_text_setting_soudfx;
	private GameObject gui_text_setting_music;
	private GameObject gui_texture_slide_bar_sound;
	private GameObject gui_texture_slide_bar_music;
	private GameObject gui_texture_title_setting;
	private GameObject gui_texture_setting_button_back;
	private GameObject GUI_TEXTURE_setting_button_help;
	private GameObject GUI_Text_setting_back;
	private GameObject GUI_Text_setting_help;
	private GameObject GUI_Texture_playmode_background;
	private GameObject GUI_Texture_playmode_button_single;
	private GameObject GUI_Texture_playmode_button_multi;
	private GameObject gui_texture_setting_logo;

	//help layer
	public GameObject gui_texture_help_background;
	public GameObject button_play;
	public GameObject button_setting;
	public GameObject button_score;
	public GameObject button_leaderboard;
	private int home_to_exit_alert_time;
	public GameObject gui_texture_title_help;

	//android current activity
	private AndroidJavaObject currentActivity;
	//screen width
	private float screenWidth;

	//screen height
	private float screenHeight;

	//last touch position when moving scene selector
	private float lastTouchX;

	//height of button zone
	private float buttonZoneHeight;

	//height of scene selector
	private float sceneSelectorHeight;

	//to convert between width and world positions(world/world coordinate)
	private float sceneWidthToWorld;
	

	//available scenes footprint
	public GameObject[] scenes = new GameObject[7];
	//balls footprint
	public GameObject[] balls = new GameObject[6];
	//events used to show text help
	public GameObject[] gui_text_help_message = new GameObject[6];

	//current game status,
	private int gameStatus;
	//selection mode(choose ball or choose scene
	private int selectionMode;
	//current selected scene
	private int currentChoosedScene;
	//move scene horizontal step when selector auto move to
	private float moveDeltaDistance;
	//current position of center scene
	private float currentScenePosition;

	/// <summary>
	/// Entry i holds "choose_ball_" + (i + 1). Ball selection matches these against the names of
	/// hit colliders.
	/// </summary>
	private string[] ballNames = new string[6];
	//current selected ball
	private int currentChoosedBall;

	/// <summary>
	/// These volumes are held only while the setting layer is open. Preferences are written when a
	/// drag ends.
	/// </summary>
	private float currentMusicVolume;
	private float currentSoundVolume;
	private bool musicVolumeChanged;
	private bool soundVolumeChanged;

	private Rect soundfx_bar_rect;
	private Rect music_bar_rect;

	//touch swift sound
	public AudioClip touchSound;
	
	
	private GameObject GUI_TEXTURE_score_title;
	private GameObject GUI_TEXTURE_score_logo;
	
	private GameObject GUI_TEXT_best_score;
	private GameObject game_object_best_score;
	private GameObject GUI_TEXT_average_score;
	private GameObject game_object_average_score;
	private GameObject GUI_TEXT_most_strike;
	private GameObject game_object_most_strike;
	private GameObject GUI_TEXT_most_spare;
	private GameObject game_object_most_spare;
	private GameObject GUI_TEXT_most_gutter;
	private GameObject game_object_most_gutter;
	private GameObject GUI_TEXT_consecutive_strike;
	private GameObject game_object_consecutive_strike;
	private GameObject GUI_TEXT_consecutive_spare;
	private GameObject game_object_consecutive_spare;
	
	private GameObject game_texture_button_back;

	private void Awake(){
		// With multi-touch off only touches[0] is read, so a second finger cannot start a
		// competing drag.
		Input.multiTouchEnabled = false;
	}

	// Use this for initialization
	void Start () {
		CameraAdjust.adjustCameraPosition (Camera.main);

		//fetch the last selected scene and last bowling ball
		currentChoosedScene = GamePreference.getSceneId ();
		currentChoosedBall = GamePreference.getBallTextureId (currentChoosedScene);
		//screen dimensions
		screenWidth = Screen.currentResolution.width;
		screenHeight = Screen.currentResolution.height;

		//initializes the balls,scenes
		initBalls();
		initScenePosition ();
		reloadScene (currentChoosedScene);
		reloadBall (currentChoosedScene, currentChoosedBall);

		//initializes the statistics
		initStatisticsLayer();

		//initializes the playmode layer selection
		initPlaymodeObjects ();
		//initializes the setting Layer
		initSettingObjects ();
		//initializes the help Layers
		initHelpObjects ();

		//initializes setting layer
		initSettingRect ();

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

		buttonZoneHeight = button_play.guiTexture.pixelInset.height;

		sceneSelectorHeight = scenes [0].guiTexture.pixelInset.height;

		sceneWidthToWorld = scenes [0].guiTexture.pixelInset.width / screenWidth;
		// sceneWidthToWorld is the scene width as a fraction of screen width. It is set after
		// initScenePosition, which computes the same value itself.
		haloLight.transform.position = balls[currentChoosedBall].transform.position;

        GamePreference.refreshVolumes();

		//initializes the help messages with explanations
		this.initHelpMessage();

		// The Android activity decides whether the scene opens on the statistics layer or on the
		// main selection view.
		bool isShowStatisticsLayer = this.currentActivity.Call<bool>("isStartStatistics");
		if(isShowStatisticsLayer){
			this.showStatisticsLayer();
			this.gameStatus = GAME_STATUS_STATISTICS;
		}else{
			showMainLayer ();
			this.gameStatus = GAME_STATUS_SELECTING;
		}


		selectionMode = STATUS_SELECT_NOTHING;
		showFeatureIcon (currentActivity);
		
		// This runs last so memory freed by the setup above can be collected and unused assets
		// unloaded.
		clearGarbage ();
	}
	

	private void initHelpMessage(){
		this.gui_text_help_message [0].guiText.text = "1. In each frame you get upto 2 \n chances to knock over the pins";
		this.gui_text_help_message [1].guiText.text = "2. You can change the bowling style \n to suit your needs";
		this.gui_text_help_message [2].guiText.text = "3. Press the ball and move left or \n right to position the ball before \n each frame start";
		this.gui_text_help_message [3].guiText.text = "4. Flick or gesture the device \n to bowl";
		this.gui_text_help_message [4].guiText.text = "5. The faster the flick, the faster \n the ball will travel down the lane \n resulting in greater hitting power.";
		this.gui_text_help_message [5].guiText.text = "6. Gesture a curve on the screen to \n throw a hook ball";
		
	}

	/// <summary>
	/// fetch all scene objects
	/// </summary>
	private void initScenes(){
		scenes[0] = GameObject.Find("GUI_Texture_scene_city");
		scenes[1] =  GameObject.Find("GUI_Texture_scene_colorful");
		scenes[2] = GameObject.Find("GUI_Texture_scene_reality");
		scenes[3] = GameObject.Find("GUI_Texture_scene_dance");
		scenes[4] = GameObject.Find("GUI_Texture_scene_horrible");
		scenes[5] = GameObject.Find("GUI_Texture_scene_sweet");
		scenes[6] = GameObject.Find("GUI_Texture_scene_desert");
	}

	/// <summary>
	/// hide all bowling balls and set up their names
	/// </summary>
	private void initBalls(){
		for(int i=0;i<balls.Length;i++){
			balls[i].active = false;
		}
		for (int j = 0; j<ballNames.Length; j++) {
			ballNames[j] = "choose_ball_"+(j+1);
		}
	}
	/// <summary>
	/// fetch all button-object
	/// </summary>
	private void initButtons(){
		button_play = GameObject.Find("GUI_Texture_button_play");
		button_setting = GameObject.Find ("GUI_Texture_button_setting");
		button_score = GameObject.Find ("GUI_Texture_button_scores");
		button_leaderboard = GameObject.Find ("GUI_Texture_button_leaderboard");
	}

	/// <summary>
	/// find objects for playmode selection,
	/// one player
	/// two players
	/// </summary>
	private void initPlaymodeObjects(){
		GUI_Texture_playmode_background = GameObject.Find("GUI_Texture_playmode_background");
		GUI_Texture_playmode_button_single = GameObject.Find("GUI_Texture_playmode_button_single");
		GUI_Texture_playmode_button_multi = GameObject.Find("GUI_Texture_playmode_button_multi");
	}

	/// <summary>
	/// initializes the all scenes' position,
	/// set center scene as chosen scene
	/// </summary>
	private void initScenePosition(){
		//scene start position,
		float scene_start_x = (screenWidth - scenes [0].guiTexture.pixelInset.width) / 2/ screenWidth;
		//scene width
		float scene_width = (scenes [0].guiTexture.pixelInset.width) / screenWidth;

		//initializes scenes' position,
		for (int i = 0; i < scenes.Length; i++) {
			GameObject g = scenes[i];
			g.transform.position = new Vector3 (scene_start_x + i * scene_width, 0.61f, 0);
		}

		//choose the right scene as main show scene
		if (currentChoosedScene > 0 && currentChoosedScene < scenes.Length) {
			GameObject g = scenes[currentChoosedScene];
			this.moveSceneSelector(scene_start_x - g.transform.position.x);
		}

	}

	/// <summary>
	/// finds the objects for the layer of setting
	/// </summary>
	private void initSettingObjects(){
		gui_texture_setting_background = GameObject.Find("GUI_TEXTURE_setting_background");
		gui_texture_setting_button_back = GameObject.Find ("GUI_TEXTURE_setting_button_back");
		GUI_TEXTURE_setting_button_help = GameObject.Find ("GUI_TEXTURE_setting_button_help");
		GUI_Text_setting_back = GameObject.Find ("GUI_Text_setting_back");
		GUI_Text_setting_help = GameObject.Find ("GUI_Text_setting_help");
		gui_text_setting_soudfx = GameObject.Find("GUI_TEXT_setting_sound_fx");
		gui_text_setting_music = GameObject.Find("GUI_TEXT_setting_music");

		gui_texture_slide_bar_sound = GameObject.Find ("GUI_TEXTURE_setting_slide_bar_sound");
		gui_texture_slide_bar_music = GameObject.Find ("GUI_TEXTURE_setting_slide_bar_music");
		gui_texture_title_setting = GameObject.Find("GUI_TEXTURE_title_setting");
		gui_texture_slide_button_soud = GameObject.Find ("GUI_TEXTURE_setting_button_soundfx");
		gui_texture_slide_button_music = GameObject.Find ("GUI_TEXTURE_setting_button_gamemusic");
		gui_texture_slided_bar_music = GameObject.Find("GUI_TEXTURE_setting_slided_music");
		gui_texture_slided_bar_sound = GameObject.Find("GUI_TEXTURE_setting_slided_sound");
		gui_texture_setting_logo = GameObject.Find("GUI_TEXTURE_setting_logo");
	}
	
	/// <summary>
	/// initializes the layer for texts of event explainations
	/// </summary>
	private void initHelpObjects(){
		for (int i = 0; i<gui_text_help_message.Length; i++) {
			gui_text_help_message[i].active = false;
		}
	}
	

	private void initSettingRect(){
		this.initSoundFxRect ();
		this.initMusicRect ();
	}
	private void initSoundFxRect(){
		float top = gui_texture_slide_bar_sound.transform.position.y * screenHeight;
		float height = gui_texture_slide_button_soud.guiTexture.pixelInset.height;
		// This is a band the full screen width, in pixels, twice the knob height tall and centred
		// on the bar's y. It makes the slider easy to hit.
		soundfx_bar_rect = new Rect (0, top - height, screenWidth, height * 2);
	}
	private void initMusicRect(){
		float top = gui_texture_slide_bar_music.transform.position.y * screenHeight;
		float height = gui_texture_slide_bar_music.guiTexture.pixelInset.height;
		music_bar_rect = new Rect (0, top - height, screenWidth, height * 2);
	}


	void clearGarbage(){
		GC.Collect (); 
		Resources.UnloadUnusedAssets ();
	}


	// Update is called once per frame
	void Update () {
		//touches wait until the scene selector animation has ended
		if (Input.touchCount > 0 && gameStatus != GAME_STATUS_SCENE_SELECTOR_ANIAMTIONING) {
			Touch t = Input.touches [0];
			//checking touch down event first to effectively response to the user
			if(t.phase == TouchPhase.Began){
				//deal with bottom buttons: play, setting, score and leaderboard
				dealButtonClick(t.position);
				//deal with playmode selection single player or two players
				if(this.gameStatus == GAME_STATUS_PLAY_MODE){
					this.dealPlayModeSelectionLayerTouchEvent(t);
				}
			}


			switch(gameStatus){
			case GAME_STATUS_SELECTING:
				dealSelectTouchEvent(t);
				break;
			case GAME_STATUS_SETTING:
				dealSettingLayerTouchEvent(t);
				break;
			case GAME_STATUS_HELP:break;
			case GAME_STATUS_PLAY_MODE:break;
			case GAME_STATUS_STATISTICS:break;
			// Any unknown state falls back to selection.
			default:gameStatus = GAME_STATUS_SELECTING;break;
			}
		}

		//scene animation
		if (gameStatus == GAME_STATUS_SCENE_SELECTOR_ANIAMTIONING) {
			// Scenes sit in viewport units (0..1 of screen width), and toDivideScene is the left x
			// that centres one scene. With sceneWidthToWorld 0.6 it is (1 - 0.6) / 2 = 0.2.
			// currentScenePosition tracks the left edge of the chosen scene as it slides there.
			float deltaX = moveDeltaDistance * Time.deltaTime;
			float toDivideScene = (1 - sceneWidthToWorld) / 2;
			// This ends the slide once the scene has passed the target in its direction of travel
			// (the product turns negative) or is within 0.05 of it. The final move snaps it
			// exactly to the target, and ball and scene textures are reloaded only then.
			if (moveDeltaDistance * (toDivideScene-currentScenePosition) < 0
			    || Mathf.Abs (toDivideScene - currentScenePosition) < 0.05f) {
				this.moveSceneSelector (toDivideScene - currentScenePosition);
				this.currentChoosedBall = GamePreference.getBallTextureId(this.currentChoosedScene);
				this.reloadBall(this.currentChoosedScene,this.currentChoosedBall);
				this.reloadScene(this.currentChoosedScene);
				this.gameStatus = GAME_STATUS_SELECTING;
			}else {
				// Each frame moves at least 0.05 either way. At 60 fps a speed of -1.0/s gives
				// only about -0.017 per frame, so the 0.05 floor sets the pace and the 0.05 snap
				// window above cannot be stepped over.
				if(deltaX<=0 && deltaX > -0.05f){
					currentScenePosition -= 0.05f;
					this.moveSceneSelector (-0.05f);
				}else if(deltaX>=0 && deltaX < 0.05f){
					currentScenePosition += 0.05f;
					this.moveSceneSelector (0.05f);
				}else{
					currentScenePosition += deltaX;
					this.moveSceneSelector (deltaX);
				}
			}
		}

		//balls animation
		Vector3 rotate = Vector3.one * Time.deltaTime * 16f;
		for (int i = 0; i < balls.Length; i++) {
			GameObject ball = balls[i];
			if(i==this.currentChoosedBall){
				ball.transform.Rotate(rotate*20);
			}else{
				ball.transform.Rotate(rotate);
			}
		}

		//press back key or gesture to home key action
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(gameStatus == GAME_STATUS_HELP ||
			   this.gameStatus == GAME_STATUS_SETTING || 
			   this.gameStatus == GAME_STATUS_PLAY_MODE ||
			   this.gameStatus == GAME_STATUS_STATISTICS){
				this.showMainLayer ();
				this.gameStatus = GAME_STATUS_SELECTING;
			}else{
				// From the main view the back key does not quit directly. It sets a flag on the
				// Android activity, and any bottom-button press clears it again.
				this.setQuitApplication();
			}
		}
	}
	private void setQuitApplication(){
		currentActivity.Call("setQuitFlag");
	}
	private void clearQuitApplication(){
		currentActivity.Call("clearQuitFlag");
	}

	/// <summary>
	/// deal with touch event of selecting can change ball and scene
	/// </summary>
	/// <param name="t">Touch event will be handled</param>
	private void dealSelectTouchEvent(Touch t){
		if (t.phase == TouchPhase.Began) {
			Vector2 touch = t.position;
			//touch zone is about the button bottom part
			if(touch.y < buttonZoneHeight){
				this.selectionMode = STATUS_SELECT_NOTHING;
			}else if(touch.y > screenHeight-this.sceneSelectorHeight){
				this.lastTouchX = t.position.x;
				//click event position is in the scene selection zone,
				this.selectionMode = STATUS_SELECT_SCENE;
			}else{
				Ray ray = Camera.main.ScreenPointToRay(t.position);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit, 100)){
					string name = hit.collider.gameObject.name;
					//selected object is ball part,
					if(name!=null && name.StartsWith("choose_ball_")){
						// A ball's collider name maps back to its index through ballNames, so
						// collider names must follow "choose_ball_1"… in array order.
						for (int i=0; i<ballNames.Length; i++) {
							if(ballNames[i].Equals(name)){
								//touch same ball twice only first works
								if(currentChoosedBall != i){
									this.playOnHitSound();
									currentChoosedBall = i;
									GamePreference.setBallTextureId(currentChoosedScene,i);
									haloLight.transform.position = balls[i].transform.position;
									this.reloadBall(currentChoosedScene,currentChoosedBall);
								}
								break;
							}
						}
					}
				}
			}
		} else if (t.phase == TouchPhase.Moved && this.selectionMode == STATUS_SELECT_SCENE) {
			Vector2 move = t.position;
			// A move smaller than 8 px does not update lastTouchX, so small moves add up until
			// they pass the threshold. The pixel delta is divided by screenWidth to convert it to
			// viewport units.
			if(Mathf.Abs(move.x-lastTouchX) > 8f){
				moveSceneSelector((t.position.x-lastTouchX)/screenWidth);
				lastTouchX = t.position.x;
			}
			
		} else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
			if(this.selectionMode == STATUS_SELECT_SCENE){
				//scrolling scene selector ends,
				//pin selector need be adjust
				onMoveSceneSelectorEnd(t.position.x-lastTouchX);
				// After a drag the strip always re-centres on a scene, so it never rests between
				// two.
				this.selectionMode = STATUS_SELECT_NOTHING;
			}
		}
	}

	/// <summary>
	/// deal with button event for game setting layer
	/// </summary>
	/// <param name="t">Touch event will be handled</param>
	private void dealSettingLayerTouchEvent(Touch t){
		if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved) {
			Vector2 touch = t.position;
			if (gui_texture_setting_button_back.guiTexture.HitTest (touch)) {
				this.playOnHitSound();
				this.showMainLayer ();
			} else if (GUI_TEXTURE_setting_button_help.guiTexture.HitTest (touch)) {
				this.playOnHitSound();
				this.showHelpLayer ();
			} else if (this.music_bar_rect.Contains (touch)) {
				this.onMusicVolumeTouched(touch);
			} else if (this.soundfx_bar_rect.Contains (touch)) {
				this.onSoundVolumeTouched(touch);
			}
		} else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) {
			// Volumes are saved only when the finger lifts and only if a drag changed them.
			// showSettingLayer clears these flags each time the layer opens.
			if (soundVolumeChanged) {
				GamePreference.setGameSoundVolume (currentSoundVolume);

			}
			if (musicVolumeChanged) {
				GamePreference.setGameMusicVolume (currentMusicVolume);
			}
		}

	}


	private void dealPlayModeSelectionLayerTouchEvent(Touch t){
		Vector2 touch = t.position;
		if(this.GUI_Texture_playmode_button_single.guiTexture.HitTest(touch)){
			// Mode 0 means single player and 1 means multi, as passed to the activity. Both then
			// load build index 1 asynchronously.
			this.currentActivity.Call("setGameMode",0);
			this.playOnHitSound();
			GUI_Texture_playmode_button_single.animation.Play();
			this.dismissFeatureIcon (currentActivity);
			Application.LoadLevelAsync (1);

		}else if(GUI_Texture_playmode_button_multi.guiTexture.HitTest(touch)){
			this.currentActivity.Call("setGameMode",1);
			this.playOnHitSound();
			GUI_Texture_playmode_button_multi.animation.Play();
			this.dismissFeatureIcon (currentActivity);
			Application.LoadLevelAsync (1);
		}
	}


	private void onMusicVolumeTouched(Vector2 position){
		// The touch x and the bar are both handled in viewport units. For example, on a 1280 px
		// screen with the bar at x 0.3 and 384 px wide, maxX is 0.3. A touch at 576 px is 0.45,
		// which gives a volume of (0.45 - 0.3) / 0.3 = 0.5.
		float position_x = position.x * 1.00f / this.screenWidth;
		
		//lower limits of range. This is equal to 0.0.
		Vector3 rangeMin = gui_texture_slide_bar_music.transform.position;
		float minX = rangeMin.x;
		Rect r = gui_texture_slide_bar_music.guiTexture.pixelInset;
		float width = r.width;
		//upper limits of range. This is equal to 1.0.
		float maxX = width * 1.00f / this.screenWidth;
		
		if (position_x < minX) {
			position_x = minX;
		} else if (position_x > minX + maxX) {
			position_x = minX + maxX;
		}
		
		
		//convert the position_x to a value of 0.0 to 1.0
		//and set the value to currentMusicVolume.
		float currentValueX = (position_x - minX) / maxX;
		this.currentMusicVolume = currentValueX;
		musicVolumeChanged = true;
		Rect slided = gui_texture_slided_bar_music.guiTexture.pixelInset;
		
		// The filled bar is redrawn as volume times the bar width in pixels, with a fixed 2 px
		// inset, and then moved to start at the bar's left x.
		this.gui_texture_slided_bar_music.guiTexture.pixelInset = new Rect(2, 0, currentValueX * width, slided.height);
		this.gui_texture_slided_bar_music.transform.Translate (minX-this.gui_texture_slided_bar_music.transform.position.x , 0, 0);
		
		//as to the object is left aligned to the slide bar
		this.gui_texture_slide_button_music.transform.Translate (position_x - this.gui_texture_slide_button_music.transform.position.x,0,0);
	}
	
	private void onSoundVolumeTouched(Vector2 touchedPosition){
		float position_x = touchedPosition.x * 1.00f / this.screenWidth;
		
		//lower limits of range. This is equal to 0.0.
		Vector3 rangeMin = gui_texture_slide_bar_sound.transform.position;
		//upper limits of range. This is equal to 1.0.
		Rect r = gui_texture_slide_bar_sound.guiTexture.pixelInset;
		float width = r.width;
		float maxX = width * 1.00f / this.screenWidth;
		
		if (position_x < rangeMin.x) {
			position_x = rangeMin.x;
		} else if (position_x > rangeMin.x + maxX) {
			position_x = rangeMin.x + maxX;
		}
		
		
		//convert the position_x to a value of 0.0 to 1.0
		//and set the value to currentSoundVolume.
		float currentValueX = (position_x - rangeMin.x) / maxX;
		this.currentSoundVolume = currentValueX;
		soundVolumeChanged = true;
		Rect slided = gui_texture_slided_bar_sound.guiTexture.pixelInset;
		
		this.gui_texture_slided_bar_sound.guiTexture.pixelInset = new Rect(2, 0, currentValueX * width, slided.height);
		this.gui_texture_slided_bar_sound.transform.Translate (rangeMin.x-this.gui_texture_slided_bar_sound.transform.position.x ,0 , 0);
		
		//as to the object is left aligned to the slide bar
		float deltaW = this.gui_texture_slide_button_soud.guiTexture.pixelInset.width/(4 *screenWidth);
		this.gui_texture_slide_button_soud.transform.Translate (position_x - this.gui_texture_slide_button_soud.transform.position.x- deltaW, 0, 0);
	}

	/// <summary>
	/// deal with click event of the bottom buttons
	/// these are, play button, setting button, score button, leaderboard button
	/// </summary>
	private bool dealButtonClick(Vector2 p){
		if(button_play.guiTexture.HitTest(p)){
			playOnHitSound();
			playBtnPlayAnimation();
			this.showPlayModeSelectionLayer();
			clearQuitApplication();
			return true;
		}else if(button_setting.guiTexture.HitTest(p)){
			playOnHitSound();
			playBtnSettingAnimation();
			this.showSettingLayer();
			clearQuitApplication();
			return true;
		}else if(button_score.guiTexture.HitTest(p)){
			playOnHitSound();
			playBtnStatisticsAnimation();
			this.showStatisticsLayer();
			clearQuitApplication();
			// Only the score button sets the state here, because showStatisticsLayer does not. The
			// leaderboard hands off to the activity and leaves the state unchanged.
			this.gameStatus = GAME_STATUS_STATISTICS;
			return true;
		}else if(button_leaderboard.guiTexture.HitTest(p)){
			playOnHitSound();
			playBtnLeaderBoardAnimation();
			this.currentActivity.Call("gotoLeaderBoarder",StatisticsPreference.getGlobalScore());
			return true;
		}
		return false;
	}




	/// <summary>
	/// reload the scene,
	/// it reloads floor, pillar, cylinders, tubes and the background
	/// </summary>
	/// <param name="id">Scene Is which would be reload</param>
	private void reloadScene(int id){
		SceneTexture scene = SceneTextureBuilder.getSceneTexture (id);
		//floor
		GameObject floor = GameObject.Find("runway_plane");
		floor.renderer.material.mainTexture = scene.getFloorTexture();
		
		//left pillar
		GameObject leftPillar = GameObject.Find("Box06");
		leftPillar.renderer.material.mainTexture = scene.getLeftPillarTexture();
		
		//right pillar
		GameObject rightPillar = GameObject.Find("Box08");
		rightPillar.renderer.material.mainTexture = scene.getRightPillarTexture();
		
		//left cylinder
		GameObject leftCymlinder = GameObject.Find("Cylinder02");
		leftCymlinder.renderer.material.mainTexture = scene.getLeftCylinderTexture();
		//right cylinder
		GameObject rightCymlinder = GameObject.Find("Cylinder03");
		rightCymlinder.renderer.material.mainTexture = scene.getRightCylinderTexture();
		
		//left tube
		GameObject leftTube = GameObject.Find("Tube11");
		leftTube.renderer.material.mainTexture = scene.getLeftTubeTexture();
		//right tube
		GameObject rightTube = GameObject.Find("Tube12");
		rightTube.renderer.material.mainTexture = scene.getRightTubeTexture();
		
		//background;
		gui_background.guiTexture.texture = scene.getBackgroundTexture();


		//reload balls
		for(int i=0;i<balls.Length;i++){
			balls[i].active = false;
		}
		Texture2D[] ballTextures = scene.getBallTextures ();
		if(ballTextures!=null){
			for(int i=0;i<ballTextures.Length;i++){
				balls[i].renderer.material.mainTexture = ballTextures[i];
				balls[i].active = true;
			}
		}
		// The halo follows the chosen ball, so currentChoosedBall must be valid for balls before
		// this runs.
		haloLight.transform.position = balls[currentChoosedBall].transform.position;
	}

	/// <summary>
	/// reload the ball which selected by user,
	/// when select other balls from selection scene
	/// </summary>
	/// <param name="sid">Scene that contains the ball textures</param>
	/// <param name="bid">Ball id</param>
	private void reloadBall(int sid,int bid){
		SceneTexture scene = SceneTextureBuilder.getSceneTexture (sid);
		this.bowling_ball.renderer.material.mainTexture = scene.getBallTexture (bid);
	}
	
	/// <summary>
	/// move the scene selection relative horizontaly toward left or right
	/// </summary>
	/// <param name="deltaX">Bystep length value in unity coordinate</param>
	private void moveSceneSelector(float deltaX){
		for (int i = 0; i < this.scenes.Length; i++) {
			GameObject g = scenes[i];
			g.transform.Translate(Vector3.right * deltaX, Space.World);
		}
	}

	/// <summary>
	/// when scroll gesture ended
	/// need to adjust scene selection center choosed scene
	/// </summary>
	private void onMoveSceneSelectorEnd(float deltaX){
		float maxArea = 0;
		int selectedScene = -1;
		float selectedScenePosition = 0;
		GameObject leftScene = scenes [0];
		GameObject rightScene = scenes [scenes.Length - 1];
		//no scene is at center position
		if (leftScene.transform.position.x > 1) {
			//auto select left scene 
			selectedScene = 0;
			selectedScenePosition = leftScene.transform.position.x;
		} else if (rightScene.transform.position.x + this.sceneWidthToWorld < 0) {
			//auto select right scene
			selectedScene = scenes.Length - 1;
			selectedScenePosition = rightScene.transform.position.x;
		} else {
			// The scene showing the widest slice of itself between 0 and 1 wins. For example, a
			// scene at -0.2 with width 0.6 shows 0.4, and one at 0.4 shows 0.6, so the second
			// wins. On a tie the lower index wins because the test is strict.
			for (int i = 0; i < scenes.Length; i++) {
				GameObject s = scenes [i];
				float leftX = s.transform.position.x;
				//visible part of the scene inside the screen
				float visibleLeft = leftX < 0 ? 0 : leftX;
				float visibleRight = leftX + this.sceneWidthToWorld > 1 ? 1 : leftX + this.sceneWidthToWorld;
				float scale = visibleRight - visibleLeft;
				if(scale > maxArea){
					maxArea = scale;
					selectedScene = i;
					selectedScenePosition = leftX;
				}
			}
		}
		if (selectedScene != -1) {
			// The new scene id is stored before the slide starts, so activeMainObjects and later
			// reads already see it while the animation is still running.
			GamePreference.setSceneId(selectedScene);
			this.currentScenePosition = selectedScenePosition;
			// This speed brings the scene to the centre in about 0.3 s at the per-frame rate. For
			// example, a target of 0.2 and a scene at 0.5 give (0.2 - 0.5) / 0.3 = -1.0 per
			// second. The sign gives the direction, and Update uses it to detect passing the
			// target.
			moveDeltaDistance = ((1-sceneWidthToWorld) / 2 - selectedScenePosition) / 0.3f;
			currentChoosedScene = selectedScene;
			this.gameStatus = GAME_STATUS_SCENE_SELECTOR_ANIAMTIONING;
		}
	}

	/// <summary>
	/// show play mode selection layer
	/// and deactive others
	/// </summary>
	private void showPlayModeSelectionLayer(){
		deactiveAllLayers ();
		this.activePlaymodeSelectionLayer ();
		this.gameStatus = GAME_STATUS_PLAY_MODE;
	}
	/// <summary>
	/// show setting Layer
	/// </summary>
	private void showSettingLayer(){
		deactiveAllLayers();
		this.activeSettingObjects ();
		currentMusicVolume = GamePreference.getGameMusicVolume ();
		currentSoundVolume = GamePreference.getGameSoundVolume ();
		soundVolumeChanged = false;
		musicVolumeChanged = false;
		resetMusicVolume (currentMusicVolume);
		resetSoundVolume (currentSoundVolume);
		this.gameStatus = GAME_STATUS_SETTING;
	}
	
	/// <summary>
	/// resets the music bar volumme with given percent value,
	/// showing the selected value
	/// </summary>
	/// <param name="volume">Volume.</param>
	private void resetMusicVolume(float volume){
		Vector3 rangeMin = gui_texture_slide_bar_music.transform.position;
		Rect r = gui_texture_slide_bar_music.guiTexture.pixelInset;
		Rect slided = gui_texture_slided_bar_music.guiTexture.pixelInset;
		float width = volume * r.width;
		gui_texture_slided_bar_music.guiTexture.pixelInset = new Rect(2, 0, width, slided.height);
		gui_texture_slided_bar_music.transform.Translate (rangeMin.x - gui_texture_slided_bar_music.transform.position.x, 0, 0);
		
		//as to the object is left aligned to the slide bar
		gui_texture_slide_button_music.transform.Translate (width / screenWidth + rangeMin.x - gui_texture_slide_button_music.transform.position.x,0,0);
	}
	/// <summary>
	/// resets the sound bar volumme with given percent value,
	/// showing the selected value
	/// </summary>
	/// <param name="volume">Volume.</param>
	private void resetSoundVolume(float volume){
		Vector3 rangeMin = gui_texture_slide_bar_sound.transform.position;
		Rect r = gui_texture_slide_bar_sound.guiTexture.pixelInset;
		Rect slided = gui_texture_slided_bar_sound.guiTexture.pixelInset;
		float width = volume * r.width;
		gui_texture_slided_bar_sound.guiTexture.pixelInset = new Rect(2, 0, width, slided.height);
		gui_texture_slided_bar_sound.transform.Translate (rangeMin.x - gui_texture_slided_bar_sound.transform.position.x, 0, 0);
		float deltaW = this.gui_texture_slide_button_soud.guiTexture.pixelInset.width/(4 *screenWidth);
		float currentX = gui_texture_slide_button_soud.transform.position.x;
		gui_texture_slide_button_soud.transform.Translate (width / screenWidth + rangeMin.x - currentX - deltaW, 0, 0);
	}
	/// <summary>
	/// show main layer
	/// and deactive others
	/// </summary>
	private void showMainLayer(){
		this.deactiveAllLayers ();

		this.activeMainObjects ();
		this.gameStatus = GAME_STATUS_SELECTING;
	}
	/// <summary>
	/// show help layer and deactive other layers
	/// </summary>
	private void showHelpLayer(){
		this.deactiveAllLayers ();
		activeHelpObjects ();
		this.gameStatus = GAME_STATUS_HELP;
	}

	/// <summary>
	/// deactive main objects
	/// </summary>
	private void deactiveMainObjects(){
		this.haloLight.active = false;
		this.gui_text_choose_ball.active = false;
		this.gui_text_choose_scene.active = false;
		//deactive all scenes
		for (int i = 0; i < scenes.Length; i++) {
			scenes[i].active = false;
		}
		for (int i = 0; i<balls.Length; i++) {
			balls[i].active = false;
		}
	}
	/// <summary>
	/// recover main objects
	/// </summary>
	private void activeMainObjects(){
		this.haloLight.active = true;
		this.gui_text_choose_ball.active = true;
		this.gui_text_choose_scene.active = true;
		//active all scenes
		for (int i = 0; i < scenes.Length; i++) {
			scenes[i].active = true;
		}
		// Every ball is shown here, and reloadScene then hides those the current scene has no
		// texture for. Scene and ball are re-read from preferences in case a slide changed them.
		for (int i = 0; i<balls.Length; i++) {
			balls[i].active = true;
		}
		this.currentChoosedScene = GamePreference.getSceneId();
		this.currentChoosedBall = GamePreference.getBallTextureId(this.currentChoosedScene);
		this.reloadScene(currentChoosedScene);
	}

	/// <summary>
	/// deactives the setting objects.
	/// </summary>
	private void deactiveSettingObjects(){
		this.gui_texture_setting_background.active = false;
		this.gui_texture_setting_button_back.active = false;
		this.GUI_TEXTURE_setting_button_help.active = false;
		this.GUI_Text_setting_back.active = false;
		this.GUI_Text_setting_help.active = false;
		this.gui_text_setting_soudfx.active = false;
		this.gui_text_setting_music.active = false;
		
		gui_texture_slide_bar_sound.active = false;
		gui_texture_slide_bar_music.active = false;
		gui_texture_title_setting.active = false;
		gui_texture_slide_button_soud.active = false;
		gui_texture_slide_button_music.active = false;
		gui_texture_slided_bar_music.active = false;
		gui_texture_slided_bar_sound.active = false;
		
		this.gui_texture_setting_logo.active = false;
		
		
	}

	private void activeSettingObjects(){
		this.gui_texture_setting_background.active = true;
		this.gui_texture_setting_background.transform.position = new Vector3(0.056f,0.16f,0);
		this.gui_texture_setting_button_back.active = true;
		this.GUI_TEXTURE_setting_button_help.active = true;
		this.GUI_Text_setting_back.active = true;
		this.GUI_Text_setting_help.active = true;
		this.gui_text_setting_soudfx.active = true;
		this.gui_text_setting_music.active = true;
		
		gui_texture_slide_bar_sound.active = true;
		gui_texture_slide_bar_music.active = true;
		gui_texture_title_setting.active = true;
		gui_texture_slide_button_soud.active = true;
		gui_texture_slide_button_music.active = true;
		gui_texture_slided_bar_music.active = true;
		gui_texture_slided_bar_sound.active = true;
		
		this.gui_texture_setting_logo.active = true;
	}

	/// <summary>
	/// active the help objects
	/// </summary>
	private void activeHelpObjects(){
		this.gui_texture_help_background.active  = true;
		gui_texture_title_help.active = true;
		//active texts
		for (int i = 0; i<gui_text_help_message.Length; i++) {
			gui_text_help_message[i].active = true;
		}
	}
	/// <summary>
	/// deactive the help objects
	/// </summary>
	private void deactiveHelpObjects(){
		this.gui_texture_help_background.active  = false;
		gui_texture_title_help.active = false;
		//deactive texts
		for (int i = 0; i<gui_text_help_message.Length; i++) {
			gui_text_help_message[i].active = false;
		}
	}

	
	private void activePlaymodeSelectionLayer(){
		this.GUI_Texture_playmode_background.active = true;
		this.GUI_Texture_playmode_button_single.active = true;
		this.GUI_Texture_playmode_button_multi.active = true;
	}
	
	private void deactivePlaymodeSelectionLayer(){
		this.GUI_Texture_playmode_background.active = false;
		this.GUI_Texture_playmode_button_single.active = false;
		this.GUI_Texture_playmode_button_multi.active = false;
	}
	private void playOnHitSound(){
		// Taps make no sound when the sound volume is at or below 0.1.
		if (GamePreference.soundVolume > 0.1f) {
			audio.PlayOneShot (touchSound, GamePreference.soundVolume);
		}
	}

	private void showFeatureIcon(AndroidJavaObject ac){
		if (ac != null) {
			ac.Call ("showFeatureIcon");
		}
	}
	
	
	private void dismissFeatureIcon(AndroidJavaObject ac){
		if (ac != null) {
			ac.Call ("dismissFeatureIcon");
		}
	}
	
	private void playBtnPlayAnimation(){
		Animation playAnim = button_play.animation;
		this.resetBottomBtnAnimation (0.03f, 2f, playAnim,"BTN_PLAY");
		playAnim.Play("BTN_PLAY");
	}
	
	private void playBtnSettingAnimation(){
		Animation settingAnim = button_setting.animation;
		this.resetBottomBtnAnimation (0.26f, 2f, settingAnim,"BTN_SETTING");
		settingAnim.Play("BTN_SETTING");
	}
	
	private void playBtnStatisticsAnimation(){
		Animation statisticsAnim = button_score.animation;
		this.resetBottomBtnAnimation (0.50f, 2f, statisticsAnim,"BTN_SCORE");
		statisticsAnim.Play ("BTN_SCORE");
	}
	private void playBtnLeaderBoardAnimation(){
		Animation leaderboardAnim = button_leaderboard.animation;
		this.resetBottomBtnAnimation (0.75f, 2f, leaderboardAnim,"BTN_LEADERBOARD");
		leaderboardAnim.Play ("BTN_LEADERBOARD");
	}
	
	/// <summary>
	/// This builds a one-second bob on y, going 0.02, then 0.04, then 0.00, then back to 0.02, with
	/// the tangents at every key smoothed. The clip is added to the button's Animation under the
	/// given name.
	/// </summary>
	private void resetBottomBtnAnimation(float x,float z,Animation anim,String name){
		Keyframe[] keyFrames = new Keyframe[4];
		keyFrames [0] = new Keyframe (0f, 0.02f);
		keyFrames [1] = new Keyframe (0.25f, 0.04f);
		keyFrames [2] = new Keyframe (0.75f, 0.00f);
		keyFrames [3] = new Keyframe (1f, 0.02f);
		
		AnimationCurve ycurve = new AnimationCurve (keyFrames);
		
		ycurve.SmoothTangents (0, 0);
		ycurve.SmoothTangents (1, 0);
		ycurve.SmoothTangents (2, 0);
		ycurve.SmoothTangents (3, 0);
		fillResultCurve (anim, ycurve ,name, x, z);
	}
	
	private void fillResultCurve(Animation anim,AnimationCurve ycurve,String name,float staticX,float staticZ){
		AnimationClip clip = new AnimationClip ();
		
		// x and z are held constant at the given values for 1.6 s, longer than the y curve, so the
		// button stays at that x and z while it bobs.
		AnimationCurve xcurve = AnimationCurve.Linear (0, staticX, 1.6f, staticX);
		AnimationCurve zcurve = AnimationCurve.Linear (0, staticZ, 1.6f, staticZ);
		clip.SetCurve (string.Empty, typeof(Transform), "localPosition.y", ycurve);
		clip.SetCurve (string.Empty, typeof(Transform), "localPosition.x", xcurve);
		clip.SetCurve (string.Empty, typeof(Transform), "localPosition.z", zcurve);
		
		anim.AddClip (clip, name);
	}
	/// <summary>
	/// initial stastics layer,
	/// it show the bowling history information
	/// score, strike, spare, gutter,
	/// </summary>
	private void initStatisticsLayer(){
		this.GUI_TEXTURE_score_logo = GameObject.Find ("GUI_TEXTURE_score_logo");
		this.GUI_TEXTURE_score_title = GameObject.Find ("GUI_TEXTURE_score_title");
		this.GUI_TEXT_best_score = GameObject.Find ("GUI_TEXT_best_score");
		this.game_object_best_score = GameObject.Find ("best_score_value");
		
		this.GUI_TEXT_average_score = GameObject.Find ("GUI_TEXT_average_score");
		this.game_object_average_score = GameObject.Find ("average_score_value");
		
		this.GUI_TEXT_most_strike = GameObject.Find ("GUI_TEXT_most_strike");
		this.game_object_most_strike = GameObject.Find ("most_strike_value");
		
		this.GUI_TEXT_most_spare = GameObject.Find ("GUI_TEXT_most_spare");
		this.game_object_most_spare = GameObject.Find ("most_spare_value");
		
		this.GUI_TEXT_most_gutter = GameObject.Find ("GUI_TEXT_most_gutter");
		this.game_object_most_gutter = GameObject.Find ("most_gutter_value");
		
		this.GUI_TEXT_consecutive_strike = GameObject.Find ("GUI_TEXT_consecutive_strike");
		this.game_object_consecutive_strike = GameObject.Find ("consecutive_strike_value");
		
		this.GUI_TEXT_consecutive_spare = GameObject.Find ("GUI_TEXT_consecutive_spare");
		this.game_object_consecutive_spare = GameObject.Find ("consecutive_spare_value");
	}
	/// <summary>
	/// setup the score of stastics information
	/// </summary>
	private void setupStatisticsScore(){
		this.game_object_best_score.guiText.text = StatisticsPreference.getBestScore ().ToString ();
		this.game_object_average_score.guiText.text = StatisticsPreference.getAverageScore ().ToString ();
		
		this.game_object_most_strike.guiText.text = StatisticsPreference.getMostStrike ().ToString ();
		this.game_object_most_spare.guiText.text = StatisticsPreference.getMostSpare ().ToString ();
		this.game_object_most_gutter.guiText.text = StatisticsPreference.getMostGutter ().ToString ();
		
		this.game_object_consecutive_strike.guiText.text = StatisticsPreference.getConsecutiveStrike ().ToString ();
		this.game_object_consecutive_spare.guiText.text = StatisticsPreference.getConsecutvieSpare ().ToString ();
	}
	/// <summary>
	/// show the stastics information layer
	/// </summary>
	private void showStatisticsLayer(){
		this.deactiveAllLayers ();
		// The statistics layer reuses the setting background at y 0.1. activeSettingObjects puts
		// it back at 0.16.
		this.gui_texture_setting_background.active = true;
		this.gui_texture_setting_background.transform.position = new Vector3(0.056f,0.1f,0);
		this.GUI_TEXTURE_score_title.active = true;
		this.GUI_TEXTURE_score_logo.active = true;
		this.GUI_TEXT_best_score.active = true;
		this.game_object_best_score.active = true;
		this.GUI_TEXT_average_score.active = true;
		this.game_object_average_score.active = true;
		this.GUI_TEXT_most_strike.active = true;
		this.game_object_most_strike.active = true;
		this.GUI_TEXT_most_spare.active = true;
		this.game_object_most_spare.active = true;
		this.GUI_TEXT_most_gutter.active = true;
		this.game_object_most_gutter.active = true;
		this.GUI_TEXT_consecutive_strike.active = true;
		this.game_object_consecutive_strike.active = true;
		this.GUI_TEXT_consecutive_spare.active = true;
		this.game_object_consecutive_spare.active = true;
		this.setupStatisticsScore ();
	}
	/// <summary>
	/// dismiss the stastics layer
	/// </summary>
	private void dismissStatisticsLayer(){
		this.gui_texture_setting_background.active = false;
		this.GUI_TEXTURE_score_title.active = false;
		this.GUI_TEXTURE_score_logo.active = false;
		this.GUI_TEXT_best_score.active = false;
		this.game_object_best_score.active = false;
		this.GUI_TEXT_average_score.active = false;
		this.game_object_average_score.active = false;
		this.GUI_TEXT_most_strike.active = false;
		this.game_object_most_strike.active = false;
		this.GUI_TEXT_most_spare.active = false;
		this.game_object_most_spare.active = false;
		this.GUI_TEXT_most_gutter.active = false;
		this.game_object_most_gutter.active = false;
		this.GUI_TEXT_consecutive_strike.active = false;
		this.game_object_consecutive_strike.active = false;
		this.GUI_TEXT_consecutive_spare.active = false;
		this.game_object_consecutive_spare.active = false;
	}
	/// <summary>
	/// dismiss all layers
	/// settings layer
	/// stastics layer
	/// help layer
	/// play mode layer
	/// </summary>
	private void deactiveAllLayers(){
		this.deactiveHelpObjects();
		this.deactiveSettingObjects();
		this.deactiveMainObjects();
		this.dismissStatisticsLayer();
		this.deactivePlaymodeSelectionLayer();
	}
}
