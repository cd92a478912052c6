/*
 * Each DrawSquad call clears the panel down to its hidden template and points the SquadList on
 * this object at the club and the panel, flagged as the squad screen. It then clones one row per
 * player, keepers first and the best rated first within a position. Each row's PlayerRow keeps the
 * player id, position and loan flag, which SquadList's sorting and setSquadTab's filter read back.
 * The tab last chosen is kept in currentTab and applied again after every redraw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The squad screen (UI screen 9): the club's players, one row each cloned from the hidden
/// "SquadContainer/ScrollView/SquadPanel/PlayerRow", by position and rating. The tab buttons under
/// "SquadTabs" ("FirstTeamButton", "ReserveTeamButton") show the first team or the reserves; a
/// row opens the player's profile and the column headers re-sort the rows (SquadList).
/// </summary>
public class SquadScreen : MonoBehaviour
{
	/// <summary>
	/// Kept across redraws, so a redraw reopens on the tab last chosen.
	/// </summary>
	string currentTab = "FirstTeamButton";
	bool headersWired;

	public void DrawSquad(int clubId)
	{
		GameObject panel = transform.Find("SquadContainer/ScrollView/SquadPanel").gameObject;
		GameObject template = panel.transform.Find("PlayerRow").gameObject;
		// The template itself never shows; the sorting and tab code skip it by its name
		// "PlayerRow".
		template.SetActive(false);
		// Unity's Destroy takes effect at the end of the frame, so removing children while looping
		// over the panel does not disturb the loop.
		foreach (Transform child in panel.transform)
		{
			if (child.gameObject != template)
				Destroy(child.gameObject);
		}
		SquadList squadList = GetComponent<SquadList>();
		squadList.SetClubID(clubId);
		squadList.SetSquadModalFlag(false);
		squadList.SetPanel(panel);

		DateTime date = Game.instance.CurrentDate;
		// Passing true puts keepers first and forwards last.
		foreach (KeyValuePair<int, List<int>> entry in squadList.SortSquadByPosAndRating(Club.GetPlayers(clubId), true))
		{
			int playerID = entry.Key;
			GameObject row = Instantiate(template, panel.transform, false);
			row.transform.localScale = template.transform.localScale;
			// This name differs from "PlayerRow", so the clone is not skipped like the template.
			row.name = "Player" + playerID;
			PlayerRow playerRow = row.GetComponent<PlayerRow>();
			// SortPlayerRows reads this flag to keep loaned-out players below the others.
			playerRow.onLoan = PlayerData.GetOnLoan(playerID);
			playerRow.playerPosition = Player.GetPosition(playerID);
			playerRow.playerID = playerID;
			Transform content = row.transform.Find("PlayerContent");
			Color positionColour = Player.GetPositionColour(playerID);
			content.Find("POSImage").GetComponent<Image>().color = positionColour;
			content.Find("PlayerPos").GetComponent<Text>().color = positionColour;
			content.Find("PlayerPos").GetComponent<Text>().text = Helpers.GetPlayerPositionString(Player.GetPosition(playerID, true));
			content.Find("PlayerName").GetComponent<Text>().text = Player.GetName(playerID, false);
			content.Find("PlayerRating").GetComponent<Text>().text = Player.GetRating(playerID).ToString();
			content.Find("PlayerCondition").GetComponent<Text>().text = Player.GetFitness(playerID, date) + "%";
			content.Find("PlayerNation").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode(PlayerData.GetCountryDataID(playerID)));
			content.Find("PlayerAge").GetComponent<Text>().text = Player.GetAge(playerID).ToString();
			content.Find("PlayerMoral").GetComponent<Image>().sprite = UI.GetInstance().GetMoralSprite(Player.GetMorale(playerID, date));
			content.Find("PlayerWage").GetComponent<Text>().text = Helpers.GetValueText(Player.GetWages(playerID, clubId, date), true);
			content.Find("PlayerValue").GetComponent<Text>().text = Helpers.GetValueText((int)Player.GetValue(playerID, false, date), true);
			Player.GetPlayerInfoString(playerID, clubId, row);
			// playerID is declared inside the loop, so each listener opens its own player's
			// profile.
			row.GetComponent<Button>().onClick.AddListener(delegate { ModalController.Instance().ShowPlayerProfileModal(playerID); });
			row.SetActive(true);
		}

		// The headers and tab buttons stay for the screen's life, so they are wired once.
		if (!headersWired)
		{
			foreach (Transform header in transform.Find("SquadContainer/PlayerGeneralHeaders"))
			{
				ToggleButton toggle = header.GetComponent<ToggleButton>();
				// The header's name is the column key for SquadList.GetColumnValue; a name it does
				// not know sorts by rating.
				string column = header.name;
				if (toggle != null)
					toggle.onClick.AddListener(delegate { squadList.SortPlayerRows(toggle, column); });
			}
			foreach (string tab in new string[] { "FirstTeamButton", "ReserveTeamButton" })
			{
				string tabName = tab;
				transform.Find("SquadTabs/" + tab).GetComponent<Button>().onClick.AddListener(delegate { setSquadTab(tabName); });
			}
			headersWired = true;
		}
		// New clones are active, so the current tab's filter is run again to hide the other team's
		// rows.
		setSquadTab(currentTab);
	}

	// Shows the rows of the first team ("FirstTeamButton") or of the reserves ("ReserveTeamButton").
	public void setSquadTab(string tabName)
	{
		currentTab = tabName;
		// Any tab name other than "FirstTeamButton" shows the reserves.
		bool firstTeam = tabName == "FirstTeamButton";
		Transform tabs = transform.Find("SquadTabs");
		tabs.GetComponent<TabsBlue>().SelectTab(tabs.Find(tabName).gameObject);
		tabs.GetComponent<TabsBlue>().UnselectTab(tabs.Find(firstTeam ? "ReserveTeamButton" : "FirstTeamButton").gameObject);
		foreach (Transform child in transform.Find("SquadContainer/ScrollView/SquadPanel"))
		{
			PlayerRow row = child.GetComponent<PlayerRow>();
			if (row != null && child.name != "PlayerRow")
				child.gameObject.SetActive(Player.GetFirstTeam(row.playerID) == firstTeam);
		}
	}
}
