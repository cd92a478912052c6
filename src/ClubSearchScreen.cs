using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player search screen (UI screen 6) and the criteria that its filter modals set
/// (ModalController): each value with the label the filter shows for it. -1 or 0 with "Any" means
/// no filter; the ranges start wide open, and an age of 35 or a value of 99,999,000 at the top
/// means no upper limit (the modals label them "+"). The country's leagues and the league's clubs
/// are listed for the league and club filters. Each filter is a button under "Filters" that opens
/// its modal and shows its value; "SearchBtn" lists the players that match under
/// "Results/ScrollView/Content".
/// </summary>
public class ClubSearchScreen : MonoBehaviour
{
	const int ageOrOlder = 35;
	const int valueOrMore = 99999000;
	static readonly string[] transferStatusTexts = { "any", "not-listed", "transfer-listed", "loan-listed", "free-agent" };
	// The screen on display, whose filter buttons show each value as it is set.
	static ClubSearchScreen shown;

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
	public static int minRating = 0, maxRating = 100, minAge = 15, maxAge = ageOrOlder, minValue = 0, maxValue = valueOrMore;
	// 0 any, 1 not listed, 2 transfer listed, 3 loan listed, 4 free agent.
	public static int transferStatusToSearch = 0;
	public static Dictionary<int, LeagueData> leagues = new Dictionary<int, LeagueData>();
	public static Dictionary<int, Club> clubs = new Dictionary<int, Club>();

	public static void SetPositionToSearch(int position, string label)
	{
		positionToSearch = position;
		positionLabel = label;
		ShowFilters();
	}

	public static void SetRoleToSearch(int role, string label)
	{
		roleToSearch = role;
		roleLabel = label;
		ShowFilters();
	}

	public static void SetNatToSearch(int countryID, string label)
	{
		natToSearch = countryID;
		natLabel = label;
		ShowFilters();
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
		ShowFilters();
	}

	public static void SetLeagueIdToSearch(int leagueID, string label)
	{
		leagueIdToSearch = leagueID;
		leagueLabel = label;
		clubIdToSearch = 0;
		clubLabel = "Any";
		ShowFilters();
	}

	public static void SetClubIdToSearch(int clubID, string label)
	{
		clubIdToSearch = clubID;
		clubLabel = label;
		ShowFilters();
	}

	public static void SetRatingToSearch(int min, int max)
	{
		minRating = min;
		maxRating = max;
		ShowFilters();
	}

	public static void SetAgeToSearch(int min, int max)
	{
		minAge = min;
		maxAge = max;
		ShowFilters();
	}

	public static void SetValueToSearch(int min, int max)
	{
		minValue = min;
		maxValue = max;
		ShowFilters();
	}

	public static void SetTransferStatusToSearch(int status)
	{
		transferStatusToSearch = status;
		ShowFilters();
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

	public void DrawSearchScreen()
	{
		shown = this;
		SetButton("Filters/Position", delegate { ModalController.Instance().ShowPlayerPosModal(); });
		SetButton("Filters/Role", delegate { ModalController.Instance().ShowPlayerRolesModal(); });
		SetButton("Filters/Nationality", delegate { ModalController.Instance().ShowPlayerNatModal(); });
		SetButton("Filters/Country", delegate { ModalController.Instance().ShowCountryModal(); });
		SetButton("Filters/League", delegate { ModalController.Instance().ShowLeaguesModal(leagues); });
		SetButton("Filters/Club", delegate { ModalController.Instance().ShowClubsModal(clubs); });
		SetButton("Filters/Rating", delegate { ModalController.Instance().ShowPlayerRatingModal(minRating, maxRating); });
		SetButton("Filters/Age", delegate { ModalController.Instance().ShowPlayerAgeModal(minAge, maxAge); });
		// The value modal's sliders count in thousands.
		SetButton("Filters/Value", delegate { ModalController.Instance().ShowPlayerValueModal(minValue / 1000, maxValue / 1000); });
		SetButton("Filters/TransferStatus", delegate { ModalController.Instance().ShowTransferStatusModal(); });
		SetButton("SearchBtn", delegate { TransferScreen.DrawPlayerRows(transform.Find("Results/ScrollView/Content"), Search()); });
		transform.Find("SearchBtn/Text").GetComponent<Text>().text = Translation.GetText("search");
		DrawFilters();
		// A new visit starts with no results.
		TransferScreen.DrawPlayerRows(transform.Find("Results/ScrollView/Content"), new List<int>());
	}

	void SetButton(string path, UnityEngine.Events.UnityAction action)
	{
		Button button = transform.Find(path).GetComponent<Button>();
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(action);
	}

	static void ShowFilters()
	{
		if (shown != null)
			shown.DrawFilters();
	}

	void DrawFilters()
	{
		ShowFilter("Position", "position", positionLabel);
		ShowFilter("Role", "role", roleLabel);
		ShowFilter("Nationality", "nationality", natLabel);
		ShowFilter("Country", "country", countryLabel);
		ShowFilter("League", "Squad-League", leagueLabel);
		ShowFilter("Club", "club", clubLabel);
		ShowFilter("Rating", "Squad-Rating", minRating + " - " + maxRating);
		ShowFilter("Age", "Squad-Age", minAge + " - " + maxAge + (maxAge == ageOrOlder ? "+" : string.Empty));
		ShowFilter("Value", "Squad-Value", Helpers.GetValueText(minValue, true) + " - " + Helpers.GetValueText(maxValue, true) + (maxValue == valueOrMore ? "+" : string.Empty));
		ShowFilter("TransferStatus", "transfer-status", Translation.GetText(transferStatusTexts[transferStatusToSearch]));
	}

	void ShowFilter(string filter, string title, string value)
	{
		transform.Find("Filters/" + filter + "/Text").GetComponent<Text>().text = Translation.GetText(title) + ": " + value;
	}

	/// <summary>
	/// The players (not retired) that pass every filter: a position the player can play, his
	/// role, nationality, his club's association, league and the club itself (a free agent has
	/// none), rating, age and value within their ranges, and his transfer status as the transfer
	/// list screen shows it.
	/// </summary>
	public static List<int> Search()
	{
		DateTime date = Game.instance.CurrentDate;
		Dictionary<int, bool> clubMatches = new Dictionary<int, bool>();
		List<int> found = new List<int>();
		foreach (int playerID in Game.instance.g_PlayerData.Keys)
		{
			if (PlayerData.GetRetired(playerID))
				continue;
			int clubID = Player.GetClubID(playerID);
			if (!clubMatches.ContainsKey(clubID))
				clubMatches[clubID] = (countryToSearch == -1 || Club.GetAssociationID(clubID) == countryToSearch)
					&& (leagueIdToSearch == -1 || Club.GetLeagueDataId((short)clubID) == leagueIdToSearch)
					&& (clubIdToSearch == 0 || clubID == clubIdToSearch);
			if (!clubMatches[clubID])
				continue;
			int age = Player.GetAge(playerID);
			int rating = Player.GetRating(playerID);
			float value = Player.GetValue(playerID, false, date);
			if ((positionToSearch == -1 || (Player.GetPosition(playerID) & positionToSearch) != 0)
				&& (roleToSearch == -1 || Player.GetDescription(playerID) == roleToSearch)
				&& (natToSearch == -1 || PlayerData.GetCountryDataID(playerID) == natToSearch)
				&& rating >= minRating && rating <= maxRating
				&& age >= minAge && (age <= maxAge || maxAge == ageOrOlder)
				&& value >= minValue && (value <= maxValue || maxValue == valueOrMore)
				&& HasTransferStatus(playerID, clubID))
				found.Add(playerID);
		}
		return found;
	}

	static bool HasTransferStatus(int playerID, int clubID)
	{
		bool transferListed = clubID != 0 && Transfers.IsPlayerOnTransferList(playerID);
		bool loanListed = clubID != 0 && Transfers.IsOnLoanList(playerID);
		switch (transferStatusToSearch)
		{
			case 1:
				return clubID != 0 && !transferListed && !loanListed;
			case 2:
				return transferListed;
			case 3:
				return loanListed;
			case 4:
				return clubID == 0;
			default:
				return true;
		}
	}
}
