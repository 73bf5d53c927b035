// Stand-in for the Play Games service: a local player signs in (PLAYGAMES=offline in the
// environment makes sign-in fail); achievements and the best score per leaderboard are kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        static PlayGamesPlatform instance;
        bool signedIn;
        readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

        /// <summary>Makes Play Games the platform behind Social.</summary>
        public static void Activate() { Social.Active = Instance; }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return signedIn; } }

        public void Authenticate(Action<bool> callback) {
            signedIn = Environment.GetEnvironmentVariable("PLAYGAMES") != "offline";
            callback(signedIn);
        }

        public void SignOut() { signedIn = false; }

        /// <summary>Adds steps to an incremental achievement.</summary>
        public void IncrementAchievement(string id, int steps, Action<bool> callback) {
            if (signedIn) achievements[id] = Progress(id) + steps;
            callback(signedIn);
        }

        public void ReportProgress(string id, double progress, Action<bool> callback) {
            if (signedIn) achievements[id] = Math.Max(Progress(id), progress);
            callback(signedIn);
        }

        /// <summary>Keeps the best score of each leaderboard.</summary>
        public void ReportScore(long score, string board, Action<bool> callback) {
            if (signedIn && (!scores.ContainsKey(board) || scores[board] < score)) scores[board] = score;
            callback(signedIn);
        }

        double Progress(string id) { return achievements.TryGetValue(id, out var p) ? p : 0; }

        public void ShowAchievementsUI() {
            Console.WriteLine("Achievements:");
            foreach (var a in achievements) Console.WriteLine("  " + a.Key + ": " + a.Value);
        }

        public void ShowLeaderboardUI() {
            Console.WriteLine("Leaderboards:");
            foreach (var s in scores) Console.WriteLine("  " + s.Key + ": " + s.Value);
        }
    }
}
