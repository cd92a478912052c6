using System;
using System.Collections.Generic;

/// <summary>
/// The managed club's youth academy. Process asks for youth players (Game.g_RequiredYouthPlayer)
/// that Transfers fills from respawned players; the players taken in this season are listed in
/// g_PromotedYouthPlayers, g_NewPromotedYouthPlayers of them not viewed yet. Potential bands follow
/// the rating bands of Transfers.getPlayerRatingBanding.
/// </summary>
public class YouthAcademy
{
	static YouthAcademy instance;

	// Facility IDs of the academy tree (Constants.CONST_FACILITY_TECH_TREES[1]).
	const int ACADEMY_NETWORK = 38;
	static int[] positionCoaches = new int[]{39, 40, 41, 42};
	const int ACADEMY_SIZE = 44;
	const int TECHNICAL_SPECIALIST = 45;
	const int PHYSICAL_SPECIALIST = 46;
	const int MENTALITY_SPECIALIST = 47;
	const int YOUTH_BOOST = 48;
	const int BASE_ACADEMY_SIZE = 2;
	const int MIN_POTENTIAL = 60;

	// Order in which basic positions (0 GK, 1 D, 2 M, 3 A) are asked for when equally filled.
	static int[] positionOrder = new int[]{1, 2, 3, 0};

	int[] bandMinPotential;
	int[] bandMaxPotential;

	public static YouthAcademy GetInstance()
	{
		if (instance == null)
		{
			instance = new YouthAcademy();
			instance.SetPotentialRatingBands();
		}
		return instance;
	}

	/// <summary>
	/// Band b holds the potentials from its min up to, not including, its max: 60-69, 70-79, 80-84,
	/// 85-89, 90-94, 95-99.
	/// </summary>
	public void SetPotentialRatingBands()
	{
		int numBands = Transfers.getPlayerRatingBanding(Constants.CONST_PLAYER_MAX_RATING) + 1;
		bandMinPotential = new int[numBands];
		bandMaxPotential = new int[numBands];
		for (int potential = Constants.CONST_PLAYER_MAX_RATING; potential >= MIN_POTENTIAL; potential--)
		{
			int band = Transfers.getPlayerRatingBanding(potential);
			bandMinPotential[band] = potential;
			if (bandMaxPotential[band] == 0)
				bandMaxPotential[band] = potential + 1;
		}
	}

	public int GetPotentialBandingMinPotential(int band)
	{
		return bandMinPotential[band];
	}

	public int GetPotentialBandingMaxPotential(int band)
	{
		return bandMaxPotential[band];
	}

	public bool DoesPlayerPotentialMeetRequirement(int potential, int band)
	{
		return potential >= bandMinPotential[band] && potential < bandMaxPotential[band];
	}

	/// <summary>
	/// A respawned player just joined the academy: he becomes an academy player (status 3) and starts
	/// with the specialists' boosts: technical on the skills (IDs 10 to 24), physical on the physical
	/// drill attributes, mentality on the rest, and the youth boost on all, each its level times its
	/// benefit's increase.
	/// </summary>
	public void ProcessNewAcademyPlayer(int playerID)
	{
		PlayerData.SetStatus(playerID, 3);
		int technical = GetBoost(TECHNICAL_SPECIALIST);
		int physical = GetBoost(PHYSICAL_SPECIALIST);
		int mentality = GetBoost(MENTALITY_SPECIALIST);
		int all = GetBoost(YOUTH_BOOST);
		int[] physicalIds = TrainingDrills.drillAttributes[TrainingDrills.BASIC_PHYSICAL];
		int[] boosts = Training.GetTrainingPlayer(playerID).youthAcademyBoosts;
		for (int i = 0; i < boosts.Length; i++)
		{
			if (i >= 10 && i <= 24)
				boosts[i] = technical + all;
			else if (Array.IndexOf(physicalIds, i) != -1)
				boosts[i] = physical + all;
			else
				boosts[i] = mentality + all;
		}
	}

	/// <summary>
	/// Asks for one more youth player while the academy (2 players a season, plus one per level of
	/// "academy-size") is not full: the basic position least provided for, in the band given by the
	/// levels of the academy network and that position's coach.
	/// </summary>
	public static void Process()
	{
		Game game = Game.instance;
		int size = BASE_ACADEMY_SIZE + Facilities.GetFacilityLevel(ACADEMY_SIZE);
		if (game.g_RequiredYouthPlayer.Count + game.g_PromotedYouthPlayers.Count >= size)
			return;

		int[] perPosition = new int[4];
		foreach (RequiredYouthPlayer required in game.g_RequiredYouthPlayer)
			perPosition[required.position]++;
		foreach (int playerID in game.g_PromotedYouthPlayers)
			perPosition[Helpers.GetPlayerBasicPosition(Player.GetPosition(playerID, true))]++;
		int chosen = positionOrder[0];
		foreach (int position in positionOrder)
		{
			if (perPosition[position] < perPosition[chosen])
				chosen = position;
		}

		YouthAcademy academy = GetInstance();
		RequiredYouthPlayer request = new RequiredYouthPlayer();
		request.position = chosen;
		request.potential = Math.Min(academy.bandMinPotential.Length - 1, Facilities.GetFacilityLevel(ACADEMY_NETWORK) + Facilities.GetFacilityLevel(positionCoaches[chosen]));
		request.time = game.CurrentDate;
		request.isDesperate = false;
		game.g_RequiredYouthPlayer.Add(request);
	}

	public static void AddPlayerToYouthPlayersList(int playerID)
	{
		if (Game.instance.g_PromotedYouthPlayers.Contains(playerID))
			return;
		Game.instance.g_PromotedYouthPlayers.Add(playerID);
		Game.instance.g_NewPromotedYouthPlayers++;
	}

	/// <summary>
	/// The player leaves the academy (released, sold or graduated) and is an ordinary player again.
	/// </summary>
	public static void RemovePlayerFromYouthPlayersList(int playerID)
	{
		Game.instance.g_PromotedYouthPlayers.Remove(playerID);
		Game.instance.g_NewPromotedYouthPlayers = Math.Min(Game.instance.g_NewPromotedYouthPlayers, Game.instance.g_PromotedYouthPlayers.Count);
		if (PlayerData.PlayerExists(playerID) && Game.instance.g_PlayerData[playerID].Status == 3)
			PlayerData.SetStatus(playerID, 0);
	}

	/// <summary>
	/// At the end of a season or on a new job: the season's youth players graduate and the open
	/// requests are dropped.
	/// </summary>
	public static void ClearYouthPlayersList()
	{
		List<int> players = new List<int>(Game.instance.g_PromotedYouthPlayers);
		foreach (int playerID in players)
			RemovePlayerFromYouthPlayersList(playerID);
		Game.instance.g_NewPromotedYouthPlayers = 0;
		Game.instance.g_RequiredYouthPlayer.Clear();
	}

	public static int GetNumUnviewedYouthPlayers()
	{
		return Game.instance.g_NewPromotedYouthPlayers;
	}

	public static bool IsPlayerInYouthAcademy(int playerID)
	{
		return Game.instance.g_PromotedYouthPlayers.Contains(playerID);
	}

	static int GetBoost(int facilityID)
	{
		FacilityUnlockable facility = Facilities.GetFacilityUnlockable(facilityID);
		return facility == null ? 0 : Facilities.GetFacilityLevel(facilityID) * facility.Benefits[0].Increase;
	}
}
