// Values of cInstructions.attackingstyle (1 to 5, Tactics.attackingStyle; default 1, no width bias).
public class cAttackingStyle {
	public const int NONE = 1;
	public const int BOTH_FLANKS = 2;
	public const int LEFT_FLANK = 3;
	public const int RIGHT_FLANK = 4;
	public const int MIDDLE = 5;
}
