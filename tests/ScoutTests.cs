using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Scouting by taps: a free scout's assignment from the scout screen (what to scout, a position,
// youths or seniors), its report after the search's days; and the morale that a rejected offer
// costs the wanted player.
public class ScoutTests : GameTest
{
	const string Scouts = "GameCanvas/scoutScreen/ScoutAssignments/Scouts/ScrollView/Content/";
	const string Assign = Modals + "AssignScoutModal(Clone)/BottomPanel/";
	const string Report = Modals + "ScoutAssignmentsModal(Clone)/BottomPanel/ScrollView/Content/";
	const string Tour = "OverlayCanvas/Tutorial/TextContainer/";
	const string Inbox = "GameCanvas/overviewScreen/OverviewContainer3/Inbox/ScrollView/Content/";

	static void OpenScouting()
	{
		Tap("OverlayCanvas/SideBar/Menu/Panel/Facilities");
		Tap("OverlayCanvas/SideBar/FacilitiesTabs/Scouting");
	}

	// The tour's scouting section: the scouting screen moves it on, and at s7c (a scout is free)
	// it waits for an assignment: Chinese forwards, seniors only. The busy scout has no assign
	// button; after the search's days the report lists only such players, each opening his profile.
	[Fact]
	public void AnAssignmentGivenAtTheTourBringsAReportOfTheChosenPlayers()
	{
		NewGame(70, 1, tour: true);
		Tap(Tour + "Buttons/Button1");
		Tutorial.currentStage = Tutorial.Stage.s7a;
		Game.tutorial.DrawCurrentStage();
		OpenScouting();
		Assert.Equal(Tutorial.Stage.s7b, Tutorial.currentStage);
		Tap(Tour + "Continue");
		Assert.Equal("Your scouts and their assignments are listed here.", Text(Tour + "MainBody"));
		Tap(Tour + "Continue");
		Assert.Equal(Tutorial.Stage.s7c, Tutorial.currentStage);

		Tap("GameCanvas/scoutScreen/Tabs/AssignmentsTab");
		Assert.Equal("Available", Text(Scouts + "Scout 0/Status"));
		Tap(Scouts + "Scout 0/AssignBtn");
		Tap(Assign + "Targets/ScrollView/Content/Country CHN");
		Tap(Assign + "PositionBtn");
		Tap(Modals + "SelectScoutPositionModal(Clone)/BottomPanel/ScrollView/Content/F");
		Assert.Equal("F", Text(Assign + "PositionBtn/Text"));
		Tap(Assign + "Youths");
		Tap(Assign + "ConfirmBtn");
		Assert.Equal("Scout reports arrive in your inbox.", Text(Tour + "MainBody"));
		ScoutSearch search = Game.g_ScoutingSearch.Single();
		int china = CountryData.GetCountryIDFromCode("CHN");
		Assert.Equal(new[] { 0, 2, 0, china, 57344 }, new[] { search.staffid, search.type, search.id[0], search.id[1], search.positions });
		Assert.Equal(new[] { false, true }, search.scoutfor);
		Assert.Equal("Chinese (" + Game.CurrentDate.ToString("dd/MM/yyyy") + ")", Text(Scouts + "Scout 0/Status"));
		Assert.Null(Program.Lookup(Scouts + "Scout 0/AssignBtn"));
		Assert.Equal(-1, Scouting.GetAvailableScoutId());

		Tap(Tour + "ExitButton");
		Game.debugFast2DPitchEngine = true;
		for (int i = 0; i < 20 && search.dateend == DateTime.MaxValue; i++)
		{
			Continue();
			if (Program.Lookup("OverlayCanvasMatch/MatchOverlay/EndContinueButton") != null)
				Tap("OverlayCanvasMatch/MatchOverlay/EndContinueButton");
		}
		Assert.True(search.dateend >= search.datestart.AddDays(7));
		OpenScouting();
		Tap("GameCanvas/scoutScreen/ScoutReports/ScrollView/Content/Report 0");
		Assert.NotEmpty(search.results);
		Assert.Equal(search.results.Count, Program.Lookup(Report.TrimEnd('/')).transform.Cast<Transform>().Count(row => row.gameObject.activeSelf));
		foreach (ScoutSearchPlayer result in search.results)
		{
			int player = result.playerid;
			Assert.Equal("Chinese", Text(Report + "Player" + player + "/PlayerNat"));
			Assert.NotEqual(0, Player.GetPosition(player, true) & 57344);
			Assert.True(Player.GetAge(player) > 21);
		}
		int first = search.results[0].playerid;
		Tap(Report + "Player" + first);
		Assert.Equal(Player.GetName(first, false), Text(Modals + "PlayerProfileModal(Clone)/TopPanel"));
	}

	// Ten games into the season, the user's refusal (5) of a computer club's offer costs a player who
	// has not played one morale point; a player who played every game keeps his.
	[Fact]
	public void ARejectedOfferLowersTheMoraleOfAPlayerShortOfGamesOnly()
	{
		NewGame(70, 1);
		Game.debugFast2DPitchEngine = true;
		for (int i = 0; i < 100 && Club.GetSchedule(1).Count(info => info.Fixture.possession[0] != 0 && info.Fixture.competitiontype != 5) < 10; i++)
		{
			Game.tutorial.setSkipMatch(true);
			Continue();
		}
		int starter = Club.GetPlayers(1).First(p => Player.GetSeasonPotentialNumGamesSoFar(p, 1) >= 10 && Player.GetCurrentSeasonNumGamesPlayed(p, 1) >= Player.GetSeasonPotentialNumGamesSoFar(p, 1) && Player.GetMorale(p, Game.CurrentDate) > 1);
		int reserve = Club.GetPlayers(1).First(p => Player.GetSeasonPotentialNumGamesSoFar(p, 1) >= 10 && Player.GetCurrentSeasonNumGamesPlayed(p, 1) == 0 && Player.GetMorale(p, Game.CurrentDate) > 1);
		int[] morale = { Player.GetMorale(starter, Game.CurrentDate), Player.GetMorale(reserve, Game.CurrentDate) };
		Assert.True(Transfers.placeTransferBid(2, starter, 500000));
		Assert.True(Transfers.placeTransferBid(3, reserve, 500000));
		// The overview's inbox, once a manager-points toast has closed itself (2.5 s).
		Program.Command("frames 90");
		Program.Command("call UI.ChangeScreen 4");
		foreach (int player in new[] { starter, reserve })
		{
			Tap(Inbox + "Message " + Game.ManagedClub[0].messages.FindLastIndex(m => m.Type == 203 && m.InfoBoxID1 == player));
			Tap(Modals + "InboxMessageModal(Clone)/BottomPanel/ActionBtn");
			Tap(Modals + "ConfirmModal(Clone)/BottomPanel/CancelBtn");
		}
		Assert.Equal(new[] { 5, 5 }, new[] { (int)Transfers.GetTransferBid(2, starter).processed, (int)Transfers.GetTransferBid(3, reserve).processed });
		Assert.Equal(morale[0], Player.GetMorale(starter, Game.CurrentDate));
		Assert.Equal(morale[1] - 1, Player.GetMorale(reserve, Game.CurrentDate));
	}
}
