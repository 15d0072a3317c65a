/*
 * Stand-in for the Play Games plugin (a sign-in service). Authenticate signs the local user in and
 * answers true; ReportProgress records the achievement for a signed-in user and answers whether
 * one was signed in; ShowAchievementsUI logs the unlocked ids. Nothing leaves this machine.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        readonly User user = new User();

        // Host side: what the platform was told.
        public readonly List<string> unlocked = new List<string>();
        public string popupGravity { get; private set; }

        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();
        public static bool DebugLogEnabled { get; set; }

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) => instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        internal static void Reset() => instance = null;

        public bool IsAuthenticated() => user.authenticated;
        public ILocalUser localUser => user;

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated && progress >= 100 && !unlocked.Contains(achievementID)) unlocked.Add(achievementID);
            callback?.Invoke(user.authenticated);
        }

        public void ShowAchievementsUI() => Debug.Log("Achievements unlocked: " + string.Join(", ", unlocked));

        // Takes the game's own Gravity enum.
        public void SetGravityForPopups(Enum gravity) => popupGravity = gravity.ToString();

        class User : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }

    public enum CommonStatusCodes { Success = 0 }

    public class PlayerStats
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }
}
