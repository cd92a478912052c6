/*
 * Answers questions about a player, looked up by ID: club, association, name, age, rating over
 * time, potential, value, wages, morale, fitness, injury and suspension. It reads shared state on
 * Game.instance, such as the player data, the club maps, the transfer history, the injury tables
 * and the rating cache, and it writes back into the current user's ManagedClub status records.
 * Many derived values are made repeatable by seeding the shared Game.instance.Random from the game
 * seed and the player ID, drawing, and then restoring the earlier seed. Ratings come from
 * playerRatingCache, a table with 25 yearly slots per player. FillPlayerRatingCache fills it the
 * first time a caller finds slot 0 at zero, and GetRating interpolates month by month between
 * slots. Squad actions (first or reserve team moves, lineup swaps, release, paid signing through a
 * server request, retirement and respawn) check the club-size limits before they change the
 * managed club and refresh the UI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using TMPro;
using UnityEngine;

public class Player
{
    /// <summary>
    /// Keyed by player ID. PickBestRatingPath writes pathID, ageOffset and ratingOffset into an
    /// existing entry and never adds one, so each player's entry must already be in the dictionary
    /// before it is called.
    /// </summary>
    public static Dictionary<int, PlayerRatingPath> playerRatingPath = new Dictionary<int, PlayerRatingPath>();
    /// <summary>
    /// A rating curve indexed by approximate age plus an offset, with 51 entries (indices 0 to 50).
    /// It stays at 75 up to index 15, climbs to 99 at indices 28 to 31, then falls to 83 at index
    /// 50. PickBestRatingPath moves a player's age offset along this curve until the curve reaches
    /// the player's adjusted rating.
    /// </summary>
    public static short[] ratingPathOptions = new short[]
    {
        75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75,
        76, 79, 83, 86, 88, 90, 92, 94, 95, 96, 97, 98, 99, 99, 99, 99,
        98, 98, 97, 97, 96, 96, 95, 94, 93, 92, 91, 90, 89, 88, 87, 86, 85, 84, 83
    };
    /// <summary>
    /// Indexed by the randomness value from GetPlayerPotentialRandomness. Row r holds {offset,
    /// weight} pairs from -r to +r for Helpers.WeightedRand, and the weights of rows 1 to 5 each
    /// add up to 100. With randomness 2, for example, the offset is 0 with weight 50, ±1 with
    /// weight 15 each, and ±2 with weight 10 each.
    /// </summary>
    public static short[][][] potentialAlterationChance = new short[][][]
    {
        new short[][]
        {
            new short[] { 0, 10 }
        },
        new short[][]
        {
            new short[] { -1, 15 }, new short[] { 0, 70 }, new short[] { 1, 15 }
        },
        new short[][]
        {
            new short[] { -2, 10 }, new short[] { -1, 15 }, new short[] { 0, 50 }, new short[] { 1, 15 }, new short[] {2, 10}
        },
        new short[][]
        {
            new short[] { -3, 6 }, new short[] { -2, 10 }, new short[] { -1, 15 }, new short[] { 0, 38 }, new short[] { 1, 15 }, new short[] { 2, 10 }, new short[] {3, 6}
        },
        new short[][]
        {
            new short[] { -4, 4 }, new short[] { -3, 6 }, new short[] { -2, 10 }, new short[] { -1, 15 }, new short[] { 0, 30 }, new short[] { 1, 15 }, new short[] { 2, 10 }, new short[] {3, 6}, new short[] {4, 4}
        },
        new short[][]
        {
            new short[] { -5, 2 }, new short[] { -4, 4 }, new short[] { -3, 6 }, new short[] { -2, 10 }, new short[] { -1, 15 }, new short[] { 0, 26 }, new short[] { 1, 15 }, new short[] { 2, 10 }, new short[] { 3, 6 }, new short[] { 4, 4 }, new short[] { 5, 2 }
        }
    };
    /// <summary>
    /// Keyed by description code from GetDescription. Each key holds two {age, weight} tables,
    /// chosen by GetPotentialAgeRatingBracket: [0] for potential below 94 and [1] for 94 and above.
    /// Every description passed in by GetPotentialAge must be one of these keys, or the dictionary
    /// lookup throws.
    /// </summary>
    public static Dictionary<int, int[][, ]> _potentialAgeData = new Dictionary<int, int[][, ]>
    {
        { 1, new int[][, ]{new int[,]{{24,1},{25,2},{26,5},{27,10},{28,20},{29,40},{30,10},{31,5},{32,2}},new int[,]{{24,1},{25,1},{26,2},{27,5},{28,20},{29,40},{30,10},{31,5},{32,2}}}},
        { 10, new int[][, ]{new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,40},{29,20},{30,10},{31,5},{32,2}},new int[,]{{23,1},{24,1},{25,2},{26,5},{27,10},{28,40},{29,20},{30,10},{31,5},{32,2}}}},
        { 11, new int[][, ]{new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,40},{29,20},{30,10},{31,5},{32,2}},new int[,]{{23,1},{24,1},{25,2},{26,5},{27,10},{28,40},{29,20},{30,10},{31,5},{32,2}}}},
        { 12, new int[][, ]{new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,40},{29,20},{30,10},{31,5},{32,2}},new int[,]{{23,1},{24,1},{25,2},{26,5},{27,10},{28,40},{29,20},{30,10},{31,5},{32,2}}}},
        { 13, new int[][, ]{new int[,]{{23,1},{24,1},{25,10},{26,20},{27,40},{28,20},{29,10},{30,5},{31,2}},new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,20},{29,10},{30,5},{31,2}}}},
        { 14, new int[][, ]{new int[,]{{23,1},{24,1},{25,10},{26,20},{27,40},{28,20},{29,10},{30,5},{31,2}},new int[,]{{23,1},{24,1},{25,10},{26,20},{27,40},{28,20},{29,10},{30,5},{31,2}}}},
        { 20, new int[][, ]{new int[,]{{23,1},{24,1},{25,10},{26,20},{27,40},{28,20},{29,10},{30,5},{31,2}},new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,20},{29,10},{30,5},{31,2}}}},
        { 21, new int[][, ]{new int[,]{{24,1},{25,1},{26,5},{27,10},{28,20},{29,40},{30,20},{31,10},{32,5},{33,2}},new int[,]{{24,1},{25,1},{26,2},{27,5},{28,20},{29,40},{30,20},{31,10},{32,5},{33,2}}}},
        { 22, new int[][, ]{new int[,]{{23,1},{24,1},{25,10},{26,20},{27,40},{28,20},{29,10},{30,5},{31,2}},new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,20},{29,10},{30,5},{31,2}}}},
        { 23, new int[][, ]{new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,40},{29,20},{30,10},{31,5},{32,2}},new int[,]{{23,1},{24,1},{25,2},{26,5},{27,10},{28,40},{29,20},{30,10},{31,5},{32,2}}}},
        { 24, new int[][, ]{new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,40},{29,20},{30,10},{31,5},{32,2}},new int[,]{{23,1},{24,1},{25,2},{26,5},{27,10},{28,40},{29,20},{30,10},{31,5},{32,2}}}},
        { 25, new int[][, ]{new int[,]{{23,1},{24,1},{25,10},{26,20},{27,40},{28,20},{29,10},{30,5},{31,2}},new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,20},{29,10},{30,5},{31,2}}}},
        { 27, new int[][, ]{new int[,]{{23,1},{24,1},{25,10},{26,20},{27,40},{28,20},{29,10},{30,5},{31,2}},new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,20},{29,10},{30,5},{31,2}}}},
        { 28, new int[][, ]{new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,40},{29,20},{30,10},{31,5},{32,2}},new int[,]{{23,1},{24,1},{25,2},{26,5},{27,10},{28,40},{29,20},{30,10},{31,5},{32,2}}}},
        { 40, new int[][, ]{new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,40},{29,20},{30,10},{31,5},{32,2}},new int[,]{{23,1},{24,1},{25,2},{26,5},{27,10},{28,40},{29,20},{30,10},{31,5},{32,2}}}},
        { 41, new int[][, ]{new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,40},{29,20},{30,10},{31,5},{32,2}},new int[,]{{23,1},{24,1},{25,2},{26,5},{27,10},{28,40},{29,20},{30,10},{31,5},{32,2}}}},
        { 42, new int[][, ]{new int[,]{{23,1},{24,1},{25,10},{26,20},{27,40},{28,20},{29,10},{30,5},{31,2}},new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,20},{29,10},{30,5},{31,2}}}},
        { 43, new int[][, ]{new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,40},{29,20},{30,10},{31,5},{32,2}},new int[,]{{23,1},{24,1},{25,2},{26,5},{27,10},{28,40},{29,20},{30,10},{31,5},{32,2}}}},
        { 44, new int[][, ]{new int[,]{{23,1},{24,1},{25,5},{26,10},{27,20},{28,40},{29,20},{30,10},{31,5},{32,2}},new int[,]{{23,1},{24,1},{25,2},{26,5},{27,10},{28,40},{29,20},{30,10},{31,5},{32,2}}}},
    };

    /// <summary>
    /// Second-level indices into _potentialAgeData, as returned by GetPotentialAgeRatingBracket.
    /// </summary>
    public const int CONST_POTENTIAL_AGE_RATING_60_TO_93 = 0;
    public const int CONST_POTENTIAL_AGE_RATING_94_TO_99 = 1;
    /// <summary>
    /// Pending signing details. SignPlayer records them just before it posts the server request.
    /// SignPlayerCallback reads the signed player ID from the response rather than from these
    /// fields.
    /// </summary>
    public static string signPlayerType = "";
    public static int signPlayerPlayerID = 0;
    public static int signPlayerClubID = 0;
    public static int signPlayerCost = 0;
    /// <summary>
    /// Last index of _averageRetirementAge, as returned by GetRetirementRatingBracket. Bracket 1
    /// starts at 89, not 90.
    /// </summary>
    private const int CONST_RETIREMENT_RATING_60_TO_89 = 0;
    private const int CONST_RETIREMENT_RATING_90_TO_99 = 1;

    /// <summary>
    /// Indexed as [position, longevity, bracket]. Position 0 is a preferred position of exactly 1,
    /// and 1 is everyone else. Longevity 0 is "good" and 1 is anything else. Each cell is an {age,
    /// weight} table. For goalkeepers the two longevity tables are identical, peaking at 36 or at
    /// 38 in the higher bracket. For others, good longevity peaks at 36 or 37, while poor longevity
    /// peaks at 34 or 35.
    /// </summary>
    public static int[,,][,] _averageRetirementAge = new int[2, 2, 2][,]
    {
        {
            {
                new int[,]{{32,20},{33,40},{34,80},{35,150},{36,400},{37,150},{38,80},{39,40},{40,20},{41,10}},
                new int[,]{{33,10},{34,20},{35,40},{36,80},{37,150},{38,400},{39,150},{40,80},{41,40},{42,20},{43,10}}
            },
            {
                new int[,]{{32,20},{33,40},{34,80},{35,150},{36,400},{37,150},{38,80},{39,40},{40,20},{41,10}},
                new int[,]{{33,10},{34,20},{35,40},{36,80},{37,150},{38,400},{39,150},{40,80},{41,40},{42,20},{43,10}}
            }
        },
        {
            {
                new int[,]{{32,20},{33,40},{34,80},{35,150},{36,400},{37,150},{38,80},{39,40},{40,20},{41,10},{42, 5},{43, 4},{44, 3}},
                new int[,]{{33,20},{34,40},{35,80},{36,150},{37,400},{38,150},{39,80},{40,40},{41,20},{42,10},{43, 5},{44, 4},{45, 3}}
            },
            {
                new int[,]{{32,80},{33,150},{34,400},{35,150},{36,80},{37,40},{38,20},{39,10},{40, 5},{41, 4},{42, 3}},
                new int[,]{{32,40},{33,80},{34,150},{35,400},{36,150},{37,80},{38,40},{39,20},{40,10},{41, 5},{42, 4},{43, 3}}
            }
        },
    };

    /// <summary>
    /// Builds one stats row per club the player has been at this season, gathered from the starting
    /// club and the transfer history. If no real stats exist, it returns empty rows that carry only
    /// a ClubID.
    /// </summary>
    public static List<PlayerStats> GetStats(int playerID)
    {
        List<PlayerStats> stats = new List<PlayerStats>();
        // Passing DateTime.MinValue resolves to the current date. An association of 0 means the
        // player has no club anywhere, so an empty list comes back.
        int assocID = GetAssociationID(playerID, DateTime.MinValue);
        if (assocID == 0)
        {
            return stats;
        }

        DateTime today = Game.instance.CurrentDate;
        // The association's season data is brought up to date first, so the season ID and start
        // date read below reflect today.
        Association.BringUpToDate(assocID, today);

        List<int> clubList = new List<int>();
        int clubID = GetClubID(playerID);
        if (clubID <= 0)
        {
            return stats;
        }

        int assocID2 = Club.GetAssociationID(clubID);
        string seasonID = Association.GetCurrentSeasonID(assocID2);
        // The season start is snapped down by the Floor extension with a 30-day span, then moved
        // to the first of its month. The result is compared with the game start to decide whether
        // the starting club belongs to this season.
        DateTime seasonStartDate = Association.GetSeasonStartDate(assocID2, seasonID).Floor(new TimeSpan(30, 0, 0, 0));
        DateTime seasonStartMonth = new DateTime(seasonStartDate.Year, seasonStartDate.Month, 1);
        // The club the player held at game start counts only when this season's month began no
        // later than the game start date.
        if (seasonStartMonth <= Game.instance.StartDate && Game.instance.g_playerclub_int.ContainsKey(playerID))
        {
            int ClubID = Game.instance.g_playerclub_int[playerID];
            if (ClubID != 0)
            {
                clubList.Add(ClubID);
            }
        }

        // Each club the player moved into appears once, in history order. A club ID of 0 and clubs
        // already listed are skipped, and the player may be anywhere in PlayersIn.
        for (int i = 0; i < Game.instance.g_transferhistory.Count; i++)
        {
            Transfer tp = Game.instance.g_transferhistory[i];
            if (tp.PlayersIn.Contains(playerID) && tp.ClubIDNew != 0 && !clubList.Contains((int)tp.ClubIDNew))
            {
                clubList.Add((int)tp.ClubIDNew);
            }
        }

        // If no starting club or transfer applies, the current club alone is used, so the stats
        // lookup always gets at least one club.
        if (clubList.Count == 0)
        {
            clubList.Add(clubID);
        }

        // Passing false counts every competition except type 5, not just league fixtures.
        Dictionary<float, PlayerStats> currentSeasonStats = GetCurrentSeasonStats(playerID, clubList.ToArray(), false);
        if (currentSeasonStats.Count > 0)
        {
            stats.AddRange(currentSeasonStats.Values.ToArray());
        }

        // With no stats found, one empty PlayerStats per collected club is returned, so callers
        // still get a row per club with zero counts.
        if (stats.Count == 0)
        {
            int numClubs = clubList.Count;
            for (int j = 0; j < numClubs; j++)
            {
                stats.Add(new PlayerStats());
                stats[j].ClubID = clubList[j];
            }
        }

        return stats;
    }

    /// <summary>
    /// Returns the current user's status record for the player. For a player at the user's club, a
    /// missing record is logged and created with PlayerStatusInfo.Init before it is read. For a
    /// player elsewhere, the record is returned only if one is still stored; otherwise the result
    /// is null, so callers outside the user's club must check it.
    /// </summary>
    public static PlayerStatusInfo GetStatus(int playerID)
    {
        ManagedClub userClub = Game.GetCurrentUserClub(0);
        int currClubID = userClub.ClubID;
        int clubID = GetClubID(playerID, DateTime.MinValue);
        PlayerStatusInfo statusInfo = null;
        if (clubID == currClubID)
        {
            if (!userClub.PlayerStatus.ContainsKey(playerID))
            {
                Debug.LogError("Player::GetStatus() - PlayerStatus was not found for playerid " + playerID);
                PlayerStatusInfo.Init(userClub.PlayerStatus, playerID, 0);
            }

            statusInfo = userClub.PlayerStatus[playerID];
        }
        else if (userClub.PlayerStatus.ContainsKey(playerID))
        {
            statusInfo = userClub.PlayerStatus[playerID];
        }

        return statusInfo;
    }

    public static Color GetPositionColour(int playerID)
    {
        // The Dictionary indexer throws for an ID missing from g_PlayerData, so this needs an
        // existing player.
        return Game.instance.g_PlayerData[playerID].positionColour;
    }

    /// <summary>
    /// Returns the mask of the "generic" position group the given position belongs to.
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public static int GetGenericPositionMask(int position)
    {
        // Checks the bit groups in a fixed order and returns the first that matches: bit 1, then
        // mask 14, then mask 8176, and anything else, including 0, gives 57344. For example,
        // position 6 (bits 2 and 4) gives 14, and position 0 gives 57344.
        var genericMask = 0;
        if ((position & 1) != 0)
        {
            genericMask = 1;
        }
        else if ((position & 14) != 0)
        {
            genericMask = 14;
        }
        else if ((position & 8176) != 0)
        {
            genericMask = 8176;
        }
        else
        {
            genericMask = 57344;
        }

        return genericMask;
    }

    public static int GetSeasonPotentialNumGamesSoFar(int playerID, int clubID)
    {
        // The season window always comes from the current user's association, whichever club is
        // passed in.
        int assocID = Game.instance.ManagedClub[Game.instance.g_currUser].AssociationID;
        string seasonID = Game.instance.g_association[assocID].CurrentSeason;
        DateTime seasonStartDate = Association.GetSeasonStartDate(assocID, seasonID);
        DateTime transferDate = seasonStartDate;
        // A recorded last transfer date replaces the season start as the lower bound, so only
        // fixtures since the move are counted.
        DateTime transferDateTemp = Game.instance.g_PlayerData[playerID].LastTransferDate;
        if (transferDateTemp != DateTime.MinValue)
        {
            transferDate = transferDateTemp;
        }

        int numGamesPlayed = 0;
        List<Club.PlayedFixtureDetails> playedFixtures = Club.GetPlayedFixtures(clubID, transferDate, Game.instance.CurrentDate);
        int count = playedFixtures.Count;
        for (int i = 0; i < count; i++)
        {
            if (playedFixtures.Contains(playedFixtures[i]))
            {
                var fix = playedFixtures[i].fixture;
                var compType = fix.competitiontype;
                var fixtureDate = playedFixtures[i].fixturetime;
                // A fixture counts if it is after any recorded transfer date, the player was not
                // injured on its date, and it is not competition type 5. The result is the number
                // of games the player could have played.
                if (!(transferDateTemp != DateTime.MinValue && fixtureDate <= transferDateTemp) && !IsInjured(playerID, fixtureDate) && compType != 5)
                {
                    numGamesPlayed++;
                }
            }
        }

        return numGamesPlayed;
    }


    /// <summary>
    /// Sums GetPlayerShareOfMatch over the club's scheduled fixtures that involve the club, are not
    /// competition type 5, and have a non-zero possession[0]. GetCurrentSeasonStats uses that same
    /// test to skip fixtures.
    /// </summary>
    public static float GetCurrentSeasonNumGamesPlayed(int playerID, int clubID)
    {
        List<ClubScheduleInfo> schedule = Club.GetSchedule(clubID);
        float num = 0f;
        for (int i = 0; i < schedule.Count; i++)
        {
            Fixture f = schedule[i].Fixture;
            if (f.possession[0] != 0 && f.competitiontype != 5 && (f.clubid[0] == clubID || f.clubid[1] == clubID))
            {
                num += GetPlayerShareOfMatch(f, playerID, clubID);
            }
        }

        return num;
    }

    /// <summary>
    /// Walks the schedule backwards from its last entry and stops after numGames qualifying
    /// fixtures. It uses the same filters as GetCurrentSeasonNumGamesPlayed, so with the default of
    /// 10 the result is at most 10.
    /// </summary>
    public static float GetRecentNumGamesPlayed(int playerID, int clubID, int numGames = 10)
    {
        List<ClubScheduleInfo> schedule = Club.GetSchedule(clubID);
        float num = 0f;
        int count = 0;
        for (int i = schedule.Count - 1; i >= 0 && count < numGames; i--)
        {
            Fixture f = schedule[i].Fixture;
            if (f.possession[0] == 0 || f.competitiontype == 5 || (f.clubid[0] != clubID && f.clubid[1] != clubID))
            {
                continue;
            }

            num += GetPlayerShareOfMatch(f, playerID, clubID);
            count++;
        }

        return num;
    }

    public static float GetPlayerShareOfMatch(Fixture fixture, int playerID, int clubID)
    {
        // The club is matched only against clubid[0]. Any other club reads the team-2 arrays, so
        // callers must pass a fixture that involves the club.
        var isMyTeam = fixture.clubid[0] == clubID;
        var playerIDIndex = isMyTeam ?
            Array.IndexOf(fixture.tm1_playerid, playerID) :
            Array.IndexOf(fixture.tm2_playerid, playerID);

        var playerShareOfMatch = 0f;
        // Slots 0 to 10 score 1 if timefinished is 45 or more, otherwise 0.5; a starter taken off
        // at 30 gives 0.5. Later slots score 0.5 when timestarted is between 0 and 75 inclusive,
        // so a player brought on at 60 gives 0.5, and one brought on at 80, or with a negative
        // start time, gives 0.
        if (playerIDIndex > -1 && playerIDIndex <= 10)
        {
            var timeFinished = isMyTeam ? fixture.tm1_timefinished[playerIDIndex] : fixture.tm2_timefinished[playerIDIndex];
            playerShareOfMatch = timeFinished >= 45 ? 1f : 0.5f;
        }
        else if (playerIDIndex != -1)
        {
            var timeStarted = isMyTeam ? fixture.tm1_timestarted[playerIDIndex] : fixture.tm2_timestarted[playerIDIndex];
            playerShareOfMatch = timeStarted >= 0 && timeStarted <= 75 ? 0.5f : 0f;
        }
        return playerShareOfMatch;
    }

    /// <summary>
    /// Scans every league fixture list for the given clubs and builds one PlayerStats per club the
    /// player appeared for. Entries are keyed 0, 1, 2 and so on as floats, in the order they are
    /// created. justLeagueData limits the scan to competition type 2; otherwise every type except 5
    /// is included.
    /// </summary>
    public static Dictionary<float, PlayerStats> GetCurrentSeasonStats(int playerID, int[] clubIDs, bool justLeagueData = true)
    {
        Dictionary<float, PlayerStats> returnStats = new Dictionary<float, PlayerStats>();
        int form = 0;
        int formNum = 0;
        int numLeagues = Game.instance.g_season.Leagues.Count;
        for (int i = 0; i < numLeagues; i++)
        {
            League league = Game.instance.g_season.Leagues[i];
            var numClubs = league.NumClubs;
            foreach (int clubID in clubIDs)
            {
                // Only clubs that are members of this league are scanned for this league, so each
                // club's schedule is read once per league that lists it.
                if (!league.ClubID.Contains((short)clubID))
                {
                    continue;
                }

                List<ClubScheduleInfo> schedule = Club.GetSchedule(clubID);
                var numFixtures = schedule.Count;
                bool fixtureFound = false;
                for (int n = 0; n < numFixtures; n++)
                {
                    Fixture f = schedule[n].Fixture;
                    // Fixtures outside the chosen competition types take the else branch, which
                    // only records that the schedule had fixtures.
                    if ((f.competitiontype == 2 && justLeagueData) || (f.competitiontype != 5 && !justLeagueData))
                    {
                        if (f.possession[0] == 0)
                        {
                            continue;
                        }

                        // fixtureFound is set before the club check, so any fixture with non-zero
                        // possession in the chosen types counts, even if it does not involve this
                        // club.
                        fixtureFound = true;
                        if (f.clubid[0] != clubID && f.clubid[1] != clubID)
                        {
                            continue;
                        }

                        int result = -1;
                        int result2 = -1;
                        // Each team side has 18 player slots. A slot counts only when its
                        // performance is non-zero, so a listed player with performance 0 is
                        // treated as not having played.
                        for (int k = 0; k < 18; k++)
                        {
                            if (f.tm1_playerid[k] == playerID && f.tm1_performance[k] != 0)
                            {
                                result = k;
                                break;
                            }
                        }

                        if (result == -1)
                        {
                            for (int l = 0; l < 18; l++)
                            {
                                if (f.tm2_playerid[l] == playerID)
                                {
                                    if (f.tm2_performance[l] != 0)
                                    {
                                        result2 = l;
                                        break;
                                    }
                                }
                            }
                        }

                        if (result == -1 && result2 == -1)
                        {
                            continue;
                        }

                        int my_ClubID = 0;
                        // The row is filed under the side the player was found on, which may
                        // differ from the club being scanned.
                        my_ClubID = result != -1 ? f.clubid[0] : f.clubid[1];
                        int index = -1;
                        // Finds this club's existing row by trying the keys 0 up to Count-1 in
                        // order. The int index converts to the dictionary's float key.
                        for (int index2 = 0; index2 < returnStats.Count; index2++)
                        {
                            if (returnStats[index2].ClubID == my_ClubID)
                            {
                                index = index2;
                                break;
                            }
                        }

                        // A new row starts fresh form totals and records the club's association,
                        // the season and the league name.
                        if (index == -1)
                        {
                            index = returnStats.Count;
                            form = 0;
                            formNum = 0;
                            returnStats.Add(index, new PlayerStats());
                            returnStats[index].associationid = Club.GetAssociationID(my_ClubID);
                            returnStats[index].Season = Game.instance.g_season.SeasonID;
                            returnStats[index].ClubID = my_ClubID;
                            returnStats[index].Comp = Game.instance.g_LeagueData[league.LeagueDataID].Name;
                        }

                        // A start time of 0 counts as a full appearance, and a positive start time
                        // counts as a substitute appearance. A negative start time adds neither an
                        // appearance nor form.
                        if (result != -1)
                        {
                            if (f.tm1_timestarted[result] == 0)
                            {
                                returnStats[index].App++;
                                form += f.tm1_performance[result];
                                returnStats[index].form.Add(f.tm1_performance[result]);
                                formNum++;
                            }
                            else if (f.tm1_timestarted[result] > 0)
                            {
                                returnStats[index].SubApp++;
                                form += f.tm1_performance[result];
                                returnStats[index].form.Add(f.tm1_performance[result]);
                                formNum++;
                            }

                            // A clean sheet is credited when the player's position has bit 1 and
                            // the opposing side, score[1] for team 1, scored nothing.
                            if ((PlayerData.GetPosition(playerID) & 1) != 0 && f.score[1] == 0)
                            {
                                returnStats[index].CS += 1;
                            }
                        }
                        else
                        {
                            if (f.tm2_timestarted[result2] == 0)
                            {
                                returnStats[index].App++;
                                form += f.tm2_performance[result2];
                                returnStats[index].form.Add(f.tm2_performance[result2]);
                                formNum++;
                            }
                            else if (f.tm2_timestarted[result2] > 0)
                            {
                                returnStats[index].SubApp++;
                                form += f.tm2_performance[result2];
                                returnStats[index].form.Add(f.tm2_performance[result2]);
                                formNum++;
                            }

                            if ((PlayerData.GetPosition(playerID) & 1) != 0 && f.score[0] == 0)
                            {
                                returnStats[index].CS += 1;
                            }
                        }

                        // Goals credited to the player with type 4 count as OG; every other type
                        // counts as GS.
                        for (int n2 = 0; n2 < f.goal.Count; n2++)
                        {
                            if (f.goal[n2].playerid == playerID)
                            {
                                if (f.goal[n2].type == 4)
                                {
                                    returnStats[index].OG++;
                                }
                                else
                                {
                                    returnStats[index].GS++;
                                }
                            }
                        }

                        for (int i3 = 0; i3 < f.assist.Count; i3++)
                        {
                            if (f.assist[i3].playerid == playerID)
                            {
                                returnStats[index].Ass++;
                            }
                        }

                        if (f.manofmatch == playerID)
                        {
                            returnStats[index].MoM++;
                        }

                        // AvP is the running form total divided by full plus substitute
                        // appearances. For example, performances of 7 and 8 over two appearances
                        // give 7.5.
                        if (returnStats[index].App > 0 || returnStats[index].SubApp > 0)
                        {
                            returnStats[index].AvP = (float)form / (float)(returnStats[index].App + returnStats[index].SubApp);
                        }

                        for (int i4 = 0; i4 < f.yellow.Count; i4++)
                        {
                            if (f.yellow[i4].playerid == playerID)
                            {
                                returnStats[index].YC++;
                            }
                        }

                        for (int i5 = 0; i5 < f.red.Count; i5++)
                        {
                            if (f.red[i5].playerid == playerID)
                            {
                                returnStats[index].RC++;
                            }
                        }
                    }
                    else
                    {
                        fixtureFound = true;
                    }
                }

                // When a club's schedule had fixtures but every one passed the type filter with
                // possession[0] equal to zero, the remaining clubs for this league are skipped.
                if (!fixtureFound && numFixtures != 0)
                {
                    break;
                }
            }
        }

        return returnStats;
    }

    /// <summary>
    /// Gives the league-only form of GetCurrentSeasonStats, counting competition type 2 fixtures
    /// only.
    /// </summary>
    public static Dictionary<float, PlayerStats> GetCurrentLeagueStats(int playerID, int[] clubIDs)
    {
        Helpers.NotFullyPorted();
        return GetCurrentSeasonStats(playerID, clubIDs, true);
    }

    public static string GetLink(int playerID, bool longName = false)
    {
        // A player ID with no data gives the literal text "UNKNOWN", not a translated string.
        // Otherwise the link text uses the short name from GetName.
        string returnText = "UNKNOWN";
        if (PlayerData.PlayerExists(playerID))
        {
            returnText = Helpers.GetLinkText(GetName(playerID), Helpers.LinkTextType.Player, playerID);
        }
        return returnText;
    }

    public static bool IsChineseBuildPlayer(int playerID)
    {
        // True when the player's data ID is a key in Translation.chineseBuildPlayerNames.
        return Translation.chineseBuildPlayerNames.ContainsKey(PlayerData.GetPlayerDataID(playerID));
    }

    public static string GetName(int playerID, bool longName = false)
    {
        return GetName(playerID, 0, longName);
    }

    /// <summary>
    /// Builds the display name. When longName is false, maxLength is ignored and the result comes
    /// from GetShortName.
    /// </summary>
    public static string GetName(int playerID, int maxLength, bool longName = false)
    {
        if (!PlayerData.PlayerExists(playerID))
        {
            return Translation.GetText("string-Unknown");
        }

        if (longName)
        {
            string forename = PlayerData.GetForename(playerID);
            string surname = PlayerData.GetSurname(playerID);
            // Respawned players use the generated respawn name in place of the stored one.
            if (PlayerData.GetPlayerRespawnDate(playerID) != DateTime.MinValue)
            {
                string[] respawnName = GetRespawnName(playerID);
                forename = respawnName[0];
                surname = respawnName[1];
            }

            // On the China build, an empty forename gives the surname alone, before the empty-name
            // check below can return the ID.
            if (Game.instance.IsChinaBuild && forename == string.Empty)
            {
                return surname;
            }

            // A missing forename or surname gives the player ID as text.
            if (forename == null || surname == null || forename.Length == 0 || surname.Length == 0)
            {
                return string.Empty + playerID;
            }

            string result = string.Empty;
            // With maxLength set, the name becomes initial, dot, space and surname, cut to
            // maxLength characters with ".." added. For example, forename "Ab" and surname
            // "Bcdefg" give "A. Bcdefg" (9 characters), which with maxLength 6 becomes "A. Bcd..".
            if (maxLength != 0)
            {
                result = forename.Substring(0, 1) + ". " + surname;
                if (result.Length > maxLength)
                {
                    result = result.Substring(0, maxLength) + "..";
                }
            }
            else
            {
                result = forename + " " + surname;
            }

            return result;
        }

        return GetShortName(playerID);
    }

    public static string GetProfileLink(int playerID)
    {
        return GetName(playerID);
    }

    public static string GetSurname(int playerID)
    {
        // Respawned players take the surname part of their generated respawn name. An empty or
        // missing surname falls back to the player ID as text.
        string surname = PlayerData.GetSurname(playerID);
        if (PlayerData.GetPlayerRespawnDate(playerID) != DateTime.MinValue)
        {
            string[] respawnName = GetRespawnName(playerID);
            surname = respawnName[1];
        }

        return (surname == null || surname.Length == 0) ? (string.Empty + playerID) : surname;
    }

    public static string GetShortName(int PlayerID)
    {
        string result = string.Empty;
        string forename = PlayerData.GetForename(PlayerID);
        string surname = PlayerData.GetSurname(PlayerID);
        if (PlayerData.GetPlayerRespawnDate(PlayerID) != DateTime.MinValue)
        {
            string[] respawnName = GetRespawnName(PlayerID);
            forename = respawnName[0];
            surname = respawnName[1];
        }

        // A forename gives "F. Surname". An empty forename gives the surname alone. A null
        // forename leaves the result as the empty string.
        if (forename != null)
        {
            if (forename.Length >= 1)
            {
                result = forename.Substring(0, 1) + ". " + surname;
            }
            else
            {
                result = surname;
            }
        }

        if (Game.instance.IsChinaBuild && forename == string.Empty)
        {
            return surname;
        }

        return result;
    }

    public static string[] GetRespawnName(int playerID)
    {
        int countryDataID = PlayerData.GetCountryDataID(playerID);
        DateTime dateOfBirth = PlayerData.GetDateOfBirth(playerID);
        // The respawn name is rebuilt on each call from the player ID, date of birth and country,
        // not stored. The generator returns "forename,surname", so index 0 is the forename and
        // index 1 the surname.
        return Generator.GetPlayerName(playerID, dateOfBirth, countryDataID).Split(',');
    }

    public static int GetContract(int playerID, DateTime theDate)
    {
        // Players at the current user's club read the contract from their status record. Everyone
        // else gets the seeded CalcContract value.
        if (GetClubID(playerID, theDate) == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)
        {
            return GetStatus(playerID).contract;
        }

        return CalcContract(playerID, theDate);
    }

    public static int GetAssociationID(int playerID)
    {
        return GetAssociationID(playerID, DateTime.MinValue);
    }

    /// <summary>
    /// Finds the association of the club the player was at on the given date, with
    /// DateTime.MinValue meaning today. It returns 0 when no club is found.
    /// </summary>
    public static int GetAssociationID(int playerID, DateTime theDate)
    {
        int result = 0;
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        // For today, g_playerclub gives a first answer. Unless today is also the start date, the
        // else branch below still runs, and its replay replaces that answer whenever it finds a
        // non-zero club.
        if (theDate == Game.instance.CurrentDate && Game.instance.g_playerclub.ContainsKey(playerID))
        {
            result = Club.GetAssociationID(Game.instance.g_playerclub[playerID]);
        }

        if (theDate == Game.instance.StartDate)
        {
            // On the start date, the club the player held at game start decides the association.
            if (Game.instance.g_playerclub_int.ContainsKey(playerID))
            {
                result = Club.GetAssociationID(Game.instance.g_playerclub_int[playerID]);
            }
        }
        else
        {
            int clubID = 0;
            if (Game.instance.g_playerclub_int.ContainsKey(playerID))
            {
                clubID = Game.instance.g_playerclub_int[playerID];
            }

            List<Transfer> g_transferhistory = Game.instance.g_transferhistory;
            int count = g_transferhistory.Count;
            // Replays the transfer history from the starting club and stops at the first transfer
            // on or after the date. This relies on the history being in date order, and only the
            // first player in each transfer's PlayersIn is checked.
            for (int i = 0; i < count; i++)
            {
                Transfer transfer = g_transferhistory[i];
                if (transfer.Date >= theDate)
                {
                    break;
                }

                if (transfer.PlayersIn[0] == playerID)
                {
                    clubID = transfer.ClubIDNew;
                }
            }

            if (clubID != 0)
            {
                result = Club.GetAssociationID(clubID);
            }
        }

        return result;
    }

    public static bool IsHighestRatedPlayer()
    {
        return false;
    }

    public static int GetRandomPosition()
    {
        // Maps a draw of 0 to 3 onto a position mask: 1, 14, 896 or 57344. Any other draw returns
        // 0.
        int rand = Game.instance.Random.GetRand(3);
        switch (rand)
        {
            case 0:
                return 1;
            case 1:
                return 14;
            case 2:
                return 896;
            case 3:
                return 57344;
        }

        return 0;
    }

    public static bool GetInDecline(int playerID, DateTime theDate)
    {
        // A stored decline flag wins. Otherwise a player is in decline once the approximate age
        // has reached the potential age while the rating on that date is still below potential.
        if (PlayerData.GetIndecline(playerID))
        {
            return true;
        }

        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        return (GetApproxAge(playerID, theDate) >= GetPotentialAge(playerID))
            && GetRating(playerID, theDate) < GetPotential(playerID);
    }

    public static int GetRatingBanding(int rating)
    {
        // Bands by rating: 95 and above gives 5, 90 to 94 gives 4, 85 to 89 gives 3, 80 to 84
        // gives 2, 70 to 79 gives 1, and anything lower gives 0. A potential of 88, for example,
        // falls in band 3.
        return rating >= 95 ? 5 :
            rating >= 90 ? 4 :
            rating >= 85 ? 3 :
            rating >= 80 ? 2 :
            rating >= 70 ? 1 :
            rating >= 60 ? 0 :
            0;
    }

    public static int GetDeclineAge(int playerID)
    {
        if (!PlayerData.PlayerExists(playerID))
        {
            return 0;
        }

        // Seeding with game seed plus player ID makes the weighted draw give the same decline age
        // for a player on every call. The earlier seed is restored before returning.
        int playerSeed = Game.instance.Seed + playerID;
        int oldSeed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(playerSeed);
        // 30 is kept when the constants table has no entry for the player's description.
        short declineAge = 30;
        short description = GetDescription(playerID);
        short potential = GetPotential(playerID);
        if (Constants.CONST_PLAYER_DECLINE_AGE_DATA.ContainsKey(description))
        {
            int ratingBanding = GetRatingBanding(potential);
            if (Constants.CONST_PLAYER_DECLINE_AGE_DATA[description].Contains(Constants.CONST_PLAYER_DECLINE_AGE_DATA[description][ratingBanding]))
            {
                declineAge = Helpers.WeightedRand(Constants.CONST_PLAYER_DECLINE_AGE_DATA[description][ratingBanding]);
            }
        }

        int potentialAge = GetPotentialAge(playerID);
        // The decline age is forced to be after the potential age. For example, a potential age of
        // 29 with a drawn decline age of 28 gives 30.
        if (declineAge <= potentialAge)
        {
            declineAge = (short)(potentialAge + 1);
        }

        Game.instance.Random.SetSeed(oldSeed);
        return declineAge;
    }

    /// <summary>
    /// Generates a potential for every player ID below g_PlayerData_NextPlayerID. It then caps how
    /// many players above 85 may share each age (14 to 27) and potential, using
    /// Constants.CONST_POTENTIAL_RATING_ALLOCATION_GUIDE.
    /// </summary>
    public static void GenerateAllPlayersPotential()
    {
        int[] ratingKeys = Constants.CONST_POTENTIAL_RATING_ALLOCATION_GUIDE.Keys.ToArray();
        int minRating = ratingKeys.Min();
        int maxRating = ratingKeys.Max();
        Dictionary<int, Dictionary<int, int>> allocationCount = new Dictionary<int, Dictionary<int, int>>();
        // One counter per age from 14 to 27 and per rating key in the guide, all starting at 0.
        for (int i = 14; i <= 27; i++)
        {
            allocationCount.Add(i, new Dictionary<int, int>());
            for (int j = 0; j < ratingKeys.Length; j++)
            {
                allocationCount[i].Add(ratingKeys[j], 0);
            }
        }

        Dictionary<int, PlayerData> playerData = Game.instance.g_PlayerData;
        List<int> highPotentialPlayers = new List<int>();
        for (int k = 1; k < Game.instance.g_PlayerData_NextPlayerID; k++)
        {
            if (playerData.ContainsKey(k))
            {
                Game.instance.g_PlayerData[k].GeneratedPotential = GeneratePlayerPotential(k);
                if (playerData[k].GeneratedPotential > 85)
                {
                    highPotentialPlayers.Add(k);
                }
            }
        }

        // Younger players claim slots first. Among players of the same age, those with a higher
        // stored Potential, not the generated one, go first.
        List<int> playerList = highPotentialPlayers.OrderBy(GetAge).ThenByDescending(
            delegate (int playerID)
            {
                return playerData[playerID].Potential;
            }).ToList();
        int count = highPotentialPlayers.Count;
        for (int l = 0; l < count; l++)
        {
            int playerId = playerList[l];
            short age = GetAge(playerId);
            short rating = playerData[playerId].Rating;
            short genPotential = playerData[playerId].GeneratedPotential;
            // Players outside ages 14 to 27 keep their generated potential unchanged.
            if (age > 27 || age < 14)
            {
                continue;
            }

            bool allocated = false;
            // When the slot for this age and potential is full, the potential drops by one and the
            // next slot is tried. The loop also ends once the value falls outside the guide's key
            // range, keeping that value.
            while (!allocated)
            {
                if (genPotential <= maxRating && genPotential >= minRating)
                {
                    if (allocationCount[age][genPotential] < Constants.CONST_POTENTIAL_RATING_ALLOCATION_GUIDE[genPotential])
                    {
                        allocationCount[age][genPotential]++;
                        allocated = true;
                    }
                    else
                    {
                        genPotential--;
                    }
                }
                else
                {
                    allocated = true;
                }
            }

            // The allocated potential is never stored below the player's current rating.
            if (genPotential > rating)
            {
                playerData[playerId].GeneratedPotential = genPotential;
            }
            else
            {
                playerData[playerId].GeneratedPotential = rating;
            }
        }
    }

    /// <summary>
    /// Draws a generated potential around the stored one. The spread depends on age at game start,
    /// with respawned players treated as age 0. The result is bounded by an age-based minimum and a
    /// cap based on age and position. For example, a 20-year-old defender rated 78 with potential
    /// 85 gets randomness 4 and minimum max(81, 80) = 81. The maximum is 89, because the age cap of
    /// 99 is cut to 96 and 89 is lower. The drawn offset of -4 to +4 therefore keeps the result
    /// between 81 and 89.
    /// </summary>
    public static short GeneratePlayerPotential(int playerId)
    {
        short potential = PlayerData.GetPotential(playerId);
        bool isRespawn = PlayerData.IsRespawn(playerId);
        short startAge = !isRespawn ? GetAge(playerId, Game.instance.StartDate) : (short)0;
        short rating = PlayerData.GetRating(playerId);
        // Falls back to the plain position when no preferred position is stored.
        int position = PlayerData.GetPreferredPosition(playerId);
        if (position == 0)
        {
            position = PlayerData.GetPosition(playerId);
        }

        short randomness = GetPlayerPotentialRandomness(startAge);
        short minimum = (short)(potential - randomness);
        short minimumAllowed = GetMinimumPlayerPotential(startAge, rating);
        if (minimum < minimumAllowed)
        {
            minimum = minimumAllowed;
        }

        short maximum = (short)(potential + randomness);
        short maximumAllowed = GetMaximumPlayerPotential(startAge, position, rating);
        // The cap from age and position may not fall below the stored potential, so a high
        // potential is never forced down by it.
        if (maximumAllowed < potential)
        {
            maximumAllowed = potential;
        }

        if (maximum > maximumAllowed)
        {
            maximum = maximumAllowed;
        }

        // The weighted offset is picked from the row matching the randomness and added to the
        // stored potential, then clamped to the range computed above.
        var weightedRandom = Helpers.WeightedRand(potentialAlterationChance[randomness]);
        short result = (short)(potential + weightedRandom);
        if (result > maximum)
        {
            result = maximum;
        }
        else if (result < minimum)
        {
            result = minimum;
        }

        return result;
    }

    public static short GetPotential(int playerId)
    {
        // Saves before version 6 have no generated potential, so the stored one is returned.
        if (Save.saveVersion < 6)
        {
            return PlayerData.GetPotential(playerId);
        }

        return PlayerData.GetGeneratedPotential(playerId);
    }

    public static short GetPlayerPotentialRandomness(short startAge)
    {
        // Randomness by age: 19 and under gives 5, 20 gives 4, 21 gives 3, 22 to 26 give 2, and 27
        // and over give 1.
        short result = 5;
        if (startAge > 26)
        {
            result = 1;
        }
        else if (startAge > 21)
        {
            result = 2;
        }
        else if (startAge > 20)
        {
            result = 3;
        }
        else if (startAge > 19)
        {
            result = 4;
        }

        return result;
    }

    public static short GetMinimumPlayerPotential(short startAge, short startRating)
    {
        // The minimum potential is the start rating plus an age bonus: +4 up to age 15, +3 for 16
        // to 18, +2 for 19 and 20, +1 for 21, and none from 22 on.
        if (startAge <= 15)
        {
            return (short)(startRating + 4);
        }
        if (startAge <= 18)
        {
            return (short)(startRating + 3);
        }
        if (startAge <= 20)
        {
            return (short)(startRating + 2);
        }
        if (startAge <= 21)
        {
            return (short)(startRating + 1);
        }

        return startRating;
    }

    public static short GetMaximumPlayerPotential(short startAge, int position, short startRating)
    {
        short maxPotential = 99;
        var positionCap = (short)0;
        // Only a position of exactly 1 counts as goalkeeper here. The other flags test bit groups,
        // and the cap below checks them in the order goalkeeper/defender, then attacking
        // midfielder/forward.
        var isGoalkeeper = position == 1;
        var isDefender = (position & 14) > 0;
        var isAttackingMidfielder = (position & 7168) > 0;
        var isForward = (position & 57344) > 0;
        // Under 22 there is no age limit (99). From 22 the headroom above the start rating shrinks
        // with age, and goalkeepers keep more of it. From 33 the maximum is the start rating
        // itself. For example, a 24-year-old forward rated 90 gets 94, under the forward cap of
        // 98.
        switch (startAge)
        {
            case 22:
                maxPotential = isGoalkeeper ? (short)(startRating + 18) : (short)(startRating + 10);
                break;
            case 23:
                maxPotential = isGoalkeeper ? (short)(startRating + 10) : (short)(startRating + 6);
                break;
            case 24:
                maxPotential = isGoalkeeper ? (short)(startRating + 6) : (short)(startRating + 4);
                break;
            case 25:
                maxPotential = isGoalkeeper ? (short)(startRating + 3) : (short)(startRating + 2);
                break;
            case 26:
                maxPotential = isGoalkeeper ? (short)(startRating + 3) : (short)(startRating + 2);
                break;
            case 27:
                maxPotential = isGoalkeeper ? (short)(startRating + 2) : (short)(startRating + 1);
                break;
            case 28:
                maxPotential = isGoalkeeper ? (short)(startRating + 2) : (short)(startRating + 1);
                break;
            case 29:
                maxPotential = isGoalkeeper ? (short)(startRating + 2) : (short)(startRating + 1);
                break;
            case 30:
                maxPotential = isGoalkeeper ? (short)(startRating + 2) : (short)(startRating + 1);
                break;
            case 31:
                maxPotential = isGoalkeeper ? (short)(startRating + 1) : (short)(startRating + 1);
                break;
            case 32:
                maxPotential = isGoalkeeper ? (short)(startRating + 1) : startRating;
                break;
            default:
                maxPotential = startAge < 22 ? (short)99 : startRating;
                break;
        }
        // Position caps: 96 for goalkeepers and defenders, 98 for attacking midfielders and
        // forwards, and 97 for any other position, including 0.
        if (isGoalkeeper || isDefender)
        {
            positionCap = 96;
        }
        else if (isAttackingMidfielder || isForward)
        {
            positionCap = 98;
        }
        else
        {
            positionCap = 97;
        }

        return (maxPotential <= positionCap) ? maxPotential : positionCap;
    }

    public static short GetDescription(int playerID)
    {
        // A stored description of 0 means none, so one is derived from the preferred position, or
        // from the plain position when there is no preferred one.
        short description = PlayerData.GetDescription(playerID);
        if (description == 0)
        {
            int position = PlayerData.GetPreferredPosition(playerID);
            if (position == 0)
            {
                position = PlayerData.GetPosition(playerID);
            }

            description = GetPlayerDescriptionFromPosition(position);
        }

        return description;
    }

    public static short GetPlayerDescriptionFromPosition(int position)
    {
        var result = (short)0;
        var mask = 896;
        var midfieldBits = position & mask;
        // Tests the bit groups in the order 1, 14, 112, 7168, 896, 57344, and the first group
        // found decides the code. Inside a group, extra bits from other groups can change the
        // choice. Position 0 matches nothing and returns 0.
        if ((position & 1) != 0)
        {
            result = 1;
        }
        else if ((position & 14) != 0)
        {
            // Within the 14 group, bit 4 alone gives 10, while bit 2 together with bit 16 and no 4
            // or 64 gives 14.
            if ((position & 4) != 0 && (position & 2) != 0 || (position & 8) != 0)
            {
                result = 11;
            }
            else if ((position & 4) != 0 && (position & 16) != 0 || (position & 64) != 0)
            {
                result = 11;
            }
            else if ((position & 4) != 0)
            {
                result = 10;
            }
            else if ((position & 16) != 0 || (position & 64) != 0)
            {
                result = 14;
            }
            else if ((position & 2) != 0 || (position & 8) != 0)
            {
                result = 13;
            }
            else
            {
                result = 11;
            }
        }
        else if ((position & 112) != 0)
        {
            if ((position & 32) != 0)
            {
                result = 20;
            }
            else if ((position & 16) != 0 || (position & 64) != 0)
            {
                result = 14;
            }
            else
            {
                result = 20;
            }
        }
        else if ((position & 7168) != 0)
        {
            // Bit 2048 together with any bit of 57344 gives 43. For example, position 2048|8192
            // gives 43, and 2048 alone gives 28.
            if ((position & 2048) != 0 && (position & 57344) != 0)
            {
                result = 43;
            }
            else if ((position & 2048) != 0)
            {
                result = 28;
            }
            else if ((position & 1024) != 0 || (position & 4096) != 0)
            {
                result = 27;
            }
            else
            {
                result = 28;
            }
        }
        else if ((position & 896) != 0)
        {
            if ((position & 256) != 0)
            {
                result = 23;
            }
            else if ((position & 128) != 0 || (position & 512) != 0)
            {
                result = 25;
            }
            else
            {
                result = 23;
            }
        }
        else if ((position & 57344) != 0)
        {
            // Bits 8192 and 16384 together give 44. 8192 or 32768 without that pair gives 42, and
            // 16384 alone gives 40.
            if ((position & 8192) != 0 && (position & 16384) != 0)
            {
                result = 44;
            }
            else if ((position & 8192) != 0 || (position & 32768) != 0)
            {
                result = 42;
            }
            else if ((position & 16384) != 0)
            {
                result = 40;
            }
            else
            {
                result = 44;
            }
        }
        return result;
    }

    /// <summary>
    /// Sets the status badge on a player row's UI clone instead of returning a string. Checks run
    /// in priority order: injured, suspended for the club's next fixture, on loan, transfer listed,
    /// then loan listed.
    /// </summary>
    public static void GetPlayerInfoString(int playerID, int clubID, GameObject playerClone )
    {
        // With no next fixture, the competition type and ID stay -1, which IsSuspended handles as
        // an association-level check.
        int competitionType = -1;
        int competitionID = -1;
        Game.NextFixtureInfo nextFixture = Game.instance.GetNextFixture(clubID);
        if (nextFixture != null)
        {
            competitionType = nextFixture.fixture.competitiontype;
            competitionID = nextFixture.fixture.competitionid;
        }

        // Only the box colour is reset up front. The label text is written only inside the
        // branches below.
        playerClone.transform.Find("PlayerContent/PlayerInfoBox").GetComponent<UnityEngine.UI.Image>().color = Helpers.HexToColour("FFFFFF00");

        if (IsInjured(playerID, Game.instance.CurrentDate))
        {
            playerClone.transform.Find("PlayerContent/PlayerInfoBox").GetComponent<UnityEngine.UI.Image>().color = Helpers.HexToColour("FF0000FF");
            playerClone.transform.Find("PlayerContent/PlayerInfoBox/PlayerInfo").GetComponent<UnityEngine.UI.Text>().text = Translation.GetText("string-playerinfo-injured-acronym");
        }
        else if (IsSuspended(playerID, GetAssociationID(playerID), competitionType, competitionID))
        {
            playerClone.transform.Find("PlayerContent/PlayerInfoBox").GetComponent<UnityEngine.UI.Image>().color = Helpers.HexToColour("FF0000FF");
            playerClone.transform.Find("PlayerContent/PlayerInfoBox/PlayerInfo").GetComponent<UnityEngine.UI.Text>().text = Translation.GetText("string-playerinfo-suspended-acronym");
        }
        else if (PlayerData.GetOnLoan(playerID))
        {
            playerClone.transform.Find("PlayerContent/PlayerInfoBox").GetComponent<UnityEngine.UI.Image>().color = Helpers.HexToColour("048704FF");
            playerClone.transform.Find("PlayerContent/PlayerInfoBox/PlayerInfo").GetComponent<UnityEngine.UI.Text>().text = Translation.GetText("string-playerinfo-on-loan-acronym");
        }
        else if (Transfers.IsOnTransferList(playerID))
        {
            if (clubID == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)
            {
                playerClone.transform.Find("PlayerContent/PlayerInfoBox").GetComponent<UnityEngine.UI.Image>().color = Helpers.HexToColour("5271E3FF");
                playerClone.transform.Find("PlayerContent/PlayerInfoBox/PlayerInfo").GetComponent<UnityEngine.UI.Text>().text = Translation.GetText("string-playerinfo-transfer-listed-acronym");
            }
            else if (PlayerData.GetRating(playerID) < 90)
            {
                playerClone.transform.Find("PlayerContent/PlayerInfoBox").GetComponent<UnityEngine.UI.Image>().color = Helpers.HexToColour("5271E3FF");
                playerClone.transform.Find("PlayerContent/PlayerInfoBox/PlayerInfo").GetComponent<UnityEngine.UI.Text>().text = Translation.GetText("string-playerinfo-transfer-listed-acronym");
            }
        }
        else if (Transfers.IsOnLoanList(playerID))
        {
            playerClone.transform.Find("PlayerContent/PlayerInfoBox").GetComponent<UnityEngine.UI.Image>().color = Helpers.HexToColour("5271E3FF");
            playerClone.transform.Find("PlayerContent/PlayerInfoBox/PlayerInfo").GetComponent<UnityEngine.UI.Text>().text = Translation.GetText("string-playerinfo-loan-listed-acronym");
        }
    }

    public static short GetAge(int playerID)
    {
        return GetAge(playerID, Game.instance.CurrentDate);
    }

    public static short GetAge(int playerID, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        DateTime dateOfBirth = PlayerData.GetDateOfBirth(playerID);
        // Calendar age in whole years: the year difference, minus one if the birthday has not yet
        // come round that year. A player born on day 15 of month 5 is 19, not 20, on day 14 of
        // month 5 twenty years later.
        int age = theDate.Year - dateOfBirth.Year;
        int monthDifference = theDate.Month - dateOfBirth.Month;
        if (monthDifference < 0 || (monthDifference == 0 && theDate.Day < dateOfBirth.Day))
        {
            age--;
        }

        return (short)age;
    }

    public static short GetApproxAge(int playerID)
    {
        return GetApproxAge(playerID, DateTime.MinValue);
    }

    public static short GetApproxAge(int playerID, DateTime theDate)
    {
        int missingPlayerOffset = 0;
        if (!Game.instance.g_PlayerData.ContainsKey(playerID))
        {
            missingPlayerOffset = 7;
        }
        DateTime dateOfBirth = PlayerData.GetDateOfBirth(playerID);
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }
        Helpers.NotFullyPorted();
        // Divides the seconds between the dates by 31,536,000 (a 365-day year) and rounds to the
        // nearest whole number. A player aged 17.6 years is 18 here but 17 in GetAge.
        return (short)Math.Round((Extensions.GetEpochSeconds(theDate) - Extensions.GetEpochSeconds(dateOfBirth)) / 31536000.0);
    }

    public static float GetAverageRatingIncreaseByAge(int startAge, int endAge)
    {
        // startAge is clamped into the range of PlayerAverageRatingIncrease before it indexes the
        // table.
        if (startAge < PlayerAverageRatingIncrease.minAge)
        {
            startAge = PlayerAverageRatingIncrease.minAge;
        }
        else if (startAge > PlayerAverageRatingIncrease.maxAge)
        {
            startAge = PlayerAverageRatingIncrease.maxAge;
        }

        if (endAge != 0)
        {
            if (endAge < PlayerAverageRatingIncrease.minAge)
            {
                endAge = PlayerAverageRatingIncrease.minAge;
            }
            else if (endAge > PlayerAverageRatingIncrease.minAge)
            {
                endAge = PlayerAverageRatingIncrease.maxAge;
            }
            else if (endAge < startAge)
            {
                return 0f;
            }

            return PlayerAverageRatingIncrease.averageRatingIncrease[startAge];
        }

        return PlayerAverageRatingIncrease.averageRatingIncrease[startAge];
    }

    public static int GetPotentialAgeRatingBracket(int rating)
    {
        // Potentials below 94 use bracket 0 and 94 or above use bracket 1, selecting the table
        // inside _potentialAgeData.
        return (rating < 94) ? CONST_POTENTIAL_AGE_RATING_60_TO_93 : CONST_POTENTIAL_AGE_RATING_94_TO_99;
    }

    public static int GetPotentialAge(int playerID)
    {
        if (!PlayerData.PlayerExists(playerID))
            return 0;

        var currentSeed = Game.instance.Random.GetSeed();

        // The seed ((game seed + player ID) × 1234) mod 32768 makes the weighted draw give the
        // same potential age for a player on every call. The earlier seed is restored at the end.
        Game.instance.Random.SetSeed((((Game.instance.Seed + playerID) * 1234) % 32768));

        var description = GetDescription(playerID);
        var potential = GetPotential(playerID);
        var potentialAgeBracket = GetPotentialAgeRatingBracket(potential);
        var resultPotentialAge = Helpers.WeightedRand(_potentialAgeData[description][potentialAgeBracket]);

        // Description 1 gets a floor on the drawn age: at least 25 for potential 95 and above, and
        // at least 24 for potential 94.
        if (description == 1)
        {
            if (potential >= 95)
            {
                if (resultPotentialAge < 25)
                {
                    resultPotentialAge = 25;
                }
            }
            else if (potential >= 94)
            {
                if (resultPotentialAge < 24)
                {
                    resultPotentialAge = 24;
                }
            }
        }

        Game.instance.Random.SetSeed(currentSeed);
        return resultPotentialAge;
    }

    public static int GetAgeInMonths(int playerID, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        DateTime dateOfBirth = PlayerData.GetDateOfBirth(playerID);
        // Counts whole calendar months and ignores days. A player born on day 28 of month 3 is 1
        // month old on day 1 of month 4 of the same year.
        var ageInMonths = theDate.Month - dateOfBirth.Month + 12 * (theDate.Year - dateOfBirth.Year);
        return ageInMonths;
    }

    public static int GetAttributes(int playerID)
    {
        Helpers.NotImplemented();
        return 1;
    }

    public static short GetClubID(int playerID)
    {
        return GetClubID(playerID, DateTime.MinValue);
    }

    /// <summary>
    /// Finds the club on a date. Today reads g_playerclub, dates on or before the game start read
    /// g_playerclub_int, and later dates replay transfers dated up to and including the date. A
    /// result of 0 means no club.
    /// </summary>
    public static short GetClubID(int playerID, DateTime theDate)
    {
        var result = (short)0;
        // Player ID 0 always gives club 0.
        if (playerID == 0)
        {
            return result;
        }

        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        if (theDate == Game.instance.CurrentDate)
        {
            result = Game.instance.g_playerclub.ContainsKey(playerID) ?
                (short)Game.instance.g_playerclub[playerID] : (short)0;
        }
        else if (theDate <= Game.instance.StartDate)
        {
            result = Game.instance.g_playerclub_int.ContainsKey(playerID) ?
                (short)Game.instance.g_playerclub_int[playerID] : (short)0;
        }
        else if (Game.instance.g_playerclub_int.ContainsKey(playerID))
        {
            result = (short)Game.instance.g_playerclub_int[playerID];
            for (var index = 0; index < Game.instance.g_transferhistory.Count; index++)
            {
                var transfer = Game.instance.g_transferhistory[index];
                if (transfer.Date <= theDate)
                {
                    // Only the first player of each transfer's PlayersIn is checked. The loop
                    // stops at the first transfer dated after theDate, relying on the history
                    // being in date order.
                    if (transfer.PlayersIn[0] == playerID)
                    {
                        result = transfer.ClubIDNew;
                    }
                }
                else
                {
                    break;
                }
            }
        }

        return result;
    }

    public static short GetRating(int playerID)
    {
        return GetRating(playerID, DateTime.MinValue);
    }

    public static short GetRating(int playerID, DateTime theDate)
    {
        return GetRating(playerID, theDate, false, false);
    }

    /// <summary>
    /// Derives the rating on a date from the per-year cache. In the first year it moves linearly
    /// from the base rating toward slot 0. In later years it moves linearly by month between the
    /// previous and current year's slots. Within each month the step takes effect on a seeded
    /// change day. Dates on or before the respawn date, or the game start for players who never
    /// respawned, return the base rating.
    /// </summary>
    public static short GetRating(int playerID, DateTime theDate, bool forcePredeterminedRating, bool doNotCapAtPotential)
    {
        var oldSeed = Game.instance.Random.GetSeed();
        var playerSeed = Game.instance.Seed + playerID;
        Game.instance.Random.SetSeed(playerSeed);
        var rating = (short)0;
        theDate = theDate == DateTime.MinValue ? Game.instance.CurrentDate : theDate;

        DateTime playerRespawnDate;
        if (PlayerData.GetPlayerRespawnDate(playerID) != DateTime.MinValue)
        {
            playerRespawnDate = PlayerData.GetPlayerRespawnDate(playerID);
        }
        else
        {
            playerRespawnDate = Game.instance.StartDate;
        }

        if (theDate > playerRespawnDate)
        {
            // Adding a zero for slot 0 marks the player as uncached, so FillPlayerRatingCache runs
            // once before any slot is read.
            if (!Game.instance.playerRatingCache[0].ContainsKey(playerID))
            {
                Game.instance.playerRatingCache[0].Add(playerID, 0);
            }

            if (Game.instance.playerRatingCache[0][playerID] == 0)
            {
                FillPlayerRatingCache(playerID);
            }

            var year = Game.instance.StartDate.Year;
            var month = Game.instance.StartDate.Month;
            var year2 = theDate.Year;
            var month2 = theDate.Month;
            // Years are counted from the game start year. Slots 0 to 24 cover up to 25 years, and
            // later years reuse slot 24.
            var playerYear = year2 - year;
            if (playerYear == 0) //if this rating is the players starting one
            {
                short myRating = PlayerData.GetRating(playerID);
                short myRating2 = (short)Game.instance.playerRatingCache[playerYear][playerID];
                var previousMonthRating = myRating;
                short currentMonthRating = 0;
                // In the start year the rating reaches slot 0 by month 12. Starting in month 8
                // with base 70 and slot 0 at 74, month 10 gives 70 + round(4 × 2/4) = 72. A
                // December start leaves no months, so slot 0 is used directly.
                int monthsRemaining = 12 - month;
                if (monthsRemaining != 0)
                {
                    if (month2 > month)
                    {
                        previousMonthRating = (short)((double)myRating + Math.Round((myRating2 - myRating) * ((double)(month2 - month) / (double)monthsRemaining)));
                    }

                    currentMonthRating = (short)((double)myRating + Math.Round((myRating2 - myRating) * ((double)(month2 - month) / (double)monthsRemaining)));
                    if (currentMonthRating != previousMonthRating)
                    {
                        if (theDate.Day >= GetRatingChangeDate(playerID, playerYear + year, month2))
                        {
                            rating = currentMonthRating;
                        }
                        else
                        {
                            rating = previousMonthRating;
                        }
                    }
                    else
                    {
                        rating = currentMonthRating;
                    }
                }
                else
                {
                    rating = myRating2;
                }
            }
            else if (playerYear > 0 && playerYear < 25)
            {
                var myRating = (short)Game.instance.playerRatingCache[playerYear - 1][playerID];
                var myRating2 = (short)Game.instance.playerRatingCache[playerYear][playerID];
                var previousMonthRating = myRating;
                short currentMonthRating = 0;
                // Later years split the change between slots into twelfths. With slots 80 and 86
                // in month 6, the current value is 80 + round(6 × 6/12) = 83. The previous month
                // gives 80 + round(2.5) = 82, since Math.Round takes halves to even. The rating is
                // 82 before the player's change day and 83 from it.
                if (month2 > 1)
                {
                    previousMonthRating = (short)(myRating + Math.Round((myRating2 - myRating) * ((month2 - 1) / 12.0)));
                }
                currentMonthRating = (short)(myRating + Math.Round((myRating2 - myRating) * (month2 / 12.0)));
                if (currentMonthRating != previousMonthRating)
                {
                    if (theDate.Day >= GetRatingChangeDate(playerID, playerYear + year, month2))
                    {
                        rating = currentMonthRating;
                    }
                    else
                    {
                        rating = previousMonthRating;
                    }
                }
                else
                {
                    rating = currentMonthRating;
                }
            }
            else if (playerYear >= 25)
            {
                rating = (short)Game.instance.playerRatingCache[24][playerID];
            }
        }
        else
        {
            rating = PlayerData.GetRating(playerID);
        }

        Game.instance.Random.SetSeed(oldSeed);
        Helpers.NotFullyPorted();
        return rating;
    }

    /// <summary>
    /// Gives a cheaper rating without interpolation. Dates after today read the whole-year cache
    /// slot counted from the respawn year, or from the start year for players who never respawned.
    /// Today and earlier dates return the stored base rating. The result is never below 60.
    /// </summary>
    public static short GetRatingQuick(int playerID, DateTime theDate)
    {
        var rating = (short)0;
        theDate = (theDate != DateTime.MinValue) ? theDate : Game.instance.CurrentDate;
        if (theDate > Game.instance.CurrentDate)
        {
            if (!Game.instance.playerRatingCache[0].ContainsKey(playerID))
            {
                Game.instance.playerRatingCache[0].Add(playerID, 0);
            }

            if (Game.instance.playerRatingCache[0][playerID] == 0)
            {
                FillPlayerRatingCache(playerID);
            }

            var year2 = theDate.Year;
            var year3 = PlayerData.GetPlayerRespawnDate(playerID) != DateTime.MinValue
                ? PlayerData.GetPlayerRespawnDate(playerID).Year
                : Game.instance.StartDate.Year;

            var yearOffset = year2 - year3;
            // Years at or before the base year read slot 0, and years 25 and beyond read slot 24.
            if (yearOffset <= 0)
            {
                rating = (short)Game.instance.playerRatingCache[0][playerID];
            }
            else if (yearOffset < 25)
            {
                rating = (short)Game.instance.playerRatingCache[yearOffset][playerID];
            }
            else
            {
                rating = (short)Game.instance.playerRatingCache[24][playerID];
            }
        }
        else
        {
            rating = PlayerData.GetRating(playerID);
        }

        if (rating < 60)
            rating = 60;
        return rating;
    }

    public static int GetRatingsByAge(int playerID, int maxAge)
    {
        if (maxAge == 0)
        {
            maxAge = Player.GetApproxAge(playerID);
        }

        if (maxAge > 50)
        {
            maxAge = 50;
        }

        maxAge++;

        int playerSeed = Game.instance.Seed + playerID;
        int oldSeed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(playerID);
        int potential = GetPotential(playerID);
        bool inDecline = GetInDecline(playerID, DateTime.MinValue);
        int potentialAge = GetPotentialAge(playerID);
        int declineAge = GetDeclineAge(playerID);
        string longevity = GetLongevity(playerID);
        DateTime playerRespawnDate;
        if (PlayerData.GetPlayerRespawnDate(playerID) != DateTime.MinValue)
        {
            playerRespawnDate = PlayerData.GetPlayerRespawnDate(playerID);
        }
        else
        {
            playerRespawnDate = Game.instance.StartDate;
        }

        int approxAge = GetApproxAge(playerID);
        int rating = PlayerData.GetRating(playerID);
        int currentAge = approxAge;
        int currentRating = rating;
        int ratingIndex = 0;
        int pathRating = potential;
        List<int> ratings = new List<int>();
        if (currentAge < potentialAge)
        {
            for (int i = potentialAge; i > approxAge; i--)
            {
                if (pathRating > rating)
                {
                    ratings.Add(pathRating);
                    if (pathRating >= 91)
                    {
                        pathRating -= 2;
                    }
                    else if (pathRating >= 88)
                    {
                        pathRating -= 3;
                    }
                    else
                    {
                        pathRating -= 5;
                    }
                }
                else
                {
                    break;
                }
            }
        }

        int ratingGap = potential - rating;
        int averageIncrease = (int)GetAverageRatingIncreaseByAge(approxAge, potentialAge);
        Game.instance.Random.SetSeed(oldSeed);
        Helpers.NotImplemented();
        return 1;
    }

    public static int GetRatingStatus(int playerID)
    {
        // Returns 1, 2 or 3 from the shape of the cached rating path. Players flagged in decline
        // always get 3.
        if (!PlayerData.GetIndecline(playerID))
        {
            if (!Game.instance.playerRatingCache[0].ContainsKey(playerID))
            {
                Game.instance.playerRatingCache[0].Add(playerID, 0);
            }

            if (Game.instance.playerRatingCache[0][playerID] == 0)
            {
                FillPlayerRatingCache(playerID);
            }
            int baseRating = PlayerData.GetRating(playerID);
            int currentRating = GetRating(playerID, DateTime.MinValue, false, false);
            // The peak starts as the higher of the current and base ratings, with no peak year
            // (-1). It is then raised by each cache slot while values keep rising. The walk stops
            // at the first fall or at an empty slot.
            int peakRating = currentRating > baseRating ? currentRating : baseRating;
            int peakYear = -1;
            for (var yearIndex = 0; yearIndex < 25; yearIndex++)
            {
                if (Game.instance.playerRatingCache[yearIndex][playerID] != 0)
                {
                    if (Game.instance.playerRatingCache[yearIndex][playerID] > peakRating)
                    {
                        peakRating = Game.instance.playerRatingCache[yearIndex][playerID];
                        peakYear = yearIndex;
                    }
                    else if (Game.instance.playerRatingCache[yearIndex][playerID] < peakRating)
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

            // A current rating equal to the peak returns 2. Otherwise it returns 3 when the years
            // since the start or respawn year are past the peak year, and 1 when the peak is still
            // ahead. For example, base 80, current 82 in year 0 and slots 82, 85, 85, 84 give a
            // peak of 85 in year 1, so the result is 1.
            if (currentRating == peakRating)
            {
                return 2;
            }

            var currentYear = Game.instance.CurrentDate.Year;
            var startYear = 0;
            if (PlayerData.GetPlayerRespawnDate(playerID) != DateTime.MinValue)
            {
                var playerRespawnDate = PlayerData.GetPlayerRespawnDate(playerID);
                startYear = playerRespawnDate.Year;
            }
            else
            {
                startYear = Game.instance.StartDate.Year;
            }

            var playerYear = currentYear - startYear;
            if (playerYear > peakYear)
            {
                return 3;
            }

            return 1;
        }

        return 3;
    }

    public static String GetRatingStatusImg(int playerRatingStatus, int rating, int potential)
    {
        var playerAdvisorImageResponse = String.Empty;
        // Maps the status from GetRatingStatus to an image name. Status 2 picks one of two images
        // depending on whether the rating is still below potential. Any other status gives an
        // empty string.
        switch (playerRatingStatus)
        {
            case 1:
                playerAdvisorImageResponse = "morale-1.png";
                break;
            case 2:
                if (rating < potential)
                {
                    playerAdvisorImageResponse = "moral-1.png";
                }
                else
                {
                    playerAdvisorImageResponse = "morale-3.png";
                }
                break;
            case 3:
                playerAdvisorImageResponse = "morale-5.png";
                break;
        }

        return playerAdvisorImageResponse;
    }

    public static int GetRatingChangeDate(int playerID, int year, int month)
    {
        // The seed mixes game seed, player ID, year and month, so each player has one fixed change
        // day per month. The day is drawn with bounds 1 and 28, which every month contains, and
        // the caller's seed is restored afterwards.
        var seed = (Game.instance.Seed * (playerID * 10) + year * 100 + month * 1000) % 32768;
        var currentSeed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(seed);
        var result = Game.instance.Random.GetRand(1, 28);
        Game.instance.Random.SetSeed(currentSeed);
        return result;
    }

    public static PlayerData GetPlayerWithUpComingRatingChange()
    {
        Helpers.NotImplemented();
        return Game.instance.g_PlayerData[0];
    }


    public static int GetPosition(int playerID)
    {
        return GetPosition(playerID, false);
    }

    public static int GetPosition(int playerID, bool preferred)
    {
        if (PlayerData.PlayerExists(playerID))
        {
            int result;
            // A preferred position is used only when asked for and non-zero. Players with no data
            // give 0.
            if (preferred && PlayerData.GetPreferredPosition(playerID) != 0)
            {
                result = PlayerData.GetPreferredPosition(playerID);
            }
            else
            {
                result = PlayerData.GetPosition(playerID);
            }

            return result;
        }

        return 0;
    }

    public static int GetFitness(int playerID, DateTime theDate = default(DateTime))
    {
        // The default date resolves to today inside GetClubID. Players at the user's club read
        // fitness from their status record, or 0 without one. Others get the seeded CalcFitness
        // value.
        if (GetClubID(playerID, theDate) == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)
        {
            PlayerStatusInfo statusInfo = GetStatus(playerID);
            if (statusInfo != null)
            {
                return GetStatus(playerID).fitness;
            }

            return 0;
        }

        return CalcFitness(playerID, theDate);
    }

    public static DateTime GetFacilityAidedInjuryEndDate(DateTime injuryStartDate, DateTime injuryEndDate)
    {
        Helpers.NotImplemented();
        return System.DateTime.Now;
    }

    public static void GetAllPlayerPerformanceAverage()
    {
        Dictionary<int, PlayerStats> currentSeasonStats = new Dictionary<int, PlayerStats>();
        Dictionary<int, SeasonHistory> seasonHistoryData = new Dictionary<int, SeasonHistory>();
        List<float> performances = new List<float>();
        foreach (KeyValuePair<int, PlayerData> keyValuePair in Game.instance.g_PlayerData)
        {
            PlayerStats playerStats = currentSeasonStats[keyValuePair.Key];
            if (playerStats != null)
            {
                performances.Add(playerStats.AvP);
            }
        }

        float average = performances.Average();
        int form = 0;
        Helpers.NotFullyPorted(string.Empty);
    }

    /// <summary>
    /// Finds players in the user's lineup who have more than two appearances and an AvP below 8 in
    /// the club's current schedule stats. It returns up to four, highest AvP first, or null rather
    /// than an empty list when there are none.
    /// </summary>
    public static List<int> GetUnderPerformingPlayer()
    {
        Dictionary<int, PlayerStats> playerStats = new Dictionary<int, PlayerStats>();
        List<int> players = Club.GetPlayers(Game.instance.ManagedClub[0].ClubID);
        List<int> playersToShow = new List<int>();
        int[] lineup = Game.instance.ManagedClub[0].Lineup;
        int clubID = Game.instance.ManagedClub[0].ClubID;
        Dictionary<int, float> underPerformingRatings = new Dictionary<int, float>();
        float avp = 0f;
        playerStats = Club.GetCurrentScheduleStats(clubID);
        int index = 0;
        float performanceThreshold = 8f;
        for (int i = 0; i < lineup.Length; i++)
        {
            string name = Player.GetName(lineup[i]);
            int playerID = lineup[i];
            if (playerStats.ContainsKey(playerID))
            {
                PlayerStats playerStats2 = playerStats[playerID];
                if (playerStats2 != null)
                {
                    avp = playerStats2.AvP;
                    int app = playerStats2.App;
                    if (app > 2 && avp < performanceThreshold)
                    {
                        playersToShow.Add(playerID);
                        underPerformingRatings.Add(playerID, avp);
                    }
                }
            }
        }

        // The comparison is b against a, so the list is in descending AvP order.
        playersToShow.Sort(delegate (int a, int b)
        {
            return underPerformingRatings[b].CompareTo(underPerformingRatings[a]);
        });
        if (playersToShow.Count != 0)
        {
            Helpers.NotFullyPorted("Edit to return player ID and the rating offset");
            return playersToShow.Take(4).ToList();
        }

        return null;
    }

    public static Player[] GetBestForwardLineup()
    {
        Helpers.NotImplemented();
        Player[] result = new Player[0];
        return result;
    }

    // Returns:
    //		the highest rated player of the first eleven in the lineup.
    public static int GetKeyPlayer()
    {
        int[] lineup = Game.instance.ManagedClub[0].Lineup;
        int lineupLength = lineup.Length;
        int clubID = Game.instance.ManagedClub[0].ClubID;
        int unusedRating = 0;
        int bestRating = 0;
        int keyPlayerID = 0;
        for (int i = 0; i < 11; i++)
        {
            int playerID = lineup[i];
            int ratingQuick = GetRatingQuick(playerID, Game.instance.CurrentDate);
            UnityEngine.Debug.Log(GetName(playerID) + " rating is " + ratingQuick);
            if (ratingQuick > bestRating)
            {
                bestRating = ratingQuick;
                keyPlayerID = playerID;
            }
        }

        return keyPlayerID;
    }

    /// <summary>
    /// At the user's club the status flag decides, and a missing status gives false. At other clubs
    /// a player counts as first team when ranked in the top 25 by rating, and IndexOf's -1 for a
    /// player not in the list also passes the test.
    /// </summary>
    public static bool GetFirstTeam(int playerID)
    {
        bool result = false;
        int clubID = GetClubID(playerID, DateTime.MinValue);
        if (clubID == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)
        {
            PlayerStatusInfo statusInfo = GetStatus(playerID);
            if (statusInfo != null)
            {
                result = GetStatus(playerID).firstTeam;
            }
        }
        else
        {
            List<int> players = ClubPlayer.GetPlayers(clubID);
            List<int> sortedPlayers = new List<int>();
            sortedPlayers.AddRange(players);
            sortedPlayers.Sort(new Comparison<int>(CustomSort.SortByRatingDesc));
            int rank = sortedPlayers.IndexOf(playerID);
            if (rank < 25)
            {
                result = true;
            }
        }

        return result;
    }

    /// <summary>
    /// Maps description codes to "good" or "poor". Codes in neither list, including 1, give an
    /// empty string, and GetLongevity handles 1 itself.
    /// </summary>
    public static string GetLongevityFromDesc(int description)
    {
        string result = string.Empty;
        switch (description)
        {
            case 10:
            case 12:
            case 21:
            case 22:
            case 24:
            case 28:
            case 40:
            case 41:
            case 43:
                result = "good";
                break;
            case 11:
            case 13:
            case 14:
            case 20:
            case 23:
            case 25:
            case 27:
            case 42:
            case 44:
                result = "poor";
                break;
        }

        return result;
    }

    public static string GetLongevity(int playerID)
    {
        if (!PlayerData.PlayerExists(playerID))
        {
            return string.Empty;
        }

        string result = string.Empty;
        int description = (int)GetDescription(playerID);
        // Description 1 is judged by potential instead: 90 and above is "good", anything lower is
        // "poor".
        if (description == 1)
        {
            if (Player.GetPotential(playerID) >= 90)
            {
                result = "good";
            }
            else
            {
                result = "poor";
            }
        }
        else
        {
            result = Player.GetLongevityFromDesc(description);
        }

        return result;
    }


    public static int GetMatchDayRating(int playerID)
    {
        return GetMatchDayRating(playerID, Game.instance.CurrentDate);
    }

    /// <summary>
    /// Averages the quick rating today with the one a year ahead. Math.Round takes halves to even,
    /// so 80 and 83 give 82, while 80 and 81 give 80.
    /// </summary>
    public static int GetMatchDayRating(int playerID, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        int result = 0;
        int ratingQuick = GetRatingQuick(playerID, theDate.AddYears(1));
        int ratingQuick2 = GetRatingQuick(playerID, theDate);
        result = (int)Math.Round((ratingQuick2 + ratingQuick) / 2.0);
        return result;
    }

    /// <summary>
    /// The same average as GetMatchDayRating, but it uses GetRating's monthly interpolation instead
    /// of whole-year cache slots.
    /// </summary>
    public static int GetMatchDayRatingSlow(int playerID, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        int result = 0;
        int rating = GetRating(playerID, theDate.AddYears(1));
        int rating2 = GetRating(playerID, theDate);
        result = (int)Math.Round((rating2 + rating) / 2.0);
        return result;
    }

    public static PlayerData GetRandomBasedOnRating(int maxAge)
    {
        Helpers.NotFullyPorted();
        List<int> players = Club.GetPlayers(Game.instance.ManagedClub[0].ClubID);
        int index = Game.instance.Random.GetRand(players.Count - 1);
        return Game.instance.g_PlayerData[players[index]];
    }

    // Returns: List of the 4 most unhappy player IDs
    public static List<int> GetRandomBasedOnLowMorale()
    {
        List<int> players = Club.GetPlayers(Game.instance.ManagedClub[0].ClubID);
        List<int> unhappyPlayers = new List<int>();
        Dictionary<int, int> unhappyPlayersScores = new Dictionary<int, int>();
        DateTime theDate = Game.instance.CurrentDate;
        int morale = 0;
        for (int i = 0; i < players.Count; i++)
        {
            string name = Player.GetName(players[i]);
            morale = Player.GetMorale(players[i], theDate);
            if (morale < 4)
            {
                unhappyPlayers.Add(players[i]);
                unhappyPlayersScores.Add(players[i], morale);
            }
        }

        unhappyPlayers.Sort(delegate (int a, int b)
        {
            return unhappyPlayersScores[a].CompareTo(unhappyPlayersScores[b]);
        });
        if (unhappyPlayers.Count != 0)
        {
            return unhappyPlayers.Take(4).ToList();
        }

        return null;
    }

    public static string GetTransferStatus(int playerID, int clubID, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        int statusSeed = Game.instance.Seed + playerID + Extensions.GetEpochSeconds(theDate);
        int oldSeed = Game.instance.Random.GetSeed();
        Helpers.NotImplemented();
        return string.Empty;
    }

    /// <summary>
    /// A club ID of 0 means the player's club on the date. The user's players read wages from their
    /// status record when one exists. Every other case is computed by CalcWages.
    /// </summary>
    public static int GetWages(int playerID, int clubID, DateTime theDate)
    {
        if (clubID == 0)
        {
            clubID = GetClubID(playerID, theDate);
        }

        ManagedClub managedClub = Game.instance.ManagedClub[Game.instance.g_currUser];
        if (managedClub != null && clubID == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)
        {
            if (Game.instance.ManagedClub[Game.instance.g_currUser].PlayerStatus.ContainsKey(playerID))
            {
                return Game.instance.ManagedClub[Game.instance.g_currUser].PlayerStatus[playerID].wages;
            }

            return CalcWages(playerID, clubID, theDate);
        }

        return CalcWages(playerID, clubID, theDate);
    }

    public static float GetValue(int playerID, bool unused = false, DateTime theDate = default(DateTime))
    {
        // Save versions 3 and 5 or later use GetNewValue. Only versions 4 and below 3 fall through
        // to the table-based value below.
        if (Save.saveVersion == 3 || Save.saveVersion >= 5)
        {
            return GetNewValue(playerID, theDate);
        }

        int rating = GetRating(playerID, theDate);
        int age = GetAge(playerID, theDate);
        int preferredPosition = PlayerData.GetPreferredPosition(playerID);
        int position = PlayerData.GetPosition(playerID);
        int positionIndex = 0;
        if (preferredPosition != 0)
        {
            position = preferredPosition;
        }

        if ((position & 57344 | 7168) != 0)
        {
            positionIndex = 3;
        }

        if ((position & 896) != 0)
        {
            positionIndex = 2;
        }

        if ((position & 126) != 0)
        {
            positionIndex = 1;
        }

        if ((position & 1) != 0)
        {
            positionIndex = 0;
        }

        var value = 0f;
        var positionMultipliers = new float[4] { 0.8f, 0.9f, 0.9f, 1.1f };
        var ageDecay = new float[4] { 0.001f, 0.002f, 0.002f, 0.003f };
        var peakAge = 264;
        if (rating == 70)
        {
            value = 75f;
        }
        else if (rating == 80)
        {
            value = 750f;
        }
        else if (rating == 87)
        {
            value = 5000f;
        }
        else if (rating == 88)
        {
            value = 7500f;
        }
        else if (rating == 89)
        {
            value = 10000f;
        }
        else if (rating == 90)
        {
            value = 15000f;
        }
        else
        {
            // Values are stepped by rating, with fixed amounts at 70, 80 and 87 to 90. For
            // example, 85 is step 26, so (26 - 20) × 500 = 3000; 75 is step 16, so 6 × 50 = 300;
            // and 95 is step 36, so 6 × 10000 = 60000. The amount is multiplied by 1000 at the
            // end.
            var ratingStep = rating - 59;
            if (ratingStep > 34)
            {
                ratingStep -= 30;
                value = ratingStep * 10000;
            }
            else if (ratingStep > 30)
            {
                ratingStep -= 30;
                value = ratingStep * 10000;
            }
            else if (ratingStep > 28)
            {
                ratingStep -= 20;
                value = ratingStep * 1000;
            }
            else if (ratingStep > 20)
            {
                ratingStep -= 20;
                value = ratingStep * 500;
            }
            else if (ratingStep > 10)
            {
                ratingStep -= 10;
                value = ratingStep * 50;
            }
            else
            {
                value = ratingStep * 5;
            }
        }

        value *= positionMultipliers[positionIndex];
        var agePastPeak = age - peakAge;
        if (agePastPeak < 0)
        {
            agePastPeak = 0;
        }

        value *= 1 - ageDecay[positionIndex] * agePastPeak;
        if (positionIndex == 0)
        {
            agePastPeak = age - 360;
        }
        else
        {
            agePastPeak = age - 336;
        }

        if (agePastPeak > 0)
        {
            var remainder = agePastPeak % 24;
            while (agePastPeak > 24)
            {
                value /= 2;
                agePastPeak -= 24;
            }

            value = (float)(value * (1 - 0.02 * remainder));
        }

        // The value is floored, scaled by 1000, and never returned below 1000.
        value = (float)Math.Floor(value * 1f);
        value *= 1000;
        if (value < 1000)
        {
            value = 1000;
        }

        return value;
    }

    /// <summary>
    /// Values a player from the rating on the date and age, using ((rating - 57)^8 × (37^5 - age^5)
    /// / 18) / 2.5e11. Rating 80 at age 25 gives about 1,036,800. From age 37 the age factor is
    /// zero or negative, so the value falls to the 1000 floor.
    /// </summary>
    public static float GetNewValue(int playerID, DateTime theDate)
    {
        var rating = GetRating(playerID, theDate);
        // Uses the stored potential, not the generated one. Save version 6 and above raise it to
        // the current rating when it is lower.
        var potential = PlayerData.GetPotential(playerID);
        var age = GetAge(playerID, theDate);
        if (Save.saveVersion >= 6)
        {
            if (potential < rating)
            {
                potential = rating;
            }
        }

        var result = 0f;
        // For status 1 from GetRatingStatus, the current-rating value is added to a fifth of the
        // same formula at potential, and the sum is divided by 1.2.
        if (GetRatingStatus(playerID) == 1)
        {
            var currentValue = (Math.Pow(rating - 57, 8) * ((Math.Pow(37, 5) - Math.Pow(age, 5)) / 18)) / 250000000000;
            var potentialValue = (Math.Pow(potential - 57, 8) * ((Math.Pow(37, 5) - Math.Pow(age, 5)) / 18)) / 250000000000 / 5;
            var blendedValue = (currentValue + potentialValue) / 1.2;
            result = (float)blendedValue;
        }
        else
        {
            result = (float)((Math.Pow(rating - 57, 8) * ((Math.Pow(37, 5) - Math.Pow(age, 5)) / 18)) / 250000000000);
        }

        return result < 1000 ? 1000 : result;
    }

    public static void SignPlayer(int playerID, int clubID, bool discount = false)
    {
        // The credit price comes from the shop value on today's date, passed through
        // GetCreditPlayerValue.
        var creditCost = GetCreditPlayerValue(GetValueForShop(playerID, Game.instance.CurrentDate));
        int numPlayers = Game.instance.g_ClubPlayer[Game.GetCurrentUserClubID()].NumPlys;
        // A squad of exactly 150 blocks the signing with a toast.
        if (numPlayers == 150)
        {
            Helpers.ShowToast(Translation.GetText("squad-cap-reached"));
            return;
        }

        string productName = "signplayer";
        if (discount)
        {
            // Halving uses integer division, so 75 credits becomes 37. The discounted sale is sent
            // under a different product name.
            creditCost /= 2;
            productName = "playerspotlight";
        }

        // With enough credits, the pending signing is recorded and a sync request is posted.
        // SignPlayerCallback finishes the signing once the server replies, while the loading
        // overlay stays up.
        if (Game.instance.SMCredits >= creditCost)
        {
            signPlayerType = productName;
            signPlayerCost = creditCost;
            signPlayerPlayerID = playerID;
            signPlayerClubID = clubID;
            UI.GetInstance().ShowGenericLoading();
            AjaxRequest ajaxRequest = new AjaxRequest();
            Dictionary<string, string> postData = new Dictionary<string, string>();
            postData.Add("action", "sync");
            postData.Add("productname", productName);
            postData.Add("credits", creditCost.ToString());
            postData.Add("playerid", playerID.ToString());
            postData.Add("clubid", clubID.ToString());
            postData.Add("clubdataid", Club.GetClubDataID(Game.instance.ManagedClub[0].ClubID).ToString());
            postData.Add("playerdataid", PlayerData.GetPlayerDataID(playerID).ToString());
            ajaxRequest.Post(postData, SignPlayerCallback);
            return;
        }

        ShowNotEnoughCreditsModal();
    }

    public static void SignPlayerCallback(WWW response)
    {
        UI.GetInstance().HideGenericLoading();
        // Any reply without success set, whatever the cause, shows the not-enough-credits modal.
        var jsonNode = JSON.Parse(response.text);
        var success = jsonNode["success"].AsBool;
        if (success)
        {
            int balance = jsonNode["balance"].AsInt;
            // The signed player comes from the "posted" echo in the response. The player is moved
            // from the current club to the user's club with the server-reported balance saved.
            int signedPlayerID = jsonNode["posted"]["playerid"].AsInt;
            int currentClub = GetClubID(signedPlayerID);
            Game.instance.SaveSMCreditValue(balance);
            UI.GetInstance().UpdateTopBar();
            int userClubID = Game.GetCurrentUserClubID();
            Transfers.transferPlayer(signedPlayerID, currentClub, userClubID, 0, true);
            // The user's own pending bid for this player is dropped, since the move has already
            // happened.
            TransferBid transferBid = Transfers.GetTransferBid(Game.GetCurrentUserClubID(), signedPlayerID);
            if (transferBid != null)
            {
                Transfers.GetInstance().transferBids.Remove(transferBid);
            }

            // Every other unprocessed bid for the player is rejected one at a time with reason 17.
            // The loop ends only because rejectTransferBid leaves each bid no longer unprocessed.
            while (Transfers.getUnprocessedBidIndex(signedPlayerID, -1) != -1)
            {
                var bidIndex = Transfers.getUnprocessedBidIndex(signedPlayerID, -1);
                Transfers.rejectTransferBid(Transfers.GetInstance().transferBids[bidIndex], 17, 0f);
            }

            List<Message> messages = Game.instance.ManagedClub[0].messages;
            for (int i = 0; i < messages.Count; i++)
            {
                // Messages of type 208 or 211 whose first parameter is this player are removed.
                if (messages[i].Type == 208 && (int)messages[i].Params[0] == signedPlayerID || (messages[i].Type == 211 && (int)messages[i].Params[0] == signedPlayerID))
                {
                    messages.RemoveAt(i);
                }
            }

            RemoveFromShortList(signedPlayerID, false);
            Helpers.ShowToast(Translation.GetText("cheat-sign-player-message-title"));
            Messages.Add(22, new object[]
            {
                10,
                signedPlayerID,
                userClubID
            });
            // Closes the modal, goes to the overview screen and saves to the current slot, so the
            // paid signing is stored at once.
            ModalController.Instance().CloseModal();
            UI.GetInstance().ChangeScreen((int)UI.Screens.OVERVIEWSCREEN);
            Save.SaveData(Save.currentSlot, true);
            return;
        }

        ShowNotEnoughCreditsModal();
    }

    private static void ShowNotEnoughCreditsModal()
    {
        // The single confirm button takes the user to the credits tab of the shop screen.
        ModalController.Instance().ShowConfirmModal(Translation.GetText("not-enough-credits"), Translation.GetText("not-enough-credits"), delegate
        {
            UI.GetInstance().ChangeScreen((int)UI.Screens.SHOPSCREEN, ShopScreen.ScreenTypes.Credits);
            ModalController.Instance().CloseAllModals();
        }, Translation.GetText("go-to-shop"));
    }

    public static int GetCreditPlayerValue(float passedValue)
    {
        // Save versions 3 and 5 or later use GetNewCreditPlayerValue.
        if (Save.saveVersion == 3 || Save.saveVersion >= 5)
        {
            return GetNewCreditPlayerValue(passedValue);
        }

        // Older saves price at value / 1000, rounded up, then × 0.75 / 10, with a minimum of 200
        // and otherwise rounded up to the next hundred. A value of 5,000,000 gives 375, which
        // becomes 400. A value of 2,000,000 gives 150, which becomes 200.
        double val = Math.Ceiling(passedValue / 1000f);
        var returnValue = 200;
        val = val * 0.75 / 10;

        if (val < 200)
        {
            returnValue = 200;
        }
        else
        {
            returnValue = (int)Math.Ceiling(val / 100) * 100;
        }

        return returnValue;
    }

    public static int GetNewCreditPlayerValue(float passedValue)
    {
        int clubId = Game.instance.ManagedClub[Game.instance.g_currUser].ClubID;
        // The credit price is 2 × (value in millions + 2) × (99 / average team rating)^3 × 9,
        // rounded, with a minimum of 36. A value of 1,000,000 with an average rating of 99 gives
        // 54. With an average of 90 the cube is 1.331, giving 72. A value of 0 with an average of
        // 99 gives exactly the floor of 36.
        float valueFactor = 2 * ((passedValue / 1000000f) + 2.0f);
        float ratingFactor = (float)Math.Pow(99d / Shop.AverageTeamRatingForShopPrices(clubId), 3);
        int credits = (int)Math.Round(valueFactor * ratingFactor * 9);
        if (credits < 36)
            credits = 36;
        return credits;
    }

    /// <summary>
    /// Gives the shop price basis. For older saves the rating is first raised toward potential
    /// while the potential age lies ahead, then valued with the table formula, including a
    /// month-based age decay.
    /// </summary>
    public static float GetValueForShop(int playerID, DateTime theDate)
    {
        if (Save.saveVersion == 3 || Save.saveVersion >= 5)
        {
            return GetNewValue(playerID, theDate);
        }

        float rating = GetRating(playerID, theDate);
        var potential = GetPotential(playerID);
        var potentialAge = GetPotentialAge(playerID);
        var ageInMonths = GetAgeInMonths(playerID, theDate);
        var preferred = PlayerData.GetPreferredPosition(playerID);
        var position = PlayerData.GetPosition(playerID);
        // Before the potential age, players under 22 are priced at the midpoint of rating and
        // potential, rounded up; older players are priced at potential. Rating 80 with potential
        // 87 at age 20 is priced as 84.
        if (potential > rating && potentialAge * 12 > ageInMonths)
        {
            if ((ageInMonths / 12) < 22)
            {
                rating = Mathf.Ceil((potential + rating) / 2f);
            }
            else
            {
                rating = potential;
            }
        }

        var positionId = 0;
        if (preferred != 0)
        {
            position = preferred;
        }

        // Each later check overrides the earlier ones. Bit 1 gives index 0, then mask 126 gives 1,
        // then 896 gives 2, then 57344 gives 3. A position with none of these bits stays at 0.
        if ((position & 57344) != 0)
        {
            positionId = 3;
        }

        if ((position & 896) != 0)
        {
            positionId = 2;
        }

        if ((position & 126) != 0)
        {
            positionId = 1;
        }

        if ((position & 1) != 0)
        {
            positionId = 0;
        }

        var value = 0f;
        var positionMultipliers = new float[4] { 0.8f, 0.9f, 0.9f, 1.1f };
        var ageDecay = new float[4] { 0.001f, 0.002f, 0.002f, 0.003f };
        var peakAgeMonths = 264;
        if (rating == 70)
        {
            value = 75f;
        }
        else if (rating == 80)
        {
            value = 750f;
        }
        else if (rating == 87)
        {
            value = 5000f;
        }
        else if (rating == 88)
        {
            value = 7500f;
        }
        else if (rating == 89)
        {
            value = 10000f;
        }
        else if (rating == 90)
        {
            value = 15000f;
        }
        else
        {
            var ratingStep = rating - 59;
            if (ratingStep > 34)
            {
                ratingStep -= 30;
                value = ratingStep * 10000;
            }
            else if (ratingStep > 30)
            {
                ratingStep -= 30;
                value = ratingStep * 10000;
            }
            else if (ratingStep > 28)
            {
                ratingStep -= 20;
                value = ratingStep * 1000;
            }
            else if (ratingStep > 20)
            {
                ratingStep -= 20;
                value = ratingStep * 500;
            }
            else if (ratingStep > 10)
            {
                ratingStep -= 10;
                value = ratingStep * 50;
            }
            else
            {
                value = ratingStep * 5;
            }
        }

        value *= positionMultipliers[positionId];
        // Past 264 months (22 years), the value shrinks by the position's decay per month. For
        // index 1, 36 months past gives × (1 - 0.002 × 36) = × 0.928.
        var monthsPastPeak = ageInMonths - peakAgeMonths;
        if (monthsPastPeak < 0)
        {
            monthsPastPeak = 0;
        }

        value *= 1 - ageDecay[positionId] * monthsPastPeak;
        if (positionId == 0)
        {
            monthsPastPeak = ageInMonths - 360;
        }
        else
        {
            monthsPastPeak = ageInMonths - 336;
        }

        // For ratings of 92 or below, after 336 months (360 for goalkeepers), each full 24-month
        // block beyond the first divides the value by 1.5. The leftover months remove 1% each. For
        // example, 34 months past gives one division and then × 0.90. The remainder is taken
        // before the loop, so exactly 48 months past gives one division and no percentage cut.
        if (rating <= 92 && monthsPastPeak > 0)
        {
            var remainder = monthsPastPeak % 24;
            while (monthsPastPeak > 24)
            {
                value /= 1.5f;
                monthsPastPeak -= 24;
            }

            value = (float)(value * (1 - 0.01 * remainder));
        }

        value = (float)Math.Floor(value * 1f);
        value = value * 1000f;
        if (value < 1000)
        {
            value = 1000f;
        }

        return value;
    }

    public static string GetMoraleName(int morale)
    {
        // Morale bands: 2 or less gives "verypoor", 3 to 4 "poor", 5 to 6 "okay", 7 to 8 "good",
        // and above 8 "verygood".
        if (morale <= 2)
        {
            return Translation.GetText("verypoor");
        }

        if (morale > 2 && morale <= 4)
        {
            return Translation.GetText("poor");
        }

        if (morale > 4 && morale <= 6)
        {
            return Translation.GetText("okay");
        }

        if (morale > 6 && morale <= 8)
        {
            return Translation.GetText("good");
        }

        return Translation.GetText("verygood");
    }

    public static int GetMorale(int playerID, DateTime theDate)
    {
        // Players at the user's club read morale from their status record, or 0 without one.
        // Others get the seeded CalcMorale value.
        if (GetClubID(playerID, theDate) == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)
        {
            PlayerStatusInfo statusInfo = GetStatus(playerID);
            if (statusInfo != null)
            {
                return GetStatus(playerID).morale;
            }

            return 0;
        }

        return CalcMorale(playerID, theDate);
    }

    public static int GetHappiness(int playerID)
    {
        // Happiness exists only for the user's players. Players at other clubs, and users without
        // a status record, give 0.
        var currentDate = Game.instance.CurrentDate;
        if (GetClubID(playerID, currentDate) == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)
        {
            PlayerStatusInfo statusInfo = GetStatus(playerID);
            if (statusInfo != null)
            {
                return GetStatus(playerID).happiness;
            }

            return 0;
        }

        return 0;
    }

    public static int GetRetirementRatingBracket(int rating)
    {
        // Potentials below 89 use bracket 0 and 89 and above use bracket 1.
        return (rating < 89) ? CONST_RETIREMENT_RATING_60_TO_89 : CONST_RETIREMENT_RATING_90_TO_99;
    }

    // Uses a seed per player so the same retirement age is generated for a player at any time
    public static int GetRetirementAge(int playerID)
    {
        if (!PlayerData.PlayerExists(playerID))
        {
            return 0;
        }

        int playerSeed = Game.instance.Seed + playerID;

        int oldSeed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(playerSeed);

        int retirementAge = 36;
        // Position index 0 requires a preferred position of exactly 1. Longevity other than
        // "good", including an empty string, uses index 1.
        int positionIndex = (Player.GetPosition(playerID, true) == 1) ? 0 : 1;
        int longevityIndex = (Player.GetLongevity(playerID) == "good") ? 0 : 1;
        int retirementRatingBracket = GetRetirementRatingBracket(Player.GetPotential(playerID));
        // The default of 36 is always replaced by the seeded weighted draw. A goalkeeper with
        // potential below 89 draws mostly 36, while an outfield player with poor longevity in the
        // same bracket draws mostly 34.
        retirementAge = Helpers.WeightedRand(_averageRetirementAge[positionIndex, longevityIndex, retirementRatingBracket]);

        Game.instance.Random.SetSeed(oldSeed);
        return retirementAge;
    }

    public static void ProcessRatingChanges()
    {
    }

    public static void ProcessMorale()
    {
        Helpers.NotImplemented();
    }

    public static bool Process()
    {
        int clubID = Game.instance.ManagedClub[Game.instance.g_currUser].ClubID;
        List<int> players = Club.GetPlayers(clubID);
        DateTime currentDate = Game.instance.CurrentDate;
        // Each uninjured player of the user's club recovers fitness each call: 1 to 3 points if
        // older than 30, otherwise 2 to 4 points. Fitness is capped at 100 whether or not the
        // player was injured.
        for (int i = 0; i < players.Count; i++)
        {
            PlayerStatusInfo playerStatus = Player.GetStatus(players[i]);
            if (!Player.IsInjured(players[i], currentDate))
            {
                Helpers.NotFullyPorted();
                var age = Player.GetAge(players[i]);
                if (age > 30)
                {
                    playerStatus.fitness += Game.instance.Random.GetRand() % 3 + 1;
                }
                else
                {
                    playerStatus.fitness += Game.instance.Random.GetRand() % 3 + 2;
                }
            }
            if (playerStatus.fitness > 100)
            {
                playerStatus.fitness = 100;
            }
        }
        return false;
    }

    public static bool SetTransferDate(int playerID, System.DateTime theDate)
    {
        Helpers.NotImplemented();
        return true;
    }

    public static void MoveToFirstTeamNewPlayer(int playerID)
    {
        // A player already in the first team only gets the confirming toast.
        if (GetStatus(playerID).firstTeam)
        {
            Helpers.ShowToast(Translation.GetText("sent-to-firstteam"));
            return;
        }

        if (SetFirstTeam(playerID, false))
        {
            Helpers.ShowToast(Translation.GetText("sent-to-firstteam"));
            if (UI.GetInstance().tacticsScreen)
            {
                UI.GetInstance().tacticsScreen.firstDraw = true;
            }

            ModalController.Instance().CloseAllModals();
        }
        else
        {
            var unableToSetFirstTeamMessage = Translation.GetText("first-team-max");
            var templateValues = new Dictionary<string, string>();
            templateValues.Add("Num Players", 25.ToString());
            Helpers.ShowToast(Translation.TemplateReplace(unableToSetFirstTeamMessage, templateValues));

            var clubID = GetClubID(playerID);
            ModalController.Instance().ShowSquadModal(clubID, playerID);
        }
    }

    public static bool MoveToReserveTeamNewPlayer(int playerID, bool showToast = true)
    {
        // A player already in the reserves gets the toast and counts as success.
        if (!GetStatus(playerID).firstTeam)
        {
            Helpers.ShowToast(Translation.GetText("sent-to-reserveteam"));
            return true;
        }

        var result = SetReserveTeam(playerID, false);
        if (result)
        {
            if (showToast)
                Helpers.ShowToast(Translation.GetText("sent-to-reserveteam"));

            var lineup = Game.instance.ManagedClub[Game.instance.g_currUser].Lineup;
            var playerIsInLineup = false;
            // Only the first 18 lineup slots are checked, so the lineup must hold at least 18
            // entries. A player found there is swapped out with no message.
            for (var index = 0; index < 18; index++)
            {
                if (lineup[index] == playerID)
                {
                    playerIsInLineup = true;
                }
            }

            if (playerIsInLineup)
            {
                SwapDepartingPlayerFromLineup(playerID, false);
            }

            if (UI.GetInstance().tacticsScreen)
            {
                UI.GetInstance().tacticsScreen.redraw = true;
            }

            ModalController.Instance().CloseAllModals();
        }

        return result;
    }

    //	Promotes a player to be part of the first team
    public static bool SetFirstTeam(int playerID, bool replayed)
    {
        // Players of other clubs are refused, and no toast is shown for them.
        int currentUserClubID = Game.GetCurrentUserClubID();
        if (GetClubID(playerID) == currentUserClubID)
        {
            //If the first team holds fewer than 25 players mark the player as part of it
            if (checkMaxFirstTeam(currentUserClubID))
            {
                GetStatus(playerID).firstTeam = true;
                return true;
            }

            return false;
        }

        return false;
    }

    //Removes a player from the first team and puts them into the reserve team
    public static bool SetReserveTeam(int playerID, bool replayed)
    {
        int currentUserClubID = Game.GetCurrentUserClubID();

        // Players of other clubs are refused without a toast. Reserve moves are blocked while the
        // first team holds 20 or fewer players, and that block shows a toast naming 20.
        if (GetClubID(playerID) == currentUserClubID)
        {
            if (checkMinFirstTeam(currentUserClubID))
            {
                // On the China build, a club whose country data ID is 42 must also pass
                // CanMoveChinesePlayerToReserveTeam.
                if (Game.instance.IsChinaBuild && Club.GetCountryDataID(currentUserClubID) == 42)
                {
                    if (!CanMoveChinesePlayerToReserveTeam(playerID))
                    {
                        Helpers.ShowToast(Translation.GetText("unable-to-move-player"));
                        return false;
                    }
                }

                // A player in the lineup who is a goalkeeper cannot be sent down. Outfield players
                // in the lineup can, and MoveToReserveTeamNewPlayer swaps them out of it
                // afterwards.
                if (Game.GetCurrentUserClub(Game.instance.g_currUser).Lineup.Contains(playerID))
                {
                    if (PlayerData.IsGoalKeeper(playerID))
                    {
                        Helpers.ShowToast(Translation.GetText("unable-to-move-player"));
                        return false;
                    }
                    else
                    {
                        GetStatus(playerID).firstTeam = false;
                    }
                }
                else
                {
                    GetStatus(playerID).firstTeam = false;
                }

                return true;
            }

            var minFirstTeamMessage = Translation.GetText("first-team-min");
            var templateValues = new Dictionary<string, string>();
            templateValues.Add("Num Players", 20.ToString());
            Helpers.ShowToast(Translation.TemplateReplace(minFirstTeamMessage, templateValues));

            return false;
        }

        return false;
    }

    private static bool CanMoveChinesePlayerToReserveTeam(int movedPlayerID)
    {
        var currentDate = Game.instance.CurrentDate;
        var clubId = Game.instance.ManagedClub[0].ClubID;

        List<int> playerIds = Club.GetPlayers(clubId);

        //Finds the next fixture
        Game.NextFixtureInfo nextFixture = Game.instance.GetNextFixture(clubId);
        int competitionType = -1;
        int competitionId = -1;
        if (nextFixture != null)
        {
            competitionType = nextFixture.fixture.competitiontype;
            competitionId = nextFixture.fixture.competitionid;
        }

        //Goalkeepers, non-Chinese, injured or suspended players can always be moved
        if (PlayerData.GetPosition(movedPlayerID) == 1 || PlayerData.GetCountryDataID(movedPlayerID) != 42 ||
            IsInjured(movedPlayerID, currentDate) ||
            nextFixture != null && IsSuspended(movedPlayerID, GetAssociationID(movedPlayerID), competitionType, competitionId))
        {
            return true;
        }

        // The moved player is still in the first team here and counts among the available players.
        // So 16 available players, the mover included, are allowed (16 > 15), leaving 15.
        var chinaMinReserveRequirement = 15;

        var currentClubChineseMembersCountAvailable = 0;

        foreach (var playerId in playerIds)
        {
            var playerStatusForFirstTeam = GetFirstTeam(playerId);

            //If player is not a goalkeeper and they are not injured
            if (PlayerData.GetPosition(playerId) != 1 && !IsInjured(playerId, currentDate))
            {
                if (nextFixture != null && IsSuspended(playerId, GetAssociationID(playerId), competitionType, competitionId))
                {
                    continue;
                }

                //Count the available Chinese players in the first team
                if (PlayerData.GetCountryDataID(playerId) == 42 && playerStatusForFirstTeam)
                {
                    currentClubChineseMembersCountAvailable++;
                }
            }
        }

        return currentClubChineseMembersCountAvailable > chinaMinReserveRequirement;
    }

    //Returns false once the first team holds 25 players
    private static bool checkMaxFirstTeam(int clubID)
    {
        bool result = true;
        int firstTeamCount = 0;
        // Counting calls GetStatus for every player of the club. For the user's club this creates
        // any missing status record.
        List<int> players = Club.GetPlayers(clubID);
        foreach (int i in players)
        {
            if (GetStatus(i).firstTeam)
            {
                firstTeamCount++;
            }
        }

        if (firstTeamCount >= 25)
        {
            result = false;
        }

        return result;
    }

    //Returns false when the first team holds 20 players or fewer
    public static bool checkMinFirstTeam(int clubID)
    {
        bool result = true;
        int firstTeamCount = 0;
        List<int> players = Club.GetPlayers(clubID);
        foreach (int i in players)
        {
            if (GetStatus(i).firstTeam)
            {
                firstTeamCount++;
            }
        }

        if (firstTeamCount <= 20)
        {
            result = false;
        }

        return result;
    }

    //	Calculate the contract of a player
    public static int CalcContract(int playerID, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        // Seeded by player ID alone, so the contract of 1 to 5 is the same for every date and
        // every game seed.
        int playerSeed = Game.instance.Seed + playerID;
        int oldSeed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(playerID);
        int result = 1 + Game.instance.Random.GetRand() % 5;
        Game.instance.Random.SetSeed(oldSeed);
        return result;
    }

    //Calculates the players level of fitness for the given date
    public static int CalcFitness(int playerID, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        // The date, as epoch seconds, is part of the seed, so fitness changes from day to day
        // while staying between 90 and 100.
        int fitnessSeed = Game.instance.Seed + playerID + Extensions.GetEpochSeconds(theDate);
        int oldSeed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(fitnessSeed % 32768);
        int result = 90 + Game.instance.Random.GetRand() % 11;
        Game.instance.Random.SetSeed(oldSeed);
        return result;
    }

    //	Calculates the players level of morale
    public static int CalcMorale(int playerID, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        // The seed leaves out the date, so a player outside the user's club always gets the same
        // morale of 7 to 10.
        int playerSeed = Game.instance.Seed + playerID;
        int oldSeed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(playerSeed);
        int result = 7 + Game.instance.Random.GetRand() % 4;
        Game.instance.Random.SetSeed(oldSeed);
        return result;
    }

    public static int CalcTransferStatus(int playerID, DateTime theDate)
    {
        Helpers.NotImplemented();
        return 1;
    }

    //Used to declare a players wage
    public static int CalcWages(int playerID, int clubID, DateTime theDate)
    {
        float[] economyMultipliers = new float[]
        {
            0.1f,
            0.2f,
            0.4f,
            0.8f,
            1f
        };
        float[] divisionMultipliers = new float[]
        {
            1f,
            0.5f,
            0.3f,
            0.2f,
            0.1f
        };
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        // The date is part of the seed, so the random reduction can change between dates.
        int wageSeed = Game.instance.Seed + playerID + Extensions.GetEpochSeconds(theDate);
        int oldSeed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(wageSeed % 32768);
        float wages;
        int rating = Player.GetRating(playerID, theDate);
        if (rating < 65)
        {
            wages = (rating - Game.instance.Random.GetRand() % 5) * 10;
        }
        else if (rating < 70)
        {
            wages = (rating - Game.instance.Random.GetRand() % 5) * 20;
        }
        else if (rating < 75)
        {
            wages = (rating - Game.instance.Random.GetRand() % 5) * 25;
        }
        else if (rating < 80)
        {
            wages = (rating - Game.instance.Random.GetRand() % 5) * 50;
        }
        else if (rating < 84)
        {
            wages = (rating - Game.instance.Random.GetRand() % 5) * 150;
        }
        else if (rating < 90)
        {
            // From rating 84, a bonus of (rating - 83) × 1500 is added, multiplied by 2, 4 or 8 in
            // the bands below 90, below 94, and 94 and above.
            float bonusFactor = (rating - 83) * 2;
            wages = (rating - Game.instance.Random.GetRand() % 5) * 150;
            float bonus = bonusFactor * 1500f;
            wages += bonus;
        }
        else if (rating < 94)
        {
            float bonusFactor = (rating - 83) * 4;
            wages = (rating - Game.instance.Random.GetRand() % 5) * 150;
            float bonus = bonusFactor * 1500f;
            wages += bonus;
        }
        else
        {
            float bonusFactor = (rating - 83) * 8;
            wages = (rating - Game.instance.Random.GetRand() % 5) * 150;
            float bonus = bonusFactor * 1500f;
            wages += bonus;
        }

        if (clubID == 0)
        {
            clubID = Player.GetClubID(playerID, theDate);
        }

        // For clubs that do not exist the raw amount is kept. Otherwise economy 1 to 5 picks a
        // multiplier from 0.1 to 1. Division indices 0 to 4 pick from 1 down to 0.1, and an
        // unknown division of -1 is logged and treated as 0. Economy 3 in division 1 turns 21,600
        // into 4,320.
        if (Club.Exists(clubID))
        {
            int assocID = Club.GetAssociationID(clubID);
            int economy = CountryData.GetEconomy(assocID);
            int division = Club.GetDivision((short)clubID);
            if (division == -1)
            {
                Debug.LogError("ERROR - Player.cs::CalcWages() division not found");
                division = 0;
            }

            wages *= economyMultipliers[economy - 1];
            wages *= divisionMultipliers[division];
        }

        wages = (float)Math.Floor(wages * 1f);
        Game.instance.Random.SetSeed(oldSeed);
        return (int)wages;
    }

    //Changes the players morale, clamped between 1 and 10
    public static int ChangeMorale(int playerID, int change, bool replayed = false)
    {
        // Only players at the user's club change, and they return 1; everyone else returns 0.
        if (GetClubID(playerID) == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)
        {
            PlayerStatusInfo statusInfo = GetStatus(playerID);
            statusInfo.morale = Math.Max(1, Math.Min(10, statusInfo.morale + change));
            return 1;
        }

        return 0;
    }

    public static int SetMorale(int playerID, int newMorale)
    {
        // Sets morale directly, clamped to the range 1 to 10. It returns 1 for the user's players
        // and 0 for others, which are left untouched.
        if (GetClubID(playerID) == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)
        {
            PlayerStatusInfo statusInfo = GetStatus(playerID);
            statusInfo.morale = Math.Max(1, Math.Min(10, newMorale));
            return 1;
        }

        return 0;
    }

    public static int ChangeHappiness(int playerID, int change)
    {
        // Happiness is kept within 1 to 10 like morale, and only the user's players change.
        if (GetClubID(playerID) == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)
        {
            PlayerStatusInfo statusInfo = GetStatus(playerID);
            statusInfo.happiness = Math.Max(1, Math.Min(10, statusInfo.happiness + change));
            return 1;
        }

        return 0;
    }

    public static void RejectTransferOffer(int playerID, int rejectReason)
    {
        var moraleChange = 0;
        var currentClubId = GetClubID(playerID);
        var expectedNumberOfGames = GetExpectedNumberOfGames(playerID);
        var seasonPotentialNumGamesSoFar = GetSeasonPotentialNumGamesSoFar(playerID, currentClubId);
        // Expected games are the floor of the potential games so far times the player's expected
        // share. With 20 potential games and a share of 0.7, the player needs 14.
        var gamesForSeasonPotential = (int)Math.Floor(seasonPotentialNumGamesSoFar * expectedNumberOfGames);
        var currentSeasonNumGamesPlayed = GetCurrentSeasonNumGamesPlayed(playerID, currentClubId);
        // Fewer than 10 potential games always count as meeting expectations. The second test asks
        // only for 55% of potential games.
        var numGamesMatchExpectedNumberOfGames = seasonPotentialNumGamesSoFar < 10 || currentSeasonNumGamesPlayed >= gamesForSeasonPotential;
        var numGamesXComparedWithExpectedNumberOfGames = seasonPotentialNumGamesSoFar < 10 || currentSeasonNumGamesPlayed >= (int)Math.Floor(seasonPotentialNumGamesSoFar * 0.55f);
        // Club form is judged only after 10 league games. A negative performance value fails the
        // check.
        var clubPerformingInLeague = Club.GetNumberOfLeagueGamesPlayed(currentClubId) < 10 || !(Club.GetClubPerformanceInLeague((short)currentClubId) < 0);
        // Each reject reason combines the checks differently. With the 20-game example, 12 games
        // played lose one morale point under reason 19. Under reasons 6 or 9 they lose one only if
        // the club is also underperforming.
        if (rejectReason == 19)
        {
            if (!numGamesMatchExpectedNumberOfGames || !clubPerformingInLeague)
            {
                moraleChange = -1;
            }
        }
        else if (rejectReason == 5 || rejectReason == 8)
        {
            if (!numGamesMatchExpectedNumberOfGames || !numGamesXComparedWithExpectedNumberOfGames)
            {
                moraleChange = -1;
            }
        }
        else if (rejectReason == 6 || rejectReason == 9)
        {
            if (!numGamesMatchExpectedNumberOfGames && !clubPerformingInLeague)
            {
                moraleChange = -1;
            }
        }
        else if (rejectReason == 7 && (!numGamesMatchExpectedNumberOfGames || GetAge(playerID) > 22 || expectedNumberOfGames >= 0.550000011920929))
        {
            moraleChange = -1;
        }

        if (moraleChange != 0)
        {
            ChangeMorale(playerID, moraleChange, true);
        }
    }

    /// <summary>
    /// Reads the player's expected share of games. For the club in managed slot 0 it uses the
    /// cached g_playersExpectedGames when present. Other clubs, or a missing cache, are
    /// recalculated. Players absent from the table give 0.
    /// </summary>
    public static double GetExpectedNumberOfGames(int playerId)
    {
        var expectedGames = new Dictionary<int, double>();
        var currentPlayerClubId = GetClubID(playerId);
        int managedClubId = Game.instance.ManagedClub[0].ClubID;
        if (currentPlayerClubId == managedClubId)
        {
            if (Game.instance.g_playersExpectedGames != null)
            {
                expectedGames = Game.instance.g_playersExpectedGames;
            }
            else
            {
                expectedGames = Club.CalculateExpectedNumGames(currentPlayerClubId);
            }
        }
        else
        {
            expectedGames = Club.CalculateExpectedNumGames(currentPlayerClubId);
        }

        if (expectedGames.ContainsKey(playerId))
        {
            return expectedGames[playerId];

        }
        return 0.0;
    }

    public static int GetGameInvolvementHappiness(int playerId)
    {
        // Returns 0 until the player has had 10 potential games. After that it returns 2 for
        // playing at least 0.2 above the expected share, 1 for meeting it, and for falling short
        // it looks at the last 10 games: -1 below the expected share there, otherwise 1.
        int clubID = GetClubID(playerId);
        int seasonPotentialNumGamesSoFar = GetSeasonPotentialNumGamesSoFar(playerId, clubID);
        if (seasonPotentialNumGamesSoFar >= 10)
        {
            double expectedNumberOfGames = GetExpectedNumberOfGames(playerId);
            double upperExpectedShare = expectedNumberOfGames + 0.2;
            float currentSeasonNumGamesPlayed = GetCurrentSeasonNumGamesPlayed(playerId, clubID);
            int expectedGames = (int)Math.Floor(seasonPotentialNumGamesSoFar * expectedNumberOfGames);
            int upperExpectedGames = (int)Math.Floor(seasonPotentialNumGamesSoFar * upperExpectedShare);
            // With 20 potential games and a share of 0.5, the expected count is 10 and the upper
            // count 14. So 15 games give 2, 12 give 1, and 8 go to the recent check, which needs 5
            // of the last 10.
            if (currentSeasonNumGamesPlayed >= expectedGames)
            {
                return (currentSeasonNumGamesPlayed < upperExpectedGames) ? 1 : 2;
            }

            int numGames = 10;
            float recentNumGamesPlayed = GetRecentNumGamesPlayed(playerId, clubID, numGames);
            int recentExpectedGames = (int)Math.Floor(numGames * expectedNumberOfGames);
            return (recentNumGamesPlayed < recentExpectedGames) ? -1 : 1;
        }

        return 0;
    }

    /// <summary>
    /// Scores each teammate on shared country, closeness in age, closeness in potential and a
    /// shared first-team or reserve status. It returns the five highest scorers, which can include
    /// the player itself, scored 0, when fewer teammates score above zero.
    /// </summary>
    public static List<int> GetFavouriteTeamMates(int playerId)
    {
        int oldSeed = Game.instance.Random.GetSeed();
        int clubID = GetClubID(playerId);
        int associationID = Club.GetAssociationID(clubID);
        int countryDataID = PlayerData.GetCountryDataID(playerId);
        int potential = GetPotential(playerId);
        DateTime dateOfBirth = PlayerData.GetDateOfBirth(playerId);
        bool firstTeam = GetStatus(playerId).firstTeam;
        Dictionary<int, int> friendScores = new Dictionary<int, int>();
        List<int> players = Club.GetPlayers(clubID);
        foreach (int teamMateID in players)
        {
            Game.instance.Random.SetSeed(playerId + teamMateID);
            int score = 0;
            if (teamMateID != playerId)
            {
                int countryDataID2 = PlayerData.GetCountryDataID(teamMateID);
                // Same country adds 4. Otherwise 2 is added when neither country data ID equals
                // the club's association ID.
                if (countryDataID2 == countryDataID)
                {
                    score += 4;
                }
                else if (countryDataID2 != associationID && countryDataID != associationID)
                {
                    score += 2;
                }

                // Age and potential each add 10 minus the gap when the gap is under 10. Same
                // country, a 3-year gap and potentials 85 and 88 give 4 + 7 + 7 = 18.
                int ageGap = (int)Math.Abs((dateOfBirth - PlayerData.GetDateOfBirth(teamMateID)).TotalDays / 365.0);
                score += ((ageGap < 10) ? (10 - ageGap) : 0);
                int potentialGap = Math.Abs(potential - GetPotential(teamMateID));
                score += ((potentialGap < 10) ? (10 - potentialGap) : 0);
                // Being on the other side of the first-team/reserve split wipes the score to 0.
                if (GetStatus(teamMateID).firstTeam != firstTeam)
                {
                    score = 0;
                }
            }

            friendScores.Add(teamMateID, score);
        }

        players.Sort(delegate (int a, int b)
        {
            return friendScores[b].CompareTo(friendScores[a]);
        });

        Game.instance.Random.SetSeed(oldSeed);
        return players.Take(5).ToList();
    }

    public static void AddToShortList(int playerID, bool replayed)
    {
        int g_currUser = Game.instance.g_currUser;
        PlayerShortlist playerShortlist = new PlayerShortlist();
        playerShortlist.date = Game.instance.CurrentDate;
        playerShortlist.notes = "Blah blah blah";
        // A player already shortlisted keeps the original entry and date.
        if (!Game.instance.ManagedClub[g_currUser].PlayerShortlist.ContainsKey(playerID))
        {
            Game.instance.ManagedClub[g_currUser].PlayerShortlist.Add(playerID, playerShortlist);
        }
    }

    public static void RemoveFromShortList(int playerID, bool replayed)
    {
        Game.instance.ManagedClub[Game.instance.g_currUser].PlayerShortlist.Remove(playerID);
    }

    public static bool IsOnShortList(int playerID)
    {
        return Game.instance.ManagedClub[Game.instance.g_currUser].PlayerShortlist.ContainsKey(playerID);
    }

    public static bool IsPlayerRatingReviewDate(int playerID)
    {
        DateTime currentDate = Game.instance.CurrentDate;
        int currentMonth = currentDate.Month;
        var clubYear = currentDate.Year;
        bool result = false;

        var clubDayDate = DateTime.MinValue;
        int clubMonthDate = Game.instance.Random.GetRand() % 4;
        for (var i = 0; i < 3; i++)
        {
            clubDayDate = Extensions.FromEpochSeconds(clubDayDate,
                Game.instance.Random.GetRand() % System.DateTime.DaysInMonth(clubYear,
                    clubMonthDate + 1) + 1);

            if (currentMonth > clubMonthDate)
            {
                clubMonthDate += 4;
            }
            else
            {
                break;
            }
        }

        if (currentDate == clubDayDate && currentMonth == clubMonthDate)
        {
            result = true;
        }

        return result;
    }

    public static bool IsInjured(int playerID, DateTime theDate)
    {
        var result = false;
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        // Injury start and end dates are kept as parallel lists per player. Players with no list
        // are never injured.
        if (Game.instance.g_injuredPlayers.InjuryStart.ContainsKey(playerID))
        {
            int count = Game.instance.g_injuredPlayers.InjuryStart[playerID].Count();
            // For today an injury covers start ≤ date < end. For other dates the start must be
            // strictly before the date, so a past injury does not count on its first day.
            if (theDate == Game.instance.CurrentDate)
            {
                for (int i = 0; i < count; i++)
                {
                    DateTime t = Game.instance.g_injuredPlayers.InjuryStart[playerID][i];
                    DateTime t2 = Game.instance.g_injuredPlayers.InjuryEnd[playerID][i];
                    if (t <= theDate && t2 > theDate)
                    {
                        int currentUserClubID = Game.GetCurrentUserClubID();
                        int clubID = Player.GetClubID(playerID, Game.instance.CurrentDate);
                        if (currentUserClubID == clubID)
                        {
                            if (t2 > theDate)
                            {
                                result = true;
                                break;
                            }
                        }
                        else
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < count; j++)
                {
                    if (Game.instance.g_injuredPlayers.InjuryStart[playerID][j] < theDate && Game.instance.g_injuredPlayers.InjuryEnd[playerID][j] > theDate)
                    {
                        result = true;
                        break;
                    }
                }
            }
        }

        return result;
    }

    public static string getInjuryName(int playerID)
    {
        InjuredPlayers injuredPlayers = Game.instance.g_injuredPlayers;
        DateTime theDate = Game.instance.CurrentDate;
        string result = "UNKNOWN";
        // The indexer needs the player to have an injury list. If several injuries are active, the
        // last one's translated name wins, and with none active the result is "UNKNOWN".
        int count = Game.instance.g_injuredPlayers.InjuryStart[playerID].Count();
        for (int i = 0; i < count; i++)
        {
            DateTime t = Game.instance.g_injuredPlayers.InjuryStart[playerID][i];
            DateTime t2 = Game.instance.g_injuredPlayers.InjuryEnd[playerID][i];
            int injuryType = Game.instance.g_injuredPlayers.InjuryType[playerID][i];
            if (t <= theDate && t2 > theDate)
            {
                result = Translation.GetText(InjuriesData.g_newInjuries[injuryType][0]);
            }
        }

        return result;
    }

    public static DateTime getInjuryReturnDate(int playerID)
    {
        InjuredPlayers injuredPlayers = Game.instance.g_injuredPlayers;
        DateTime result = DateTime.MinValue;
        DateTime theDate = Game.instance.CurrentDate;
        // Returns the end date of the first injury active today, or DateTime.MinValue when none
        // is. The player must have an injury list.
        int count = Game.instance.g_injuredPlayers.InjuryStart[playerID].Count();
        for (int i = 0; i < count; i++)
        {
            DateTime t = Game.instance.g_injuredPlayers.InjuryStart[playerID][i];
            DateTime t2 = Game.instance.g_injuredPlayers.InjuryEnd[playerID][i];
            if (t <= theDate && t2 > theDate)
            {
                int currentUserClubID = Game.GetCurrentUserClubID();
                int clubID = Player.GetClubID(playerID, Game.instance.CurrentDate);
                if (currentUserClubID == clubID)
                {
                    result = t2;
                    break;
                }

                result = t2;
                break;
            }
        }

        return result;
    }

    //Gets if a player is suspended for the next match
    public static bool IsSuspended(int playerID, int assocID, int competitionType, int competitionID)
    {
        bool result = false;
        var competitionTypeIsContinental = false;
        // Type 4 reads the competition's own ban table. Type 5, associations 2 and 3, and unknown
        // associations never suspend. Otherwise the association's MatchBan decides, and in every
        // case the player must currently have a club.
        if (competitionType == 4)
        {
            competitionTypeIsContinental = true;
        }

        if (competitionTypeIsContinental)
        {
            if (Game.instance.g_continentalCompetitions[competitionID] != null && Game.instance.g_continentalCompetitions[competitionID].matchban.ContainsKey(playerID) && Game.instance.g_continentalCompetitions[competitionID].matchban[playerID] > 0 && Player.GetClubID(playerID, Game.instance.CurrentDate) != 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else if (competitionType == 5)
        {
            result = false;
        }
        else if (assocID == 2 || assocID == 3)
        {
            result = false;
        }
        else if (!Game.instance.g_association.ContainsKey(assocID))
        {
            result = false;
        }
        else
        {
            Dictionary<int, int> matchBan = Game.instance.g_association[assocID].MatchBan;
            if (matchBan.ContainsKey(playerID) && matchBan[playerID] > 0 && Player.GetClubID(playerID, Game.instance.CurrentDate) != 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
        }

        return result;
    }

    //Obtain the number of games the players is banned for after being suspended
    public static int getSuspendedNumGames(int playerID, int assocID, int competitionType, int competitionID)
    {
        bool isContinental = false;
        int result = -1;
        if (competitionType == 4)
        {
            isContinental = true;
        }

        // Returns the number of games left on the ban, or -1 for none. Unlike IsSuspended,
        // competition type 5 is not excluded, so it reads the association ban.
        if (isContinental)
        {
            if (Game.instance.g_continentalCompetitions[competitionID] != null && Game.instance.g_continentalCompetitions[competitionID].matchban.ContainsKey(playerID) && Game.instance.g_continentalCompetitions[competitionID].matchban[playerID] > 0 && Player.GetClubID(playerID, Game.instance.CurrentDate) != 0)
            {
                result = Game.instance.g_continentalCompetitions[competitionID].matchban[playerID];
            }
        }
        else
        {
            if (assocID != 2 && assocID != 3)
            {
                if (Game.instance.g_association.ContainsKey(assocID))
                {
                    Dictionary<int, int> matchBan = Game.instance.g_association[assocID].MatchBan;
                    if (matchBan.ContainsKey(playerID) && matchBan[playerID] > 0 && Player.GetClubID(playerID, Game.instance.CurrentDate) != 0)
                    {
                        result = matchBan[playerID];
                    }
                }
            }
        }

        return result;
    }

    //	Initiates the loading in of the retirement and respawn profiles for all players in the database
    public static void InitPlayerProfiles()
    {
        // Delegates loading of all retirement and respawn profiles to the shared profile object.
        Game.instance.g_player_respawnprofile.Init();
    }

    // Initialises the current rating path for a player along with it's age offset and
    // rating offset.
    public static void InitPlayerRatingPaths()
    {
        int g_PlayerData_NextPlayerID = Game.instance.g_PlayerData_NextPlayerID;
        // Every existing player ID from 1 up to, but not including, g_PlayerData_NextPlayerID gets
        // a rating path.
        for (int playerId = 1; playerId < g_PlayerData_NextPlayerID; playerId++)
        {
            if (PlayerData.PlayerExists(playerId))
            {
                PickBestRatingPath(playerId);
            }
        }
    }

    /// <summary>
    /// Removes the player from the lineup if they are in it and not available
    /// </summary>
    /// <param name="playerID"></param>
    /// <param name="createMsg"></param>
    public static void RemoveInvalidPlayersFromLineup(int playerID, bool createMsg = true)
    {
        var currentManagedClub = Game.instance.ManagedClub[Game.instance.g_currUser];
        // Players not in the lineup leave it unchanged and create no message.
        int playerIndex = Array.IndexOf(currentManagedClub.Lineup, playerID);
        if (playerIndex == -1) { return; }

        currentManagedClub.Lineup[playerIndex] = 0;
        if (createMsg)
        {
            Messages.Add(236, new object[]
            {
                playerID
            });
        }

        bool playerPositionIsGoalKeeper = (GetPosition(playerID) & 1) != 0;
        List<int> clubPlayerIds = Club.GetPlayers(currentManagedClub.ClubID);
        int clubPlayerIdsCount = clubPlayerIds.Count;
        bool assignedReplacement = false;
        // Looks for a club player of the same kind, goalkeeper or not, who is not already in the
        // lineup. The loop does not stop at the first match, so the last qualifying player in club
        // order ends up in the slot.
        for (int i = 0; i < clubPlayerIdsCount; i++)
        {
            int currentClubPlayerId = clubPlayerIds[i];
            bool currentClubPlayerPositionIsGoalKeeper = (GetPosition(currentClubPlayerId) & 1) != 0;
            if (playerPositionIsGoalKeeper == currentClubPlayerPositionIsGoalKeeper
                && currentClubPlayerId != playerID && !currentManagedClub.Lineup.Contains(currentClubPlayerId))
            {
                currentManagedClub.Lineup[playerIndex] = currentClubPlayerId;
                assignedReplacement = true;
            }
        }

        // With no replacement, the scratch team g_tm[0] is loaded with the user's club, and its
        // team and tactics are picked again for today.
        if (!assignedReplacement)
        {
            Game.instance.g_tm[0].clubid = currentManagedClub.ClubID;
            Game.instance.g_tm[0].aim = 1;
            Team.PickTeam(Game.instance.g_tm[0], currentManagedClub.FormationID, Game.instance.CurrentDate, 0);
            Team.PickTactics(Game.instance.g_tm[0], 0, false, Game.instance.CurrentDate);
        }
    }

    // Params: playerID	The player ID to be retired, pass -1 as associationID to get it automatically
    public static bool Retire(int playerID, int associationID)
    {
        // An association ID of -1 is looked up from the player's current club.
        if (associationID == -1)
        {
            associationID = Player.GetAssociationID(playerID);
        }

        bool respawnPlayerToSquad = false;
        if (PlayerData.PlayerExists(playerID))
        {
            int clubId = Player.GetClubID(playerID);
            if (clubId != 0)
            {
                // Only the user's own players trigger the retirement message, a possible respawn
                // into the squad, a lineup swap and a tactics redraw. The return value is true
                // only in that case.
                if (clubId == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)
                {
                    Messages.Add(215, new object[]
                    {
                        playerID,
                        clubId,
                        "new stats function coming soon",
                        "new stats function coming soon"
                    });

                    respawnPlayerToSquad = true;
                    var clubPlayerList = Club.GetPlayers(clubId);
                    var clubPlayerListCount = clubPlayerList.Count;
                    var goalkeeperCount = clubPlayerList.Where(PlayerData.IsGoalKeeper).ToArray().Length;

                    // Losing the last goalkeeper always brings a respawned goalkeeper (mask 1).
                    // Any other retiree brings a respawn of their basic position only while the
                    // squad has fewer than 22 players.
                    if (PlayerData.IsGoalKeeper(playerID) && goalkeeperCount <= 1)
                    {
                        Transfers.giveRespawnToManagedClub(clubId, 1);
                    }
                    else
                    {
                        if (clubPlayerListCount < 22)
                        {
                            Transfers.giveRespawnToManagedClub(clubId, Helpers.GetPlayerBasicPositionMask(GetPosition(playerID, true)));
                        }
                    }

                    SwapDepartingPlayerFromLineup(playerID);

                    if (UI.GetInstance().tacticsScreen)
                    {
                        UI.GetInstance().tacticsScreen.redraw = true;
                    }
                }

                // Every club, managed or not, drops the retiree from its transfer list.
                Transfers.removePlayerFromClubTransferList(clubId, playerID);
            }

            // The player is detached from any club and gets status 1, then is removed from the
            // shortlist if present.
            Game.instance.g_playerclub[playerID] = 0;
            Game.instance.g_PlayerData[playerID].Status = 1;
            Helpers.NotFullyPorted();
            if (IsOnShortList(playerID))
            {
                RemoveFromShortList(playerID, true);
            }
        }

        return respawnPlayerToSquad;
    }

    // Swaps a retiring or departing player with a substitute one.
    // playerID			The player being swapped
    // createMsg		Whether to create a attached message detailing the change
    public static void SwapDepartingPlayerFromLineup(int playerID, bool createMsg = true)
    {
        var currentManagedClub = Game.instance.ManagedClub[Game.instance.g_currUser];
        var playerIndex = Array.IndexOf(currentManagedClub.Lineup, playerID);
        if (playerIndex != -1)
        {
            // Only lineup players are swapped. A positive replacement takes the slot, is marked
            // first team, and Team.replaceSubstitutePlayer updates the substitutes.
            var replacementID = Team.PickBestReplacementPlayer(playerID);
            if (replacementID > 0)
            {
                if (createMsg)
                {
                    Messages.Add(236, new object[]
                    {
                        playerID
                    });
                }

                currentManagedClub.Lineup[playerIndex] = replacementID;
                Player.SetFirstTeam(replacementID, false);
                Team.replaceSubstitutePlayer(replacementID);
                return;
            }

            Team.ReplaceDuplicate(replacementID);
        }
    }

    /// <summary>
    ///  Respawn - Params: playersToRespawn	A list of the IDs of all the removed players that need to respawn
    /// </summary>
    /// <param name="playersToRespawn"></param>
    public static void Respawn(List<int> playersToRespawn)
    {
        // Seeds from the game seed alone, so respawn choices repeat for the same game state. The
        // caller's seed is restored at the end.
        int oldSeed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(Game.instance.Seed * 1234 % 32768);

        DateTime currentDate = Game.instance.CurrentDate;

        PlayerRespawnProfile playerRespawnProfile = Game.instance.g_player_respawnprofile;

        int[] ageCategories = new int[]
        {
            0,
            1,
            2
        };

        bool continueLoop = true;

        playerRespawnProfile.FillSummaryForRequiredRespawns();

        // diffsummary holds, per potential band and age category, how many respawns are still
        // needed. It is counted down as players respawn.
        int[,] ratings = playerRespawnProfile.diffsummary;

        int[] possibleAges = new int[]
        {
            30,
            26
        };

        int currentAgeCategory = 0;

        int currentAssociationCounter = 0;

        List<int> orderedAssociationIds = playerRespawnProfile.orderedAssociationIds;
        int orderedAssociationIdsCount = orderedAssociationIds.Count;

        while (continueLoop)
        {
            for (int j = 0; j < playersToRespawn.Count; j++)
            {
                int playerToRespawn = playersToRespawn[j];
                int potential = PlayerData.GetPotential(playerToRespawn);
                int ratingPotentialIndex = PlayerRespawnProfile.GetRespawnProfileRatingBrand(potential);
                int position = GetPosition(playerToRespawn, true);
                int genericPosition = Helpers.GetPlayerBasicPosition(position);
                int nationalityIndex = 0;
                int ratingAgeCategoryIndex = 0;
                int age = 0;
                int selectedRatingIndex = -1;

                // Age category 0 is preferred when the band still needs it, then category 1. With
                // neither needed, the choice is left open (-1).
                if (ratings[ratingPotentialIndex, 0] > 0)
                {
                    selectedRatingIndex = 0;
                }
                else if (ratings[ratingPotentialIndex, 1] > 0)
                {
                    selectedRatingIndex = 1;
                }

                // Categories are tried in order 0, 1, 2. When one was chosen above, the loop stops
                // at the first category index that differs from it.
                for (int k = 0; k < 3; k++)
                {
                    var ageIndex = ageCategories[k];
                    if (selectedRatingIndex > -1 && ageIndex != selectedRatingIndex)
                    {
                        break;
                    }

                    var respawnProfilePossibleNationalityData = playerRespawnProfile.origprofile[genericPosition, ageIndex, ratingPotentialIndex];
                    var respawnProfileTempNationalityData = playerRespawnProfile.currprofile[genericPosition, ageIndex, ratingPotentialIndex];
                    // Pick the first nationality whose current share is below 90% of its original share
                    for (int l2 = respawnProfilePossibleNationalityData.nationalityList.Count, n = 0; n < l2; n++)
                    {
                        int nationality = respawnProfilePossibleNationalityData.nationalityList[n];
                        if (respawnProfileTempNationalityData.nationalityCount.ContainsKey(nationality))
                        {
                            if (respawnProfileTempNationalityData.nationalityCount[nationality] / respawnProfilePossibleNationalityData.nationalityCount[nationality] < 0.9)
                            {
                                nationalityIndex = nationality;
                                ratingAgeCategoryIndex = ageIndex;
                                respawnProfileTempNationalityData.nationalityCount[nationality]++;
                                break;
                            }
                        }
                        else
                        {
                            nationalityIndex = nationality;
                            ratingAgeCategoryIndex = ageIndex;
                            respawnProfileTempNationalityData.nationalityCount[nationality] = 1;
                            respawnProfileTempNationalityData.nationalityList.Add(nationality);
                            break;
                        }
                    }

                    if (nationalityIndex > 0)
                    {
                        break;
                    }
                }

                // With no nationality picked, one is drawn from the weighted nationality chances
                // for the position and band. The age category becomes the chosen one, or 2 when
                // none was chosen.
                if (nationalityIndex == 0)
                {
                    nationalityIndex = Helpers.WeightedRand(playerRespawnProfile.nationalitychance[genericPosition, ratingPotentialIndex].Get());
                    ratingAgeCategoryIndex = selectedRatingIndex > -1 ? selectedRatingIndex : 2;
                }

                // Category 0 draws ages 16 to 18, weighted mostly to 17. Category 1 draws 19 or
                // 20, weighted mostly to 19. Other categories draw 16 to 21.
                switch (ratingAgeCategoryIndex)
                {
                    case 0:
                        age = Helpers.WeightedRand(new int[,]
                        {
                            {
                                16,
                                10
                            },
                            {
                                17,
                                40
                            },
                            {
                                18,
                                20
                            }
                        });
                        break;
                    case 1:
                        age = Helpers.WeightedRand(new int[,]
                        {
                            {
                                19,
                                75
                            },
                            {
                                20,
                                25
                            }
                        });
                        break;
                    default:
                        age = Helpers.WeightedRand(new int[,]
                        {
                            {
                                16,
                                10
                            },
                            {
                                17,
                                40
                            },
                            {
                                18,
                                20
                            },
                            {
                                19,
                                5
                            },
                            {
                                20,
                                5
                            },
                            {
                                21,
                                5
                            }
                        });
                        break;
                }

                int newPlayerId = Generator.RespawnPlayer(playerToRespawn, currentDate, age, nationalityIndex, -1);
                // The summary is counted down in the category of the age actually drawn, which may
                // differ from the one used to pick the nationality.
                ratingAgeCategoryIndex = PlayerRespawnProfile.GetRespawnProfileAgeCategory(age);
                ratings[ratingPotentialIndex, ratingAgeCategoryIndex]--;
            }

            // After each batch, the loop keeps going only while the profile still reports required
            // respawns.
            continueLoop = playerRespawnProfile.CheckSummaryForRequiredRespawns();

            var remainingRatings = new int[ratings.GetLength(0), ratings.GetLength(1)];
            System.Array.Copy(ratings, remainingRatings, ratings.Length);

            // Further batches come from one association at a time in round-robin order from
            // lastassocrespawn + 1. With 4 associations and lastassocrespawn at 3, index 0 is
            // next.
            if (continueLoop && currentAgeCategory < possibleAges.Length)
            {
                int associationIndexOffseted = (playerRespawnProfile.lastassocrespawn + 1) % orderedAssociationIdsCount;

                int associationId = orderedAssociationIds[associationIndexOffseted];

                // Get a list of all player IDs in the given association.
                List<int> associationPlayerList = Association.GetPlayerList(associationId);

                playersToRespawn = new List<int>();
                playerRespawnProfile.lastassocrespawn = associationIndexOffseted;

                for (int l = 0; l < associationPlayerList.Count; l++)
                {
                    int playerId = associationPlayerList[l];
                    int playerIdPotential = 0;
                    int playerRatingBracket = 0;

                    // Candidates must exist, must not already have respawned another player, and
                    // must be at least the current age threshold (30 first, then 26). They are
                    // taken only while their potential band still needs category 0 or 1, using a
                    // copy of the counts.
                    if (PlayerData.PlayerExists(playerId) && !PlayerData.HasRespawnedAnotherPlayer(playerId) && GetApproxAge(playerId) >= possibleAges[currentAgeCategory])
                    {
                        playerIdPotential = PlayerData.GetPotential(playerId);
                        playerRatingBracket = PlayerRespawnProfile.GetRespawnProfileRatingBrand(playerIdPotential);
                        if (remainingRatings[playerRatingBracket, 0] > 0)
                        {
                            playersToRespawn.Add(playerId);
                            remainingRatings[playerRatingBracket, 0]--;
                        }
                        else if (remainingRatings[playerRatingBracket, 1] > 0)
                        {
                            playersToRespawn.Add(playerId);
                            remainingRatings[playerRatingBracket, 1]--;
                        }
                    }
                }

                // After every association has been visited once, the age threshold drops to the
                // next value. Once both thresholds are used up, the loop ends, logging an error if
                // respawns are still needed.
                if (++currentAssociationCounter >= orderedAssociationIdsCount)
                {
                    currentAssociationCounter = 0;
                    currentAgeCategory++;
                }
            }
            else
            {
                if (continueLoop)
                {
                    Debug.LogError("Player::Respawn() - Had to stop looking for respawns when more were needed");
                }

                continueLoop = false;
            }
        }

        // Stepping lastassocrespawn back one means the next call starts at the last association
        // used.
        if (playerRespawnProfile.lastassocrespawn > -1)
        {
            playerRespawnProfile.lastassocrespawn--;
        }

        Game.instance.Random.SetSeed(oldSeed);
    }

    public static void CreateVotesConfig()
    {
        Helpers.NotImplemented();
    }

    public static int IsInTop18ForClub(int playerID, int clubID)
    {
        List<int> players = Club.GetPlayers(clubID);
        CustomSort.SortByRatingDesc(1, 2);
        Helpers.NotImplemented();
        return 1;
    }

    // Params: associationID	The association ID
    //		   playersToRespawn	A list that collects the retired players needing a respawn
    public static void RetireAssoc(int associationID, List<int> playersToRespawn)
    {
        int oldSeed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(Game.instance.Seed * 1234 % 32768);

        List<int> playerList = Association.GetPlayerList(associationID);
        Dictionary<int, ClubPlayer> playerClubs = Game.instance.g_ClubPlayer;
        for (int i = 0; i < playerList.Count; i++)
        {
            int player = playerList[i];
            // Retires every existing, not-yet-retired player in the association who has reached
            // their seeded retirement age by approximate age. Players on loan from another club
            // are skipped.
            if (PlayerData.PlayerExists(player) && !PlayerData.GetRetired(player))
            {
                var age = Player.GetApproxAge(player);
                var retirementAge = Player.GetRetirementAge(player);
                var playerIsOnLoanFromAnotherClub = PlayerData.GetOnLoan(player);
                if (age >= retirementAge && !playerIsOnLoanFromAnotherClub)
                {
                    var clubId = Player.GetClubID(player, Game.instance.CurrentDate);
                    if (clubId != 0)
                    {
                        // The player is taken off the club roster before Retire runs, so Retire's
                        // squad counts no longer include them.
                        ClubPlayer.RemovePlayer(clubId, player);
                    }

                    Retire(player, associationID);
                    // Only retirees who have not already respawned another player are queued for
                    // Respawn.
                    var playerHasntAlreadyRespawned = !PlayerData.HasRespawnedAnotherPlayer(player);
                    if (playerHasntAlreadyRespawned)
                    {
                        playersToRespawn.Add(player);
                    }
                }
            }
        }

        Game.instance.Random.SetSeed(oldSeed);
    }

    public static void RefreshAllPlayerDataStatus()
    {
        var gPlayerDataNextPlayerId = Game.instance.g_PlayerData_NextPlayerID;
        // Includes the next ID itself; IDs with no data are skipped.
        for (int i = 0; i <= gPlayerDataNextPlayerId; i++)
        {
            // Players with status 2 who currently have a club are reset to status 0.
            if (Game.instance.g_PlayerData.ContainsKey(i) && Game.instance.g_PlayerData[i].Status == 2 && Player.GetClubID(i, DateTime.MinValue) != 0)
            {
                Game.instance.g_PlayerData[i].Status = 0;
            }
        }
    }

    // Picks the best rating path for them based on their age \ rating and sets it in the rating
    // path for interpolation.
    public static void PickBestRatingPath(int playerID)
    {
        int approxAge = Player.GetApproxAge(playerID);
        int rating = PlayerData.GetRating(playerID);
        int potential = PlayerData.GetPotential(playerID);
        bool inDecline = PlayerData.GetIndecline(playerID);
        int ratingPathIdForInit = 0;
        // ratingMax is potential minus 99, normally zero or negative. The adjusted rating adds its
        // size back, so rating 80 with potential 90 is treated as 89.
        int ratingMax = potential - 99;
        int ageOffset = 0;

        if (!inDecline)
        {
            int adjustedRating = rating + Math.Abs(ratingMax);
            // Over age 30 the offset puts the index at 31, the last peak point of the curve,
            // before adjusting.
            if (approxAge > 30)
            {
                ageOffset = 31 - approxAge;
            }

            // Moves the offset until the curve value at age plus offset matches the adjusted
            // rating. At age 20 the adjusted 89 is above the curve's 88, and index 21 holds 90, so
            // the offset becomes 1. Downward moves stop at index 0.
            if (adjustedRating < ratingPathOptions[approxAge + ageOffset])
            {
                while (approxAge + ageOffset > 0 && adjustedRating < ratingPathOptions[approxAge + ageOffset])
                {
                    ageOffset--;
                }
            }
            else if (adjustedRating > ratingPathOptions[approxAge + ageOffset])
            {
                while (adjustedRating > ratingPathOptions[approxAge + ageOffset])
                {
                    ageOffset++;
                }
            }
        }
        else
        {
            // Declining players start at index 31, or at their own age when older, and the offset
            // is never negative.
            ageOffset = 31 - approxAge;
            if (ageOffset < 0)
            {
                ageOffset = 0;
            }
        }

        // The path ID is always 0 here. The stored rating offset is potential minus 99.
        playerRatingPath[playerID].pathID = ratingPathIdForInit;
        playerRatingPath[playerID].ageOffset = ageOffset;
        playerRatingPath[playerID].ratingOffset = ratingMax;
        Helpers.NotFullyPorted();
    }

    /// <summary>
    /// A function to determine if the player has a recent or
    /// upcoming rating change.
    /// </summary>
    /// <param name="playerID"></param>
    /// <returns></returns>
    public static bool HasRecentOrImminentRatingChange(int playerID)
    {
        DateTime currentDate = Game.instance.CurrentDate;
        PlayerRatingHistory lastRatingChange = Player.GetLastRatingChange(playerID, currentDate);
        // 2,592,000 seconds is 30 days. A logged change within the last 30 days counts. Otherwise
        // the rating is compared between today and 30 days ahead.
        int secondsInThirtyDays = 2592000;
        if (lastRatingChange != null && currentDate - lastRatingChange.date < TimeSpan.FromSeconds((double)secondsInThirtyDays))
        {
            return true;
        }

        int rating = Player.GetRating(playerID);
        int rating2 = Player.GetRating(playerID, currentDate.AddSeconds((double)secondsInThirtyDays));
        return rating != rating2;
    }

    /// <summary>
    /// A function to determine whether the player has a significant rating change
    /// based on user's actions on the player.
    /// </summary>
    /// <param name="playerID"></param>
    /// <returns></returns>
    public static bool HasRecentManagedRatingChange(int playerID)
    {
        DateTime currentDate = Game.instance.CurrentDate;
        // 13,132,800 seconds is 152 days. Managed changes are summed from the newest entry
        // backwards until one is older than that.
        DateTime t = currentDate.AddSeconds(-13132800.0);
        ManagedRatingList managedRatingList = Game.instance.g_PlayerData_ManagedRating[playerID];
        int ratingChange = 0;
        if (managedRatingList != null)
        {
            int count = managedRatingList.Count();
            for (int i = count - 1; i >= 0; i--)
            {
                if (managedRatingList[i].timestamp >= t)
                {
                    ratingChange += managedRatingList[i].rating;
                }
                else
                {
                    break;
                }
            }
        }

        // Only the net total matters, so a +2 and a -2 in the window cancel and give false.
        if (Math.Abs(ratingChange) > 0)
        {
            return true;
        }

        return false;
    }

    public static PlayerRatingHistory GetLastRatingChange(int playerID, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }

        // Returns the last entry of the history up to the date, or null when there is none.
        List<PlayerRatingHistory> playerRatingHistory = Helpers.getPlayerRatingHistory(playerID, theDate);
        if (playerRatingHistory != null && playerRatingHistory.Count > 0)
        {
            return playerRatingHistory[playerRatingHistory.Count - 1];
        }

        return null;
    }

    /// <summary>
    /// Fills the game's PlayerRatingCache with the player's rating for each of the next 25 years.
    /// </summary>
    /// <param name="playerID"></param>
    public static void FillPlayerRatingCache(int playerID)
    {
        // Seeding with game seed plus player ID makes the cached path the same for a player
        // however often it is rebuilt. The caller's seed is restored at the end.
        int oldSeed = Game.instance.Random.GetSeed();
        int playerSeed = Game.instance.Seed + playerID;
        Game.instance.Random.SetSeed(playerSeed);
        DateTime startDate;
        float startMonth;
        if (PlayerData.GetPlayerRespawnDate(playerID) != DateTime.MinValue)
        {
            startDate = PlayerData.GetPlayerRespawnDate(playerID);
            // For respawned players this fraction is always 0, so startMonth is 0 and the whole
            // first year counts toward growth. Others start from the game start month.
            double yearFraction = Mathf.Ceil((float)startDate.Year) - startDate.Year;
            startMonth = Mathf.Ceil((float)yearFraction) * 12f;
        }
        else
        {
            startDate = Game.instance.StartDate;
            startMonth = (float)startDate.Month;
        }

        int age = Player.GetAge(playerID, startDate);
        int rating = PlayerData.GetRating(playerID);
        int currentRating = rating;
        float yearIncrease = 0f;
        float cumulativeIncrease = 0f;
        float appliedIncrease = 0f;
        int minimumRating = 0;
        int potential = Player.GetPotential(playerID);
        bool inDecline = PlayerData.GetIndecline(playerID);
        int currentAge = age;
        int cacheIndex = 0;
        bool goodLongevity = Player.GetLongevity(playerID) == "good";
        int peakAge = Player.GetPotentialAge(playerID);
        if (playerID != 0)
        {
            // Players aged 40 or more keep the base rating in every slot.
            if (age >= 40)
            {
                Game.instance.playerRatingCache[cacheIndex++][playerID] = currentRating;
            }
            else if (!inDecline)
            {
                // A player already at or past the potential age peaks now, or one year later if
                // still below potential. The peak age is capped at 40.
                if (age >= peakAge)
                {
                    peakAge = age;
                    if (rating < potential)
                    {
                        peakAge++;
                    }
                }

                if (peakAge > 40)
                {
                    peakAge = 40;
                }

                float remainingYearFraction = (12f - startMonth) / 12f;
                int firstAge = ((age < PlayerAverageRatingIncrease.minAge) ? PlayerAverageRatingIncrease.minAge : age);
                // Growth is shared out by the average yearly increase table. Each year's share of
                // the gap is that age's average increase divided by the total up to the peak age.
                // Averages of 3, 2 and 1 over a gap of 10 give the middle year 2/6 × 10 ≈ 3.33.
                float totalAverageIncrease = PlayerAverageRatingIncrease.cumTotal[peakAge] - PlayerAverageRatingIncrease.cumTotal[firstAge];
                float ratingGap = (float)potential - (float)rating;
                if (remainingYearFraction != 0f)
                {
                    totalAverageIncrease += remainingYearFraction * PlayerAverageRatingIncrease.averageRatingIncrease[currentAge];
                    yearIncrease = remainingYearFraction * (PlayerAverageRatingIncrease.averageRatingIncrease[currentAge] / totalAverageIncrease * ratingGap);
                    cumulativeIncrease += yearIncrease;
                    // A share under 1 adds 0 or 1 at random. Larger shares add the share minus 1,
                    // plus 0 to 2, before rounding, so 3.33 becomes 2, 3 or 4. The rating never
                    // passes potential.
                    if (yearIncrease < 1f)
                    {
                        appliedIncrease = (float)(Game.instance.Random.GetRand() % 2);
                    }
                    else
                    {
                        appliedIncrease = yearIncrease - 1f + (float)(Game.instance.Random.GetRand() % 3);
                    }

                    currentRating += (int)Mathf.Round(appliedIncrease);
                    if (currentRating > potential)
                    {
                        currentRating = potential;
                    }

                    // The floor is the base rating plus the whole part of all growth so far. It is
                    // set after each year, so it only takes effect from the next year.
                    minimumRating = rating + Mathf.FloorToInt(cumulativeIncrease);
                }

                if (cacheIndex < 25)
                {
                    Game.instance.playerRatingCache[cacheIndex++][playerID] = currentRating;
                }

                // Slot k holds the rating k years after the start, one slot per year of age up to
                // the peak. Slots past 24 are not written.
                for (currentAge = age + 1; currentAge <= peakAge; currentAge++)
                {
                    yearIncrease = PlayerAverageRatingIncrease.averageRatingIncrease[currentAge] / totalAverageIncrease * ratingGap;
                    cumulativeIncrease += yearIncrease;
                    if (yearIncrease < 1f)
                    {
                        appliedIncrease = (float)(Game.instance.Random.GetRand() % 2);
                    }
                    else
                    {
                        appliedIncrease = yearIncrease - 1f + (float)(Game.instance.Random.GetRand() % 3);
                    }

                    currentRating += (int)Mathf.Round(appliedIncrease);
                    if (currentRating > potential)
                    {
                        currentRating = potential;
                    }
                    else if (currentRating < minimumRating && minimumRating != 0)
                    {
                        currentRating = minimumRating;
                    }

                    if (cacheIndex < 25)
                    {
                        Game.instance.playerRatingCache[cacheIndex++][playerID] = currentRating;
                    }

                    minimumRating = rating + Mathf.FloorToInt(cumulativeIncrease);
                }

                // A player still short of potential at the peak jumps to potential the next year.
                // One or two flat years follow, then yearly declines.
                bool reachPotential = currentRating < potential;
                int plateauYears = 2 - Game.instance.Random.GetRand() % 2;
                while (currentAge < 40)
                {
                    if (reachPotential)
                    {
                        currentRating = potential;
                        reachPotential = false;
                    }
                    else
                    {
                        if (plateauYears != 0)
                        {
                            plateauYears--;
                            yearIncrease = 0f;
                        }
                        else
                        {
                            // The decline chance is (age - 10) × 3, and 20 less for good
                            // longevity. At age 33 that is 69, or 49. A rating point is lost when
                            // the average of two draws falls below it, and the rating never goes
                            // under 60.
                            int declineChance = (currentAge - 10) * 3;
                            if (goodLongevity)
                            {
                                declineChance -= 20;
                            }

                            yearIncrease = ((Game.instance.Random.GetRand(100) + Game.instance.Random.GetRand(100)) / 2 < declineChance) ? 1 : 0;
                        }

                        currentRating -= (int)yearIncrease;
                        if (currentRating < 60)
                        {
                            currentRating = 60;
                        }
                    }

                    if (cacheIndex < 25)
                    {
                        Game.instance.playerRatingCache[cacheIndex++][playerID] = currentRating;
                    }

                    currentAge++;
                }
            }
            else
            {
                // Players already in decline skip growth. Slot 0 holds the rating after the first
                // decline check at the next age.
                currentAge = age + 1;
                while (currentAge < 40)
                {
                    int declineChance = (currentAge - 10) * 3;
                    if (goodLongevity)
                    {
                        declineChance -= 20;
                    }

                    yearIncrease = ((Game.instance.Random.GetRand(100) + Game.instance.Random.GetRand(100)) / 2 < declineChance) ? 1 : 0;
                    currentRating -= (int)yearIncrease;
                    if (currentRating < 60)
                    {
                        currentRating = 60;
                    }

                    if (cacheIndex < 25)
                    {
                        Game.instance.playerRatingCache[cacheIndex++][playerID] = currentRating;
                    }

                    currentAge++;
                }
            }
        }
        else
        {
            currentRating = 60;
        }

        // Any slots left after the path ends repeat the last rating, so reads of years up to 24
        // always find a value.
        while (cacheIndex < 25)
        {
            Game.instance.playerRatingCache[cacheIndex][playerID] = currentRating;
            cacheIndex++;
        }

        Game.instance.Random.SetSeed(oldSeed);
    }

    public static bool PlayerBidAllowed(int playerID, bool ignoreTransferBan)
    {
        int currentUserClubID = Game.GetCurrentUserClubID();
        bool result = true;
        // An unemployed user is refused at once. Otherwise every check below runs, each failure
        // shows its own toast, and any failure makes the result false.
        if (currentUserClubID == 0)
        {
            Helpers.ShowToast(Translation.GetText("transfer-bid-not-allowed") + " " + Translation.GetText("you-are-currently-unemployed"));
            result = false;
        }
        else
        {
            int unprocessedBidIndex = Transfers.getUnprocessedBidIndex(playerID, currentUserClubID);
            // An unprocessed bid by the user's club blocks a new one unless its processed state is
            // 6.
            if (unprocessedBidIndex != -1 && Transfers.instance.transferBids[unprocessedBidIndex].processed != 6)
            {
                Helpers.ShowToast(Translation.GetText("transfer-bid-not-allowed") + " " + Translation.GetText("transfer-bid-already-being-considered"));
                result = false;
            }

            if (!ignoreTransferBan && Transfers.playerIsTransferBanned(playerID))
            {
                Helpers.ShowToast(Translation.GetText("transfer-bid-not-allowed") + " " + Translation.GetText("transfer-unmanaged-player-transfer-banned"));
                result = false;
            }

            if (Transfers.getImminentTransferBidIndex(playerID) != -1)
            {
                Helpers.ShowToast(Translation.GetText("transfer-bid-not-allowed") + " " + Translation.GetText("player-in-talks-with-other-club"));
                result = false;
            }

            if (Transfers.clubSquadCapReached(currentUserClubID))
            {
                Helpers.ShowToast(Translation.GetText("transfer-bid-not-allowed") + " " + Translation.GetText("squad-cap-reached"));
                result = false;
            }
        }

        return result;
    }

    public static void ReleasePlayer(int playerID)
    {
        // Players on loan cannot be released.
        if (PlayerData.GetOnLoan(playerID))
        {
            Helpers.ShowToast(Translation.GetText("chairman-blocks-release"));
            return;
        }

        List<int> players = Club.GetPlayers(Game.instance.ManagedClub[Game.instance.g_currUser].ClubID);
        int goalkeeperCount = 0;
        // Only a position of exactly 1 counts as a goalkeeper. Outfield players get a count of 10
        // so the keeper rule cannot block them. A keeper needs at least three keepers, themself
        // included, and any release needs more than 22 players.
        if (GetPosition(playerID) == 1)
        {
            foreach (int clubPlayerID in players)
            {
                if (GetPosition(clubPlayerID) == 1)
                {
                    goalkeeperCount++;
                }
            }
        }
        else
        {
            goalkeeperCount = 10;
        }

        if (players.Count <= 22 || goalkeeperCount < 3)
        {
            Helpers.ShowToast(Translation.GetText("chairman-blocks-release"));
            return;
        }

        string textTemplate = Translation.GetText("string-msg-player-release-text");
        string text;
        Dictionary<string, string> templateValues = new Dictionary<string, string>
            {
                {
                    "player full name",
                    Player.GetSurname(playerID)
                }
            };
        text = Translation.TemplateReplace(textTemplate, templateValues);
        // Release happens only after the user confirms in the modal.
        ModalController.Instance().ShowConfirmModal(Translation.GetText("msg-player-release-title"), text, delegate
        {
            ReleasePlayerConfirmed(playerID);
        }, string.Empty);
    }

    private static void ReleasePlayerConfirmed(int playerID)
    {
        string textTemplate = Translation.GetText("msg-player-released-title");
        string msg;
        Dictionary<string, string> templateValues = new Dictionary<string, string>
            {
                {
                    "Player Name",
                    Player.GetSurname(playerID)
                },
                {
                    "Club Name",
                    Club.GetName(Game.GetCurrentUserClubID())
                }
            };
        msg = Translation.TemplateReplace(textTemplate, templateValues);
        // First-team status is read before the release, since the player leaves the club
        // afterwards. The squad screen then reopens on the tab the player came from.
        bool firstTeam = Player.GetFirstTeam(playerID);
        if (Transfers.ReleasePlayer(playerID))
        {
            Helpers.ShowToast(msg);
            ModalController.Instance().CloseAllModals();
            if (UI.GetInstance().g_currentscreen == (int)UI.Screens.SQUADSCREEN)
            {
                UI.GetInstance().CheckForAndCreateScreenIfNeeded((int)UI.Screens.SQUADSCREEN);
                UI.GetInstance().squadScreen.DrawSquad(Game.GetCurrentUserClubID());
                if (firstTeam)
                {
                    UI.GetInstance().squadScreen.setSquadTab("FirstTeamButton");
                    return;
                }

                UI.GetInstance().squadScreen.setSquadTab("ReserveTeamButton");
                return;
            }
            else if (UI.GetInstance().g_currentscreen == (int)UI.Screens.YOUTHSCREEN)
            {
                UI.GetInstance().CheckForAndCreateScreenIfNeeded((int)UI.Screens.YOUTHSCREEN);
                UI.GetInstance().youthScreen.YouthScreenRefresh();
                return;
            }
        }
        else
        {
            Helpers.ShowToast(Translation.GetText("chairman-blocks-release"));
        }
    }
}
