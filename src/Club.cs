using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// A club of the static data (Game.g_ClubData, keyed by club id) and the getters the game reads
/// clubs through. A club's league, association and division come from this season's leagues when
/// it plays in one, else from the static league data (before any association exists, and in the
/// countries not chosen). Divisions are 0-based here (0 = top division), League.Division 1-based.
/// </summary>
public class Club
{
	public class PlayedFixtureDetails
	{
		public Fixture fixture;
		public DateTime fixturetime;
	}

	public short CountryDataID;
	public int StadiumDataID;
	public int YearFounded;
	public string HomeColour1;
	public string HomeColour2;
	public string AwayColour1;
	public string AwayColour2;
	public int KitID;
	public int AwayKitID;
	public string KitDesignFilename;
	public string KitDesignAwayFilename;
	public int Reputation;
	public int AverageAttendance;
	public int AverageRating;
	public float CoEfficient;
	public bool RichOwners;
	public bool SpecialChars;
	public int ClubDataID;
	public int TeamFormation;
	public int TacklingStyle;
	public int Mentality;
	public int PassingStyleID;
	public int AttackingStyle;
	public int TempoID;
	public int PressingID;
	public int Captain;
	public int ViceCaptain;
	public List<Int16> TopPlayers = new List<Int16>();
	public List<Int16> Rivals = new List<Int16>();
	public string Name = string.Empty;
	public string LogoFilename;
	public DateTime LastTransferDate = DateTime.MinValue;

	public Club()
	{
	}

	/// <summary>
	/// Data file section 2 record (29 fields, integers unless said):
	/// 0 club id (Int16), 1 country id, 2 stadium (section 3 field 0), 3 year founded,
	/// 4-7 home colour 1 and 2, away colour 1 and 2 (hex "RRGGBBAA"), 8 kit id, 9 away kit id,
	/// 10 kit design file, 11 away kit design file, 12 reputation (1-20, 20 top),
	/// 13 average attendance (> 0), 14 average rating, 15 coefficient (decimal, invariant),
	/// 16 rich owners ("1"), 17 special characters ("1"), 18 name-pack club id,
	/// 19 formation id (0 = picked from the squad), 20 tackling style (1-5), 21 mentality (1-5),
	/// 22 passing style (1-4), 23 attacking style (1-5), 24 tempo (1-3), 25 pressing (1-3)
	/// (styles 0 = default), 26 captain and 27 vice-captain player ids (0 = none),
	/// 28 top player ids (Int16) separated by ',' (may be empty).
	/// Name and logo come from the name pack (LoadNamePack); until then the name is "Club " and the
	/// name-pack id.
	/// </summary>
	public Club(string[] fields)
	{
		CountryDataID = Int16.Parse(fields[1]);
		StadiumDataID = int.Parse(fields[2]);
		YearFounded = int.Parse(fields[3]);
		HomeColour1 = fields[4];
		HomeColour2 = fields[5];
		AwayColour1 = fields[6];
		AwayColour2 = fields[7];
		KitID = int.Parse(fields[8]);
		AwayKitID = int.Parse(fields[9]);
		KitDesignFilename = fields[10];
		KitDesignAwayFilename = fields[11];
		Reputation = int.Parse(fields[12]);
		AverageAttendance = int.Parse(fields[13]);
		AverageRating = int.Parse(fields[14]);
		CoEfficient = float.Parse(fields[15], CultureInfo.InvariantCulture);
		RichOwners = fields[16] == "1";
		SpecialChars = fields[17] == "1";
		ClubDataID = int.Parse(fields[18]);
		TeamFormation = int.Parse(fields[19]);
		TacklingStyle = int.Parse(fields[20]);
		Mentality = int.Parse(fields[21]);
		PassingStyleID = int.Parse(fields[22]);
		AttackingStyle = int.Parse(fields[23]);
		TempoID = int.Parse(fields[24]);
		PressingID = int.Parse(fields[25]);
		Captain = int.Parse(fields[26]);
		ViceCaptain = int.Parse(fields[27]);
		foreach (string playerID in fields[28].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			TopPlayers.Add(Int16.Parse(playerID));
		}
		Name = "Club " + ClubDataID;
		LogoFilename = null;
	}

	/// <summary>
	/// Name pack section 1 record: 0 name-pack id, 1 name, 2 special characters ("1"), 3 logo file,
	/// 4 "1" when the logo is under the pack's club image URL.
	/// </summary>
	public void LoadNamePack(string[] fields)
	{
		Name = fields[1].Replace('ş', 's').Replace("&#39;", "'");
		SpecialChars = fields.Length > 2 && fields[2] == "1";
		if (fields.Length > 3)
		{
			LogoFilename = fields.Length > 4 && fields[4] == "1" ? Game.instance.NamePackClubImageURL + fields[3] : fields[3];
		}
	}

	public static bool Exists(int clubid)
	{
		return Game.instance.g_ClubData.ContainsKey(clubid);
	}

	/// <summary>
	/// The name; with includeID the club id follows in brackets. Unknown clubs give the
	/// translated "Unknown".
	/// </summary>
	public static string GetName(int clubid, bool includeID = false)
	{
		if (!Exists(clubid))
		{
			return Translation.GetText("string-Unknown");
		}
		string name = Game.instance.g_ClubData[clubid].Name;
		return includeID ? name + " (" + clubid + ")" : name;
	}

	public static string GetLink(int clubid)
	{
		if (!Exists(clubid))
		{
			return GetName(clubid);
		}
		return Helpers.GetLinkText(GetName(clubid), Helpers.LinkTextType.Club, clubid);
	}

	/// <summary>
	/// The association the club plays in: its league's, else its country; -1 for an unknown club.
	/// </summary>
	public static int GetAssociationID(int clubid)
	{
		int index;
		League league = GetCurrentLeague(clubid, out index);
		if (league != null)
		{
			return league.AssocID;
		}
		int leagueDataId = GetStartLeagueDataId(clubid);
		if (leagueDataId != -1)
		{
			return Game.instance.g_LeagueData[leagueDataId].AssociationID;
		}
		return Exists(clubid) ? Game.instance.g_ClubData[clubid].CountryDataID : -1;
	}

	/// <summary>
	/// The LeagueData id of the club's league, or -1 when it plays in none.
	/// </summary>
	public static int GetLeagueDataId(short clubid)
	{
		int index;
		League league = GetCurrentLeague(clubid, out index);
		return league != null ? league.LeagueDataID : GetStartLeagueDataId(clubid);
	}

	/// <summary>
	/// The club's division (0 = top), -1 when it plays in none. A date up to the game start gives
	/// the starting division.
	/// </summary>
	public static int GetDivision(short clubid, DateTime thedate = default(DateTime))
	{
		int index;
		League league = GetCurrentLeague(clubid, out index);
		if (league == null || (thedate != DateTime.MinValue && thedate <= Game.instance.StartDate))
		{
			return GetStartDivision(clubid);
		}
		return league.Division - 1;
	}

	/// <summary>
	/// The division (0 = top) the static data puts the club in, -1 when none.
	/// </summary>
	public static int GetStartDivision(short clubid)
	{
		int leagueDataId = GetStartLeagueDataId(clubid);
		return leagueDataId != -1 ? Game.instance.g_LeagueData[leagueDataId].Division - 1 : -1;
	}

	/// <summary>
	/// 1-based position in this season's table, 0 when the club is in no league this season.
	/// </summary>
	public static int GetLeaguePosition(int clubid)
	{
		int index;
		League league = GetCurrentLeague(clubid, out index);
		if (league != null)
		{
			for (int pos = 0; pos < league.NumClubs; pos++)
			{
				if (league.ClubIX[pos] == index)
				{
					return pos + 1;
				}
			}
		}
		return 0;
	}

	public static int GetNumberOfLeagueGamesPlayed(int clubid)
	{
		int index;
		League league = GetCurrentLeague(clubid, out index);
		return league != null ? league.GamesPld[index] : 0;
	}

	/// <summary>
	/// Places above (positive) or below (negative) the position the club's squad is worth: the rank
	/// of its top-fifteen rating among the league's clubs against its table position. 0 outside a
	/// league.
	/// </summary>
	public static int GetClubPerformanceInLeague(short clubId)
	{
		int index;
		League league = GetCurrentLeague(clubId, out index);
		if (league == null)
		{
			return 0;
		}
		int rating = GetTopFifteenTeamRating(clubId);
		int expectedPosition = 1;
		for (int i = 0; i < league.NumClubs; i++)
		{
			if (i != index && GetTopFifteenTeamRating(league.ClubID[i]) > rating)
			{
				expectedPosition++;
			}
		}
		return expectedPosition - GetLeaguePosition(clubId);
	}

	/// <summary>
	/// The average reputation of the clubs of the club's league.
	/// </summary>
	public static int GetClubsLeagueReputation(short clubId)
	{
		List<short> clubs = new List<short>();
		int index;
		League league = GetCurrentLeague(clubId, out index);
		if (league != null)
		{
			clubs.AddRange(league.ClubID);
			clubs = clubs.GetRange(0, Math.Min(league.NumClubs, clubs.Count));
		}
		else
		{
			int leagueDataId = GetStartLeagueDataId(clubId);
			if (leagueDataId != -1)
			{
				clubs.AddRange(Game.instance.g_LeagueData[leagueDataId].ClubIDs);
			}
		}
		int total = 0;
		int count = 0;
		foreach (short clubID in clubs)
		{
			if (Exists(clubID))
			{
				total += GetReputation(clubID);
				count++;
			}
		}
		return count > 0 ? total / count : GetReputation(clubId);
	}

	public static int GetReputation(int clubid)
	{
		return Exists(clubid) ? Game.instance.g_ClubData[clubid].Reputation : 0;
	}

	public static bool GetRichOwners(short clubid)
	{
		return Exists(clubid) && Game.instance.g_ClubData[clubid].RichOwners;
	}

	public static int GetCountryDataID(int clubid)
	{
		return Exists(clubid) ? Game.instance.g_ClubData[clubid].CountryDataID : 0;
	}

	public static int GetStadiumDataID(int clubid)
	{
		return Exists(clubid) ? Game.instance.g_ClubData[clubid].StadiumDataID : 0;
	}

	public static int GetClubDataID(int clubid)
	{
		return Exists(clubid) ? Game.instance.g_ClubData[clubid].ClubDataID : 0;
	}

	public static int GetAverageAttendance(int clubid)
	{
		return Exists(clubid) ? Game.instance.g_ClubData[clubid].AverageAttendance : 0;
	}

	/// <summary>
	/// The crowd expected at a home game on the date (Economy.CalcClubAttendance).
	/// </summary>
	public static int GetAttendance(int clubid, DateTime thedate)
	{
		return Economy.CalcClubAttendance((short)clubid, thedate);
	}

	/// <summary>
	/// The manager at the club: the user's manager (0) first, else the first data manager there; -1
	/// when none.
	/// </summary>
	public static int GetManagerID(int clubid)
	{
		ManagerData user;
		if (clubid != 0 && Game.instance.g_ManagerData.TryGetValue(0, out user) && user.ClubID == clubid)
		{
			return 0;
		}
		foreach (KeyValuePair<int, ManagerData> manager in Game.instance.g_ManagerData)
		{
			if (manager.Value.ClubID == clubid)
			{
				return manager.Key;
			}
		}
		return -1;
	}

	public static bool AreRivals(int clubid1, int clubid2)
	{
		return Exists(clubid1) && Game.instance.g_ClubData[clubid1].Rivals.Contains((short)clubid2);
	}

	/// <summary>
	/// Maps each club id, and each name-pack (wiki) id that is not also a club id, to the club.
	/// </summary>
	public static Dictionary<int, int> GetClubInGameAndWikiIDs()
	{
		Dictionary<int, int> ids = new Dictionary<int, int>();
		foreach (int clubid in Game.instance.g_ClubData.Keys)
		{
			ids[clubid] = clubid;
		}
		foreach (KeyValuePair<int, Club> club in Game.instance.g_ClubData)
		{
			if (!ids.ContainsKey(club.Value.ClubDataID))
			{
				ids.Add(club.Value.ClubDataID, club.Key);
			}
		}
		return ids;
	}

	/// <summary>
	/// The squad on the date: today's from ClubPlayer; on another day the players whose club then
	/// (Player.GetClubID) was this one, among today's squad, its starting squad and the players its
	/// transfers moved.
	/// </summary>
	public static List<int> GetPlayers(int clubid, DateTime thedate = default(DateTime))
	{
		List<int> players = ClubPlayer.GetPlayers(clubid);
		if (thedate == DateTime.MinValue || thedate == Game.instance.CurrentDate)
		{
			return players;
		}
		foreach (KeyValuePair<int, int> startClub in Game.instance.g_playerclub_int)
		{
			if (startClub.Value == clubid && !players.Contains(startClub.Key))
			{
				players.Add(startClub.Key);
			}
		}
		foreach (Transfer transfer in Game.instance.g_transferhistory)
		{
			if ((transfer.ClubIDOld == clubid || transfer.ClubIDNew == clubid) && !players.Contains(transfer.PlayersIn[0]))
			{
				players.Add(transfer.PlayersIn[0]);
			}
		}
		return players.FindAll(playerID => Player.GetClubID(playerID, thedate) == clubid);
	}

	public static int GetNumPlayers(int clubid)
	{
		ClubPlayer squad;
		return Game.instance.g_ClubPlayer.TryGetValue(clubid, out squad) ? squad.NumPlys : 0;
	}

	/// <summary>
	/// Null players means the club's squad.
	/// </summary>
	public static bool HasGoalKeeper(int clubid, List<int> players)
	{
		foreach (int playerID in players ?? ClubPlayer.GetPlayers(clubid))
		{
			if ((Player.GetPosition(playerID) & 1) != 0)
			{
				return true;
			}
		}
		return false;
	}

	public static int GetCurrentInjuryCount(int clubid)
	{
		int count = 0;
		foreach (int playerID in ClubPlayer.GetPlayers(clubid))
		{
			if (Player.IsInjured(playerID, Game.instance.CurrentDate))
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// The squad's average rating; the data's AverageRating for a club without players.
	/// </summary>
	public static int GetAverageRating(int clubid)
	{
		List<int> players = ClubPlayer.GetPlayers(clubid);
		if (players.Count == 0)
		{
			return Exists(clubid) ? Game.instance.g_ClubData[clubid].AverageRating : 0;
		}
		int total = 0;
		foreach (int playerID in players)
		{
			total += Player.GetRating(playerID);
		}
		return total / players.Count;
	}

	/// <summary>
	/// The average rating of the club's fifteen best players (all of them when fewer).
	/// </summary>
	public static int GetTopFifteenTeamRating(int clubid)
	{
		List<int> ratings = new List<int>();
		foreach (int playerID in ClubPlayer.GetPlayers(clubid))
		{
			ratings.Add(Player.GetRating(playerID));
		}
		ratings.Sort();
		ratings.Reverse();
		int count = Math.Min(15, ratings.Count);
		int total = 0;
		for (int i = 0; i < count; i++)
		{
			total += ratings[i];
		}
		return count > 0 ? total / count : 0;
	}

	/// <summary>
	/// The squad's weekly wages.
	/// </summary>
	public static int GetWages(int clubid)
	{
		int wages = 0;
		foreach (int playerID in ClubPlayer.GetPlayers(clubid))
		{
			wages += Player.GetWages(playerID, clubid, Game.instance.CurrentDate);
		}
		return wages;
	}

	/// <summary>
	/// The share of the club's games each player can expect, by rating: the best keeper and the ten
	/// best outfield players 0.9, the second keeper 0.1, other keepers 0; outfield players 11th to
	/// 15th 0.5, 16th to 20th 0.2, the rest 0.05. The user's club's shares are kept in
	/// Game.g_playersExpectedGames.
	/// </summary>
	public static Dictionary<int, double> CalculateExpectedNumGames(int clubId)
	{
		List<int> players = ClubPlayer.GetPlayers(clubId);
		players.Sort(CustomSort.SortByRatingDesc);
		Dictionary<int, double> expectedGames = new Dictionary<int, double>();
		int keepers = 0;
		int outfield = 0;
		foreach (int playerID in players)
		{
			if ((Player.GetPosition(playerID) & 1) != 0)
			{
				expectedGames[playerID] = keepers == 0 ? 0.9 : (keepers == 1 ? 0.1 : 0.0);
				keepers++;
			}
			else
			{
				expectedGames[playerID] = outfield < 10 ? 0.9 : (outfield < 15 ? 0.5 : (outfield < 20 ? 0.2 : 0.05));
				outfield++;
			}
		}
		if (clubId == Game.GetCurrentUserClubID())
		{
			Game.instance.g_playersExpectedGames = expectedGames;
		}
		return expectedGames;
	}

	/// <summary>
	/// Morale from game time (Player.GetGameInvolvementHappiness) for the listed players still at
	/// the club: -1 when they play less than expected lately, +1 when well above expectation.
	/// </summary>
	public static void ProcessClubMorale(short clubId, List<int> ids)
	{
		foreach (int playerID in ids)
		{
			if (Player.GetClubID(playerID) != clubId)
			{
				continue;
			}
			int involvement = Player.GetGameInvolvementHappiness(playerID);
			if (involvement < 0)
			{
				Player.ChangeMorale(playerID, -1, true);
			}
			else if (involvement == 2)
			{
				Player.ChangeMorale(playerID, 1, true);
			}
		}
	}

	/// <summary>
	/// The club's played fixtures of this season's schedule dated from "from" to "to" inclusive,
	/// friendlies included.
	/// </summary>
	public static List<PlayedFixtureDetails> GetPlayedFixtures(int clubID, DateTime from, DateTime to)
	{
		List<PlayedFixtureDetails> played = new List<PlayedFixtureDetails>();
		foreach (FixtureSet set in Game.instance.g_season.Schedule.schedule.List)
		{
			if (set.Date < from || set.Date > to)
			{
				continue;
			}
			foreach (Fixture fixture in set.Fixtures)
			{
				if (fixture.possession[0] != 0 && Fixture.IsFixtureForClub(fixture, clubID))
				{
					PlayedFixtureDetails details = new PlayedFixtureDetails();
					details.fixture = fixture;
					details.fixturetime = set.Date;
					played.Add(details);
				}
			}
		}
		return played;
	}

	/// <summary>
	/// Competitive games (friendlies left out) the club played from "from" to "to".
	/// </summary>
	public static int GetNumberOfGames(int clubID, DateTime from, DateTime to)
	{
		int count = 0;
		foreach (PlayedFixtureDetails played in GetPlayedFixtures(clubID, from, to))
		{
			if (played.fixture.competitiontype != 5)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Every fixture of the club in this season's schedule, in date order, played or not.
	/// </summary>
	public static List<ClubScheduleInfo> GetSchedule(int clubID)
	{
		List<ClubScheduleInfo> clubSchedule = new List<ClubScheduleInfo>();
		foreach (FixtureSet set in Game.instance.g_season.Schedule.schedule.List)
		{
			foreach (Fixture fixture in set.Fixtures)
			{
				if (!Fixture.IsFixtureForClub(fixture, clubID))
				{
					continue;
				}
				bool home = fixture.clubid[0] == clubID;
				ClubScheduleInfo info = new ClubScheduleInfo();
				info.Date = set.Date;
				info.Fixture = fixture;
				info.CompetitionType = fixture.competitiontype;
				info.CompetitionID = fixture.competitionid;
				info.CompetitionName = Helpers.getCompetitionName(fixture.competitiontype, fixture.competitionid);
				info.LocSymbol = home ? "H" : "A";
				info.OpponentID = fixture.clubid[home ? 1 : 0];
				info.OpponentName = GetName(info.OpponentID);
				info.HomeClubID = fixture.clubid[0];
				info.AwayClubID = fixture.clubid[1];
				info.HomeScore = fixture.score[0];
				info.AwayScore = fixture.score[1];
				info.Played = fixture.possession[0] != 0;
				info.CountryID = fixture.countryid;
				clubSchedule.Add(info);
			}
		}
		return clubSchedule;
	}

	/// <summary>
	/// Players' statistics for the club over this season's competitive games, keyed by player id.
	/// </summary>
	public static Dictionary<int, PlayerStats> GetCurrentScheduleStats(int clubID)
	{
		return GetCurrentSeasonStats(clubID, DateTime.MinValue, DateTime.MaxValue);
	}

	/// <summary>
	/// Players' statistics for the club over its competitive games from "from" to "to", keyed by
	/// player id: a start (minute 0) is an appearance, a later start a substitute appearance; AvP is
	/// the average match rating; a keeper who played keeps a clean sheet when the opponents did
	/// not score; goal type 4 is an own goal.
	/// </summary>
	public static Dictionary<int, PlayerStats> GetCurrentSeasonStats(int clubID, DateTime from, DateTime to)
	{
		Dictionary<int, PlayerStats> stats = new Dictionary<int, PlayerStats>();
		foreach (PlayedFixtureDetails played in GetPlayedFixtures(clubID, from, to))
		{
			Fixture f = played.fixture;
			if (f.competitiontype == 5)
			{
				continue;
			}
			int side = f.clubid[0] == clubID ? 0 : 1;
			int[] playerIDs = side == 0 ? f.tm1_playerid : f.tm2_playerid;
			int[] started = side == 0 ? f.tm1_timestarted : f.tm2_timestarted;
			int[] performance = side == 0 ? f.tm1_performance : f.tm2_performance;
			for (int k = 0; k < playerIDs.Length; k++)
			{
				int playerID = playerIDs[k];
				if (playerID == 0 || started[k] < 0)
				{
					continue;
				}
				PlayerStats playerStats;
				if (!stats.TryGetValue(playerID, out playerStats))
				{
					playerStats = new PlayerStats();
					playerStats.associationid = GetAssociationID(clubID);
					playerStats.Season = Game.instance.g_season.SeasonID;
					playerStats.ClubID = clubID;
					playerStats.Comp = LeagueData.GetName(GetLeagueDataId((short)clubID));
					stats.Add(playerID, playerStats);
				}
				if (started[k] == 0)
				{
					playerStats.App++;
				}
				else
				{
					playerStats.SubApp++;
				}
				playerStats.form.Add(performance[k]);
				if ((Player.GetPosition(playerID) & 1) != 0 && f.score[1 - side] == 0)
				{
					playerStats.CS++;
				}
				if (f.manofmatch == playerID)
				{
					playerStats.MoM++;
				}
				foreach (Goal goal in f.goal)
				{
					if (goal.playerid == playerID)
					{
						if (goal.type == 4)
						{
							playerStats.OG++;
						}
						else
						{
							playerStats.GS++;
						}
					}
				}
				foreach (Assist assist in f.assist)
				{
					if (assist.playerid == playerID)
					{
						playerStats.Ass++;
					}
				}
				foreach (GameEvent card in f.yellow)
				{
					if (card.playerid == playerID)
					{
						playerStats.YC++;
					}
				}
				foreach (GameEvent card in f.red)
				{
					if (card.playerid == playerID)
					{
						playerStats.RC++;
					}
				}
			}
		}
		foreach (PlayerStats playerStats in stats.Values)
		{
			int total = 0;
			foreach (int rating in playerStats.form)
			{
				total += rating;
			}
			playerStats.AvP = (float)total / playerStats.form.Count;
		}
		return stats;
	}

	// This season's league the club plays in and the club's index in its arrays; null when none.
	static League GetCurrentLeague(int clubid, out int index)
	{
		foreach (League league in Game.instance.g_season.Leagues)
		{
			for (int i = 0; i < league.NumClubs; i++)
			{
				if (league.ClubID[i] == clubid)
				{
					index = i;
					return league;
				}
			}
		}
		index = -1;
		return null;
	}

	// The static league data that lists the club, -1 when none.
	static int GetStartLeagueDataId(int clubid)
	{
		foreach (KeyValuePair<int, LeagueData> league in Game.instance.g_LeagueData)
		{
			foreach (short clubID in league.Value.ClubIDs)
			{
				if (clubID == clubid)
				{
					return league.Key;
				}
			}
		}
		return -1;
	}
}
