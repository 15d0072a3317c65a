/*
 * Sets Google Play Games as the Social platform and handles sign-in and achievements. Start
 * configures and activates the platform only when no user is authenticated. LogIn authenticates:
 * success reports the welcome achievement, moves popups to the top, calls MainManager.addSlotted
 * and greys the login image, while failure turns the image white.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class GpgManager : MonoBehaviour
{
	public Image loginImg;

	private static Action<bool> reportCallback;

	// Start is called before the first frame update
	void Start()
    {
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
			//iinstance hanya 1 kali
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.
				Builder().Build();
			PlayGamesPlatform.InitializeInstance(config);
			PlayGamesPlatform.DebugLogEnabled = true;
			PlayGamesPlatform.Activate();
		}
    }

	public void LogIn()
	{
		if (Social.localUser.authenticated)
		{
			// Nothing is done when a user is already signed in.
			return;
		}

		Social.localUser.Authenticate(delegate (bool sucess)
		{
			if (sucess)
			{
				MonoBehaviour.print("Login GPG Berhasil");
				unlockArchievement(GPGSIds.achievement_welcome_to_soullancer);
				PlayGamesPlatform activeplatform = (PlayGamesPlatform)Social.Active;
				activeplatform.SetGravityForPopups(Gravity.TOP);
				FindObjectOfType<MainManager>().addSlotted();
				loginImg.color = Color.grey;
			}
			else
			{
				MonoBehaviour.print("Gagal GPG Login");
				loginImg.color = Color.white;
			}
		});
	}

	/// <summary>
	/// Reporting 100 progress marks the achievement as fully unlocked, and the callback only logs
	/// the result.
	/// </summary>
	public void unlockArchievement(string achievementID)
	{
		// The id comes from GPGSIds.
		Social.ReportProgress(achievementID, 100f, delegate (bool success)
		{
			Debug.Log("Achievement Unlocked" + success);
		});
	}

	public void ShowAchievementAll()
	{
		// The achievements UI opens only for a signed-in user; otherwise the call does nothing.
		if (Social.localUser.authenticated)
		{
			Social.ShowAchievementsUI();
		}
	}
}
