// Action codes of a play. Results also use bare codes: 0 none, 3 and 8 foul, 4 tackle, 6 loose
// ball out of play, 15 cross, 16 offside; the commentary reads 1 and 10 as passes, 2 as a dribble
// and 2 or 7 before a dead ball as the ball running out.
public class cAction {
	public const int PASS = 1;
	public const int DRIBBLE = 2;
	public const int SHOOT = 5;
	public const int HOLD_BALL = 7;
	public const int SPACE_BALL = 9;
	public const int LONG_BALL = 10;
	public const int STANDOFF = 11;
	public const int CATCH_BALL = 12;
	public const int CONTROL = 13;
}
