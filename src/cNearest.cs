/// <summary>
/// Pairs a player with a distance.
/// </summary>
public class cNearest {
	public cPlayer player;
	public float dist;

	public cNearest(cPlayer player, float dist) {
		this.player = player;
		this.dist = dist;
	}
}
