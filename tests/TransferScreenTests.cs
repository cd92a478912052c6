using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The transfer lists screen (Transfers -> TransferList) and the player search (Search ->
// SearchPlayer): their rows against the model, each row opening the player's profile.
public class TransferScreenTests : GameTest
{
	const string Lists = "GameCanvas/transfersScreen/";
	const string Search = "GameCanvas/playerSearchScreen/";

	// The player ids of the rows under a list, in any order.
	static List<int> Rows(string content)
	{
		List<int> ids = new List<int>();
		foreach (Transform row in Program.Lookup(content).transform)
			if (row.gameObject.activeSelf && row.name.StartsWith("Player") && row.name != "PlayerRow")
				ids.Add(int.Parse(row.name.Substring("Player".Length)));
		ids.Sort();
		return ids;
	}

	static List<int> Players(System.Func<int, bool> match)
	{
		return Game.g_PlayerData.Keys.Where(p => !PlayerData.GetRetired(p) && match(p)).OrderBy(p => p).ToList();
	}

	static void OpensProfile(string content, int playerID)
	{
		Tap(content + "/Player" + playerID);
		Assert.Equal(Player.GetName(playerID, false), Text(Modals + "PlayerProfileModal(Clone)/TopPanel"));
		Tap(Modals + "PlayerProfileModal(Clone)/TopPanel/CloseBtn");
	}

	// The clubs' transfer lists with the user's own listed player, the loan lists, the shortlist.
	[Fact]
	public void TheListsScreenShowsTheListedAndShortlistedPlayers()
	{
		NewGame(70, 1);
		List<int> squad = Club.GetPlayers(1);
		Assert.True(Transfers.AddToTransferList(squad[0]));
		Transfers.AddToLoanList(squad[1]);
		int wanted = Club.GetPlayers(2)[0];
		Player.AddToShortList(wanted, false);
		Tap("OverlayCanvas/SideBar/Menu/Panel/Transfers");
		Tap("OverlayCanvas/SideBar/TransferTabs/TransferList");
		List<int> listed = Players(p => Player.GetClubID(p) != 0 && Transfers.IsPlayerOnTransferList(p));
		Assert.Contains(squad[0], listed);
		Assert.True(listed.Count > 1);
		Assert.Equal(listed, Rows(Lists + "ScrollView/Content"));
		OpensProfile(Lists + "ScrollView/Content", listed.Last());
		Tap(Lists + "Tabs/LoanListTab");
		Assert.Equal(Players(p => Player.GetClubID(p) != 0 && Transfers.IsOnLoanList(p)), Rows(Lists + "ScrollView/Content"));
		Assert.Contains(squad[1], Rows(Lists + "ScrollView/Content"));
		Tap(Lists + "Tabs/ShortListTab");
		Assert.Equal(new List<int> { wanted }, Rows(Lists + "ScrollView/Content"));
		OpensProfile(Lists + "ScrollView/Content", wanted);
	}

	// Transfer-listed players; then Chinese players aged 30 or more on no list, then of them the
	// left backs rated 60 or more (the modals' sliders moved by the host as a drag would; the
	// position buttons are copies of one item, DL the second).
	[Fact]
	public void TheSearchListsThePlayersThatMatchItsFilters()
	{
		NewGame(70, 1);
		Tap("OverlayCanvas/SideBar/Menu/Panel/Search");
		Tap("OverlayCanvas/SideBar/SearchTabs/SearchPlayer");
		Tap(Search + "Filters/TransferStatus");
		Tap(Modals + "TransferStatusModal(Clone)/BottomPanel/ScrollView/Content/TransferListed");
		Assert.Equal("Transfer Status: Transfer Listed", Text(Search + "Filters/TransferStatus/Text"));
		Tap(Search + "SearchBtn");
		List<int> listed = Players(p => Player.GetClubID(p) != 0 && Transfers.IsPlayerOnTransferList(p));
		Assert.NotEmpty(listed);
		Assert.Equal(listed, Rows(Search + "Results/ScrollView/Content"));
		OpensProfile(Search + "Results/ScrollView/Content", listed[0]);

		Tap(Search + "Filters/TransferStatus");
		Tap(Modals + "TransferStatusModal(Clone)/BottomPanel/ScrollView/Content/NotListed");
		Tap(Search + "Filters/Nationality");
		Tap(Modals + "PlayerNatModal(Clone)/BottomPanel/ScrollView/Content/Chinese");
		Tap(Search + "Filters/Age");
		Program.Command("type " + Modals + "PlayerAgeModal(Clone)/BottomPanel/Content/MinAgeSlider 30");
		Tap(Modals + "PlayerAgeModal(Clone)/BottomPanel/Content/ConfirmBtn");
		Assert.Equal("Age: 30 - 35+", Text(Search + "Filters/Age/Text"));
		Tap(Search + "SearchBtn");
		List<int> found = Players(p => Player.GetClubID(p) != 0 && !Transfers.IsPlayerOnTransferList(p) && !Transfers.IsOnLoanList(p)
			&& CountryData.GetNationality(PlayerData.GetCountryDataID(p)) == "Chinese" && Player.GetAge(p) >= 30);
		Assert.NotEmpty(found);
		Assert.Equal(found, Rows(Search + "Results/ScrollView/Content"));

		Tap(Search + "Filters/Position");
		Tap(Modals + "PlayerPosModal(Clone)/BottomPanel/ScrollView/Content/PosBtn(Clone)#1");
		Assert.Equal("Position: DL", Text(Search + "Filters/Position/Text"));
		Tap(Search + "Filters/Rating");
		Program.Command("type " + Modals + "PlayerRatingModal(Clone)/BottomPanel/Content/MinRatingSlider 60");
		Assert.Equal("60", Text(Modals + "PlayerRatingModal(Clone)/BottomPanel/Content/MinRatingText"));
		Tap(Modals + "PlayerRatingModal(Clone)/BottomPanel/Content/ConfirmBtn");
		Tap(Search + "SearchBtn");
		List<int> leftBacks = found.FindAll(p => (Player.GetPosition(p) & (int)Constants.PlayerPosition.PLAYER_POS_DL) != 0 && Player.GetRating(p) >= 60);
		Assert.NotEmpty(leftBacks);
		Assert.Equal(leftBacks, Rows(Search + "Results/ScrollView/Content"));
	}
}
