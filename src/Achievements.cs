using UnityEngine;

/// <summary>
/// The manager's achievements, kept as unlocked in PlayerPrefs.
/// </summary>
public class Achievements
{
	/// <summary>
	/// Unlocks the achievement for finishing a stadium upgrade.
	/// </summary>
	public static void SetUpradeStadium()
	{
		PlayerPrefs.SetInt("AchievementUpgradeStadium", 1);
	}
}
