/*
 * Outcomes of claiming a milestone: 0 is success, 1 to 4 match the quest-accept failures, and 5
 * and 6 are claim-specific.
 */
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Quests
{
    public enum QuestClaimMilestoneStatus
    {
        Success = 0,

        BadInput = 1,

        InternalError = 2,

        NotAuthorized = 3,

        Timeout = 4,

        MilestoneAlreadyClaimed = 5,

        MilestoneClaimFailed = 6,
    }
}
