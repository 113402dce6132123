// Stand-in for the Play Games sign-in and leaderboard service, not the service itself: sign-in succeeds when
// asked, each leaderboard keeps the best score reported to it, and the boards are kept in Leaderboards.txt in
// the working folder, written on quit with the player prefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        const string file = "Leaderboards.txt";
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        Dictionary<string, long> boards;

        PlayGamesPlatform()
        {
            boards = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => long.Parse(p[1])) : new Dictionary<string, long>();
            Application.quitting += () => File.WriteAllLines(file, boards.Select(b => b.Key + "\t" + b.Value));
        }
        // Makes Play Games the platform that Social hands its calls to.
        public static void Activate()
        {
            Social.Active = Instance;
        }
        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get; private set; }
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!boards.ContainsKey(board) || boards[board] < score)
                boards[board] = score;
            callback(true);
        }
        public void ShowLeaderboardUI()
        {
            Console.WriteLine("leaderboards:" + string.Concat(boards.Select(b => " " + b.Key + " " + b.Value)));
        }
    }
}

namespace GooglePlayGames.BasicApi
{
}
