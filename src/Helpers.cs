using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared helpers of the game model and the screens: tables, dates, money and position texts,
/// image URLs, toasts and the markers left where the port is unfinished.
/// </summary>
public static class Helpers
{
	public enum LinkTextType
	{
		Player,
		Club,
		League
	}

	// Single position bits in bit order: 1 << i is POSITION_NAMES[i].
	static readonly string[] POSITION_NAMES = new string[] {
		"GK", "DL", "DC", "DR", "DML", "DMC", "DMR", "ML", "MC", "MR", "AML", "AMC", "AMR", "FL", "FC", "FR"
	};
	// Whole lines of three bits and their group names.
	internal static readonly int[] LINE_MASKS = new int[] { 14, 112, 896, 7168, 57344 };
	static readonly string[] LINE_NAMES = new string[] { "D", "DM", "M", "AM", "F" };

	const string DefaultClubImageUrl = "https://s3.cn-north-1.amazonaws.com.cn/all-club-imgs/";
	const string DefaultLeagueImageUrl = "https://s3.cn-north-1.amazonaws.com.cn/all-league-imgs/";

	static readonly HashSet<string> reportedGaps = new HashSet<string>();
	static readonly Dictionary<Type, List<FieldInfo>> copyFields = new Dictionary<Type, List<FieldInfo>>();
	static GameObject toast;
	static Coroutine toastTimer;

	// ---- game model ----

	/// <summary>
	/// Creates the association in its first season and starts that season (leagues, friendlies,
	/// cups) from the static data's initial club lists.
	/// </summary>
	public static void CreateAndInitAssociation(int associationID)
	{
		Association.FirstSeasonDetails firstSeason = Association.GetFirstSeasonDetails(associationID);
		Association association = new Association();
		association.CurrentSeason = firstSeason.SeasonID;
		Game.instance.g_association[associationID] = association;
		Season.Init(firstSeason.SeasonID, Game.instance.g_season, associationID, firstSeason.StartDate, true);
	}

	/// <summary>
	/// Rebuilds every league table of the current season from its played league fixtures
	/// (possession[0] != 0), oldest first so Form reads in date order, then sorts the tables.
	/// </summary>
	public static void calculateTableEntries()
	{
		Season season = Game.instance.g_season;
		Dictionary<int, League> leagues = new Dictionary<int, League>();
		foreach (League league in season.Leagues)
		{
			league.ClearTable();
			leagues[league.LeagueDataID] = league;
		}

		FixtureSetList schedule = season.Schedule.schedule;
		for (int s = 0; s < schedule.Count(); s++)
		{
			foreach (Fixture fixture in schedule[s].Fixtures)
			{
				if (fixture.competitiontype != (int)Constants.CompetitionType.League || fixture.possession[0] == 0 || !leagues.ContainsKey(fixture.competitionid))
				{
					continue;
				}
				League league = leagues[fixture.competitionid];
				int home = Array.IndexOf(league.ClubID, (short)fixture.clubid[0]);
				int away = Array.IndexOf(league.ClubID, (short)fixture.clubid[1]);
				if (home != -1)
				{
					AddResult(league, home, fixture.score[0], fixture.score[1]);
				}
				if (away != -1)
				{
					AddResult(league, away, fixture.score[1], fixture.score[0]);
				}
			}
		}

		foreach (League league in season.Leagues)
		{
			short round = 0;
			foreach (short played in league.GamesPld)
			{
				round = Math.Max(round, played);
			}
			league.Round = round;
			SortLeagueTables(league);
		}
	}

	static void AddResult(League league, int ix, int goalsFor, int goalsAgainst)
	{
		league.GamesPld[ix]++;
		league.GoalsFor[ix] = (short)(league.GoalsFor[ix] + goalsFor);
		league.GoalsAgainst[ix] = (short)(league.GoalsAgainst[ix] + goalsAgainst);
		if (goalsFor > goalsAgainst)
		{
			league.GamesWon[ix]++;
			league.Form[ix] += Translation.GetText("w");
		}
		else if (goalsFor == goalsAgainst)
		{
			league.GamesDrawn[ix]++;
			league.Form[ix] += Translation.GetText("d");
		}
		else
		{
			league.Form[ix] += Translation.GetText("l");
		}
	}

	/// <summary>
	/// Puts ClubIX in table order: points (3 a win, 1 a draw), then goal difference, then goals
	/// scored; clubs level on all three keep their previous order.
	/// </summary>
	public static void SortLeagueTables(League league)
	{
		List<League.ClubValue> values = new List<League.ClubValue>();
		foreach (short ix in league.ClubIX)
		{
			League.ClubValue value = new League.ClubValue();
			value.ClubIX = ix;
			value.Value = TableValue(league.GamesWon[ix], league.GamesDrawn[ix], league.GoalsFor[ix], league.GoalsAgainst[ix]);
			values.Add(value);
		}
		SortTableValues(values);
		for (int pos = 0; pos < values.Count; pos++)
		{
			league.ClubIX[pos] = (short)values[pos].ClubIX;
		}
	}

	/// <summary>
	/// The same ordering for a group of a group stage; its stat lists are indexed like clubid.
	/// </summary>
	public static void SortLeagueTables(InterCupGroup group)
	{
		List<League.ClubValue> values = new List<League.ClubValue>();
		foreach (int ix in group.clubix)
		{
			League.ClubValue value = new League.ClubValue();
			value.ClubIX = ix;
			value.Value = TableValue(group.gameswon[ix], group.gamesdrawn[ix], group.goalsfor[ix], group.goalsagainst[ix]);
			values.Add(value);
		}
		SortTableValues(values);
		for (int pos = 0; pos < values.Count; pos++)
		{
			group.clubix[pos] = values[pos].ClubIX;
		}
	}

	// Points, then goal difference (kept within +-999), then goals scored, in one int.
	static int TableValue(int won, int drawn, int goalsFor, int goalsAgainst)
	{
		int points = won * 3 + drawn;
		int goalDifference = Math.Max(-999, Math.Min(999, goalsFor - goalsAgainst));
		return (points * 2000 + goalDifference + 1000) * 1000 + Math.Min(999, goalsFor);
	}

	static void SortTableValues(List<League.ClubValue> values)
	{
		List<League.ClubValue> previousOrder = new List<League.ClubValue>(values);
		values.Sort(delegate (League.ClubValue a, League.ClubValue b)
		{
			int result = CustomSort.ClubSortByValue(a, b);
			return result != 0 ? result : previousOrder.IndexOf(a).CompareTo(previousOrder.IndexOf(b));
		});
	}

	/// <summary>
	/// The current season's table of the given league data id, or null when it is not played.
	/// </summary>
	public static League GetLeagueFromSeason(int leagueDataID)
	{
		foreach (League league in Game.instance.g_season.Leagues)
		{
			if (league.LeagueDataID == leagueDataID)
			{
				return league;
			}
		}
		return null;
	}

	/// <summary>
	/// Name of a fixture's competition. Cup ids are the cup slots (0-3) of the managed club's
	/// association.
	/// </summary>
	public static string getCompetitionName(int competitionType, int competitionID)
	{
		switch (competitionType)
		{
			case (int)Constants.CompetitionType.League:
				return LeagueData.GetName(competitionID);
			case (int)Constants.CompetitionType.FACup:
				int assocID = Game.instance.ManagedClub[Game.instance.g_currUser].AssociationID;
				string code = CountryData.GetCode(assocID);
				if (Game.instance.g_CupData.ContainsKey(code) && competitionID >= 0 && competitionID < Game.instance.g_CupData[code].Length
					&& Game.instance.g_CupData[code][competitionID] != null && !string.IsNullOrEmpty(Game.instance.g_CupData[code][competitionID].Name))
				{
					return Game.instance.g_CupData[code][competitionID].Name;
				}
				return CountryData.GetCupName(competitionID, CountryData.GetNationality(assocID));
			case (int)Constants.CompetitionType.ContinentalCups:
				if (Game.instance.g_continentalCompetitions.ContainsKey(competitionID))
				{
					return Game.instance.g_continentalCompetitions[competitionID].name;
				}
				return string.Empty;
			case (int)Constants.CompetitionType.Friendly:
				return Translation.GetText("friendly");
		}
		return string.Empty;
	}

	/// <summary>
	/// Average stored rating of the club's squad (0 for an empty squad).
	/// </summary>
	public static int getClubPlayersRating(int clubID)
	{
		List<int> players = ClubPlayer.GetPlayers(clubID);
		int total = 0;
		int count = 0;
		foreach (int playerID in players)
		{
			if (PlayerData.PlayerExists(playerID))
			{
				total += PlayerData.GetRating(playerID);
				count++;
			}
		}
		return count == 0 ? 0 : (int)Math.Round(total / (double)count);
	}

	/// <summary>
	/// The players of the list whose position (the preferred one when asked for) shares a bit with
	/// the mask, best rated first.
	/// </summary>
	public static List<int> GetPlayersByPos(List<int> players, int positionMask, bool preferredPosition)
	{
		List<int> result = new List<int>();
		foreach (int playerID in players)
		{
			if ((Player.GetPosition(playerID, preferredPosition) & positionMask) != 0)
			{
				result.Add(playerID);
			}
		}
		result.Sort(CustomSort.SortByRatingQuickDesc);
		return result;
	}

	/// <summary>
	/// Basic position 0 goalkeeper, 1 defender, 2 midfielder, 3 forward; the first group the mask
	/// touches wins, as in Player.GetGenericPositionMask.
	/// </summary>
	public static int GetPlayerBasicPosition(int position)
	{
		if ((position & 1) != 0)
		{
			return 0;
		}
		for (int i = 0; i < Constants.outfieldPos.Length; i++)
		{
			if ((position & Constants.outfieldPos[i]) != 0)
			{
				return i + 1;
			}
		}
		return 3;
	}

	/// <summary>
	/// The mask of the basic position's group: 1, 14, 8176 or 57344.
	/// </summary>
	public static int GetPlayerBasicPositionMask(int position)
	{
		int basicPosition = GetPlayerBasicPosition(position);
		return basicPosition == 0 ? 1 : Constants.outfieldPos[basicPosition - 1];
	}

	/// <summary>
	/// Short position text: a single bit gives its name (GK, DC, AMR...), a whole line its group
	/// name (D, DM, M, AM, F), several positions are joined with "/". The names are translation keys.
	/// </summary>
	public static string GetPlayerPositionString(int position)
	{
		List<string> parts = new List<string>();
		if ((position & 1) != 0)
		{
			parts.Add(Translation.GetText(POSITION_NAMES[0]));
		}
		for (int line = 0; line < LINE_MASKS.Length; line++)
		{
			if ((position & LINE_MASKS[line]) == LINE_MASKS[line])
			{
				parts.Add(Translation.GetText(LINE_NAMES[line]));
				continue;
			}
			for (int bit = line * 3 + 1; bit <= line * 3 + 3; bit++)
			{
				if ((position & (1 << bit)) != 0)
				{
					parts.Add(Translation.GetText(POSITION_NAMES[bit]));
				}
			}
		}
		return string.Join("/", parts.ToArray());
	}

	/// <summary>
	/// The scout's role name for a description code (Constants.GetAllPlayerDescriptions).
	/// </summary>
	public static string GetPlayerDescriptionString(int description)
	{
		return Translation.GetText("player-description-" + description);
	}

	/// <summary>
	/// The player's rating changes from the start (or respawn) date up to the date, oldest first;
	/// each month's change falls on Player.GetRatingChangeDate.
	/// </summary>
	public static List<PlayerRatingHistory> getPlayerRatingHistory(int playerID, DateTime theDate)
	{
		List<PlayerRatingHistory> history = new List<PlayerRatingHistory>();
		if (!PlayerData.PlayerExists(playerID))
		{
			return history;
		}
		DateTime start = PlayerData.GetPlayerRespawnDate(playerID) != DateTime.MinValue ? PlayerData.GetPlayerRespawnDate(playerID) : Game.instance.StartDate;
		int rating = Player.GetRating(playerID, start);
		for (DateTime month = GetFirstOfMonthDate(start); month <= theDate; month = month.AddMonths(1))
		{
			DateTime changeDate = new DateTime(month.Year, month.Month, Player.GetRatingChangeDate(playerID, month.Year, month.Month));
			if (changeDate <= start || changeDate > theDate)
			{
				continue;
			}
			int newRating = Player.GetRating(playerID, changeDate);
			if (newRating != rating)
			{
				PlayerRatingHistory entry = new PlayerRatingHistory();
				entry.date = changeDate;
				entry.oldRating = rating;
				entry.newRating = newRating;
				entry.change = newRating - rating;
				history.Add(entry);
				rating = newRating;
			}
		}
		return history;
	}

	/// <summary>
	/// Empties the yearly rating cache of every player, so it is rebuilt on the next use.
	/// </summary>
	public static void ClearPlayerRatingCache()
	{
		Game.instance.PopulatePlayerRatingCache();
	}

	/// <summary>
	/// Cash for reaching a manager level: 25,000 per level per point of the club's league
	/// reputation.
	/// </summary>
	public static int GetManagerLevelCashReward(int managerLevel, int leagueReputation)
	{
		return managerLevel * leagueReputation * 25000;
	}

	/// <summary>
	/// A shoot-out result from a 0-99 roll, common results more likely; the winner is the home side
	/// when homeWins is set. Returns {home, away}.
	/// </summary>
	public static int[] GetPenScore(int roll, bool homeWins)
	{
		int[,] results = new int[,] {
			{ 20, 4, 3 }, { 40, 5, 4 }, { 55, 4, 2 }, { 67, 3, 2 }, { 77, 5, 3 }, { 85, 3, 1 }, { 93, 6, 5 }, { 98, 7, 6 }, { 100, 8, 7 }
		};
		int row = 0;
		while (row < results.GetLength(0) - 1 && roll >= results[row, 0])
		{
			row++;
		}
		int winner = results[row, 1];
		int loser = results[row, 2];
		return homeWins ? new int[] { winner, loser } : new int[] { loser, winner };
	}

	/// <summary>
	/// Draws a value from a {value, weight} table on the game's seeded generator.
	/// </summary>
	public static int WeightedRand(int[,] table)
	{
		int rows = table.GetLength(0);
		int total = 0;
		for (int i = 0; i < rows; i++)
		{
			total += table[i, 1];
		}
		int roll = total > 0 ? Game.instance.Random.GetRand(total - 1) : 0;
		for (int i = 0; i < rows; i++)
		{
			roll -= table[i, 1];
			if (roll < 0)
			{
				return table[i, 0];
			}
		}
		return rows > 0 ? table[rows - 1, 0] : 0;
	}

	public static short WeightedRand(short[][] table)
	{
		int[,] rows = new int[table.Length, 2];
		for (int i = 0; i < table.Length; i++)
		{
			rows[i, 0] = table[i][0];
			rows[i, 1] = table[i][1];
		}
		return (short)WeightedRand(rows);
	}

	/// <summary>
	/// 0 to count - 1.
	/// </summary>
	public static List<int> CreateRangedList(int count)
	{
		List<int> list = new List<int>(count);
		for (int i = 0; i < count; i++)
		{
			list.Add(i);
		}
		return list;
	}

	/// <summary>
	/// A copy of the whole object graph: every field of every reachable object, shared references
	/// and cycles kept as in the original. Strings, primitives, types, delegates, comparers and
	/// engine objects are shared, not copied.
	/// </summary>
	public static T DeepCopy<T>(T source)
	{
		return (T)CopyValue(source, new Dictionary<object, object>(new ReferenceComparer()));
	}

	static object CopyValue(object value, Dictionary<object, object> copies)
	{
		if (value == null)
		{
			return null;
		}
		Type type = value.GetType();
		if (IsShared(type) || value is UnityEngine.Object || value is Delegate || value is MemberInfo
			|| value is IEqualityComparer || value is IComparer || IsComparer(type))
		{
			return value;
		}
		if (!type.IsValueType && copies.ContainsKey(value))
		{
			return copies[value];
		}

		Array array = value as Array;
		if (array != null)
		{
			Array arrayCopy = (Array)array.Clone();
			copies[value] = arrayCopy;
			if (!IsShared(type.GetElementType()))
			{
				int[] index = new int[array.Rank];
				for (int n = 0; n < array.Length; n++)
				{
					int rest = n;
					for (int d = array.Rank - 1; d >= 0; d--)
					{
						index[d] = array.GetLowerBound(d) + rest % array.GetLength(d);
						rest /= array.GetLength(d);
					}
					arrayCopy.SetValue(CopyValue(array.GetValue(index), copies), index);
				}
			}
			return arrayCopy;
		}

		object copy = RuntimeHelpers.GetUninitializedObject(type);
		if (!type.IsValueType)
		{
			copies[value] = copy;
		}
		foreach (FieldInfo field in GetCopyFields(type))
		{
			field.SetValue(copy, CopyValue(field.GetValue(value), copies));
		}
		return copy;
	}

	static bool IsShared(Type type)
	{
		return type.IsPrimitive || type.IsEnum || type.IsPointer || type == typeof(string) || type == typeof(decimal)
			|| type == typeof(DateTime) || type == typeof(TimeSpan) || typeof(Type).IsAssignableFrom(type);
	}

	static bool IsComparer(Type type)
	{
		foreach (Type face in type.GetInterfaces())
		{
			if (face.IsGenericType && (face.GetGenericTypeDefinition() == typeof(IEqualityComparer<>) || face.GetGenericTypeDefinition() == typeof(IComparer<>)))
			{
				return true;
			}
		}
		return false;
	}

	static List<FieldInfo> GetCopyFields(Type type)
	{
		List<FieldInfo> fields;
		if (!copyFields.TryGetValue(type, out fields))
		{
			fields = new List<FieldInfo>();
			for (Type t = type; t != null; t = t.BaseType)
			{
				fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			}
			copyFields[type] = fields;
		}
		return fields;
	}

	class ReferenceComparer : IEqualityComparer<object>
	{
		public new bool Equals(object a, object b)
		{
			return ReferenceEquals(a, b);
		}

		public int GetHashCode(object obj)
		{
			return RuntimeHelpers.GetHashCode(obj);
		}
	}

	// ---- dates ----

	/// <summary>
	/// Midnight at the start of the date's day.
	/// </summary>
	public static DateTime TruncateDate(DateTime date)
	{
		return date.Date;
	}

	public static DateTime GetFirstOfMonthDate(DateTime date)
	{
		return new DateTime(date.Year, date.Month, 1);
	}

	/// <summary>
	/// Midnight of the nth (1-based) given weekday of the month.
	/// </summary>
	public static DateTime GetNthDayOfMonth(int n, DayOfWeek dayOfWeek, int month, int year)
	{
		DateTime first = new DateTime(year, month, 1);
		int offset = ((int)dayOfWeek - (int)first.DayOfWeek + 7) % 7;
		return first.AddDays(offset + 7 * (n - 1));
	}

	// ---- numbers and texts ----

	/// <summary>
	/// Rounds to the nearest multiple of step, halves away from zero (123456 to 10000 gives 120000).
	/// </summary>
	public static int toNearest(int value, int step)
	{
		return (int)(Math.Round(value / (double)step, MidpointRounding.AwayFromZero) * step);
	}

	public static float toNearest(float value, double step)
	{
		return (float)toNearest((double)value, step);
	}

	public static double toNearest(double value, double step)
	{
		return Math.Round(value / step, MidpointRounding.AwayFromZero) * step;
	}

	/// <summary>
	/// Short money text: 950, 12.5K, 1.25M, 2B, with the currency symbol in front when asked.
	/// </summary>
	public static string GetValueText(double value, bool showCurrency)
	{
		double amount = Math.Abs(value);
		string text;
		if (amount >= 1000000000)
		{
			text = (amount / 1000000000).ToString("0.##", CultureInfo.InvariantCulture) + "B";
		}
		else if (amount >= 1000000)
		{
			text = (amount / 1000000).ToString("0.##", CultureInfo.InvariantCulture) + "M";
		}
		else if (amount >= 1000)
		{
			text = (amount / 1000).ToString("0.#", CultureInfo.InvariantCulture) + "K";
		}
		else
		{
			text = Math.Round(amount).ToString(CultureInfo.InvariantCulture);
		}
		return (value < 0 ? "-" : string.Empty) + (showCurrency ? Game.CurrencySymbol : string.Empty) + text;
	}

	/// <summary>
	/// Full money text with thousands separators: 1,250,000.
	/// </summary>
	public static string GetLongValueText(double value, bool showCurrency)
	{
		string text = Math.Round(Math.Abs(value)).ToString("#,##0", CultureInfo.InvariantCulture);
		return (value < 0 ? "-" : string.Empty) + (showCurrency ? Game.CurrencySymbol : string.Empty) + text;
	}

	/// <summary>
	/// 1st, 2nd, 3rd, 4th ... 11th, 12th, 13th ... 21st.
	/// </summary>
	public static string GetOrdinalString(int number)
	{
		string suffix = "th";
		if (number % 100 < 11 || number % 100 > 13)
		{
			switch (number % 10)
			{
				case 1:
					suffix = "st";
					break;
				case 2:
					suffix = "nd";
					break;
				case 3:
					suffix = "rd";
					break;
			}
		}
		return number + suffix;
	}

	/// <summary>
	/// "RRGGBB" or "RRGGBBAA" hex to a colour; alpha defaults to opaque.
	/// </summary>
	public static Color HexToColour(string hex)
	{
		float r = int.Parse(hex.Substring(0, 2), NumberStyles.HexNumber) / 255f;
		float g = int.Parse(hex.Substring(2, 2), NumberStyles.HexNumber) / 255f;
		float b = int.Parse(hex.Substring(4, 2), NumberStyles.HexNumber) / 255f;
		float a = hex.Length >= 8 ? int.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) / 255f : 1f;
		return new Color(r, g, b, a);
	}

	/// <summary>
	/// A name that stands for a link. uGUI text cannot hold links, so the name is set in bold and
	/// the caller wires the click (e.g. a Button) to the target.
	/// </summary>
	public static string GetLinkText(string text, LinkTextType type, int id)
	{
		return "<b>" + text + "</b>";
	}

	/// <summary>
	/// Translation.TemplateReplace: "[Key]" placeholders replaced by the dictionary's values.
	/// </summary>
	public static string TemplateReplace(string template, Dictionary<string, string> values)
	{
		return Translation.TemplateReplace(template, values);
	}

	/// <summary>
	/// JSON-like text of a value for the debug logs: lists as [a,b], dictionaries as {k:v}.
	/// </summary>
	public static string ObjectStringify(object value)
	{
		if (value == null)
		{
			return "null";
		}
		if (value is string)
		{
			return "\"" + value + "\"";
		}
		StringBuilder text = new StringBuilder();
		IDictionary dictionary = value as IDictionary;
		if (dictionary != null)
		{
			text.Append("{");
			foreach (DictionaryEntry entry in dictionary)
			{
				text.Append(text.Length > 1 ? "," : string.Empty).Append(ObjectStringify(entry.Key)).Append(":").Append(ObjectStringify(entry.Value));
			}
			return text.Append("}").ToString();
		}
		IEnumerable items = value as IEnumerable;
		if (items != null)
		{
			text.Append("[");
			foreach (object item in items)
			{
				text.Append(text.Length > 1 ? "," : string.Empty).Append(ObjectStringify(item));
			}
			return text.Append("]").ToString();
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Debug name of Game.g_matchday_flowpos: -1 before any matchday, 0 idle, 1 a matchday started,
	/// 12 skipping to the post-match, 13 the matchday finished; the steps between by number.
	/// </summary>
	public static string MATCHDAY_debug_getFlowPosName(int flowpos)
	{
		switch (flowpos)
		{
			case -1:
				return "NOT_STARTED (-1)";
			case 0:
				return "IDLE (0)";
			case 1:
				return "MATCHDAY_STARTED (1)";
			case 12:
				return "SKIP_TO_POSTMATCH (12)";
			case 13:
				return "MATCHDAY_FINISHED (13)";
		}
		return "MATCHDAY_STEP (" + flowpos + ")";
	}

	// ---- images and web ----

	public static string GetClubImageUrl(string filename)
	{
		return ImageUrl(filename, Game.instance.NamePackClubImageURL, DefaultClubImageUrl);
	}

	public static string GetLeagueImageUrl(string filename)
	{
		return ImageUrl(filename, Game.instance.NamePackLeagueImageURL, DefaultLeagueImageUrl);
	}

	public static string GetPlayerImageUrl(string filename)
	{
		return ImageUrl(filename, Game.instance.NamePackPlayerImageURL, string.Empty);
	}

	/// <summary>
	/// A file name that is already a URL (name-pack entries flagged to use the pack's image URL)
	/// is kept; a bare name is put after the name pack's base URL, or the default image host when
	/// the pack has none. A missing name gives the base URL alone, which LoadImage treats as no image.
	/// </summary>
	static string ImageUrl(string filename, string packUrl, string defaultUrl)
	{
		string baseUrl = string.IsNullOrEmpty(packUrl) ? defaultUrl : packUrl;
		if (string.IsNullOrEmpty(filename))
		{
			return baseUrl;
		}
		if (filename.Contains("://"))
		{
			return filename;
		}
		return baseUrl + filename;
	}

	public static bool WebRequestSuccessful(WWW www)
	{
		return www.isDone && string.IsNullOrEmpty(www.error);
	}

	// ---- toasts ----

	/// <summary>
	/// Shows the message for 2.5 seconds in the XP toast prefab, over the screens and modals
	/// without taking a place in the modal stack. A new message replaces the one showing.
	/// </summary>
	public static void ShowToast(string message)
	{
		ModalController controller = ModalController.Instance();
		if (toast == null)
		{
			toast = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Modals/XPToast"), controller.transform.parent, false);
		}
		else if (toastTimer != null)
		{
			controller.StopCoroutine(toastTimer);
		}
		toast.transform.Find("Text").GetComponent<Text>().text = message;
		toastTimer = controller.StartCoroutine(CloseToastAfterTime(toast, 2.5f));
	}

	static IEnumerator CloseToastAfterTime(GameObject shown, float delay)
	{
		yield return new WaitForSeconds(delay);
		UnityEngine.Object.Destroy(shown);
		if (toast == shown)
		{
			toast = null;
			toastTimer = null;
		}
	}

	public static void ShowSaveToast()
	{
		ShowToast(Translation.GetText("saving-game"));
	}

	public static void ShowSaveToastDone()
	{
		ShowToast(Translation.GetText("game-saved"));
	}

	public static void ShowSaveToastFailed()
	{
		ShowToast(Translation.GetText("save-failed"));
	}

	// ---- markers left by the port ----

	public static void NotFullyPorted(string note = "", [CallerFilePath] string file = "", [CallerLineNumber] int line = 0, [CallerMemberName] string member = "")
	{
		ReportGap("not fully ported", note, file, line, member);
	}

	public static void NotImplemented([CallerFilePath] string file = "", [CallerLineNumber] int line = 0, [CallerMemberName] string member = "")
	{
		ReportGap("not implemented", string.Empty, file, line, member);
	}

	public static void Deprecated([CallerFilePath] string file = "", [CallerLineNumber] int line = 0, [CallerMemberName] string member = "")
	{
		ReportGap("deprecated", string.Empty, file, line, member);
	}

	/// <summary>
	/// Logs the marker once per call site, so hot paths do not flood the log.
	/// </summary>
	static void ReportGap(string kind, string note, string file, int line, string member)
	{
		string site = System.IO.Path.GetFileName(file) + ":" + line;
		if (reportedGaps.Add(site))
		{
			Debug.Log(member + " (" + site + ") is " + kind + (string.IsNullOrEmpty(note) ? string.Empty : ": " + note));
		}
	}
}
