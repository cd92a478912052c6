/// <summary>
/// One player's interception candidate: the point pos, a ratio, and the distances and times for
/// both the ball and the player; the constructor stores each argument unchanged.
/// </summary>
public class cInterceptor {
	public int playerNum;
	public v3d pos;
	public float ratio;
	public float ballDistance;
	public float playerTime;
	public float playerDistance;
	public float ballTime;

	public cInterceptor(int playerNum, v3d pos, float ratio, float ballDistance, float playerTime, float playerDistance, float ballTime) {
		this.playerNum = playerNum;
		this.pos = pos;
		this.ratio = ratio;
		this.ballDistance = ballDistance;
		this.playerTime = playerTime;
		this.playerDistance = playerDistance;
		this.ballTime = ballTime;
	}
}
