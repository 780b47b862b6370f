// Stand-in for Prime31's Play Game Services data types: a leaderboard score, the local player's info
// and the leaderboard time scopes the game asks for.
namespace Prime31
{
    public class GPGScore
    {
        public long value;
        public string displayName = string.Empty;
    }

    public class GPGPlayerInfo
    {
        public string playerId = string.Empty;
    }

    public enum GPGLeaderboardTimeScope
    {
        AllTime,
        ThisWeek
    }
}
