// Stand-in for the Google Play Games plug-in and service (a sign-in service is not rebuilt): the
// platform signs in a local player and remembers each report instead of sending it.
// Setting: PLAYGAMES_SIGNIN=fail makes every sign-in fail.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static bool DebugLogEnabled { get; set; }

        /// <summary>
        /// Reported progress by achievement id, and scores by leaderboard id.
        /// </summary>
        public readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        public static void Activate()
        {
            Social.Active = Instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void Authenticate(Action<bool> callback, bool silent = false)
        {
            user.Authenticate(callback);
        }

        public bool IsAuthenticated()
        {
            return user.authenticated;
        }

        public void SignOut()
        {
            user.SignOut();
        }

        /// <summary>
        /// Remembered either way; the answer is true only while signed in.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Achievements[achievementID] = progress;
            Debug.Log("Play Games: progress " + achievementID + " " + progress);
            callback(IsAuthenticated());
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Scores[board] = score;
            Debug.Log("Play Games: score " + board + " " + score);
            callback(IsAuthenticated());
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Play Games achievements: " + string.Join(", ", Achievements.Select(a => a.Key + " " + a.Value)));
        }

        public void ShowLeaderboardUI()
        {
            ShowLeaderboardUI(null);
        }

        public void ShowLeaderboardUI(string board)
        {
            Debug.Log("Play Games leaderboard: " + string.Join(", ",
                Scores.Where(s => board == null || s.Key == board).Select(s => s.Key + " " + s.Value)));
        }
    }

    public class PlayGamesLocalUser : LocalUser
    {
        public class PlayerStats
        {
        }

        public override void Authenticate(Action<bool> callback)
        {
            authenticated = Environment.GetEnvironmentVariable("PLAYGAMES_SIGNIN") != "fail";
            Debug.Log("Play Games: sign-in " + (authenticated ? "as the local player" : "failed"));
            callback(authenticated);
        }

        public void SignOut()
        {
            authenticated = false;
            Debug.Log("Play Games: signed out");
        }
    }
}
