/*
 * Prepares fixtures for the match engine and records what it produces. It finds a club's next
 * fixture, sets the career start date and re-initialises continental competitions the month before
 * they start. Before a match, PreFixture seeds the shared random generator, loads both team slots
 * in instance.g_tm unless the match is a replay, counts down match bans and works out attendance.
 * LoadFixtureToSE then reads g_tm to fill instance.g_fixInfo.fixtureInfo. After the match,
 * SaveFixtureFromSE reads that same fixture info back to turn engine slot indices into player ids,
 * fills the Fixture with events and lineups, and picks a man of the match with FindSeMoM.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class Game : MonoBehaviour {

    #region Helper Methods

    /// <summary>
    /// Overload that applies no competition-type filter.
    /// </summary>
    public NextFixtureInfo GetNextFixture(int clubid) => GetNextFixture(clubid, null);

    /// <summary>
    /// Walks the season schedule in stored order and returns the first fixture, on any day entry
    /// not before CurrentDate, in which the club plays on either side, optionally only of one
    /// competition type. Returns null for club id 0 or when nothing matches. leaguedataid is left
    /// null in every result.
    /// </summary>
    public NextFixtureInfo GetNextFixture(int clubid, int? comptype)
    {
        if (clubid == 0) return null;

        DateTime today = CurrentDate;
        var schedule = g_season.Schedule.schedule;
        int totalFixtures = schedule.Count();

        for (int i = 0; i < totalFixtures; i++)
        {
            // The comparison uses the full DateTime, time of day included, against CurrentDate.
            if (schedule[i].Date < today) continue;

            for (int j = 0; j < schedule[i].Fixtures.Count; j++)
            {
                var fixture = schedule[i].Fixtures[j];
                if (fixture.clubid[0] != clubid && fixture.clubid[1] != clubid) continue;
                // With comptype null every competition type passes.
                if (comptype.HasValue && fixture.competitiontype != comptype.Value) continue;

                return new NextFixtureInfo
                {
                    leaguedataid = null,
                    date = schedule[i].Date,
                    fixture = fixture
                };
            }
        }

        return null;
    }

    /// <summary>
    /// Places StartDate at 14:00 on the day before the first season of the league's association
    /// starts, and moves CurrentDate there too. For example, a first season starting on the 10th of
    /// a month gives 14:00 on the 9th.
    /// </summary>
    public void SetStartDate(int LeagueDataID)
    {
        LogConsole($"Game::setStartDate - leaguedataid: {LeagueDataID}");
        StartDate = DateTime.MinValue;
        StartDate = Association.GetFirstSeasonDetails(g_LeagueData[LeagueDataID].AssociationID).StartDate;
        StartDate = StartDate.AddDays(-1);
        // Rebuilding the value drops whatever time of day the season start carried and fixes the
        // clock at 14:00.
        StartDate = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, 14, 0, 0);
        CurrentDate = StartDate;
    }

    #endregion

    #region Continental Competitions

    /// <summary>
    /// For each competition due to start next month, the first popular country on its first listed
    /// continent that has a season one month ahead decides the season id. The competition is
    /// initialised with that id unless it already carries it.
    /// </summary>
    public static void ReInitialiseContinentalCompetitions(DateTime currentdate, int currentMonth)
    {
        foreach (var comp in instance.g_continentalCompetitions.Values)
        {
            // A competition is re-initialised the month before it starts. Month arithmetic here
            // wraps, so currentMonth 12 matches a startmonth of 1.
            if (comp == null || comp.startmonth != currentMonth % 12 + 1) continue;

            LogConsole($"Game::initialiseContinentalCompetitions() - continental comp id: {comp.competitionid} is due to be inited");

            // Only the first entry of continents is consulted.
            int continent = comp.continents[0];
            foreach (var countryData in instance.g_CountryData.Keys)
            {
                if (!instance.g_CountryData[countryData].Popular || CountryData.GetContinent(countryData) != continent) continue;

                // Seasons are looked up one month ahead, in line with the start-month test above.
                // The last entry of the returned list is treated as the newest season.
                var seasons = Association.GetAllSeasonIDsForDate(countryData, currentdate.AddMonths(1));
                if (seasons.Count <= 0) continue;

                string latestSeasonId = seasons[seasons.Count - 1];
                if (comp.SeasonID != latestSeasonId)
                {
                    LogConsole($"Game::initialiseContinentalCompetitions() - continental comp has not been inited yet for the new season ({latestSeasonId})- initing");
                    ContinentalComp.InitCompetition(comp, latestSeasonId);
                }
                else
                {
                    LogConsole($"Game::initialiseContinentalCompetitions() - continental comp has already been inited for new season ({latestSeasonId}) - breaking out");
                }

                // The first qualifying country settles the matter whether or not it led to an
                // init, so later countries are never checked.
                break;
            }
        }
    }

    #endregion

    #region Pre-Fixture Logic

    /// <summary>
    /// Overload for a first playing of a fixture, not a replay.
    /// </summary>
    public static void PreFixture(Fixture fixture, DateTime fixturetime) => PreFixture(fixture, fixturetime, false);

    public static void PreFixture(Fixture fixture, DateTime fixturetime, bool replay)
    {
        int currentUserClubId = GetCurrentUserClubID();
        // A career entry is added only once per club, stamped with the current date and season id
        // at the first match played while managing it.
        if (!instance.ManagedProfile.CareerHistory.ContainsKey(currentUserClubId))
            instance.ManagedProfile.CareerHistory.Add(currentUserClubId, new CareerEntry(currentUserClubId, instance.CurrentDate, instance.g_season.SeasonID));

        // For competition type 2 both clubs are expected to share an association; a mismatch is
        // only logged and the match goes ahead.
        if (fixture.competitiontype == 2)
        {
            int assoc1 = Club.GetAssociationID(fixture.clubid[0]);
            int assoc2 = Club.GetAssociationID(fixture.clubid[1]);
            if (assoc1 != assoc2)
                LogConsole($"ERROR - GAME_prefixture() - {fixture.clubid[0]} v {fixture.clubid[1]} assocs do not match (please tell Alviria)!!");
        }

        instance.MatchClubsSquadHealthCheck(fixture.clubid, Club.GetAssociationID(fixture.clubid[0]), fixture.competitiontype, fixture.competitionid);
        LogConsole($"Game::prefixture - {fixture.clubid[0]} v {fixture.clubid[1]} fixturetime: {fixturetime} replay: {replay}");

        // Undefined club ids are only logged; the method continues with them.
        if (fixture.clubid[0] == 0 || fixture.clubid[1] == 0)
        {
            LogConsole($"Game::prefixture - attempted to play game between undefined clubs ({fixture.clubid[0]}v{fixture.clubid[1]})");
        }

        // The seed depends only on the game seed, the fixture time and the two club ids, so the
        // same match reaches the same random sequence. Example: a sum of 100 gives 100 * 1234 =
        // 123400, and 123400 % 32768 = 25096.
        int rngSeed = (instance.Seed + Extensions.GetEpochSeconds(fixturetime) + fixture.clubid[0] + fixture.clubid[1]) * 1234 % 32768;
        // Every later random draw in this method, such as the attendance rolls, follows from this
        // seed, so it has to come first.
        instance.Random.SetSeed(rngSeed);

        if (!replay)
        {
            // The match counts as an AI game when the current user's managed club is on neither
            // side.
            bool isAIgame = !(fixture.clubid[0] == instance.ManagedClub[instance.g_currUser].ClubID || fixture.clubid[1] == instance.ManagedClub[instance.g_currUser].ClubID);
            int[] teamInst = new int[] { 1, 1 };
            int[] tactic = new int[] { 1, 1 };

            // Types 4 and 5 use fixed settings for both sides. Every other type starts at 1/1 and
            // only changes when one side's strength beats the other's by more than 60.
            if (fixture.competitiontype == 4)
            {
                teamInst = new int[] { 1, 1 };
                tactic = new int[] { 0, 0 };
            }
            else if (fixture.competitiontype == 5)
            {
                teamInst = new int[] { 0, 0 };
                tactic = new int[] { 2, 2 };
            }
            else
            {
                int strength = Team.GetStrength(fixture.clubid[0]);
                int opponentStrength = Team.GetStrength(fixture.clubid[1]);
                // Example: strengths 100 and 170 give 160 < 170, so home gets instruction 0 and
                // tactic 1 while away gets 1 and 2.
                if (strength + 60 < opponentStrength)
                {
                    teamInst = new int[] { 0, 1 };
                    tactic = new int[] { 1, 2 };
                }
                else if (strength > opponentStrength + 60)
                {
                    teamInst = new int[] { 1, 0 };
                    tactic = new int[] { 2, 1 };
                }
            }

            // Slot 0 holds the home club and slot 1 the away club; LoadFixtureToSE reads these
            // slots.
            Team.LoadTeam(instance.g_tm[0], 0, fixture.clubid[0], fixturetime, isAIgame, tactic[0], teamInst[0], fixture.competitiontype, fixture.competitionid);
            Team.LoadTeam(instance.g_tm[1], 1, fixture.clubid[1], fixturetime, isAIgame, tactic[1], teamInst[1], fixture.competitiontype, fixture.competitionid);
        }

        else
        {
            LogConsole("Game::prefixture() - this is a replayed game - not loading teams");
        }        
        
        // Runs for both clubs whether or not the match is a replay. Type 4 bans live in the
        // competition's own table, type 5 has no ban countdown, and every other type uses the
        // association table found by fixture.countryid.
        for (int team = 0; team < 2; team++)
        {
            int clubId = fixture.clubid[team];
            int[] players = ClubPlayer.GetPlayers(clubId).ToArray();
            // The loop covers the first NumPlys entries of the club's player list.
            int playerCount = instance.g_ClubPlayer[clubId].NumPlys;

            if (fixture.competitiontype == 4)
            {
                for (int i = 0; i < playerCount; i++)
                {
                    int playerId = players[i];
                    if (instance.g_continentalCompetitions[fixture.competitionid].matchban.ContainsKey(playerId))
                    {
                        // A ban of 1 drops to 0 and is removed in the same pass; an entry already
                        // at 0 is removed without being decremented.
                        if (instance.g_continentalCompetitions[fixture.competitionid].matchban[playerId] > 0)
                            instance.g_continentalCompetitions[fixture.competitionid].matchban[playerId]--;
                        if (instance.g_continentalCompetitions[fixture.competitionid].matchban[playerId] == 0)
                            instance.g_continentalCompetitions[fixture.competitionid].matchban.Remove(playerId);
                    }
                }
            }
            else if (fixture.competitiontype != 5)
            {
                for (int i = 0; i < playerCount; i++)
                {
                    int playerId = players[i];
                    if (instance.g_association.ContainsKey(fixture.countryid))
                    {
                        if (instance.g_association[fixture.countryid].MatchBan.ContainsKey(playerId))
                        {
                            if (instance.g_association[fixture.countryid].MatchBan[playerId] > 0)
                                instance.g_association[fixture.countryid].MatchBan[playerId]--;
                            if (instance.g_association[fixture.countryid].MatchBan[playerId] == 0)
                                instance.g_association[fixture.countryid].MatchBan.Remove(playerId);
                        }
                    }

                    else
                    {
                        LogConsole("WTF");
                    }
                }
            }
        }

        // Stays 0 for competition types not handled below, and is the cap used further down.
        int calculatedStadiumSize = 0;
		if (fixture.competitiontype == 2)
		{
			// Type 2 is played at the home club's stadium, so stadiumid is overwritten with it.
			fixture.attendance = Club.GetAttendance(fixture.clubid[0], fixturetime);
			fixture.stadiumid = Club.GetStadiumDataID(fixture.clubid[0]);
			calculatedStadiumSize = StadiumData.GetSize(fixture.stadiumid);
		}
		else if (fixture.competitiontype == 3)
		{
			// When the stadium is not the home club's, the venue is filled to between 99% and 100%
			// of capacity.
			if (fixture.stadiumid != Club.GetStadiumDataID(fixture.clubid[0]))
			{
				calculatedStadiumSize = StadiumData.GetSize(fixture.stadiumid);
				fixture.attendance = (int)(calculatedStadiumSize * instance.Random.GetRand(0.99, 1.0));
			}
			else
			{
				fixture.attendance = Club.GetAttendance(fixture.clubid[0], fixturetime);
				calculatedStadiumSize = StadiumData.GetSize(fixture.stadiumid);
				// If the away club draws more than the home club, a quarter of the away figure is
				// added. Example: home 20000 and away 30000 give 20000 + 7500 = 27500.
				if (Club.GetAttendance(fixture.clubid[1], fixturetime) > fixture.attendance)
				{
					int awayFans = Club.GetAttendance(fixture.clubid[1], fixturetime) / 4;
					fixture.attendance += awayFans;
				}
			}
		}
		else if (fixture.competitiontype == 4)
		{
			// Type 4 keeps the fixture's existing stadium and multiplies the home figure by 1.4.
			// Example: home 20000 gives 28000; an away figure of 30000 is higher, so 7500 is added
			// for 35500.
			fixture.attendance = (int)(Club.GetAttendance(fixture.clubid[0], fixturetime) * 1.4);
			calculatedStadiumSize = StadiumData.GetSize(fixture.stadiumid);
			if (Club.GetAttendance(fixture.clubid[1], fixturetime) > fixture.attendance)
			{
				int awayFans = Club.GetAttendance(fixture.clubid[1], fixturetime) / 4;
				fixture.attendance += awayFans;
			}
		}
		else if (fixture.competitiontype == 5)
		{
			// Type 5 takes a quarter of the home figure at the home club's stadium.
			fixture.attendance = Club.GetAttendance(fixture.clubid[0], fixturetime) / 4;
			fixture.stadiumid = Club.GetStadiumDataID(fixture.clubid[0]);
			calculatedStadiumSize = StadiumData.GetSize(fixture.stadiumid);
		}
		// Together with the next line this adds 750 and then subtracts GetRand() modulo 1501.
		// Example: a draw of 1200 gives a net change of -450.
		fixture.attendance += 750;
		fixture.attendance -= instance.Random.GetRand() % 1501;
		// Only when the current user's club is at home does fan confidence, capped at 100, shift
		// attendance. Above 80 adds 10%, 50 to 80 adds 5%, above 20 and below 50 takes 5%, and 20
		// or less takes 10%. Example: 20000 at confidence 90 becomes 22000.
		if (fixture.clubid[0] == instance.ManagedClub[instance.g_currUser].ClubID)
		{
			float fansConfidence = ((float)instance.ManagedProfile.fansConfidence <= 100f) ? ((float)instance.ManagedProfile.fansConfidence) : 100f;
			if (fansConfidence > 80f)
			{
				fixture.attendance += fixture.attendance / 10;
			}
			else if (fansConfidence >= 50f)
			{
				fixture.attendance += fixture.attendance / 20;
			}
			else if (fansConfidence > 20f)
			{
				fixture.attendance -= fixture.attendance / 20;
			}
			else
			{
				fixture.attendance -= fixture.attendance / 10;
			}
			float facilityBoost = Facilities.GetFacilityBoost(63);
			// Each boost is truncated to whole percent before the integer multiply. Example: a
			// boost of 1.5 becomes 150, so 22000 becomes 33000.
			fixture.attendance = fixture.attendance * (int)(100f * facilityBoost) / 100;
			float facilityBoost2 = Facilities.GetFacilityBoost(66);
			fixture.attendance = fixture.attendance * (int)(100f * facilityBoost2) / 100;
		}
		// A full house is set to capacity minus GetRand() modulo 51, so reported crowds vary just
		// below capacity.
		if (fixture.attendance >= calculatedStadiumSize)
		{
			fixture.attendance = calculatedStadiumSize;
			fixture.attendance -= instance.Random.GetRand() % 51;
		}
		// Any figure under 500 is replaced by a random value between 500 and 600.
		if (fixture.attendance < 500)
		{
			fixture.attendance = instance.Random.GetRand(500, 600);
		}
    }

    #endregion

    #region Save Fixture Data

    /// <summary>
    /// Copies one engine result into the fixture and picks its man of the match. Engine times are
    /// in seconds and are turned into match minutes by ceiling, so 61 seconds becomes minute 2.
    /// Index k in an engine team's player tables refers to the same slot as teamData players[k].
    /// </summary>
    public static void SaveFixtureFromSE(ref Fixture fixture, cMatchStats matchStats, cMatchSetup matchSetup)
	{
		SeFixtureInfo seFixtureInfo = instance.g_fixInfo;
		cPlayerStats[][] playerStats = new cPlayerStats[2][];
		SeFixtureInfo.SeFixtureInfoTeamData[] teamData = new SeFixtureInfo.SeFixtureInfoTeamData[2]
		{
			seFixtureInfo.fixtureInfo.home,
			seFixtureInfo.fixtureInfo.away
		};
		float totalPossession = 0f;
		string[] sides = new string[2]
		{
			"home",
			"away"
		};
		float[] possession = new float[2];
		// A non-zero home possession means this fixture was already filled, so the method returns
		// before any goals or cards could be added a second time.
		if (fixture.possession[0] != 0)
		{
			return;
		}
		for (int i = 0; i < sides.Length; i++)
		{
			totalPossession += matchStats.teams[sides[i]].poss;
			possession[i] = matchStats.teams[sides[i]].poss;
		}
		if (totalPossession != 0f)
		{
			// Example: raw possession 30 and 20 give round(30 / 50 * 100) = 60 for home, and away
			// is set to 100 - 60 = 40, so the two always sum to 100.
			possession[0] = (float)Math.Round(possession[0] / totalPossession * 100f);
			possession[1] = 100f - possession[0];
		}
		else
		{
			// With no possession recorded at all, each side gets 50.
			possession[0] = (possession[1] = 50f);
		}
		for (int side = 0; side < sides.Length; side++)
		{
			playerStats[side] = matchStats.teams[sides[side]].playerStats;
			for (int k = 0; k < playerStats[side].Length; k++)
			{
				// Post-match fitness is written back only for players whose club is the current
				// user's managed club.
				if (playerStats[side][k] != null && Player.GetClubID(teamData[side].players[k].id) == instance.ManagedClub[instance.g_currUser].ClubID)
				{
					Player.GetStatus(teamData[side].players[k].id).fitness = (int)playerStats[side][k].fitness;
				}
			}
		}
		for (int side = 0; side < sides.Length; side++)
		{
			cTeamStats teamStats = matchStats.teams[sides[side]];
			fixture.score[side] = teamStats.score;
			for (int scorerIndex = 0; scorerIndex < teamStats.scorerIDs.Count; scorerIndex++)
			{
				int scorer = teamStats.scorerIDs[scorerIndex];
				// scorerInfo is keyed by the scorer's slot, and each list entry is one goal.
				List<cScorerInfo> scorerInfo = teamStats.scorerInfo[scorer];
				for (int n = 0; n < scorerInfo.Count; n++)
				{
					Goal goal = new Goal();
					int goalTime = (int)Mathf.Ceil((float)scorerInfo[n].time / 60f);
					goal.time = goalTime;
					goal.playerid = teamData[side].players[scorer].id;
					// Engine goal type 2 maps to 1 and 300 maps to 4; 1 and any other value map to
					// 0.
					switch (scorerInfo[n].goalType)
					{
					case 2:
						goal.type = 1;
						break;
					case 300:
						goal.type = 4;
						break;
					case 1:
						goal.type = 0;
						break;
					default:
						goal.type = 0;
						break;
					}
					fixture.goal.Add(goal);
					int assister = scorerInfo[n].assister;
					// Assister slot 0 means the goal had no assist; otherwise the assist shares
					// the goal's minute.
					if (assister != 0)
					{
						Assist assist = new Assist();
						assist.playerid = teamData[side].players[assister].id;
						assist.time = goalTime;
						assist.type = 0;
						fixture.assist.Add(assist);
					}
				}
			}
			for (int ycIndex = 0; ycIndex < teamStats.ycIDs.Count; ycIndex++)
			{
				int booked = teamStats.ycIDs[ycIndex];
				// Each time in a player's list produces one yellow-card event.
				List<float> cardTimes = teamStats.ycInfo[booked];
				for (int n = 0; n < cardTimes.Count; n++)
				{
					float time = cardTimes[n];
					time = (int)Math.Ceiling(time / 60f);
					GameEvent gameEvent = new GameEvent();
					gameEvent.time = (int)time;
					gameEvent.playerid = teamData[side].players[booked].id;
					fixture.yellow.Add(gameEvent);
				}
			}
			for (int rcIndex = 0; rcIndex < teamStats.rcIDs.Count; rcIndex++)
			{
				int sentOff = teamStats.rcIDs[rcIndex];
				// rcInfo holds one time per player, so each listed player yields exactly one
				// red-card event.
				float cardTime = teamStats.rcInfo[sentOff];
				int cardMinute = (int)Math.Ceiling(cardTime / 60f);
				GameEvent gameEvent2 = new GameEvent();
				gameEvent2.time = cardMinute;
				gameEvent2.playerid = teamData[side].players[sentOff].id;
				fixture.red.Add(gameEvent2);
			}
			for (int injIndex = 0; injIndex < teamStats.injIDs.Count; injIndex++)
			{
				int injured = teamStats.injIDs[injIndex];
				List<cInjInfo> injuries = teamStats.injInfo[injured];
				int injuryTime = 0;
				int injuryLength = -1;
				int injuryType = 0;
				int longestLength = 0;
				// When a player has several injuries, the longest one supplies time, length and
				// type, and ties keep the earliest. If no entry has a length above 0, the length
				// stays -1 and the time stays 0.
				for (int n = 0; n < injuries.Count; n++)
				{
					if (injuries[n].injLen > longestLength)
					{
						injuryTime = (int)Math.Ceiling((float)injuries[n].time / 60f);
						injuryLength = injuries[n].injLen;
						injuryType = injuries[n].injType;
						longestLength = injuryLength;
					}
				}
				Injury injury = new Injury();
				injury.playerid = teamData[side].players[injured].id;
				injury.time = injuryTime;
				// The level of facility 64 shortens the injury with integer division. Example:
				// length 30 stays 30 at level 0 and becomes 27 at level 1, 25 at level 2 and 23 at
				// level 3.
				switch (Facilities.GetFacilityLevel(64))
				{
				case 0:
					injury.length = injuryLength;
					break;
				case 1:
					injury.length = injuryLength - injuryLength / 10;
					break;
				case 2:
					injury.length = injuryLength - injuryLength / 6;
					break;
				case 3:
					injury.length = injuryLength - injuryLength / 4;
					break;
				}
				injury.type = injuryType;
				fixture.injury.Add(injury);
			}
			for (int subIndex = 0; subIndex < teamStats.sub.Count; subIndex++)
			{
				Sub sub = new Sub();
				sub.playeronid = teamData[side].players[teamStats.sub[subIndex].playerOn].id;
				sub.playeroffid = teamData[side].players[teamStats.sub[subIndex].playerOff].id;
				sub.time = (int)Mathf.Ceil((float)teamStats.sub[subIndex].time / 60f);
				fixture.sub.Add(sub);
			}
			// The cast truncates, but the values are already whole after the rounding above.
			fixture.possession[side] = (int)possession[side];
			fixture.shotsongoal[side] = teamStats.shot;
			fixture.shotsontarget[side] = teamStats.shotot;
			fixture.corners[side] = teamStats.corner;
			// One formation record per side, taken from the engine team instruction and stamped at
			// minute 0.
			Formation formation = new Formation();
			formation.formationid = teamData[side].inst.formationid;
			formation.clubid = teamData[side].clubDataID;
			formation.time = 0;
			fixture.formation[side] = formation;
		}
		// Cup shootout scores (type 3) are kept only when the engine scores are level. For type 4
		// they are kept whenever the second-leg details report that penalties were required.
		if (fixture.competitiontype == 3 && matchStats.teams["home"].score == matchStats.teams["away"].score)
		{
			fixture.pen[0] = matchStats.teams["home"].shootout;
			fixture.pen[1] = matchStats.teams["away"].shootout;
		}
		else if (fixture.competitiontype == 4)
		{
			EngineQuick.ContinentalSecondLegDetails continentalSecondLegDetails = EngineQuick.IsContinentalSecondLeg(fixture);
			if (continentalSecondLegDetails.isSecondLeg && continentalSecondLegDetails.penaltiesRequired)
			{
				fixture.pen[0] = matchStats.teams["home"].shootout;
				fixture.pen[1] = matchStats.teams["away"].shootout;
			}
			else if (continentalSecondLegDetails.penaltiesRequired)
			{
				fixture.pen[0] = matchStats.teams["home"].shootout;
				fixture.pen[1] = matchStats.teams["away"].shootout;
			}
		}
		// Lineup slot i corresponds to engine index i + 1. The first starting slots began at
		// minute 0, and a bench slot counts as played only if a substitution brought that index
		// on. A played slot ends at the minute it was subbed off, or at 90 if it never was.
		// Performance outside 0 to 10 becomes 5 and is truncated. Unused slots get -1, -1 and 0.
		for (int slot = 0; slot < matchSetup.playerSetup.starting + matchSetup.playerSetup.subs; slot++)
		{
			fixture.tm1_playerid[slot] = seFixtureInfo.fixtureInfo.home.players[slot + 1].id;
			bool played = false;
			bool subbedOff = false;
			if (slot < matchSetup.playerSetup.starting)
			{
				fixture.tm1_timestarted[slot] = 0;
				played = true;
			}
			else
			{
				for (int s = 0; s < matchStats.teams["home"].sub.Count; s++)
				{
					if (matchStats.teams["home"].sub[s].playerOn == slot + 1)
					{
						// Example: a substitute brought on at 3720 seconds starts at minute 62
						// and, if never taken off, finishes at 90.
						fixture.tm1_timestarted[slot] = (int)Mathf.Ceil((float)matchStats.teams["home"].sub[s].time / 60f);
						played = true;
						break;
					}
				}
			}
			if (played)
			{
				for (int s = 0; s < matchStats.teams["home"].sub.Count; s++)
				{
					if (matchStats.teams["home"].sub[s].playerOff == slot + 1)
					{
						fixture.tm1_timefinished[slot] = (int)Mathf.Ceil((float)matchStats.teams["home"].sub[s].time / 60f);
						subbedOff = true;
						break;
					}
				}
				if (!subbedOff)
				{
					fixture.tm1_timefinished[slot] = 90;
				}
				float perf = 0f;
				if (matchStats.teams["home"].playerStats[slot + 1] != null)
				{
					perf = matchStats.teams["home"].playerStats[slot + 1].perf;
				}
				if (perf < 0f || perf > 10f)
				{
					perf = 5f;
				}
				fixture.tm1_performance[slot] = (int)perf;
			}
			else
			{
				fixture.tm1_timestarted[slot] = -1;
				fixture.tm1_timefinished[slot] = -1;
				fixture.tm1_performance[slot] = 0;
			}
			// The away side follows the same rules as the home block above, with an unused slot
			// skipping straight to the next iteration.
			fixture.tm2_playerid[slot] = seFixtureInfo.fixtureInfo.away.players[slot + 1].id;
			played = false;
			subbedOff = false;
			if (slot < matchSetup.playerSetup.starting)
			{
				fixture.tm2_timestarted[slot] = 0;
				played = true;
			}
			else
			{
				for (int s = 0; s < matchStats.teams["away"].sub.Count; s++)
				{
					if (matchStats.teams["away"].sub[s].playerOn == slot + 1)
					{
						fixture.tm2_timestarted[slot] = (int)Mathf.Ceil((float)matchStats.teams["away"].sub[s].time / 60f);
						played = true;
						break;
					}
				}
			}
			if (!played)
			{
				fixture.tm2_timestarted[slot] = -1;
				fixture.tm2_timefinished[slot] = -1;
				fixture.tm2_performance[slot] = 0;
				continue;
			}
			for (int s = 0; s < matchStats.teams["away"].sub.Count; s++)
			{
				if (matchStats.teams["away"].sub[s].playerOff == slot + 1)
				{
					fixture.tm2_timefinished[slot] = (int)Mathf.Ceil((float)matchStats.teams["away"].sub[s].time / 60f);
					subbedOff = true;
					break;
				}
			}
			if (!subbedOff)
			{
				fixture.tm2_timefinished[slot] = 90;
			}
			float perf2 = 0f;
			if (matchStats.teams["away"].playerStats[slot + 1] != null)
			{
				perf2 = matchStats.teams["away"].playerStats[slot + 1].perf;
			}
			if (perf2 < 0f || perf2 > 10f)
			{
				perf2 = 5f;
			}
			fixture.tm2_performance[slot] = (int)perf2;
		}
		// Runs last because FindSeMoM reads the lineup arrays and goal list filled above.
		fixture.manofmatch = FindSeMoM(fixture);
	}

    /// <summary>
    /// Scans the first 18 lineup slots of home, then away, skipping player id 0 and anyone with
    /// under 45 minutes. Unused slots give -1 - -1 = 0 minutes, so they are skipped too. Higher
    /// performance wins, equal performance goes to more goals, and any remaining tie keeps the
    /// earlier player. Returns 0 when nobody qualifies. Example: home 7 with one goal against away
    /// 7 with two goals picks the away player.
    /// </summary>
    public static int FindSeMoM(Fixture fixture)
	{
		int squadSize = 18;
		int bestPlayerId = 0;
		int bestPerformance = 0;
		int bestGoals = 0;
		for (int team = 0; team < 2; team++)
		{
			for (int i = 0; i < squadSize; i++)
			{
				int started;
				int finished;
				int minutesPlayed;
				if (team == 0)
				{
					started = fixture.tm1_timestarted[i];
					finished = fixture.tm1_timefinished[i];
					minutesPlayed = finished - started;
					int playerID = fixture.tm1_playerid[i];
					if (playerID == 0)
					{
						continue;
					}
					int goals = GetGoalsFromFixtureForPlayer(fixture, playerID);
					if (fixture.tm1_performance[i] > bestPerformance && minutesPlayed >= 45)
					{
						bestPlayerId = playerID;
						bestPerformance = fixture.tm1_performance[i];
						bestGoals = goals;
					}
					else if (fixture.tm1_performance[i] == bestPerformance && minutesPlayed >= 45 && goals > bestGoals)
					{
						bestPlayerId = playerID;
						bestPerformance = fixture.tm1_performance[i];
						bestGoals = goals;
					}
					continue;
				}
				started = fixture.tm2_timestarted[i];
				finished = fixture.tm2_timefinished[i];
				minutesPlayed = finished - started;
				int awayPlayerID = fixture.tm2_playerid[i];
				if (awayPlayerID == 0)
				{
					continue;
				}
				int awayGoals = GetGoalsFromFixtureForPlayer(fixture, awayPlayerID);
				if (fixture.tm2_performance[i] > bestPerformance && minutesPlayed >= 45)
				{
					bestPlayerId = awayPlayerID;
					bestPerformance = fixture.tm2_performance[i];
					bestGoals = awayGoals;
				}
				else if (fixture.tm2_performance[i] == bestPerformance && minutesPlayed >= 45 && awayGoals > bestGoals)
				{
					bestPlayerId = awayPlayerID;
					bestPerformance = fixture.tm2_performance[i];
					bestGoals = awayGoals;
				}
			}
		}
		return bestPlayerId;
	}

    /// <summary>
    /// Counts every goal entry credited to the player, whatever its type.
    /// </summary>
    private static int GetGoalsFromFixtureForPlayer(Fixture fixture, int playerID)
    {
        int count = 0;
        for (int i = 0; i < fixture.goal.Count; i++)
        {
            if (fixture.goal[i].playerid == playerID)
                count++;
        }
        return count;
    }

    #endregion

    #region Load Fixture Data

    /// <summary>
    /// Fills the shared engine fixture info with the seed, date text, stadium name and capacity,
    /// attendance, both teams and the extra-time and penalty flags. The teams are reloaded here,
    /// with the same tactic rules as PreFixture, only when neither g_tm slot holds the current
    /// user's managed club.
    /// </summary>
    public static void LoadFixtureToSE(Fixture fixture, DateTime fixturetime, int fixtureseed)
    {
        SeFixtureInfo.SeFixtureInfoData seFixtureInfo = instance.g_fixInfo.fixtureInfo;
        seFixtureInfo.seed = fixtureseed;
        seFixtureInfo.date = fixturetime.ToString();
        
        int fixtureStadiumID = fixture.stadiumid;
        seFixtureInfo.stadium = StadiumData.GetName(fixtureStadiumID);
        seFixtureInfo.capacity = StadiumData.GetSize(fixtureStadiumID);
        seFixtureInfo.attendance = fixture.attendance;

        if (instance.g_tm[0].clubid != instance.ManagedClub[instance.g_currUser].ClubID && instance.g_tm[1].clubid != instance.ManagedClub[instance.g_currUser].ClubID)
        {
            int[] teamInst = new int[2];
            int[] tactic = new int[2];
            bool isAIgame;
            teamInst[0] = 1;
            tactic[0] = 1;
            teamInst[1] = 1;
            tactic[1] = 1;
            // Inside this block isAIgame is taken from the fixture's club ids, not from the g_tm
            // slots tested above.
            if (fixture.clubid[0] == instance.ManagedClub[instance.g_currUser].ClubID || fixture.clubid[1] == instance.ManagedClub[instance.g_currUser].ClubID)
            {
                isAIgame = false;
            }
            else
            {
                isAIgame = true;
            }
            if (fixture.competitiontype == 4)
            {
                teamInst[0] = 1;
                tactic[0] = 0;
                teamInst[1] = 1;
                tactic[1] = 0;
            }
            else if (fixture.competitiontype == 5)
            {
                teamInst[0] = 0;
                tactic[0] = 2;
                teamInst[1] = 0;
                tactic[1] = 2;
            }
            else
            {
                int strength = Team.GetStrength(fixture.clubid[0]);
                int opponentStrength = Team.GetStrength(fixture.clubid[1]);
                if (strength + 60 < opponentStrength)
                {
                    teamInst[0] = 0;
                    tactic[0] = 1;
                    teamInst[1] = 1;
                    tactic[1] = 2;
                }
                else if (strength > opponentStrength + 60)
                {
                    teamInst[0] = 1;
                    tactic[0] = 2;
                    teamInst[1] = 0;
                    tactic[1] = 1;
                }
            }
            Team.LoadTeam(instance.g_tm[0], 0, fixture.clubid[0], fixturetime, isAIgame, tactic[0], teamInst[0], fixture.competitiontype, fixture.competitionid);
            Team.LoadTeam(instance.g_tm[1], 1, fixture.clubid[1], fixturetime, isAIgame, tactic[1], teamInst[1], fixture.competitiontype, fixture.competitionid);
        }
        
        // Built from g_tm after any reload above, so PreFixture or this method must have loaded
        // the slots first.
        seFixtureInfo.home = LoadTeamToSE(instance.g_tm[0], "home", fixture);
        seFixtureInfo.away = LoadTeamToSE(instance.g_tm[1], "away", fixture);
        // Both flags start false. Type 3 always allows extra time and penalties, and type 4 allows
        // them for a final or a second leg.
        seFixtureInfo.extraTime = false;
        seFixtureInfo.penalties = false;
        if (fixture.competitiontype == 3)
        {
            seFixtureInfo.extraTime = true;
            seFixtureInfo.penalties = true;
        }
        else if (fixture.competitiontype == 4)
        {
            bool cFinal = EngineQuick.IsContinentalFinal(fixture);
            EngineQuick.ContinentalSecondLegDetails continentalSecondLegDetails = EngineQuick.IsContinentalSecondLeg(fixture);
            seFixtureInfo.isLeg2 = continentalSecondLegDetails.isSecondLeg;
            // First-leg scores are copied only when a first-leg fixture was found.
            if (continentalSecondLegDetails.firstLegFix != null)
            {
                seFixtureInfo.leg1HomeScore = continentalSecondLegDetails.firstLegFix.score[0];
                seFixtureInfo.leg1AwayScore = continentalSecondLegDetails.firstLegFix.score[1];
            }
            if (cFinal || continentalSecondLegDetails.isSecondLeg)
            {
                seFixtureInfo.penalties = true;
                seFixtureInfo.extraTime = true;
            }
            
        }
        else
        {
            // Only types other than 3 and 4 reach here; type 3 leaves isLeg2 as it was.
            seFixtureInfo.isLeg2 = false;
        }
    }

    #endregion
}
