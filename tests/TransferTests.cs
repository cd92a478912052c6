using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The user's side of the market, by taps: the player profile's market buttons (bid, loan request,
// withdrawal, the lists, release, recall), the inbox messages' buttons (the contract offer of
// messages 208 and 211, the answer to offers 203 and 233). Another club's profile is opened from the
// player search's rows; amounts are typed. The computer clubs' offers are placed as they place them
// (Transfers).
public class TransferTests : GameTest
{
	const string ClubTransfers = "GameCanvas/clubTransfersScreen/";
	const string Market = Modals + "PlayerProfileModal(Clone)/BottomPanel/Container/Transfer/";
	const string Offer = Modals + "PlayerProfileModal(Clone)/BottomPanel/Container/ContractOffer/";
	const string Inbox = "GameCanvas/overviewScreen/OverviewContainer3/Inbox/ScrollView/Content/";

	// A message of that type about the player (clubs' ids are among the params too).
	static bool HasMessage(int type, int playerID)
	{
		return Game.ManagedClub[0].messages.Any(m => m.Type == type && m.InfoBoxType == 1 && m.InfoBoxID1 == playerID);
	}

	static void Type(string field, string text)
	{
		Program.Command("type " + field + " " + text);
	}

	static void OpenOwnProfile(int playerID)
	{
		Tap("OverlayCanvas/SideBar/Menu/Panel/Club");
		Tap("OverlayCanvas/SideBar/ClubTabs/SquadTab");
		Tap("GameCanvas/squadScreen/SquadContainer/ScrollView/SquadPanel/Player" + playerID);
	}

	static void CloseProfile()
	{
		Tap(Modals + "PlayerProfileModal(Clone)/TopPanel/CloseBtn");
	}

	static void Bid(int playerID, int amount)
	{
		OpenProfile(playerID);
		Type(Market + "BidAmount/InputField", amount.ToString());
		Tap(Market + "BidBtn");
		CloseProfile();
	}

	// The newest message of that type about the player, opened from the inbox, and its button.
	static void TapMessageButton(int type, int playerID)
	{
		int index = Game.ManagedClub[0].messages.FindLastIndex(m => m.Type == type && m.InfoBoxID1 == playerID);
		Tap(Inbox + "Message " + index);
		Tap(Modals + "InboxMessageModal(Clone)/BottomPanel/ActionBtn");
	}

	// Message 208's button opens the contract part: the wages typed, the rest as it starts.
	static void OfferContract(int playerID, int wages, int signingFee)
	{
		TapMessageButton(208, playerID);
		Type(Offer + "Wages/InputField", wages.ToString());
		Type(Offer + "SigningFee/InputField", signingFee.ToString());
		Tap(Offer + "OfferBtn");
		CloseProfile();
	}

	// Continue until the next day's market pass (09:00) is done; the managed club's match on the way
	// is played to full time and left by its continue button.
	static void ContinueToNextMarketDay()
	{
		DateTime next = Game.CurrentDate.Date.AddDays(Game.CurrentDate.Hour < 9 ? 0 : 1).AddHours(9);
		Game.debugFast2DPitchEngine = true;
		for (int i = 0; i < 10 && Game.CurrentDate < next; i++)
		{
			Continue();
			if (Program.Lookup("PitchHolder") == null)
				continue;
			SeController pitch = Program.Lookup("PitchHolder").GetComponent<SeController>();
			FieldInfo fullTime = typeof(SeController).GetField("fullTime", BindingFlags.NonPublic | BindingFlags.Instance);
			for (int f = 0; f < 100 && !(bool)fullTime.GetValue(pitch); f++)
				EngineLoop.RunFrames(20);
			Tap("OverlayCanvasMatch/MatchOverlay/EndContinueButton");
		}
		Assert.True(Game.CurrentDate >= next);
	}

	// A player another club of the league has on its transfer list, not about to retire, whom the
	// club can afford at twice his value with a signing fee of 1,000,000.
	static int ListedPlayer()
	{
		return Enumerable.Range(2, 15).SelectMany(c => Club.GetPlayers(c)).First(p => Transfers.IsOnTransferList(p) && Player.GetRetirementAge(p) - Player.GetApproxAge(p) >= 2
			&& 2 * Player.GetValue(p) + 1000000 < Game.ManagedClub[0].Balance);
	}

	// Players the club's transfer profile counts in its rating bands.
	static int Banded(int club)
	{
		return Game.getTransferProfile(club).ratingBandings.Values.Sum(b => b.numKeepers + b.numDefenders + b.numMidfielders + b.numForwards);
	}

	static double Sum(Func<BalanceSheet, double> entry)
	{
		return Game.ManagedClub[0].BalanceSheet.Sum(entry);
	}

	static void OpenClubTransfers()
	{
		Tap("OverlayCanvas/SideBar/Menu/Panel/Club");
		Tap("OverlayCanvas/SideBar/ClubTabs/ClubTransfersTab");
	}

	// The row of a player on a tab of the club transfers screen, shown with the tab's own button.
	static string Row(string tab, int playerID, string cell)
	{
		Tap(ClubTransfers + "ClubTransferButtons/" + tab.Replace("Loan", "Loans"));
		return Text(ClubTransfers + tab + "Container/ScrollView/TransferPanel/player " + playerID + "/PlayerContent/" + cell);
	}

	// The bid from the profile (his value to start with); the seller accepts on the next market day
	// and asks for terms; the contract offered at the wages shown (his demand on the bid's date, which
	// he judges the offer by), the move is made on the day after: squads, fee and signing fee, wages,
	// history, the club's transfer profile and the club transfers screen.
	[Fact]
	public void ABidAndContinueSignThePlayer()
	{
		NewGame(70, 1);
		int player = ListedPlayer();
		int seller = Player.GetClubID(player);
		int fee = (int)(2 * Player.GetValue(player));
		OpenProfile(player);
		Assert.Equal(((int)Player.GetValue(player)).ToString(), Text(Market + "BidAmount/InputField/Text"));
		CloseProfile();
		Bid(player, fee);
		Assert.True(HasMessage(204, player));
		OpenProfile(player);
		Assert.Equal("Bid made: " + Helpers.GetValueText(fee, true), Text(Market + "State"));
		Assert.Null(Program.Lookup(Market + "BidBtn"));
		CloseProfile();
		ContinueToNextMarketDay();
		Assert.True(HasMessage(201, player));
		Assert.True(HasMessage(208, player));
		TapMessageButton(208, player);
		int wages = int.Parse(Text(Offer + "Wages/InputField/Text"));
		Assert.Equal(Transfers.getPlayerWageDemands(player, 1, Transfers.GetTransferBid(1, player).date), wages);
		CloseProfile();
		OfferContract(player, wages, 1000000);
		Assert.True(HasMessage(212, player));
		Assert.False(HasMessage(208, player));
		double balance = Game.ManagedClub[0].Balance;
		int banded = Banded(1);
		ContinueToNextMarketDay();
		Assert.Contains(player, Club.GetPlayers(1));
		Assert.DoesNotContain(player, Club.GetPlayers(seller));
		Assert.Equal(banded + 1, Banded(1));
		Assert.True(HasMessage(209, player));
		Assert.Equal(fee + 1000000, Sum(s => s.TransfersOut));
		Assert.True(Game.ManagedClub[0].Balance < balance - fee);
		Assert.Equal(wages, Player.GetStatus(player).wages);
		Transfer move = Transfers.getClubTransfersCompleted(1, true).Single(t => t.PlayersIn[0] == player);
		Assert.Equal(new[] { seller, 1, fee }, new[] { (int)move.ClubIDOld, (int)move.ClubIDNew, move.Amount });
		OpenClubTransfers();
		Assert.Equal(Club.GetName(seller), Row("TransfersIn", player, "ClubToFrom"));
		Assert.Equal(Helpers.GetValueText(fee, true), Row("TransfersIn", player, "PlayerValue"));
		Assert.Null(Program.Lookup(ClubTransfers + "TransfersInContainer/ScrollView/TransferPanel/NoPlayerInfo"));
	}

	// Offered less than his demand, the contract is refused with the wages he asks (211), the bid kept
	// open; 211's button opens the contract part at those wages, and the raised offer signs him. A
	// player let go is a free agent: his profile's bid button opens the contract part, and the
	// contract alone signs him, with no fee.
	[Fact]
	public void ARefusedContractIsRaisedFromItsMessageAndAFreeAgentSignsForAContract()
	{
		NewGame(70, 1);
		int player = ListedPlayer();
		Bid(player, (int)(2 * Player.GetValue(player)));
		ContinueToNextMarketDay();
		int offered = Transfers.getPlayerWageDemands(player, 1, Transfers.GetTransferBid(1, player).date) * 4 / 5;
		OfferContract(player, offered, 0);
		ContinueToNextMarketDay();
		Assert.True(HasMessage(211, player));
		int asked = Transfers.GetTransferBid(1, player).contract.demandedWages;
		Assert.True(asked > offered);
		TapMessageButton(211, player);
		Assert.Equal(asked.ToString(), Text(Offer + "Wages/InputField/Text"));
		Tap(Offer + "OfferBtn");
		CloseProfile();
		ContinueToNextMarketDay();
		Assert.Contains(player, Club.GetPlayers(1));
		Assert.Equal(asked, Player.GetStatus(player).wages);

		double fees = Sum(s => s.TransfersOut);
		int released = Club.GetPlayers(1).First(p => PlayerData.GetCountryDataID(p) != 42 && (Player.GetPosition(p, true) & 0x7E) != 0 && Player.GetRatingQuick(p, Game.CurrentDate) <= 80 && Player.GetFirstTeam(p));
		OpenOwnProfile(released);
		Tap(Market + "ReleaseBtn");
		Tap(Modals + "ConfirmModal(Clone)/BottomPanel/ConfirmBtn");
		OpenProfile(released);
		Assert.Null(Program.Lookup(Market + "BidAmount"));
		Assert.Null(Program.Lookup(Market + "LoanBidBtn"));
		Tap(Market + "BidBtn");
		Tap(Offer + "OfferBtn");
		CloseProfile();
		ContinueToNextMarketDay();
		Assert.Contains(released, Club.GetPlayers(1));
		Assert.True(HasMessage(209, released));
		Assert.Equal(fees, Sum(s => s.TransfersOut));
	}

	// Terms agreed for a player whom his club has lent out since: the move is called off (19) with
	// no fault in the day's market pass, and he stays where he is.
	[Fact]
	public void AContractForAPlayerLentOutSinceIsCalledOff()
	{
		NewGame(70, 1);
		int player = ListedPlayer();
		int seller = Player.GetClubID(player);
		Bid(player, (int)(2 * Player.GetValue(player)));
		ContinueToNextMarketDay();
		OfferContract(player, Transfers.getPlayerWageDemands(player, 1, Transfers.GetTransferBid(1, player).date), 0);
		int borrower = Enumerable.Range(2, 15).First(c => c != seller);
		Transfers.transferPlayer(player, seller, borrower, -1);
		System.IO.TextWriter console = Console.Error;
		System.IO.StringWriter errors = new System.IO.StringWriter();
		Console.SetError(errors);
		ContinueToNextMarketDay();
		Console.SetError(console);
		Assert.DoesNotContain("Exception", errors.ToString());
		Assert.Equal(19, Transfers.GetTransferBid(1, player).processed);
		Assert.Contains(player, Club.GetPlayers(borrower));
		Assert.Equal(0, Sum(s => s.TransfersOut));
	}

	// Terms agreed, but fee and signing fee would leave no money: the deal stops (16) with a notice.
	[Fact]
	public void ASigningTheClubCannotAffordIsRefused()
	{
		NewGame(70, 1);
		int player = ListedPlayer();
		int seller = Player.GetClubID(player);
		Bid(player, (int)(2 * Game.ManagedClub[0].Balance));
		ContinueToNextMarketDay();
		Assert.True(HasMessage(201, player));
		OfferContract(player, 2 * Transfers.getPlayerWageDemands(player, 1, DateTime.MinValue), 0);
		ContinueToNextMarketDay();
		Assert.True(HasMessage(230, player));
		Assert.Equal(16, Transfers.GetTransferBid(1, player).processed);
		Assert.Contains(player, Club.GetPlayers(seller));
		Assert.Equal(0, Sum(s => s.TransfersOut));
		Assert.DoesNotContain(Game.g_transferhistory, t => t.PlayersIn[0] == player);
	}

	// A club lends outfield veterans (over 33, not about to retire) but keeps its first-team players
	// aged 33 or under (5). A loan asked for by a bid of -1, for a player his club has lent out
	// since, is turned down (19). With the borrowed player the squad is big enough for the chairman
	// to let a player go (a foreign one: China keeps more than 20 home-grown outfield players).
	[Fact]
	public void LoansAreAnsweredTheNextDayAndABiggerSquadAllowsARelease()
	{
		NewGame(70, 1);
		List<int> others = Enumerable.Range(2, 15).SelectMany(c => Club.GetPlayers(c)).ToList();
		int veteran = others.First(p => Player.GetApproxAge(p) > 33 && (Player.GetPosition(p) & 1) == 0 && Player.GetRetirementAge(p) - Player.GetApproxAge(p) >= 2);
		int regular = others.First(p => Player.GetApproxAge(p) <= 30 && Player.GetRetirementAge(p) - Player.GetApproxAge(p) >= 2);
		int lender = Player.GetClubID(veteran);
		foreach (int player in new[] { veteran, regular })
		{
			OpenProfile(player);
			Tap(Market + "LoanBidBtn");
			Assert.Equal("Loan request made", Text(Market + "State"));
			CloseProfile();
		}
		Assert.True(HasMessage(240, veteran));
		int onLoan = others.First(p => p != veteran && Player.GetApproxAge(p) > 33 && (Player.GetPosition(p) & 1) == 0 && Player.GetRetirementAge(p) - Player.GetApproxAge(p) >= 2);
		int owner = Player.GetClubID(onLoan);
		Bid(onLoan, -1);
		Transfers.transferPlayer(onLoan, owner, Enumerable.Range(2, 15).First(c => c != owner), -1);
		ContinueToNextMarketDay();
		Assert.Equal(19, Transfers.GetTransferBid(1, onLoan).processed);
		Assert.DoesNotContain(onLoan, Club.GetPlayers(1));
		Assert.Contains(veteran, Club.GetPlayers(1));
		Assert.True(PlayerData.GetOnLoan(veteran));
		Assert.True(HasMessage(231, veteran));
		Transfer loan = Game.g_transferhistory.Single(t => t.PlayersIn[0] == veteran);
		Assert.Equal(new[] { lender, 1, -1 }, new[] { (int)loan.ClubIDOld, (int)loan.ClubIDNew, loan.Amount });
		Assert.True(loan.LoanEndDate > Game.CurrentDate);
		Assert.Equal(5, Transfers.GetLoanBid(1, regular).processed);
		Assert.True(HasMessage(232, regular));
		Assert.DoesNotContain(regular, Club.GetPlayers(1));
		OpenClubTransfers();
		Assert.Equal(Club.GetName(lender), Row("LoanIn", veteran, "ClubToFrom"));

		int released = Club.GetPlayers(1).First(p => PlayerData.GetCountryDataID(p) != 42 && (Player.GetPosition(p, true) & 0x7E) != 0 && Player.GetRatingQuick(p, Game.CurrentDate) <= 80 && Player.GetFirstTeam(p));
		OpenOwnProfile(released);
		Tap(Market + "ReleaseBtn");
		Tap(Modals + "ConfirmModal(Clone)/BottomPanel/ConfirmBtn");
		Assert.Equal(0, Player.GetClubID(released));
		Assert.True(HasMessage(239, released));
		Assert.Contains(Game.g_transferhistory, t => t.PlayersIn[0] == released && t.ClubIDOld == 1 && t.ClubIDNew == 0);
	}

	// Offers as the computer clubs make them (placeTransferBid, placeLoanBid) and the user's answers
	// from the messages' buttons: the sale is made on the next market day, the fee counted in; the
	// refused offer leaves the player; the loaned player is recalled from his profile.
	[Fact]
	public void AnsweredOffersSellAndLendTheUsersPlayersAndALoanCanBeRecalled()
	{
		NewGame(70, 1);
		List<int> squad = Club.GetPlayers(1).Where(p => (Player.GetPosition(p) & 1) == 0).ToList();
		int sold = squad[0], lent = squad[1], kept = squad[2];
		Assert.True(Transfers.placeTransferBid(2, sold, 500000));
		Assert.True(Transfers.placeLoanBid(3, lent, 0, 3));
		Assert.True(Transfers.placeTransferBid(4, kept, 400000));
		Assert.True(HasMessage(203, sold));
		Assert.True(HasMessage(233, lent));
		// Back from the squad screen to the overview, whose inbox now lists the offers.
		Tap("OverlayCanvas/SideBar/Menu/Panel/Club");
		Tap("OverlayCanvas/SideBar/ClubTabs/SquadTab");
		Tap("OverlayCanvas/TopBar/BackBtn");
		foreach (int player in new[] { sold, lent, kept })
		{
			TapMessageButton(player == lent ? 233 : 203, player);
			Tap(Modals + "ConfirmModal(Clone)/BottomPanel/" + (player == kept ? "CancelBtn" : "ConfirmBtn"));
		}
		Assert.False(HasMessage(203, sold));
		Assert.False(HasMessage(233, lent));
		Assert.Equal(5, Transfers.GetTransferBid(4, kept).processed);
		Assert.True(HasMessage(202, kept));
		ContinueToNextMarketDay();
		Assert.Contains(sold, Club.GetPlayers(2));
		Assert.DoesNotContain(sold, Club.GetPlayers(1));
		Assert.Equal(500000, Sum(s => s.TransfersIn));
		Assert.Contains(lent, Club.GetPlayers(3));
		Assert.True(PlayerData.GetOnLoan(lent));
		Assert.Contains(kept, Club.GetPlayers(1));
		OpenClubTransfers();
		Assert.Equal(Helpers.GetValueText(500000, true), Row("TransfersOut", sold, "PlayerValue"));
		Assert.Equal(Club.GetName(3), Row("LoanOut", lent, "ClubToFrom"));

		Tap(ClubTransfers + "LoanOutContainer/ScrollView/TransferPanel/player " + lent);
		Tap(Market + "RecallBtn");
		Assert.Contains(lent, Club.GetPlayers(1));
		Assert.DoesNotContain(lent, Club.GetPlayers(3));
		Assert.False(PlayerData.GetOnLoan(lent));
		Assert.True(HasMessage(224, lent));
		Assert.Contains(Game.g_transferhistory, t => t.PlayersIn[0] == lent && t.ClubIDOld == 3 && t.ClubIDNew == 1 && t.Amount == -2);
		Assert.NotNull(Program.Lookup(Market + "ReleaseBtn"));
	}

	// A player is listed from his profile and shows it when it opens again; a withdrawn bid leaves
	// with a notice; a bid below the asking price is turned down on the next market day (6); a squad
	// of 22 is too small for the chairman to release anyone.
	[Fact]
	public void ListingWithdrawingALowBidAndABlockedRelease()
	{
		NewGame(70, 1);
		int mine = Club.GetPlayers(1).First(p => Player.GetFirstTeam(p));
		OpenOwnProfile(mine);
		Tap(Market + "TransferListBtn");
		CloseProfile();
		Assert.True(Transfers.IsOnTransferList(mine));
		OpenOwnProfile(mine);
		Assert.Equal("Remove from Transfer List", Text(Market + "TransferListBtn/Text"));
		Assert.Equal("Transfer Listed", Text(Modals + "PlayerProfileModal(Clone)/BottomPanel/Container/Status/Status"));
		CloseProfile();

		int target = ListedPlayer();
		Bid(target, 1000);
		OpenProfile(target);
		Tap(Market + "WithdrawBtn");
		Assert.NotNull(Program.Lookup(Market + "BidBtn"));
		CloseProfile();
		Assert.Null(Transfers.GetTransferBid(1, target));
		Assert.False(HasMessage(204, target));
		Assert.True(HasMessage(234, target));
		Bid(target, 1000);
		ContinueToNextMarketDay();
		Assert.Equal(6, Transfers.GetTransferBid(1, target).processed);
		Assert.Contains(Game.ManagedClub[0].messages, m => m.Type == 202 && (int)m.Params[1] == target && (int)m.Params[3] == 6);
		Assert.DoesNotContain(target, Club.GetPlayers(1));

		Assert.Equal(22, Club.GetPlayers(1).Count);
		OpenOwnProfile(mine);
		Tap(Market + "ReleaseBtn");
		Assert.Contains(mine, Club.GetPlayers(1));
		Assert.Null(Program.Lookup(Modals + "ConfirmModal(Clone)"));
	}
}
