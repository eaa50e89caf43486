/*
 * Outcomes of accepting a quest: 0 is success, and each failure has a positive code from 1 to 6.
 */
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Quests
{
    public enum QuestAcceptStatus
    {
        Success = 0,

        BadInput = 1,

        InternalError = 2,

        NotAuthorized = 3,

        Timeout = 4,

        QuestNoLongerAvailable = 5,

        QuestNotStarted = 6,
    }
}
