/*
 * Plain data holders and lookup helpers for a league-based management game's leagues, managers,
 * players, fixtures and finances. LeagueData and ManagerData are filled from string field arrays
 * read by position, and LoadNamePack later replaces names and image paths. Their static helpers
 * look up entries in the global Game.instance registries and fall back to "UNKNOWN", -1, 0 or null
 * when an ID is absent. ManagerProfile turns career and season tallies, balance sheets and media
 * question counts into confidence scores, some of which feed into others. The remaining classes
 * are small records and thin wrappers around a List, Dictionary or array, mostly exposing Count or
 * Length as methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Holds all the info from the database / text file so we can create actual League objects later on
public class LeagueData
{
    public short LeagueID;
    public string Name;
    public bool SpecialChars;
    public string PhotoFilename;
    public short BaseImgURLType;
    public short AssociationID;
    public short Division;
    public short NumPromoted;
    public short NumRelegated;
    public short NumRounds;
    public short NumTeams;
    public short SeasonOneStart;
    public short SeasonOneEnd;
    public short SeasonOneBreak;
    public short SeasonOneBreakLength;
    public short SeasonTwoStart;
    public short SeasonTwoEnd;
    public short SeasonTwoBreak;
    public short SeasonTwoBreakLength;
    public short BeginTransferMonth;
    public short BeginTransferDay;
    public short EndTransferMonth;
    public short EndTransferDay;
    public List<Int16> ClubIDs;
    public Dictionary<Int16, Int16> Honours;

    /// <summary>
    /// Leaves Honours null; only the field-array constructor creates it.
    /// </summary>
    public LeagueData()
    {
        LeagueID = 0;
        Name = String.Empty;
        SpecialChars = false;
        PhotoFilename = null;
        BaseImgURLType = 0;
        AssociationID = 0;
        Division = 0;
        NumPromoted = 0;
        NumRelegated = 0;
        NumRounds = 0;
        NumTeams = 0;
        SeasonOneStart = 0;
        SeasonOneEnd = 0;
        SeasonOneBreak = 0;
        SeasonOneBreakLength = 0;
        SeasonTwoStart = 0;
        SeasonTwoEnd = 0;
        SeasonTwoBreak = 0;
        SeasonTwoBreakLength = 0;
        BeginTransferMonth = 0;
        BeginTransferDay = 0;
        EndTransferMonth = 0;
        EndTransferDay = 0;
        ClubIDs = new List<short>();
    }
    /// <summary>
    /// Builds a league from one record by fixed position (0 and 3 to 20), parsing each value as
    /// Int16, so a missing or non-numeric field throws. Several values are then normalised in
    /// sequence, and later blocks overwrite earlier ones, so the order of the steps below matters.
    /// </summary>
    public LeagueData(string[] fields, short[] clubIDs, short[] honours)
    {
        LeagueID = Int16.Parse(fields[0]);
        // Name is built from the division field here; LoadNamePack replaces it when a name pack is
        // applied.
        Name = "League " + fields[4];
        SpecialChars = false;
        PhotoFilename = null;
        BaseImgURLType = 0;
        AssociationID = Int16.Parse(fields[3]);
        Division = Int16.Parse(fields[4]);
        NumPromoted = Int16.Parse(fields[5]);
        NumRelegated = Int16.Parse(fields[6]);
        NumRounds = Int16.Parse(fields[7]);
        NumTeams = Int16.Parse(fields[8]);
        SeasonOneStart = Int16.Parse(fields[9]);
        // Stored one lower than the record value: a record value of 8 is kept as 7, and 1 becomes
        // 0, which the check further down turns into 12.
        SeasonOneStart--;
        SeasonOneEnd = Int16.Parse(fields[10]);
        SeasonOneBreak = Int16.Parse(fields[11]);
        if (SeasonOneBreak > 0)
        {
            // 48 fixtures divided by 52 weeks gives us 1.083333 fixtures against 1 break occuring, so we can use this to calculate the start date of the break based on the current number of weeks
            SeasonOneBreak = (Int16)Math.Min(Math.Ceiling(((float)SeasonOneBreak / 48) * 52), 52);
        }
        SeasonOneBreakLength = Int16.Parse(fields[12]);
        SeasonTwoStart = Int16.Parse(fields[13]);
        SeasonTwoStart--;
        // SeasonTwoEnd is always 0 from this constructor; no record field is read for it.
        SeasonTwoEnd = 0;
        SeasonTwoBreak = Int16.Parse(fields[15]);
        if (SeasonTwoBreak > 0)
        {
            // 48 fixtures divided by 52 weeks gives us 1.083333 fixtures against 1 break occuring, so we can use this to calculate the start date of the break based on the current number of weeks
            SeasonTwoBreak = (Int16)Math.Min(Math.Ceiling(((decimal)SeasonTwoBreak / 48) * 52), 52);
        }
        SeasonTwoBreakLength = Int16.Parse(fields[16]);
        BeginTransferMonth = Int16.Parse(fields[17]);
        BeginTransferDay = Int16.Parse(fields[18]);
        EndTransferMonth = Int16.Parse(fields[19]);
        EndTransferDay = Int16.Parse(fields[20]);
        ClubIDs = new List<short>();
        ClubIDs.AddRange(clubIDs);
        // SeasonOneEnd is only taken from fields[14] when that field is not the text "0";
        // otherwise the value from fields[10] stays.
        if (fields[14] != "0")
        {
            SeasonOneEnd = Int16.Parse(fields[14]);
        }
        // The honours array is read as pairs, and only when its length is even; with an odd length
        // Honours is left null.
        if (honours.Length % 2 == 0)
        {
            Honours = new Dictionary<short, short>();
            // Walks the pairs backwards: honours[i] at an odd index is the year key and honours[i
            // - 1] its value. Example: {5, 2019, 7, 2020} gives 2020 -> 7, then 2019 -> 5. A
            // repeated year makes Dictionary.Add throw.
            for (int i = honours.Length - 1; i > 0; i = i - 2)
            {
                int currentYear = Constants.CONST_GAME_START_YEAR;
                // The cut-off uses the season months as they stand here, before the 0-to-12 fix
                // and the association and continent overrides below. When SeasonOneStart is below
                // SeasonOneEnd only years strictly before CONST_GAME_START_YEAR are kept;
                // otherwise that year itself is kept too.
                if (SeasonOneStart < SeasonOneEnd)
                {
                    if (honours[i] < currentYear)
                        Honours.Add(honours[i], honours[i - 1]);
                }
                else
                {
                    if (honours[i] <= currentYear)
                        Honours.Add(honours[i], honours[i - 1]);
                }
            }
        }

        // A start of 0, which comes from a record value of 1 after the decrement, becomes 12.
        if (SeasonOneStart == 0)
            SeasonOneStart = 12;
        if (SeasonTwoStart == 0)
            SeasonTwoStart = 12;

        // Any round count other than 2, 3 or 4, such as 0 or 5, falls back to 2.
        if (NumRounds != 2 && NumRounds != 3 && NumRounds != 4)
            NumRounds = 2;

        // Fixed season-end values for specific associations. They run after fields[14] is applied,
        // and the continental loop below overwrites them again if the association takes part in a
        // continental competition.
        if (AssociationID == 13)
            SeasonOneEnd = 11;
        else if (AssociationID == 68 || AssociationID == 107)
            SeasonOneEnd = 6;
        else if (AssociationID == 232)
            SeasonOneEnd = 11;
        else if (AssociationID == 32)
            SeasonOneEnd = 1;
        else if (AssociationID == 41)
            SeasonOneEnd = 9;

        // If the association appears in any continental competition, both season-one months are
        // set by its continent from CountryData.GetContinent. Continents other than 2, 3, 4 and 6
        // fall to the default label, which shares case 1's values. A match in several competitions
        // just sets the same values again.
        foreach (ContinentalComp comp in Game.instance.g_continentalCompetitions.Values)
        {
            for (int i = 0; i < comp.associations.Count; i++)
            {
                if (AssociationID == comp.associations[i].associd)
                {
                    switch (CountryData.GetContinent(AssociationID))
                    {
                        default:
                        case 1:
                            SeasonOneStart = 7;
                            SeasonOneEnd = 6;
                            break;
                        case 2:
                        case 3:
                            SeasonOneStart = 1;
                            SeasonOneEnd = 11;
                            break;
                        case 4:
                        case 6:
                            SeasonOneStart = 3;
                            SeasonOneEnd = 10;
                            break;
                    }
                }
            }
        }

        // Applied last, so for these two league IDs it overrides the promoted count read from
        // fields[5].
        if (LeagueID == 3 || LeagueID == 40)
            NumPromoted = 2;
    }
    /// <summary>
    /// Returns link text built by Helpers.GetLinkText from the league's name, or the plain string
    /// "UNKNOWN" when the ID is not in g_LeagueData.
    /// </summary>
    public static string GetLink(int ID)
    {
        string name = "UNKNOWN";
        if (Game.instance.g_LeagueData.ContainsKey(ID))
        {
            name = Helpers.GetLinkText(GetName(ID), Helpers.LinkTextType.League, ID);
        }

        return name;
    }

    /// <summary>
    /// Returns "UNKNOWN" rather than null for an ID not in g_LeagueData.
    /// </summary>
    public static string GetName(int id)
    {
        if (Game.instance.g_LeagueData.ContainsKey(id))
        {
            return Game.instance.g_LeagueData[id].Name;
        }
        return "UNKNOWN";
    }

    /// <summary>
    /// Applies one name-pack record; it needs at least four fields, since fields[3] is read
    /// unconditionally.
    /// </summary>
    public void LoadNamePack(string[] fields)
    {
        // The HTML entity for an apostrophe is turned back into a plain apostrophe.
        Name = fields[1].Replace('ş', 's').Replace("&#39;", "'");
        // True only when fields[2] is exactly "1"; an empty field gives false.
        SpecialChars = (fields[2].Length > 0 && fields[2] == "1");
        PhotoFilename = fields[3];
        // A fifth field of "1" turns the plain filename into a full URL by prefixing
        // NamePackLeagueImageURL.
        if (fields.Length > 4 && fields[4] == "1")
        {
            PhotoFilename = Game.instance.NamePackLeagueImageURL + fields[3];
        }

        // On the China build, a translated name keyed by LeagueID overrides the name-pack name.
        if (Game.instance.IsChinaBuild && Translation.chineseBuildLeagueNames.ContainsKey(LeagueID))
        {
            Name = Translation.chineseBuildLeagueNames[LeagueID];
        }

        // With exactly five fields the fifth is also parsed as BaseImgURLType, so a fifth field of
        // "1" both adds the URL prefix above and stores 1 here; a non-numeric fifth field throws.
        if (fields.Length == 5)
        {
            BaseImgURLType = Int16.Parse(fields[4]);
        }
    }

    /// <summary>
    /// Linear scan over all leagues; returns the first whose Division and AssociationID both match,
    /// in the dictionary's enumeration order, or null when none does.
    /// </summary>
    public static LeagueData GetLeague(int division, int associd)
    {
        Dictionary<int, LeagueData> leagues = Game.instance.g_LeagueData;
        foreach (int leagueId in leagues.Keys)
        {
            if (leagues[leagueId].Division == division && leagues[leagueId].AssociationID == associd) {
                return leagues[leagueId];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns -1 for an unknown league ID instead of throwing.
    /// </summary>
    public static int GetAssocID(int leagueID)
    {
        Dictionary<int, LeagueData> leagues = Game.instance.g_LeagueData;
        if (leagues.ContainsKey(leagueID))
        {
            return leagues[leagueID].AssociationID;
        }

        return -1;
    }
}

/// <summary>
/// Per-season tallies; ManagerProfile divides gamePoints by gamesPlayed for a points-per-game
/// rating and uses the two media counts for media confidence.
/// </summary>
public class SeasonHistory
{
    public int wins;
    public int loses;
    public int draws;
    public int gamesPlayed = 0;
    public double gamePoints;
    public int mediaQuestionsReceived;
    public int mediaQuestionsAnswered;
}
/// <summary>
/// One spell of a manager at a club, holding a SeasonHistory per season ID string.
/// </summary>
public class CareerEntry
{
    public int ClubID;
    public DateTime StartDate;
    public DateTime EndDate;
    public Dictionary<string, SeasonHistory> seasonHistory = new Dictionary<string, SeasonHistory>();

    public CareerEntry()
    {
        ClubID = 0;
        seasonHistory = new Dictionary<string, SeasonHistory>();
    }
    /// <summary>
    /// Seeds the history with an empty SeasonHistory for the starting season, so later lookups by
    /// that season ID find an entry.
    /// </summary>
    public CareerEntry(int clubID, DateTime startDate, string seasonID)
    {
        ClubID = clubID;
        StartDate = startDate;
        seasonHistory.Add(seasonID, new SeasonHistory());
    }
}
/// <summary>
/// Reputation and confidence scores for a manager. CareerHistory is keyed by club ID, and most
/// calculations index the current user's club and the current season directly, so those entries
/// must exist or the dictionary indexers throw.
/// </summary>
public class ManagerProfile
{
    public int clubID;
    public string managerName = String.Empty;
    public double boardConfidence = 50f;
    /// <summary>
    /// Results and financial confidence start at -1 and only get real values from
    /// UpdateAllConfidence or their Calculate methods.
    /// </summary>
    public double resultsConfidence = -1;
    public double financialConfidence = -1;
    public double fansConfidence = 50f;
    public double mediaConfidence = 50f;
    public Dictionary<int, CareerEntry> CareerHistory = new Dictionary<int, CareerEntry>();

    public ManagerProfile()
    {
        clubID = 0;
        managerName = String.Empty;
    }
    public ManagerProfile(int cludID, string name)
    {
        clubID = cludID;
        managerName = name;
    }

    /// <summary>
    /// Financial, results and media are computed first because CalculateFansConfidence reads
    /// mediaConfidence and CalculateBoardConfidence reads media, results and financial confidence,
    /// so each later score uses values set earlier in this same call.
    /// </summary>
    public void UpdateAllConfidence()
    {
        financialConfidence = CalculateFinancialConfidence();
        resultsConfidence = CalculateResultsConfidence();
        mediaConfidence = CalculateMediaConfidence();
        fansConfidence = CalculateFansConfidence();
        boardConfidence = CalculateBoardConfidence();
    }

    /// <summary>
    /// Points per game over every club and season in CareerHistory, plus ManagerLevel. Example: 60
    /// points from 30 games at level 2 gives 4.0. With no games at all the division is 0 / 0 in
    /// doubles, which gives NaN.
    /// </summary>
    public double CalculateCareerManagerRep()
    {
        double totalPoints = 0, gamesPlayed = 0;
        foreach (KeyValuePair<int, CareerEntry> item in CareerHistory)
        {
            foreach (KeyValuePair<string, SeasonHistory> entry in item.Value.seasonHistory)
            {
                totalPoints += entry.Value.gamePoints;
                gamesPlayed += entry.Value.gamesPlayed;
            }
        }
        return (totalPoints / gamesPlayed) + Game.instance.ManagerLevel;
    }

    /// <summary>
    /// Same points-per-game figure but only over the seasons at the current user's club.
    /// </summary>
    public double CalculateCurrentClubManagerRep()
    {
        double totalPoints = 0, gamesPlayed = 0;
        foreach (KeyValuePair<string, SeasonHistory> entry in CareerHistory[Game.GetCurrentUserClubID()].seasonHistory)
        {
            totalPoints += entry.Value.gamePoints;
            gamesPlayed += entry.Value.gamesPlayed;
        }
        return (totalPoints / gamesPlayed) + Game.instance.ManagerLevel;
    }

    /// <summary>
    /// Total games over all seasons at the current user's club.
    /// </summary>
    public int GetGamesPlayedCurrentClub()
    {
        int gamesPlayed = 0;
        foreach (KeyValuePair<string, SeasonHistory> entry in CareerHistory[Game.GetCurrentUserClubID()].seasonHistory)
        {
            gamesPlayed += entry.Value.gamesPlayed;
        }
        return gamesPlayed;
    }
    /// <summary>
    /// Points per game for the current season only, plus ManagerLevel; gamePoints is a double, so
    /// the division by the int gamesPlayed is not truncated.
    /// </summary>
    public double CalculateSeasonRep()
    {
        return (CareerHistory[Game.GetCurrentUserClubID()].seasonHistory[Game.instance.g_season.SeasonID].gamePoints /
               CareerHistory[Game.GetCurrentUserClubID()].seasonHistory[Game.instance.g_season.SeasonID].gamesPlayed) + Game.instance.ManagerLevel;
    }

    /// <summary>
    /// Weights of 0.5, 3 and 1 over a divisor of 5, clamped at zero. Example: media, results and
    /// financial all at 50 give (25 + 150 + 50) / 5 = 45, so all-average inputs land below 50.
    /// </summary>
    public double CalculateBoardConfidence()
    {
        double value = ((mediaConfidence / 2) + (resultsConfidence * 3f) + (financialConfidence * 1f)) / 5f;
        return value > 0f ? value : 0f;
    }

    /// <summary>
    /// Compares the mean of career and season reputation with the club's average rating: equal
    /// values give 50, and each 0.1% above or below moves the score by 1. Example: career 5.0,
    /// season 5.2, club rating 5.0 gives (10.2 / 10 - 1) * 1000 + 50 = 70. Only the lower end is
    /// clamped, at zero.
    /// </summary>
    public double CalculateResultsConfidence()
    {
        double rating = ((CalculateCareerManagerRep() + CalculateSeasonRep()) / (2f * Club.GetAverageRating(clubID)) - 1f) * 1000.0 + 50.0;
        return rating > 0f ? rating : 0f;
    }

    /// <summary>
    /// Season reputation against club rating on the same scale as results confidence, then
    /// multiplied by 4, so a 2% edge gives (20 + 50) * 4 = 280.
    /// </summary>
    public double CalculateFansConfidence()
    {
        double value = ((CalculateSeasonRep() / Club.GetAverageRating(clubID) - 1) * 1000.0 + 50.0) * 4.0;
        // 85% of that is kept and media then shifts it: at media 60, 280 becomes 238 + 9 = 247; at
        // media 30 it becomes 238 - 0.15 * 20 = 235.
        if (mediaConfidence >= 50f)
        {
            value = (value * 0.85) + (mediaConfidence * 0.15);
        }
        else
        {
            value = (value * 0.85) - ((50f - mediaConfidence) * 0.15);
        }
        return value > 0f ? value : 0f;
    }

    /// <summary>
    /// Income over expense summed across every balance sheet of the current user's managed club;
    /// cash injections, transfers in and out and prize money are left out of both sums.
    /// </summary>
    public double CalculateFinancialConfidence()
    {
        double income = 0;
        double expense = 0;
        foreach (BalanceSheet item in Game.instance.ManagedClub[Game.instance.g_currUser].BalanceSheet){
            income += item.Merchandise + item.GateReceipts + item.SeasonTicketReceipts + item.Sponsor + item.TVRevenue + item.OtherIncome;
            expense += item.GroundMaintenance + item.PlayerWages + item.OtherOutgoings + item.StaffWages + item.TrainingGround + item.YouthAcademy +
                         item.Administration + item.Overheads;
        }

        // Break-even gives 50 and each percent of surplus adds 1: income 120 against expense 100
        // gives (1.2 - 1) * 100 + 50 = 70. Clamped at zero, so income of half the expense or less
        // scores 0.
        double value = ((income / expense) - 1f) * 100.0 + 50.0;
        return value > 0f ? value : 0f;
    }

    /// <summary>
    /// Share of this season's media questions answered, scaled so half answered gives 50: 8
    /// answered of 10 received gives (0.8 - 0.5) * 100 + 50 = 80.
    /// </summary>
    public double CalculateMediaConfidence()
    {
        int rand = Game.instance.Random.GetRand(9);
        double confidence = ((double)CareerHistory[Game.GetCurrentUserClubID()].seasonHistory[Game.instance.g_season.SeasonID].mediaQuestionsAnswered / (double)CareerHistory[Game.GetCurrentUserClubID()].seasonHistory[Game.instance.g_season.SeasonID].mediaQuestionsReceived - 0.5) * 100.0 + 50.0;
        // Two of the possible GetRand(9) results scale the score down, to 77% or 86%; any other
        // result leaves it unchanged.
        if (rand == 5)
            confidence *= 0.77;
        else if (rand == 6)
            confidence *= 0.86;
        
        // With fewer than 10 questions received the score is a flat 50, ignoring the ratio and
        // scaling computed above; the random draw is still made.
        if (CareerHistory[Game.GetCurrentUserClubID()].seasonHistory[Game.instance.g_season.SeasonID].mediaQuestionsReceived < 10)
            return confidence = 50.0;
        return confidence > 0 ? confidence : 0;
    }

    /// <summary>
    /// Returns the ManagerData career list for a known manager ID, or null for an unknown one.
    /// </summary>
    public static List<CareerEntry> GetCareerHistory(int managerID)
    {
        List<CareerEntry> career = null;
        Dictionary<int, ManagerData> managers = Game.instance.g_ManagerData;
        if (managers.ContainsKey(managerID))
        {
            career = managers[managerID].CareerHistory;
        }
        return career;
    }
}

// Holds all the info from the database / text file so we can create actual Manager objects later on
public class ManagerData
{
    public string Forename;
    public string Surname;
    public int CountryDataID;
    public bool SpecialChars;
    public DateTime DateOfBirth;
    public int ClubID;
    public string PhotoFilename;
    public int ManagerDataID;
    public List<CareerEntry> CareerHistory;
    public ManagerData()
    {
        Forename = "Forename";
        Surname = "Surname";
        CountryDataID = 0;
        SpecialChars = false;
        DateOfBirth = DateTime.MinValue;
        ClubID = 0;
        PhotoFilename = String.Empty;
        ManagerDataID = 0;
    }
    /// <summary>
    /// Reads one record by position: 1 and 2 are the names, 3 the country, 4 the birth date in
    /// epoch seconds, 5 the club, 8 the special-characters flag and 9 the data ID. Int32.Parse
    /// throws on a non-numeric field.
    /// </summary>
    public ManagerData(string[] fields)
    {
        // Either way, single and double quotes are stripped from both names.
        if (Int32.Parse(fields[0]) != 0)
        {
            Forename = fields[1].Replace("'", String.Empty).Replace("\"", String.Empty);
            Surname = fields[2].Replace("'", String.Empty).Replace("\"", String.Empty);
        }
        else
        {
            Forename = fields[1].Replace("'", String.Empty).Replace("\"", String.Empty);
            Surname = fields[2].Replace("'", String.Empty).Replace("\"", String.Empty);
        }
        CountryDataID = Int32.Parse(fields[3]);
        SpecialChars = (fields[8] == "1");
        // fields[4] is parsed as a 32-bit integer and converted by the FromEpochSeconds extension
        // called on a default DateTime.
        DateOfBirth = new DateTime().FromEpochSeconds(Int32.Parse(fields[4]));

        ClubID = Int32.Parse(fields[5]);

        PhotoFilename = String.Empty;
        ManagerDataID = Int32.Parse(fields[9]);
    }

    /// <summary>
    /// ID 0 is the user's own manager: the name saved in PlayerPrefs is used unless it is missing
    /// or the literal text "null", otherwise the translated "Squad-Manager" text. The result is
    /// written back, so the key exists after this call. Other known IDs give "Forename Surname";
    /// unknown IDs give the translated default.
    /// </summary>
    public static string GetName(int ID)
    {
        string name = Translation.GetText("Squad-Manager");
        if (ID == 0)
        {

            if (PlayerPrefs.HasKey("playerusernamekey1234"))
            {
                string result = PlayerPrefs.GetString("playerusernamekey1234");
                if (result != null && result != "null")
                {
                    name = PlayerPrefs.GetString("playerusernamekey1234");
                }
            }
            PlayerPrefs.SetString("playerusernamekey1234", name);
        }
        else if (Game.instance.g_ManagerData.ContainsKey(ID))
        {
            name = Game.instance.g_ManagerData[ID].Forename + " " + Game.instance.g_ManagerData[ID].Surname;
        }
        return name;
    }

    /// <summary>
    /// Returns 0 for an unknown manager ID.
    /// </summary>
    public static int GetCountryDataID(int ID)
    {
        if (Game.instance.g_ManagerData.ContainsKey(ID))
        {
            return Game.instance.g_ManagerData[ID].CountryDataID;
        }
        return 0;
    }

    /// <summary>
    /// Indexes g_ManagerData directly, so an unknown ID throws KeyNotFoundException.
    /// </summary>
    public static int GetClubID(int managerID)
    {
        return Game.instance.g_ManagerData[managerID].ClubID;
    }
}
public class Manager
{
    public int division;
    public int clubID;
    public int points;
    public string managerName;
}
/// <summary>
/// Thin wrapper over List&lt;Manager&gt;; the indexer and Insert pass straight through, so
/// out-of-range indexes throw as List does, and Count is a method rather than a property.
/// </summary>
public class ManagerList
{
    public List<Manager> List = new List<Manager>();

    public void Add(Manager item)
    {
        List.Add(item);
    }

    public Manager this[int index]
    {
        get
        {
            return List[index];
        }
        set
        {
            List[index] = value;
        }
    }
    public void Insert(int i, Manager set)
    {
        List.Insert(i, set);
    }

    public int Count()
    {
        return List.Count;
    }
}

public class PlayerForBestTeam
{
    public int playerID;
    public int playerPosition;
    public string posString;
    public float playerAvg;
    public int clubID;
}


/// <summary>
/// Wrapper over a string-keyed dictionary: Add throws on a duplicate key, the indexer setter adds
/// or replaces, and the getter throws for a missing key.
/// </summary>
public class BestTeamDictionary
{
    public Dictionary<string, PlayerForBestTeamList> List = new Dictionary<string, PlayerForBestTeamList>();

    public void Add(string key, PlayerForBestTeamList value)
    {
        List.Add(key, value);
    }

    public PlayerForBestTeamList this[string key]
    {
        get
        {
            return List[key];
        }
        set
        {
            List[key] = value;
        }
    }

    public int Count()
    {
        return List.Count;
    }

    public bool ContainsKey(string key)
    {
        return List.ContainsKey(key);
    }
}

/// <summary>
/// Same list-wrapper shape as ManagerList, for best-team candidates.
/// </summary>
public class PlayerForBestTeamList
{
    public List<PlayerForBestTeam> List = new List<PlayerForBestTeam>();

    public void Add(PlayerForBestTeam item)
    {
        List.Add(item);
    }

    public PlayerForBestTeam this[int index]
    {
        get
        {
            return List[index];
        }
        set
        {
            List[index] = value;
        }
    }
    public void Insert(int i, PlayerForBestTeam set)
    {
        List.Insert(i, set);
    }

    public int Count()
    {
        return List.Count;
    }
}



public class BestPlayer
{
    public int playerID;
    public int clubID;
    public int averagePoints;
    public string leagueName;
}

/// <summary>
/// Int-keyed counterpart of BestTeamDictionary with the same Add and indexer behaviour.
/// </summary>
public class BestPlayerDictionary
{
    public Dictionary<int, BestPlayer> List = new Dictionary<int, BestPlayer>();
    public void Add(int key, BestPlayer value)
    {
        List.Add(key, value);
    }

    public BestPlayer this[int key]
    {
        get
        {
            return List[key];
        }
        set
        {
            List[key] = value;
        }
    }

    public int Count()
    {
        return List.Count;
    }

    public bool ContainsKey(int key)
    {
        return List.ContainsKey(key);
    }
}

public class GoldenAwardsPlayer
{
    public int playerID;
    public int totalGoals;
    public int totalCleanSheets;
    public int leagueDivision;
    public string playerName;
    public string leagueName;
}

[Serializable]
public class Turn
{
    /// <summary>
    /// Derived from the list on each read, so it always matches Fixture.Count.
    /// </summary>
    public int NumFixtures { get { return Fixture.Count; } }
    public DateTime Date;
    public List<Fixture> Fixture = new List<Fixture>();
}

public class InjuredPlayers
{

    #region public properties
    public Dictionary<int, ListDate> InjuryStart = new Dictionary<int, ListDate>();
    public Dictionary<int, ListDate> InjuryEnd = new Dictionary<int, ListDate>();
    public Dictionary<int, ListInt> InjuryType = new Dictionary<int, ListInt>();
    #endregion
}

[Serializable]
public class FixtureSet
{
    public DateTime Date;
    public List<Fixture> Fixtures = new List<Fixture>();
}

/// <summary>
/// Base for timed match events holding the player and the time; Goal, Assist and Injury add a type
/// and, for injuries, a length.
/// </summary>
[Serializable]
public class GameEvent
{
    public int playerid;
    public int time;
}

[Serializable]
public class Goal : GameEvent
{
    public int type;
}

[Serializable]
public class Assist : GameEvent
{
    public int type;
}

[Serializable]
public class Injury : GameEvent
{
    public int length;
    public int type;
}

[Serializable]
public class Sub
{
    public int playeronid;
    public int playeroffid;
    public int time;
}

[Serializable]
public class Formation
{
    public int formationid;
    public int clubid;
    public int time;
}

public class PlayerShortlist
{
    public System.DateTime date;
    public string notes;
}

// Contains the status information about the player
public class PlayerStatusInfo
{
    public int shirtNum;

    public int fitness = 100;
    public int settled;
    public int complacency;
    public int handlingPressure;
    public int relationshipToManager;
    public int morale = 4;
    public int happiness = 10;
    public int wages;
    public int contract = 2;
    public int transferStatus;
    public bool firstTeam;

    public System.DateTime transferDate;
    public System.DateTime lastBidDate = DateTime.MinValue;

    public bool retirementWarned;
    public bool injuryWarned;

    /// <summary>
    /// Creates or refreshes one player's status entry in the given dictionary. Example for the
    /// shirtnum 0 case: numbers 1, 7 and 23 already present give 23, and an empty dictionary gives
    /// 1.
    /// </summary>
    public static void Init(Dictionary<int, PlayerStatusInfo> playerStatus, int playerid, int shirtnum = 0)
    {
        int clubid = Game.instance.ManagedClub[Game.instance.g_currUser].ClubID;

        if (shirtnum == 0) // no shirt number set, use the highest one in the squad
        {
            shirtnum = 1;

            foreach (int pid in playerStatus.Keys)
            {
                if (playerStatus[pid].shirtNum > shirtnum)
                    shirtnum = playerStatus[pid].shirtNum;
            }
        }

        // An existing entry is reused, so fields not set below, such as happiness or settled, keep
        // their values.
        if (playerStatus.ContainsKey(playerid) == false)
        {
            playerStatus.Add(playerid, new PlayerStatusInfo());
        }

        playerStatus[playerid].shirtNum = shirtnum;
        // Each value comes from a Player.Calc method with DateTime.MinValue as the date; wages
        // also take the managed club ID read at the top.
        playerStatus[playerid].fitness = Player.CalcFitness(playerid, System.DateTime.MinValue);
        playerStatus[playerid].morale = Player.CalcMorale(playerid, System.DateTime.MinValue);
        playerStatus[playerid].contract = Player.CalcContract(playerid, System.DateTime.MinValue);
        playerStatus[playerid].wages = Player.CalcWages(playerid, clubid, System.DateTime.MinValue);
        playerStatus[playerid].transferStatus = Player.CalcTransferStatus(playerid, System.DateTime.MinValue);

    }
}

public class PlayerRetirementData
{
    public int mode;
    public Dictionary<string, int[]> range = new Dictionary<string, int[]>();

    /// <summary>
    /// Keeps the caller's dictionary reference, replacing the empty one from the field initializer.
    /// </summary>
    public PlayerRetirementData(int mode, Dictionary<string, int[]> range)
    {
        this.mode = mode;
        this.range = range;
    }
}

public class MatchBanHistory
{
    public DateTime Date;
    public int Length;
}

/// <summary>
/// Starts as an empty array, so the indexer throws until Array is replaced. Contains uses LINQ's
/// Enumerable.Contains, and since MatchBanHistory does not override Equals it matches only the same
/// instance.
/// </summary>
public class MatchBanHistoryArray
{
    public MatchBanHistory[] Array = new MatchBanHistory[0];

    public MatchBanHistory this[int index]
    {
        get
        {
            return Array[index];
        }
        set
        {
            Array[index] = value;
        }
    }

    public int Length()
    {
        return Array.Length;
    }

    public bool Contains(MatchBanHistory item)
    {
        return Array.Contains(item);
    }
}

/// <summary>
/// CalculateFinancialConfidence sums six of the income fields, all but cash injection, transfers in
/// and prize money, against eight outgoing fields, all but transfers out.
/// </summary>
public class BalanceSheet
{
    public double PlayerWages;
    public double SeasonTicketReceipts;
    public double TVRevenue;
    public double Sponsor;
    public double Merchandise;
    public double GateReceipts;
    public double CashInjection;
    public double TransfersIn;
    public double PrizeMoney;
    public double OtherIncome;

    public double GroundMaintenance;
    public double TransfersOut;
    public double OtherOutgoings;
    public double StaffWages;
    public double TrainingGround;
    public double YouthAcademy;
    public double Administration;
    public double Overheads;
};

public class FixtureInfo
{
    public int NumSubs;
    public int AssocID;
    public int CompID;
    public int Round;
}

public class PromotionLog
{
    /// <summary>
    /// Fixed-size arrays, all zero until filled.
    /// </summary>
    public int[] PromotedClubs = new int[7];
    public int[] RelegatedClubs = new int[4];
}

public class SeasonLog
{
    public string SeasonID;
    /// <summary>
    /// Chains with association -1 and a null season ID, so Leagues gets one entry per league whose
    /// AssociationID equals -1.
    /// </summary>
    public SeasonLog() : this(-1, null) { }

    public List<PromotionLog> Leagues = new List<PromotionLog>();
    public int CupWinners = -1;
    public Dictionary<int, int> MatchBan = new Dictionary<int, int>();

    /// <summary>
    /// Adds one empty PromotionLog per league in g_LeagueData belonging to the association, in the
    /// dictionary's enumeration order.
    /// </summary>
    public SeasonLog(int associd, string seasonid)
    {
        foreach (int id in Game.instance.g_LeagueData.Keys)
        {
            if (Game.instance.g_LeagueData[id].AssociationID == associd)
                Leagues.Add(new PromotionLog());
        }
        SeasonID = seasonid;
    }
}

public class CupData
{
    public string Name;
    public string LogoFilename;

    /// <summary>
    /// Name and logo are read only when the record has enough fields, but fields[0] is always
    /// parsed as the cup ID, so an empty array or a non-numeric first field throws.
    /// </summary>
    public void LoadNamePack(string[] fields)
    {
        if (fields.Length > 1)
        {
            Name = fields[1];
        }
        if (fields.Length > 3)
        {
            LogoFilename = fields[3];
        }
        // A fifth field of "1" turns the logo filename into a full URL by prefixing
        // NamePackCupImageURL.
        if (fields.Length > 4 && fields[4] == "1")
        {
            LogoFilename = Game.instance.NamePackCupImageURL + fields[3];
        }

        // Whenever the cup ID has an entry in chineseBuildCupNames, that name replaces the
        // name-pack name.
        if (Translation.chineseBuildCupNames.ContainsKey(Int32.Parse(fields[0])))
        {
            Name = Translation.chineseBuildCupNames[Int32.Parse(fields[0])];
        }
    }
}
