// One piece of a ball flight (p3d): from time t the ball is at pos with velocity vel under the
// constant force (gravity while in the air, none while rolling) and the flight's friction.
public class cCurveSection {
	public float t;
	public v3d pos;
	public v3d vel;
	public v3d force;

	public cCurveSection(float t, v3d pos, v3d vel, v3d force) {
		this.t = t;
		this.pos = pos;
		this.vel = vel;
		this.force = force;
	}
}
