/*
 * Checks that game and statistics preferences read back their defaults, keep what was set and
 * write it to the preference file at PlayerPrefs.path. The constructor runs before every test,
 * because xUnit builds a new instance for each test method. Each test therefore starts from
 * whatever Host.FreshPrefs leaves behind, so values set in one test do not carry into the other.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PreferenceTests
{
    public PreferenceTests() { Host.FreshPrefs(); }

    [Fact]
    public void GameSettingsHaveTheirDefaultsAndAreKeptPerSceneInTheFile()
    {
        Assert.Equal(2, GamePreference.getSceneId());
        Assert.Equal(0.4f, GamePreference.getGameMusicVolume());
        Assert.Equal(0.5f, GamePreference.getGameSoundVolume());
        // The getters return stored values, while musicVolume and soundVolume only change when
        // refreshVolumes copies them in.
        GamePreference.refreshVolumes();
        Assert.Equal(0.4f, GamePreference.musicVolume);
        Assert.Equal(0.5f, GamePreference.soundVolume);

        GamePreference.setSceneId(5);
        // The ball texture is stored per scene, so scene 2 keeps 0 while scene 5 gets 3. The file
        // line is the key, a tab, then the value.
        GamePreference.setBallTextureId(5, 3);
        GamePreference.setGameSoundVolume(0.25f);
        Assert.Equal(0, GamePreference.getBallTextureId(2));
        Assert.Equal(3, GamePreference.getBallTextureId(5));
        Assert.Contains("ball_texture_id5\t3", File.ReadAllLines(PlayerPrefs.path));
        Assert.Equal(5, GamePreference.getSceneId());
        GamePreference.refreshVolumes();
        Assert.Equal(0.25f, GamePreference.soundVolume);
    }

    [Fact]
    public void StatisticsKeepTheBestTheAverageAndTheMostOfEach()
    {
        Assert.Equal(0, StatisticsPreference.getAverageScore());
        StatisticsPreference.addScore(120);
        StatisticsPreference.addScore(90);
        // Most-strike and consecutive-spare keep the largest value given, so 4 then 2 stays 4.
        StatisticsPreference.setMostStrike(4);
        StatisticsPreference.setMostStrike(2);
        StatisticsPreference.setConsecutiveSpare(3);
        StatisticsPreference.setConsecutiveSpare(1);
        StatisticsPreference.addGlobalScore(120);
        StatisticsPreference.addGlobalScore(90);

        Assert.Equal(120, StatisticsPreference.getBestScore());
        // The average is the mean of the added scores, (120 + 90) / 2 = 105, and it is 0 before
        // any score is added.
        Assert.Equal(105, StatisticsPreference.getAverageScore());
        Assert.Equal(4, StatisticsPreference.getMostStrike());
        Assert.Equal(3, StatisticsPreference.getConsecutvieSpare());
        // Global scores add up, 120 + 90 = 210, unlike best score, which keeps the maximum.
        Assert.Equal(210, StatisticsPreference.getGlobalScore());
        Assert.Contains("best_score\t120", File.ReadAllLines(PlayerPrefs.path));
    }
}
