/// <summary>
/// The rating curve a player follows (Player.playerRatingPath): which path, and how far it is
/// shifted in age and rating from Player.ratingPathOptions.
/// </summary>
public class PlayerRatingPath
{
	public int pathID;
	public int ageOffset;
	public int ratingOffset;
}
