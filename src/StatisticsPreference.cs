/*
 * Keeps lifetime player statistics in PlayerPrefs: best and average score, record strike, spare
 * and gutter counts, consecutive streaks, and a running global score. The record setters write
 * only when the new value beats the stored one, so they can be called after every game without
 * lowering a record. addScore feeds the average by raising both a play count and a score total.
 */
using UnityEngine;

public class StatisticsPreference
{
	/// <summary>
	/// These strings are the storage key names; changing one leaves data saved under the old name
	/// unread.
	/// </summary>
	static string GAME_GLOBAL_SCORE = "game_global_score";
    static string BEST_SCORE = "best_score";
    static string PLAYED_TIMES = "play_times";
    static string TOTAL_SCORE = "total_score";
    static string MOST_STRIKE = "most_strike";
    static string MOST_SPARE = "most_spare";
    static string MOST_GUTTER = "most_gutter";    
    static string CONSECUTIVE_STRIKE = "consecutive_strike";
    static string CONSECUTIVE_SPARE = "consecutive_spare";
    
    public static int getBestScore ()
    {
       return PlayerPrefs.GetInt (BEST_SCORE, 0);
    }
    
    public static int getAverageScore ()
    {
       	// Returning 0 when no games are recorded avoids dividing by zero.
       	int playedTimes = PlayerPrefs.GetInt (PLAYED_TIMES, 0);
       	if (0 == playedTimes) {
			return 0;
		}
		int totalScore = PlayerPrefs.GetInt (TOTAL_SCORE, 0);
       // Integer division truncates; e.g. a total of 250 over 3 games gives 83.
       return (totalScore/playedTimes);
    }
    
    public static void addScore (int score)
    {
        // The best score is updated first, then the play count and total; each call counts as one
        // play, so calling it twice for one game counts that game twice in the average.
        int bestScore = getBestScore ();
		if (score > bestScore) {
			PlayerPrefs.SetInt (BEST_SCORE, score);
		}
		int playedTimes = PlayerPrefs.GetInt (PLAYED_TIMES, 0);

		int totalScore = PlayerPrefs.GetInt (TOTAL_SCORE, 0);
		
		PlayerPrefs.SetInt (PLAYED_TIMES, playedTimes + 1);
		PlayerPrefs.SetInt (TOTAL_SCORE, totalScore + score);
    }
    
    public static int getMostStrike ()
    {
        return PlayerPrefs.GetInt (MOST_STRIKE, 0);
    }
    
    /// <summary>
    /// A tie or a lower value leaves the record alone; e.g. with 5 stored, a strike of 5 writes
    /// nothing.
    /// </summary>
    public static void setMostStrike (int strike)
    {
        int mostStrike = getMostStrike ();
		if (strike > mostStrike) {
			PlayerPrefs.SetInt (MOST_STRIKE, strike);
		}
    }
    
    public static int getMostSpare ()
    {
       return PlayerPrefs.GetInt (MOST_SPARE, 0);
    }
    
    /// <summary>
    /// Same only-if-higher rule as setMostStrike.
    /// </summary>
    public static void setMostSpare (int spare)
    {
        int mostSpare = getMostSpare ();
		if (spare > mostSpare) {
			PlayerPrefs.SetInt (MOST_SPARE, spare);
		}
    }
    
    public static int getMostGutter ()
    {
        return PlayerPrefs.GetInt (MOST_GUTTER, 0);
    }
    
    /// <summary>
    /// Same only-if-higher rule; a higher gutter count is still saved as a new record.
    /// </summary>
    public static void setMostGutter (int gutter)
    {
        int mostGutter = getMostGutter ();
		if (gutter > mostGutter) {
			PlayerPrefs.SetInt (MOST_GUTTER, gutter);
		}
    }

    /// <summary>
    /// 连击
    /// </summary>
    /// <returns>The consecutive strike.</returns>
    public static int getConsecutiveStrike ()
    {
       return PlayerPrefs.GetInt (CONSECUTIVE_STRIKE, 0);
    }

    /// <summary>
    /// Keeps only the longest streak ever passed in, not the current one.
    /// </summary>
    public static void setConsecutiveStrike (int cs) {
        int cStrike = getConsecutiveStrike();
        if (cs > cStrike) {
            PlayerPrefs.SetInt(CONSECUTIVE_STRIKE, cs);
        }
    }
    
    public static int getConsecutvieSpare ()
    {
       return PlayerPrefs.GetInt (CONSECUTIVE_SPARE, 0);
    }
    
    public static void setConsecutiveSpare (int spare)
    {
        int cSpare = getConsecutvieSpare ();
		if (spare > cSpare) {
			PlayerPrefs.SetInt (CONSECUTIVE_SPARE, spare);
		}
    }

    //全局分数
    public static int getGlobalScore ()
    {
        // Without a default argument, PlayerPrefs returns 0 when the key is unset.
        return PlayerPrefs.GetInt(GAME_GLOBAL_SCORE);
    }
    //全局添加分数
    public static void addGlobalScore (int addition)
    {
        // The running total is read and rewritten with no cap, so a negative addition lowers it.
        int score = PlayerPrefs.GetInt(GAME_GLOBAL_SCORE, 0);
        PlayerPrefs.SetInt(GAME_GLOBAL_SCORE, score + addition);
    }
    
}
