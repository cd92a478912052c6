using System;
using System.Collections.Generic;

/// <summary>
/// One division's table in the current season. ClubID and the per-club arrays (GamesPld ... Form)
/// are indexed alike; ClubIX lists those indexes in table order, so the club in position p is
/// ClubID[ClubIX[p]]. Helpers.calculateTableEntries fills the stats from the played fixtures and
/// Helpers.SortLeagueTables orders ClubIX. Season.Leagues keeps each association's leagues together
/// in division order.
/// </summary>
[Serializable]
public class League
{
	/// <summary>
	/// A club's sort key for the table; ClubIX is the club's index into ClubID. Sorted by
	/// CustomSort.ClubSortByValue, highest first.
	/// </summary>
	[Serializable]
	public class ClubValue
	{
		public int ClubIX;
		public int Value;
	}

	public short Round;
	public short NumClubs;
	public short[] ClubID = new short[0];
	public short[] ClubIX = new short[0];
	public short[] GamesPld = new short[0];
	public short[] GamesWon = new short[0];
	public short[] GamesDrawn = new short[0];
	public short[] GoalsFor = new short[0];
	public short[] GoalsAgainst = new short[0];
	public string[] Form = new string[0];
	public short AssocID;
	public short LeagueDataID;
	public short Division;

	/// <summary>
	/// Starts the league's season in Game.g_season: a new league takes its clubs from the static
	/// data, as does every league when useInitialClubIDs is set; otherwise it keeps its clubs, with
	/// the promotions and relegations that Season.ProcessSeasonLog wrote in. The table is cleared and
	/// the round-robin (LeagueData.NumRounds meetings of every pair) is put in the schedule, in a
	/// club order shuffled by the caller's seeded random stream.
	/// </summary>
	public static void Init(int leagueDataIndex, DateTime startDate, bool useInitialClubIDs, string seasonID)
	{
		LeagueData data = Game.instance.g_LeagueData[leagueDataIndex];
		Season season = Game.instance.g_season;

		League league = null;
		foreach (League candidate in season.Leagues)
		{
			if (candidate.LeagueDataID == leagueDataIndex)
			{
				league = candidate;
			}
		}
		if (league == null)
		{
			// A new league goes into its association's block by division, or at the end.
			int insertAt = season.Leagues.Count;
			for (int i = 0; i < season.Leagues.Count; i++)
			{
				if (season.Leagues[i].AssocID != data.AssociationID)
				{
					continue;
				}
				if (season.Leagues[i].Division > data.Division)
				{
					insertAt = i;
					break;
				}
				insertAt = i + 1;
			}
			league = new League();
			useInitialClubIDs = true;
			season.Leagues.Insert(insertAt, league);
		}

		league.AssocID = data.AssociationID;
		league.LeagueDataID = (short)leagueDataIndex;
		league.Division = data.Division;
		if (useInitialClubIDs)
		{
			int numTeams = (data.NumTeams > 0 && data.NumTeams <= data.ClubIDs.Count) ? data.NumTeams : data.ClubIDs.Count;
			league.ClubID = data.ClubIDs.GetRange(0, numTeams).ToArray();
		}

		int numClubs = league.ClubID.Length;
		league.NumClubs = (short)numClubs;
		league.Round = 0;
		league.ClubIX = new short[numClubs];
		league.ClearTable();
		for (int c = 0; c < numClubs; c++)
		{
			league.ClubIX[c] = (short)c;
		}

		int[][][] fixtures = Fixture.GetFixtureArray(numClubs, data.NumRounds);
		List<int> order = Helpers.CreateRangedList(numClubs);
		order.Shuffle();
		DateTime[] dates = GetTurnDates(data, startDate, fixtures.Length);
		int kickOffHour = Season.AddHoursToConflictFixtures(CountryData.GetCode(data.AssociationID), 0);

		for (int turn = 0; turn < fixtures.Length; turn++)
		{
			for (int game = 0; game < fixtures[turn].Length; game++)
			{
				Fixture fixture = new Fixture();
				fixture.clubid[0] = league.ClubID[order[fixtures[turn][game][0]]];
				fixture.clubid[1] = league.ClubID[order[fixtures[turn][game][1]]];
				fixture.competitiontype = 2;
				fixture.competitionid = leagueDataIndex;
				fixture.countryid = data.AssociationID;
				fixture.stadiumid = Club.GetStadiumDataID(fixture.clubid[0]);
				fixture.dateoffset = 0;
				fixture.Time = dates[turn].AddHours(kickOffHour);
				season.Schedule.AddFixture(fixture, fixture.Time);
			}
		}
	}

	/// <summary>
	/// Saturday of the first league turn: the first Saturday at least three weeks after the season
	/// start, once the three weekly pre-season friendlies (Season.Init) are played.
	/// </summary>
	public static DateTime GetFirstTurnDate(DateTime startDate)
	{
		DateTime date = Helpers.TruncateDate(startDate).AddDays(21);
		while (date.DayOfWeek != DayOfWeek.Saturday)
		{
			date = date.AddDays(1);
		}
		return date;
	}

	/// <summary>
	/// One date per turn, weekly from the first turn date, skipping SeasonOneBreakLength weeks from
	/// turn SeasonOneBreak on (0 = no break). When weekly turns would run past the last day of the
	/// SeasonOneEnd month, the turns are spread evenly over the time left, at least 3 days apart.
	/// </summary>
	private static DateTime[] GetTurnDates(LeagueData data, DateTime startDate, int numTurns)
	{
		DateTime first = GetFirstTurnDate(startDate);
		DateTime end = new DateTime(startDate.Year, startDate.Month, 1).AddMonths(1);
		for (int m = 0; m < 12 && end.Month != data.SeasonOneEnd; m++)
		{
			end = end.AddMonths(1);
		}
		end = end.AddMonths(1).AddDays(-1);

		int breakDays = data.SeasonOneBreak > 0 ? data.SeasonOneBreakLength * 7 : 0;
		int step = 7;
		if (numTurns > 1 && first.AddDays(step * (numTurns - 1) + breakDays) > end)
		{
			step = Math.Max(3, ((end - first).Days - breakDays) / (numTurns - 1));
		}

		DateTime[] dates = new DateTime[numTurns];
		DateTime date = first;
		for (int t = 0; t < numTurns; t++)
		{
			if (breakDays > 0 && t == data.SeasonOneBreak)
			{
				date = date.AddDays(breakDays);
			}
			dates[t] = date;
			date = date.AddDays(step);
		}
		return dates;
	}

	/// <summary>
	/// Empties the table's statistics: a row per club, nothing played; the order (ClubIX) stays.
	/// </summary>
	public void ClearTable()
	{
		int numClubs = ClubID.Length;
		GamesPld = new short[numClubs];
		GamesWon = new short[numClubs];
		GamesDrawn = new short[numClubs];
		GoalsFor = new short[numClubs];
		GoalsAgainst = new short[numClubs];
		Form = new string[numClubs];
		for (int c = 0; c < numClubs; c++)
		{
			Form[c] = string.Empty;
		}
	}

	/// <summary>
	/// The club at the top of the league's current table, or -1 when the league is not in this
	/// season.
	/// </summary>
	public static int GetCurrentTopClub(int leagueDataId)
	{
		foreach (League league in Game.instance.g_season.Leagues)
		{
			if (league.LeagueDataID == leagueDataId && league.NumClubs > 0)
			{
				return league.ClubID[league.ClubIX[0]];
			}
		}
		return -1;
	}
}
