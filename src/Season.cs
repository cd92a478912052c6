/*
 * Holds one season's leagues, cups and date-ordered fixture schedule, and moves each association
 * through the turn of a season. Init reseeds the random generator for the country, rebuilds its
 * leagues, pre-season friendlies and cups, and then announces the managed club's first fixture.
 * ProcessEndOfSeason records champions, promotions, relegations and the cup winner into a
 * per-country SeasonLog, which ProcessSeasonLog applies by swapping club IDs between adjacent
 * divisions. CountriesBetweenSeasons links the two halves: end-of-season processing adds a country
 * and skips it if it is already there, and Init removes it again. Many methods read and write
 * global state on Game.instance, including the current season g_season, rather than the Season
 * they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class Season
{
	/// <summary>
	/// Stays at the placeholder until Init assigns an ID. The ID helpers below parse either a
	/// single year such as "2013" or a start and end year split by a slash such as "2012/2013".
	/// </summary>
	public string SeasonID = "NOT_INITIALISED";
	/// <summary>
	/// A country's leagues are treated as one contiguous run in division order. ProcessEndOfSeason
	/// takes the first matching index as division 1 and uses index + 1 as the league below, and
	/// ProcessSeasonLog walks the run upward from its last index.
	/// </summary>
	public List<League> Leagues = new List<League>();
	/// <summary>
	/// Holds cups for every association, identified by AssocID and CompetitionID. Init briefly
	/// appends null slots here before filling them.
	/// </summary>
	public List<Cup> Cups = new List<Cup>();
	public Schedule Schedule = new Schedule();
	/// <summary>
	/// Lists associations whose season has ended but whose next season has not been initialised.
	/// ProcessEndOfSeason adds an ID and returns early if it is already present, so its work runs
	/// once per country, and Init removes the ID again.
	/// </summary>
	public List<int> CountriesBetweenSeasons = new List<int>();
	public bool Finished = false;

	/// <summary>
	/// Linear scan. If several cups share both IDs, only the earliest in the list is returned, and
	/// null is returned when none match.
	/// </summary>
	public Cup GetCup(int countryid, int compid)
	{
		Cup cup = null;
		foreach(Cup thecup in this.Cups){
			if((thecup.AssocID == countryid) && (thecup.CompetitionID == compid)){
				cup = thecup;
				break;
			}
		}
		return cup;
	}

	/// <summary>
	/// Shifts every year in the ID by one, so "2013" gives "2014" and "2012/2013" gives
	/// "2013/2014". Text that is not an integer on either side of the slash makes int.Parse throw.
	/// </summary>
	public static string GetNextSeasonID(string seasonid)
	{
		string output = String.Empty;

		if(seasonid.IndexOf("/") == -1)
		{
			//get the next normal year season id
			Int32 year = int.Parse(seasonid);
			year++;
			output += year;
		}
		else
		{
			//loop started season, get the next loop season
			Int32 startyear = int.Parse(seasonid.Substring(0, seasonid.IndexOf("/")));
			Int32 endyear = int.Parse(seasonid.Substring(seasonid.IndexOf("/") + 1));
			startyear++;
			endyear++;
			output += startyear + "/" + endyear;
		}

		return output;
	}

	/// <summary>
	/// Returns the first competitiontype 2 fixture involving the club, with its opponent and its
	/// venue: home when the club is listed first, away when listed second. Returns null when no
	/// such fixture exists or the schedule is null. The first hit is the earliest only because the
	/// schedule list is kept in ascending date order.
	/// </summary>
	public static FirstFixtureDetails GetFirstFixtureDetails(Season season, Int32 clubID)
	{
		FirstFixtureDetails details = new FirstFixtureDetails();
		FixtureSetList sched = season.Schedule.schedule;

		//search for the first fixture to determine the date these can be published
		if(sched != null)
		{
			Int32 numDates = sched.Count();
			for(Int32 j = 0; j < numDates; j++){
				Int32 numFixtures = sched[j].Fixtures.Count;
				for(Int32 f = 0; f < numFixtures; f++)
				{
					Fixture fixture = sched[j].Fixtures[f];
					//find the next fixture involving this club in a league match
					if(fixture.competitiontype == 2)
					{
						if(fixture.clubid[0] == clubID)
						{
							details.Date = sched[j].Date;
							details.Opponent = fixture.clubid[1];
							details.Venue = "home";
							return details;
						}
						else if(fixture.clubid[1] == clubID)
						{
							details.Date = sched[j].Date;
							details.Opponent = fixture.clubid[0];
							details.Venue = "away";
							return details;
						}
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Acts only for the current user's club, and only when that club belongs to assocID. It
	/// announces the first league fixture, reports TV money and lists loaned-out players. A null
	/// date becomes the game's current date.
	/// </summary>
	public static void processNewSeasonManagedClub(string seasonID, Season season, Int32 assocID, DateTime? date = null)
	{
		if(date == null)
		{
			date = Game.instance.CurrentDate;
		}

		ManagedClub[] userClubs = Game.instance.ManagedClub;
		// The guard needs a non-empty ManagedClub array, a non-zero club ID at g_currUser and a
		// matching association; otherwise nothing happens.
		if((userClubs != null) && (userClubs.Length > 0) && (userClubs[Game.instance.g_currUser].ClubID != 0) && (userClubs[Game.instance.g_currUser].AssociationID == assocID))
		{
			Int32 clubid = userClubs[Game.instance.g_currUser].ClubID;
			FirstFixtureDetails details = GetFirstFixtureDetails(season, clubid);

			//if there was a fixture date
			if(details != null)
			{
				//we don't want to produce a message and add a fixture schedule twice
				if(details.Date <= userClubs[Game.instance.g_currUser].LatestFirstFixtureDate)
				{
					return;
				}

				//we have to do it here to allow loan removals/additions
				ManagedClub.NewSeason (userClubs[Game.instance.g_currUser]);

				String baseText = Translation.GetText("msg-newseason-soon-fixture");
				String messageText;
				var replacements = new Dictionary<String, String>();
				replacements.Add ("Club Name 1", Club.GetName(clubid));
				replacements.Add ("Club Name 2", Club.GetName (details.Opponent));
				replacements.Add ("Date", details.Date.ToString("dd/MM/yyyy"));
				messageText = Translation.TemplateReplace(baseText, replacements);

				// The first-fixture notice is queued to appear seven days before the match date,
				// while message 12 below is added at once.
				Game.instance.ScheduleMessage(new object[]{17, messageText, details.Opponent}, details.Date.AddDays(-7));

				List<FirstFixtureDetails> importantFixtures = Game.instance.GetImportantFixtures(clubid);
				// Message 12 carries the season ID, the club, the formatted first-fixture sentence
				// and a text list built from the club's important fixtures.
				Messages.Add(12, new object[]{seasonID, clubid, GetFirstFixtureMessageDetails(details), GetImportantFixtureMessageDetails(importantFixtures)});
				// Stored only after both messages are queued, so a later call for the same season
				// hits the early return above.
				userClubs[Game.instance.g_currUser].LatestFirstFixtureDate = details.Date;
			}

			// TV money goes through Helpers.toNearest with a step of 10000 when it is at or above
			// 10000, and a step of 1000 below that. Message 13 is skipped when the result is zero.
			Int32 tvMoney = userClubs[Game.instance.g_currUser].TvMoney;
			if (tvMoney >= 10000) {
				tvMoney = Helpers.toNearest(userClubs[Game.instance.g_currUser].TvMoney, 10000);
			} else {
				tvMoney = Helpers.toNearest(userClubs[Game.instance.g_currUser].TvMoney, 1000);;
			}
			if(tvMoney != 0)
			{
				Messages.Add(13, new object[]{seasonID, tvMoney});
			}

			// DateTime.MinValue is passed as the date argument. Message 14 is raised only when the
			// returned list is non-empty.
			ListString loaneeList = Transfers.GetLoanedOutPlayerList(clubid, DateTime.MinValue);
			if(loaneeList.Count() > 0){
				Messages.Add(14, new object[]{clubid, loaneeList});
			}
		}
	}

	/// <summary>
	/// Builds one line per distinct opponent: a linked club name, a home or away phrase and the
	/// date, each line ending in a newline. Opponents already listed are skipped without counting.
	/// The post-increment check lets four lines through: matchcount is 0, 1, 2 and 3 when compared
	/// with 3, and the fifth distinct opponent sees 4 &gt; 3 and stops.
	/// </summary>
	private static string GetImportantFixtureMessageDetails(List<FirstFixtureDetails> importantFixtures)
	{
		string text = string.Empty;

		Int32 matchcount = 0;
		Int32 maxmatches = 3;
		List<Int32> mentionedClubs = new List<Int32>();

		for (Int32 i = 0; i < importantFixtures.Count; i++)
		{
			//if club has already been mentioned, don't mention again
			if(mentionedClubs.IndexOf(importantFixtures[i].Opponent) != -1){
				continue;
			}

			if(matchcount++ > maxmatches){
				break;
			}

			text += Club.GetLink(importantFixtures[i].Opponent);
			if(importantFixtures[i].Venue == "home")
			{
				text += " " + Translation.GetText("string-at-home") + " ";
			}
			else
			{
				text += " " + Translation.GetText("string-away-from-home") + " ";
			}
			text += " (" + importantFixtures[i].Date.ToString("dd/MM/yyyy") + ")";
			text += Environment.NewLine;

			mentionedClubs.Add(importantFixtures[i].Opponent);
		}
		return text;
	}

	/// <summary>
	/// Picks the home or away template from Venue and fills the same three placeholders in both.
	/// Club Name 1 always comes from ManagedClub[0], not from g_currUser, and Club Name 2 is a link
	/// rather than a plain name.
	/// </summary>
	public static string GetFirstFixtureMessageDetails(FirstFixtureDetails fixtureInfo)
	{
		string outputText;
		Dictionary<string, string> replacements;

		if(fixtureInfo.Venue == "home"){
			String baseText = Translation.GetText("string-msg-fixtures-published-1-2-1");
			replacements = new Dictionary<String, String>();
			replacements.Add ("Club Name 1", Club.GetName(Game.instance.ManagedClub[0].ClubID));
			replacements.Add ("Club Name 2", Club.GetLink(fixtureInfo.Opponent));
			replacements.Add ("Date", fixtureInfo.Date.ToString("dd/MM/yyyy"));
			outputText = Translation.TemplateReplace(baseText, replacements);
		}
		else{
			String baseText = Translation.GetText("string-msg-fixtures-published-1-2-2");
			replacements = new Dictionary<String, String>();
			replacements.Add ("Club Name 1", Club.GetName(Game.instance.ManagedClub[0].ClubID));
			replacements.Add ("Club Name 2", Club.GetLink(fixtureInfo.Opponent));
			replacements.Add ("Date", fixtureInfo.Date.ToString("dd/MM/yyyy"));
			outputText = Translation.TemplateReplace(baseText, replacements);
		}

		return outputText;
	}

	public class ConflictingTurnInfo
	{
		public Turn turn;
		public DateTime newDate;
		public DateTime oldDate;
	}

	public struct InvalidFixture
	{
		public Int32 League;
		public Int32 Turn;
		public Int32 Fixture;
	}

	/// <summary>
	/// Returns the FixtureSet for exactly thedate, creating it when needed so the list stays in
	/// ascending date order. An empty list gets the new set at index 0, a date before some set is
	/// inserted in front of the first later one, and a date after all sets is appended. Example:
	/// with sets on 1 Aug and 8 Aug, thedate 5 Aug inserts a new set at index 1. Dates compare with
	/// time of day, so 15:00 and 20:00 on one day are separate sets.
	/// </summary>
	public static FixtureSet CreateFixtureSetForDate(FixtureSetList schedule, DateTime thedate)
	{
		FixtureSet fixtures = null;
		Int32 numturns = schedule.Count();
		FixtureSet createdTurnForTheDate = null;
		if(numturns == 0)
		{
			createdTurnForTheDate = new FixtureSet();
			createdTurnForTheDate.Date = thedate;
			schedule.Add(createdTurnForTheDate);
			fixtures = schedule[0];
		}
		else
		{
			Boolean saved = false;
			for (Int32 i = 0; i < numturns; i++)
			{
				if(schedule[i].Date == thedate){
					fixtures = schedule[i];
					saved = true;
					break;
				}
				else if(schedule[i].Date > thedate){
					saved = true;
					createdTurnForTheDate = new FixtureSet();
					createdTurnForTheDate.Date = thedate;
					schedule.Insert(i, createdTurnForTheDate);
					fixtures = schedule[i];
					break;
				}
			}
			if(!saved)
			{
				createdTurnForTheDate = new FixtureSet();
				createdTurnForTheDate.Date = thedate;
				schedule.Add(createdTurnForTheDate);
				// numturns is the count before the append, so it indexes the new last element.
				fixtures = schedule[numturns];
			}
		}
		return fixtures;
	}

	/// <summary>
	/// Starts one association's season. The generator is reseeded from the game seed, assocID and
	/// start date, so the same inputs give the same random choices here, and the caller's seed is
	/// restored at the end. Fixtures go into Game.instance.g_season's schedule, while leagues and
	/// cups are read from the season argument.
	/// </summary>
	public static void Init(string seasonID, Season season, Int32 assocID, DateTime startDate, Boolean useInitialClubIDs)
	{
		var savedSeed = Game.instance.Random.GetSeed();
		// The sum is reduced modulo 32768, which keeps the seed within 0 to 32767 when the sum is
		// non-negative.
		Game.instance.Random.SetSeed((Game.instance.Seed + assocID + startDate.GetEpochSeconds()) % 32768);
		season.SeasonID = seasonID;
		// Removing the country here lets ProcessEndOfSeason run for it again at the end of this
		// new season.
		season.CountriesBetweenSeasons.Remove (assocID);

		Game.instance.g_season.Schedule.RemoveFixturesForCountry(assocID);

		// Match bans and their history restart empty for this association each season.
		Game.instance.g_association[assocID].MatchBan = new Dictionary<int, int>();
		Game.instance.g_association[assocID].MatchBanHistory = new Dictionary<int, MatchBanHistoryArray>();

		//find the standard clubid for the seasonid
		Int32 team1clubid = -1;
		Int32 team1DataId = -1;

		//only do this if we are using the clubids from the file in the Clubs.cs file
		//this is so we can change clubids dynamically but still show the fixtures and league table based on the initial clubids
		//required by the Schedule class.
		if(!useInitialClubIDs){
			// This runs before League.Init below, so ClubIX[0] is read from the league state left
			// by the previous season. team1DataId is later passed to Cup.Init for competition 2.
			// If several division 1 leagues match, the last one wins because the loop does not
			// break.
			foreach(League league in season.Leagues)
			{
				if((league.AssocID == assocID) && (league.Division == 1))
				{
					team1clubid = league.ClubIX[0];
					team1DataId = league.ClubID[team1clubid];
				}
			}
		}
		// The injured-player registry is replaced for the whole game, not only for this
		// association.
		Game.instance.g_injuredPlayers = new InjuredPlayers();

		foreach (Int32 leagueDataIndex in Game.instance.g_LeagueData.Keys)
		{
			if (Game.instance.g_LeagueData[leagueDataIndex].AssociationID == assocID)
			{
				League.Init(leagueDataIndex, startDate, useInitialClubIDs, seasonID);
			}
		}

		// Collects every club in the association's leagues and gives each an empty list of clubs
		// it has already met in a friendly, so no pair is scheduled twice.
		List<Int32> allClubIds = new List<Int32>();
		Dictionary<Int32, List<Int32>> clubbedAgainstIds = new Dictionary<Int32, List<Int32>>();
		for (Int32 l = 0; l < season.Leagues.Count; l++)
		{
			if (season.Leagues[l].AssocID == assocID) {
				for (Int32 c = 0; c < season.Leagues[l].NumClubs; c++)
				{
					allClubIds.Add(season.Leagues[l].ClubID[c]);
					clubbedAgainstIds[season.Leagues[l].ClubID[c]] = new List<Int32>();
				}
			}
		}
		Int32 clubCount = allClubIds.Count;

		List<InvalidFixture> invalidFixtures = new List<InvalidFixture>();
		List<Int32> plannedFriendlies = new List<Int32>();

		// Falls back to g_startClubID when there is no ManagedClub array.
		Int32 managedClubID = Game.instance.ManagedClub != null ? Game.instance.ManagedClub[0].ClubID : Game.instance.g_startClubID;
		Int32 managedClubAssoc = Club.GetAssociationID(managedClubID);
		List<Int32> selectedOpponents = new List<Int32>();
		// Chooses three friendly opponents for the managed club, only in its own association,
		// using Club.GetAverageRating. Outside the first owner season, an opponent within 3 points
		// either side is preferred, so rating 70 accepts 67 to 73. In the country's first owner
		// season the window runs from minPreferred - 5 to minPreferred - 1, which for rating 70 is
		// 62 to 66, so only weaker clubs qualify.
		if(assocID == managedClubAssoc){
			Dictionary<Int32, Int32> clubCountryRatings;
			clubCountryRatings = allClubIds.ToDictionary(x => x, Club.GetAverageRating);

			Int32 clubRating = clubCountryRatings[managedClubID];
			Int32 wantedRatingOffset = 3;
			Int32 minPreferredOpponentRating = clubRating - wantedRatingOffset;
			Int32 maxPreferredOpponentRating = clubRating + wantedRatingOffset;
			Int32 minPreferredOpponentRatingOnFirstOwnerSeason = minPreferredOpponentRating - 5;
			Int32 maxPreferredOpponentRatingOnFirstOwnerSeason = minPreferredOpponentRating - 1;
			Association.FirstSeasonDetails firstSeasonDetails = Association.GetFirstSeasonDetails(assocID);
			Boolean isFirstOwnerCountry = (firstSeasonDetails.SeasonID == seasonID);

			// Shuffling first means the in-range club found is a random one. The managed club and
			// clubs already selected are skipped.
			allClubIds.Shuffle();
			for(Int32 n = 0; n < 3; n++){
				Int32 bestFitElligibleOpponentButBelowUserClubRating = -1;
				Int32 bestFitElligibleOpponentButAboveUserClubRating = -1;
				for (Int32 i = 0; i < clubCount; ++i)
				{
					Int32 clubId = allClubIds[i];
					Int32 clubRatingOpponent = clubCountryRatings[clubId];
					if((clubId != managedClubID) && selectedOpponents.IndexOf(clubId) == -1)
					{
						if(isFirstOwnerCountry && (clubRatingOpponent >= minPreferredOpponentRatingOnFirstOwnerSeason) && (clubRatingOpponent <= maxPreferredOpponentRatingOnFirstOwnerSeason)){
							selectedOpponents.Add(clubId);
							break;
						}
						else if(!isFirstOwnerCountry && (clubRatingOpponent >= minPreferredOpponentRating) && (clubRatingOpponent <= maxPreferredOpponentRating)){
							selectedOpponents.Add(clubId);
							break;
						}
						else if(clubRatingOpponent < clubRating){
							if((bestFitElligibleOpponentButBelowUserClubRating == -1) 
							   || (clubRatingOpponent > clubCountryRatings[allClubIds[bestFitElligibleOpponentButBelowUserClubRating]])){
								bestFitElligibleOpponentButBelowUserClubRating = i;
							}
						}
						else if(clubRatingOpponent > clubRating){
							if((bestFitElligibleOpponentButAboveUserClubRating == -1) 
							   || (clubRatingOpponent < clubCountryRatings[allClubIds[bestFitElligibleOpponentButAboveUserClubRating]])){
								bestFitElligibleOpponentButAboveUserClubRating = i;
							}
						}
					}
				}
				// No in-range club was found in this pass, so a fallback is added. If only one
				// side was found, that side is used. In the first owner season the club below is
				// always taken; otherwise a coin flip on GetRand decides.
				if(selectedOpponents.Count <= n){
					if(bestFitElligibleOpponentButBelowUserClubRating == -1){
						selectedOpponents.Add(allClubIds[bestFitElligibleOpponentButAboveUserClubRating]);
					}
					else if(bestFitElligibleOpponentButAboveUserClubRating == -1){
						selectedOpponents.Add(allClubIds[bestFitElligibleOpponentButBelowUserClubRating]);
					}
					else{
						Int32 pickBelow = Game.instance.Random.GetRand() % 2 == 0 ? bestFitElligibleOpponentButBelowUserClubRating : bestFitElligibleOpponentButAboveUserClubRating;
						selectedOpponents.Add(allClubIds[isFirstOwnerCountry ? bestFitElligibleOpponentButBelowUserClubRating: pickBelow]);
					}
				}
			}
		}

		//friendlies
		DateTime dt = startDate.AddHours(15);
		Int32 i2 = 0;
		for (Int32 f = 0; f < 3; f++) //3 friendlies before season
		{
			allClubIds.Shuffle();

			// Places the managed club and its opponent for this round side by side, starting at an
			// even index, so the pairing loop below matches them. Example: with opponentIx 5
			// (odd), the managed club goes in at 4 and the opponent is then inserted at 4 in front
			// of it, giving the pair 4 and 5. With opponentIx 4, the managed club goes in at 4 and
			// the opponent at 5.
			if(assocID == managedClubAssoc){
				if((selectedOpponents.Count > f)){
					allClubIds.Remove(managedClubID);
					allClubIds.Remove(selectedOpponents[f]);
					Int32 opponentIx = Game.instance.Random.GetRand() % allClubIds.Count;
					allClubIds.Insert((opponentIx) % 2 == 1 ? opponentIx - 1 : opponentIx, managedClubID);
					allClubIds.Insert((opponentIx) % 2 == 1 ? opponentIx - 1 : opponentIx + 1, selectedOpponents[f]);
				}
			}

			i2 = 0;
			// Pairs consecutive entries, and the first club of each pair is host and provides its
			// stadium. A pair that has already met in an earlier round is skipped, so those two
			// clubs sit out that round.
			for (Int32 i = 0; i < allClubIds.Count / 2; ++i)
			{
				if (i2 + 2 > clubCount)
				{
					break;
				}

				Int32 stadiumdataid = Club.GetStadiumDataID(allClubIds[i2]);
				Int32 team1 = allClubIds[i2++];
				Int32 team2 = allClubIds[i2++];
				if(clubbedAgainstIds[team1].IndexOf(team2) == -1)
				{
					Fixture friendly1 = new Fixture();
					friendly1.countryid = assocID;
					friendly1.competitiontype = 5;
					friendly1.stadiumid = stadiumdataid;
					friendly1.clubid[0] = team1;
					friendly1.clubid[1] = team2;
					friendly1.Time = dt;
					clubbedAgainstIds[team1].Add(team2);
					clubbedAgainstIds[team2].Add(team1);
					Game.instance.g_season.Schedule.AddFixture(friendly1, friendly1.Time);
				}
			}
			dt = dt.AddDays(7);
		}
		// Clubs left without any friendly after three rounds are paired with each other at the
		// first round's time. With an odd count, the last one stays without a match.
		List<Int32> remainingClubs = new List<Int32>();
		foreach(int clubID in clubbedAgainstIds.Keys){
			if (clubbedAgainstIds[clubID].Count == 0){
				remainingClubs.Add(clubID);
			}
		}

		if(remainingClubs.Count > 0){
			for (Int32 i = 0; i < remainingClubs.Count - 1; i += 2)
			{
				Int32 team1 = remainingClubs[i];
				Int32 team2 = remainingClubs[i+1];
				Int32 stadiumdataid = Club.GetStadiumDataID(team1);
				Fixture friendly = new Fixture();
				friendly.competitiontype = 5;
				friendly.countryid = assocID;
				friendly.Time = startDate.AddHours(15);
				friendly.stadiumid = stadiumdataid;
				friendly.clubid[0] = team1;
				friendly.clubid[1] = team2;
				Game.instance.g_season.Schedule.AddFixture(friendly, friendly.Time);
			}
		}

		// Associations whose country code is in CONST_EXTRA_CUP_COUNTRY_CODES get two domestic
		// cups instead of one.
		Int32 numCups = 1;
		if (Constants.CONST_EXTRA_CUP_COUNTRY_CODES.Contains(CountryData.GetCode(assocID)))
		{
			numCups = 2;
		}

		// remove international cup competitions that have only one team as they are incomplete and therefore invalid
		List<Cup> cupsToRemove = new List<Cup>();
		for (Int32 i = 0; i < season.Cups.Count; i++)
		{
			Cup cupInfo = season.Cups[i];
			if ((cupInfo.CompetitionID == 2 || cupInfo.CompetitionID == 3) && cupInfo.InCup.Count == 1)
			{
				cupsToRemove.Add(cupInfo);
			}
		}
		for (Int32 i = 0; i < cupsToRemove.Count; i++)
		{
			season.Cups.Remove(cupsToRemove[i]);
		}
		

		// Associations 1 and 2 get no cups here. For the others, domestic cups are expected in
		// numCups consecutive slots starting at the association's first cup. When it has none,
		// null slots are appended and replaced with new cups numbered from 0 upward, and every
		// slot goes through Cup.Init.
		if(assocID != 2 && assocID != 1){
			Int32 cupIndex = -1;
			for (Int32 i = 0; i < season.Cups.Count; i++)
			{
				if (season.Cups[i] != null && season.Cups[i].AssocID == assocID)
				{
					cupIndex = i;
					break;
				}
			}
			if (cupIndex == -1)
			{
				cupIndex = season.Cups.Count;
				for (Int32 i = 0; i < numCups; i++)
				{
					season.Cups.Add(null);
				}
			}
			Int32 comp = 0;
			for (Int32 i = cupIndex; i < (cupIndex + numCups); i++)
			{
				if (season.Cups[i] == null)
				{
					season.Cups[i] = new Cup();
					season.Cups[i].CompetitionID = comp++;
				}
				Cup.Init(season.Cups[i], assocID, seasonID, 0, -1);
			}

			// fixed to be only europe, performance is dependent on continent which isn't defined. So for now it's only europe
			if(!useInitialClubIDs)
			{
				season.Cups.Add(new Cup());
				Int32 newIndex = season.Cups.Count - 1;
				season.Cups[newIndex].CompetitionID = 2;
				Cup.Init(season.Cups[newIndex], assocID, seasonID, 1, team1DataId);

				// only one cup europa league for now
				if(season.Cups.Find(x => x.CompetitionID == 3) == null 
				   && CountryData.GetContinent(assocID) == 1)
				{
					season.Cups.Add(new Cup());
					newIndex = season.Cups.Count - 1;
					season.Cups[newIndex].CompetitionID = 3;
					Cup.Init(season.Cups[newIndex], assocID, seasonID, 1, -1);
				}
			}
		}

		CheckForCupConflicts();
		processNewSeasonManagedClub(seasonID, season, assocID, startDate);

		Game.instance.Random.SetSeed(savedSeed);
	}

	public static void CheckForCupConflicts(){
		Helpers.Deprecated();
	}

	/// <summary>
	/// Moves league fixtures of either club whose set date falls strictly within 187488 seconds
	/// either side of fixtureTime. Those after fixtureTime go one day later with dateoffset raised
	/// by one; those before go one day earlier with dateoffset lowered, and a result of -1 is
	/// clamped to 0. The kick-off hour comes from AddHoursToConflictFixtures using clubid1's
	/// country, so a default country moved from offset 1 to 2 plays at 20:00. Sets dated exactly at
	/// fixtureTime stay.
	/// </summary>
	public static void CheckForConflictFixtures(Int32 clubid1, Int32 clubid2, DateTime fixtureTime)
	{
		Season currSeason = Game.instance.g_season;
		// Count() is re-read on every pass because CreateFixtureSetForDate can insert new sets
		// into this list while it is being scanned.
		for (Int32 t = 0; t < currSeason.Schedule.schedule.Count (); t++) {
			for (Int32 f = 0; f < currSeason.Schedule.schedule[t].Fixtures.Count; f++) {
				if(Fixture.IsLeague(currSeason.Schedule.schedule[t].Fixtures[f])){
					if(currSeason.Schedule.schedule[t].Fixtures[f].clubid[0] == clubid1
					   || currSeason.Schedule.schedule[t].Fixtures[f].clubid[1] == clubid1
					   || currSeason.Schedule.schedule[t].Fixtures[f].clubid[0] == clubid2
					   || currSeason.Schedule.schedule[t].Fixtures[f].clubid[1] == clubid2
					   ){
						Fixture tmp = currSeason.Schedule.schedule[t].Fixtures[f];
						if(currSeason.Schedule.schedule[t].Date > fixtureTime.AddSeconds(-187488) && currSeason.Schedule.schedule[t].Date < fixtureTime.AddSeconds(187488))
						{
							DateTime newDate;
							if(currSeason.Schedule.schedule[t].Date > fixtureTime){
								newDate = currSeason.Schedule.schedule[t].Date.AddDays(1);
								tmp.dateoffset ++;
								newDate = Helpers.TruncateDate(newDate).AddHours(AddHoursToConflictFixtures(CountryData.GetCode(Club.GetAssociationID(clubid1)), tmp.dateoffset));
								FixtureSet arrTurnInfo = CreateFixtureSetForDate(currSeason.Schedule.schedule, newDate);
								arrTurnInfo.Fixtures.Add(tmp);
								currSeason.Schedule.schedule[t].Fixtures.RemoveAt(f); //remove old fixture
								// Decrementing t before the break makes the outer loop look at
								// index t again, so the changed list is rescanned with fresh
								// indices.
								t--;
								break;
							}
							else if(currSeason.Schedule.schedule[t].Date < fixtureTime){
								currSeason.Schedule.schedule[t].Fixtures.RemoveAt(f); //remove old fixture
								newDate = currSeason.Schedule.schedule[t].Date.AddDays(-1);
								tmp.dateoffset -= 1;
								if(tmp.dateoffset == -1)
								{
									tmp.dateoffset = 0;
								}
								newDate = Helpers.TruncateDate(newDate).AddHours(AddHoursToConflictFixtures(CountryData.GetCode(Club.GetAssociationID(clubid1)), tmp.dateoffset));
								FixtureSet arrTurnInfo = CreateFixtureSetForDate(currSeason.Schedule.schedule, newDate);
								arrTurnInfo.Fixtures.Add(tmp);
								t--;
								break;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Read-only counterpart of CreateFixtureSetForDate. It returns the set whose date equals
	/// thedate exactly, or null. Stopping at the first later date is correct only because the list
	/// is in ascending date order.
	/// </summary>
	public static FixtureSet FindFixturesForDate(FixtureSetList schedule, DateTime thedate)
	{
		//loop through existing turns to find one matching the given date
		FixtureSet fixtures = null;
		for (Int32 i = 0, c = schedule.Count (); i < c; i++) {
			if (schedule [i].Date == thedate) {
				fixtures = schedule [i];
				break;
			} else if (schedule [i].Date > thedate) {
				//no such turn exists but it needs to be inserted
				break;
			}
		}
		return fixtures;
	}

	/// <summary>
	/// Marks every fixture dated on or after date as unplayed by zeroing both possession values,
	/// the same marker GetNextUnplayedFixtureDate tests. DateTime.MinValue stands for the current
	/// game date.
	/// </summary>
	public static void UnplayFutureGames(Season season, DateTime date)
	{
		if(date == DateTime.MinValue){
			date = Game.instance.CurrentDate;
		}

		FixtureSetList schedule = season.Schedule.schedule;
		for (Int32 i = 0, c = schedule.Count (); i < c; i++) {
			if(schedule[i].Date >= date){
				List<Fixture> fixtures = schedule[i].Fixtures;
				for(Int32 j = 0, d = fixtures.Count; j < d; j++){
					fixtures[j].possession[0] = 0;
					fixtures[j].possession[1] = 0;
				}
			}
		}
	}

	/// <summary>
	/// Maps a country code and a dateoffset of 0, 1 or 2 to the kick-off hour added after
	/// TruncateDate. "ESP" and "ITA" have their own hours, and every other code uses the default
	/// row. Any other offset breaks out of the switch and returns 0, which puts the fixture at
	/// midnight.
	/// </summary>
	public static Int32 AddHoursToConflictFixtures(string countryCode, Int32 dateoffset)
	{
		// 0 >> 15:00
		// 1 >> 16:00
		// 2 >> 20:00
		switch(countryCode)
		{
		    case "ESP":
				if(dateoffset == 0)
				{
					return 18; 
				}
				else if(dateoffset == 1)
				{
					return 18;
				}
				else if(dateoffset == 2)
				{
					return 20;
				}
			break;
			case "ITA":
				if(dateoffset == 0)
				{
					return 17;
				}
				else if(dateoffset == 1)
				{
					return 15;
				}
				else if(dateoffset == 2)
				{
					return 20;
				}
			break;
			default:
				if(dateoffset == 0)
				{
					return 15;
				}
				else if(dateoffset == 1)
				{
					return 16;
				}
				else if(dateoffset == 2)
				{
					return 20;
				}
			break;
		}

		return 0;
	}

	/// <summary>
	/// Only the month and year of turnDate feed the Wednesday lookups. Division 1 gets the first
	/// Wednesday, pulled back seven days when it lies more than five days after the first of the
	/// month; if that Wednesday is the 7th, the result is the last day of the previous month. Every
	/// other division gets the fourth Wednesday.
	/// </summary>
	public static DateTime GetNewLeagueTurnDate(DateTime turnDate, int leagueDivision)
	{
		DateTime firstDate = Helpers.GetFirstOfMonthDate(turnDate);
		DateTime promDate;
		if(leagueDivision == 1){
			promDate = Helpers.GetNthDayOfMonth(1, DayOfWeek.Wednesday, turnDate.Month, turnDate.Year);
			if(promDate > firstDate.AddDays(5))
			{
				promDate = promDate.AddDays(-7);
			}
		}
		else {
			promDate = Helpers.GetNthDayOfMonth(4, DayOfWeek.Wednesday, turnDate.Month, turnDate.Year);
		}
		return promDate;
	}

	/// <summary>
	/// Closes one association's season into its SeasonLog: promotions and relegations for each pair
	/// of divisions, the champion at PromotedClubs[0] of each log league, the cup winner, messages
	/// and morale for the user's club, and league honours. Any exception, including the deliberate
	/// throws for a missing league or an undecided cup, is caught at the end and stored on
	/// Game.instance for the bug-report modal. Work done before the failure stays applied.
	/// </summary>
	public static void ProcessEndOfSeason(Int32 countryID)
	{
		try{
			Helpers.calculateTableEntries();
			Season season = Game.instance.g_season;

			if(season.CountriesBetweenSeasons.Contains(countryID)){
				return;
			}
			else{
				season.CountriesBetweenSeasons.Add(countryID);
			}

			ManagedClub managedClub = Game.GetCurrentUserClub(Game.instance.g_currUser);
			if(managedClub.AssociationID == countryID){
				Helpers.NotFullyPorted();
				Game.instance.calculateGoldenAwards();
				Game.instance.resetAwards();
			}

			List<string> allSeasonIDsForDate = Association.GetAllSeasonIDsForDate(countryID, Game.instance.CurrentDate);
			// The last season ID returned for the current date is treated as the one that is
			// ending.
			string seasonIDForEndOfSeason = allSeasonIDsForDate[allSeasonIDsForDate.Count - 1];

			//if this country contains the user's current country
			bool isUsersCountry = false;
			if((managedClub != null) && (countryID == Club.GetAssociationID(managedClub.ClubID))){
				Game.instance.g_thingsThatHaveHappenedThisSeason = new Dictionary<int, int>();
				YouthAcademy.ClearYouthPlayersList();
				isUsersCountry = true;
			}

			Int32 numleagues = 0;
			Int32 newLeaguesIndexStart = -1;
			for (Int32 i = 0; i < season.Leagues.Count; i++)
			{
				League newLeague = season.Leagues[i];
				if (newLeague.AssocID == countryID){
					if(newLeaguesIndexStart == -1)
					{
						newLeaguesIndexStart = i;
					}
					numleagues++;
				}
			}

			Int32 cupIndex = -1;
			for (Int32 i = 0; i < season.Cups.Count; i++)
			{
				if (season.Cups[i].AssocID == countryID)
				{
					cupIndex = i;
					break;
				}
			}

			SeasonLog seasonLog = null;

			// With a single league there is no league below, so only its first seven clubs in
			// ClubIX order are written as PromotedClubs of log league 0.
			if(numleagues == 1)
			{
				seasonLog = CreateOrGetSeasonLog(countryID, seasonIDForEndOfSeason);
			    Int32 starti = 0;
				for(Int32 pn = 0; pn < 7; pn++){
					seasonLog.Leagues[starti].PromotedClubs[pn] = season.Leagues[newLeaguesIndexStart].ClubID[season.Leagues[newLeaguesIndexStart].ClubIX[pn]];
				}
				// A cup winner is recorded only when exactly one club is left in InCup; any other
				// count throws.
				if(cupIndex != -1){
					if(season.Cups[cupIndex].InCup.Count == 1){
						seasonLog.CupWinners = season.Cups[cupIndex].InCup[0];
					}
					else{
						Debug.LogError("SEASON_processEndOfSeason() - trying to put cup winners [index " + cupIndex + " assoc "+countryID+"] into the promotion log but there are " + season.Cups[cupIndex].InCup.Count + " teams still in the cup!");
						throw new Exception("SEASON_processEndOfSeason() - trying to put cup winners [index " + cupIndex + " assoc "+countryID+"] into the promotion log but there are " + season.Cups[cupIndex].InCup.Count + " teams still in the cup!");
					}
				}
			}
			else
			{
				Int32 endIndex = newLeaguesIndexStart + numleagues;
				int leagueNum = 0;
				for (Int32 div = newLeaguesIndexStart; div < endIndex; div++)
				{
					League lastYearsLeague = season.Leagues[div];
					if (lastYearsLeague == null)
					{
						Debug.LogError("** OLD LEAGUE UNDEFINED **");
						throw new Exception("** OLD LEAGUE UNDEFINED **");
					}

					LeagueData lastSeasonsLeagueData = LeagueData.GetLeague(lastYearsLeague.Division, countryID);

					Int32 srcdiv = lastYearsLeague.Division;
					//ignore the lowest division, we will only be processing promotions and relegations from the perspective of one league above,
					//so won't need to do anything for the last one
					if ((srcdiv + 1) <= numleagues)
					{
						League newYearsLeaguesBelow = season.Leagues[div + 1];
						if (newYearsLeaguesBelow == null)
						{
							Debug.LogError("** OLD LEAGUE BELOW UNDEFINED **");
							throw new Exception("** OLD LEAGUE BELOW UNDEFINED **");
						}
						// A NumRelegated of -1 falls back to three clubs.
						Int32 numrel = lastSeasonsLeagueData.NumRelegated;
						if (numrel == -1)
						{
							numrel = 3;
						}

						seasonLog = CreateOrGetSeasonLog(countryID, seasonIDForEndOfSeason);
						//for top division winners, we don't factor in the league below it, since there isn't one
						if(div == newLeaguesIndexStart){
							for(int pn = 0; pn < 7; pn++){
								seasonLog.Leagues[leagueNum].PromotedClubs[pn] = lastYearsLeague.ClubID[lastYearsLeague.ClubIX[pn]];
							}
						}

						Int32 focusTeam = Game.GetCurrentUserClubID();

						// The bottom numrel clubs in ClubIX order are relegated and paired one by
						// one with the top numrel of the league below. Example: with 20 clubs and
						// numrel 3, positions 17, 18 and 19 are paired with positions 0, 1 and 2
						// below.
						Int32 firstClubRelegatedIndex = lastYearsLeague.NumClubs - numrel;
						Int32 rel = 0;
						for (Int32 i = firstClubRelegatedIndex; i < lastYearsLeague.NumClubs; i++)
						{
							Int16 relKey = lastYearsLeague.ClubIX[i];
							Int16 relegatedClubDataId = lastYearsLeague.ClubID[relKey];
							// When the user's club is relegated, each player's morale changes by
							// -1 or -2 on a GetRand coin flip. The promoted branch below uses +1
							// or +2.
							if(isUsersCountry && focusTeam == relegatedClubDataId){
								Messages.Add(801, new object[]{focusTeam});
								//relegated!
								var players = Club.GetPlayers(focusTeam);
								Int32 numplayers = players.Count;
								for(Int32 pi = 0; pi < numplayers; pi++){
									if(Game.instance.Random.GetRand() % 2 == 0){
										Player.ChangeMorale(players[pi], -1);
									}
									else{
										Player.ChangeMorale(players[pi], -2);
									}
								}
							}


							Int16 newKey = newYearsLeaguesBelow.ClubIX[rel];
							Int16 promotedClubDataId = newYearsLeaguesBelow.ClubID[newKey];
							if(isUsersCountry && focusTeam == promotedClubDataId){
								Messages.Add(800, new object[]{focusTeam});
								//promoted!
								var players = Club.GetPlayers(focusTeam);
								Int32 numplayers = players.Count;
								for(Int32 pi = 0; pi < numplayers; pi++){
									if(Game.instance.Random.GetRand() % 2 == 0){
										Player.ChangeMorale(players[pi], 1);
									}
									else{
										Player.ChangeMorale(players[pi], 2);
									}
								}
							}

							// Relegated clubs go into this division's log entry and promoted clubs
							// into the next one, so log index leagueNum always lines up with
							// division leagueNum + 1.
							seasonLog.Leagues[leagueNum].RelegatedClubs[rel] = relegatedClubDataId;
							seasonLog.Leagues[leagueNum+1].PromotedClubs[rel] = promotedClubDataId;

							rel++;
						}
					}
					leagueNum++;
				}
				if(cupIndex != -1){
					if(season.Cups[cupIndex].InCup.Count == 1){
						seasonLog.CupWinners = season.Cups[cupIndex].InCup[0];
					}
					else{
						Debug.LogError("SEASON_processEndOfSeason() - trying to put cup winners [index " + cupIndex + " assoc "+countryID+"] into the promotion log but there are " + season.Cups[cupIndex].InCup.Count + " teams still in the cup!");
						throw new Exception("SEASON_processEndOfSeason() - trying to put cup winners[index " + cupIndex + " assoc "+countryID+"] into the promotion log but there are " + season.Cups[cupIndex].InCup.Count + " teams still in the cup!");
					}
				}
			}

			if(isUsersCountry){
				// For the user's country: prize money for the final position, message 802 and a
				// trophy entry for the division's current top club, and +2 or +3 morale per player
				// when the user's club finished first.
				DateTime defaultSeasonStart = Association.GetSeasonStartDate(countryID, seasonIDForEndOfSeason).AddMonths(13);
				Int32 leaguePosition = Club.GetLeaguePosition(managedClub.ClubID);
				Int32 podiumMoneyAwarded = Economy.AwardPrizeMoney4League(leaguePosition);

				Int32 leagueDataId = Club.GetLeagueDataId((Int16)managedClub.ClubID);
				Int32 topClubID = League.GetCurrentTopClub(leagueDataId);
				Messages.Add(802, new object[]{topClubID, leagueDataId});
				Trophy.AddToTrophyWinList(topClubID, Game.instance.CurrentDate.Year, Game.instance.g_LeagueData[leagueDataId].Name, leagueDataId);

				if(leaguePosition == 1)
				{
					//league was won! hurray
					var players = Club.GetPlayers(managedClub.ClubID);
					Int32 numplayers = players.Count;
					for(Int32 pi = 0; pi < numplayers; pi++){
						if(Game.instance.Random.GetRand() % 2 == 0){
							Player.ChangeMorale(players[pi], 2);
						}
						else{
							Player.ChangeMorale(players[pi], 3);
						}
					}
				}
				Helpers.NotFullyPorted();
				Messages.Add(18, new object[]{seasonIDForEndOfSeason, managedClub.ClubID, leaguePosition, podiumMoneyAwarded, defaultSeasonStart});
			}

			for(Int32 numl = 0; numl < numleagues; numl++){
				Int32 division = numl + 1;
				LeagueData leagueData = LeagueData.GetLeague(division, countryID);
				if(leagueData != null)
				{
					// The honours year is the last four characters of the season ID, so
					// "2012/2013" and "2013" both give 2013. The champion stored is
					// PromotedClubs[0] of that division's log entry, and an existing entry for the
					// same year is overwritten.
					Int32 honoursYear = int.Parse(seasonIDForEndOfSeason.Substring(seasonIDForEndOfSeason.Length - 4));
					if(leagueData.Honours.ContainsKey((Int16)honoursYear))
					{
						leagueData.Honours[(Int16)honoursYear] = (Int16)seasonLog.Leagues[numl].PromotedClubs[0];
					}
					else
					{
						leagueData.Honours.Add((Int16)honoursYear, (Int16)seasonLog.Leagues[numl].PromotedClubs[0]);
					}
				}
			}
		}
		catch(Exception e){
			Game.instance.processEndOfSeasonErrorLogMessage = e.Message + " " + e.StackTrace;
			Game.instance.showErrorReportBugModal = true;
		}
	}

	/// <summary>
	/// Applies a SeasonLog to the season's league club lists by swapping IDs between adjacent
	/// divisions. leagueIndex ends at the association's last league and leagueForInit at its league
	/// count minus one, and the loop climbs one division at a time to the top. For each of the
	/// first four slots, the club promoted from the lower league takes the place of the club
	/// relegated from the one above, and the relegated club takes its place below.
	/// </summary>
	public static void ProcessSeasonLog(Int32 countryID, SeasonLog seasonLog)
	{
		Int32 numLeagues = seasonLog.Leagues.Count;
		Int32 leagueIndex = 0;
		Int32 leagueForInit = -1;
		//get the lowest league of the country and count its leagues
		for(Int32 l = 0; l < Game.instance.g_season.Leagues.Count; l++)
		{
			if(Game.instance.g_season.Leagues[l].AssocID == countryID){
				leagueIndex = l;
				leagueForInit++;
			}
		}

		Season season = Game.instance.g_season;
		for(; leagueForInit > 0 && leagueIndex > 0; --leagueForInit, --leagueIndex){
			PromotionLog thisLog =  seasonLog.Leagues[leagueForInit];
			PromotionLog lastLog = seasonLog.Leagues[leagueForInit - 1];

			Int16 thisLeagueNumClubs = season.Leagues[leagueIndex].NumClubs;
			Int16[] thisLeagueClubs = season.Leagues[leagueIndex].ClubID;

			Int16 lastLeagueNumClubs = season.Leagues[leagueIndex - 1].NumClubs;
			Int16[] lastLeagueClubs = season.Leagues[leagueIndex - 1].ClubID;

			for (Int32 p = 0; p < 4; p++)
			{
				Int32 promotedClubID = thisLog.PromotedClubs[p];
				Int32 relegatedClubID = lastLog.RelegatedClubs[p];

				// A zero ID marks an empty slot, so both IDs or neither must be set. A one-sided
				// pair is logged and skipped, so no club is ever replaced by ID 0.
				if((promotedClubID == 0 && relegatedClubID != 0) || (promotedClubID != 0 && relegatedClubID == 0)){
					Debug.LogError("ProcessSeasonLog() - promoted/relegated club was set without a valid club to swap with. Problem with end of season code / wiki data? Promoted club: " + promotedClubID + " Relegated club: " + relegatedClubID);
					continue;
				}

				if(promotedClubID != 0)
				{
					// Only the first matching position is replaced in each league.
					for (Int32 i = 0; i < thisLeagueNumClubs; i++)
					{
						if (thisLeagueClubs[i] == promotedClubID)
						{
							thisLeagueClubs[i] = (Int16)relegatedClubID;
							break;
						}
					}

					for (Int32 j = 0; j < lastLeagueNumClubs; j++)
					{
						if (lastLeagueClubs[j] == relegatedClubID)
						{
							lastLeagueClubs[j] = (Int16)promotedClubID;
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the association's log for seasonid, creating the per-association list and the log
	/// itself on first use. Repeated calls return the same object, which is how ProcessEndOfSeason
	/// fills one log across several divisions.
	/// </summary>
	public static SeasonLog CreateOrGetSeasonLog(Int32 associd, string seasonid)
	{
		//only create a new log if one does not already exist
		if(!Game.instance.g_association_seasonlog.ContainsKey(associd))
		{
			Game.instance.g_association_seasonlog.Add(associd, new AssociationSeasonLogList());
		}
		AssociationSeasonLogList associd_seasonlog_list = Game.instance.g_association_seasonlog[associd];
		SeasonLog currSeasonLog = null;
		for(Int32 seasonlog_count = 0; seasonlog_count < associd_seasonlog_list.Count(); seasonlog_count++)
		{
			if(associd_seasonlog_list[seasonlog_count].SeasonID == seasonid){
				currSeasonLog = associd_seasonlog_list[seasonlog_count];
				break;
			}
		}
		if(currSeasonLog == null){
			currSeasonLog = new SeasonLog(associd, seasonid);
			associd_seasonlog_list.Add(currSeasonLog);
		}

		return currSeasonLog;
	}

	/// <summary>
	/// A lookup that never creates anything and tolerates a null list or null entries. GetSeasonLog
	/// below does the same but returns the log or null.
	/// </summary>
	public static bool SeasonLogExists(Int32 associd, string seasonid)
	{
		bool logExists = false;
		Dictionary<Int32, AssociationSeasonLogList> g_association_seasonlog_tmp = Game.instance.g_association_seasonlog;
		if((g_association_seasonlog_tmp.ContainsKey(associd)) && (g_association_seasonlog_tmp[associd] != null))
		{
			AssociationSeasonLogList associd_seasonlog_list = g_association_seasonlog_tmp[associd];
			for(Int32 seasonlog_count = 0; seasonlog_count < associd_seasonlog_list.Count(); seasonlog_count++)
			{
				if(associd_seasonlog_list == null) break;

				if(associd_seasonlog_list[seasonlog_count] != null && associd_seasonlog_list[seasonlog_count].SeasonID == seasonid){
					logExists = true;
					break;
				}
			}
		}
		return logExists;
	}

	public static SeasonLog GetSeasonLog(Int32 associd, string seasonid)
	{
		SeasonLog seasonLog = null;
		Dictionary<Int32, AssociationSeasonLogList> g_association_seasonlog_tmp = Game.instance.g_association_seasonlog;
		if((g_association_seasonlog_tmp.ContainsKey(associd)) && (g_association_seasonlog_tmp[associd] != null))
		{
			AssociationSeasonLogList associd_seasonlog_list = g_association_seasonlog_tmp[associd];
			for(Int32 seasonlog_count = 0; seasonlog_count < associd_seasonlog_list.Count(); seasonlog_count++)
			{
				if(associd_seasonlog_list == null) break;

				if(associd_seasonlog_list[seasonlog_count] != null && associd_seasonlog_list[seasonlog_count].SeasonID == seasonid){
					seasonLog = associd_seasonlog_list[seasonlog_count];
					break;
				}
			}
		}
		return seasonLog;
	}

	/// <summary>
	/// "2012/2013" gives 2012, and "2013" gives 2013.
	/// </summary>
	public static Int32 GetStartYear(string seasonid)
	{
		Int32 startyear;
		if(seasonid.IndexOf("/") == -1)
		{
			startyear = Int32.Parse(seasonid);
		}
		else
		{
			startyear = Int32.Parse(seasonid.Substring(0, seasonid.IndexOf("/")));
		}
		return startyear;
	}

	/// <summary>
	/// Mirror of GetNextSeasonID: "2013" gives "2012", and "2012/2013" gives "2011/2012".
	/// </summary>
	public static string GetPreviousSeasonID(string seasonid)
	{
		string output = String.Empty;

		if(seasonid.IndexOf("/") == -1)
		{
			//get the previous normal year season id
			Int32 year = Int32.Parse(seasonid);
			year--;
			output += year;
		}
		else
		{
			//loop started season, get the previous loop season
			Int32 startyear = Int32.Parse(seasonid.Substring(0, seasonid.IndexOf("/")));
			Int32 endyear = Int32.Parse(seasonid.Substring(seasonid.IndexOf("/") + 1));
			startyear--;
			endyear--;
			output += startyear + "/" + endyear;
		}

		return output;
	}

	/// <summary>
	/// Returns the date of the first set, in list order, that holds a fixture whose possession[0]
	/// is 0, or DateTime.MinValue when none does. The outer loop condition stops as soon as a date
	/// is found.
	/// </summary>
	public static DateTime GetNextUnplayedFixtureDate ()
	{
		FixtureSetList fixtureScheduleList = Game.instance.g_season.Schedule.schedule;
		Int32 numDatedFixtureSets = fixtureScheduleList.Count();
		DateTime nextFixtureDate = DateTime.MinValue;

		for (Int32 i = 0; i < numDatedFixtureSets && nextFixtureDate == DateTime.MinValue; i++)
		{
			for(Int32 f = fixtureScheduleList[i].Fixtures.Count, f2=0; f2 < f; f2++){
				if(fixtureScheduleList[i].Fixtures[f2].possession[0] == 0){
					nextFixtureDate = fixtureScheduleList[i].Date;
					break;
				}
			}
		}
		return nextFixtureDate;
	}

	/// <summary>
	/// One honours row: Year is the last year of a season ID, and ClubDataID is the club at
	/// PromotedClubs[0] of that season's log.
	/// </summary>
	public class SeasonHonours{
		public Int32 Year;
		public Int32 ClubDataID;
	}

	/// <summary>
	/// division is 1-based and is turned into a log league index. Seasons without a log are left
	/// out, so CreateOrGetSeasonLog only returns existing logs here. The year comes from the part
	/// after the slash, so "2012/2013" gives 2013.
	/// </summary>
	public static List<SeasonHonours> GetPastLeagueWinners(Int32 associd, Int32 division){
		var winners = new List<SeasonHonours>();
		division--;
		DateTime currentGameDate = Game.instance.CurrentDate;

		List<String> previousSeasonsList = Association.GetAllSeasonIDsForDate (associd, currentGameDate);

		for(Int32 s = previousSeasonsList.Count, s2 = 0; s2 < s; s2++){
			string seasonID = previousSeasonsList[s2];

			//for future date window, we use the season logs for the past seasons instead of history
			//as it is more reliable
			if (Season.SeasonLogExists(associd, seasonID)){
				//find the promotion log for that season
				SeasonLog promotionmog = Season.CreateOrGetSeasonLog(associd, seasonID);
				//find the promoted clubs (we don't want the clubs that were relegated in that season)
				int promotedClubID = promotionmog.Leagues[division].PromotedClubs[0];

				//we only want the last year (in case we're looking at a multiple year season)
				//so if its one year season, its that; if its a two year season, it will only be the second half of a season such as the 12/13
				Int32 lastYearIndex = seasonID.IndexOf("/");
				if(lastYearIndex != -1){
					seasonID = seasonID.Substring(lastYearIndex + 1);
				}
				winners.Add(new SeasonHonours{Year = int.Parse(seasonID), ClubDataID = promotedClubID});
			}

		}
		//end of the future date window

		return winners;
	}
}
