// One piece of a cRun: from time t the runner is at pos with velocity vel and constant
// acceleration acc.
public class cRunSection {
	public float t;
	public v3d pos;
	public v3d vel;
	public v3d acc;

	public cRunSection(float t, v3d pos, v3d vel, v3d acc) {
		this.t = t;
		this.pos = pos;
		this.vel = vel;
		this.acc = acc;
	}
}
