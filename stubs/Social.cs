// Stand-in for the game-services platform behind the Unity engine's Social API (sign-in,
// achievements, leaderboard). It signs a local player in, keeps the achievements reported, and
// prints what the platform's screens would show.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class LocalUser
    {
        public string userName = "Player";
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Console.WriteLine("[games] signed in as " + userName);
            callback(true);
        }
    }

    public static class Social
    {
        static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        public static LocalUser localUser { get; private set; } = new LocalUser();

        internal static void reset()
        {
            achievements.Clear();
            localUser = new LocalUser();
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (localUser.authenticated)
            {
                achievements[achievementID] = progress;
                Console.WriteLine("[games] achievement " + achievementID + ": " + progress + "%");
            }
            callback(localUser.authenticated);
        }

        public static void ShowAchievementsUI() =>
            Console.WriteLine("[games] achievements: " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%"))));

        public static void ShowLeaderboardUI() =>
            Console.WriteLine("[games] leaderboard: " + localUser.userName + ", no score reported");
    }
}
