/*
 * Positive values are the two normal outcomes, selecting a save or closing the UI; negative values
 * are errors.
 */
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SelectUIStatus
    {
        SavedGameSelected = 1,

        UserClosedUI = 2,

        InternalError = -1,

        TimeoutError = -2,

        AuthenticationError = -3,

        BadInputError = -4,
    }
}
