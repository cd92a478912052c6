// Shot types (how the ball is struck) and the special shots; the commentary reads 4 as a header.
// PENALTY is the value of cSoccerEngine.specialShotTypes.PEN.
public class cShotType {
	public const int NORMAL = 0;
	public const int KICK = 1;
	public const int PLACE = 2;
	public const int DRIVE = 3;
	public const int HEADER = 4;
	public const int VOLLEY = 5;
	public const int BICYCLE = 6;
	public const int PENALTY = 7;
	public const int DIRECT_FREE_KICK = 8;
}
