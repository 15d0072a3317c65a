/*
 * Declares the interfaces for player analytics from Play Games services. PlayerStats exposes
 * per-player figures such as average session length, churn and spend probabilities, and purchase
 * and session counts. Stats_LoadPlayerStatsResult wraps those figures as a Result that carries a
 * Status. Stats.loadPlayerStats starts a load through a GoogleApiClient and returns a
 * PendingResult to wait on.
 */
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface PlayerStats
    {
        float getAverageSessionLength();
     
        float getChurnProbability();
       
        int getDaysSinceLastPlayed();
       
        int getNumberOfPurchases();
       
        int getNumberOfSessions();
       
        float getSessionPercentile();
       
        float getSpendPercentile();
       
        float getSpendProbability();

        float getHighSpenderProbability();

        float getTotalSpendNext28Days();
    }
    
    public interface Stats_LoadPlayerStatsResult : Result
    {
        PlayerStats getPlayerStats();
    }
    
    public interface Stats
    {
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient apiClient, bool forceReload);
    }

}
