/// <summary>
/// Pairs a player with an index and a space value that defaults to 0.
/// </summary>
public class cInterception {
	public cPlayer player;
	public int index;
	public float space;

	public cInterception(cPlayer player, int index, float space = 0) {
		this.player = player;
		this.index = index;
		this.space = space;
	}
}
