using UnityEngine;

// What the referee, the physio and the stretcher team share: runs are per state, like a player's,
// each starting where the last one left off; the first command in a state replaces the default.
public abstract class cPitchsideRunner {
	public cSoccerEngine soccerEngine;
	public cRun movement;
	public v3d startPosition;
	public v3d startVelocity;
	public bool moved;
	readonly float accel;

	protected cPitchsideRunner(cSoccerEngine soccerEngine, float accel) {
		this.soccerEngine = soccerEngine;
		this.accel = accel;
	}

	// At rest at pos.
	protected void startAt(v3d pos) {
		startPosition = pos;
		startVelocity = new v3d(0, 0, 0);
		movement = new cRun(startPosition, startVelocity, 0, null);
		moved = false;
	}

	protected void loadRun(cRun run) {
		movement = cRun.copy(run, null);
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

	// Unless told otherwise this state, stand still.
	public virtual void runState() {
		if (!moved) {
			cMatch match = soccerEngine.match;
			setRun(cMovement.standStill(startPosition, Mathf.Max(match.nextStateTime - match.time, 0.1f)));
		}
	}

	public void setRun(cRun run) {
		movement = run;
		moved = true;
	}

	// A run to dest, ending at rest, that takes at least minTime; returns its length.
	protected float runTo(v3d dest, float minTime, float speed) {
		cRun run;
		if (v3d.dist(startPosition, dest) < 0.1f) {
			run = cMovement.standStill(startPosition, Mathf.Max(minTime, 0.1f));
		} else {
			run = cMovement.moveBySpeed(startPosition, dest, speed, startVelocity, accel);
			if (run.stop < minTime) {
				run = cMovement.moveByTime(startPosition, dest, minTime, startVelocity, accel);
			}
			cRun.stopAtEnd(run, accel);
		}
		setRun(run);
		return run.stop;
	}

	// A run to dist metres from pos, on the side the runner comes from (onTop when level with it),
	// arriving no earlier than time.
	protected float runBeside(v3d pos, float dist, v3d onTop, float time, float speed) {
		v3d spot = v3d.flattenZ(pos, true);
		v3d back = v3d.sub(startPosition, spot, true);
		if (v3d.length(back) < 0.1f) {
			back = onTop;
		}
		v3d.normalize(back, false);
		v3d.scale(back, dist, false);
		return runTo(v3d.add(spot, back, true), time, speed);
	}
}
