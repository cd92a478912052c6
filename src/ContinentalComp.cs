using System;
using System.Collections.Generic;
using Assets.src;

/// <summary>
/// A continental club competition (Game.g_continentalCompetitions, loaded from the data file's
/// sections 10-12). Each edition: a group stage (numgroups round-robin groups, home and away, one
/// matchday a fortnight from the first Tuesday of startmonth), then a knockout cup of the group
/// winners and runners-up over two legs (first legs at even indexes of cup.Turn, as
/// EngineQuick.IsContinentalSecondLeg reads them: aggregate, then away goals, then penalties) and a
/// single-match final at one of the cup-final stadiums. Game.Continue moves it on through Status.
/// </summary>
public class ContinentalComp
{
	public int competitionid;
	public string name;
	public int numclubs;
	public int numgroups;
	public string LogoFilename;
	// September; the loader gives competitions 2 and 3 their own month.
	public int startmonth = 9;
	public List<int> continents = new List<int>();
	public List<ContinentalCompAssocInfo> associations = new List<ContinentalCompAssocInfo>();
	public List<int> clubs = new List<int>();
	public List<int> stadiums = new List<int>();
	public List<InterCupGroup> groups = new List<InterCupGroup>();
	public Cup cup = new Cup();
	// Dict: int = playerid, int = games still banned for
	public Dictionary<int, int> matchban = new Dictionary<int, int>();
	public ContinentalCompStatus Status = ContinentalCompStatus.NotInitialised;
	public string SeasonID;
	public int CurrentCupTurnID = -1;

	public void LoadNamePack(string[] fields)
	{
		CupData names = new CupData();
		names.Name = name;
		names.LogoFilename = LogoFilename;
		names.LoadNamePack(fields);
		name = names.Name;
		LogoFilename = names.LogoFilename;
	}

	/// <summary>
	/// Starts a new edition: the unplayed games of the last one are dropped, the entrants of every
	/// association that has finished a season in this game are taken from its final table (see
	/// UpdateEntrants; the first edition keeps the data file's entrants), and the groups are drawn
	/// and scheduled. The draw repeats for the same game seed, competition and season.
	/// </summary>
	public static void InitCompetition(ContinentalComp comp, string seasonID)
	{
		int savedSeed = Game.instance.Random.GetSeed();
		Game.instance.Random.SetSeed((Game.instance.Seed + comp.competitionid + Season.GetStartYear(seasonID)) % 32768);

		foreach (FixtureSet set in Game.instance.g_season.Schedule.schedule.List)
		{
			set.Fixtures.RemoveAll(f => f.competitiontype == 4 && f.competitionid == comp.competitionid && f.possession[0] == 0);
		}
		if (comp.SeasonID != null)
		{
			UpdateEntrants(comp);
		}
		comp.SeasonID = seasonID;
		comp.matchban = new Dictionary<int, int>();
		comp.cup = new Cup();
		comp.cup.CompetitionID = comp.competitionid;
		comp.CurrentCupTurnID = -1;

		// Groups of equal size; entrants beyond numclubs, or that do not fill a group, stay out.
		int size = Math.Min(comp.clubs.Count, comp.numclubs) / comp.numgroups;
		comp.clubs.RemoveRange(size * comp.numgroups, comp.clubs.Count - size * comp.numgroups);
		comp.clubs.Shuffle();

		DateTime now = Game.instance.CurrentDate;
		DateTime start = Helpers.GetNthDayOfMonth(1, DayOfWeek.Tuesday, comp.startmonth, now.Year).AddHours(20);
		if (start < now.AddDays(7))
		{
			start = Helpers.GetNthDayOfMonth(1, DayOfWeek.Tuesday, comp.startmonth, now.Year + 1).AddHours(20);
		}

		comp.groups = new List<InterCupGroup>();
		for (int g = 0; g < comp.numgroups; g++)
		{
			InterCupGroup group = new InterCupGroup();
			group.groupNum = g;
			group.numclubs = size;
			group.clubix = Helpers.CreateRangedList(size);
			group.clubid = new List<int>();
			for (int c = g; c < comp.clubs.Count; c += comp.numgroups)
			{
				group.clubid.Add(comp.clubs[c]);
			}

			int[][][] fixtures = Fixture.GetFixtureArray(size, 2);
			group.numturns = fixtures.Length;
			group.turn = new List<Turn>();
			for (int t = 0; t < fixtures.Length; t++)
			{
				// Odd-numbered groups play the day after the even ones.
				Turn turn = new Turn();
				turn.Date = start.AddDays(14 * t + g % 2);
				for (int k = 0; k < fixtures[t].Length; k++)
				{
					turn.Fixture.Add(AddFixture(comp, group.clubid[fixtures[t][k][0]], group.clubid[fixtures[t][k][1]], turn.Date, -1));
				}
				group.turn.Add(turn);
			}
			comp.groups.Add(group);
		}
		UpdateGroupTables(comp);
		comp.Status = ContinentalCompStatus.GroupStage;

		Game.instance.Random.SetSeed(savedSeed);
	}

	/// <summary>
	/// The knockout stage: each group's runner-up meets the winner of the next group (the last
	/// runner-up the first group's winner), the runner-up at home first, in the second week of the
	/// month after the draw. With one group its top two meet in the final.
	/// </summary>
	public static void DrawCupFromGroups(int competitionid)
	{
		ContinentalComp comp = Game.instance.g_continentalCompetitions[competitionid];
		UpdateGroupTables(comp);

		List<int> winners = new List<int>();
		List<int> runnersup = new List<int>();
		foreach (InterCupGroup group in comp.groups)
		{
			winners.Add(group.clubid[group.clubix[0]]);
			runnersup.Add(group.clubid[group.clubix[1]]);
		}

		comp.cup = new Cup();
		comp.cup.CompetitionID = competitionid;
		comp.cup.InCup.AddRange(winners);
		comp.cup.InCup.AddRange(runnersup);
		while ((1 << comp.cup.NumRounds) < comp.cup.InCup.Count)
		{
			comp.cup.NumRounds++;
		}

		DateTime date = GetKnockoutDate(Game.instance.CurrentDate);
		if (comp.cup.InCup.Count == 2)
		{
			AddFinal(comp, date);
		}
		else
		{
			List<int> pairs = new List<int>();
			for (int g = 0; g < runnersup.Count; g++)
			{
				pairs.Add(runnersup[g]);
				pairs.Add(winners[(g + 1) % winners.Count]);
			}
			AddRound(comp, pairs, date);
		}
		comp.Status = ContinentalCompStatus.CupStage;
	}

	/// <summary>
	/// Draws the round after turn currentturnid (the last turn so far): the clubs still in are
	/// shuffled and paired (an odd one out goes through), in the month after that turn; with two
	/// left, the final eight days after it. Seeded by the turn and season, so the draw repeats.
	/// </summary>
	public static void DrawNextRound(int competitionid, string seasonID, int currentturnid)
	{
		ContinentalComp comp = Game.instance.g_continentalCompetitions[competitionid];
		int savedSeed = Game.instance.Random.GetSeed();
		Game.instance.Random.SetSeed((Game.instance.Seed + competitionid + currentturnid + Season.GetStartYear(seasonID)) % 32768);

		DateTime lastDate = comp.cup.Turn[currentturnid].Date;
		if (comp.cup.InCup.Count == 2)
		{
			AddFinal(comp, lastDate.AddDays(8));
		}
		else
		{
			comp.cup.InCup.Shuffle();
			AddRound(comp, comp.cup.InCup.GetRange(0, comp.cup.InCup.Count / 2 * 2), GetKnockoutDate(lastDate));
		}
		comp.cup.CurrentRound++;
		comp.Status = ContinentalCompStatus.CupStage;

		Game.instance.Random.SetSeed(savedSeed);
	}

	/// <summary>
	/// Group stage: the tables are brought up to date, and once every group game is played the
	/// stage is complete. Knockout: the loser of a decided tie goes out (the final crowns the
	/// winner: competition log, trophy cabinet, prize for the user's club); when a round's second
	/// legs are all played the next draw is due.
	/// </summary>
	public static void PostFixture(Fixture fixture, DateTime fixturetime)
	{
		ContinentalComp comp;
		if (!Game.instance.g_continentalCompetitions.TryGetValue(fixture.competitionid, out comp))
		{
			return;
		}

		if (comp.Status == ContinentalCompStatus.GroupStage)
		{
			UpdateGroupTables(comp);
			foreach (InterCupGroup group in comp.groups)
			{
				foreach (Turn turn in group.turn)
				{
					if (!Cup.IsPlayed(turn))
					{
						return;
					}
				}
			}
			comp.Status = ContinentalCompStatus.GroupStageComplete;
			return;
		}

		List<Turn> turns = comp.cup.Turn;
		int k = turns.Count - 1;
		while (k >= 0 && Cup.IndexOfTie(turns[k], fixture) == -1)
		{
			k--;
		}
		if (k < 0)
		{
			return;
		}

		if (k % 2 == 0)
		{
			// A first leg decides nothing; an even last turn is the final.
			if (k == turns.Count - 1)
			{
				int winner = Cup.GetWinner(fixture);
				if (comp.cup.InCup.Remove(winner == fixture.clubid[0] ? fixture.clubid[1] : fixture.clubid[0]))
				{
					if (comp.competitionid < Game.instance.g_continental_seasonlog.Count)
					{
						Game.instance.g_continental_seasonlog[comp.competitionid][comp.SeasonID] = winner;
					}
					Trophy.AddToTrophyWinList(winner, fixturetime.Year, comp.name, comp.competitionid);
					if (winner == Game.GetCurrentUserClubID())
					{
						Economy.AwardPrizeMoneyForContinentalCompetition((short)winner, comp.competitionid, fixturetime);
					}
				}
			}
			return;
		}

		Fixture firstLeg = null;
		foreach (Fixture leg in turns[k - 1].Fixture)
		{
			if (leg.clubid[0] == fixture.clubid[1])
			{
				firstLeg = leg;
			}
		}
		int home = fixture.score[0] + firstLeg.score[1];
		int away = fixture.score[1] + firstLeg.score[0];
		if (home == away)
		{
			// Away goals, then the penalties of the second leg.
			home = firstLeg.score[1];
			away = fixture.score[1];
		}
		if (home == away)
		{
			home = fixture.pen[0];
			away = fixture.pen[1];
		}
		comp.cup.InCup.Remove(away > home ? fixture.clubid[0] : fixture.clubid[1]);

		if (k == turns.Count - 1 && Cup.IsPlayed(turns[k]) && comp.cup.InCup.Count > 1)
		{
			comp.CurrentCupTurnID = k;
			comp.Status = ContinentalCompStatus.AwaitingCupDraw;
		}
	}

	/// <summary>
	/// Puts every competition's own unplayed group and cup fixtures back into a loaded schedule
	/// (see Cup.RefreshScheduleAfterGameLoad).
	/// </summary>
	public static void RefreshScheduleAfterGameLoad()
	{
		foreach (ContinentalComp comp in Game.instance.g_continentalCompetitions.Values)
		{
			foreach (InterCupGroup group in comp.groups)
			{
				Cup.RelinkUnplayedFixtures(group.turn);
			}
			Cup.RelinkUnplayedFixtures(comp.cup.Turn);
		}
	}

	/// <summary>
	/// For each association that has finished a season in this game, its entrants become the top
	/// minteams of its final table that no lower-numbered competition has taken; competition 1
	/// first takes the association's cup winner. They go to the front of the list, ahead of the
	/// other associations' entrants, which stay.
	/// </summary>
	private static void UpdateEntrants(ContinentalComp comp)
	{
		List<int> entrants = new List<int>();
		foreach (ContinentalCompAssocInfo assoc in comp.associations)
		{
			AssociationSeasonLogList logs;
			if (!Game.instance.g_association_seasonlog.TryGetValue(assoc.associd, out logs) || logs.Count() == 0)
			{
				continue;
			}
			SeasonLog log = logs[logs.Count() - 1];
			comp.clubs.RemoveAll(c => Club.GetAssociationID(c) == assoc.associd);

			List<int> candidates = new List<int>();
			if (comp.competitionid == 1)
			{
				candidates.Add(log.CupWinners);
			}
			candidates.AddRange(log.Leagues[0].PromotedClubs);
			int quota = assoc.minteams + (comp.competitionid == 1 ? 1 : 0);
			int taken = 0;
			foreach (int club in candidates)
			{
				if (taken < quota && club > 0 && !entrants.Contains(club) && !InEarlierCompetition(comp, club))
				{
					entrants.Add(club);
					taken++;
				}
			}
		}
		comp.clubs.InsertRange(0, entrants);
	}

	private static bool InEarlierCompetition(ContinentalComp comp, int club)
	{
		foreach (ContinentalComp other in Game.instance.g_continentalCompetitions.Values)
		{
			if (other.competitionid < comp.competitionid && other.clubs.Contains(club))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Rebuilds and sorts the group tables from the group fixtures (the World Cup's table rules).
	/// </summary>
	private static void UpdateGroupTables(ContinentalComp comp)
	{
		InternationalComp tables = new InternationalComp();
		tables.groups = comp.groups;
		tables.UpdateGroupLeagueTables();
	}

	/// <summary>
	/// 20:00 on the Tuesday before the second Wednesday of the month after the date.
	/// </summary>
	private static DateTime GetKnockoutDate(DateTime after)
	{
		DateTime month = after.AddMonths(1);
		return Helpers.GetNthDayOfMonth(2, DayOfWeek.Wednesday, month.Month, month.Year).AddHours(20).AddDays(-1);
	}

	/// <summary>
	/// Adds a two-legged round: the clubs pair up in list order, the first of each pair at home in
	/// the first leg, the second leg a week later.
	/// </summary>
	private static void AddRound(ContinentalComp comp, List<int> pairs, DateTime date)
	{
		Turn firstLegs = new Turn();
		Turn secondLegs = new Turn();
		firstLegs.Date = date;
		secondLegs.Date = date.AddDays(7);
		for (int i = 0; i + 1 < pairs.Count; i += 2)
		{
			firstLegs.Fixture.Add(AddFixture(comp, pairs[i], pairs[i + 1], firstLegs.Date, -1));
			secondLegs.Fixture.Add(AddFixture(comp, pairs[i + 1], pairs[i], secondLegs.Date, -1));
		}
		comp.cup.Turn.Add(firstLegs);
		comp.cup.Turn.Add(secondLegs);
		comp.CurrentCupTurnID = comp.cup.Turn.Count - 1;
	}

	private static void AddFinal(ContinentalComp comp, DateTime date)
	{
		int stadium = -1;
		if (comp.stadiums.Count > 0)
		{
			stadium = comp.stadiums[Game.instance.Random.GetRand() % comp.stadiums.Count];
		}
		Turn final = new Turn();
		final.Date = date;
		final.Fixture.Add(AddFixture(comp, comp.cup.InCup[0], comp.cup.InCup[1], date, stadium));
		comp.cup.Turn.Add(final);
		comp.CurrentCupTurnID = comp.cup.Turn.Count - 1;
	}

	/// <summary>
	/// A competition fixture at the home club's stadium unless one is given, entered in the season's
	/// schedule.
	/// </summary>
	private static Fixture AddFixture(ContinentalComp comp, int home, int away, DateTime date, int stadium)
	{
		Fixture fixture = new Fixture();
		fixture.clubid[0] = home;
		fixture.clubid[1] = away;
		fixture.competitiontype = 4;
		fixture.competitionid = comp.competitionid;
		fixture.countryid = Club.GetAssociationID(home);
		fixture.stadiumid = stadium != -1 ? stadium : Club.GetStadiumDataID(home);
		fixture.dateoffset = 0;
		fixture.Time = date;
		Cup.ScheduleFixture(fixture);
		return fixture;
	}
}
