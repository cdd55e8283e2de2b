/*
 * Runs the main menu (level 0) through touches sent as text commands. Each test gets a fresh
 * preferences file and writes its settings or statistics through GamePreference and
 * StatisticsPreference before Host.Start, so the menu reads them as it opens. Results are checked
 * in three ways: against the lines of Program.Show, by whether Host.Find finds a named object, and
 * against the saved preferences. Calls to the activity are checked through the lines that the
 * BowlingActivity stub prints.
 */
using com.unity3d.player;
using UnityEngine;
using Xunit;

/// <summary>The main menu's jobs, run through the example's level 0 and touches.</summary>
public class MenuTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so no test sees another test's saved settings.
    /// </summary>
    public MenuTests() { Host.FreshPrefs(); }

    /// <summary>
    /// The menu shows up to six balls to choose from. The tests expect 5 or 6 to be found,
    /// depending on the scene and on whether a layer hides them.
    /// </summary>
    static int ActiveBalls()
    {
        int n = 0;
        for (int i = 1; i <= 6; i++) if (Host.Find("choose_ball_" + i) != null) n++;
        return n;
    }

    [Fact]
    public void OpensOnTheSavedSceneBallAndMusicVolume()
    {
        GamePreference.setSceneId(SceneTextureBuilder.SCENE_TEXTURE_CITY);
        GamePreference.setBallTextureId(0, 4);
        GamePreference.setGameMusicVolume(0.05f);
        Host.Start("0");
        string show = Host.Show();
        Assert.Contains("GUI_Texture_background at (0, 0) 480x800: sence_city", show);
        // Show gives 3D objects as the camera's projection onto the 480x800 screen, rounded to
        // whole pixels.
        Assert.Contains("runway_plane (3D) at (240, 503): road_uv_city", show);
        Assert.Equal(5, ActiveBalls());
        // The saved ball id 4 is expected to put the halo on choose_ball_5 and to show
        // ball_uv_city5.
        Assert.Equal(Host.Find("choose_ball_5").transform.position, Host.Find("halo").transform.position);
        Assert.Contains("display_ball (3D) at (240, 480): ball_uv_city5", show);
        // No "speaker" line may appear while the menu opens.
        Assert.DoesNotContain("speaker", Host.Output.ToString());
        Assert.Contains("activity: showFeatureIcon", Host.Output.ToString());
    }

    [Fact]
    public void SwipeAcrossTheStripChoosesTheMostVisibleScene()
    {
        Host.Start("0");
        // The swipe moves 250 pixels to the left in 300 ms. The wait of 600 ms gives 30 frames for
        // the strip to settle before the saved scene is checked.
        Host.Run("drag 400 720 150 720 300", "wait 600");
        Assert.Equal(SceneTextureBuilder.SCENE_TEXTURE_DANCE, GamePreference.getSceneId());
        string show = Host.Show();
        // The chosen scene is expected centred: 120 plus half of 240 gives 240, the middle of a
        // 480-wide screen.
        Assert.Contains("GUI_Texture_scene_dance at (120, 650) 240x150", show);
        Assert.Contains("GUI_Texture_background at (0, 0) 480x800: sence_dance", show);
        Assert.Contains("display_ball (3D) at (240, 480): ball_uv_dance1", show);
        Assert.Equal(5, ActiveBalls());
        // a touch while the strip still snaps into place neither stops it nor skips the reload
        Host.Run("drag 400 720 260 720 300", "tap 240 600", "wait 600");
        show = Host.Show();
        Assert.Contains("GUI_Texture_scene_horrible at (120, 650) 240x150", show);
        Assert.Contains("display_ball (3D) at (240, 480): ball_uv_horrible1", show);
    }

    [Fact]
    public void TappingABallChoosesItForTheSceneOnce()
    {
        Host.Start("0");
        // Tapping here chooses the third ball. The click sound plays, the saved id reads back as
        // 2, and the halo and the display ball follow.
        Assert.Contains("speaker: touch at volume 0.5", Host.Run("tap 205 330"));
        Assert.Equal(2, GamePreference.getBallTextureId(2));
        Assert.Equal(Host.Find("choose_ball_3").transform.position, Host.Find("halo").transform.position);
        Assert.Contains("display_ball (3D) at (240, 480): ball_uv_pink", Host.Show());
        // Run returns only the text printed during its commands, so tapping the ball that is
        // already chosen must print nothing.
        Assert.Equal("", Host.Run("tap 205 330"));
    }

    [Fact]
    public void SettingShowsSlidersSavesADragReturnsAndOpensHelp()
    {
        Host.Start("0");
        Host.Run("tap 175 56");
        string show = Host.Show();
        Assert.Contains("GUI_TEXTURE_setting_slided_music at (98, 480) 112x20", show);
        Assert.Contains("GUI_TEXTURE_setting_slided_sound at (98, 336) 140x20", show);
        // Dragging the music slider's knob right by 200 pixels must save about 0.657 and move the
        // button to x 280.
        Host.Run("drag 100 490 300 490 200");
        Assert.Equal(0.657f, GamePreference.getGameMusicVolume(), 3);
        Assert.Contains("GUI_TEXTURE_setting_button_gamemusic at (280, 470)", Host.Show());
        Host.Run("tap 142 206");
        Assert.Null(Host.Find("GUI_TEXTURE_setting_background"));
        Assert.Equal(6, ActiveBalls());
        // The first tap opens the settings again; the second opens help.
        Host.Run("tap 175 56", "tap 334 206");
        Assert.Equal("6. Gesture a curve on the screen to \n throw a hook ball", Host.Text("GUI_Text_help_6"));
        Assert.NotNull(Host.Find("GUI_Text_help_1"));
        Assert.NotNull(Host.Find("GUI_Texture_help_background"));
    }

    [Fact]
    public void ScoreShowsTheSavedStatistics()
    {
        StatisticsPreference.addScore(150);
        StatisticsPreference.addScore(50);
        StatisticsPreference.setMostGutter(7);
        StatisticsPreference.setConsecutiveStrike(4);
        Host.Start("0");
        Host.Run("tap 290 56");
        Assert.Equal("150", Host.Text("best_score_value"));
        // The two scores of 150 and 50 give an average of 100, while the best stays at 150.
        Assert.Equal("100", Host.Text("average_score_value"));
        Assert.Equal("7", Host.Text("most_gutter_value"));
        Assert.Equal("4", Host.Text("consecutive_strike_value"));
        Assert.Equal("0", Host.Text("most_spare_value"));
        Assert.Null(Host.Find("choose_ball_1"));
    }

    [Fact]
    public void PlayChoosesTheModeAndLoadsTheGame()
    {
        Host.Start("0");
        Host.Run("tap 60 56");
        // The multi button spans 96 to 384 and 320 to 390, so its centre (240, 355) is the point
        // that the next tap hits.
        Assert.Contains("GUI_Texture_playmode_button_multi at (96, 320) 288x70", Host.Show());
        string said = Host.Run("tap 240 355");
        Assert.Contains("activity: dismissFeatureIcon", said);
        // The mode is read back through the Java bridge stub, which calls getGameMode by
        // reflection on the BowlingActivity.
        Assert.Equal(1, UnityPlayer.currentActivity.Call<int>("getGameMode"));
        Assert.Equal(1, Engine.loadedLevel);
    }

    [Fact]
    public void LeaderboardIsAskedWithTheGlobalScore()
    {
        StatisticsPreference.addGlobalScore(210);
        Host.Start("0");
        Assert.Contains("activity: gotoLeaderBoarder 210", Host.Run("tap 410 56"));
    }

    [Fact]
    public void BackReturnsFromALayerThenQuits()
    {
        Host.Start("0");
        // The first back press closes the score layer, which brings the six balls back, and the
        // activity is not finished. A second back press finishes it, and Program.Finished turns
        // true.
        Host.Run("tap 290 56", "back");
        Assert.Null(Host.Find("best_score_value"));
        Assert.Equal(6, ActiveBalls());
        Assert.False(Program.Finished);
        Assert.Contains("activity: finish", Host.Run("back"));
        Assert.True(Program.Finished);
    }
}
