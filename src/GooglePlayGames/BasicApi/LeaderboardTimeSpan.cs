/*
 * Leaderboard time window numbered 1 to 3; the default value 0 names no member.
 */
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardTimeSpan
    {
        Daily = 1,

        Weekly = 2,

        AllTime = 3
    }
}
