using System;
using System.Collections.Generic;

// Builds runs (cRun) on the ground, and holds the gait speeds of the match setup. A gait's random
// speed lies between the next slower gait and its own speed.
public class cMovement {
	public cSoccerEngine soccerEngine;
	public float walkSpeed;
	public float jogSpeed;
	public float sprintSpeed;
	public float[] sprintRange;

	public cMovement(cSoccerEngine soccerEngine) {
		this.soccerEngine = soccerEngine;
		walkSpeed = cMatchSetup.movements["walk"];
		jogSpeed = cMatchSetup.movements["jog"];
		sprintSpeed = cMatchSetup.movements["sprint"];
		sprintRange = new float[] { jogSpeed, sprintSpeed };
	}

	public float randSpeed(string gait) {
		switch (gait) {
		case "sprint":
			return soccerEngine.rand.minMax(sprintRange[0], sprintRange[1]);
		case "jog":
			return soccerEngine.rand.minMax(walkSpeed, jogSpeed);
		default:
			return walkSpeed;
		}
	}

	v3d place(string name, int goalDirection) {
		cPlaces places = soccerEngine.places;
		int dirIndex = cGameutil.convertGoalDir(goalDirection, 0, 1);
		if (name == "tunnel") {
			return places.tunnel;
		}
		if (name == "bench") {
			return places.bench[dirIndex];
		}
		return places.subEntrance[dirIndex];
	}

	// From pos off the pitch to the named place of the team's side, or (enter) from there to pos.
	public cRun leaveOrEnterPitch(v3d pos, string placeName, int goalDirection, float speed, bool enter) {
		v3d p = place(placeName, goalDirection);
		return enter ? createRunFromTo(p, pos, speed) : createRunFromTo(pos, p, speed);
	}

	// Between the team's bench and its sub entrance: towards the pitch, or back to the bench.
	public cRun subApproachPitch(int goalDirection, bool toPitch) {
		v3d bench = place("bench", goalDirection);
		v3d entrance = place("subEntrance", goalDirection);
		return toPitch ? createRunFromTo(bench, entrance, jogSpeed) : createRunFromTo(entrance, bench, jogSpeed);
	}

	public static cRun standStill(v3d pos, float time) {
		return new cRun(pos, new v3d(0, 0, 0), time);
	}

	// Straight at a constant speed, then standing at to.
	public static cRun createRunFromTo(v3d from, v3d to, float speed) {
		v3d d = v3d.flattenZ(v3d.sub(to, from, true), false);
		float dist = v3d.length(d);
		if (dist == 0 || speed <= 0) {
			return standStill(from, 0);
		}
		float time = dist / speed;
		cRun run = new cRun(from, v3d.scale(d, speed / dist, false), time);
		cRun.addSection(run, time, to, new v3d(0, 0, 0), new v3d(0, 0, 0));
		return run;
	}

	// Velocity w of length speed and the time t1 to reach it from v0 at accel, chosen so that
	// accelerating and then cruising at w ends at d; t2 is the cruise time (negative when d is too
	// close to reach that speed).
	static v3d cruise(v3d d, v3d v0, float speed, float accel, out float t1, out float t2) {
		v3d w = v3d.normalize(d, true);
		v3d.scale(w, speed, false);
		v3d rest = d;
		for (int i = 0; i < 10; i++) {
			t1 = v3d.dist(w, v0) / accel;
			rest = v3d.sub(d, v3d.scale(v0, t1 / 2, true), true);
			if (v3d.length(rest) > 0) {
				w = v3d.scale(v3d.normalize(rest, false), speed, false);
			}
		}
		t1 = v3d.dist(w, v0) / accel;
		rest = v3d.sub(d, v3d.scale(v0, t1 / 2, true), true);
		t2 = speed > 0 ? v3d.length(rest) / speed - t1 / 2 : 0;
		return w;
	}

	// From p0 (moving at v0) to p1 at speed: accelerate at up to accel onto the cruise velocity,
	// run through p1 at speed (stop is the arrival), or slower when p1 is too close to reach it.
	// Speed 0 brakes to a halt.
	public static cRun moveBySpeed(v3d p0, v3d p1, float speed, v3d v0, float accel) {
		v3d start = v3d.flattenZ(p0, true);
		v3d d = v3d.flattenZ(v3d.sub(p1, p0, true), false);
		v3d vel = v3d.flattenZ(v3d.clone(v0), false);
		if (v3d.length(d) == 0) {
			return new cRun(start, vel, 0);
		}
		float t1, t2;
		v3d w = cruise(d, vel, speed, accel, out t1, out t2);
		bool slower = t2 < 0;
		if (slower) {
			float lo = 0, hi = speed;
			for (int i = 0; i < 30; i++) {
				float mid = (lo + hi) / 2;
				cruise(d, vel, mid, accel, out t1, out t2);
				if (t2 < 0) {
					hi = mid;
				} else {
					lo = mid;
				}
			}
			w = cruise(d, vel, lo, accel, out t1, out t2);
			t2 = 0;
		}
		cRun run = new cRun(start, vel, t1 + t2);
		v3d mid1 = v3d.add(start, v3d.scale(v3d.add(vel, w, true), t1 / 2, false), true);
		if (t1 > 0) {
			run.sections[0].acc = v3d.scale(v3d.sub(w, vel, true), 1 / t1, false);
		}
		if (!slower && t2 > 0) {
			// The cruise is aimed straight at p1 so the run ends exactly there.
			w = v3d.scale(v3d.sub(v3d.add(start, d, true), mid1, true), 1 / t2, false);
		}
		cRun.addSection(run, t1, mid1, w, new v3d(0, 0, 0));
		return run;
	}

	// From p0 (moving at v0) to arrive at p1 after time: accelerate at accel and cruise. When p1 is
	// out of reach in that time, one constant acceleration of at most accel arrives as soon as it can.
	public static cRun moveByTime(v3d p0, v3d p1, float time, v3d v0, float accel) {
		v3d start = v3d.flattenZ(p0, true);
		v3d d = v3d.flattenZ(v3d.sub(p1, p0, true), false);
		v3d vel = v3d.flattenZ(v3d.clone(v0), false);
		v3d e = v3d.sub(d, v3d.scale(vel, time, true), true);
		float eLen = v3d.length(e);
		if (time > 0 && time * time >= 2 * eLen / accel) {
			float t1 = time - (float)Math.Sqrt(time * time - 2 * eLen / accel);
			v3d acc = v3d.scale(v3d.normalize(e, true), accel, false);
			cRun run = new cRun(start, vel, time);
			run.sections[0].acc = acc;
			v3d pos1 = v3d.add(start, v3d.add(v3d.scale(vel, t1, true), v3d.scale(acc, t1 * t1 / 2, true), false), true);
			cRun.addSection(run, t1, pos1, v3d.add(vel, v3d.scale(acc, t1, true), true), new v3d(0, 0, 0));
			return run;
		}
		if (v3d.length(d) == 0) {
			return new cRun(start, vel, 0);
		}
		// Shortest time T with |2 (d - v0 T)| <= accel T^2.
		float lo = Math.Max(time, 0), hi = lo + 1;
		while (2 * v3d.length(v3d.sub(d, v3d.scale(vel, hi, true), true)) > accel * hi * hi) {
			lo = hi;
			hi *= 2;
		}
		for (int i = 0; i < 30; i++) {
			float mid = (lo + hi) / 2;
			if (2 * v3d.length(v3d.sub(d, v3d.scale(vel, mid, true), true)) > accel * mid * mid) {
				lo = mid;
			} else {
				hi = mid;
			}
		}
		v3d a = v3d.scale(v3d.sub(d, v3d.scale(vel, hi, true), true), 2 / (hi * hi), false);
		cRun slow = new cRun(start, vel, hi);
		slow.sections[0].acc = a;
		cRun.addSection(slow, hi, v3d.add(start, d, true), v3d.add(vel, v3d.scale(a, hi, true), true), new v3d(0, 0, 0));
		return slow;
	}

	// Adds a walk from where run stops to pos, from rest to rest: accelerating and braking at
	// accel, taking time when that is long enough.
	public static cRun append(cRun run, v3d pos, float accel, float time) {
		float t0 = run.stop;
		v3d start = cRun.position(run, t0);
		v3d d = v3d.flattenZ(v3d.sub(pos, start, true), false);
		float dist = v3d.length(d);
		v3d zero = new v3d(0, 0, 0);
		if (dist == 0) {
			cRun.addSection(run, t0, start, zero, zero);
			run.stop = t0 + time;
			return run;
		}
		float speed;
		if (accel * time * time >= 4 * dist) {
			speed = (accel * time - (float)Math.Sqrt(accel * accel * time * time - 4 * accel * dist)) / 2;
		} else {
			speed = (float)Math.Sqrt(accel * dist);
			time = 2 * speed / accel;
		}
		v3d u = v3d.scale(d, 1 / dist, false);
		float tAcc = speed / accel;
		float dAcc = speed * speed / (2 * accel);
		cRun.addSection(run, t0, start, zero, v3d.scale(u, accel, true));
		cRun.addSection(run, t0 + tAcc, v3d.add(start, v3d.scale(u, dAcc, true), true), v3d.scale(u, speed, true), zero);
		cRun.addSection(run, t0 + time - tAcc, v3d.sub(pos, v3d.scale(u, dAcc, true), true), v3d.scale(u, speed, true), v3d.scale(u, -accel, true));
		cRun.addSection(run, t0 + time, pos, zero, zero);
		run.stop = t0 + time;
		return run;
	}

	// Follows run lag seconds behind, starting from followStartPos: the first lag seconds close
	// the gap to the run's start.
	public static cRun createFollowingRun(cRun run, Dictionary<string, object> options) {
		v3d from = (v3d)options["followStartPos"];
		float lag = (float)options["lag"];
		if (lag <= 0) {
			return cRun.copy(run, null);
		}
		v3d gap = v3d.sub(cRun.position(run, 0), from, true);
		cRun catchUp = new cRun(from, v3d.scale(gap, 1 / lag, false), lag);
		return cRun.combine(new List<cRun>() { catchUp, run });
	}
}
