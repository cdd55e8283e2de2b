/*
 * Plays the game level in real time through the example host: each test gets a fresh preferences
 * file, goes from the menu into a game and then sends drags, taps and back presses as text
 * commands. Between throws, Host.WaitForThrow runs 20 ms frames until GameStatus is 1 (ready) or
 * 10 (result shown). The helpers build each throw from two drags: a short one at y 150 that places
 * the ball, then an upward flick. Private GameController fields are read by reflection to inspect
 * the score board, and written to jump to the tenth frame. The tests share static engine state, so
 * Host turns off xUnit's parallel runs.
 */
using System;
using System.Reflection;
using com.unity3d.player;
using UnityEngine;
using Xunit;

/// <summary>The game's jobs, run in real time through the example's levels and touches.</summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test writes its saved settings to its own
    /// new file under the temp folder.
    /// </summary>
    public GameTests() { Host.FreshPrefs(); }

    /// <summary>From the menu, as a player starts a game: play, then single (0) or two players (1).</summary>
    static void StartGame(int mode)
    {
        // The wait of 40 ms runs two frames before WaitForThrow starts polling GameStatus, and
        // that polling needs the level's GameController object to exist.
        Host.Start("0");
        Host.Run("tap 60 56", mode == 0 ? "tap 240 475" : "tap 240 355", "wait 40");
        Host.WaitForThrow();
    }

    /// <summary>Moves the ball under screen x, then flicks it straight up as fast as the game counts.</summary>
    static string Throw(float x)
    {
        // The first drag of 60 ms becomes 3 frames that move the touch by one pixel. The flick
        // covers 500 pixels in 100 ms, which is 5 frames.
        string said = Host.Run("drag " + x + " 150 " + x + " 151 60", "drag " + x + " 220 " + x + " 720 100");
        Host.WaitForThrow();
        // Host.Output holds everything captured since Host.Start, so the result also holds the
        // lines printed while waiting, together with earlier throws' lines.
        return said + Host.Output.ToString();
    }

    /// <summary>From the lane's right edge (on screen) aslant into the gutter.</summary>
    static void Gutter()
    {
        // The flick goes from x 380 to 479, so it drifts 99 pixels right over its 500-pixel rise.
        Host.Run("drag 470 150 470 151 60", "drag 380 220 479 720 100");
        Host.WaitForThrow();
    }

    static bool Shows(string show, string name, string what)
    {
        // A line matches when it starts with the object's name and a space and ends with ": " and
        // the texture name. Both the GUI form and the "(3D)" form match. A GUIText line ends in a
        // quoted text, so it never matches.
        foreach (string line in show.Split('\n'))
            if (line.TrimStart().StartsWith(name + " ") && line.TrimEnd().EndsWith(": " + what)) return true;
        return false;
    }

    static Vector3 Velocity { get { return Host.Find("ball").rigidbody.velocity; } }

    /// <summary>
    /// Host.Field finds the GameController object and reads the private field from its
    /// GameController component.
    /// </summary>
    static ScoreBoard Board { get { return Host.Field<ScoreBoard>("GameController", typeof(GameController), "scoreBoardRef"); } }

    /// <summary>Skips to the tenth frame of the current player, as after nine frames.</summary>
    static void SkipToTenthFrame(string otherPlayerRound)
    {
        Component game = Host.Find("GameController").GetComponent(typeof(GameController));
        // A null second name skips that field, so a single-player game sets only roundRef.
        foreach (string field in new[] { "roundRef", otherPlayerRound })
            if (field != null) typeof(GameController).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game, 18);
    }

    [Fact]
    public void GameOpensOnTheChosenSceneAndBallThenWaitsForAThrow()
    {
        // These settings are saved before Host.Start, so the new level reads them when it loads.
        GamePreference.setSceneId(SceneTextureBuilder.SCENE_TEXTURE_GRASS);
        GamePreference.setBallTextureId(SceneTextureBuilder.SCENE_TEXTURE_GRASS, 3);
        Host.Start("0");
        Host.Run("tap 60 56", "tap 240 475", "wait 40");
        string show = Host.Show();
        Assert.True(Shows(show, "runway_plane", "road_uv_grass"));
        Assert.True(Shows(show, "lane", "floor_grass"));
        Assert.True(Shows(show, "Plane_wall", "board_grass"));
        Assert.True(Shows(show, "Tube11", "groove"));
        Assert.True(Shows(show, "GUI_Texture_scoreboard", "score_grass"));
        Assert.True(Shows(show, "GUI_Texture_background", "sence_grass"));
        Assert.True(Shows(show, "ball", "ball_uv_grass4"));
        Assert.True(Shows(show, "GUI_Texture_word_lets", "word_lets"));
        // Show leaves out inactive objects and 3D objects behind the camera, so Box06 must be
        // neither active and visible nor named anywhere on screen.
        Assert.DoesNotContain("Box06", show);
        Assert.Equal(0.9f, Host.Find("GUI_Text_total_score").guiText.material.color.a);
        // The volume is printed by the AudioSource stub in the format 0.##.
        Assert.Contains("speaker: grassland (loop) at volume 0.4", Host.Output.ToString());
        Host.WaitForThrow();
        Assert.Equal(1, Host.GameStatus);
        Assert.Null(Host.Find("GUI_Texture_word_lets"));
    }

    [Fact]
    public void DragAtTheBottomMovesTheBallAcrossWithinTheLane()
    {
        StartGame(0);
        Host.Run("drag 240 150 100 150 200");
        // The drag moves the ball 140 pixels to the left; at 0.94 world units per 480 pixels that
        // is about 0.274, so x goes from -0.043 to about 0.231.
        Assert.Equal(-0.043f + 140 * 0.94f / 480, Host.Find("ball").transform.position.x, 3);
        Host.Run("drag 100 150 0 150 100");
        // A further 100 pixels would add about 0.196, which gives 0.427. The test expects the ball
        // to stop at 0.357 instead, the lane's limit.
        Assert.Equal(0.482f - 0.125f, Host.Find("ball").transform.position.x, 3);
        Assert.Equal(1, Host.GameStatus);
    }

    [Fact]
    public void FlickPushesByItsSpeedAndCurveAndTooShortOrSlowOnesAreIgnored()
    {
        StartGame(0);
        Vector3 start = Host.Find("ball").transform.position;
        // The first flick rises only 20 pixels. The second rises 500 pixels but over 2100 ms,
        // which is 105 frames. Neither may move the ball or leave state 1.
        Host.Run("drag 240 220 240 240 100", "wait 60", "drag 240 220 240 720 2100", "wait 60");
        Assert.Equal(start, Host.Find("ball").transform.position);
        Assert.Equal(1, Host.GameStatus);

        Host.Run("drag 240 220 240 720 100", "wait 40");
        // The ball is pushed forward along negative z, so the speed is read negated.
        float fast = -Velocity.z;
        Assert.Equal(0f, Velocity.x);
        Host.WaitForThrow();
        Host.Run("drag 240 220 240 520 400", "wait 40");
        float slow = -Velocity.z;
        Assert.True(fast > slow && slow > 0, fast + " > " + slow);
        Host.WaitForThrow();
        // This flick bends through x 330, to the right of its straight line on screen. The test
        // expects negative world x, as in the drag test, where moving left on screen raised x.
        Host.Run("drag 240 220 330 470 240 720 200", "wait 40");
        Assert.True(Velocity.x < -0.3f, "hook " + Velocity.x);
    }

    [Fact]
    public void FrameCountsTheMovedPinsPutsTheRestBackAndAGutterBallIsCounted()
    {
        StartGame(0);
        Vector3 cameraStart = Camera.main.transform.position;
        Vector3 pin4 = Host.Find("pin4").transform.position;
        Host.Run("drag 189 150 189 151 60", "drag 189 220 189 720 100");
        // The loop waits up to 100 frames for the following camera to pass z -6. It is then
        // expected to stand at -7 to two decimals; if it never gets there, the loop stops and the
        // assertion fails.
        for (int i = 0; i < 100 && Camera.main.transform.position.z > -6; i++) Host.Run("wait 20");
        Assert.Equal(-7f, Camera.main.transform.position.z, 2);
        Host.WaitForThrow();
        Assert.Equal(cameraStart, Camera.main.transform.position);
        Assert.Contains("speaker: hit_", Host.Output.ToString());
        // Each standing pin must have its preview icon and each fallen one must have none. The
        // first ball from x 189 must knock down some pins but not all of them.
        int down = 0;
        for (int i = 1; i <= 10; i++)
        {
            GameObject pin = Host.Find("pin" + i);
            Assert.Equal(pin != null, Host.Find("GUI_Texture_pin_preview_" + i) != null);
            if (pin == null) down++;
        }
        Assert.InRange(down, 1, 9);
        Assert.Equal(down.ToString(), Host.Text("GUI_Text_score_1"));
        // A pin that is still standing must be put back exactly where it stood.
        if (Host.Find("pin4") != null) Assert.Equal(pin4, Host.Find("pin4").transform.position);

        // The second ball goes into the gutter: it scores 0, the frame total equals the first
        // ball, the board counts one gutter and all ten pins come back.
        Gutter();
        Assert.Equal("0", Host.Text("GUI_Text_score_2"));
        Assert.Equal(down.ToString(), Host.Text("GUI_Text_total_1"));
        Assert.Equal(1, Board.getGutterCount());
        for (int i = 1; i <= 10; i++) Assert.NotNull(Host.Find("pin" + i));
    }

    [Fact]
    public void SpareShowsItsWordAndPlaysItsSound()
    {
        StartGame(0);
        // A throw from 252.8 is expected to leave exactly one pin.
        Throw(252.8f);
        Assert.Equal("9", Host.Text("GUI_Text_score_1"));
        Host.Run("drag 240 220 240 720 100");
        // The test waits up to 400 frames for state 7 and expects the spare word to be shown then.
        for (int i = 0; i < 400 && Host.GameStatus != 7; i++) Host.Run("wait 20");
        Assert.NotNull(Host.Find("GUI_Texture_word_spare"));
        Host.WaitForThrow();
        Assert.Contains("speaker: spare", Host.Output.ToString());
        Assert.Equal("/", Host.Text("GUI_Text_score_2"));
        Assert.Null(Host.Find("GUI_Texture_word_spare"));
    }

    [Fact]
    public void WholeSinglePlayerGameShowsTheResultSavesStatisticsAndRates()
    {
        StartGame(0);
        string said = Throw(240);
        Assert.Equal("X", Host.Text("GUI_Text_score_1"));
        Assert.Contains("speaker: strike", said);
        // Twelve throws from the middle must all be strikes, which adds up to 300.
        for (int i = 1; i < 12; i++) said = Throw(240);
        Assert.Contains("speaker: turkey", Host.Output.ToString());
        Assert.Equal(10, Host.GameStatus);
        Assert.Equal("300", Host.Text("GUI_Text_total_10"));
        // The three GUI_TEXT_SCORE objects show the final score one digit each.
        Assert.Equal("3", Host.Text("GUI_TEXT_SCORE_1") );
        Assert.Equal("00", Host.Text("GUI_TEXT_SCORE_2") + Host.Text("GUI_TEXT_SCORE_3"));
        // Here "said" is the last throw's text together with all output since the start (see
        // Throw).
        Assert.Contains("activity: showFeatureView", said);
        Assert.Equal(300, StatisticsPreference.getBestScore());
        Assert.Equal(12, StatisticsPreference.getMostStrike());
        Assert.Equal(12, StatisticsPreference.getConsecutiveStrike());
        Assert.Equal(300, StatisticsPreference.getGlobalScore());

        // Host.Run returns only what was printed during its commands, so the rateApp line must
        // come from this tap.
        Assert.Contains("activity: rateApp", Host.Run("tap 218 185"));
        Host.Run("tap 338 270", "wait 20");
        Assert.Equal(0, Engine.loadedLevel);
        Assert.Equal("300", Host.Text("best_score_value"));
        Assert.Equal("12", Host.Text("most_strike_value"));
    }

    [Fact]
    public void NextRoundStartsANewGame()
    {
        StartGame(0);
        // This skips to the tenth frame; a ball that leaves pins standing followed by a gutter
        // ball must end the game.
        SkipToTenthFrame(null);
        Host.Run("drag 189 150 189 151 60", "drag 189 220 189 720 100");
        Host.WaitForThrow();
        Gutter();
        Assert.Equal(10, Host.GameStatus);
        Assert.NotNull(Host.Find("GUI_TEXTURE_button_nextround"));
        // The next-round button must close the ad view and clear the board, its score texts and
        // the gutter count.
        Assert.Contains("activity: dismissFeatureView", Host.Run("tap 98 270"));
        Assert.NotEqual(10, Host.GameStatus);
        Assert.Null(Host.Find("GUI_TEXTURE_button_nextround"));
        Assert.Null(Host.Find("GUI_Text_score_1"));
        Assert.Equal(0, Board.getTotalScore());
        Assert.Equal(0, Board.getGutterCount());
    }

    [Fact]
    public void TwoPlayersTakeFramesInTurnAndTheWinnerIsShown()
    {
        StartGame(1);
        Assert.Equal("1", Host.Text("GUI_Text_player_turn"));
        Assert.NotNull(Host.Find("GUI_Texture_word_player1"));
        Gutter();
        Gutter();
        Assert.Equal("2", Host.Text("GUI_Text_player_turn"));
        Assert.NotNull(Host.Find("GUI_Texture_word_player2"));
        // Player 2 is expected to play with its own ball texture.
        Assert.Equal("ball_uv_green", Host.Find("ball").renderer.material.mainTexture.name);
        Assert.Null(Host.Find("GUI_Text_score_1"));

        // Both players skip to the tenth frame. Player 2 is the one to throw, and player 1 keeps a
        // score of 0 with two gutters, so player 2 must win.
        SkipToTenthFrame("player1Round");
        Host.Run("drag 189 150 189 151 60", "drag 189 220 189 720 100");
        Host.WaitForThrow();
        Gutter();
        Assert.Equal(10, Host.GameStatus);
        Assert.Equal("Winner is : PLAYER 2", Host.Text("GUI_Text_winner_message"));
        // The message must match character for character, including the spaces before each line
        // break and the tabs.
        Assert.Equal("Player 1 : \n\tScore : 0 \n\tStrikes : 0 \n\tSpares : 0\n\tGutters : 2", Host.Text("GUI_Text_player_one_message"));
        Assert.Contains("\tGutters : 1", Host.Text("GUI_Text_player_two_message"));
        Host.Run("tap 319 270", "wait 20");
        Assert.Equal(0, Engine.loadedLevel);
    }

    [Fact]
    public void BackDuringAGameReturnsToTheMenu()
    {
        StartGame(0);
        // The back key must close the ad view and load level 0.
        Assert.Contains("activity: dismissFeatureView", Host.Run("back"));
        Assert.Equal(0, Engine.loadedLevel);
    }
}
