/*
 * Drives the game's Continue button through the shared GameTest helpers and checks what each day's
 * processes leave behind: the date, balance sheets, training, messages, injuries, squad top-ups
 * and error reports. Each test starts a fresh game with NewGame, then reads game state and
 * on-screen text. Some tests pin Game.CurrentDate and set timeLocked, so that a single Continue
 * runs just one hour's processes. Two tests swap Console.Error for a StringWriter and restore it
 * in finally, so any error text written during Continue fails the test afterwards.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class ContinueTests : GameTest
{
	/// <summary>
	/// This button exists only while a finished live match shows its full-time overlay, and Advance
	/// checks for it to choose which button to tap.
	/// </summary>
	const string EndContinue = "OverlayCanvasMatch/MatchOverlay/EndContinueButton";

	static ManagedClub Club1 => Game.ManagedClub[0];

	// Continue as a player does: the top bar's button, or the full-time button after a live match.
	static void Advance()
	{
		if (Program.Lookup(EndContinue) != null)
			Tap(EndContinue);
		else
			Continue();
	}

	[Fact]
	public void TwoWeeksOfContinueRunTheDaysProcesses()
	{
		TextWriter console = Console.Error;
		StringWriter errors = new StringWriter();
		Console.SetError(errors);
		try
		{
			NewGame(70, 1);
			Game.debugFast2DPitchEngine = true;
			Tap("GameCanvas/overviewScreen/OverviewContainer3/Facilities/FacilitiesContainer/TrainingContainer");
			Tap("GameCanvas/trainingScreen/TrainingDrillsContainer/SlotInfo/AutoPickBasicBtn");
			DateTime start = Game.CurrentDate;
			int messages = Club1.messages.Count;
			int sheets = Club1.BalanceSheet.Count;
			// Two weeks and a bit: up to the scheduled "first match next week" message (17 March).
			for (int i = 0; i < 40 && Game.CurrentDate < new DateTime(2018, 3, 18); i++)
			{
				// Each tap may move the clock by 0 to 72 hours inclusive, so a tap that stops
				// within the same hour, for example at a match, still passes.
				DateTime before = Game.CurrentDate;
				Advance();
				Assert.InRange((Game.CurrentDate - before).TotalHours, 0, 72);
			}
			// The loop is capped at 40 taps, so this checks that the date was really reached and
			// the loop did not just run out.
			Assert.True(Game.CurrentDate >= new DateTime(2018, 3, 18));
			Assert.Equal(Game.CurrentDate.ToString("dd/MM/yyyy HH:mm"), Text("OverlayCanvas/TopBar/Date"));
			// Exactly three sheets are added over the run; the Skip below checks only those new
			// ones.
			Assert.Equal(sheets + 3, Club1.BalanceSheet.Count);
			// Each Saturday charges the squad's wages (the squad can change later that day).
			Assert.All(Club1.BalanceSheet.Skip(sheets), week => Assert.True(week.PlayerWages > 0));
			// The drills auto-picked before the loop must have run at least once after the start
			// date.
			Assert.True(Game.g_LastTrainingReport.lastTrainingRun > start);
			Assert.NotEmpty(Game.g_LastTrainingReport.lastAttributeChanges);
			Assert.Contains(Club1.messages.Skip(messages), m => m.Type == 17);
			// Nonzero possession[0] marks a played fixture here, as in the other tests.
			Assert.Contains(Game.g_season.Schedule.schedule.List.SelectMany(set => set.Fixtures), f => Fixture.IsFixtureForClub(f, 1) && f.possession[0] != 0);
		}
		finally
		{
			Console.SetError(console);
		}
		// This is checked only after finally has put the real error stream back.
		Assert.Equal(string.Empty, errors.ToString());
	}

	[Fact]
	public void SaturdayChargesTheWeeksWagesAndCostsAgainstItsIncome()
	{
		NewGame(70, 1);
		// While time is locked, Continue runs the processes of the current hour once.
		Game.CurrentDate = new DateTime(2018, 3, 3, 1, 0, 0);
		Game.timeLocked = true;
		double balance = Club1.Balance;
		// At 01:00 on that Saturday, this one Continue is expected to write the week's sheet and
		// charge it to the balance.
		Continue();
		BalanceSheet week = Club1.BalanceSheet.Last();
		double costs = week.PlayerWages + week.StaffWages + week.TrainingGround + week.YouthAcademy + week.Administration + week.Overheads;
		double income = week.SeasonTicketReceipts + week.TVRevenue + week.Sponsor + week.Merchandise + week.OtherIncome;
		// The squad is unchanged, so the charged player wages must equal the club's current wage
		// total.
		Assert.Equal(Club.GetWages(1), week.PlayerWages);
		Assert.True(week.StaffWages > 0);
		// A precision of three decimals allows for rounding in the summed doubles.
		Assert.Equal(balance + income - costs, Club1.Balance, 3);
		// The finance screen shows the week's sheet.
		Tap("OverlayCanvas/SideBar/Menu/Panel/Club");
		Tap("OverlayCanvas/SideBar/ClubTabs/FinanceTab");
		// The expected text is built with the same formatter the screen uses, so number formatting
		// cannot make it differ.
		Assert.Equal("Staff wages " + Helpers.GetValueText(week.StaffWages, true), Text("GameCanvas/financeScreen/BalanceSheet/StaffWages"));
	}

	[Fact]
	public void AFirstTeamPlayerBackFromInjuryStopsContinueAtThePhysioRound()
	{
		NewGame(70, 1);
		Game.debugFast2DPitchEngine = true;
		int player = Club1.Lineup[0];
		InjuredPlayers injured = Game.g_injuredPlayers;
		// The three dictionaries are keyed by player id and stay index-aligned: entry n of each
		// list holds the start, end and type of one injury.
		injured.InjuryStart.Add(player, new ListDate());
		injured.InjuryEnd.Add(player, new ListDate());
		injured.InjuryType.Add(player, new ListInt());
		injured.InjuryStart[player].Add(Game.CurrentDate);
		injured.InjuryEnd[player].Add(Game.CurrentDate.AddDays(2));
		// The injury type is taken from the ids the data gives for a two-day length, so it matches
		// the span set above.
		injured.InjuryType[player].Add(InjuriesData.GetInjuryIDsFromLength(2)[0]);
		Player.GetStatus(player).firstTeam = true;
		// The loop is capped at ten taps so that a Continue that never stops cannot hang the test.
		for (int i = 0; i < 10 && Player.IsInjured(player, Game.CurrentDate); i++)
			Advance();
		Assert.False(Player.IsInjured(player, Game.CurrentDate));
		// Continue must halt at exactly 08:00 on 4 March, not anywhere later.
		Assert.Equal(new DateTime(2018, 3, 4, 8, 0, 0), Game.CurrentDate);
	}

	// China build, Chinese club: fewer than 15 available Chinese outfielders bring young ones in,
	// and the first team is filled with them.
	[Fact]
	public void TheSquadCheckBringsInYoungPlayersWhenInjuriesLeaveTooFew()
	{
		NewGame(70, 1);
		Game.CurrentDate = new DateTime(2018, 3, 2, 9, 0, 0);
		Game.timeLocked = true;
		int[] chinese = Club.GetPlayers(1).Where(p => Player.GetPosition(p) != 1 && PlayerData.GetCountryDataID(p) == 42).ToArray();
		InjuredPlayers injured = Game.g_injuredPlayers;
		// This injures every non-first-team one and the first-team ones past the tenth, leaving at
		// most ten fit first-team ones.
		foreach (int player in chinese.Where(p => !Player.GetFirstTeam(p)).Concat(chinese.Where(Player.GetFirstTeam).Skip(10)))
		{
			(injured.InjuryStart[player] = new ListDate()).Add(Game.CurrentDate);
			(injured.InjuryEnd[player] = new ListDate()).Add(Game.CurrentDate.AddDays(30));
			(injured.InjuryType[player] = new ListInt()).Add(InjuriesData.GetInjuryIDsFromLength(30)[0]);
		}
		int count = Club.GetPlayers(1).Count;
		TextWriter console = Console.Error;
		StringWriter errors = new StringWriter();
		Console.SetError(errors);
		try
		{
			Continue();
		}
		finally
		{
			Console.SetError(console);
		}
		Assert.Equal(string.Empty, errors.ToString());
		// Exactly five players must be added, bringing the fit first-team count back to fifteen.
		Assert.Equal(count + 5, Club.GetPlayers(1).Count);
		Assert.Equal(15, Club.GetPlayers(1).Count(p => Player.GetFirstTeam(p) && Player.GetPosition(p) != 1 && PlayerData.GetCountryDataID(p) == 42 && !Player.IsInjured(p, Game.CurrentDate)));
	}

	// An end-of-season error asks once, after Continue, for a bug report.
	[Fact]
	public void AnEndOfSeasonErrorAsksOnceForABugReport()
	{
		const string report = Modals + "SendErrorReportModal(Clone)";
		NewGame(70, 1);
		Game.showErrorReportBugModal = true;
		Continue();
		// The flag set above must open the report modal on the first Continue.
		Assert.NotNull(Program.Lookup(report));
		Tap(report + "/TopPanel/CloseBtn");
		Continue();
		// After the modal is closed, the next Continue must not open it again.
		Assert.Null(Program.Lookup(report));
	}

	[Fact]
	public void AComputerClubThatSellsItsKeepersGetsAYoungOneRespawned()
	{
		NewGame(70, 1);
		int[] keepers = Club.GetPlayers(2).Where(p => (Player.GetPosition(p) & 1) != 0).ToArray();
		foreach (int keeper in keepers)
			Transfers.transferPlayer(keeper, 2, 3, 100000);
		int[] now = Club.GetPlayers(2).Where(p => (Player.GetPosition(p) & 1) != 0).ToArray();
		Assert.NotEmpty(now);
		Assert.Empty(now.Intersect(keepers));
	}
}
