/*
 * Leaderboard collection choice numbered from 1, so the default value 0 names no member.
 */
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardCollection
    {
        Public = 1,

        Social = 2
    }
}
