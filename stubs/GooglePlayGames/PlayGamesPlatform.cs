/*
 * Plain stand-in for the Play Games sign-in and leaderboard service. Sign-in lasts for the run;
 * PLAYGAMES_SIGNIN set to "signed-in" starts signed in and "fail" makes sign-in fail. Scores and
 * unlocked achievements are kept as lines in the file named by PLAYGAMES_STORE (playgames.txt by
 * default): "score <board> <value> <yyyy-MM-dd>" and "achievement <id>".
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        bool signedIn = Environment.GetEnvironmentVariable ("PLAYGAMES_SIGNIN") == "signed-in";

        public static void Activate ()
        {
            if (!(Social.Active is PlayGamesPlatform))
                Social.Active = new PlayGamesPlatform ();
        }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return signedIn; } }

        public void Authenticate (Action<bool> callback)
        {
            Engine.After (0.5f, () => {
                signedIn = Environment.GetEnvironmentVariable ("PLAYGAMES_SIGNIN") != "fail";
                callback (signedIn);
            });
        }

        static string Store { get { return Environment.GetEnvironmentVariable ("PLAYGAMES_STORE") ?? "playgames.txt"; } }

        static string[] Lines () { return File.Exists (Store) ? File.ReadAllLines (Store) : new string[0]; }

        public void ReportScore (long score, string board, Action<bool> callback)
        {
            // Nothing leaves the machine: where the real service uploads the score and answers
            // later, this appends a line to the local file when signed in and calls back before
            // returning.
            if (signedIn)
                File.AppendAllLines (Store, new[] { "score " + board + " " + score + " " + DateTime.Today.ToString ("yyyy-MM-dd") });
            callback (signedIn);
        }

        public void ReportProgress (string id, double progress, Action<bool> callback)
        {
            if (signedIn && progress >= 100 && !Lines ().Contains ("achievement " + id))
                File.AppendAllLines (Store, new[] { "achievement " + id });
            callback (signedIn);
        }

        internal static long Best (string board, TimeScope scope)
        {
            return Lines ().Select (l => l.Split (' '))
                .Where (p => p [0] == "score" && p [1] == board && (scope != TimeScope.Today || p [3] == DateTime.Today.ToString ("yyyy-MM-dd")))
                .Select (p => long.Parse (p [2])).DefaultIfEmpty (0).Max ();
        }

        public void ShowLeaderboardUI (string id)
        {
            // Prints one line instead of opening the leaderboard screen.
            Console.WriteLine ("[playgames] leaderboard " + id + ": best " + Best (id, TimeScope.AllTime));
        }

        public void ShowAchievementsUI ()
        {
            Console.WriteLine ("[playgames] achievements: " + string.Join (", ", Lines ().Where (l => l.StartsWith ("achievement ")).Select (l => l.Substring (12))));
        }

        public ILeaderboard CreateLeaderboard () { return new Leaderboard { platform = this }; }

        class Leaderboard : ILeaderboard, IScore
        {
            internal PlayGamesPlatform platform;
            public string id { get; set; }
            public TimeScope timeScope { get; set; }
            public long value { get; private set; }
            public IScore localUserScore { get { return this; } }

            public void LoadScores (Action<bool> callback)
            {
                if (platform.signedIn)
                    value = Best (id, timeScope);
                callback (platform.signedIn);
            }
        }
    }
}
