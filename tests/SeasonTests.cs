using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// A season of the China world (association 42: leagues 70 and 71 of 8 clubs, two rounds; the
// China Cup; continental competition 3) played as the player does: Continue, and at a live
// match's full time the overlay's continue button.
public class SeasonTests : GameTest
{
	const string TopBarContinue = "OverlayCanvas/TopBar/ContinueBtn";

	[Fact]
	public void ContinuingThroughASeasonCrownsTheChampionSwapsTheDivisionsAndDrawsTheNextSeason()
	{
		NewGame(70, 1);
		Game.debugFast2DPitchEngine = true;
		for (int i = 0; i < 800 && Game.g_association[42].CurrentSeason == "2018"; i++)
			Advance();
		Assert.Equal("2019", Game.g_association[42].CurrentSeason);

		// Every league fixture of 2018 was played (the season as it ended, before the new one).
		Season old = Game.g_oldSeason;
		List<Fixture> leagueGames = old.Schedule.schedule.List.SelectMany(set => set.Fixtures).Where(f => f.competitiontype == 2).ToList();
		Assert.Equal(2 * 56, leagueGames.Count);
		Assert.All(leagueGames, f => Assert.NotEqual(0, f.possession[0]));
		League top = old.Leagues.Single(l => l.LeagueDataID == 70);
		League second = old.Leagues.Single(l => l.LeagueDataID == 71);
		Assert.All(top.GamesPld.Concat(second.GamesPld), played => Assert.Equal(14, played));

		// The manager's record of the season at his club counts each competitive game's result.
		List<Fixture> ours = old.Schedule.schedule.List.SelectMany(set => set.Fixtures).Where(f => Fixture.IsFixtureForClub(f, 1) && f.competitiontype != 5).ToList();
		int[] goalsFor = ours.Select(f => f.score[f.clubid[0] == 1 ? 0 : 1]).ToArray();
		int[] goalsAgainst = ours.Select(f => f.score[f.clubid[0] == 1 ? 1 : 0]).ToArray();
		SeasonHistory record = Game.ManagedProfile.CareerHistory[1].seasonHistory["2018"];
		Assert.Equal(ours.Count, record.gamesPlayed);
		Assert.Equal(goalsFor.Zip(goalsAgainst, (a, b) => a > b).Count(won => won), record.wins);
		Assert.Equal(goalsFor.Zip(goalsAgainst, (a, b) => a == b).Count(drawn => drawn), record.draws);
		Assert.Equal(3 * record.wins + record.draws, record.gamePoints);
		// Each win and each trophy earned the manager his points (those spent on levels included).
		int earned = Game.ManagerPoints + Constants.CONST_MANAGER_LEVEL_POINTS.Take(Game.ManagerLevel).Sum();
		int wins = Game.ManagedProfile.CareerHistory[1].seasonHistory.Values.Sum(s => s.wins);
		Assert.Equal(50 * wins + 100 * Game.g_trophies.Values.Sum(t => t.playerWonCount), earned);

		// The champion and the trophies of the league, the cup and the continental competition.
		int champion = top.ClubID[top.ClubIX[0]];
		Assert.Equal(champion, Game.g_LeagueData[70].Honours[2018]);
		SeasonLog log = Season.GetSeasonLog(42, "2018");
		Assert.Equal(champion, log.Leagues[0].PromotedClubs[0]);
		Assert.Equal(champion, Game.g_trophies["China Premier League"].winners.Last());
		Assert.Equal(2018, Game.g_trophies["China Premier League"].years.Last());
		Assert.Equal(log.CupWinners, Game.g_trophies["China Cup"].winners.Single());
		Assert.Equal(2018, Game.g_trophies[Game.g_continentalCompetitions[3].name].years.Single());

		// The bottom two of the top division and the top two of the second changed places.
		int[] relegated = { top.ClubID[top.ClubIX[6]], top.ClubID[top.ClubIX[7]] };
		int[] promoted = { second.ClubID[second.ClubIX[0]], second.ClubID[second.ClubIX[1]] };
		short[] newTop = Game.g_season.Leagues.Single(l => l.LeagueDataID == 70).ClubID;
		short[] newSecond = Game.g_season.Leagues.Single(l => l.LeagueDataID == 71).ClubID;
		Assert.All(promoted, c => Assert.Contains((short)c, newTop));
		Assert.All(relegated, c => Assert.Contains((short)c, newSecond));
		Assert.Equal(8, newTop.Except(newSecond).Count());

		// Next season's league fixtures are in the schedule, unplayed, between the new divisions' clubs.
		List<Fixture> next = Game.g_season.Schedule.schedule.List.SelectMany(set => set.Fixtures).Where(f => f.competitiontype == 2).ToList();
		Assert.Equal(2 * 56, next.Count);
		Assert.All(next, f => Assert.True(f.Time.Year == 2019 && f.possession[0] == 0));
		Assert.All(next.Where(f => f.competitionid == 70), f => Assert.Contains((short)f.clubid[0], newTop));

		// The players who reached their retirement age at the new season's start retired, each
		// respawned as a new player.
		List<int> retired = Game.g_PlayerData.Keys.Where(PlayerData.GetRetired).ToList();
		Assert.NotEmpty(retired);
		Assert.All(retired, p => Assert.True(PlayerData.HasRespawnedAnotherPlayer(p)));

		// The team of the month reaches the inbox once a month at most, the team of the year once.
		List<Message> awards = Game.ManagedClub[0].messages.Where(m => m.Type == 904 || m.Type == 1004).ToList();
		Assert.All(awards.GroupBy(m => m.Type + " " + m.Date.ToString("yyyy-MM")), sent => Assert.Single(sent));
		Assert.Single(awards, m => m.Type == 1004);
	}

	[Fact]
	public void ACupTieLevelAtFullTimeIsDecidedOnPenaltiesAndTheWinnerIsDrawnInTheNextRound()
	{
		// A second-division club: no continental games to play before the first round.
		NewGame(71, 9);
		Game.debugFast2DPitchEngine = true;
		Cup cup = Game.g_season.Cups.Single(c => c.AssocID == 42 && c.CompetitionID == 0);
		for (int i = 0; i < 200 && cup.Turn[0].Fixture.Count == 0; i++)
			Advance();
		// The morning of the first round: every club plays in it, and Continue stops at 11:00 on the
		// managed club's match day.
		for (int i = 0; i < 50 && Game.CurrentDate.Date < cup.Turn[0].Date.Date; i++)
			Advance();
		Fixture tie = cup.Turn[0].Fixture.First(f => !Fixture.IsFixtureForClub(f, 9) && f.possession[0] == 0);

		// Played as Matchday plays a quick tie, on a random stream that leaves it level.
		Game.PreFixture(tie, tie.Time);
		int seed = Enumerable.Range(0, 2000).First(s => IsLevel(tie, s));
		Game.Random.SetSeed(seed);
		EngineQuick.PlayFixture(tie, tie.Time);
		Game.PostFixture(tie, tie.Time);

		Assert.Equal(tie.score[0], tie.score[1]);
		Assert.NotEqual(tie.pen[0], tie.pen[1]);
		int winner = tie.clubid[tie.pen[0] > tie.pen[1] ? 0 : 1];
		int loser = tie.clubid[tie.pen[0] > tie.pen[1] ? 1 : 0];
		Assert.Contains(winner, cup.InCup);
		Assert.DoesNotContain(loser, cup.InCup);

		for (int i = 0; i < 200 && cup.Turn[1].Fixture.Count == 0; i++)
			Advance();
		Assert.Equal(8, cup.InCup.Count);
		Assert.Contains(cup.Turn[1].Fixture, f => Fixture.IsFixtureForClub(f, winner));
		Assert.DoesNotContain(cup.Turn[1].Fixture, f => Fixture.IsFixtureForClub(f, loser));
	}

	// Whether the quick engine, on the random stream of that seed, ends the tie level (played on a
	// copy; the teams PreFixture loaded stay as they are).
	static bool IsLevel(Fixture tie, int seed)
	{
		Fixture copy = Helpers.DeepCopy(tie);
		Game.Random.SetSeed(seed);
		EngineQuick.PlayFixture(copy, copy.Time);
		return copy.score[0] == copy.score[1];
	}

	// One press of Continue; when it kicks off the managed club's match, the match plays in the
	// Match scene to full time and the overlay's continue button takes the game back.
	static void Advance()
	{
		if (Program.Lookup(TopBarContinue) != null)
			Continue();
		SeController pitch = null;
		for (int i = 0; i < 300 && Game.g_matchday_flowpos == 2 && (pitch = Pitch()) == null; i++)
			EngineLoop.RunFrame();
		if (pitch == null)
			return;
		for (int i = 0; i < 3000 && (pitch.soccerEngine == null || pitch.soccerEngine.match.finished != 1); i++)
			EngineLoop.RunFrame();
		Tap("OverlayCanvasMatch/MatchOverlay/EndContinueButton");
		for (int i = 0; i < 300 && Program.Lookup(TopBarContinue) == null; i++)
			EngineLoop.RunFrame();
		Assert.NotNull(Program.Lookup(TopBarContinue));
	}

	static SeController Pitch()
	{
		GameObject holder = Program.Lookup("PitchHolder");
		return holder == null ? null : holder.GetComponent<SeController>();
	}
}
