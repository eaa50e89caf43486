/*
 * Delegate signature for handlers given a TurnBasedMatch and an auto-launch flag.
 */
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.Native;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void MatchDelegate(
        TurnBasedMatch match,
        bool shouldAutoLaunch);
}
