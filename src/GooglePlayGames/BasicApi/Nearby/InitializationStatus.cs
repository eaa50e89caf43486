/*
 * Values are implicit, so Success is 0 and default(InitializationStatus) reads as Success.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    public enum InitializationStatus
    {
        Success,  VersionUpdateRequired,  InternalError
    }
}
