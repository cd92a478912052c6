using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Orders a club's squad for the squad screen and the squad modal, and re-sorts their player rows
/// (children of the panel carrying a PlayerRow) when a column header (a ToggleButton named like
/// the row's column, e.g. "PlayerAge") is clicked: ascending when the header is on.
/// </summary>
public class SquadList : MonoBehaviour
{
	int clubID;
	bool isSquadModal;
	GameObject panel;

	public void SetClubID(int clubID)
	{
		this.clubID = clubID;
	}

	// The squad modal lists the first team to pick from; the squad screen keeps players out on
	// loan below the others.
	public void SetSquadModalFlag(bool isSquadModal)
	{
		this.isSquadModal = isSquadModal;
	}

	public void SetPanel(GameObject panel)
	{
		this.panel = panel;
	}

	// Each player with [basic position (0 keeper to 3 forward), rating]: keepers first when
	// ascending, forwards first otherwise; the best rated first within a position.
	public List<KeyValuePair<int, List<int>>> SortSquadByPosAndRating(List<int> squad, bool ascending)
	{
		List<KeyValuePair<int, List<int>>> sorted = new List<KeyValuePair<int, List<int>>>();
		foreach (int playerID in squad)
			sorted.Add(new KeyValuePair<int, List<int>>(playerID, new List<int> { Helpers.GetPlayerBasicPosition(Player.GetPosition(playerID, true)), Player.GetRating(playerID) }));
		sorted.Sort((a, b) =>
		{
			int byPosition = ascending ? a.Value[0].CompareTo(b.Value[0]) : b.Value[0].CompareTo(a.Value[0]);
			return byPosition != 0 ? byPosition : b.Value[1].CompareTo(a.Value[1]);
		});
		return sorted;
	}

	// Each player with his rating, the best first unless ascending.
	public static List<KeyValuePair<int, int>> SortSquadByRating(List<int> players, bool ascending)
	{
		List<KeyValuePair<int, int>> sorted = new List<KeyValuePair<int, int>>();
		foreach (int playerID in players)
			sorted.Add(new KeyValuePair<int, int>(playerID, Player.GetRating(playerID)));
		sorted.Sort((a, b) => ascending ? a.Value.CompareTo(b.Value) : b.Value.CompareTo(a.Value));
		return sorted;
	}

	public void SortPlayerRows(ToggleButton header, string column)
	{
		List<PlayerRow> rows = new List<PlayerRow>();
		foreach (Transform child in panel.transform)
		{
			PlayerRow row = child.GetComponent<PlayerRow>();
			if (row != null && child.name != "PlayerRow")
				rows.Add(row);
		}
		Dictionary<PlayerRow, IComparable> keys = new Dictionary<PlayerRow, IComparable>();
		foreach (PlayerRow row in rows)
			keys[row] = GetColumnValue(row, column);
		rows.Sort((a, b) =>
		{
			if (!isSquadModal && a.onLoan != b.onLoan)
				return a.onLoan ? 1 : -1;
			int order = keys[a].CompareTo(keys[b]);
			if (order == 0)
				order = Player.GetRating(b.playerID).CompareTo(Player.GetRating(a.playerID));
			else if (!header.isOn)
				order = -order;
			return order;
		});
		for (int i = 0; i < rows.Count; i++)
			rows[i].transform.SetSiblingIndex(panel.transform.childCount - 1);
	}

	IComparable GetColumnValue(PlayerRow row, string column)
	{
		DateTime date = Game.instance.CurrentDate;
		int playerID = row.playerID;
		switch (column)
		{
			case "PlayerPos": return Helpers.GetPlayerBasicPosition(row.playerPosition);
			case "PlayerName": return Player.GetName(playerID, false);
			case "PlayerNation": return CountryData.GetNationality(PlayerData.GetCountryDataID(playerID));
			case "PlayerAge": return (int)Player.GetAge(playerID);
			case "PlayerCondition": return Player.GetFitness(playerID, date);
			case "PlayerMoral": return Player.GetMorale(playerID, date);
			case "PlayerWage": return Player.GetWages(playerID, clubID, date);
			case "PlayerValue": return Player.GetValue(playerID, false, date);
		}
		return (int)Player.GetRating(playerID);
	}
}
