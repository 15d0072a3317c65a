/*
 * Declares internal contracts for the Play Games client. IClientImpl builds a platform
 * configuration from a client configuration, supplies a TokenClient, fetches player stats through
 * a native api client pointer with a status-and-stats callback, and sets popup placement using
 * Gravity. TokenClient collects request settings through its setters, runs FetchTokens with an int
 * result callback, and exposes the email, auth code and id token as strings.
 */
namespace GooglePlayGames
{
    using System;

    /// <summary>
    /// Carries an id, a progress amount as a double, and a bool completion callback.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);

    internal interface IClientImpl
    {
        Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(BasicApi.PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        void GetPlayerStats(IntPtr apiClientPtr, System.Action<BasicApi.CommonStatusCodes, BasicApi.PlayerStats> callback);
       
        void SetGravityForPopups(IntPtr apiClient, BasicApi.Gravity gravity); 
    }

    internal interface TokenClient
    {
        string GetEmail();

        string GetAuthCode();

        string GetIdToken();

        void GetAnotherServerAuthCode(bool reAuthenticateIfNeeded, System.Action<string> callback);

        void Signout();

        void SetRequestAuthCode(bool flag, bool forceRefresh);

        void SetRequestEmail(bool flag);

        void SetRequestIdToken(bool flag);

        void SetWebClientId(string webClientId);

        void SetAccountName(string accountName);

        void AddOauthScopes(string[] scopes);

        void SetHidePopups(bool flag);

        bool NeedsToRun();

        void FetchTokens(System.Action<int> callback);
    }
}
