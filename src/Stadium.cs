using System.Collections.Generic;

/// <summary>
/// Stadium layouts as the eight ring pieces of StadiumStaticData. The managed club's pieces are
/// Game.instance.g_StadiumPieces (saved with the game); yourGrassCut is the pitch pattern chosen for
/// the slot (PlayerPrefs "GrassCutType<slot>").
/// </summary>
public class Stadium
{
	public static int yourGrassCut;

	public static StadiumPiece[] yourStadium
	{
		get { return Game.instance.g_StadiumPieces; }
	}

	/// <summary>
	/// The pieces of the club's known layout (the ALL_STADIUMS entry whose in-game or wiki key maps
	/// to the club), else of the closest layout by size; clubID -1 is the managed club. With
	/// isYourStadium the pieces become the managed club's stadium.
	/// </summary>
	public static StadiumPiece[] SetupStadium(int clubID, bool isYourStadium)
	{
		if (clubID == -1)
			clubID = Game.instance.ManagedClub[Game.instance.g_currUser].ClubID;

		StadiumStaticData.StadiumBuilding building = null;
		foreach (KeyValuePair<int, int> key in Club.GetClubInGameAndWikiIDs())
		{
			if (key.Value == clubID && StadiumStaticData.ALL_STADIUMS.ContainsKey(key.Key))
			{
				building = StadiumStaticData.ALL_STADIUMS[key.Key];
				break;
			}
		}
		if (building == null)
			building = StadiumStaticData.GetFallbackStadium(clubID);

		StadiumPiece[] pieces = new StadiumPiece[8];
		for (int i = 0; i < pieces.Length; i++)
		{
			pieces[i] = new StadiumPiece();
			pieces[i].level = building.stands[i];
			pieces[i].roof = building.roof[i];
			pieces[i].underConstruction = false;
		}
		if (isYourStadium)
			Game.instance.g_StadiumPieces = pieces;
		return pieces;
	}

	/// <summary>
	/// Starts the next level of the managed club's piece at pos: the level goes up at once, under
	/// construction, and the seats it adds (its capacity at the new level less the old) count from
	/// the finish, today plus the level's build days, when Continue's stadium check ends the work.
	/// The game names no price for a stand, so none is charged.
	/// </summary>
	public static void StartPieceConstruction(int pos)
	{
		Game game = Game.instance;
		StadiumPiece piece = yourStadium[pos];
		piece.level++;
		piece.underConstruction = true;
		game.g_BuildingSeats = StadiumStaticData.GetStadiumPieceCapacity(piece.level, pos) - StadiumStaticData.GetStadiumPieceCapacity(piece.level - 1, pos);
		game.g_StadiumPieceConstructionFinish = game.CurrentDate.AddDays(StadiumStaticData.GetStadiumPieceBuildDays(piece.level, pos));
		game.g_StadiumUpgradeInProgress = true;
	}
}
