/*
 * Two-way choice between reading cached-or-network data and reading from the network only.
 */
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork = 0,

        ReadNetworkOnly = 1
    }
}
