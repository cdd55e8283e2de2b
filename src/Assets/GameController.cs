/*
 * Runs one bowling lane as a state machine keyed on gameStatus. Update reads touches to place the
 * ball and measure a flick, turns the flick into forward and sideways force, follows the ball to
 * the pins, waits for them to settle, scores the knocked pins and moves to the next throw.
 * FixedUpdate corrects the rolling ball, and LateUpdate moves the camera between its behind and
 * near poses when flags set earlier in the frame ask for it. Pin state lives in parallel arrays
 * indexed like battles, and two-player mode swaps two score boards and throw counters through
 * scoreBoardRef and roundRef.
 */
using UnityEngine;
using System;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Compared against the value the hosting Android activity returns from getGameMode.
	/// </summary>
	private const int GAME_MODE_SINGLE_PLAYER = 0;
	private const int GAME_MODE_MULTI_PLAYER =1;
	/// <summary>
	/// One score slot per throw: roundRef runs 0 to 17 for the first nine frames (two throws each)
	/// and 18 to 20 for the up-to-three throws of the last frame.
	/// </summary>
	private const int MAX_ROUND = 21;
	/// <summary>
	/// Pin count; sizes every per-pin array and the pin preview icons.
	/// </summary>
	private const int BATTLE_COUNT = 10;
	/// <summary>
	/// Given in pixels of a 480x800 reference layout and scaled in setScrollBallLimit.
	/// </summary>
	private const int WALKWAY_HEIGHT = 82;
	private const float BALL_DIAM = 0.25f; 
	private const float RUNWAY_WIDTH = 1.05f;
	private const float DAMPER_DISTANCE = 0.2f;

	private const float MAX_BALL_FORWARD_FORCE = 560f;
	/// <summary>
	/// adjustZforce subtracts this from a scaled flick speed, so the forward force spans -560 to
	/// -160 along z.
	/// </summary>
	private const float MIN_BALL_FORWARD_FORCE = 160f;
	private const float MAX_BALL_HORIZONTAL_FORCE = 24f;
	private const float GUTTER_BALL_NATURAL_AMPLIFIER = 0.02f;
	private const float GUTTER_BALL_MIN_AMPLIFER = 0.8f;
	private const float GUTTER_BALL_MAX_AMPLIFER = 1.7f;
	/// <summary>
	/// The ball rolls toward negative z, so the faster limit is the more negative one;
	/// onGameRunning keeps v.z between these two values.
	/// </summary>
	private const float MAX_BALL_ROLLING_SPEED = -12f;
	private const float MIN_BALL_ROLLING_SPEED = -5.4f;

	private const float BKR = 0.45359236f;
	/// <summary>
	/// gameStatus is never set before the first Update, so it starts at 0 and falls into the
	/// default branch, as does -1 after a multi-player restart; both wait for the intro word
	/// animation.
	/// </summary>
	private const int GAME_STATUS_PREPARE = 1;
	private const int GAME_STATUS_THROW = 2;
	private const int GAME_STATUS_FLICK_BALL= 3;
	private const int GAME_BALL_RUNNING = 4;
	private const int GAME_BALL_COLLIDERED = 5;
	private const int GAME_STATUS_REST = 6;
	private const int GAME_STATUS_ANIMATIONING= 7;
	private const int GAME_STATUS_NEXT_ROUND = 8;
	private const int GAME_STATUS_SHOW_RESULT = 9;
	private const int GAME_STATUS_GAME_OVER = 10;

	/// <summary>
	/// One text object per throw, filled in by the ScoreBoard objects built in initScoreBoard.
	/// </summary>
	public GameObject[] guiTextScores = new GameObject[MAX_ROUND];
	public GameObject[] guiTotalScores = new GameObject[BATTLE_COUNT];
	public GameObject gui_texture_scoreboard;
	public GameObject totalScore;
	public GameObject guiBackground;
	public GameObject floorObject;

	public GameObject backCamera;
	/// <summary>
	/// Set in Update and consumed once by LateUpdate; cameraSwitched keeps the forward move to one
	/// per throw.
	/// </summary>
	private bool moveCameraForward = false;
	private bool moveCameraBack = false;
	private bool cameraSwitched = false;
	
	public GameObject pinPreviewPanel;
	public GameObject[] pinPreview = new GameObject[BATTLE_COUNT];

	public GameObject anim_word_lets;
	public GameObject anim_word_bowl;
	public GameObject anim_word_strike;
	public GameObject anim_word_spare;
	public GameObject anim_word_turkey;
	public GameObject anim_word_player1;
	public GameObject anim_word_player2;

	public GameObject ballObject;
	private Vector3 ballStartPosition;
	private Quaternion ballStartRotation;
	private Texture2D player1BallUVTexture;
	private Texture2D player2BallUVTexture;
	
	public GameObject[] battles = new GameObject[BATTLE_COUNT];
	/// <summary>
	/// Start transforms recorded by initOriginPositionInfo, the reference for every rack reset and
	/// for the knocked-down test.
	/// </summary>
	private Vector3[] battlePositions = new Vector3[BATTLE_COUNT];
	private Quaternion[] battleRotations = new Quaternion[BATTLE_COUNT];
	/// <summary>
	/// True while the pin at that index counts as standing; getStandBattleCount counts these, and
	/// clearLieDownBattles copies them onto the pins' active state.
	/// </summary>
	private bool [] battleActives = new bool[BATTLE_COUNT];
	
	//used to record flick ball start position
	private Vector2 fingerStartPosition = Vector2.zero;
	/// <summary>
	/// Milliseconds from Environment.TickCount when the finger first touched above scrollBallLimit.
	/// </summary>
	private int startTimeTic;
	
	//used to record flick ball end position
	private Vector2 fingerEndPosition = Vector2.zero;
	private int fingerEndTimeTic;
	/// <summary>
	/// Rightmost and leftmost x the finger reached during the flick; adjustTorqueForce compares
	/// them with the start and end to detect a curved swipe.
	/// </summary>
	private float fingerMaxPosition = 0f;
	private float fingerMinPosition =0f;
	
	private float screenWidth;
	private float screenHeight;
	private float screenWidthScale;
	private float screenHeightScale;
	/// <summary>
	/// Screen y in pixels below which a touch slides the ball sideways instead of starting a flick.
	/// </summary>
	private float scrollBallLimit;
	private float PIXEL_TO_WORLD_RATIO;
	public GameObject fingerTrail;
	public GameObject playerTurn;
	
	private AndroidJavaObject currentActivity;
	/// <summary>
	/// Spin about z that onGameRunning applies once the ball is past z -4.2; set by
	/// adjustTorqueForce and kept from the previous throw when start and end x are equal and no
	/// curve is found.
	/// </summary>
	private float gutter_ball_factor;
	
	private int colliderStartTime;
	private int colliderEndTime;
	
	private ScoreBoard scoreBoardForPlayer2;
	private ScoreBoard scoreBoardForPlayer1;
	private ScoreBoard scoreBoardRef;
	
	private int gameStatus;
	private int player1Round = 0;
	private int player2Round = 0;
	/// <summary>
	/// Throw index of the player now bowling; player1Round and player2Round hold the saved index of
	/// whichever player is waiting.
	/// </summary>
	private int roundRef;
	
	/// <summary>
	/// Counts finished games; onGameOver uses it to decide whether to show the feature view.
	/// </summary>
	private int playedTimes;
	
	/// <summary>
	/// Pins standing before the current throw; integrate scores the difference from the count after
	/// it.
	/// </summary>
	private int standBattleCount;
	/// <summary>
	/// Set when the ball leaves the outer lane bounds; counted as a gutter only if no pin fell,
	/// then cleared by nextRound.
	/// </summary>
	private bool guttered;
	private int playerMode;
	private int curPlayer = 0;
	/// <summary>
	/// Three digit slots of the final score, ones digit first.
	/// </summary>
	private GameObject[] gui_text_final_score = new GameObject[3];	
	private Vector3 cameraBeginPosition;
	private Vector3 cameraBeginRotation;
	private Vector3 cameraNearPosition;
	private Vector3 cameraNearRotation;
	
	private GameObject gui_texture_button_next_round;
	private GameObject gui_texture_button_main_menu;
	private GameObject gui_texture_button_statistics;
	private GameObject gui_texture_score_background;
	private GameObject gui_texture_button_rate;
	
	private GameObject GUI_multi_mode_result;
	private GameObject GUI_Text_player_one_message;
	private GameObject GUI_Text_player_two_message;
	private GameObject GUI_Text_winner_message;
	private GameObject GUI_multi_mode_result_title;

	void Awake()
	{
		// With a single touch, Input.touches[0] is the only finger the handlers read.
		Input.multiTouchEnabled = false;
	}

	void Start()
	{		
		playedTimes = 0;
		CameraAdjust.adjustCameraPosition(backCamera.camera);		
		cameraNearPosition = new Vector3(-0.03431397f, 0.6236784f, -7.000001f);
		cameraNearRotation = new Vector3(6f,180f,0);
		
		// Captured after CameraAdjust runs, so moving the camera back restores the adjusted pose.
		cameraBeginPosition = backCamera.transform.position;
		cameraBeginRotation = backCamera.transform.rotation.eulerAngles;
		
		// Hidden until onNewGame turns it on.
		fingerTrail.active = false;

		// Result-layer objects are found by name while still active, since GameObject.Find skips
		// inactive objects; onNewGame hides them afterwards, so these calls must come first.
		initResultLayerObjects();
		initMultiPlayerResultLayer();
		
		setScrollBallLimit();
		int sceneId = GamePreference.getSceneId();
		SceneTexture sceneTexture = SceneTextureBuilder.getSceneTexture(sceneId);
		loadSceneTextures(sceneTexture,sceneId);
		// Must run before onNewGame, whose resetBattles places pins at the transforms recorded
		// here.
		initOriginPositionInfo();
		
		// The game mode comes from the hosting Android activity, which is also kept for the
		// feature view, statistics and rating calls.
		AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = jcl.GetStatic<AndroidJavaObject>("currentActivity");
		playerMode = currentActivity.Call<int>("getGameMode");
		
		// Needs playerMode, so it follows the activity query.
		initScoreBoard(sceneTexture);
		if(playerMode == GAME_MODE_MULTI_PLAYER)
		{
			int currentBallTextureId = GamePreference.getBallTextureId(sceneId);
			int nextTextureId;
			// Player 2 takes the next ball texture, wrapping to the first: with three textures and
			// current id 2, player 2 gets 0.
			if(currentBallTextureId == sceneTexture.getBallTextures().Length -1)
			{
				nextTextureId = 0;
			}
			else
			{
				nextTextureId = currentBallTextureId + 1;
			}
			
			player1BallUVTexture = sceneTexture.getBallTexture(currentBallTextureId);
			player2BallUVTexture = sceneTexture.getBallTexture(nextTextureId);
		}
		else
		{
			ballObject.renderer.material.mainTexture = sceneTexture.getBallTexture(GamePreference.getBallTextureId(sceneId));
		}
		onNewGame();	
		
	}
	
	/// <summary>
	/// Colours every score text and builds the boards; in two-player mode both boards are built
	/// over the same text objects, so what is shown depends on which board scoreBoardRef points to.
	/// </summary>
	private void initScoreBoard(SceneTexture texture)
	{
		for(int i=0;i<guiTextScores.Length;i++)
		{
			guiTextScores[i].active = false;
			guiTextScores[i].guiText.material.color = texture.getScoreBoardColor();
		}
		for(int i =0;i<guiTotalScores.Length;i++)
		{
			guiTotalScores[i].active = false;
			guiTotalScores[i].guiText.material.color = texture.getScoreBoardColor();
		}
		totalScore.guiText.material.color = texture.getScoreBoardColor();
		if(playerMode == GAME_MODE_MULTI_PLAYER)
		{
			scoreBoardForPlayer2 = new ScoreBoard(guiTextScores,guiTotalScores,gui_texture_scoreboard,totalScore);
			scoreBoardForPlayer1 = new ScoreBoard(guiTextScores,guiTotalScores,gui_texture_scoreboard,totalScore);
		}
		else
		{
			scoreBoardRef = new ScoreBoardSingleMode(guiTextScores,guiTotalScores,gui_texture_scoreboard,totalScore);
		}
		
	}
	
	 /// <summary>
	 /// Puts the lane, score boards and counters back to the start of a game and shows the
	 /// player-one ball texture in two-player mode.
	 /// </summary>
	 void onNewGame()
	{
		fingerTrail.active = true;
		deactiveWordAnimation();
		// When the intro words have already played they are skipped and animationing is cleared,
		// so Update's default branch moves straight to GAME_STATUS_PREPARE; otherwise the default
		// branch waits on WordAnimation flags that this method does not set.
		if(WordAnimation.animated)
		{
			anim_word_lets.active = false;
			anim_word_bowl.active = false;
			WordAnimation.animationing = false;					
		}
		else
		{
			anim_word_lets.active = true;
			anim_word_bowl.active = true;		
			anim_word_lets.animation.Play();
			anim_word_bowl.animation.Play();
		}		
		
		deactiveResultLayer();
		deactiveMultiPlayerResultLayer();
		resetBattles();
		ballObject.rigidbody.isKinematic = true;
		cameraSwitched = false;
		moveCameraForward = false;
		moveCameraBack =false;
		for(int i=0;i<battleActives.Length;i++)
		{
			battleActives[i] = true;
		}
		standBattleCount = BATTLE_COUNT;		
		guttered =false;
		curPlayer = 0;
		player1Round =0;
		player2Round = 0;
		// Play always starts with player 1 at throw 0.
		roundRef = player1Round;
		
		if(playerMode == GAME_MODE_MULTI_PLAYER)
		{
			playerTurn.active = true;			
			playerTurn.guiText.text = "1";
			scoreBoardForPlayer1.reset();
			scoreBoardForPlayer2.reset();	
			scoreBoardRef = scoreBoardForPlayer1;
			ballObject.renderer.material.mainTexture = player1BallUVTexture;		
		}
		else
		{
			playerTurn.active = false;
			scoreBoardRef.reset();
		}

	}
	

	/// <summary>
	/// Records the ball and pin poses as placed in the scene; resetBall, resetBattles, reputBattles
	/// and the 0.12 displacement test in checkLieDownBattles all measure from these values.
	/// </summary>
	private void initOriginPositionInfo()
	{
		GameObject ball = ballObject;
		ballStartPosition = new Vector3(ball.transform.position.x,ball.transform.position.y,ball.transform.position.z);
		ballStartRotation = new Quaternion(ball.transform.rotation.x,ball.transform.rotation.y,ball.transform.rotation.z,ball.transform.rotation.w);
		
		for(int i=0;i<battles.Length;i++)
		{
			GameObject battle = battles[i];
			battlePositions[i] = new Vector3(battle.transform.position.x,battle.transform.position.y,battle.transform.position.z);
			battleRotations[i] = new Quaternion(battle.transform.rotation.x,battle.transform.rotation.y,battle.transform.rotation.z,battle.transform.rotation.w);
		}
	}
	
	/// <summary>
	/// Applies the chosen scene's textures to lane objects found by name; the pillars are textured
	/// only for the SCENE_TEXTURE_REALITY scene and hidden in every other scene.
	/// </summary>
	private void loadSceneTextures(SceneTexture texture,int senId)
	{
		//the floor
		GameObject floor = GameObject.Find("runway_plane");
		floor.renderer.material.mainTexture = texture.getFloorTexture();
		
		//load the pillar texture of scene id 2
		GameObject pillar_left = GameObject.Find("Box06");
		GameObject pillar_right = GameObject.Find("Box08");
		if(senId == SceneTextureBuilder.SCENE_TEXTURE_REALITY)
		{
			pillar_left.renderer.material.mainTexture = texture.getLeftPillarTexture();
			pillar_right.renderer.material.mainTexture = texture.getRightPillarTexture();
		}
		else
		{
			pillar_left.active = false;
			pillar_right.active = false;
		}
		
		//load the cylinder texture 
		GameObject cylinder_left = GameObject.Find("Cylinder02");
		cylinder_left.renderer.material.mainTexture = texture.getLeftCylinderTexture();
		GameObject cylinder_right = GameObject.Find("Cylinder03");
		cylinder_right.renderer.material.mainTexture = texture.getRightCylinderTexture();
		
		//load the light-bar texture
		GameObject tube_left = GameObject.Find("Tube11");
		tube_left.renderer.material.mainTexture = texture.getLeftTubeTexture();
		
		GameObject tube_right = GameObject.Find("Tube12");
		tube_right.renderer.material.mainTexture = texture.getRightTubeTexture();
		
		//load the walkway texture
		GameObject walkway = GameObject.Find("lane");
		walkway.renderer.material.mainTexture = texture.getWalkWayTexture();
		
		//load the background texture
		GameObject background = GameObject.Find("Plane_wall");
		background.renderer.material.mainTexture = texture.getWallPicture();		
		
		//load the scoreboard texture
		GameObject gameBoard = GameObject.Find("GUI_Texture_scoreboard");
		gameBoard.guiTexture.texture = texture.getScoreBoardTexture();
		
		guiBackground.guiTexture.texture = texture.getBackgroundTexture();
	}
	
	/// <summary>
	/// Scales the 480x800 layout to the display. Example at 1080x1920: height scale 2.4, limit =
	/// 82*2.4 + 0.25*1080/1.05, about 196.8 + 257.1 = 453.9 pixels, and one pixel moves the ball
	/// 0.94/1080 world units.
	/// </summary>
	private void setScrollBallLimit()
	{
		screenWidth = Screen.currentResolution.width;
		screenHeight = Screen.currentResolution.height;
		screenWidthScale = screenWidth*1.0f/480;
		screenHeightScale = screenHeight*1.0f/800;
		scrollBallLimit = WALKWAY_HEIGHT * (screenHeightScale) + BALL_DIAM*screenWidth/RUNWAY_WIDTH;	
		PIXEL_TO_WORLD_RATIO = 0.94f / screenWidth;

	}
	 
	/// <summary>
	/// Forces a full collection and frees unreferenced assets; run when the result layer appears.
	/// </summary>
	private void clearGarbage()
	{
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Ball corrections run at the physics rate, and only while the ball is rolling.
	/// </summary>
	void FixedUpdate()
	{
		if(gameStatus == GAME_BALL_RUNNING)
		{
			onGameRunning();
		}
	}
	
	/// <summary>
	/// Keeps pins and ball above y -0.6 inside the pit walls: a body past the back wall or a side
	/// wall has that velocity component reversed and scaled by 0.2, so v.x 3 becomes -0.6. The ball
	/// is also clamped back to the wall, pins are not.
	/// </summary>
	private void checkGrooveCollider()
	{
		for(int i=0;i<battles.Length;i++)
		{
			GameObject battle = battles[i];
			if(battle.active)
			{
				Vector3 position = battle.transform.position;
				if(position.y > -0.6f)
				{
					Vector3 v = battle.rigidbody.velocity;
		
					// v is reused, so a later side-wall write also carries the changed z
					// component.
					if(position.z < - 10.7f)
					{
						v.z = v.z*-0.2f;
						battle.rigidbody.velocity = v;
					}
					
					if(position.x > 0.876f)
					{
						v.x = v.x*-0.2f ;
						battle.rigidbody.velocity = v;
					}
					
					if(position.x < -0.97f)
					{
						v.x = v.x*-0.2f;
						battle.rigidbody.velocity = v;
					}					
				}
			}
		}
		
		if(ballObject.active)
		{
			Vector3 ballPos = ballObject.transform.position;
			if(ballPos.y > -0.6f)
			{
				Vector3 v = ballObject.rigidbody.velocity;
		
				if(ballPos.z < - 10.393470573425f)
				{
					ballPos.z = -10.393470573425f;
					ballObject.transform.position = ballPos;
					v.z = v.z*-0.2f;
					ballObject.rigidbody.velocity = v;
				}
					
					if(ballPos.x > 0.876f)
					{
						ballPos.x = 0.876f;
						ballObject.transform.position = ballPos;
						v.x = v.x*-0.2f ;
						ballObject.rigidbody.velocity = v;
					}
					
					if(ballPos.x < -0.97f)
					{
						ballPos.x = -0.97f;
						ballObject.transform.position = ballPos;
						v.x = v.x*-0.2f;
						ballObject.rigidbody.velocity = v;
					}	
			}
		}		
	}

	void Update ()
	{	
		// Each case handles one state; most hand over by writing gameStatus and the next Update
		// frame runs the new case.
		switch(gameStatus)
		{
			case GAME_STATUS_PREPARE:
				// Any touch hides the player-turn word and lets onGamePrepare either slide the
				// ball or start a flick.
				if(Input.touchCount > 0)	
				{
					if(anim_word_player1.active)
					{
						anim_word_player1.active=false;
					}
					
					if(anim_word_player2.active)
					{
						anim_word_player2.active = false;
					}
					
					onGamePrepare();
				}
				break;
			case GAME_STATUS_THROW:
				if(Input.touchCount > 0)
				{
					onThrowBall();
				}
				break;
			case GAME_STATUS_FLICK_BALL:
				{
					// A flick lasting 2000 ms or more is dropped and the player tries again.
					if((fingerEndTimeTic - startTimeTic) < 2000)			
					{
						if(onMoveBall(fingerStartPosition,fingerEndPosition))
						{
							gameStatus = GAME_BALL_RUNNING;	
						}
						else
						{
							gameStatus = GAME_STATUS_PREPARE;
						}
						
						break;
					}
					else
					{
						gameStatus = GAME_STATUS_PREPARE;
						break;
					}					
				}
			case GAME_BALL_RUNNING:
				{
					Vector3 targetPos = ballObject.transform.position;
					// Past z -9.703 the ball is treated as at the pins; the impact time starts
					// both the 600 ms settle delay and the 5000 ms cap in onGameCollider.
					if(targetPos.z < -9.703122f)
					{
						ballObject.transform.Rotate(-32f,16f,8f);
						colliderStartTime = System.Environment.TickCount;
						gameStatus = GAME_BALL_COLLIDERED;
					}
					// Happens once per throw: the camera snaps forward, the HUD hides, and since
					// velocity.z is negative the added force pushes the ball further down the
					// lane.
					if(targetPos.z < -6.417155f && !cameraSwitched)
					{
						moveCameraForward = true;
						cameraSwitched = true;	
						ballObject.rigidbody.AddForce(0f,0f ,ballObject.rigidbody.velocity.z * 60);
						onFrontViewDeactiveStuff();
					}
					
					break;
				}
			case GAME_BALL_COLLIDERED:
				{
					ballObject.transform.Rotate(-13f,7f,3f);
					checkGrooveCollider();
					// After 600 ms onGameCollider is called every frame; it returns early while
					// pins still move, until 5000 ms have passed.
					if((System.Environment.TickCount - colliderStartTime) > 600)
					{
						onGameCollider();
					}
					break;
				}
			case GAME_STATUS_REST:
				// The ball keeps spinning for 600 ms after the pins settle before onGameRest racks
				// for the next throw.
				if((System.Environment.TickCount - colliderEndTime) > 600)
				{
					onGameRest();
				}
				else
				{
					ballObject.transform.Rotate(-11f,5f,3f);
				}
				break;
			case GAME_STATUS_ANIMATIONING:
				// Waits for the strike, spare or turkey word started in integrate; animationing is
				// cleared outside this class.
				if(!WordAnimation.animationing)
				{
					deactiveWordAnimation();	
					onGameRest();
				}
				break;
			case GAME_STATUS_NEXT_ROUND:
				// nextRound sets GAME_STATUS_PREPARE, so this case runs once per throw.
				nextRound();	
				moveCameraBack = true;
				cameraSwitched = false;
				break;
			case GAME_STATUS_SHOW_RESULT:
				// Runs once per game, since the case ends by switching to GAME_STATUS_GAME_OVER.
				playedTimes ++;
				if(playerMode == GAME_MODE_SINGLE_PLAYER)
				{
					onShowResultLayer();
				}
				else
				{
					onGameOver();
					showMultiPlayerResultLayer();
					
				}
				
				moveCameraBack = true;
				cameraSwitched = false;
				gameStatus = GAME_STATUS_GAME_OVER;
				break;
			case GAME_STATUS_GAME_OVER:
				if(Input.touchCount > 0)
				{
					dealResultLayerClick(Input.touches[0]);
				}
				break;
			default:
				{	
					// Entered for status 0 at start and -1 after a multi-player restart; once the
					// intro words finish it shows whose turn it is and starts play.
					if(WordAnimation.animated)
					{
						if(!WordAnimation.animationing)
						{
							deactiveWordAnimation();
							if(playerMode == GAME_MODE_MULTI_PLAYER)
							{
								if(curPlayer == 0)
								{
									playerTurn.guiText.text = "1";
									anim_word_player1.active = true;
								}
								else
								{
									playerTurn.guiText.text = "2";
									anim_word_player2.active = true;
								}
							}
							else
							{
								playerTurn.active = false;
							}
							gameStatus = GAME_STATUS_PREPARE;
						}
					}
					break;
				}
		}
		
		//key event
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			dismissFeatureView();
			Application.LoadLevel(0);
		}		
	}
	
	/// <summary>
	/// Runs after Update, so a camera move requested by this frame's state change shows in the same
	/// frame.
	/// </summary>
	void LateUpdate()
	{
		if(moveCameraForward)
		{
			moveCameraForward = false;
			backCamera.transform.position = cameraNearPosition;
			backCamera.transform.rotation = Quaternion.Euler(cameraNearRotation.x,cameraNearRotation.y,cameraNearRotation.z);
		}
		
		if(moveCameraBack)
		{
			moveCameraBack =false;
			backCamera.camera.transform.position = cameraBeginPosition;
			backCamera.transform.rotation = Quaternion.Euler(cameraBeginRotation.x,cameraBeginRotation.y,cameraBeginRotation.z);
			
		}
	}
	
	private void deactiveWordAnimation()
	{
		anim_word_bowl.active = false;
		anim_word_lets.active = false;
		anim_word_spare.active = false;
		anim_word_strike.active = false;
		anim_word_turkey.active = false;
		anim_word_player1.active = false;
		anim_word_player2.active = false;		
	}
	
	 /// <summary>
	 /// Touches low on the screen slide the ball across the lane; a touch above scrollBallLimit
	 /// records the flick start and moves on to GAME_STATUS_THROW.
	 /// </summary>
	 void onGamePrepare()
	{
		Touch t = Input.touches[0];
		Vector2 pos = t.position;
		//if user hold on the screen's end position, the ball can move
		if(pos.y < scrollBallLimit)
		{	
			Bounds floorBounds = floorObject.renderer.bounds;
			Vector3 size = floorBounds.extents;
			float floorWidth = size.x;
			float floorLeftLimit = ballStartPosition.x - floorWidth;
			float floorRightLimit = ballStartPosition.x + floorWidth;
			
			Bounds ballBounds = ballObject.renderer.bounds;
			Vector3 ballSize = ballBounds.extents;
			float ballRadius = ballSize.x;
			
			// The finger's offset from screen centre is mapped with an inverted sign: at width
			// 1080, a touch at x 810 gives 270*0.94/1080, about 0.235, and a target of start x -
			// 0.235.
			float ballTranslateDistance = (pos.x - screenWidth/2) * PIXEL_TO_WORLD_RATIO ;
			float ballNextPosition = ballStartPosition.x - ballTranslateDistance ;
			float ballTranslateActural;
			
			// The target is clamped so the ball's edge stays inside the floor's extents measured
			// around the start x.
			if(ballNextPosition - ballRadius< floorLeftLimit)
			{
				ballTranslateActural = (floorLeftLimit +  ballRadius) - ballObject.transform.position.x;
			}
			else if(ballNextPosition + ballRadius > floorRightLimit)
			{
				ballTranslateActural =   floorRightLimit - ballRadius- ballObject.transform.position.x ;
			}
			else
			{
				ballTranslateActural = ballNextPosition - ballObject.transform.position.x;
			}
			
			// Moves by the gap to the target instead of adding an offset, so repeated frames
			// settle on the same spot instead of drifting.
			ballObject.transform.Translate(ballTranslateActural,0f,0f);
		}
		else 
		{
			// The start x also seeds the extremes that the swipe will extend.
			fingerMinPosition = fingerMaxPosition = fingerStartPosition.x = pos.x;
			fingerStartPosition.y = pos.y;			
			startTimeTic = System.Environment.TickCount;
			gameStatus = GAME_STATUS_THROW;
		}	
	}
	
	/// <summary>
	/// Runs each frame of the flick, tracking the finger's x extremes and the trail, and judges the
	/// swipe when the touch ends.
	/// </summary>
	private void onThrowBall()
	{
		Touch t = Input.touches[0];
		Vector2 pos = t.position;
		if(pos.x > fingerMaxPosition)
		{
			fingerMaxPosition = pos.x;
		}
		
		if(pos.x < fingerMinPosition)
		{
			fingerMinPosition = pos.x;
		}
		
		// On the frame the trail first turns on, it is not moved.
		if(!fingerTrail.active && t.phase == TouchPhase.Moved)
		{
			fingerTrail.active = true;
		}
		else
		{
			setupFingerParticle(pos);
		}
	
		if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
		{
			// The finger must end above its start by more than 36 reference pixels, 86.4 pixels at
			// a height scale of 2.4; shorter swipes return to GAME_STATUS_PREPARE.
			if((pos.y - fingerStartPosition.y) > (36f*screenHeightScale))
			{	
				fingerEndPosition.x = pos.x;
				fingerEndPosition.y = pos.y;
				fingerEndTimeTic = System.Environment.TickCount;
				gameStatus = GAME_STATUS_FLICK_BALL;	
			}
			else
			{
				gameStatus = GAME_STATUS_PREPARE;
			}
		}
	}
	
	/// <summary>
	/// Moves the trail to where the finger's ray hits the lane surface within 100 units; hits on
	/// any other object are ignored.
	/// </summary>
	private void setupFingerParticle(Vector2 p)
	{
		Ray r = Camera.main.ScreenPointToRay(p);
		RaycastHit objHit;
		if(Physics.Raycast(r,out objHit,100.0f))
		{			
			string name = objHit.collider.gameObject.name;
			if(name == "runway_plane")
			{
				fingerTrail.transform.position = objHit.point;
			}
		}
	}
	
	/// <summary>
	/// Launches the ball from the flick and frees the pins to react; returns false, which sends
	/// Update back to GAME_STATUS_PREPARE, when the finger ended lower than it started.
	/// </summary>
	private bool onMoveBall(Vector2 start,Vector2 end)
	{
	    // Duration is measured up to now, not to fingerEndTimeTic, and held at 30 ms or more so a
	    // very fast swipe cannot divide by a tiny time.
	    int delta =(System.Environment.TickCount - startTimeTic);
				
		if(delta < 30)
		{
			delta = 30;		
		}
		
		//elminate slow sliding
		float distance = end.y -start.y;
		if(distance < 0)
		{
			return false;
		}
				
		float f = adjustZforce(distance,delta);	
		float torque = adjustTorqueForce(start,end,delta);
			
		ballObject.rigidbody.isKinematic = false;	
		// The value called torque is applied as a sideways force along x, not as a rotation.
		ballObject.rigidbody.AddForce(torque,0,f);	
		for(int i=0;i<battles.Length;i++)
		{	
			battles[i].rigidbody.isKinematic = false;
		}	
		return true;
	}
	
	/// <summary>
	/// Maps swipe speed in pixels per millisecond to a z force. Example: 240 px in 200 ms gives
	/// 1.2, t = -0.5, force -200 - 160 = -360; 600 px in 200 ms gives 3, t is held at -1, force
	/// -560.
	/// </summary>
	private float adjustZforce(float distance,int delta)
	{
		float  speed = distance/delta ;
		float t = speed / 2.4f;
		t *= -1.0f;
		
		if(t < -1.0f )
		{
			t = -1.0f;
		}
		
		if(t > 0f)
		{
			t = 0;
		}
		 
		float actual = t * 400f - MIN_BALL_FORWARD_FORCE;
		return  actual;
	}

	/// <summary>
	/// Returns the sideways force and sets gutter_ball_factor. A curve counts when the finger
	/// bulged at least 56 reference pixels past the chord midpoint and 32 past both ends; otherwise
	/// the straight x speed is used.
	/// </summary>
	private float adjustTorqueForce(Vector2 start,Vector2 end,int deltaTime)
	{
		float torque = 0f;
		float middle = (start.x + end.x) /2;
		float fMiddle = fingerMaxPosition - middle;	
		float fStart = fingerMaxPosition - start.x;
		float fEnd = fingerMaxPosition - end.x;
		
		float sMiddle =  middle - fingerMinPosition;
		float sStart = start.x - fingerMinPosition;
		float sEnd = end.x - fingerMinPosition;
		
		// Default spin is ±0.02 by swipe direction, replaced below if the swipe curved.
		if(start.x > end.x)
		{
			gutter_ball_factor = GUTTER_BALL_NATURAL_AMPLIFIER;
		}
		else if(end.x > start.x)
		{
			gutter_ball_factor = -1f * GUTTER_BALL_NATURAL_AMPLIFIER;
		}
		
		// Curve right. At width 480 (scale 1): start 200, end 220, max 300 give fMiddle 90, fStart
		// 100, fEnd 80, so factor = -90*0.9/480 - 0.8 = -0.96875 and over 300 ms the force is
		// 90/300/0.5*-24 = -14.4.
		if(fMiddle > 7f* 8*screenWidthScale && fStart > 4f *8*screenWidthScale && fEnd > 4f*8*screenWidthScale)
		{
			gutter_ball_factor = ((fMiddle *-0.9f)/screenWidth) - GUTTER_BALL_MIN_AMPLIFER;
			torque = adjustXforce(fMiddle,deltaTime);
		}
		else if(sMiddle > 7f*8*screenWidthScale && sStart > 4f*8*screenWidthScale && sEnd > 4f*8*screenWidthScale)
		{
			gutter_ball_factor =  ((sMiddle*0.9f)/screenWidth) +GUTTER_BALL_MIN_AMPLIFER;
			torque = adjustXforce(-1 * sMiddle,deltaTime);
		}
		else
		{
			// Straight swipe: x speed is held to ±1 px/ms, so this force stays within ±24; start
			// 500, end 600 over 200 ms gives 0.5 and -12.
			float speed = (end.x - start.x)/deltaTime;
			if(speed < -1.0f)
			{
				speed = -1.0f;
			}
			
			if(speed > 1.0f)
			{
				speed = 1.0f;
			}
			float actual = speed * -1 * MAX_BALL_HORIZONTAL_FORCE;
			return actual;
		}
		return torque;
	}

	
	/// <summary>
	/// The curve-branch force scales with bulge speed and is not held to a limit: speed / 0.5 *
	/// -24, negative for a rightward bulge.
	/// </summary>
	private float adjustXforce(float distance,int delta)
	{
		float speed = distance/delta ;
		float torque = speed / 0.5f;
		float actual = torque * -1 * MAX_BALL_HORIZONTAL_FORCE;		
		return  actual;
	}

	
	/// <summary>
	/// Called from FixedUpdate while the ball runs. Inside the inner lane band it adds spin and
	/// widens slow drift; beyond the outer band it marks a gutter; between the bands neither
	/// happens. It always pulls v.z back between -12 and -5.4.
	/// </summary>
	private void onGameRunning()
	{
		Vector3 position = ballObject.transform.position;
		Vector3 v = ballObject.rigidbody.velocity;
		
		if(position.x > -0.5988111f && position.x < 0.5124278f) //still inside the runway
		{
			if(position.z < -4.2f)
			{
				// Time.deltaTime below 20 applies the factor as is; otherwise it is scaled by
				// deltaTime/16.
				if(Time.deltaTime < 20f)
				{
					ballObject.rigidbody.AddTorque(0f,0f,1f*gutter_ball_factor);
				}
				else
				{
					ballObject.rigidbody.AddTorque(0f,0f,1f*gutter_ball_factor*Time.deltaTime/16);
				}
			}

			if(v.z > MIN_BALL_ROLLING_SPEED)
			{
				ballObject.rigidbody.AddForce(v.x*10,0f,0f);
			}
		}
		else if(position.x > 0.5975179f || position.x < -0.6567712f)
		{
			guttered = true;
			// A gutter ball loses sideways and vertical motion and keeps only its speed down the
			// lane.
			ballObject.rigidbody.velocity = new Vector3(0f,0f,v.z);
		}
		
		if(v.z > MIN_BALL_ROLLING_SPEED)
		{
			// v.z -3 is slower than the limit and gets a z force of -30, speeding it up; above -12
			// the opposite sign slows it.
			ballObject.rigidbody.AddForce(0f,0f,v.z *10);
		}
		
		if(v.z < MAX_BALL_ROLLING_SPEED)
		{
			ballObject.rigidbody.AddForce(0f,0f,v.z *-10);
		}
	}

	/// <summary>
	/// Pins get up to 5000 ms after impact to stop; once they do, or time runs out, the throw is
	/// scored once and the rest delay begins.
	/// </summary>
	private void onGameCollider()
	{
		if(isBattleMoving() && (System.Environment.TickCount - colliderStartTime <= 5000))
		{
			return;
		}
		else
		{
			colliderEndTime = System.Environment.TickCount;
			gameStatus = GAME_STATUS_REST;
		}
		
		integrate();
	}
	
	/// <summary>
	/// Scores the throw and decides what follows: word animation, end of game, or the normal rest.
	/// Even roundRef is a frame's first throw, odd the second, and 18 to 20 the last frame.
	/// </summary>
	private void integrate()
	{
		checkLieDownBattles();
		
		int curStandBattleCount = getStandBattleCount();
		if(guttered && standBattleCount == curStandBattleCount)
		{
			scoreBoardRef.addGutterCount();
		}	
		//spare or strike
		scoreBoardRef.add(standBattleCount - curStandBattleCount);
		standBattleCount = curStandBattleCount;
			
		//if this is last round
		if(roundRef == 20)
		{
			if((playerMode == GAME_MODE_MULTI_PLAYER && curPlayer ==1 )|| GAME_MODE_SINGLE_PLAYER == playerMode)
				gameStatus = GAME_STATUS_SHOW_RESULT;
			
			return;
		}
		
		if((roundRef & 1) == 0)
		{
			if(curStandBattleCount == 0)
			{
				if(scoreBoardRef.justTurkey())
				{
					SoudEffectController.soundToPlay = SoudEffectController.SOUND_TURKEY;
					WordAnimation.animationing = true;
					anim_word_turkey.active = true;	
					anim_word_turkey.animation.Play();
				}
				else
				{
					SoudEffectController.soundToPlay = SoudEffectController.SOUND_STRIKE;
					WordAnimation.animationing = true;
					anim_word_strike.active = true;
					anim_word_strike.animation.Play();
				}	
				
				// A strike before the last frame skips the frame's second throw: at 4 this makes
				// 5, and nextRound sees odd, re-racks and moves to 6. At 18 no skip, so the last
				// frame continues to 19.
				if(roundRef < 18)
				{
					roundRef ++;
				}
				gameStatus = GAME_STATUS_ANIMATIONING;
			}		
		}
		else if(roundRef == 19 && scoreBoardRef.justStrike())
		{
			SoudEffectController.soundToPlay = SoudEffectController.SOUND_STRIKE;
			WordAnimation.animationing = true;
			anim_word_strike.active = true;
			anim_word_strike.animation.Play();
		}
		else
		{
			if(curStandBattleCount == 0)
			{
				SoudEffectController.soundToPlay = SoudEffectController.SOUND_SPARE;
				WordAnimation.animationing = true;		
				anim_word_spare.active = true;
				anim_word_spare.animation.Play();
				gameStatus = GAME_STATUS_ANIMATIONING;
			}
			else if(roundRef == 19 && !scoreBoardRef.lastStrike())
			{
				if((playerMode == GAME_MODE_MULTI_PLAYER && curPlayer ==1 )|| GAME_MODE_SINGLE_PLAYER == playerMode)
					gameStatus = GAME_STATUS_SHOW_RESULT;
			}
		}	
	}
	
	/// <summary>
	/// Reports whether any active pin still moves faster than 0.02; pins whose bounds drop fully
	/// below the floor centre are hidden and marked down as the loop goes. The loop stops at the
	/// first moving pin, so later pins are checked on a later call.
	/// </summary>
	private bool isBattleMoving()
	{
		bool isMoving = false;
		for(int i =0;i<battles.Length;i++)
		{
			GameObject g = battles[i];
			if(g.active)
			{					
				Bounds battleBounds = g.renderer.bounds;
				Bounds floorBounds = floorObject.renderer.bounds;
				//off the runway completely.
				if(battleBounds.max.y < floorBounds.center.y)
				{
					g.active = false;
					battleActives[i] = false;
				}
				else if(g.rigidbody.velocity.magnitude > 0.02f)
				{
					isMoving = true;
					break;
				}
			}
		}
		
		return isMoving;
	}
	
	/// <summary>
	/// Resets ball and pins for the result screen and asks the activity to show its feature view,
	/// except in one single-player case.
	/// </summary>
	private void onGameOver()
	{
		resetBall();
		resetBattles();
		if(playerMode == GAME_MODE_SINGLE_PLAYER)
		{
			scoreBoardRef.active();
		}
		
		guiBackground.active = true;	
		ballObject.rigidbody.isKinematic = true;

		if(playerMode == GAME_MODE_SINGLE_PLAYER)
		{
			// On the second game, when the stored last-rate value is zero or greater than today's
			// day of the month, no feature view call is made.
			if(playedTimes==2 && (GamePreference.getLastShowRateTime() > System.DateTime.Now.Day || GamePreference.getLastShowRateTime()==0))
			{
				
			}
			else
			{
				if(currentActivity != null)
				{
					currentActivity.Call("showFeatureView");
				}
			}
		}
		else
		{
			if(currentActivity != null)
			{
				currentActivity.Call("showFeatureView");
			}
		}
	}
	
	/// <summary>
	/// Hides knocked pins by applying battleActives before the rack is rebuilt.
	/// </summary>
	private void onGameRest()
	{
		clearLieDownBattles();	
		gameStatus = GAME_STATUS_NEXT_ROUND;
	}
	
	private void nextRound()
	{	
		if(playerMode == GAME_MODE_MULTI_PLAYER)
		{
			nextRoundMutiPlayerMode();
		}
		else
		{
			nextRoundSinglePlayerMod();
		}
		//finally clear  the gutter flag;
		guttered =false;
	}
	
	/// <summary>
	/// Last frame: a cleared deck gets a full rack, otherwise standing pins are put back. Earlier
	/// frames: after an odd throw the frame is done and a full rack follows; after an even throw
	/// only standing pins return.
	/// </summary>
	private void nextRoundSinglePlayerMod()
	{
		if(roundRef > 17)
		{
			if(standBattleCount == 0)//strike or sapre occur in the last round
			{
				standBattleCount = BATTLE_COUNT;
				resetBattles();
			}
			else
			{
				reputBattles();
			}
		}
		else if((roundRef & 1) == 1)// new battle
		{		
			standBattleCount = BATTLE_COUNT;
			resetBattles();
		}
		else
		{
			reputBattles();
		}
		
		onBehindViewReactiveStuff();
		// Increments after racking, since the racking choice reads the index of the throw just
		// played.
		roundRef ++;
		resetBall();
		ballObject.rigidbody.isKinematic = true;
		gameStatus = GAME_STATUS_PREPARE;
		
		//finally call the gc;
		GC.Collect();
	}
	
	/// <summary>
	/// Players alternate after each frame. After a first throw without a strike the standing pins
	/// return and the same player continues; after an odd throw, including one moved there by a
	/// strike in integrate, the index advances and the other player takes over.
	/// </summary>
	private void nextRoundMutiPlayerMode()
	{
		// if this is the last round
		if(roundRef > 17)
		{
			//player 1 has finished his final round, player2 has not started his first round;
			if(curPlayer == 0 && ((roundRef == 19 && !scoreBoardRef.lastStrike() && standBattleCount != 0) || roundRef == 20))
			{
				switchPlayer();				
			}
			else //player 1 or player 2 has not finished hist final round
			{
				if(standBattleCount == 0)//strike or sapre occur in the last round
				{
					standBattleCount = BATTLE_COUNT;
					resetBattles();
				}
				else
				{
					reputBattles();
				}
				
				roundRef ++;
			}
		}
		else 
		{
			//new battle for new player
			if((roundRef & 1) == 0) //the player switch occur in the end of one round
			{
				reputBattles();
				roundRef ++;
			}
			else //new battle
			{
				roundRef ++;
				switchPlayer();
			}
		}
		
		onBehindViewReactiveStuff();
		resetBall();	
		ballObject.rigidbody.isKinematic = true;
		gameStatus = GAME_STATUS_PREPARE;
		//finally call the gc;
		GC.Collect();
	}
	
	/// <summary>
	/// Saves roundRef into the outgoing player's slot and loads the incoming one's, so each player
	/// resumes at their own throw; each switch gives a full rack, the other board and the other
	/// ball texture.
	/// </summary>
	private void switchPlayer()
	{
		standBattleCount = BATTLE_COUNT;
		resetBattles();
		if(curPlayer == 0)// switch to player 2, initial the player2 status;
		{
			player1Round = roundRef;
			roundRef = player2Round;			
			
			scoreBoardRef = scoreBoardForPlayer2;
			curPlayer = 1;
			anim_word_player2.active = true;	
			ballObject.renderer.material.mainTexture = player2BallUVTexture;
		}
		else//switch to player 1, initial the player1 status;
		{
			player2Round = roundRef;
			roundRef = player1Round;
				
			scoreBoardRef = scoreBoardForPlayer1;	
			curPlayer = 0;	
			anim_word_player1.active = true;	
			ballObject.renderer.material.mainTexture = player1BallUVTexture;
		}	
	}

	/// <summary>
	/// Clears the HUD and trail when the camera snaps to the near view.
	/// </summary>
	private void onFrontViewDeactiveStuff()
	{
		fingerTrail.active = false;
		guiBackground.active=false;
		scoreBoardRef.deactive();
		if(playerMode == GAME_MODE_MULTI_PLAYER)
		{
			playerTurn.active = false;
		}
		deactivePinPreview();
	}
	
	/// <summary>
	/// Restores the HUD for the behind view; the pin preview shows battleActives, so knocked pins
	/// appear missing.
	/// </summary>
	private void onBehindViewReactiveStuff()
	{
		scoreBoardRef.active();
		activePinPreview();
		if(playerMode == GAME_MODE_MULTI_PLAYER)
		{
			playerTurn.active = true;
			if(curPlayer  == 0)
			{
				playerTurn.guiText.text = "1";
			}
			else if(curPlayer == 1)
			{
				playerTurn.guiText.text = "2";
			}
		}
		guiBackground.active = true;
		fingerTrail.active = true;
	}
	
	private void onShowResultLayer()
	{
		onGameOver();		
		activeResultLayer();
		resetFinalScore();
		recordForStatistics();
	}
	
	/// <summary>
	/// A standing pin counts as down once it moves more than 0.12 along any axis from its start.
	/// Only pins still marked standing are tested, so a down pin stays down until resetBattles.
	/// </summary>
	private void checkLieDownBattles()
	{
		for(int i=0;i<battles.Length;i++)
		{
			if(battleActives[i])
			{
				Vector3 battlePosition = battles[i].transform.position;
				Vector3 recordPosition = battlePositions[i];
				if(Mathf.Abs(battlePosition.x - recordPosition.x) > 0.12f || Mathf.Abs(battlePosition.y -  recordPosition.y)> 0.12f || Mathf.Abs(battlePosition.z - recordPosition.z) >0.12f)
				{			
					battleActives[i] = false;
				}
			}
		}
	}
	
	private void clearLieDownBattles()
	{
		for(int i=0;i<battles.Length;i++)
		{
			battles[i].active = battleActives[i];
		}
	}
	
	private int getStandBattleCount()
	{
		int standBattleCount = 0;
		for(int i=0;i<battleActives.Length;i++)
		{
			if(battleActives[i]) 
			{
				standBattleCount++;
			}
		}
		return standBattleCount;
	}
	
	private void resetBall()
	{
		// Restores the recorded start pose and stops physics on the ball until the next flick.
		Vector3  pos = new Vector3(ballStartPosition.x,ballStartPosition.y,ballStartPosition.z);
		Quaternion rot = new Quaternion(ballStartRotation.x,ballStartRotation.y,ballStartRotation.z,ballStartRotation.w);	
		ballObject.transform.position = pos;
		ballObject.transform.rotation = rot;
		ballObject.rigidbody.isKinematic = true;
	}
	
	/// <summary>
	/// Full rack: every pin stands again, visible and kinematic at its recorded pose.
	/// </summary>
	private void resetBattles()
	{		
		for(int i=0;i<battleActives.Length;i++)
		{
			battleActives[i] = true;
		}
		
		for(int i=0;i<battles.Length;i++)
		{		
			GameObject bat = battles[i];
			bat.active = true;
			bat.transform.rotation = new Quaternion(battleRotations[i].x,battleRotations[i].y,battleRotations[i].z,battleRotations[i].w);
			bat.transform.position = new Vector3(battlePositions[i].x,battlePositions[i].y,battlePositions[i].z);
			bat.rigidbody.isKinematic = true;
		}	   
	}
	
	/// <summary>
	/// Puts back only pins still active, so knocked pins hidden by clearLieDownBattles stay off the
	/// lane; kinematic holds them until the next launch.
	/// </summary>
	private void reputBattles()
	{
		for(int i=0;i<battles.Length;i++)
		{
			//Get rid of battles that are not on the frame;
			if(battles[i].active)
			{
				GameObject bat = battles[i];					
				bat.transform.rotation = new Quaternion(battleRotations[i].x,battleRotations[i].y,battleRotations[i].z,battleRotations[i].w);
				bat.transform.position = new Vector3(battlePositions[i].x,battlePositions[i].y,battlePositions[i].z);
				bat.rigidbody.isKinematic = true;	
			}
		}
	}
		
	private void activePinPreview()
	{
		pinPreviewPanel.active = true;
		for(int i=0;i<pinPreview.Length;i++)
		{
			// Preview icons share the pin indices, so icon i mirrors battles[i].
			pinPreview[i].active = battleActives[i];
		}
	}
	
	private void deactivePinPreview()
	{
		pinPreviewPanel.active = false;
		for(int i=0;i<pinPreview.Length;i++)
		{
			pinPreview[i].active = false;
		}
	}
	
	private void initResultLayerObjects()
	{
		gui_texture_button_next_round = GameObject.Find("GUI_TEXTURE_button_nextround");
		gui_texture_button_main_menu = GameObject.Find("GUI_TEXTURE_button_mainmenu");		
		gui_texture_button_statistics = GameObject.Find("GUI_TEXTURE_button_statistics");
		gui_texture_score_background = GameObject.Find("GUI_TEXTURE_bg_gameover");
		gui_texture_button_rate = GameObject.Find("GUI_Texture_button_rate");
		
		for(int i =0;i<gui_text_final_score.Length;i++)
		{
			// Index 0 finds GUI_TEXT_SCORE_3, so the ones digit written first lands in the third
			// slot.
			gui_text_final_score[i] = GameObject.Find("GUI_TEXT_SCORE_"+(3-i));
		}
	}
	
	/// <summary>
	/// Places the three buttons at screen-relative positions; the same x and z values are held by
	/// the press animations.
	/// </summary>
	private void activeResultLayer()
	{
		gui_texture_button_main_menu.transform.position = new Vector3(.35f,0.3f,3f);		
		gui_texture_button_next_round.transform.position = new Vector3(.1f,0.3f,3f);
		gui_texture_button_statistics.transform.position = new Vector3(.6f,0.3f,3f);
		
		gui_texture_button_next_round.active = true;
		gui_texture_button_main_menu.active = true;
		gui_texture_button_statistics.active = true;
		gui_texture_score_background.active = true;
		gui_texture_button_rate.active = true;
		
		for(int i=0;i<gui_text_final_score.Length; i++)
		{
			gui_text_final_score[i].active = true;
		}
		clearGarbage();
	}
	
	private void deactiveResultLayer()
	{
		gui_texture_button_next_round.active = false;
		gui_texture_button_main_menu.active = false;
		gui_texture_button_statistics.active = false;
		gui_texture_score_background.active = false;
		gui_texture_button_rate.active = false;
		for(int i=0;i<gui_text_final_score.Length; i++)
		{
			gui_text_final_score[i].active = false;
		}
	}
	
	/// <summary>
	/// Writes the score digit by digit from the ones place: 187 gives 7, 8, 1 in slots 3, 2, 1;
	/// higher digits past three are not shown.
	/// </summary>
	private void resetFinalScore()
	{
		int totalScore = scoreBoardRef.getTotalScore();
		
		//add to global statistics;
		StatisticsPreference.addGlobalScore(totalScore);
		
		for(int i=0;i<gui_text_final_score.Length;i++)
		{
			int score = totalScore % 10;
			totalScore = totalScore/10;
			gui_text_final_score[i].guiText.text = score+"";
		}		
	}
	
	/// <summary>
	/// Called every frame a touch exists; a button responds only while active, hit and not already
	/// animating, so holding a finger does not repeat the action. Rating also needs a touch that
	/// has just begun.
	/// </summary>
	private void dealResultLayerClick(Touch t)
	{
		Vector2 pos = t.position;
		
		if(gui_texture_button_next_round.active && gui_texture_button_next_round.guiTexture.HitTest(pos) && !gui_texture_button_next_round.animation.isPlaying)
		{			
				playNextRoundAnimation();
				if(playerMode == GAME_MODE_MULTI_PLAYER)
				{
					player1Round = 0;
					player2Round = 0;
					scoreBoardRef.active();
					activePinPreview();
					// Resetting these flags before onNewGame makes it replay the intro words, and
					// status -1 sends Update into the default branch until they finish.
					WordAnimation.animated = false;
					WordAnimation.animationing = true;
					onNewGame();
					dismissFeatureView();			
					gameStatus = -1;
				}
				else
				{
					onNewGame();
					dismissFeatureView();		
					gameStatus = GAME_STATUS_PREPARE;
				}
		}
		else if(gui_texture_button_statistics.active && gui_texture_button_statistics.guiTexture.HitTest(pos) && !gui_texture_button_statistics.animation.isPlaying && playerMode == GAME_MODE_SINGLE_PLAYER)
		{
				// Statistics is reachable only in single-player mode; the activity is told to open
				// statistics before scene 0 loads.
				playStatisticsAnimation();
				dismissFeatureView();
				currentActivity.Call("setStartStatistics");	
				Application.LoadLevelAsync(0);
		}
		else if(gui_texture_button_main_menu.active && gui_texture_button_main_menu.guiTexture.HitTest(pos) && !gui_texture_button_main_menu.animation.isPlaying)
		{		
				playMainMenuAnimation();		
				dismissFeatureView();
				Application.LoadLevelAsync(0);
		}
		else if(t.phase == TouchPhase.Began && gui_texture_button_rate.active && gui_texture_button_rate.guiTexture.HitTest(pos) && playerMode == GAME_MODE_SINGLE_PLAYER)
		{			
			currentActivity.Call("rateApp");	
		}	
	}
	
	/// <summary>
	/// Builds the press animation at the button's current x for the active layout, then plays it by
	/// name.
	/// </summary>
	private void playNextRoundAnimation()
	{	
		if(playerMode == GAME_MODE_MULTI_PLAYER)
		{
			playResultAnimationMultiPlayer(gui_texture_button_next_round.animation,0.24f,3f , "Round");
		}
		else
		{
			playResultAnimationSinglePlayer(gui_texture_button_next_round.animation,0.1f,3f , "Round");
		}
		
		gui_texture_button_next_round.animation.Play("Round");
	}
	
	private void playMainMenuAnimation()
	{
		Animation anim = gui_texture_button_main_menu.animation;
		if(playerMode == GAME_MODE_MULTI_PLAYER)
		{
			playResultAnimationMultiPlayer(anim,0.56f,3f,"Main");
		}
		else
		{
			playResultAnimationSinglePlayer(anim,0.35f,3f,"Main");
		}
		anim.Play("Main");
	}
	
	private void playStatisticsAnimation()
	{
		playResultAnimationSinglePlayer(gui_texture_button_statistics.animation,0.6f,3f ,"Statistics");
		gui_texture_button_statistics.animation.Play("Statistics");	
	}
	
	/// <summary>
	/// Both builders use the same y bounce around 0.3 over 1.6 seconds, smoothing the first three
	/// keys; only the fixed x and z passed in differ by layout.
	/// </summary>
	private void playResultAnimationSinglePlayer(Animation anim,float staticX,float staticZ, string name)
	{
		Keyframe[] ks = new Keyframe[4];
		ks[0] = new Keyframe(0f,0.3f);
		ks[1] = new Keyframe(0.8f,0.33f);
		ks[2] = new Keyframe(1.3f,0.28f);
		ks[3] = new Keyframe(1.6f,0.3f);
		AnimationCurve ycurve = new AnimationCurve(ks);
		ycurve.SmoothTangents(0,0);
		ycurve.SmoothTangents(1,0);
		ycurve.SmoothTangents(2,0);	
		resetResultCurve(anim,ycurve,name,staticX,staticZ);
	}
	
	private void playResultAnimationMultiPlayer(Animation anim,float staticX,float staticZ, string name)
	{
		Keyframe[] ks = new Keyframe[4];
		ks[0] = new Keyframe(0f,0.3f);
		ks[1] = new Keyframe(0.8f,0.33f);
		ks[2] = new Keyframe(1.3f,0.28f);
		ks[3] = new Keyframe(1.6f,0.3f);
		AnimationCurve ycurve = new AnimationCurve(ks);
		ycurve.SmoothTangents(0,0);
		ycurve.SmoothTangents(1,0);
		ycurve.SmoothTangents(2,0);	
		resetResultCurve(anim,ycurve,name,staticX,staticZ);
	}	
	
	/// <summary>
	/// An empty path animates the button's own Transform; x and z stay flat at the given values, so
	/// the button only bounces vertically.
	/// </summary>
	private void resetResultCurve(Animation anim,AnimationCurve ycurve,string name,float staticX,float staticZ)
	{
		AnimationClip clip = new AnimationClip();
		AnimationCurve xcurve = AnimationCurve.Linear(0f,staticX,1.6f,staticX);
		AnimationCurve zcurve = AnimationCurve.Linear(0f,staticZ,1.6f,staticZ);	
		clip.SetCurve(string.Empty,typeof(Transform),"localPosition.y",ycurve);	
		clip.SetCurve(string.Empty,typeof(Transform),"localPosition.x",xcurve);	
		clip.SetCurve(string.Empty,typeof(Transform),"localPosition.z",zcurve);	
		anim.AddClip(clip,name);
	}
	
	private void dismissFeatureView()
	{
	   if(currentActivity != null)
		{
			currentActivity.Call("dismissFeatureView");
		}
	}
	
	/// <summary>
	/// Passes this game's totals and best streaks to the stored statistics in single-player mode.
	/// </summary>
	private void recordForStatistics()
	{		
		StatisticsPreference.addScore(scoreBoardRef.getTotalScore());
		StatisticsPreference.setMostStrike(scoreBoardRef.getStrikeCount());
		StatisticsPreference.setMostSpare(scoreBoardRef.getSpareCount());
		StatisticsPreference.setMostGutter(scoreBoardRef.getGutterCount());
		StatisticsPreference.setConsecutiveSpare(scoreBoardRef.getConsecutiveSpare());
		StatisticsPreference.setConsecutiveStrike(scoreBoardRef.getConsecutiveStrike());
	}
	
	/// <summary>
	/// Finds the two-player result objects while active, then hides them.
	/// </summary>
	private void initMultiPlayerResultLayer()
	{
		GUI_multi_mode_result = GameObject.Find("GUI_multi_mode_result");
		GUI_Text_winner_message = GameObject.Find("GUI_Text_winner_message");
		GUI_Text_player_one_message = GameObject.Find("GUI_Text_player_one_message");
		GUI_Text_player_two_message = GameObject.Find("GUI_Text_player_two_message");
		GUI_multi_mode_result_title = GameObject.Find("GUI_multi_mode_result_title");
		deactiveMultiPlayerResultLayer();
	}
	
	/// <summary>
	/// Compares totals to pick the winner line, fills each player's summary and shows the layer
	/// with only the next-round and main-menu buttons.
	/// </summary>
	private void showMultiPlayerResultLayer()
	{
		if(scoreBoardForPlayer1.getTotalScore() == scoreBoardForPlayer2.getTotalScore())
		{
			GUI_Text_winner_message.guiText.text = "Impossible, It is a tie";
		}
		else if(scoreBoardForPlayer1.getTotalScore() > scoreBoardForPlayer2.getTotalScore())
		{
			GUI_Text_winner_message.guiText.text = "Winner is : PLAYER 1";
		}
		else
		{
			GUI_Text_winner_message.guiText.text = "Winner is : PLAYER 2";
		}
		
		GUI_Text_player_one_message.guiText.text = "Player 1 : \n" +createPlayeInfo(scoreBoardForPlayer1);
		GUI_Text_player_two_message.guiText.text = "Player 2 : \n" +createPlayeInfo(scoreBoardForPlayer2);
		GUI_multi_mode_result.active = true;
		GUI_Text_player_one_message.active = true;
		GUI_Text_player_two_message.active = true;
		GUI_Text_winner_message.active = true;
		GUI_multi_mode_result_title.active = true;
		
		gui_texture_button_main_menu.transform.position = new Vector3(.56f,0.3f,3f);		
		gui_texture_button_next_round.transform.position = new Vector3(.24f,0.3f,3f);
		
		gui_texture_button_next_round.active = true;
		gui_texture_button_main_menu.active = true;
		
	}
	
	private void deactiveMultiPlayerResultLayer()
	{
		GUI_multi_mode_result.active = false;
		GUI_Text_player_one_message.active = false;
		GUI_Text_player_two_message.active = false;
		GUI_Text_winner_message.active = false;
		GUI_multi_mode_result_title.active = false;
		gui_texture_button_next_round.active = false;
		gui_texture_button_main_menu.active = false;
	}
	
	/// <summary>
	/// Builds a tab-indented block of score, strikes, spares and gutters, one per line.
	/// </summary>
	private string createPlayeInfo(ScoreBoard scoreBoard)
	{
		string content = 
			"\tScore : "+scoreBoard.getTotalScore()+" \n" 
			+ "\tStrikes : " + scoreBoard.getStrikeCount()+" \n"
			+ "\tSpares : "+ scoreBoard.getSpareCount() +"\n" 
			+ "\tGutters : "+scoreBoard.getGutterCount();
		return content;		
	}
}
