/// <summary>
/// Pairs a player number with a time and a state code.
/// </summary>
public class cDeadballPlayerNum {
	public int playerNum;
	public float time;
	public int state;

	public cDeadballPlayerNum(int playerNum, float time, int state) {
		this.playerNum = playerNum;
		this.time = time;
		this.state = state;
	}
}
