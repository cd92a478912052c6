/// <summary>
/// Plain result record: foul, referee and card codes plus a danger level.
/// </summary>
public class cFoulResult {
	public int isFoul;
	public int refState;
	public int cardState;
	public float dangerLevel;
}
