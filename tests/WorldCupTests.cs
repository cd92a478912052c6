/*
 * Drives an InternationalComp through its group stage and two knockout draws without the match
 * engine: Play writes fixed scores into the fixtures, and the tables and draws are checked against
 * numbers traced from those scores. The competition's groups and cup are shared state, so the
 * steps must run in order: InitCompetition, play the groups, UpdateGroupLeagueTables,
 * DrawCupFromGroups, play the last 16, set InCup, then DrawNextRound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.src;
using Xunit;

public class WorldCupTests : GameTest
{
	// Marks the fixture played: the club with the higher id wins 2-1.
	static void Play(Fixture fixture)
	{
		// With the higher id always winning, a group of clubs 0-3 has a fixed table: club 3 wins
		// all six games for 12 goals, and club 0 loses all six for 6 goals.
		bool homeWins = fixture.clubid[0] > fixture.clubid[1];
		fixture.score[0] = homeWins ? 2 : 1;
		fixture.score[1] = homeWins ? 1 : 2;
		fixture.possession[0] = 50;
		fixture.possession[1] = 50;
	}

	static int Winner(Fixture fixture)
	{
		// Play never leaves a level score, so the comparison settles every fixture; a draw would
		// be credited to the away club.
		return fixture.clubid[fixture.score[0] > fixture.score[1] ? 0 : 1];
	}

	[Fact]
	public void GroupsThenKnockoutDrawnFromWinnersAndRunnersUp()
	{
		InternationalComp comp = new InternationalComp();
		Assert.True(comp.InitCompetition());
		Assert.Equal(InternationalCompStatus.GroupStage, comp.Status);
		Assert.Equal(8, comp.groups.Count);
		for (int g = 0; g < 8; g++)
		{
			InterCupGroup group = comp.groups[g];
			Assert.Equal(new List<int> { 4 * g, 4 * g + 1, 4 * g + 2, 4 * g + 3 }, group.clubid);
			Assert.Equal(6, group.numturns);
			List<Fixture> fixtures = group.turn.SelectMany(t => t.Fixture).ToList();
			// Double round robin: every ordered pair of the group's clubs once.
			List<int> ids = group.clubid;
			// a*100+b gives each ordered pair a unique number while ids stay below 100 (here at
			// most 31), so 12 pairs per group.
			IEnumerable<int> pairs = from a in ids from b in ids where a != b select a * 100 + b;
			Assert.Equal(pairs.OrderBy(p => p), fixtures.Select(f => f.clubid[0] * 100 + f.clubid[1]).OrderBy(p => p));
			Assert.Equal(new DateTime(2018, 6, 1, 20, 0, 0), group.turn[0].Fixture[0].Time);
			Assert.Equal(new DateTime(2018, 6, 3, 20, 0, 0), group.turn[0].Fixture[1].Time);
			Assert.Equal(new DateTime(2018, 6, 8, 20, 0, 0), group.turn[1].Date);
			fixtures.ForEach(Play);
		}
		// 8 groups of 12 fixtures each makes 96.
		Assert.Equal(96, InternationalGame.Instance.Schedule.schedule.List.Sum(s => s.Fixtures.Count));

		comp.UpdateGroupLeagueTables();
		InterCupGroup first = comp.groups[0];
		Assert.Equal(new List<int> { 3, 2, 1, 0 }, first.clubix);
		Assert.Equal(new List<int> { 0, 2, 4, 6 }, first.gameswon);
		Assert.Equal(new List<int> { 6, 8, 10, 12 }, first.goalsfor);
		Assert.Equal(new List<int> { 6, 6, 6, 6 }, first.gamespld);
		Assert.Equal(string.Concat(Enumerable.Repeat(Translation.GetText("w"), 6)), first.form[3]);

		comp.DrawCupFromGroups();
		Assert.Equal(InternationalCompStatus.CupStage, comp.Status);
		Assert.Equal(6, first.gamespld[0]);
		List<int> winners = Enumerable.Range(0, 8).Select(g => 4 * g + 3).ToList();
		List<int> runnersUp = Enumerable.Range(0, 8).Select(g => 4 * g + 2).ToList();
		Assert.Equal(winners.Concat(runnersUp), comp.cup.InCup);
		Turn last16 = comp.cup.Turn[0];
		Assert.Equal(new DateTime(2019, 3, 12, 20, 0, 0), last16.Date);
		Assert.Equal(8, last16.NumFixtures);
		for (int k = 0; k < 8; k++)
		{
			// A runner-up at home to the winner of the neighbouring group (0-1, 2-3, ...).
			Assert.Equal(new[] { runnersUp[k], winners[k ^ 1] }, last16.Fixture[k].clubid);
			Play(last16.Fixture[k]);
		}
		List<int> through = last16.Fixture.Select(Winner).ToList();
		// Traced: k=0 puts runner-up 2 against winner 7, and 7 goes through; k=1 puts runner-up 6
		// against winner 3, and 6 goes through.
		Assert.Equal(new List<int> { 7, 6, 15, 14, 23, 22, 31, 30 }, through);
		// DrawNextRound draws from InCup, so it must hold only the clubs that went through.
		comp.cup.InCup = new List<int>(through);

		// The draw restores the game's random sequence.
		Game.Random.SetSeed(12345);
		comp.DrawNextRound(0);
		Assert.Equal(12345, Game.Random.GetSeed());
		Assert.Equal(1, comp.cup.CurrentRound);
		Turn quarters = comp.cup.Turn[1];
		Assert.Equal(new DateTime(2019, 4, 9, 20, 0, 0), quarters.Date);
		Assert.Equal(4, quarters.NumFixtures);
		List<int> drawn = quarters.Fixture.SelectMany(f => f.clubid).ToList();
		Assert.Equal(through.OrderBy(c => c), drawn.OrderBy(c => c));
		Assert.Equal(drawn, comp.cup.InCup);
		// 96 group fixtures plus 8 in the last 16 plus 4 quarter-finals.
		Assert.Equal(108, InternationalGame.Instance.Schedule.schedule.List.Sum(s => s.Fixtures.Count));

		// The draw is seeded with the turn id: the same clubs draw the same ties again.
		comp.cup.Turn.RemoveAt(1);
		// Removing the drawn turn and restoring InCup sets the cup back to how it was before the
		// draw; seed 999 then shows the redraw ignores the game's random sequence.
		comp.cup.InCup = new List<int>(through);
		Game.Random.SetSeed(999);
		comp.DrawNextRound(0);
		Assert.Equal(drawn, comp.cup.Turn[1].Fixture.SelectMany(f => f.clubid));
	}
}
