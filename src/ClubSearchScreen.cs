using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player search criteria that the search filter modals set (ModalController): each value
/// with the label the filter shows for it. -1 or 0 with "Any" means no filter. The country's
/// leagues and the league's clubs are listed for the league and club filters.
/// </summary>
public class ClubSearchScreen : MonoBehaviour
{
	public static int positionToSearch = -1;
	public static string positionLabel = "Any";
	public static int roleToSearch = -1;
	public static string roleLabel = "Any";
	public static int natToSearch = -1;
	public static string natLabel = "Any";
	public static int countryToSearch = -1;
	public static string countryLabel = "Any";
	public static int leagueIdToSearch = -1;
	public static string leagueLabel = "Any";
	public static int clubIdToSearch = 0;
	public static string clubLabel = "Any";
	public static int minRating, maxRating, minAge, maxAge, minValue, maxValue;
	// 0 any, 1 not listed, 2 transfer listed, 3 loan listed, 4 free agent.
	public static int transferStatusToSearch = 0;
	public static Dictionary<int, LeagueData> leagues = new Dictionary<int, LeagueData>();
	public static Dictionary<int, Club> clubs = new Dictionary<int, Club>();

	public static void SetPositionToSearch(int position, string label)
	{
		positionToSearch = position;
		positionLabel = label;
	}

	public static void SetRoleToSearch(int role, string label)
	{
		roleToSearch = role;
		roleLabel = label;
	}

	public static void SetNatToSearch(int countryID, string label)
	{
		natToSearch = countryID;
		natLabel = label;
	}

	// A new country leaves the league and club filters open.
	public static void SetCountryToSearch(int countryID, string label)
	{
		countryToSearch = countryID;
		countryLabel = label;
		leagueIdToSearch = -1;
		leagueLabel = "Any";
		clubIdToSearch = 0;
		clubLabel = "Any";
	}

	public static void SetLeagueIdToSearch(int leagueID, string label)
	{
		leagueIdToSearch = leagueID;
		leagueLabel = label;
		clubIdToSearch = 0;
		clubLabel = "Any";
	}

	public static void SetClubIdToSearch(int clubID, string label)
	{
		clubIdToSearch = clubID;
		clubLabel = label;
	}

	public static void SetRatingToSearch(int min, int max)
	{
		minRating = min;
		maxRating = max;
	}

	public static void SetAgeToSearch(int min, int max)
	{
		minAge = min;
		maxAge = max;
	}

	public static void SetValueToSearch(int min, int max)
	{
		minValue = min;
		maxValue = max;
	}

	public static void SetTransferStatusToSearch(int status)
	{
		transferStatusToSearch = status;
	}

	// The leagues of the country's association, for the league filter.
	public static void PopulateLeagues(int countryID)
	{
		leagues = new Dictionary<int, LeagueData>();
		foreach (KeyValuePair<int, LeagueData> league in Game.instance.g_LeagueData)
		{
			if (league.Value.AssociationID == countryID)
				leagues.Add(league.Key, league.Value);
		}
		clubs = new Dictionary<int, Club>();
	}

	// The league's clubs, for the club filter.
	public static void PopulateClubs(LeagueData league)
	{
		clubs = new Dictionary<int, Club>();
		foreach (short clubID in league.ClubIDs)
		{
			if (Game.instance.g_ClubData.ContainsKey(clubID))
				clubs[clubID] = Game.instance.g_ClubData[clubID];
		}
	}
}
