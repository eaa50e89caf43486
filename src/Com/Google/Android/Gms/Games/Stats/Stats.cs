/*
 * Declares a player-stats loader that returns a pending result whose payload holds a status and a
 * PlayerStats.
 */
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats_LoadPlayerStatsResult : Result {
        PlayerStats getPlayerStats();
    }

    public interface Stats {
        PendingResult<Stats_LoadPlayerStatsResult> loadPlayerStats(GoogleApiClient apiClient,
            bool forceReload);
    }
}
