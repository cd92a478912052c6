using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the fixtures as their kick-off comes round (Game.Continue calls Process at fixture hours).
/// Game.g_matchday_flowpos, named by Helpers.MATCHDAY_debug_getFlowPosName:
/// 0 (-1 before the first): fixtures are quick-played; when the managed club has one, time is
///   locked and Continue stops (it moves to 1 and shows the overview).
/// 1: the next Continue kicks off: the other fixtures are quick-played and the managed one is
///   played live in the "Match" scene (2), or quick when the tutorial skips it (12).
/// 12: the match is over; the next Continue unlocks time and ends the matchday (13, which
///   Continue turns back into 0 with the overview).
/// </summary>
public static class Matchday
{
	const int IN_MATCH = 2;
	const int POST_MATCH = 12;
	const int FINISHED = 13;

	public static bool Process()
	{
		Game game = Game.instance;
		switch (game.g_matchday_flowpos)
		{
			case 1:
				KickOff();
				return true;
			case IN_MATCH:
				return true;
			case POST_MATCH:
			case FINISHED:
				game.timeLocked = false;
				game.matchReportVisible = false;
				game.g_matchday_flowpos = FINISHED;
				return true;
		}
		game.g_matchday_flowpos = 0;
		List<Fixture> due = DueFixtures();
		Fixture managed = ManagedFixture(due);
		if (managed != null)
		{
			game.g_matchday_nextfix = managed;
			game.timeLocked = true;
			return true;
		}
		PlayFixtures(due);
		return false;
	}

	/// <summary>
	/// 11:00 each day: on the managed club's matchday its fixture becomes the next match (the squad
	/// and tactics screens pick for its competition) and Continue stops for the build-up.
	/// </summary>
	public static bool BuildUpProcess()
	{
		Fixture fixture = Game.ClubHasUnplayedMatchToday(Game.GetCurrentUserClubID());
		if (fixture == null)
		{
			return false;
		}
		Game.instance.g_matchday_nextfix = fixture;
		return true;
	}

	/// <summary>
	/// Back from the Match scene (Game.ResumeGameAfterMatch): the live fixture is settled as
	/// EngineQuick.PlayFixture and Process settle a quick one.
	/// </summary>
	public static void ProcessAfterMatchDay()
	{
		Game game = Game.instance;
		Fixture fixture = game.g_matchday_nextfix;
		AddFixtureClubMessages(fixture, fixture.Time);
		Game.PostFixture(fixture, fixture.Time);
		AfterFixtures(new List<Fixture> { fixture });
		game.g_matchday_flowpos = POST_MATCH;
	}

	/// <summary>
	/// The managed club's players injured or sent off in its fixture leave its line-up, each with
	/// the line-up message (Player.RemoveInvalidPlayersFromLineup).
	/// </summary>
	public static void AddFixtureClubMessages(Fixture fixture, DateTime fixturetime)
	{
		Game game = Game.instance;
		if (!game.ClubMessagesEnabled)
		{
			return;
		}
		List<int> players = Club.GetPlayers(game.ManagedClub[game.g_currUser].ClubID, fixturetime);
		foreach (Injury injury in fixture.injury)
		{
			if (players.Contains(injury.playerid))
			{
				Player.RemoveInvalidPlayersFromLineup(injury.playerid);
			}
		}
		foreach (GameEvent red in fixture.red)
		{
			if (players.Contains(red.playerid))
			{
				Player.RemoveInvalidPlayersFromLineup(red.playerid);
			}
		}
	}

	// Flowpos 1: the fixtures due kick off together. The managed one is played in the Match scene
	// once Continue has drawn its screen, or quick when the tutorial skips the match.
	static void KickOff()
	{
		Game game = Game.instance;
		Fixture managed = game.g_matchday_nextfix;
		List<Fixture> others = DueFixtures();
		others.Remove(managed);
		PlayFixtures(others);
		if (game.tutorial != null && game.tutorial.getSkipMatch())
		{
			game.tutorial.setSkipMatch(false);
			PlayFixtures(new List<Fixture> { managed });
			game.matchReportVisible = true;
			game.nextScreen = (int)Constants.Screens.MATCH_REPORT;
			game.g_matchday_flowpos = POST_MATCH;
			return;
		}
		Game.PreFixture(managed, managed.Time);
		game.g_matchday_saveseed = game.Random.GetRand(32767);
		game.g_matchday_flowpos = IN_MATCH;
		game.StartCoroutine(LoadMatchScene());
	}

	static IEnumerator LoadMatchScene()
	{
		yield return new WaitForSeconds(1f);
		SceneManager.LoadScene("Match");
	}

	// Unplayed fixtures whose kick-off time has come, oldest first.
	static List<Fixture> DueFixtures()
	{
		Game game = Game.instance;
		FixtureSetList schedule = game.g_season.Schedule.schedule;
		List<Fixture> due = new List<Fixture>();
		for (int i = 0; i < schedule.Count() && schedule[i].Date <= game.CurrentDate; i++)
		{
			foreach (Fixture fixture in schedule[i].Fixtures)
			{
				if (fixture.possession[0] == 0)
				{
					due.Add(fixture);
				}
			}
		}
		return due;
	}

	static Fixture ManagedFixture(List<Fixture> fixtures)
	{
		int clubID = Game.GetCurrentUserClubID();
		foreach (Fixture fixture in fixtures)
		{
			if (clubID != 0 && Fixture.IsFixtureForClub(fixture, clubID))
			{
				return fixture;
			}
		}
		return null;
	}

	static void PlayFixtures(List<Fixture> fixtures)
	{
		foreach (Fixture fixture in fixtures)
		{
			Game.PreFixture(fixture, fixture.Time);
			EngineQuick.PlayFixture(fixture, fixture.Time);
			Game.PostFixture(fixture, fixture.Time);
		}
		AfterFixtures(fixtures);
	}

	// The manager's season record at his club (ManagerScreen, the board's sacking check after eight
	// games and the confidences read it): every competitive game of the managed club, 3 points a win.
	// A win also earns the manager his points towards the next level.
	static void RecordManagerResult(Fixture fixture)
	{
		Game game = Game.instance;
		int clubID = Game.GetCurrentUserClubID();
		int side = fixture.clubid[0] == clubID ? 0 : fixture.clubid[1] == clubID ? 1 : -1;
		if (side == -1 || fixture.competitiontype == (int)Constants.CompetitionType.Friendly)
		{
			return;
		}
		Dictionary<string, SeasonHistory> seasons = game.ManagedProfile.CareerHistory[clubID].seasonHistory;
		SeasonHistory season;
		if (!seasons.TryGetValue(game.g_season.SeasonID, out season))
		{
			season = seasons[game.g_season.SeasonID] = new SeasonHistory();
		}
		season.gamesPlayed++;
		if (fixture.score[side] > fixture.score[1 - side])
		{
			season.wins++;
			season.gamePoints += 3;
			game.AddManagerPoints(Constants.CONST_MANAGER_REWARD_WIN_MATCH);
		}
		else if (fixture.score[side] < fixture.score[1 - side])
		{
			season.loses++;
		}
		else
		{
			season.draws++;
			season.gamePoints += 1;
		}
	}

	// League results redraw the tables; an association whose last league fixture is played ends
	// its season.
	static void AfterFixtures(List<Fixture> played)
	{
		List<int> associations = new List<int>();
		foreach (Fixture fixture in played)
		{
			RecordManagerResult(fixture);
			if (Fixture.IsLeague(fixture) && !associations.Contains(fixture.countryid))
			{
				associations.Add(fixture.countryid);
			}
		}
		if (associations.Count == 0)
		{
			return;
		}
		Helpers.calculateTableEntries();
		FixtureSetList schedule = Game.instance.g_season.Schedule.schedule;
		for (int i = 0; i < schedule.Count(); i++)
		{
			foreach (Fixture fixture in schedule[i].Fixtures)
			{
				if (Fixture.IsLeague(fixture) && fixture.possession[0] == 0)
				{
					associations.Remove(fixture.countryid);
				}
			}
		}
		foreach (int association in associations)
		{
			Season.ProcessEndOfSeason(association);
		}
	}
}
