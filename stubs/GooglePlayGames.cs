// Stand-in for the Play Games sign-in service: no server here. Authenticate signs in a local player; achievements
// and scores are recorded per id for the run, and the achievements and leaderboard screens print them.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static void Activate()
        {
            if (!(Social.Active is PlayGamesPlatform))
                Social.Active = new PlayGamesPlatform();
        }

        public ILocalUser localUser => this;

        public void Authenticate(Action<bool> callback) => callback(true);

        public void SetGravityForPopups(BasicApi.Gravity gravity) => Debug.Log("Play Games popups at " + gravity);

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Play Games achievements:");
            foreach (var a in achievements)
                Debug.Log("  " + a.Key + " " + a.Value + "%");
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Play Games leaderboards:");
            foreach (var s in scores)
                Debug.Log("  " + s.Key + " " + s.Value);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum Gravity { BOTTOM }
}
