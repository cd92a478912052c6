using System;
using System.Collections.Generic;

/// <summary>
/// A knockout cup of one association in Season.Cups, or the knockout stage of a continental
/// competition (ContinentalComp.cup). CompetitionID is the slot of the country's CupData: 0 and 1
/// the cups drawn round by round (Sundays and Thursdays, Game.Continue), 2 the shield (last
/// season's champion against the cup winner) and 3 the super cup (the winners of continental
/// competitions 0 and 1), both a single match. InCup holds the clubs still in; Turn[r] is round r
/// (CurrentRound the one being drawn or played). Ties are single matches; a draw goes to
/// penalties (Fixture.pen).
/// </summary>
[Serializable]
public class Cup
{
	public int AssocID;
	public int CompetitionID;
	public int NumRounds;
	public int CurrentRound;
	public bool DrawIsDue;
	public List<int> InCup = new List<int>();
	public List<Turn> Turn = new List<Turn>();

	/// <summary>
	/// type 0: a cup for every club of the association's leagues, its rounds dated evenly from four
	/// weeks into the season to a week before the association's last league game and drawn later.
	/// type 1: the single-match shield or super cup, drawn at once (team1: last season's champion);
	/// one that lacks two clubs is not held and leaves Season.Cups.
	/// </summary>
	public static void Init(Cup cup, int assocID, string seasonID, int type, int team1)
	{
		Season season = Game.instance.g_season;
		DateTime start = Association.GetSeasonStartDate(assocID, seasonID);
		cup.AssocID = assocID;
		cup.CurrentRound = 0;
		cup.InCup = new List<int>();
		cup.Turn = new List<Turn>();

		if (type == 0)
		{
			foreach (League league in season.Leagues)
			{
				if (league.AssocID == assocID)
				{
					for (int c = 0; c < league.NumClubs; c++)
					{
						cup.InCup.Add(league.ClubID[c]);
					}
				}
			}
			cup.NumRounds = 0;
			while ((1 << cup.NumRounds) < cup.InCup.Count)
			{
				cup.NumRounds++;
			}
			cup.DrawIsDue = cup.NumRounds > 0;

			DateTime first = start.AddDays(28);
			DateTime last = season.Schedule.GetLastMatchDateForCountry(assocID).AddDays(-7);
			if (last < first)
			{
				last = first;
			}
			for (int r = 0; r < cup.NumRounds; r++)
			{
				Turn turn = new Turn();
				double days = cup.NumRounds > 1 ? (last - first).TotalDays * r / (cup.NumRounds - 1) : 0;
				turn.Date = GetMatchDay(cup.CompetitionID, first.AddDays(days));
				cup.Turn.Add(turn);
			}
			return;
		}

		int team2 = -1;
		DateTime date;
		if (cup.CompetitionID == 3)
		{
			team1 = GetContinentalWinner(0);
			team2 = GetContinentalWinner(1);
			date = League.GetFirstTurnDate(start).AddDays(24).AddHours(20);
		}
		else
		{
			SeasonLog log = Season.GetSeasonLog(assocID, Season.GetPreviousSeasonID(seasonID));
			if (log != null && log.Leagues.Count > 0)
			{
				if (team1 <= 0)
				{
					team1 = log.Leagues[0].PromotedClubs[0];
				}
				// The cup winner, or the runner-up when the champion did the double.
				team2 = (log.CupWinners > 0 && log.CupWinners != team1) ? log.CupWinners : log.Leagues[0].PromotedClubs[1];
			}
			date = League.GetFirstTurnDate(start).AddDays(-4).AddHours(20);
		}

		if (team1 <= 0 || team2 <= 0 || team1 == team2)
		{
			season.Cups.Remove(cup);
			return;
		}
		cup.InCup.Add(team1);
		cup.InCup.Add(team2);
		cup.NumRounds = 1;
		cup.DrawIsDue = false;
		Turn final = new Turn();
		final.Date = date;
		final.Fixture.Add(NewFixture(cup, team1, team2, date));
		cup.Turn.Add(final);
		ScheduleFixture(final.Fixture[0]);
	}

	/// <summary>
	/// Draws the cup's current round: the clubs still in are shuffled and paired, as many ties as
	/// bring the field down to a power of two (the rest go through), played on the round's date or,
	/// when that is less than two days away, on the cup's next match day after that.
	/// </summary>
	public static void DrawNextRound(int assocID, Season season, Cup cup)
	{
		if (cup.CurrentRound >= cup.Turn.Count)
		{
			return;
		}
		int savedSeed = Game.instance.Random.GetSeed();
		Game.instance.Random.SetSeed((Game.instance.Seed + assocID + cup.CompetitionID + Game.instance.CurrentDate.GetEpochSeconds()) % 32768);

		cup.InCup.Shuffle();
		int ties = cup.InCup.Count - (1 << (cup.NumRounds - cup.CurrentRound - 1));
		if (ties <= 0)
		{
			ties = cup.InCup.Count / 2;
		}

		Turn turn = cup.Turn[cup.CurrentRound];
		DateTime earliest = Game.instance.CurrentDate.AddDays(2);
		if (turn.Date < earliest)
		{
			turn.Date = GetMatchDay(cup.CompetitionID, earliest);
		}
		turn.Fixture = new List<Fixture>();
		for (int i = 0; i < ties; i++)
		{
			Fixture fixture = NewFixture(cup, cup.InCup[2 * i], cup.InCup[2 * i + 1], turn.Date);
			turn.Fixture.Add(fixture);
			ScheduleFixture(fixture);
		}
		cup.DrawIsDue = false;

		Game.instance.Random.SetSeed(savedSeed);
	}

	/// <summary>
	/// Puts the loser of a played cup tie out. The final crowns the winner (trophy cabinet, and the
	/// prize when it is the user's club); once every tie of the current round is played, the next
	/// round is due to be drawn. Safe to run again for the same fixture.
	/// </summary>
	public static void PostFixture(Fixture fixture, DateTime fixturetime, bool replay)
	{
		Cup cup = Game.instance.g_season.GetCup(fixture.countryid, fixture.competitionid);
		if (cup == null)
		{
			return;
		}

		int winner = GetWinner(fixture);
		int loser = (winner == fixture.clubid[0]) ? fixture.clubid[1] : fixture.clubid[0];
		bool knockedOut = cup.InCup.Remove(loser);

		if (cup.InCup.Count == 1)
		{
			if (knockedOut && !replay)
			{
				CupData[] cupData;
				if (Game.instance.g_CupData.TryGetValue(CountryData.GetCode(cup.AssocID), out cupData)
					&& cup.CompetitionID < cupData.Length && cupData[cup.CompetitionID] != null)
				{
					Trophy.AddToTrophyWinList(winner, fixturetime.Year, cupData[cup.CompetitionID].Name, cup.CompetitionID);
				}
				if (winner == Game.GetCurrentUserClubID())
				{
					Economy.AwardPrizeMoney4Cup((short)winner, fixturetime);
				}
			}
			return;
		}

		if (cup.CurrentRound < cup.Turn.Count && IndexOfTie(cup.Turn[cup.CurrentRound], fixture) != -1 && IsPlayed(cup.Turn[cup.CurrentRound]))
		{
			cup.CurrentRound++;
			cup.DrawIsDue = cup.CurrentRound < cup.Turn.Count;
		}
	}

	/// <summary>
	/// A loaded game holds separate copies of the fixtures in the schedule and in the cups; this
	/// puts the cups' own unplayed fixtures back into the schedule in place of any copy.
	/// </summary>
	public static void RefreshScheduleAfterGameLoad()
	{
		foreach (Cup cup in Game.instance.g_season.Cups)
		{
			if (cup != null)
			{
				RelinkUnplayedFixtures(cup.Turn);
			}
		}
	}

	public static void RelinkUnplayedFixtures(List<Turn> turns)
	{
		Schedule schedule = Game.instance.g_season.Schedule;
		foreach (Turn turn in turns)
		{
			foreach (Fixture fixture in turn.Fixture)
			{
				if (fixture.possession[0] != 0)
				{
					continue;
				}
				FixtureSet set = Season.FindFixturesForDate(schedule.schedule, fixture.Time);
				if (set != null)
				{
					set.Fixtures.RemoveAll(f => f.competitiontype == fixture.competitiontype && f.competitionid == fixture.competitionid
						&& f.clubid[0] == fixture.clubid[0] && f.clubid[1] == fixture.clubid[1]);
				}
				schedule.AddFixture(fixture, fixture.Time);
			}
		}
	}

	/// <summary>
	/// The side with more goals, else more penalties; the home side when those are level too.
	/// </summary>
	public static int GetWinner(Fixture fixture)
	{
		if (fixture.score[0] != fixture.score[1])
		{
			return fixture.score[0] > fixture.score[1] ? fixture.clubid[0] : fixture.clubid[1];
		}
		return fixture.pen[1] > fixture.pen[0] ? fixture.clubid[1] : fixture.clubid[0];
	}

	/// <summary>
	/// Adds the fixture to the season's schedule, a day later when either club already plays that
	/// day, and moves the clubs' league games out of the way (Season.CheckForConflictFixtures).
	/// </summary>
	public static void ScheduleFixture(Fixture fixture)
	{
		if (Game.ClubHasUnplayedMatchOnDate(fixture.clubid[0], fixture.Time) != null
			|| Game.ClubHasUnplayedMatchOnDate(fixture.clubid[1], fixture.Time) != null)
		{
			fixture.Time = fixture.Time.AddDays(1);
		}
		Game.instance.g_season.Schedule.AddFixture(fixture, fixture.Time);
		Season.CheckForConflictFixtures(fixture.clubid[0], fixture.clubid[1], fixture.Time);
	}

	public static int IndexOfTie(Turn turn, Fixture fixture)
	{
		for (int i = 0; i < turn.Fixture.Count; i++)
		{
			if (turn.Fixture[i].clubid[0] == fixture.clubid[0] && turn.Fixture[i].clubid[1] == fixture.clubid[1])
			{
				return i;
			}
		}
		return -1;
	}

	public static bool IsPlayed(Turn turn)
	{
		foreach (Fixture fixture in turn.Fixture)
		{
			if (fixture.possession[0] == 0)
			{
				return false;
			}
		}
		return true;
	}

	private static Fixture NewFixture(Cup cup, int home, int away, DateTime date)
	{
		Fixture fixture = new Fixture();
		fixture.clubid[0] = home;
		fixture.clubid[1] = away;
		fixture.competitiontype = 3;
		fixture.competitionid = cup.CompetitionID;
		fixture.countryid = cup.AssocID;
		fixture.stadiumid = Club.GetStadiumDataID(home);
		fixture.dateoffset = 0;
		fixture.Time = date;
		return fixture;
	}

	/// <summary>
	/// 20:00 on the first Wednesday (cup 0) or Tuesday (cup 1) on or after the date.
	/// </summary>
	private static DateTime GetMatchDay(int competitionID, DateTime date)
	{
		DayOfWeek day = competitionID == 1 ? DayOfWeek.Tuesday : DayOfWeek.Wednesday;
		date = Helpers.TruncateDate(date);
		while (date.DayOfWeek != day)
		{
			date = date.AddDays(1);
		}
		return date.AddHours(20);
	}

	private static int GetContinentalWinner(int competitionID)
	{
		ContinentalComp comp;
		if (Game.instance.g_continentalCompetitions.TryGetValue(competitionID, out comp) && comp.cup.InCup.Count == 1)
		{
			return comp.cup.InCup[0];
		}
		return -1;
	}
}
