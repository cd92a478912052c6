// The lines a ball can leave the pitch by (boundaryInfo[0]) and where they lie: the pitch is
// 104 x 78 m with the centre spot at the origin.
public class cPitchBoundaries {
	public const int GOAL_LINE = 0;
	public const int TOUCHLINE = 1;
	public const int GOAL = 2;
	public const float HALF_LENGTH = 52;
	public const float HALF_WIDTH = 39;
}
