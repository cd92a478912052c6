using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The user's side of the market. No screen of the present code places a bid or offers a contract,
// so the host's call command stands in for those buttons (Transfers' own methods and signatures).
public class TransferTests : GameTest
{
	const string ClubTransfers = "GameCanvas/clubTransfersScreen/";

	static void Call(string command) { Program.Command("call " + command); }

	static bool HasMessage(int type, int playerID)
	{
		return Game.ManagedClub[0].messages.Any(m => m.Type == type && m.Params.Contains(playerID));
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

	// A player another club of the league has on its transfer list, not about to retire.
	static int ListedPlayer()
	{
		return Enumerable.Range(2, 15).SelectMany(c => Club.GetPlayers(c)).First(p => Transfers.IsOnTransferList(p) && Player.GetRetirementAge(p) - Player.GetApproxAge(p) >= 2);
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

	// The seller accepts on the next market day and asks for terms; the contract offered, the move is
	// made on the day after: squads, fee and signing fee, wages, history and the club transfers screen.
	[Fact]
	public void ABidAndContinueSignThePlayer()
	{
		NewGame(70, 1);
		int player = ListedPlayer();
		int seller = Player.GetClubID(player);
		int fee = (int)(2 * Player.GetValue(player));
		Call("Transfers.placeTransferBid 1 " + player + " " + fee);
		Assert.True(HasMessage(204, player));
		ContinueToNextMarketDay();
		Assert.True(HasMessage(201, player));
		Assert.True(HasMessage(208, player));
		int wages = 2 * Transfers.getPlayerWageDemands(player, 1, DateTime.MinValue);
		Call("Transfers.confirmContractOffer " + player + " 0 " + wages + " 1000000 3 0 0");
		Assert.True(HasMessage(212, player));
		Assert.False(HasMessage(208, player));
		double balance = Game.ManagedClub[0].Balance;
		ContinueToNextMarketDay();
		Assert.Contains(player, Club.GetPlayers(1));
		Assert.DoesNotContain(player, Club.GetPlayers(seller));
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

	// Terms agreed, but fee and signing fee would leave no money: the deal stops (16) with a notice.
	[Fact]
	public void ASigningTheClubCannotAffordIsRefused()
	{
		NewGame(70, 1);
		int player = ListedPlayer();
		int seller = Player.GetClubID(player);
		Call("Transfers.placeTransferBid 1 " + player + " " + (int)(2 * Game.ManagedClub[0].Balance));
		ContinueToNextMarketDay();
		Assert.True(HasMessage(201, player));
		Call("Transfers.confirmContractOffer " + player + " 0 " + 2 * Transfers.getPlayerWageDemands(player, 1, DateTime.MinValue) + " 0 3 0 0");
		ContinueToNextMarketDay();
		Assert.True(HasMessage(230, player));
		Assert.Equal(16, Transfers.GetTransferBid(1, player).processed);
		Assert.Contains(player, Club.GetPlayers(seller));
		Assert.Equal(0, Sum(s => s.TransfersOut));
		Assert.DoesNotContain(Game.g_transferhistory, t => t.PlayersIn[0] == player);
	}

	// A club lends outfield veterans (over 33, not about to retire) but keeps its first-team players
	// aged 33 or under (5). With the borrowed player the squad is big enough for the chairman to let
	// a player go (a foreign one: China keeps more than 20 home-grown outfield players).
	[Fact]
	public void LoansAreAnsweredTheNextDayAndABiggerSquadAllowsARelease()
	{
		NewGame(70, 1);
		List<int> others = Enumerable.Range(2, 15).SelectMany(c => Club.GetPlayers(c)).ToList();
		int veteran = others.First(p => Player.GetApproxAge(p) > 33 && (Player.GetPosition(p) & 1) == 0 && Player.GetRetirementAge(p) - Player.GetApproxAge(p) >= 2);
		int regular = others.First(p => Player.GetApproxAge(p) <= 30 && Player.GetRetirementAge(p) - Player.GetApproxAge(p) >= 2);
		int lender = Player.GetClubID(veteran);
		Call("Transfers.placeLoanBid 1 " + veteran + " 0 6");
		Call("Transfers.placeLoanBid 1 " + regular + " 0 6");
		Assert.True(HasMessage(240, veteran));
		ContinueToNextMarketDay();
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

		int released = Club.GetPlayers(1).First(p => PlayerData.GetCountryDataID(p) != 42 && (Player.GetPosition(p, true) & 0x7E) != 0 && Player.GetRatingQuick(p, Game.CurrentDate) <= 80);
		Call("Player.ReleasePlayer " + released);
		Tap(Modals + "ConfirmModal(Clone)/BottomPanel/ConfirmBtn");
		Assert.Equal(0, Player.GetClubID(released));
		Assert.True(HasMessage(239, released));
		Assert.Contains(Game.g_transferhistory, t => t.PlayersIn[0] == released && t.ClubIDOld == 1 && t.ClubIDNew == 0);
	}

	// Offers as the computer clubs make them (placeTransferBid, placeLoanBid) and the user's answers:
	// the sale is made on the next market day, the fee counted in; the loaned player is recalled.
	[Fact]
	public void AcceptedOffersSellAndLendTheUsersPlayersAndALoanCanBeRecalled()
	{
		NewGame(70, 1);
		List<int> squad = Club.GetPlayers(1).Where(p => (Player.GetPosition(p) & 1) == 0).ToList();
		int sold = squad[0], lent = squad[1];
		Assert.True(Transfers.placeTransferBid(2, sold, 500000));
		Assert.True(Transfers.placeLoanBid(3, lent, 0, 3));
		Assert.True(HasMessage(203, sold));
		Assert.True(HasMessage(233, lent));
		Transfers.acceptTransferBid(Transfers.GetTransferBid(2, sold));
		Transfers.acceptLoanBid(Transfers.GetLoanBid(3, lent));
		Assert.False(HasMessage(203, sold));
		ContinueToNextMarketDay();
		Assert.Contains(sold, Club.GetPlayers(2));
		Assert.DoesNotContain(sold, Club.GetPlayers(1));
		Assert.Equal(500000, Sum(s => s.TransfersIn));
		Assert.Contains(lent, Club.GetPlayers(3));
		Assert.True(PlayerData.GetOnLoan(lent));
		OpenClubTransfers();
		Assert.Equal(Helpers.GetValueText(500000, true), Row("TransfersOut", sold, "PlayerValue"));
		Assert.Equal(Club.GetName(3), Row("LoanOut", lent, "ClubToFrom"));

		Call("Transfers.RecallPlayerFromLoan " + lent);
		Assert.Contains(lent, Club.GetPlayers(1));
		Assert.DoesNotContain(lent, Club.GetPlayers(3));
		Assert.False(PlayerData.GetOnLoan(lent));
		Assert.True(HasMessage(224, lent));
		Assert.Contains(Game.g_transferhistory, t => t.PlayersIn[0] == lent && t.ClubIDOld == 3 && t.ClubIDNew == 1 && t.Amount == -2);
	}

	// A player is listed once; a withdrawn bid leaves with a notice; a bid below the asking price is
	// turned down on the next market day (6); a squad of 22 is too small for the chairman to release
	// anyone.
	[Fact]
	public void ListingWithdrawingALowBidAndABlockedRelease()
	{
		NewGame(70, 1);
		int mine = Club.GetPlayers(1)[5];
		Assert.True(Transfers.AddToTransferList(mine));
		Assert.True(Transfers.IsOnTransferList(mine));
		Assert.False(Transfers.AddToTransferList(mine));

		int target = ListedPlayer();
		Call("Transfers.placeTransferBid 1 " + target + " 1000");
		Call("Transfers.withdrawTransferBid " + target + " 0");
		Assert.Null(Transfers.GetTransferBid(1, target));
		Assert.False(HasMessage(204, target));
		Assert.True(HasMessage(234, target));
		Call("Transfers.placeTransferBid 1 " + target + " 1000");
		ContinueToNextMarketDay();
		Assert.Equal(6, Transfers.GetTransferBid(1, target).processed);
		Assert.Contains(Game.ManagedClub[0].messages, m => m.Type == 202 && (int)m.Params[1] == target && (int)m.Params[3] == 6);
		Assert.DoesNotContain(target, Club.GetPlayers(1));

		Assert.Equal(22, Club.GetPlayers(1).Count);
		Call("Player.ReleasePlayer " + mine);
		Assert.Contains(mine, Club.GetPlayers(1));
		Assert.Null(Program.Lookup(Modals + "ConfirmModal(Clone)"));
	}
}
