/// <summary>
/// Pairs a cPlayer with a v3d, keeping both references as passed.
/// </summary>
public class cPlayerPos {
	public cPlayer player;
	public v3d pos;

	public cPlayerPos(cPlayer player, v3d pos) {
		this.player = player;
		this.pos = pos;
	}
}
