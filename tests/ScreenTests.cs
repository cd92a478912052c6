using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
	const string Overview = "GameCanvas/overviewScreen/";
	const string OtherOverview = "GameCanvas/unmanagedOverviewScreen/";
	const string Tour = "OverlayCanvas/Tutorial/TextContainer/";
	const string ShopScreen = "GameCanvas/shopScreen/";

	// The next fixture names the other side of the club's own next fixture; the table shows five
	// consecutive places with the club's row highlighted. A tap on the opponent opens its overview.
	[Fact]
	public void OverviewShowsTheClubsNextFixtureAndItsPlaceInTheTable()
	{
		NewGame(70, 1);
		Fixture next = Game.GetNextFixture(1).fixture;
		int opponent = next.clubid[0] == 1 ? next.clubid[1] : next.clubid[0];
		AssertOverview(Overview, 1, opponent);
		Tap(Overview + "OverviewContainer/NextFixture/OppTeamName/OppTeam");
		Fixture theirs = Game.GetNextFixture(opponent).fixture;
		AssertOverview(OtherOverview, opponent, theirs.clubid[0] == opponent ? theirs.clubid[1] : theirs.clubid[0]);
	}

	static void AssertOverview(string screen, int club, int opponent)
	{
		Fixture next = Game.GetNextFixture(club).fixture;
		string box = screen + "OverviewContainer/NextFixture/";
		Assert.Equal(Club.GetLink(opponent), Text(box + "OppTeamName/OppTeam"));
		Assert.Equal(next.clubid[0] == club ? "(Home)" : "(Away)", Text(box + "HomeAway/text"));
		Assert.Equal(StadiumData.GetName(next.stadiumid), Text(box + "StadiumTitle/Stadium"));
		int first = int.Parse(Text(screen + "OverviewContainer2/LeagueTable/LeagueTableRow1/position"));
		for (int row = 1; row <= 5; row++)
		{
			string path = screen + "OverviewContainer2/LeagueTable/LeagueTableRow" + row;
			Assert.Equal((first + row - 1).ToString(), Text(path + "/position"));
			bool own = Text(path + "/ClubName") == Club.GetName(club);
			Assert.Equal(own, first + row - 1 == Club.GetLeaguePosition(club));
			Assert.Equal(own ? (Color)new Color32(0x91, 0xba, 0xdb, 0xff) : new Color32(0xff, 0xff, 0xff, 0x88), Program.Lookup(path).GetComponent<UnityEngine.UI.Image>().color);
		}
	}

	// One row per season at the club, newest first: wins, draws, losses and the win share of the
	// games played (0% before any); drawing again updates the rows rather than adding more.
	[Fact]
	public void ManagerScreenShowsEachSeasonsRecord()
	{
		NewGame(70, 1);
		CareerEntry career = Game.ManagedProfile.CareerHistory[1];
		SeasonHistory season = career.seasonHistory[Game.g_season.SeasonID];
		season.wins = 7;
		season.draws = 2;
		season.loses = 1;
		season.gamesPlayed = 10;
		career.seasonHistory["2017"] = new SeasonHistory();
		Program.Command("call UI.ChangeScreen 15");
		const string panel = "GameCanvas/managerScreen/Container/Manager/CurrentContainer/ScrollView/ManagerPanel/";
		string row = panel + Game.g_season.SeasonID + "Longhe Dragons/ManagerContent/";
		Assert.Equal(new[] { "7", "2", "1", "70.00%" }, new[] { Text(row + "WinDetails"), Text(row + "DrawDetails"), Text(row + "LossDetails"), Text(row + "WinPercentDetails") });
		Assert.Equal("0%", Text(panel + "2017Longhe Dragons/ManagerContent/WinPercentDetails"));

		season.wins = 8;
		season.loses = 0;
		Tap("GameCanvas/managerScreen/Container/ManagerTabs/TrophiesTab");
		Tap("GameCanvas/managerScreen/Container/ManagerTabs/ProfileTab");
		Assert.Equal("80.00%", Text(row + "WinPercentDetails"));
		Assert.Equal(2, ActiveRows(panel.TrimEnd('/')));
	}

	// The Spotlight slot opens the shop on the bundles, "Go to shop" (not enough credits) on the
	// credit packs; each product shows what it holds at the server's price, the cash scaled to the
	// club's rating. Billing answers unpaid, so Buy grants nothing. The team of the month message
	// opens the eleven it names.
	[Fact]
	public void ShopListsTheProductsAndAnUnpaidBuyGrantsNothingAndTheTeamOfTheMonthOpens()
	{
		NewGame(70, 1);
		Tap(Overview + "OverviewContainer2/Slots/Slot1 (2)");
		Assert.Equal("Bundles", Program.Lookup(ShopScreen.TrimEnd('/')).transform.GetChild(0).name);
		string[] prices = { "CNY 68", "CNY 128", "CNY 328", "CNY 6", "CNY 30", "CNY 68", "CNY 128", "CNY 328", "CNY 648" };
		for (int i = 0; i < 9; i++)
			Assert.Equal(prices[i], Text(ShopScreen + (i < 3 ? "Bundles/" : "Credits/") + Shop.productCodes[i] + "/Price"));
		Assert.Equal(new[] { "2,500 upgrade credits", "25 Club Points", "£5.75M Cash Injection" }, new[] { "Credits", "ClubPoints", "Cash" }.Select(t => Text(ShopScreen + "Bundles/smc_bundle_2/" + t)));
		Assert.Equal("15,000 upgrade credits", Text(ShopScreen + "Credits/smc_credits_6/Credits"));

		var balance = Game.ManagedClub[0].Balance;
		int points = Game.ClubPoints;
		Tap(ShopScreen + "Bundles/smc_bundle_3/BuyBtn");
		Assert.Equal(new object[] { 0, points, balance }, new object[] { Game.SMCredits, Game.ClubPoints, Game.ManagedClub[0].Balance });
		OpenProfile(ClubPlayer.GetPlayers(2).First());
		Tap(Modals + "PlayerProfileModal(Clone)/BottomPanel/Container/Transfer/SignBtn");
		Tap(Modals + "PurchaseConfirmModal(Clone)/BottomPanel/ConfirmBtn");
		Tap(Modals + "ConfirmModal(Clone)/BottomPanel/ConfirmBtn");
		Assert.Equal("Credits", Program.Lookup(ShopScreen.TrimEnd('/')).transform.GetChild(0).name);

		List<int> players = ClubPlayer.GetPlayers(1).Take(11).ToList();
		BestTeamDictionary team = new BestTeamDictionary();
		foreach (string group in new[] { "gk", "def", "mid", "forward" })
			team.Add(group, new PlayerForBestTeamList());
		for (int i = 0; i < 11; i++)
			team[i == 0 ? "gk" : i < 5 ? "def" : i < 9 ? "mid" : "forward"].Add(new PlayerForBestTeam { playerID = players[i], clubID = 1, playerAvg = 7f });
		Messages.Add(904, team);
		Program.Command("call UI.ChangeScreen 4");
		Tap(Overview + "OverviewContainer3/Inbox/ScrollView/Content/Message " + (Game.ManagedClub[0].messages.Count - 1));
		Tap(Modals + "InboxMessageModal(Clone)/BottomPanel/InfoBtn");
		string pitch = Modals + "TeamoftheMonthModal(Clone)/BottomPanel/Pitch/Shirt";
		Assert.Equal(players.Select(p => Player.GetName(p, false)), Enumerable.Range(0, 11).Select(i => Text(pitch + i + "/PlayerShirt/Panel/Text")));
	}

	// A player's first game offers the tour. Continue walks its stages; at the end of a section it
	// hides until the next matchday's build-up, and a stage that waits for a screen moves on when
	// that screen opens.
	[Fact]
	public void TutorialStagesMoveOnThroughContinueAndTheScreensTheyWaitFor()
	{
		NewGame(70, 1, tour: true);
		Assert.Equal("Welcome to Longhe Dragons! Would you like a quick tour of the game?", Text(Tour + "MainBody"));
		Tap(Tour + "Buttons/Button1");
		Assert.Equal("This is your overview screen. It shows everything happening at your club.", Text(Tour + "MainBody"));
		for (int i = 0; i < 4; i++)
			Tap(Tour + "Continue");
		Assert.Equal(Tutorial.Stage.s1g, Tutorial.currentStage);
		Tap(Tour + "Continue");
		Assert.Null(Program.Lookup("OverlayCanvas/Tutorial"));

		Continue();
		Continue();
		Assert.Equal(1, Game.g_matchday_flowpos);
		Assert.Equal("Open the menu, choose Club, then Squad to see your players.", Text(Tour + "MainBody"));
		Tap(Tour + "Continue");
		Assert.Null(Program.Lookup("OverlayCanvas/Tutorial"));
		Tap("OverlayCanvas/SideBar/Menu/Panel/Club");
		Tap("OverlayCanvas/SideBar/ClubTabs/SquadTab");
		Assert.Equal(Tutorial.Stage.s2b, Tutorial.currentStage);
		Tap(Tour + "Continue");
		Assert.Equal("Now open Tactics from the Club menu.", Text(Tour + "MainBody"));
		Assert.Equal(14, Tutorial.screenIDForNextStage);

		// The rest of the build-up's section (a stage that waits for a formation moves on when one
		// is chosen), then the match; the next build-up goes on with the tour.
		Tap("OverlayCanvas/SideBar/Menu/Panel/Club");
		Tap("OverlayCanvas/SideBar/ClubTabs/TacticsTab");
		Tap(Tour + "Continue");
		Tap(Tour + "Continue");
		Tap("GameCanvas/tacticsScreen/FormationOptions/FormationContent/ScrollView/FormationPanel/Formation " + (Game.ManagedClub[0].FormationID == 2 ? 1 : 2));
		foreach (string tab in new[] { "ScheduleTab", "ClubTransfersTab", null, "FinanceTab", null, null })
		{
			if (tab == null)
				Tap(Tour + "Continue");
			else
			{
				Tap("OverlayCanvas/SideBar/Menu/Panel/Club");
				Tap("OverlayCanvas/SideBar/ClubTabs/" + tab);
			}
		}
		Assert.Equal(Tutorial.Stage.s3a, Tutorial.currentStage);
		Game.debugFast2DPitchEngine = true;
		Continue();
		Tap("OverlayCanvasMatch/MatchOverlay/EndContinueButton");
		for (int i = 0; i < 10 && Game.g_matchday_flowpos != 1; i++)
			Continue();
		Assert.Equal("Press Continue until match day.", Text(Tour + "MainBody"));
	}

	// The schedule lists the club's fixtures with the scores of those played. The overview's next
	// fixture opens its cup (the ties drawn) or its continental competition (the group's table in
	// order). The facilities overview shows the club points and each facility's levels, and opens it.
	[Fact]
	public void ScheduleCompetitionsAndFacilitiesShowTheGamesFigures()
	{
		NewGame(70, 1);
		Tap("OverlayCanvas/SideBar/Menu/Panel/Facilities");
		Tap("OverlayCanvas/SideBar/FacilitiesTabs/Overview");
		const string facilities = "GameCanvas/facilitiesOverviewScreen/Container/";
		Assert.Equal(Game.ClubPoints + " Club Points", Text(facilities + "ManagerHeading/ClubPoints"));
		foreach (Facilities.FacilitiesTypeId facility in new[] { Facilities.FacilitiesTypeId.Scout, Facilities.FacilitiesTypeId.Academy })
			Assert.Equal(Facilities.GetFacilityLevelsUpgraded((int)facility) + " / " + Facilities.GetFacilityTotalLevels((int)facility), Text(facilities + "Facilities/" + facility + "/Pointstotal"));
		Tap(facilities + "Facilities/Scout");
		Assert.Equal(20, UI.GetInstance().g_currentscreen);

		const string competition = Overview + "OverviewContainer/NextFixture/CompTypeTitle/CompType";
		ContinueUntilNext(3);
		Fixture tie = Game.GetNextFixture(1).fixture;
		Tap(competition);
		const string ties = "GameCanvas/nationalCompScreen/Ties/ScrollView/Content";
		Assert.Equal(Game.g_season.GetCup(Game.ManagedClub[0].AssociationID, tie.competitionid).Turn[0].Fixture.Count, ActiveRows(ties));
		Assert.Equal(Club.GetName(tie.clubid[1]), Text(ties + "/Tie 0 " + tie.clubid[0] + "/AwayClub"));

		ContinueUntilNext(4);
		Tap(competition);
		List<ClubScheduleInfo> schedule = Club.GetSchedule(1);
		ClubScheduleInfo played = schedule.First(info => info.CompetitionType == 4);
		InterCupGroup group = Game.g_continentalCompetitions[played.CompetitionID].groups[0];
		for (int pos = 0; pos < group.clubix.Count; pos++)
			Assert.Equal((pos + 1).ToString(), Text("GameCanvas/continentalCompScreen/Groups/ScrollView/Content/Group A/Rows/Club " + group.clubid[group.clubix[pos]] + "/position"));
		string ours = "GameCanvas/continentalCompScreen/Groups/ScrollView/Content/Group A/Rows/Club 1/";
		int[] goals = played.HomeClubID == 1 ? new[] { played.HomeScore, played.AwayScore } : new[] { played.AwayScore, played.HomeScore };
		Assert.Equal(new[] { "1", goals[0].ToString(), goals[1].ToString() }, new[] { Text(ours + "games-played"), Text(ours + "goals-for"), Text(ours + "goals-against") });

		Tap("OverlayCanvas/SideBar/Menu/Panel/Club");
		Tap("OverlayCanvas/SideBar/ClubTabs/ScheduleTab");
		const string rows = "GameCanvas/scheduleScreen/ScrollView/Content";
		Assert.Equal(schedule.Count, ActiveRows(rows));
		int cup = schedule.FindIndex(info => info.CompetitionType == 3);
		Assert.Equal(new[] { schedule[cup].Date.ToString("dd/MM/yyyy"), "China Cup", Club.GetName(tie.clubid[0] == 1 ? tie.clubid[1] : tie.clubid[0]), tie.clubid[0] == 1 ? "H" : "A", tie.score[0] + " - " + tie.score[1] },
			new[] { "Date", "Competition", "Opponent", "HomeAway", "Score" }.Select(column => Text(rows + "/Fixture " + cup + "/" + column)));
		Assert.Equal("", Text(rows + "/Fixture " + (schedule.Count - 1) + "/Score"));
	}

	// Continue until the club's next fixture is of that competition type; the club's matches on the
	// way are quick-played, as the tour has one skipped.
	static void ContinueUntilNext(int competitionType)
	{
		for (int i = 0; i < 100 && Game.GetNextFixture(1).fixture.competitiontype != competitionType; i++)
		{
			Game.tutorial.setSkipMatch(true);
			Continue();
		}
		Assert.Equal(Helpers.getCompetitionName(competitionType, Game.GetNextFixture(1).fixture.competitionid), Text(Overview + "OverviewContainer/NextFixture/CompTypeTitle/CompType"));
	}

	static int ActiveRows(string path)
	{
		int rows = 0;
		foreach (Transform child in Program.Lookup(path).transform)
			if (child.gameObject.activeSelf)
				rows++;
		return rows;
	}

	// Declining the tour turns it off for good: a later new game starts without it.
	[Fact]
	public void DecliningTheTourKeepsItOffForLaterGames()
	{
		NewGame(70, 1, tour: true);
		Tap(Tour + "Buttons/Button2");
		Assert.Null(Program.Lookup("OverlayCanvas/Tutorial"));
		Restart();
		NewGame(70, 2, tour: true);
		Assert.Null(Program.Lookup("OverlayCanvas/Tutorial"));
	}
}
