// Stand-in for Prime31's PlayGameServices (Google Play Game Services): a sign-in that never succeeds.
// isSignedIn() is always false, authenticate() logs and raises nothing, loads of scores log and deliver
// nothing (leaderboards stay empty), and submitting scores, unlocking achievements and showing a
// leaderboard or the achievements each log one line.
using UnityEngine;

namespace Prime31
{
    public static class PlayGameServices
    {
        public static bool isSignedIn()
        {
            return false;
        }

        public static void authenticate()
        {
            Debug.Log("PLAY GAMES: sign-in unavailable, not signed in");
        }

        public static GPGPlayerInfo getLocalPlayerInfo()
        {
            return new GPGPlayerInfo();
        }

        public static void loadCurrentPlayerLeaderboardScore(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial)
        {
            Debug.Log("PLAY GAMES: not signed in, no score loaded from " + leaderboardId + " (" + timeScope + ")");
        }

        public static void loadScoresForLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial, bool personalWindow)
        {
            Debug.Log("PLAY GAMES: not signed in, no scores loaded from " + leaderboardId + " (" + timeScope + ")");
        }

        public static void submitScore(string leaderboardId, long score, string scoreTag)
        {
            Debug.Log("PLAY GAMES: not signed in, score " + score + " for " + leaderboardId + " not submitted");
        }

        public static void showLeaderboard(string leaderboardId)
        {
            Debug.Log("PLAY GAMES: not signed in, cannot show leaderboard " + leaderboardId);
        }

        public static void showAchievements()
        {
            Debug.Log("PLAY GAMES: not signed in, cannot show achievements");
        }

        public static void unlockAchievement(string achievementId, bool showsCompletionNotification = true)
        {
            Debug.Log("PLAY GAMES: not signed in, achievement " + achievementId + " not unlocked");
        }
    }
}
