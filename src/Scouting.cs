using System;
using System.Collections.Generic;

/// <summary>
/// The managed club's scouts (Game.instance.g_Scouts) and their searches (g_ScoutingSearch,
/// filled through ScoutSearch.FillNewScoutSearch). A search is running while its dateend is
/// MaxValue; when it finishes its results are filled and the players go to g_PlayersScouted.
/// </summary>
public class Scouting
{
	const int SEARCH_DAYS = 7;
	const int BASE_RESULTS = 5;
	const int YOUTH_MAX_AGE = 21;

	/// <summary>
	/// One scout, plus one per level of "scouting-number-scouts" (82); scouts are never removed.
	/// </summary>
	public static void Init()
	{
		int numScouts = 1 + Facilities.GetFacilityLevel(82);
		for (int id = 0; id < numScouts; id++)
		{
			if (!Game.instance.g_Scouts.ContainsKey(id))
				Game.instance.g_Scouts.Add(id, new Scout(id));
		}
	}

	/// <summary>
	/// Stops every running search; with clearReports the finished reports and the scouted players
	/// go too. The scouts are then set up again for the current facility levels.
	/// </summary>
	public static void ResetScouts(bool clearReports)
	{
		Game.instance.g_ScoutingSearch.RemoveAll(s => clearReports || s.dateend == DateTime.MaxValue);
		if (clearReports)
			Game.instance.g_PlayersScouted.Clear();
		Game.instance.g_Scouts.Clear();
		Init();
	}

	/// <summary>
	/// The first scout without a running search, or -1.
	/// </summary>
	public static int GetAvailableScoutId()
	{
		foreach (int id in Game.instance.g_Scouts.Keys)
		{
			if (!Game.instance.g_ScoutingSearch.Exists(s => s.staffid == id && s.dateend == DateTime.MaxValue))
				return id;
		}
		return -1;
	}

	/// <summary>
	/// Finished reports not viewed yet.
	/// </summary>
	public static int GetNumScoutingBlobs()
	{
		return Game.instance.g_ScoutingSearch.FindAll(s => s.dateend != DateTime.MaxValue && !s.viewed).Count;
	}

	/// <summary>
	/// Finishes the searches that have run 7 days, one day less per level of "scouting-efficient";
	/// true when a report is ready.
	/// </summary>
	public static bool Process()
	{
		Init();
		bool reportReady = false;
		int days = Math.Max(1, SEARCH_DAYS - Facilities.GetFacilityLevel(Constants.CONST_FACILITY_SCOUTING_NETWORK_EFFICIENT));
		foreach (ScoutSearch search in Game.instance.g_ScoutingSearch)
		{
			if (search.dateend == DateTime.MaxValue && Game.instance.CurrentDate >= search.datestart.AddDays(days))
			{
				FillResults(search);
				search.dateend = Game.instance.CurrentDate;
				search.viewed = false;
				reportReady = true;
			}
		}
		return reportReady;
	}

	/// <summary>
	/// Candidates by type: 1 the club id[0]; 2 players of club id[0] (0 any club in the network) of
	/// nationality id[1] (0 any); 3 the user's shortlist; 4 (shadow list of club id[0]) players in the
	/// network rated at least that club's top-fifteen rating. They are filtered by the positions mask,
	/// by scoutfor (0 youths up to 21, 1 older players; none set means both), ranked by the average of
	/// the asked attributes or else by rating, and the best 5 (plus one per level of report size and
	/// extra results) are kept.
	/// </summary>
	static void FillResults(ScoutSearch search)
	{
		Game game = Game.instance;
		int managedClubID = game.ManagedClub[game.g_currUser].ClubID;
		int clubID = search.id != null && search.id.Length > 0 ? search.id[0] : 0;
		int nationality = search.id != null && search.id.Length > 1 ? search.id[1] : 0;

		List<int> candidates = new List<int>();
		if (search.type == 1 || (search.type == 2 && clubID > 0))
			candidates.AddRange(Club.GetPlayers(clubID));
		else if (search.type == 3)
			candidates.AddRange(game.ManagedClub[game.g_currUser].PlayerShortlist.Keys);
		else
		{
			foreach (KeyValuePair<int, int> playerClub in game.g_playerclub)
			{
				if (playerClub.Value != 0 && IsInNetwork(Club.GetAssociationID(playerClub.Value)))
					candidates.Add(playerClub.Key);
			}
		}
		int shadowRating = search.type == 4 ? Club.GetTopFifteenTeamRating(clubID) : 0;

		List<int> players = new List<int>();
		Dictionary<int, double> scores = new Dictionary<int, double>();
		foreach (int playerID in candidates)
		{
			if (!PlayerData.PlayerExists(playerID) || PlayerData.GetRetired(playerID) || Player.GetClubID(playerID) == managedClubID)
				continue;
			if (search.positions != 0 && (Player.GetPosition(playerID, true) & search.positions) == 0)
				continue;
			if (search.type == 2 && nationality > 0 && PlayerData.GetCountryDataID(playerID) != nationality)
				continue;
			int rating = Player.GetRating(playerID);
			if (search.type == 4 && rating < shadowRating)
				continue;
			if (!IsAgeScouted(search, Player.GetAge(playerID)))
				continue;
			players.Add(playerID);
			scores.Add(playerID, search.attributes.Length > 0 ? AttributeAverage(playerID, search.attributes) : rating);
		}
		players.Sort((a, b) => scores[b].CompareTo(scores[a]));

		int numResults = BASE_RESULTS + Facilities.GetFacilityLevel(81) + Facilities.GetFacilityLevel(Constants.CONST_FACILITY_SCOUTING_NETWORK_EXTRA_RESULTS);
		int teamRating = Club.GetTopFifteenTeamRating(managedClubID);
		search.results = new List<ScoutSearchPlayer>();
		for (int i = 0; i < players.Count && i < numResults; i++)
		{
			int playerID = players[i];
			int rating = Player.GetRating(playerID);
			// The potential is guessed within +-10, narrowed by 2 per level of the ability judger
			// and of the youth or senior specialist.
			int specialist = Player.GetAge(playerID) <= YOUTH_MAX_AGE ? Constants.CONST_FACILITY_SCOUTING_NETWORK_YOUTH_SPECIALIST : Constants.CONST_FACILITY_SCOUTING_NETWORK_SENIOR_SPECIALIST;
			int error = Math.Max(0, 10 - 2 * (Facilities.GetFacilityLevel(Constants.CONST_FACILITY_SCOUTING_NETWORK_ABILITY_JUDGER) + Facilities.GetFacilityLevel(specialist)));

			ScoutSearchPlayer result = new ScoutSearchPlayer();
			result.playerid = playerID;
			// 1 to 5 stars: 3 at the managed club's top-fifteen rating, one more or less per 3 points.
			result.recommendation = Math.Max(1, Math.Min(5, 3 + (rating - teamRating) / 3));
			result.recommendationAttributes = search.attributes.Length > 0 && scores[playerID] >= rating;
			result.prediction = Math.Max(rating, Math.Min(Constants.CONST_PLAYER_MAX_RATING, Player.GetPotential(playerID) + game.Random.GetRand(-error, error)));
			search.results.Add(result);

			ScoutedAttributesPlayer scouted = new ScoutedAttributesPlayer();
			scouted.date = game.CurrentDate;
			scouted.attributeEffect = (10 - error) / 10f;
			game.g_PlayersScouted[playerID] = scouted;
		}
	}

	/// <summary>
	/// The managed association only; its continent with "scouting-continental-network"; everywhere
	/// with "scouting-world-network" (80).
	/// </summary>
	public static bool IsInNetwork(int associationID)
	{
		int managedAssociation = Game.instance.ManagedClub[Game.instance.g_currUser].AssociationID;
		if (associationID == managedAssociation || Facilities.GetFacilityLevel(80) > 0)
			return true;
		return Facilities.GetFacilityLevel(Constants.CONST_FACILITY_SCOUTING_NETWORK_CONTINENTAL_NETWORK) > 0
			&& CountryData.GetContinent(associationID) == CountryData.GetContinent(managedAssociation);
	}

	static bool IsAgeScouted(ScoutSearch search, int age)
	{
		bool youths = search.scoutfor.Length > 0 && search.scoutfor[0];
		bool seniors = search.scoutfor.Length > 1 && search.scoutfor[1];
		if (!youths && !seniors)
			return true;
		return age <= YOUTH_MAX_AGE ? youths : seniors;
	}

	static double AttributeAverage(int playerID, int[] attributeIds)
	{
		int[] display = Attributes.GetAttributesForDisplay(playerID).attrsDisplay;
		double total = 0;
		foreach (int id in attributeIds)
			total += display[id];
		return total / attributeIds.Length;
	}
}
