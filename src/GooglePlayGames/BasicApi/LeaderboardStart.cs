/*
 * Where a leaderboard listing starts; values begin at 1, leaving 0 unnamed.
 */
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart
    {
        TopScores = 1,

        PlayerCentered = 2
    }
}
