using System.Collections.Generic;
using UnityEngine;

// The referee: follows play, judges challenges, runs to fouls and keeps each period's stoppage
// time.
public class cReferee : cPitchsideRunner {
	public class cRefereeState {
		public cRun run;
		public List<float[]> stoppages;
	}

	public const float ACCEL = 4f;
	// Distance kept from the ball, on its side toward the centre spot.
	public const float VIEW_DIST = 10f;
	// Foul chance and severity added by tackling style 0..5 (style 1 careful, 5 reckless).
	public static float[] styleMod = new float[] { 0, -0.04f, -0.02f, 0, 0.02f, 0.04f };

	// Each entry: time recorded, seconds added, period.
	public List<float[]> stoppages;

	public cReferee(cSoccerEngine soccerEngine) : base(soccerEngine, ACCEL) {
	}

	// A challenge is a foul on a draw against a chance from the tackler's aggression, tackling and
	// team tackling style, raised when he comes from behind. Its severity picks the card: yellow
	// above 0.7 (307 when already booked), straight red above 0.95.
	public static cFoulResult checkForFoul(cSoccerEngine soccerEngine, cPlayer tackled, cPlayer tackler, float t, List<float> ycTimes) {
		cFoulResult result = new cFoulResult();
		SeFixtureInfo.SePlayerInfo attr = tackler.attributes;
		int style = soccerEngine.match.getTeamTactics(tackler.team.homeAway, true).inst.tacklingstyle;
		if (ycTimes.Count > 0) {
			style = Mathf.Max(1, style - 2);
		}
		style = Mathf.Clamp(style, 0, styleMod.Length - 1);
		v3d tackledVel = tackled.getVelocity(t);
		float closingSpeed = v3d.length(v3d.sub(tackler.getVelocity(t), tackledVel, true));
		v3d toTackler = v3d.sub(tackler.getPosition(t), tackled.getPosition(t), true);
		float runSpeed = v3d.length(tackledVel);
		bool fromBehind = runSpeed > 1f && v3d.dot(toTackler, tackledVel) < -0.5f * v3d.length(toTackler) * runSpeed;
		float behind = fromBehind ? 0.1f : 0f;

		float chance = 0.02f + 0.1f * attr.aggression + 0.08f * (1 - attr.tackling) + styleMod[style] + behind;
		if (soccerEngine.rand.Float() >= chance) {
			return result;
		}
		result.isFoul = 1;
		// The engine always needs a keeper in slot 1 (injuries spare him too): he is never sent off.
		bool keeper = tackler.teamPos == 1;
		float severity = 0.5f * soccerEngine.rand.Float() + 0.25f * attr.aggression + 0.25f * Mathf.Min(closingSpeed / 10f, 1f) + styleMod[style] + 1.5f * behind;
		result.dangerLevel = Mathf.Clamp(severity * 100f, 0f, 100f);
		if (severity > 0.95f && !keeper) {
			result.cardState = 302;
		} else if (severity > 0.7f && !(keeper && ycTimes.Count > 0)) {
			result.cardState = ycTimes.Count > 0 ? 307 : 301;
		}
		result.refState = result.cardState != 0 ? 1 : 0;
		return result;
	}

	public void initState() {
		startAt(v3d.clone(soccerEngine.places.tunnel));
		stoppages = new List<float[]>();
	}

	public cRefereeState saveState(cRefereeState oldState) {
		cRefereeState state = oldState;
		if (state == null) {
			state = new cRefereeState();
		}
		state.run = cRun.copy(movement, state.run);
		state.stoppages = new List<float[]>(stoppages);
		return state;
	}

	public void loadState(cRefereeState state) {
		loadRun(state.run);
		stoppages = new List<float[]>(state.stoppages);
	}

	// Unless told otherwise this state, walk to the tunnel around half and full time, else keep
	// VIEW_DIST from where the ball will be at the end of the state.
	public override void runState() {
		if (moved) {
			return;
		}
		cMatch match = soccerEngine.match;
		float dt = Mathf.Max(match.nextStateTime - match.time, 0.1f);
		int es = match.engineState;
		bool ceremony = (es >= 210 && es <= 212) || (es >= 250 && es <= 252);
		v3d target = (es >= 210 && es <= 212) ? v3d.clone(soccerEngine.places.tunnel) : viewPos(match.ball.getPosition(dt));
		float speed = soccerEngine.movement.jogSpeed;
		if (ceremony) {
			speed = soccerEngine.movement.walkSpeed;
		} else if (v3d.dist(startPosition, target) > 25f) {
			speed = soccerEngine.movement.sprintSpeed;
		}
		runTo(target, 0, speed);
	}

	public v3d viewPos(v3d ballPos) {
		v3d pos = v3d.flattenZ(ballPos, true);
		v3d away = v3d.negate(pos, true);
		if (v3d.length(away) < VIEW_DIST) {
			away = new v3d(0, VIEW_DIST, 0);
		} else {
			v3d.normalize(away, false);
			v3d.scale(away, VIEW_DIST, false);
		}
		pos = v3d.add(pos, away, true);
		pos.vx = Mathf.Clamp(pos.vx, -50f, 50f);
		pos.vy = Mathf.Clamp(pos.vy, -37f, 37f);
		return pos;
	}

	// Stops 3 m short of the spot, on his side of it, arriving no earlier than time.
	public float runToFoulPos(v3d pos, float time) {
		return runBeside(pos, 3f, new v3d(0, 1, 0), time, soccerEngine.movement.sprintSpeed);
	}

	// Backs off to his viewing position over time (while a dismissed player leaves).
	public float withdrawFromPos(float time) {
		return runTo(viewPos(soccerEngine.match.ball.getPosition(0)), time, soccerEngine.movement.jogSpeed);
	}

	// Where a booked player stands: 1.5 m in front of the referee, on the player's side.
	public v3d getPlayerApproachPos(v3d playerPos) {
		v3d dir = v3d.sub(v3d.flattenZ(playerPos, true), startPosition, true);
		if (v3d.length(dir) < 0.1f) {
			dir = new v3d(1, 0, 0);
		}
		v3d.normalize(dir, false);
		v3d.scale(dir, 1.5f, false);
		return v3d.add(startPosition, dir, true);
	}

	public float standStill() {
		float moveTime = 0.1f;
		setRun(cMovement.standStill(startPosition, moveTime));
		return moveTime;
	}

	public void recordStoppage(float time, float secs, int period) {
		stoppages.Add(new float[] { time, secs, period });
	}

	// Whole minutes added to the period for the stoppages recorded up to time.
	public float getStoppageMinutes(float time, int period) {
		float secs = 0;
		foreach (float[] s in stoppages) {
			if ((int)s[2] == period && s[0] <= time) {
				secs += s[1];
			}
		}
		return Mathf.Ceil(secs / 60f);
	}
}
