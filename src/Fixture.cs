using System;
using System.Collections.Generic;

/// <summary>
/// One match in a schedule. Index 0 of the paired arrays is the home club, 1 the away club; the
/// tm1_/tm2_ arrays hold the 18 matchday slots (11 starters, 7 substitutes) of home and away. A
/// home possession of 0 marks the match as not played yet.
/// </summary>
[Serializable]
public class Fixture
{
	public DateTime Time;
	public int countryid;
	public int competitiontype;
	public int competitionid;
	public int stadiumid;
	public int attendance;
	public int dateoffset;
	public int manofmatch;
	public int[] clubid = new int[2];
	public int[] managerid = new int[2];
	public int[] score = new int[2];
	public int[] pen = new int[2];
	public int[] possession = new int[2];
	public int[] shotsongoal = new int[2];
	public int[] shotsontarget = new int[2];
	public int[] corners = new int[2];
	public Formation[] formation = new Formation[2];
	public List<Goal> goal = new List<Goal>();
	public List<Assist> assist = new List<Assist>();
	public List<GameEvent> yellow = new List<GameEvent>();
	public List<GameEvent> red = new List<GameEvent>();
	public List<Injury> injury = new List<Injury>();
	public List<Sub> sub = new List<Sub>();
	public int[] tm1_playerid = new int[18];
	public int[] tm1_timestarted = new int[18];
	public int[] tm1_timefinished = new int[18];
	public int[] tm1_performance = new int[18];
	public int[] tm2_playerid = new int[18];
	public int[] tm2_timestarted = new int[18];
	public int[] tm2_timefinished = new int[18];
	public int[] tm2_performance = new int[18];

	/// <summary>
	/// Round-robin table [turn][game][home, away] of team indexes 0..numteams-1: every pair meets
	/// numrounds times, home and away swapped in every other round. Circle method: in turn t team
	/// numteams-1 meets team t and the others pair around it. With an odd count a rest slot is
	/// added, so each turn one team sits out and a round has numteams turns instead of numteams-1.
	/// </summary>
	public static int[][][] GetFixtureArray(int numteams, int numrounds)
	{
		int n = numteams % 2 == 0 ? numteams : numteams + 1;
		int m = n - 1;
		int[][][] table = new int[Math.Max(m, 0) * numrounds][][];
		for (int r = 0; r < numrounds; r++)
		{
			for (int t = 0; t < m; t++)
			{
				List<int[]> games = new List<int[]>();
				for (int i = 0; i < n / 2; i++)
				{
					int a = i == 0 ? t : (t + i) % m;
					int b = i == 0 ? m : (t - i + m) % m;
					if (a >= numteams || b >= numteams)
					{
						continue;
					}
					bool swap = (i == 0 ? t % 2 == 1 : i % 2 == 0) != (r % 2 == 1);
					games.Add(swap ? new int[] { b, a } : new int[] { a, b });
				}
				table[r * m + t] = games.ToArray();
			}
		}
		return table;
	}

	public static bool IsLeague(Fixture fixture)
	{
		return fixture.competitiontype == 2;
	}

	/// <summary>
	/// A derby, a continental game, or a domestic cup tie from the semi-finals on (four clubs or
	/// fewer still in, single-match cups included).
	/// </summary>
	public static bool IsBigMatch(Fixture fixture)
	{
		if (Club.AreRivals(fixture.clubid[0], fixture.clubid[1]) || fixture.competitiontype == 4)
		{
			return true;
		}
		if (fixture.competitiontype == 3)
		{
			Cup cup = Game.instance.g_season.GetCup(fixture.countryid, fixture.competitionid);
			return cup != null && cup.InCup.Count <= 4;
		}
		return false;
	}

	public static bool IsFixtureForClub(Fixture fixture, int clubid)
	{
		return fixture.clubid[0] == clubid || fixture.clubid[1] == clubid;
	}
}
