/// <summary>
/// Plain record of a player number with two height values and a danger value.
/// </summary>
public class cInjuryProps {
	public int playerNum;
	public float playerHeight;
	public float height;
	public float danger;
}
