// Part of the Unity engine stand-in: Social, with no user signed in; each call is printed.
using System;

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>
        /// Both reports only print and always answer false; Unity hands them to the active social
        /// platform.
        /// </summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Host.output("Social.ReportProgress: " + achievementID + " " + progress);
            if (callback != null)
            {
                callback(false);
            }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Host.output("Social.ReportScore: " + score + " " + board);
            if (callback != null)
            {
                callback(false);
            }
        }

        public static void ShowAchievementsUI()
        {
            Host.output("Social.ShowAchievementsUI");
        }

        public static void ShowLeaderboardUI()
        {
            Host.output("Social.ShowLeaderboardUI");
        }
    }
}
