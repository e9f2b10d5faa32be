// Stand-in for the game-services platform behind the Unity engine's Social API (sign-in,
// achievements, leaderboard). It signs a local player in, keeps the achievements reported and the
// best score reported to each leaderboard, and prints what the platform's screens would show.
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
            // Sign-in here always succeeds at once with no dialog, whereas the real platform may
            // fail or ask the player.
            authenticated = true;
            Console.WriteLine("[games] signed in as " + userName);
            callback(true);
        }
    }

    public static class Social
    {
        static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

        public static LocalUser localUser { get; private set; } = new LocalUser();

        internal static void reset()
        {
            achievements.Clear();
            bestScores.Clear();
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

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated)
            {
                if (!bestScores.TryGetValue(board, out long best) || score > best) bestScores[board] = score;
                Console.WriteLine("[games] score " + score + " reported to " + board);
            }
            callback(localUser.authenticated);
        }

        public static void ShowAchievementsUI() =>
            Console.WriteLine("[games] achievements: " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%"))));

        public static void ShowLeaderboardUI() =>
            Console.WriteLine("[games] leaderboard: " + (bestScores.Count == 0 ? localUser.userName + ", no score reported"
                : string.Join(", ", bestScores.Select(b => b.Key + " " + localUser.userName + " " + b.Value))));
    }
}
