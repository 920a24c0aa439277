/*
 * Plain stand-in for the Unity engine: the Social API, which forwards to the platform set as
 * Social.Active, and the SocialPlatforms types it hands out.
 */
using System;

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        /// <summary>
        /// Starts null, so any Social call before a platform is set throws; Unity's Social.Active
        /// supplies a default platform instead.
        /// </summary>
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore (long score, string board, Action<bool> callback) { Active.ReportScore (score, board, callback); }
        public static void ReportProgress (string id, double progress, Action<bool> callback) { Active.ReportProgress (id, progress, callback); }
        public static void ShowAchievementsUI () { Active.ShowAchievementsUI (); }
        public static ILeaderboard CreateLeaderboard () { return Active.CreateLeaderboard (); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public enum TimeScope { Today, Week, AllTime }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore (long score, string board, Action<bool> callback);
        void ReportProgress (string id, double progress, Action<bool> callback);
        void ShowAchievementsUI ();
        ILeaderboard CreateLeaderboard ();
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate (Action<bool> callback);
    }

    public interface IScore
    {
        long value { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }
        TimeScope timeScope { get; set; }
        IScore localUserScore { get; }
        void LoadScores (Action<bool> callback);
    }
}
