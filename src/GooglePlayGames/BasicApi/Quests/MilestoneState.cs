/*
 * Milestone progress states numbered 1 to 4, from not started to claimed.
 */
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Quests
{
    public enum MilestoneState
    {
        NotStarted = 1,

        NotCompleted = 2,

        CompletedNotClaimed = 3,

        Claimed = 4,
    }
}
