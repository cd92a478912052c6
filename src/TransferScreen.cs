using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The transfers screen (UI screen 47); ScreenTypes is the list it opens on (UI.ChangeScreen opts,
/// the side bar's TransferList tab opens all transfers). The tab buttons under "Tabs"
/// ("AllTransfersTab", "LoanListTab", "ShortListTab") show the players on the clubs' transfer lists,
/// on their loan lists, or on the user's shortlist, one row each under "ScrollView/Content".
/// </summary>
public class TransferScreen : MonoBehaviour
{
	public enum ScreenTypes { LoanList, ShortList, AllTransfers }

	static readonly ScreenTypes[] tabTypes = { ScreenTypes.AllTransfers, ScreenTypes.LoanList, ScreenTypes.ShortList };
	static readonly string[] tabButtons = { "AllTransfersTab", "LoanListTab", "ShortListTab" };
	static readonly string[] tabTexts = { "transfer-listed", "loan-listed", "shortlist" };

	public void DrawTransferScreen(ScreenTypes type)
	{
		Transform tabs = transform.Find("Tabs");
		for (int i = 0; i < tabTypes.Length; i++)
		{
			ScreenTypes tabType = tabTypes[i];
			GameObject tab = tabs.Find(tabButtons[i]).gameObject;
			tab.transform.Find("Text").GetComponent<Text>().text = Translation.GetText(tabTexts[i]);
			if (tabType == type)
				tabs.GetComponent<TabsBlue>().SelectTab(tab);
			else
				tabs.GetComponent<TabsBlue>().UnselectTab(tab);
			Button button = tab.GetComponent<Button>();
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(delegate { DrawTransferScreen(tabType); });
		}
		DrawPlayerRows(transform.Find("ScrollView/Content"), GetPlayers(type));
	}

	// The user's own lists (Transfers) and every computer club's: its transfer list, or the loan
	// candidates of its transfer profile. A player who has moved on since is no longer listed.
	static List<int> GetPlayers(ScreenTypes type)
	{
		Game game = Game.instance;
		List<int> players = new List<int>();
		if (type == ScreenTypes.ShortList)
		{
			players.AddRange(game.ManagedClub[game.g_currUser].PlayerShortlist.Keys);
			return players;
		}
		List<int> candidates = new List<int>(type == ScreenTypes.AllTransfers ? Transfers.GetInstance().transferList : Transfers.GetInstance().loanList);
		if (type == ScreenTypes.AllTransfers)
		{
			foreach (KeyValuePair<int, ListInt> list in game.g_clubdata_transferlist)
				if (list.Key != 0 && list.Value.List != null)
					candidates.AddRange(list.Value.List);
		}
		else
		{
			foreach (TransferProfile profile in game.g_clubdata_transferprofile.Values)
				candidates.AddRange(profile.loanCandidates);
		}
		foreach (int playerID in candidates)
		{
			bool listed = type == ScreenTypes.AllTransfers ? Transfers.IsPlayerOnTransferList(playerID) : Transfers.IsOnLoanList(playerID);
			if (listed && !players.Contains(playerID))
				players.Add(playerID);
		}
		return players;
	}

	/// <summary>
	/// One row per player under content, cloned from its hidden "PlayerRow": position, name, age,
	/// rating, club and value; a tap opens the player's profile. The search screen lists its
	/// results the same way.
	/// </summary>
	public static void DrawPlayerRows(Transform content, List<int> playerIDs)
	{
		GameObject template = ScoutScreen.ClearRows(content, "PlayerRow");
		DateTime date = Game.instance.CurrentDate;
		foreach (int id in playerIDs)
		{
			int playerID = id;
			int clubID = Player.GetClubID(playerID);
			GameObject row = ScoutScreen.AddRow(template, content, "Player" + playerID);
			row.transform.Find("PlayerPos").GetComponent<Text>().text = Helpers.GetPlayerPositionString(Player.GetPosition(playerID, true));
			row.transform.Find("PlayerPos").GetComponent<Text>().color = Player.GetPositionColour(playerID);
			row.transform.Find("PlayerName").GetComponent<Text>().text = Player.GetName(playerID, false);
			row.transform.Find("PlayerAge").GetComponent<Text>().text = Player.GetAge(playerID).ToString();
			row.transform.Find("PlayerRating").GetComponent<Text>().text = Player.GetRating(playerID).ToString();
			row.transform.Find("PlayerClub").GetComponent<Text>().text = clubID != 0 ? Club.GetName(clubID) : Translation.GetText("free-agent");
			row.transform.Find("PlayerValue").GetComponent<Text>().text = Helpers.GetValueText((int)Player.GetValue(playerID, false, date), true);
			row.GetComponent<Button>().onClick.AddListener(delegate { ModalController.Instance().ShowPlayerProfileModal(playerID); });
		}
	}
}
