/*
 * Starts level 2 after saving one score, a spare count and the horrible scene, then checks the
 * statistic labels and the scene-specific textures. It also checks that a tap and the back command
 * each load level 0.
 */
using UnityEngine;
using Xunit;

public class ScoreSceneTests
{
    [Fact]
    public void ScoreSceneShowsTheSavedStatisticsAndBackReturnsToTheMenu()
    {
        Host.FreshPrefs();
        GamePreference.setSceneId(SceneTextureBuilder.SCENE_TEXTURE_HORRIBLE);
        StatisticsPreference.addScore(99);
        StatisticsPreference.setMostSpare(5);
        Host.Start("2");
        Assert.Equal("99", Host.Text("best_score_value"));
        // With a single score of 99, best and average are both 99. Consecutive spares were never
        // set, so the label shows 0.
        Assert.Equal("99", Host.Text("average_score_value"));
        Assert.Equal("5", Host.Text("most_spare_value"));
        Assert.Equal("0", Host.Text("consecutive_spare_value"));
        Assert.Equal("sence_horrible", Host.Find("GUI_Texture_background").guiTexture.texture.name);
        Assert.Equal("ball_uv_horrible1", Host.Find("ball").renderer.material.mainTexture.name);
        Host.Run("tap 238 70");
        Assert.Equal(0, Engine.loadedLevel);
        Host.Start("2");
        Host.Run("back");
        Assert.Equal(0, Engine.loadedLevel);
    }
}
