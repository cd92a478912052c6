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
		int rows = 0;
		foreach (Transform child in Program.Lookup(panel.TrimEnd('/')).transform)
			if (child.gameObject.activeSelf)
				rows++;
		Assert.Equal(2, rows);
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
		Program.Command("call Player.SignPlayer " + ClubPlayer.GetPlayers(2).First() + " 2");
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
