// Stand-in for the Google Play Games plugin (GooglePlayGames, GooglePlayGames.BasicApi): a local
// user that signs in, and leaderboards kept in memory for the run. Reported scores keep each user's
// best; loading gives them back highest first with ranks, plus the player's own.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart { TopScores }
    public enum LeaderboardCollection { Public }
    public enum LeaderboardTimeSpan { AllTime }

    public class LeaderboardScoreData
    {
        public bool Valid;
        public IScore[] Scores = new IScore[0];
        public IScore PlayerScore;
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;

        class User : ILocalUser
        {
            /// <summary>
            /// The id and name are fixed in this stub; the plugin reports the signed-in player's
            /// own Play Games id and name.
            /// </summary>
            public string id { get { return "player"; } }
            public string userName { get { return "Player"; } }
            public bool authenticated { get; set; }
            /// <summary>
            /// Sign-in always succeeds at once in this stub, unlike the plugin, which goes through
            /// Play Games and can fail.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        class Score : IScore
        {
            public long value { get; set; }
            public int rank { get; set; }
            public string userID { get; set; }
        }

        readonly User user = new User();
        readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

        // Becomes Social.Active; the run's platform stays the same once activated.
        public static PlayGamesPlatform Activate()
        {
            PlayGamesPlatform platform = Social.Active as PlayGamesPlatform;
            if (platform == null) Social.Active = platform = new PlayGamesPlatform();
            return platform;
        }

        public static PlayGamesPlatform Instance { get { return Activate(); } }

        public ILocalUser localUser { get { return user; } }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                callback(false);
                return;
            }
            Dictionary<string, long> scores;
            if (!boards.TryGetValue(board, out scores)) boards[board] = scores = new Dictionary<string, long>();
            long best;
            if (!scores.TryGetValue(user.id, out best) || score > best) scores[user.id] = score;
            callback(true);
        }

        /// <summary>
        /// Start, collection and time span are ignored here; the plugin honours them.
        /// </summary>
        public void LoadScores(string board, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
            LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
        {
            Dictionary<string, long> scores;
            boards.TryGetValue(board, out scores);
            Score[] ranked = (scores ?? new Dictionary<string, long>()).OrderByDescending(s => s.Value)
                .Select((s, i) => new Score { userID = s.Key, value = s.Value, rank = i + 1 }).ToArray();
            LeaderboardScoreData data = new LeaderboardScoreData { Valid = user.authenticated };
            if (data.Valid)
            {
                data.Scores = ranked.Take(rowCount).ToArray();
                data.PlayerScore = ranked.FirstOrDefault(s => s.userID == user.id) ?? new Score { userID = user.id };
            }
            callback(data);
        }

        // Names for the ids that have a profile: here only the local user.
        public void LoadUsers(string[] userIds, Action<IUserProfile[]> callback)
        {
            callback(userIds.Contains(user.id) ? new IUserProfile[] { user } : new IUserProfile[0]);
        }

        /// <summary>
        /// Only logs here; the plugin opens the Play Games leaderboard screen.
        /// </summary>
        public void ShowLeaderboardUI(string board)
        {
            Debug.Log("Google Play Games: the leaderboard " + board + " would show");
        }
    }
}
