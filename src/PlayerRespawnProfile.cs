using System.Collections.Generic;

/// <summary>
/// The make-up of the chosen countries' players at the start of the game, kept so respawns restore
/// it. Profiles are indexed [basic position (Helpers.GetPlayerBasicPosition, 0-3), age category,
/// rating band]; summaries [rating band, age category]. Age categories: 0 = up to 18, 1 = 19-20,
/// 2 = older.
/// </summary>
public class PlayerRespawnProfile
{
	const int NumPositions = 4;
	const int NumAgeCategories = 3;
	const int NumRatingBands = 4;

	public int firstRespawnPlayerId;
	public List<int> orderedAssociationIds = new List<int>();
	public int lastassocrespawn = -1;
	public PlayerNationalityProfile[,,] origprofile;
	public int[,] origsummary;
	public PlayerNationalityProfile[,,] currprofile;
	public int[,] diffsummary;
	// Nationality weights per [basic position, rating band], all ages together.
	public PlayerNationalityProfile[,] nationalitychance;

	/// <summary>
	/// New game: records the starting make-up. Ids from firstRespawnPlayerId on are respawned
	/// players.
	/// </summary>
	public void Init()
	{
		firstRespawnPlayerId = Game.instance.g_PlayerData_NextPlayerID;
		orderedAssociationIds = new List<int>(Game.instance.ChosenCountries);
		orderedAssociationIds.Sort();
		lastassocrespawn = -1;
		origsummary = new int[NumRatingBands, NumAgeCategories];
		origprofile = CountPlayers(origsummary);
		FillRespawnProfile();
	}

	/// <summary>
	/// Counts the present players into currprofile and sets the nationality weights from the
	/// starting make-up.
	/// </summary>
	public void FillRespawnProfile()
	{
		currprofile = CountPlayers(new int[NumRatingBands, NumAgeCategories]);
		nationalitychance = new PlayerNationalityProfile[NumPositions, NumRatingBands];
		for (int pos = 0; pos < NumPositions; pos++)
		{
			for (int band = 0; band < NumRatingBands; band++)
			{
				nationalitychance[pos, band] = new PlayerNationalityProfile();
				for (int age = 0; age < NumAgeCategories; age++)
				{
					PlayerNationalityProfile orig = origprofile[pos, age, band];
					foreach (int nationality in orig.nationalityList)
						nationalitychance[pos, band].Add(nationality, orig.nationalityCount[nationality]);
				}
				// A cell with no starting players draws evenly from the chosen countries.
				if (nationalitychance[pos, band].nationalityList.Count == 0)
					foreach (int assoc in orderedAssociationIds)
						nationalitychance[pos, band].Add(assoc, 1);
			}
		}
	}

	/// <summary>
	/// diffsummary = starting count - present count for each rating band and age category: how
	/// many young players each band still lacks.
	/// </summary>
	public void FillSummaryForRequiredRespawns()
	{
		int[,] current = new int[NumRatingBands, NumAgeCategories];
		CountPlayers(current);
		diffsummary = new int[NumRatingBands, NumAgeCategories];
		for (int band = 0; band < NumRatingBands; band++)
			for (int age = 0; age < NumAgeCategories; age++)
				diffsummary[band, age] = origsummary[band, age] - current[band, age];
	}

	/// <summary>
	/// True while a band still lacks players of the two young age categories.
	/// </summary>
	public bool CheckSummaryForRequiredRespawns()
	{
		for (int band = 0; band < NumRatingBands; band++)
			if (diffsummary[band, 0] > 0 || diffsummary[band, 1] > 0)
				return true;
		return false;
	}

	public static int GetRespawnProfileAgeCategory(int age)
	{
		return age <= 18 ? 0 : (age <= 20 ? 1 : 2);
	}

	/// <summary>
	/// Bands as the respawn starting ratings: below 70, 70-74, 75-84, 85 and up.
	/// </summary>
	public static int GetRespawnProfileRatingBrand(int potential)
	{
		return potential >= 85 ? 3 : (potential >= 75 ? 2 : (potential >= 70 ? 1 : 0));
	}

	// Counts every active player of the chosen countries into a new profile and into summary.
	PlayerNationalityProfile[,,] CountPlayers(int[,] summary)
	{
		PlayerNationalityProfile[,,] profile = new PlayerNationalityProfile[NumPositions, NumAgeCategories, NumRatingBands];
		for (int pos = 0; pos < NumPositions; pos++)
			for (int age = 0; age < NumAgeCategories; age++)
				for (int band = 0; band < NumRatingBands; band++)
					profile[pos, age, band] = new PlayerNationalityProfile();
		foreach (int playerId in Game.instance.g_PlayerData.Keys)
		{
			if (!PlayerData.PlayerExists(playerId) || PlayerData.GetRetired(playerId) || !orderedAssociationIds.Contains(Player.GetAssociationID(playerId)))
				continue;
			int pos = Helpers.GetPlayerBasicPosition(Player.GetPosition(playerId, true));
			int age = GetRespawnProfileAgeCategory(Player.GetApproxAge(playerId));
			int band = GetRespawnProfileRatingBrand(PlayerData.GetPotential(playerId));
			profile[pos, age, band].Add(PlayerData.GetCountryDataID(playerId), 1);
			summary[band, age]++;
		}
		return profile;
	}
}
