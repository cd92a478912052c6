using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The account and server features: manager name, free bonus pack, credits, purchases, job offers.
public class AccountTests : GameTest
{
	const string NameInput = "/BottomPanel/ScrollView/InfoPanel/InputField";
	const string Offer = Modals + "JobOffersModal(Clone)/BottomPanel/JobOffer1/";

	// Types a name into the open name modal and taps confirm (disabled below three characters).
	static void EnterName(string modal, string name)
	{
		Program.Command("type " + Modals + modal + NameInput + " " + name);
		Tap(Modals + modal + NameInput + "/ConfirmUsernameBtn");
	}

	[Fact]
	public void ANewManagerNameIsSavedOnTheServerAndShownInTheTopBar()
	{
		NewGame();
		Tap("OverlayCanvas/TopBar/SettingsBtn");
		Tap(Modals + "SettingsModal/BottomPanel/SettingsContents/ChangeName/Button");
		EnterName("ChangeNameModal(Clone)", "Wang Lei");
		Assert.Equal("Wang Lei", Text("OverlayCanvas/TopBar/ManagerName"));
		Assert.Equal("Wang Lei", Game.ManagedProfile.managerName);

		// A phone that lost its settings gets the name back from the server.
		PlayerPrefs.SetString("playerusernamekey1234", "null");
		Restart();
		Assert.Equal("Wang Lei", ManagerData.GetName(0));
	}

	[Fact]
	public void ShortBlankAndBannedNamesAreRefused()
	{
		const string modal = "ChangeNameModal(Clone)";
		NewGame();
		UsernameChange.ChangeUsername("Mr Good");
		Tap("OverlayCanvas/TopBar/SettingsBtn");
		Tap(Modals + "SettingsModal/BottomPanel/SettingsContents/ChangeName/Button");
		EnterName(modal, "Li");
		Assert.False(Program.Lookup(Modals + modal + NameInput + "/ConfirmUsernameBtn").GetComponent<UnityEngine.UI.Button>().interactable);

		// Three spaces pass the length check; the server refuses the name and the old one comes back.
		EnterName(modal, "   ");
		Assert.Equal("Mr Good", ManagerData.GetName(0));
		Assert.Equal("Mr Good", Game.ManagedProfile.managerName);
		Assert.Equal("Mr Good", Text("OverlayCanvas/TopBar/ManagerName"));

		// A banned word resets the name to the default one and asks again.
		UsernameChange.ChangeUsername("superadmin");
		Program.Command("frames 60");
		Assert.Equal(Translation.GetText("Squad-Manager"), Text("OverlayCanvas/TopBar/ManagerName"));
		Assert.NotNull(Program.Lookup(Modals + modal));
	}

	// The China build hides Help in the settings; a bug report from there opens the support ticket.
	[Fact]
	public void ABugReportOpensATicketWithTheSaveFileUploaded()
	{
		const string bug = Modals + "SubmitBugModal(Clone)/BottomPanel/";
		NewGame();
		Tap("OverlayCanvas/TopBar/SettingsBtn");
		Tap(Modals + "SettingsModal/BottomPanel/SettingsContents/SubmitBug/Button");
		Program.Command("type " + bug + "ScrollView/InfoPanel/InputField The match froze");
		Tap(bug + "ScrollView/InfoPanel/InputField/SubmitBtn");
		Assert.Null(Program.Lookup(Modals + "SubmitBugModal(Clone)"));

		Program.Command("call ModalController.ShowHelpModal");
		Tap(bug + "HelpMenu/HelpPanel/HelpMenuView/HelpInfoPanel/SupportTicketBtn");
		Assert.Equal("The match froze", HelpModel.GetInstance().ticketData.messages.Last().message);
		Assert.Equal(1, HelpModel.GetInstance().ticketData.debug);
		Assert.Equal("The match froze", Text(bug + "SupportTicketView/ConversationPanel/ScrollView/Content/Message/CustomerMessage/Text"));
	}

	[Fact]
	public void TheFreeBonusPackGivesItsRewardAndRestartsTheTimer()
	{
		NewGame();
		int credits = Game.SMCredits, points = Game.ClubPoints;
		double balance = Game.ManagedClub[0].Balance;
		int packDate = Game.freePackDate;
		Tap("GameCanvas/overviewScreen/OverviewContainer2/Slots/Slot1");
		int rewards = (Game.SMCredits > credits ? 1 : 0) + (Game.ClubPoints == points + 1 ? 1 : 0) + (Game.ManagedClub[0].Balance > balance ? 1 : 0);
		Assert.Equal(1, rewards);
		Assert.Equal(Game.SMCredits.ToString(), Text("OverlayCanvas/TopBar/Credits/Text"));
		Assert.True(Game.freePackDate >= packDate + 14400);
		Assert.Equal(Game.PackState.WaitForNextPack, Game.freePackState);

		// The next pack is four hours away: another tap gives nothing.
		credits = Game.SMCredits;
		points = Game.ClubPoints;
		Program.Command("call ModalController.CloseAllModals");
		Tap("GameCanvas/overviewScreen/OverviewContainer2/Slots/Slot1");
		Assert.Equal(credits, Game.SMCredits);
		Assert.Equal(points, Game.ClubPoints);
	}

	[Fact]
	public void SigningAPlayerWithCreditsChargesTheServerBalanceAndMovesThePlayer()
	{
		NewGame();
		int credits = Game.SMCredits + 15000;
		ChinaSdk.PaymentsSucceed = true;
		try
		{
			Tap("OverlayCanvas/SideBar/Menu/Panel/Shop");
			Tap("GameCanvas/shopScreen/Credits/smc_credits_6/BuyBtn");
		}
		finally
		{
			ChinaSdk.PaymentsSucceed = false;
		}
		Assert.Equal(credits, Game.SMCredits);

		int player = ClubPlayer.GetPlayers(2).First();
		int cost = Player.GetCreditPlayerValue(Player.GetValueForShop(player, Game.CurrentDate));
		// His profile, from the search: sign now, at the price the purchase modal shows.
		OpenProfile(player);
		Tap(Modals + "PlayerProfileModal(Clone)/BottomPanel/Container/Transfer/SignBtn");
		Assert.Equal(cost.ToString(), Text(Modals + "PurchaseConfirmModal(Clone)/BottomPanel/ConfirmBtn/Amount"));
		Tap(Modals + "PurchaseConfirmModal(Clone)/BottomPanel/ConfirmBtn");
		Assert.Equal(credits - cost, Game.SMCredits);
		Assert.Equal(1, Player.GetClubID(player));
		Assert.Contains(player, ClubPlayer.GetPlayers(1));

		// The server charged the same: a new start syncs the balance from it.
		Restart();
		Assert.Equal(credits - cost, Game.SMCredits);
	}

	[Fact]
	public void ASackedManagerTakesAJobOfferAndManagesTheNewClub()
	{
		// Nine games without a point and wages far over income: the board's confidence falls below 10.
		NewGame(70, 1);
		Game.ManagedProfile.CareerHistory[1].seasonHistory[Game.g_season.SeasonID].gamesPlayed = 9;
		Game.ManagedClub[0].BalanceSheet[Game.ManagedClub[0].CurrentBalanceSheet].PlayerWages = 1e9f;
		Program.Command("call Game.checkedManagerSackng");
		Assert.True(Game.ManagedClub[0].sacked);
		string offered = Text(Offer + "TitleBox/Title");
		Tap(Offer + "Button");

		int club = Game.ManagedClub[0].ClubID;
		Assert.NotEqual(1, club);
		Assert.Equal(offered, Club.GetName(club));
		Assert.False(Game.ManagedClub[0].sacked);
		Assert.Equal(club, Game.ManagedProfile.clubID);
		Assert.Equal(Game.CurrentDate, Game.ManagedProfile.CareerHistory[1].EndDate);
		Assert.True(Game.ManagedProfile.CareerHistory.ContainsKey(club));
		Assert.Equal(offered, Text("OverlayCanvas/TopBar/TeamName"));
		Assert.Null(Program.Lookup(Modals + "JobOffersModal(Clone)"));
	}

	// An offer to a manager in work comes from a club rated above his own, within his level.
	[Fact]
	public void ARejectedJobOfferLeavesTheManagerWhereHeIs()
	{
		NewGame(70, 5);
		Game.ManagerLevel = 20;
		Program.Command("call ModalController.showJobOffersModal");
		string offered = Text(Offer + "TitleBox/Title");
		Tap(Modals + "JobOffersModal(Clone)/BottomPanel/ExitButton");

		Assert.Equal(5, Game.ManagedClub[0].ClubID);
		Message rejected = Game.ManagedClub[0].messages.Last(m => m.Type == 11);
		Assert.Equal(offered, Club.GetName((int)rejected.Params[0]));
		Assert.True(Club.GetAverageRating((int)rejected.Params[0]) > Club.GetAverageRating(5));
		Assert.Null(Program.Lookup(Modals + "JobOffersModal(Clone)"));
	}
}
