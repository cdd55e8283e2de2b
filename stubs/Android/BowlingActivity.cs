// Stand-in for the app's Android activity, the Java side that UnityPlayer.currentActivity returns:
// only the methods the game's scripts call. The game mode and the statistics flag are kept for
// the whole run; ads, the store page and the leaderboard are not rebuilt and print what they
// were asked; setQuitFlag finishes the activity, which ends the run.
using System;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        /// <summary>Handed in by the host, as Android does: one activity for the whole run.</summary>
        public static AndroidJavaObject currentActivity;
    }

    public class BowlingActivity
    {
        int gameMode;
        bool startStatistics;

        /// <summary>Set when the activity is finished: the run ends.</summary>
        public bool quitFlag;

        public int getGameMode() { return gameMode; }
        public void setGameMode(int mode) { gameMode = mode; }

        /// <summary>Whether the game asked for the statistics layer, which is asked only once.</summary>
        public bool isStartStatistics()
        {
            bool start = startStatistics;
            startStatistics = false;
            return start;
        }

        public void setStartStatistics() { startStatistics = true; }
        public void setQuitFlag() { quitFlag = true; Console.WriteLine("activity: finish"); }
        public void clearQuitFlag() { quitFlag = false; }
        public void showFeatureView() { Console.WriteLine("activity: showFeatureView"); }
        public void dismissFeatureView() { Console.WriteLine("activity: dismissFeatureView"); }
        public void showFeatureIcon() { Console.WriteLine("activity: showFeatureIcon"); }
        public void dismissFeatureIcon() { Console.WriteLine("activity: dismissFeatureIcon"); }
        public void rateApp() { Console.WriteLine("activity: rateApp"); }
        public void gotoLeaderBoarder(int score) { Console.WriteLine("activity: gotoLeaderBoarder " + score); }
    }
}
