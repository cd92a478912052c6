using System;
using System.Collections.Generic;

// The match ball. Loose, it follows movement (a p3d kicked at startTime), rebased to the start of
// each state so that times count from the state start. Carried, it follows player, its height
// going from playerZPos0 to playerZPos1 over the carrier's run in that state.
public class cBall {
	public class cBallState {
		public p3d movement;
		public v3d startPosition;
		public v3d startVelocity;
		public cPlayer player;
		public float playerZPos0;
		public float playerZPos1;
		public float startTime;
	}

	public cSoccerEngine soccerEngine;
	public p3d movement;
	public v3d startPosition;
	public v3d startVelocity;
	public cPlayer player;
	public float playerZPos0;
	public float playerZPos1;
	// Shared scratch list of sampled positions (p3d.genPoints, cPlayer.interceptPointGen).
	public v3d[] posList;
	public int posListLength;
	float startTime;

	public cBall(cSoccerEngine soccerEngine) {
		this.soccerEngine = soccerEngine;
		posList = new v3d[600];
		for (int i = 0; i < posList.Length; i++) {
			posList[i] = new v3d(0, 0, 0);
		}
		initState();
	}

	public void initState() {
		player = null;
		playerZPos0 = 0;
		playerZPos1 = 0;
		startTime = 0;
		place(new v3d(0, 0, 0));
	}

	void place(v3d pos) {
		movement = new p3d(pos, new v3d(0, 0, 0));
		movement.preCalcSections(false, false);
		startPosition = v3d.clone(movement.vInitPosition);
		startVelocity = new v3d(0, 0, 0);
	}

	// Sends the ball on the flight from now; goalNet and boundary as in p3d.preCalcSections.
	public void kick(p3d kick, bool goalNet = false, bool boundary = false) {
		kick.preCalcSections(goalNet, boundary);
		movement = kick;
		startPosition = v3d.clone(kick.vInitPosition);
		startVelocity = v3d.clone(kick.vInitVelocity);
		startTime = soccerEngine.match.time;
	}

	// Puts the ball down at rest at pos.
	public void move(v3d pos) {
		place(pos);
	}

	public void stop() {
		place(getPosition(0));
	}

	public float getStartTime() {
		return startTime;
	}

	public v3d getPosition(float t = 0) {
		if (player != null) {
			v3d pos = player.getPosition(t);
			float stop = player.run.stop;
			float f = stop > 0 ? Math.Max(0, Math.Min(1, t / stop)) : 1;
			pos.vz = playerZPos0 + (playerZPos1 - playerZPos0) * f;
			return pos;
		}
		return movement.position(t);
	}

	public v3d getVelocity(float t = 0) {
		if (player != null) {
			return player.getVelocity(t);
		}
		return movement.velocity(t);
	}

	// Where the ball was at the start of a saved state.
	public v3d posFromMatchState(cState state) {
		return v3d.clone(state.ball.startPosition);
	}

	// The players have already moved on to the new state, so a carrier is read at 0.
	public void prepareNextState(float interval) {
		if (player != null) {
			playerZPos0 = playerZPos1;
			startPosition = getPosition(0);
			startVelocity = getVelocity(0);
			movement = new p3d(startPosition, startVelocity);
			movement.preCalcSections(false, false);
			return;
		}
		p3d old = movement;
		startPosition = old.position(interval);
		startVelocity = old.velocity(interval);
		movement = new p3d(startPosition, startVelocity);
		movement.friction = old.friction;
		movement.airFriction = old.airFriction;
		movement.mass = old.mass;
		int first = old.numSections - 1;
		while (first > 0 && old.curveSections[first].t > interval) {
			first--;
		}
		movement.curveSections.Add(new cCurveSection(0, v3d.clone(startPosition), v3d.clone(startVelocity), old.curveSections[first].force));
		for (int i = first + 1; i < old.numSections; i++) {
			cCurveSection s = old.curveSections[i];
			movement.curveSections.Add(new cCurveSection(s.t - interval, s.pos, s.vel, s.force));
		}
		movement.numSections = movement.curveSections.Count;
	}

	static p3d copyFlight(p3d flight) {
		p3d copy = new p3d(flight.vInitPosition, flight.vInitVelocity);
		copy.friction = flight.friction;
		copy.airFriction = flight.airFriction;
		copy.mass = flight.mass;
		copy.curveSections = new List<cCurveSection>(flight.curveSections);
		copy.numSections = flight.numSections;
		return copy;
	}

	public cBallState saveState(cBallState oldState) {
		cBallState state = oldState;
		if (state == null) {
			state = new cBallState();
		}
		state.movement = copyFlight(movement);
		state.startPosition = v3d.clone(startPosition);
		state.startVelocity = v3d.clone(startVelocity);
		state.player = player;
		state.playerZPos0 = playerZPos0;
		state.playerZPos1 = playerZPos1;
		state.startTime = startTime;
		return state;
	}

	public void loadState(cBallState state) {
		movement = copyFlight(state.movement);
		startPosition = v3d.clone(state.startPosition);
		startVelocity = v3d.clone(state.startVelocity);
		player = state.player;
		playerZPos0 = state.playerZPos0;
		playerZPos1 = state.playerZPos1;
		startTime = state.startTime;
	}
}
