/*
 * Automatic conflict policy; UseLongestPlaytime is 0, so it is the enum's default value.
 */
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime = 0,

        UseOriginal = 1,

        UseUnmerged = 2,
    }
}
