using System;
using System.Collections.Generic;

/// <summary>
/// One competition in the manager's trophy cabinet (Game.g_trophies, keyed by trophyName). The
/// winners list holds club ids in the same order as the years list; playerWonCount counts the
/// wins of the user's club.
/// </summary>
public class Trophy
{
	public List<int> winners;
	public List<int> years;
	public string trophyName;
	public string trophyKey;
	// Index into ImageController.trophyImgs: 0 league, 1 and 2 the first and second domestic cup,
	// 3 community shield, 4 super cup, 5 + id for continental competition id.
	public int trophyID;
	public int playerWonCount;

	/// <summary>
	/// key is "League - id", "CODE - slot", "CommunityShield", "EuroSuperCup" or "Cont - id"
	/// (Game.AddTrophies).
	/// </summary>
	public Trophy(List<int> winners, List<int> years, string name, string key)
	{
		this.winners = winners;
		this.years = years;
		trophyName = name;
		trophyKey = key;
		playerWonCount = 0;

		if (key.StartsWith("League - "))
		{
			trophyID = 0;
		}
		else if (key == "CommunityShield")
		{
			trophyID = 3;
		}
		else if (key == "EuroSuperCup")
		{
			trophyID = 4;
		}
		else if (key.StartsWith("Cont - "))
		{
			trophyID = 5 + int.Parse(key.Substring(7));
		}
		else
		{
			trophyID = 1 + int.Parse(key.Substring(key.LastIndexOf(' ') + 1));
		}
	}

	/// <summary>
	/// Records a win in the cabinet's trophy of that name; competitions the cabinet does not hold
	/// (other countries') are not recorded. A win by the user's club counts for the manager and
	/// earns the trophy reward.
	/// </summary>
	public static void AddToTrophyWinList(int clubID, int year, string name, int id)
	{
		Trophy trophy;
		if (!Game.instance.g_trophies.TryGetValue(name, out trophy))
		{
			return;
		}

		trophy.winners.Add(clubID);
		trophy.years.Add(year);
		if (clubID == Game.GetCurrentUserClubID())
		{
			trophy.playerWonCount++;
			Game.instance.AddManagerPoints(Constants.CONST_MANAGER_REWARD_WON_TROPHY);
		}
	}
}
