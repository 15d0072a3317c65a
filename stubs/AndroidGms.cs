/*
 * Stand-in for the Android Play services types that the declared interfaces in src/Com name: bare
 * types, so that those interfaces compile (nothing calls them).
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
