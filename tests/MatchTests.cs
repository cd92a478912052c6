using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests : GameTest
{
	const string EndContinue = "OverlayCanvasMatch/MatchOverlay/EndContinueButton";

	// Continue until the managed club's first match has been played live to full time.
	static SeController PlayFirstMatch()
	{
		NewGame(70, 1);
		Game.debugFast2DPitchEngine = true;
		for (int i = 0; i < 6 && Program.Lookup("PitchHolder") == null; i++)
			Continue();
		return Program.Lookup("PitchHolder").GetComponent<SeController>();
	}

	// The engine of the first fixture in the managed club's schedule, built in the Match scene as its pitch does.
	static cSoccerEngine Engine(int seed)
	{
		NewGame(70, 1);
		Fixture fixture = Game.g_season.Schedule.schedule.List.SelectMany(set => set.Fixtures).First(f => Fixture.IsFixtureForClub(f, 1));
		Game.PreFixture(fixture, fixture.Time);
		Game.LoadFixtureToSE(fixture, fixture.Time, seed);
		UnityEngine.SceneManagement.SceneManager.LoadScene("Match");
		cSoccerEngine engine = new cSoccerEngine(new GameObject("Pitch").AddComponent<SeController>(), seed);
		engine.match.enableMinorityReport(false);
		return engine;
	}

	static float Play(cSoccerEngine engine, float from, float to)
	{
		float t = from;
		while (t < to && engine.match.finished != 1)
		{
			if (engine.match.engineState == 212)
				engine.match.halfTimeRun = true;
			t = engine.match.update(t + 5, true);
		}
		return t;
	}

	[Fact]
	public void ContinuePlaysTheManagedFixtureLiveAndKeepsTheEnginesResult()
	{
		SeController controller = PlayFirstMatch();
		Fixture fixture = Game.g_matchday_nextfix;
		cMatchStats stats = controller.soccerEngine.matchStats;
		Assert.Equal(1, controller.soccerEngine.match.finished);
		Assert.NotNull(Program.Lookup(EndContinue));
		Assert.Equal(new[] { stats.teams["home"].score, stats.teams["away"].score }, fixture.score);
		Assert.Equal(fixture.score.Sum(), fixture.goal.Count);
		SeFixtureInfo.SeFixtureInfoTeamData[] sides = { Game.g_fixInfo.fixtureInfo.home, Game.g_fixInfo.fixtureInfo.away };
		string[] scorers = new[] { "home", "away" }.SelectMany((side, i) => stats.teams[side].scorerInfo.SelectMany(s => s.Value.Select(goal => sides[i].players[s.Key].id + "@" + (int)Mathf.Ceil(goal.time / 60f)))).OrderBy(s => s).ToArray();
		Assert.Equal(scorers, fixture.goal.Select(g => g.playerid + "@" + g.time).OrderBy(s => s).ToArray());
		float possession = stats.teams["home"].poss / (stats.teams["home"].poss + stats.teams["away"].poss);
		Assert.Equal(Math.Round(possession * 100), fixture.possession[0]);
		Assert.Equal(100, fixture.possession.Sum());
		// The other fixtures of that hour were quick-played.
		Assert.All(Game.g_season.Schedule.schedule.List.SelectMany(set => set.Fixtures).Where(f => f.Time == fixture.Time), f => Assert.NotEqual(0, f.possession[0]));

		Tap(EndContinue);
		Assert.Equal("SP_Generated_Scene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal(fixture.score[0] + " - " + fixture.score[1], Text("GameCanvas/matchReportScreen/Header/Score"));
		Continue();
		Assert.Equal(0, Game.g_matchday_flowpos);
		Assert.False(Game.timeLocked);
	}

	[Fact]
	public void AKeeperSentOffIsReplacedInGoalByAnOutfieldPlayer()
	{
		cSoccerEngine engine = Engine(7);
		float t = Play(engine, 0, 600);
		while (engine.match.teamInPlay != "away" || engine.match.nextTeamInPlay != "away")
			t = engine.match.update(t + 1, true);
		cSquad squad = engine.match.squads["home"];
		int keeper = Array.IndexOf(squad.currentLineUp, 1);
		// As the card state does, while the away side has the ball; the states played ahead are redone.
		squad.sendOff(keeper, engine.match.time);
		engine.match.rollback = true;
		engine.match.update(t, true);
		Play(engine, t, t + 900);
		int inGoal = Array.IndexOf(squad.currentLineUp, 1);
		Assert.NotEqual(keeper, inGoal);
		Assert.True(squad.isAvailable(inGoal));
		Assert.Equal(inGoal, engine.match.teams["home"].teamPos[1].playerNum);
	}

	[Fact]
	public void ATacticsRequestThatChangesNothingIsDroppedAtTheNextStoppage()
	{
		cSoccerEngine engine = Engine(3);
		float t = Play(engine, 0, 600);
		engine.match.setTeamTactics(engine.match.getTeamTactics("home"), "home");
		// Played on to the stoppage that drops it (a later injury may ask for a change of its own).
		cSquad squad = engine.match.squads["home"];
		for (float asked = t; squad.hasPendingInstructions() && t < asked + 600; )
			t = Play(engine, t, t + 5);
		Assert.False(squad.hasPendingInstructions());
		Assert.Equal(0, squad.subsMade);
	}

	[Fact]
	public void AShotFromTheGoalLineIsPlayed()
	{
		cSoccerEngine engine = Engine(11);
		cTeam team = engine.match.teams["home"];
		cPlayer striker = team.teamPos[10];
		engine.match.ball.player = null;
		engine.match.ball.move(new v3d(51.4f * team.goalDirection, 0, 0));
		cPlayResult result = striker.shoot(new System.Collections.Generic.Dictionary<string, object>());
		Assert.True(result.t > 0);
	}

	// The keeper's run to his spot is stretched to the others' arrival; standing there already, his
	// run is over at once and he stays there (a NaN there stopped the match for good).
	[Fact]
	public void AKeeperAlreadyOnHisSpotAtAWideFreeKickStaysThere()
	{
		cSoccerEngine engine = Engine(5);
		cTeam team = engine.match.teams["home"], other = team.getOtherTeam();
		cPlayer keeper = other.teamPos[1];
		v3d spot = new v3d((0.5f - 52f) * other.goalDirection, 0, 0);
		keeper.run = new cRun(spot, new v3d(0, 0, 0));
		keeper.prepareNextState(0, 1);
		team.wideFreeKickPositioning(new v3d(30 * team.goalDirection, 25, 0));
		Assert.Equal(spot.vx, keeper.getPosition(1).vx, 3);
	}

	// A corner taken while the attackers are still on their way up (players far back, the taker
	// quick) finds nobody in the box: crossBall has no target, the corner is played short and the
	// match goes on to full time (the delivery's null target threw in every frame).
	[Fact]
	public void ACornerWithNobodyInTheBoxIsPlayedShort()
	{
		cSoccerEngine engine = Engine(5);
		cMatch match = engine.match;
		match.aheadTime = 0;
		float t = 0;
		while (match.engineState != 204)
		{
			// The first corner may come after half time (generation waits there for the player).
			Assert.NotEqual(1, match.finished);
			match.halfTimeRun |= match.engineState == 212;
			t = match.update(t + 0.5f, true);
			// From the whistle for the corner, the ball is the taker's, not the keeper's.
			if (match.engineState == 104)
				Assert.NotEqual(1, match.playerOnBall);
		}
		cTeam team = match.teams[match.teamInPlay];
		foreach (cPlayer p in team.players.Values)
			if (p.playerNum != match.playerOnBall)
				p.run = new cRun(new v3d(-20 * team.goalDirection, p.getPosition().vy, 0), new v3d(0, 0, 0));
		Play(engine, t, 9000);
		Assert.Equal(1, match.finished);
	}

	[Fact]
	public void PlayersStandingAtTheWhistleStayOnTheirSpot()
	{
		cSoccerEngine engine = Engine(5);
		cTeam team = engine.match.teams["home"];
		cPlayer still = team.teamPos[1];
		v3d spot = still.getPosition(0);
		still.run = new cRun(spot, new v3d(0, 0, 0));
		still.prepareNextState(0, 1);
		team.standstill(null, 10f);
		v3d after = still.getPosition(1);
		Assert.Equal(spot.vx, after.vx, 3);
		Assert.Equal(spot.vy, after.vy, 3);
	}

	// The computer side reads the score from its own side: a goal up away from home late on, it
	// holds back instead of chasing the game. Its change fills an instruction set that has no
	// player instructions yet, one slot up. Either side's urgency stays within 0..1.
	[Fact]
	public void TheComputerSideReadsTheScoreFromItsOwnSide()
	{
		cSoccerEngine engine = Engine(3);
		cMatch match = engine.match;
		match.time = 80 * 60;
		match.awayScore = match.matchStats.teams["away"].score = 1;
		match.squads["away"].currentInst.mentality = 3;
		match.squads["away"].currentInst.menbehindball = false;
		match.teams["away"].manageAITactics("away", 405);
		cInstructions asked = match.getTeamTactics("away", false).inst;
		Assert.True(asked.menbehindball);
		Assert.Equal(2, asked.mentality);
		cTactics blank = new cTactics(0, new cInstructions(), new int[19]);
		match.teams["away"].fillSETacticsFromTacticObject(blank, Game.g_tacticaction);
		Assert.Equal(Game.g_tacticaction.plyrinst, blank.inst.plyrinst.Skip(1));
		foreach (cTeam team in match.teams.Values)
			Assert.InRange(team.getUrgency(), 0f, 1f);
	}

	// A penalty whose ball holder has left the pitch before the ball reached the taker goes back to
	// fetching the ball.
	[Fact]
	public void APenaltyWhoseBallHolderHasLeftThePitchGoesBackToFetchingTheBall()
	{
		cSoccerEngine engine = Engine(5);
		cMatch match = engine.match;
		cTeam team = match.teams[match.teamInPlay];
		match.engineState = 112;
		match.engineStateInfo = new System.Collections.Generic.Dictionary<string, object> { { "type", "pen" }, { "takerNum", team.teamPos[10].playerNum } };
		match.playerOnBall = Enumerable.Range(1, 18).First(n => !team.players.ContainsKey(n));
		team.processPenalty();
		Assert.Equal(106, match.nextEngineState);
	}

	// The side without the ball, its line in its own half and the ball in front of it, sets its
	// offside trap 1.5 m up from its line. A player left out of a layout keeps his spot, also when he
	// came on in another's slot.
	[Fact]
	public void TheDefendingLineSetsItsTrapAndAPlayerLeftOutKeepsHisSpot()
	{
		cSoccerEngine engine = Engine(5);
		cMatch match = engine.match;
		cTeam defending = match.teams[engine.otherTeam(match.nextTeamInPlay)];
		foreach (cSquad side in match.squads.Values)
			side.currentInst.playoffside = true;
		// A line 21 m to 31 m back from the halfway line, the ball 10 m back from it.
		foreach (cPlayer p in defending.teamPos.Values)
		{
			p.run = new cRun(new v3d((-20 - p.teamPos) * defending.goalDirection, (p.teamPos - 6) * 2, 0), new v3d(0, 0, 0));
			p.prepareNextState(0, p.teamPos);
		}
		match.ball.player = null;
		match.ball.move(new v3d(-10 * defending.goalDirection, 0, 0));
		float line = -defending.findOffsideLine() + 1.5f;
		defending.offsideTrap();
		Assert.Equal(line, defending.offsideTrapLine);

		cSquad squad = match.squads["home"];
		cTeam team = match.teams["home"];
		squad.currentLineUp[5] = 12;
		squad.currentLineUp[12] = 5;
		team.prepareNextState(1);
		cPlayer sub = team.teamPos[5];
		Assert.Equal(12, sub.playerNum);
		v3d spot = sub.getPosition(0);
		team.formationToBallPos(match.ball.getPosition(0), "home", new cFormationOptions { playersToIgnore = new System.Collections.Generic.List<int> { 12 } });
		Assert.Equal(spot.vx, sub.getPosition(1).vx, 3);
		Assert.Equal(spot.vy, sub.getPosition(1).vy, 3);
	}
}
