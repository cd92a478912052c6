/// <summary>
/// Pairs a player number with a team string, as passed.
/// </summary>
public class cPlayerID {
	public int playerNum;
	public string team;

	public cPlayerID(int playerNum, string team) {
		this.playerNum = playerNum;
		this.team = team;
	}
}
