/*
 * Read-source choices: cache or network, or network only, fixed at 0 and 1.
 */
namespace GooglePlayGames.BasicApi
{
    using UnityEngine;

    public enum DataSource
    {
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1,
    }
}
