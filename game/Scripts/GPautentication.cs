using UnityEngine;
using GooglePlayGames;

/// <summary>
/// The game's Play Games link: signs in on Start, signs out on request, and reports each
/// achievement message it receives as complete. The ids are placeholders for the game's own
/// Play Games ids.
/// </summary>
public class GPautentication : MonoBehaviour
{
	const string achievementRifle = "achievement_rifle_unlocked";
	const string achievementShotgun = "achievement_shotgun_unlocked";
	const string achievementMinigun = "achievement_minigun_unlocked";
	const string achievementHowitzer = "achievement_howitzer_unlocked";
	const string achievementLoveDynamites = "achievement_love_dynamites";
	const string achievementMechanic = "achievement_mechanic";
	const string achievementMines = "achievement_mines";
	const string achievementGotTime = "achievement_got_time";
	const string achievementSecret1 = "achievement_secret1_unlocked";
	const string achievementSecret2 = "achievement_secret2";
	const string achievementBoom = "achievement_boom";
	const string achievementGold = "achievement_gold";
	const string achievementFirstLevel = "achievement_first_level_completed";
	const string leaderboardSumPoints = "leaderboard_sum_points";

	void Start ()
	{
		PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate ((bool success) => {
			Debug.Log ("Play Games sign-in: " + (success ? "success" : "failed"));
		});
	}

	public void SignOut ()
	{
		PlayGamesPlatform.Instance.SignOut ();
	}

	// Weapon purchases (GUIscript2).
	void Achievement_Rifle_Unlocked () { ReportAchievement (achievementRifle); }
	void Achievement_Shotgun_Unlocked () { ReportAchievement (achievementShotgun); }
	void Achievement_Minigun_Unlocked () { ReportAchievement (achievementMinigun); }
	void Achievement_Howitzer_Unlocked () { ReportAchievement (achievementHowitzer); }

	// First level zones (achievementsTrigger).
	void Achievement_Love_Dynamites () { ReportAchievement (achievementLoveDynamites); }
	void Achievement_Mechanic () { ReportAchievement (achievementMechanic); }
	void Achievement_Mines () { ReportAchievement (achievementMines); }
	void Achievement_GotTime () { ReportAchievement (achievementGotTime); }
	void Achievement_Secret2 () { ReportAchievement (achievementSecret2); }

	// Hidden gold (tutorial_trigger_congratulations_gold).
	void Achievement_Secret1_Unlocked () { ReportAchievement (achievementSecret1); }

	// The ending (finalScene2).
	void Achievement_boom () { ReportAchievement (achievementBoom); }
	void Achievement_gold () { ReportAchievement (achievementGold); }

	// The first level finished (trigger_firstLevel).
	void UpdateLevelAchievementsEndLevel ()
	{
		ReportAchievement (achievementFirstLevel);
	}

	/// <summary>
	/// EndTimer2 saves the new "SumPoints" total before it sends this message, so the board gets
	/// the total that includes the level just finished.
	/// </summary>
	void UpdateLeaderboardsEndLevel ()
	{
		long sumPoints = PlayerPrefs.GetInt ("SumPoints");
		Social.ReportScore (sumPoints, leaderboardSumPoints, (bool success) => {
			Debug.Log ("Leaderboard " + leaderboardSumPoints + ": " + (success ? "reported" : "failed"));
		});
	}

	// 100 means the achievement is complete.
	void ReportAchievement (string achievementID)
	{
		Social.ReportProgress (achievementID, 100.0, (bool success) => {
			Debug.Log ("Achievement " + achievementID + ": " + (success ? "reported" : "failed"));
		});
	}
}
