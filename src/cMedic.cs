using UnityEngine;

// The stretcher team waits beside the tunnel, runs on to a badly injured player and carries him
// off at walking pace; the carried player and the physio follow their run (movement).
public class cMedic : cPitchsideRunner {
	public class cMedicState {
		public cRun run;
	}

	public const float ACCEL = 3f;

	public cMedic(cSoccerEngine soccerEngine) : base(soccerEngine, ACCEL) {
	}

	public v3d homePos() {
		v3d pos = v3d.clone(soccerEngine.places.tunnel);
		pos.vx -= 4f;
		return pos;
	}

	public void initState() {
		startAt(homePos());
	}

	public cMedicState saveState(cMedicState oldState) {
		cMedicState state = oldState;
		if (state == null) {
			state = new cMedicState();
		}
		state.run = cRun.copy(movement, state.run);
		return state;
	}

	public void loadState(cMedicState state) {
		loadRun(state.run);
	}

	// Stops beside the player, on the side they come from, arriving no earlier than time.
	public float runToFoulPos(v3d pos, float time) {
		return runBeside(pos, 1f, new v3d(0, -1, 0), time, soccerEngine.movement.jogSpeed);
	}

	public float withdrawFromPos() {
		return runTo(homePos(), 0, soccerEngine.movement.walkSpeed);
	}
}
