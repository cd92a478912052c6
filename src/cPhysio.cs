using UnityEngine;

// The physio waits beside the tunnel, runs on to an injured player and goes back; by default he
// stands still.
public class cPhysio : cPitchsideRunner {
	public class cPhysioState {
		public cRun run;
	}

	public const float ACCEL = 4f;

	public cPhysio(cSoccerEngine soccerEngine) : base(soccerEngine, ACCEL) {
	}

	public v3d homePos() {
		v3d pos = v3d.clone(soccerEngine.places.tunnel);
		pos.vx += 4f;
		return pos;
	}

	public void initState() {
		startAt(homePos());
	}

	public cPhysioState saveState(cPhysioState oldState) {
		cPhysioState state = oldState;
		if (state == null) {
			state = new cPhysioState();
		}
		state.run = cRun.copy(movement, state.run);
		return state;
	}

	public void loadState(cPhysioState state) {
		loadRun(state.run);
	}

	public v3d getPosition(float interval = 0) {
		return cRun.position(movement, interval);
	}

	// Kneels 1 m from the player, on his own side, arriving no earlier than time.
	public float runToFoulPos(v3d pos, float time) {
		return runBeside(pos, 1f, new v3d(0, -1, 0), time, soccerEngine.movement.jogSpeed);
	}

	public float withdrawFromPos(float speed) {
		return runTo(homePos(), 0, speed);
	}
}
