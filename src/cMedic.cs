using UnityEngine;

// The stretcher team waits beside the tunnel, runs on to a badly injured player and carries him
// off at walking pace; the carried player and the physio follow their run (movement).
public class cMedic {
	public class cMedicState {
		public cRun run;
	}

	public const float ACCEL = 3f;

	public cSoccerEngine soccerEngine;
	public cRun movement;
	public v3d startPosition;
	public v3d startVelocity;
	public bool moved;

	public cMedic(cSoccerEngine soccerEngine) {
		this.soccerEngine = soccerEngine;
	}

	public v3d homePos() {
		v3d pos = v3d.clone(soccerEngine.places.tunnel);
		pos.vx -= 4f;
		return pos;
	}

	public void initState() {
		startPosition = homePos();
		startVelocity = new v3d(0, 0, 0);
		movement = new cRun(startPosition, startVelocity, 0, null);
		moved = false;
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
		movement = cRun.copy(state.run, null);
		startPosition = cRun.position(movement, 0);
		startVelocity = cRun.velocity(movement, 0, false);
		moved = false;
	}

	public void prepareNextState(float nextStateInterval) {
		startPosition = cRun.position(movement, nextStateInterval);
		startVelocity = cRun.velocity(movement, nextStateInterval, false);
		movement = new cRun(startPosition, startVelocity, 0, null);
		moved = false;
	}

	public void runState() {
		if (!moved) {
			cMatch match = soccerEngine.match;
			setRun(cMovement.standStill(startPosition, Mathf.Max(match.nextStateTime - match.time, 0.1f)));
		}
	}

	void setRun(cRun run) {
		movement = run;
		moved = true;
	}

	// A run to dest, ending at rest, that takes at least minTime; returns its length.
	float runTo(v3d dest, float minTime, float speed) {
		cRun run;
		if (v3d.dist(startPosition, dest) < 0.1f) {
			run = cMovement.standStill(startPosition, Mathf.Max(minTime, 0.1f));
		} else {
			run = cMovement.moveBySpeed(startPosition, dest, speed, startVelocity, ACCEL);
			if (run.stop < minTime) {
				run = cMovement.moveByTime(startPosition, dest, minTime, startVelocity, ACCEL);
			}
			cRun.stopAtEnd(run, ACCEL);
		}
		setRun(run);
		return run.stop;
	}

	// Stops beside the player, on the side they come from, arriving no earlier than time.
	public float runToFoulPos(v3d pos, float time) {
		v3d spot = v3d.flattenZ(pos, true);
		v3d back = v3d.sub(startPosition, spot, true);
		if (v3d.length(back) < 0.1f) {
			back = new v3d(0, -1, 0);
		}
		v3d.normalize(back, false);
		return runTo(v3d.add(spot, back, true), time, soccerEngine.movement.jogSpeed);
	}

	public float withdrawFromPos() {
		return runTo(homePos(), 0, soccerEngine.movement.walkSpeed);
	}
}
