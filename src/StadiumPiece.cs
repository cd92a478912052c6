/// <summary>
/// One of the eight ring pieces of the managed club's stadium (Game.g_StadiumPieces). level and roof
/// take the StadiumStaticData.StadiumBuilding values of that position; level keys the piece
/// capacity and build-day tables.
/// </summary>
public class StadiumPiece
{
	public int level;
	public int roof;
	public bool underConstruction;
}
