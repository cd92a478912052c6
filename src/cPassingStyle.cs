// Values of cInstructions.passingstyleid (1 to 4, Tactics.passingStyles; default 2).
public class cPassingStyle {
	public const int SHORT = 1;
	public const int MIXED = 2;
	public const int DIRECT = 3;
	public const int POSSESSION = 4;
}
