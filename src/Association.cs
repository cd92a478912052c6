using System;
using System.Collections.Generic;

/// <summary>
/// A country's football association in a game (Game.g_association, keyed by country id): its
/// current season id and the domestic match bans. Its seasons follow the top division's
/// SeasonOneStart and SeasonOneEnd months: an id is the start year ("2018") when the season starts
/// and ends in one year, else both years ("2018/2019"). A season opens on the first of its start
/// month, the day BringSeasonsUpToDate starts it, and its games run from the next day
/// (GetSeasonStartDate).
/// </summary>
public class Association
{
	public class FirstSeasonDetails
	{
		public string SeasonID;
		public DateTime StartDate;
	}

	/// <summary>
	/// Keeps a squad list (players with matchdayratings alongside) in position order, keepers,
	/// defenders, midfielders then forwards, best matchday rating first, then best rating.
	/// </summary>
	public class ClubPlayerSort
	{
		public static void Sort(ClubPlayer cp)
		{
			int num = cp.NumPlys;
			int[] players = new int[num];
			int[] ratings = new int[num];
			Array.Copy(cp.players, players, num);
			Array.Copy(cp.matchdayratings, ratings, num);
			int[] order = new int[num];
			for (int i = 0; i < num; i++)
			{
				order[i] = i;
			}
			Array.Sort(order, delegate (int a, int b)
			{
				int result = GetPositionGroup(players[a]) - GetPositionGroup(players[b]);
				if (result == 0)
				{
					result = ratings[b] - ratings[a];
				}
				if (result == 0 && PlayerData.PlayerExists(players[a]) && PlayerData.PlayerExists(players[b]))
				{
					result = PlayerData.GetRating(players[b]) - PlayerData.GetRating(players[a]);
				}
				return result != 0 ? result : players[a] - players[b];
			});
			for (int i = 0; i < num; i++)
			{
				cp.players[i] = players[order[i]];
				cp.matchdayratings[i] = ratings[order[i]];
			}
		}

		static int GetPositionGroup(int playerID)
		{
			int position = Player.GetPosition(playerID);
			if ((position & 1) != 0)
			{
				return 0;
			}
			if ((position & 14) != 0)
			{
				return 1;
			}
			if ((position & 8176) != 0)
			{
				return 2;
			}
			return (position & 57344) != 0 ? 3 : 4;
		}
	}

	public string CurrentSeason;
	// player id -> domestic games still banned for
	public Dictionary<int, int> MatchBan = new Dictionary<int, int>();
	public Dictionary<int, MatchBanHistoryArray> MatchBanHistory = new Dictionary<int, MatchBanHistoryArray>();

	/// <summary>
	/// Moves the association's CurrentSeason on to the latest season opened by the date, and never
	/// back: before its first season of the game opens (it may open after the game start), that one
	/// is current.
	/// </summary>
	public static void BringUpToDate(int assocID, DateTime date)
	{
		Association association;
		if (!Game.instance.g_association.TryGetValue(assocID, out association))
		{
			return;
		}
		List<string> seasonIDs = GetAllSeasonIDsForDate(assocID, date);
		string latest = seasonIDs[seasonIDs.Count - 1];
		string first = GetFirstSeasonDetails(assocID).SeasonID;
		if (Season.GetStartYear(latest) < Season.GetStartYear(first))
		{
			latest = first;
		}
		if (String.IsNullOrEmpty(association.CurrentSeason) || Season.GetStartYear(latest) > Season.GetStartYear(association.CurrentSeason))
		{
			association.CurrentSeason = latest;
		}
	}

	/// <summary>
	/// The association's season ids in order, from the one running when the game began (the season
	/// before its first season of the game) to the latest one opened by the date. The first entry
	/// is always there: BringSeasonsUpToDate takes the last one as the season that ends, also when
	/// the first season of the game opens after the game start.
	/// </summary>
	public static List<string> GetAllSeasonIDsForDate(int assocID, DateTime date)
	{
		int startMonth, endMonth;
		GetSeasonMonths(assocID, out startMonth, out endMonth);
		int year = Season.GetStartYear(GetFirstSeasonDetails(assocID).SeasonID) - 1;
		List<string> seasonIDs = new List<string>();
		seasonIDs.Add(GetSeasonID(year, startMonth, endMonth));
		for (year++; new DateTime(year, startMonth, 1) <= date; year++)
		{
			seasonIDs.Add(GetSeasonID(year, startMonth, endMonth));
		}
		return seasonIDs;
	}

	/// <summary>
	/// The association's clubs, division by division: from this season's leagues, else from the
	/// static league data.
	/// </summary>
	public static List<int> GetClubList(int assocID)
	{
		List<int> clubs = new List<int>();
		foreach (League league in Game.instance.g_season.Leagues)
		{
			if (league.AssocID == assocID)
			{
				for (int i = 0; i < league.NumClubs; i++)
				{
					clubs.Add(league.ClubID[i]);
				}
			}
		}
		if (clubs.Count == 0)
		{
			for (int division = 1; LeagueData.GetLeague(division, assocID) != null; division++)
			{
				foreach (short clubID in LeagueData.GetLeague(division, assocID).ClubIDs)
				{
					if (!clubs.Contains(clubID))
					{
						clubs.Add(clubID);
					}
				}
			}
		}
		return clubs;
	}

	public static string GetCurrentSeasonID(int assocID)
	{
		BringUpToDate(assocID, Game.instance.CurrentDate);
		if (Game.instance.g_association.ContainsKey(assocID))
		{
			return Game.instance.g_association[assocID].CurrentSeason;
		}
		List<string> seasonIDs = GetAllSeasonIDsForDate(assocID, Game.instance.CurrentDate);
		return seasonIDs[seasonIDs.Count - 1];
	}

	/// <summary>
	/// The association's first season in the game, from the static data alone: the first to open
	/// in or after the month the game starts (Game.StartDate), or, while that is not set yet (new
	/// game, Game.SetStartDate), the one opening in Constants.CONST_GAME_START_YEAR. StartDate is
	/// its GetSeasonStartDate; the game starts the day before, inside the opening month, so the
	/// season is not opened a second time.
	/// </summary>
	public static FirstSeasonDetails GetFirstSeasonDetails(int assocID)
	{
		int startMonth, endMonth;
		GetSeasonMonths(assocID, out startMonth, out endMonth);
		DateTime gameStart = Game.instance.StartDate;
		DateTime from = gameStart == DateTime.MinValue ? new DateTime(Constants.CONST_GAME_START_YEAR, 1, 1) : new DateTime(gameStart.Year, gameStart.Month, 1);
		int year = from.Year;
		if (new DateTime(year, startMonth, 1) < from)
		{
			year++;
		}
		FirstSeasonDetails details = new FirstSeasonDetails();
		details.SeasonID = GetSeasonID(year, startMonth, endMonth);
		details.StartDate = GetSeasonStartDate(assocID, details.SeasonID);
		return details;
	}

	/// <summary>
	/// Every player at the association's clubs. Association 2 stands for the unattached
	/// (ManagedClub.Init), so its list also holds every player without a club.
	/// </summary>
	public static List<int> GetPlayerList(int assocID)
	{
		List<int> players = new List<int>();
		foreach (int clubID in GetClubList(assocID))
		{
			players.AddRange(ClubPlayer.GetPlayers(clubID));
		}
		if (assocID == 2)
		{
			foreach (int playerID in Game.instance.g_PlayerData.Keys)
			{
				int clubID;
				if ((!Game.instance.g_playerclub.TryGetValue(playerID, out clubID) || clubID == 0) && !players.Contains(playerID))
				{
					players.Add(playerID);
				}
			}
		}
		return players;
	}

	/// <summary>
	/// The day the season's games start: the second of its start month, at midnight.
	/// </summary>
	public static DateTime GetSeasonStartDate(int assocID, string seasonID)
	{
		int startMonth, endMonth;
		GetSeasonMonths(assocID, out startMonth, out endMonth);
		return new DateTime(Season.GetStartYear(seasonID), startMonth, 2);
	}

	public static LeagueData GetTopDivision(int assocID)
	{
		return LeagueData.GetLeague(1, assocID);
	}

	/// <summary>
	/// The clubs of the association's top division: this season's, else the static data's; empty
	/// when it has none.
	/// </summary>
	public static List<short> GetTopDivisionClubs(int assocID)
	{
		foreach (League league in Game.instance.g_season.Leagues)
		{
			if (league.AssocID == assocID && league.Division == 1)
			{
				List<short> clubs = new List<short>(league.ClubID);
				return clubs.GetRange(0, Math.Min(league.NumClubs, clubs.Count));
			}
		}
		LeagueData topDivision = GetTopDivision(assocID);
		return topDivision != null ? new List<short>(topDivision.ClubIDs) : new List<short>();
	}

	// An association without a league plays calendar years.
	static void GetSeasonMonths(int assocID, out int startMonth, out int endMonth)
	{
		LeagueData topDivision = GetTopDivision(assocID);
		startMonth = topDivision != null ? topDivision.SeasonOneStart : 1;
		endMonth = topDivision != null ? topDivision.SeasonOneEnd : 12;
	}

	static string GetSeasonID(int year, int startMonth, int endMonth)
	{
		return startMonth < endMonth ? year.ToString() : year + "/" + (year + 1);
	}
}
