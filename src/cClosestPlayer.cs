/// <summary>
/// Pairs a player with a time value.
/// </summary>
public class cClosestPlayer {
	public cPlayer player;
	public float time;

	public cClosestPlayer(cPlayer player, float time) {
		this.player = player;
		this.time = time;
	}
}
