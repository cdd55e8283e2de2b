// The three levels, built in code as their scene files would build them: level 0 the main menu,
// 1 the game, 2 the score scene. GUI sizes are pixels of the 480x800 screen the scripts scale from;
// GUI positions are parts of the screen; the world is in metres, the lane running down -z.
using UnityEngine;

public static class Levels
{
    /// <summary>
    /// Centre line x of the lane, in metres. The runway, the lane, the pins, the ball, the pit and
    /// the back wall all share it, so changing it moves them together.
    /// </summary>
    const float LaneX = -0.043f;

    public static void MainMenu()
    {
        // The camera comes first because InFrontOf needs it to place the choice balls and the
        // display ball in the world.
        GameObject camera = MainCamera();
        Alley(false);
        // Not scaled with ImageScale and given no texture; BackgroundScale is added instead.
        GameObject background = Gui("GUI_Texture_background", 0, 0, 480, 800, null, false);
        background.AddComponent<BackgroundScale>();

        string[] sceneNames = { "city", "colorful", "reality", "dance", "horrible", "desert", "grass" };
        GameObject[] scenes = new GameObject[sceneNames.Length];
        // All seven scene pictures share one place, x 0 and y 0.61 of the screen, raised 162 px by
        // their inset, and they are handed to the manager together as scenes.
        for (int i = 0; i < scenes.Length; i++) scenes[i] = Gui("GUI_Texture_scene_" + sceneNames[i], 0, 0.61f, 240, 150, "scene_" + sceneNames[i], true, 162);
        GameObject[] buttons = {
            Gui("GUI_Texture_button_play", 0.03f, 0.02f, 100, 80, "button_play"),
            Gui("GUI_Texture_button_setting", 0.26f, 0.02f, 100, 80, "button_setting"),
            Gui("GUI_Texture_button_scores", 0.50f, 0.02f, 100, 80, "button_scores"),
            Gui("GUI_Texture_button_leaderboard", 0.75f, 0.02f, 100, 80, "button_leaderboard") };
        foreach (GameObject b in buttons) b.AddComponent<Animation>();

        GameObject[] balls = new GameObject[6];
        for (int i = 0; i < balls.Length; i++)
            balls[i] = Solid("choose_ball_" + (i + 1), InFrontOf(camera, 65 + i * 70, 330), 0.1f, null, 0.1f);
        // A diameter of 0.17 m at the screen point (240, 480); a collider size of 0 gives it no
        // collider.
        GameObject displayBall = Solid("display_ball", InFrontOf(camera, 240, 480), 0.17f, null, 0);
        GameObject halo = Solid("halo", Vector3.zero, 0.12f, "halo", 0);

        GameObject[] help = new GameObject[6];
        // Six help lines, starting empty, run from y 0.82 down in steps of 0.12: 0.82, 0.70 and on
        // to 0.22.
        for (int i = 0; i < help.Length; i++) help[i] = Text("GUI_Text_help_" + (i + 1), 0.06f, 0.82f - i * 0.12f, "", 18);
        GameObject helpBackground = Gui("GUI_Texture_help_background", 0, 0, 480, 800, null, false);
        helpBackground.AddComponent<HelpWordScale>();
        GameObject helpTitle = Gui("GUI_Texture_title_help", 0.3f, 0.9f, 200, 50, "title_help");

        // The settings page below is not kept in a variable or handed to the manager; only its
        // object names identify it.
        Gui("GUI_TEXTURE_setting_background", 0.056f, 0.16f, 426, 560, "setting_background");
        Gui("GUI_TEXTURE_title_setting", 0.3f, 0.78f, 200, 50, "title_setting");
        Gui("GUI_TEXTURE_setting_logo", 0.1f, 0.78f, 60, 60, "setting_logo");
        Text("GUI_TEXT_setting_music", 0.12f, 0.68f, "Music", 24);
        Slider("music", "gamemusic", 0.6f);
        Text("GUI_TEXT_setting_sound_fx", 0.12f, 0.5f, "Sound FX", 24);
        Slider("sound", "soundfx", 0.42f);
        Gui("GUI_TEXTURE_setting_button_back", 0.15f, 0.22f, 140, 60, "button_back");
        Gui("GUI_TEXTURE_setting_button_help", 0.55f, 0.22f, 140, 60, "button_help");
        Text("GUI_Text_setting_back", 0.2f, 0.26f, "Back", 24);
        Text("GUI_Text_setting_help", 0.6f, 0.26f, "Help", 24);

        Gui("GUI_Texture_playmode_background", 0.1f, 0.3f, 384, 320, "playmode_background");
        // Animation is added with no clip, so Play() on these buttons returns false until a clip
        // is given.
        Gui("GUI_Texture_playmode_button_single", 0.2f, 0.55f, 288, 70, "button_single").AddComponent<Animation>();
        Gui("GUI_Texture_playmode_button_multi", 0.2f, 0.4f, 288, 70, "button_multi").AddComponent<Animation>();

        Gui("GUI_TEXTURE_score_logo", 0.1f, 0.78f, 60, 60, "score_logo");
        Gui("GUI_TEXTURE_score_title", 0.3f, 0.78f, 200, 50, "score_title");
        Statistics(0.70f);

        GameObject manager = new GameObject("MainSceneManager");
        manager.AddComponent<AudioSource>();
        // Engine.LoadLevel calls Awake and Start on the level's behaviours only after its builder
        // returns, so every field below is set before the manager wakes.
        MainSceneManager m = manager.AddComponent<MainSceneManager>();
        m.gui_background = background;
        m.bowling_ball = displayBall;
        m.gui_text_choose_scene = Text("GUI_Text_choose_scene", 0.03f, 0.99f, "Choose scene", 24);
        m.gui_text_choose_ball = Text("GUI_Text_choose_ball", 0.03f, 0.5f, "Choose ball", 24);
        m.haloLight = halo;
        m.gui_texture_help_background = helpBackground;
        m.gui_texture_title_help = helpTitle;
        m.button_play = buttons[0];
        m.button_setting = buttons[1];
        m.button_score = buttons[2];
        m.button_leaderboard = buttons[3];
        m.scenes = scenes;
        m.balls = balls;
        m.gui_text_help_message = help;
        // Its 0.2 s length is what AudioSource.isPlaying counts down after Play.
        m.touchSound = new AudioClip("touch", 0.2f);
        Music();
    }

    public static void Game()
    {
        GameObject camera = MainCamera();
        Alley(true);
        // Only 300 px high here, against 800 px in the menu and score scenes.
        GameObject background = Gui("GUI_Texture_background", 0, 0, 480, 300, null, false);
        background.AddComponent<BackgroundScale>();
        GameObject scoreboard = Gui("GUI_Texture_scoreboard", 0, 0.85f, 480, 120, null);

        GameObject[] marks = new GameObject[21];
        for (int i = 0; i < marks.Length; i++)
            marks[i] = Text("GUI_Text_score_" + (i + 1), 0.02f + System.Math.Min(i / 2, 9) * 0.095f + (i < 18 ? i % 2 : i - 18) * 0.03f, 0.96f, "", 12);
        GameObject[] totals = new GameObject[10];
        for (int i = 0; i < totals.Length; i++) totals[i] = Text("GUI_Text_total_" + (i + 1), 0.03f + i * 0.095f, 0.91f, "", 12);
        GameObject total = Text("GUI_Text_total_score", 0.85f, 0.87f, "0", 18);

        // Without gravity a pin cannot topple and a gutter ball cannot drop into the channel: a pin's
        // collider is the reach of a falling pin, the ball's is its core, so that a pocket hit
        // scatters the pins and a gutter ball passes the end pins, as in the game.
        GameObject previewPanel = Gui("GUI_Texture_pin_preview", 0.8f, 0.65f, 80, 80, "pin_preview");
        GameObject[] preview = new GameObject[10];
        GameObject[] pins = new GameObject[10];
        // Rows 0 to 3 hold 1, 2, 3 and 4 pins while i counts on through them to 9. Pin 1 is the
        // head pin, pins 7 to 10 form the back row, and preview[i] shares index i with pins[i].
        for (int row = 0, i = 0; row < 4; row++)
            for (int k = 0; k <= row; k++, i++)
            {
                // The preview repeats the triangle in screen parts, its rows going up the screen
                // as the real rows go back down the lane.
                preview[i] = Gui("GUI_Texture_pin_preview_" + (i + 1), 0.86f + (k - row / 2f) * 0.03f, 0.67f + row * 0.02f, 10, 10, "pin_mark");
                // Pins in a row are 0.3048 m apart and rows are 0.264 m apart, which is
                // 0.3048*sqrt(3)/2, so the rack is an equilateral triangle; k - row/2 centres each
                // row. Pin 7 (row 3, k 0) sits 1.5*0.3048 = 0.457 m left of LaneX, at z -9.72 -
                // 3*0.264 = -10.512.
                pins[i] = Solid("pin" + (i + 1), new Vector3(LaneX + (k - row / 2f) * 0.3048f, 0.19f, -9.72f - row * 0.264f), 0.12f, "pin", 0.26f);
                // Solid makes a 0.12 m cube, and the renderer is then stretched to a pin's 0.38 m
                // height; centred at y 0.19, the pin stands on the floor at y 0.
                pins[i].renderer.size = new Vector3(0.12f, 0.38f, 0.12f);
                // Mass 0.5 and drag 1.5, against the ball's 1 and 0.1; Body leaves both kinematic.
                Body(pins[i], 0.5f, 1.5f);
            }

        // y 0.125 is the radius of the 0.25 m ball, so it rests on the runway at y 0, and z 2 is
        // 0.6 m inside the runway's near end at 2.6.
        GameObject ball = Solid("ball", new Vector3(LaneX, 0.125f, 2f), 0.25f, null, 0.05f);
        Body(ball, 1f, 0.1f);
        ball.AddComponent<AudioSource>();
        BallCollider hits = ball.AddComponent<BallCollider>();
        hits.hitSound1 = new AudioClip("hit_one", 0.3f);
        hits.hitSound2 = new AudioClip("hit_few", 0.4f);
        hits.hitSound3 = new AudioClip("hit_many", 0.5f);
        ball.AddComponent<CharacterShadow>();

        GameObject pit = new GameObject("pit");
        // The trigger box spans z -11.3 to -10.4 and reaches 1.2 m on each side of LaneX. It lies
        // past the back row at -10.512, short of the wall at -11.4, and is wider than the 2.2 m
        // lane.
        pit.transform.position = new Vector3(LaneX, 0.2f, -10.85f);
        Collider pitCollider = pit.AddComponent<Collider>();
        pitCollider.size = new Vector3(2.4f, 1f, 0.9f);
        pitCollider.isTrigger = true;
        pit.AddComponent<BackgroundCaseCollider>();

        GameObject trail = Solid("finger_trail", Vector3.zero, 0.05f, "trail", 0);
        trail.AddComponent<Trail>();

        GameObject sounds = new GameObject("SoundEffects");
        sounds.AddComponent<AudioSource>();
        SoudEffectController effects = sounds.AddComponent<SoudEffectController>();
        effects.strikeSound = new AudioClip("strike", 1f);
        effects.spareSound = new AudioClip("spare", 1f);
        effects.turkeySound = new AudioClip("turkey", 1f);

        // The game-over and two-player result objects are not handed to the controller; only their
        // names identify them.
        Gui("GUI_TEXTURE_bg_gameover", 0.1f, 0.25f, 384, 400, "bg_gameover");
        Gui("GUI_TEXTURE_button_nextround", 0.1f, 0.3f, 100, 60, "button_nextround").AddComponent<Animation>();
        Gui("GUI_TEXTURE_button_mainmenu", 0.35f, 0.3f, 100, 60, "button_mainmenu").AddComponent<Animation>();
        Gui("GUI_TEXTURE_button_statistics", 0.6f, 0.3f, 100, 60, "button_statistics").AddComponent<Animation>();
        Gui("GUI_Texture_button_rate", 0.35f, 0.2f, 100, 50, "button_rate");
        for (int i = 1; i <= 3; i++) Text("GUI_TEXT_SCORE_" + i, 0.33f + i * 0.07f, 0.6f, "0", 32);
        Gui("GUI_multi_mode_result", 0.05f, 0.25f, 432, 450, "multi_mode_result");
        Gui("GUI_multi_mode_result_title", 0.3f, 0.75f, 200, 50, "multi_mode_result_title");
        Text("GUI_Text_winner_message", 0.15f, 0.7f, "", 24);
        Text("GUI_Text_player_one_message", 0.08f, 0.6f, "", 18);
        Text("GUI_Text_player_two_message", 0.55f, 0.6f, "", 18);

        GameObject controller = new GameObject("GameController");
        GameController g = controller.AddComponent<GameController>();
        g.guiTextScores = marks;
        g.guiTotalScores = totals;
        g.gui_texture_scoreboard = scoreboard;
        g.totalScore = total;
        g.guiBackground = background;
        // Found by the name Alley gave the runway above, so Alley must run first and the two names
        // must match.
        g.floorObject = GameObject.Find("runway_plane");
        g.backCamera = camera;
        g.pinPreviewPanel = previewPanel;
        g.pinPreview = preview;
        g.anim_word_lets = Word("lets");
        g.anim_word_bowl = Word("bowl");
        g.anim_word_strike = Word("strike");
        g.anim_word_spare = Word("spare");
        g.anim_word_turkey = Word("turkey");
        g.anim_word_player1 = Word("player1");
        g.anim_word_player2 = Word("player2");
        g.ballObject = ball;
        g.battles = pins;
        g.fingerTrail = trail;
        g.playerTurn = Text("GUI_Text_player_turn", 0.05f, 0.8f, "1", 24);
        Music();
    }

    public static void ScoreScene()
    {
        MainCamera();
        Alley(true);
        Gui("GUI_Texture_background", 0, 0, 480, 800, null, false).AddComponent<BackgroundScale>();
        Solid("ball", new Vector3(LaneX, 0.125f, 2f), 0.25f, null, 0);
        Gui("GUI_TEXTURE_button_back", 0.35f, 0.05f, 140, 60, "button_back");
        Statistics(0.7f);
        new GameObject("ScoreSceneManager").AddComponent<ScoreSceneManager>();
    }

    /// <summary>The point 1.2 m in front of the camera under a point of the 480x800 screen, scaled to the screen.</summary>
    static Vector3 InFrontOf(GameObject camera, float x, float y)
    {
        // A point given in pixels of the 480x800 screen is scaled to the screen's current
        // resolution, so x 240 on a 960x1600 screen becomes 480.
        Resolution r = Screen.currentResolution;
        return camera.camera.ScreenToWorldPoint(new Vector3(x * r.width / 480, y * r.height / 800, 1.2f));
    }

    static GameObject MainCamera()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = CameraAdjust.getCameraPosition();
        camera.transform.rotation = CameraAdjust.getCameraQuaternion();
        return camera;
    }

    /// <summary>The alley the scene textures go on: lane of 1.05 m from z 2.6 down to the back at -10.7.</summary>
    static void Alley(bool withLaneAndWall)
    {
        // Only the runway plane gets a collider, as flat as the box drawn for it; the other boxes
        // are only drawn.
        Box("runway_plane", new Vector3(LaneX, 0, -4.05f), new Vector3(1.05f, 0.01f, 13.3f)).AddComponent<Collider>().size = new Vector3(1.05f, 0.01f, 13.3f);
        Box("Box06", new Vector3(-1.4f, 1f, -9.5f), new Vector3(0.3f, 2f, 0.3f));
        Box("Box08", new Vector3(1.3f, 1f, -9.5f), new Vector3(0.3f, 2f, 0.3f));
        Box("Cylinder02", new Vector3(-1.05f, 0.25f, -4.05f), new Vector3(0.1f, 0.5f, 13.3f));
        Box("Cylinder03", new Vector3(0.96f, 0.25f, -4.05f), new Vector3(0.1f, 0.5f, 13.3f));
        Box("Tube11", new Vector3(-0.75f, -0.05f, -4.05f), new Vector3(0.2f, 0.1f, 13.3f));
        Box("Tube12", new Vector3(0.66f, -0.05f, -4.05f), new Vector3(0.2f, 0.1f, 13.3f));
        // The main menu stops here, without the wider lane beneath the runway and the wall behind
        // the pit.
        if (!withLaneAndWall) return;
        Box("lane", new Vector3(LaneX, -0.01f, -4.05f), new Vector3(2.2f, 0.01f, 13.3f));
        Box("Plane_wall", new Vector3(LaneX, 1f, -11.4f), new Vector3(3f, 2f, 0.01f));
    }

    static void Statistics(float top)
    {
        string[] names = { "best_score", "average_score", "most_strike", "most_spare", "most_gutter", "consecutive_strike", "consecutive_spare" };
        string[] labels = { "Best Score", "Average Score", "Most Strikes", "Most Spares", "Most Gutters", "Consecutive Strikes", "Consecutive Spares" };
        for (int i = 0; i < names.Length; i++)
        {
            // Each row is a label at x 0.12 and a value at x 0.75, named after the statistic plus
            // _value and starting at 0. With top 0.7, the seven rows run down to 0.34.
            Text("GUI_TEXT_" + names[i], 0.12f, top - i * 0.06f, labels[i], 18);
            Text(names[i] + "_value", 0.75f, top - i * 0.06f, "0", 18);
        }
    }

    static void Slider(string bar, string button, float y)
    {
        // The bar, its filled part and its knob all start at the bar's left end, x 0.2, and the
        // filled part starts 0 px wide.
        Gui("GUI_TEXTURE_setting_slide_bar_" + bar, 0.2f, y, 280, 20, "slide_bar");
        Gui("GUI_TEXTURE_setting_slided_" + bar, 0.2f, y, 0, 20, "slided_bar");
        // The knob is 40 px high against the bar's 20, so an inset of -10 lowers it by (40 - 20)/2
        // and centres it on the bar.
        Gui("GUI_TEXTURE_setting_button_" + button, 0.2f, y, 30, 40, "slide_button", true, -10);
    }

    /// <summary>A word whose clip calls startAnimation at its start and endAnimation at its end.</summary>
    static GameObject Word(string word)
    {
        GameObject o = Gui("GUI_Texture_word_" + word, 0.25f, 0.45f, 240, 80, "word_" + word);
        AnimationClip clip = new AnimationClip();
        // x stays at 0.25 while y rises from 0.4 to 0.5 over 1.2 s. As localPosition these are
        // screen parts, so once played the word starts below its placed y of 0.45.
        clip.SetCurve("", typeof(Transform), "localPosition.x", AnimationCurve.Linear(0, 0.25f, 1.2f, 0.25f));
        clip.SetCurve("", typeof(Transform), "localPosition.y", AnimationCurve.Linear(0, 0.4f, 1.2f, 0.5f));
        clip.AddEvent(new AnimationEvent { time = 0, functionName = "startAnimation" });
        clip.AddEvent(new AnimationEvent { time = 1.2f, functionName = "endAnimation" });
        // Set as the default clip, so Animation.Play() with no name plays it.
        o.AddComponent<Animation>().clip = clip;
        o.AddComponent<WordAnimation>();
        return o;
    }

    static void Music()
    {
        GameObject music = new GameObject("BackgroundMusic");
        music.AddComponent<AudioSource>();
        music.AddComponent<BackgroundMusicPlayer>();
    }

    static GameObject Gui(string name, float x, float y, float width, float height, string texture, bool scaled = true, float insetY = 0)
    {
        GameObject o = new GameObject(name);
        // x and y are parts of the screen; width, height and insetY are pixels.
        o.transform.position = new Vector3(x, y, 0);
        GUITexture g = o.AddComponent<GUITexture>();
        g.pixelInset = new Rect(0, insetY, width, height);
        if (texture != null) g.texture = new Texture2D(texture);
        if (scaled) o.AddComponent<ImageScale>();
        return o;
    }

    static GameObject Text(string name, float x, float y, string text, int fontSize)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        GUIText g = o.AddComponent<GUIText>();
        g.text = text;
        // The font is picked by size, for example Fonts/brlnsr24 for 24; the sizes used are 12,
        // 18, 24 and 32. A missing file or an asset that is not a Font leaves font null.
        g.font = Resources.Load("Fonts/brlnsr" + fontSize, typeof(Font)) as Font;
        o.AddComponent<FontScale>();
        return o;
    }

    static GameObject Box(string name, Vector3 position, Vector3 size)
    {
        GameObject o = new GameObject(name);
        o.transform.position = position;
        o.AddComponent<Renderer>().size = size;
        return o;
    }

    /// <summary>A round object of the given diameter, with a collider of colliderSize where it can be hit.</summary>
    static GameObject Solid(string name, Vector3 position, float diameter, string texture, float colliderSize)
    {
        // The renderer is a cube of the diameter on each side; a colliderSize of 0 or less adds no
        // collider.
        GameObject o = Box(name, position, Vector3.one * diameter);
        if (texture != null) o.renderer.material.mainTexture = new Texture2D(texture);
        if (colliderSize > 0) o.AddComponent<Collider>().size = Vector3.one * colliderSize;
        return o;
    }

    static void Body(GameObject o, float mass, float drag)
    {
        Rigidbody body = o.AddComponent<Rigidbody>();
        body.mass = mass;
        body.drag = drag;
        body.isKinematic = true;
    }
}
