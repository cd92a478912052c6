using System;
using System.Collections.Generic;

// A ball flight from vInitPosition / vInitVelocity at time 0. Friction is linear drag: the ball
// loses friction / mass of its velocity per second while rolling and airFriction / mass in the
// air, where gravity acts too; a landing ball rolls on (no bounce). preCalcSections splits the
// flight into curveSections at each landing, and at the catch by a goal net or the surround.
public class p3d {
	public const float GRAVITY = 9.81f;
	public const float RADIUS = 0.11f;
	static cMatchSetup.cDimensions dims = new cMatchSetup.cDimensions();

	public v3d vInitPosition;
	public v3d vInitVelocity;
	public float friction = 0.2f;
	public float airFriction = 0.06f;
	public float mass = 0.43f;
	public List<cCurveSection> curveSections = new List<cCurveSection>();
	public int numSections;

	public p3d(v3d position, v3d velocity) {
		vInitPosition = v3d.clone(position);
		vInitVelocity = v3d.clone(velocity);
	}

	public void setFriction(float friction, float airFriction) {
		this.friction = friction;
		this.airFriction = airFriction;
	}

	public void setAirFriction(float airFriction) {
		this.airFriction = airFriction;
	}

	float drag(cCurveSection s) {
		return (s.force.vz != 0 ? airFriction : friction) / mass;
	}

	v3d sectionPosition(cCurveSection s, float t) {
		float dt = t - s.t;
		float k = drag(s);
		v3d acc = v3d.scale(s.force, 1 / mass, true);
		if (k < 1e-6f) {
			return v3d.add(v3d.add(s.pos, v3d.scale(s.vel, dt, true), true), v3d.scale(acc, dt * dt / 2, false), false);
		}
		v3d vt = v3d.scale(acc, 1 / k, false);
		float e = (float)Math.Exp(-k * dt);
		v3d p = v3d.add(s.pos, v3d.scale(vt, dt, true), true);
		return v3d.add(p, v3d.scale(v3d.sub(s.vel, vt, true), (1 - e) / k, false), false);
	}

	v3d sectionVelocity(cCurveSection s, float t) {
		float dt = t - s.t;
		float k = drag(s);
		v3d acc = v3d.scale(s.force, 1 / mass, true);
		if (k < 1e-6f) {
			return v3d.add(s.vel, v3d.scale(acc, dt, false), true);
		}
		v3d vt = v3d.scale(acc, 1 / k, false);
		return v3d.add(vt, v3d.scale(v3d.sub(s.vel, vt, true), (float)Math.Exp(-k * dt), false), false);
	}

	cCurveSection sectionAt(float t) {
		int i = numSections - 1;
		while (i > 0 && curveSections[i].t > t) {
			i--;
		}
		return curveSections[i];
	}

	public v3d position(float t) {
		return sectionPosition(sectionAt(t), t);
	}

	public v3d velocity(float t) {
		return sectionVelocity(sectionAt(t), t);
	}

	// goalNet: the nets catch the ball (it drops where it meets one); boundary: so does the
	// surround, as far beyond the lines as the tunnel is beyond the touchline.
	public void preCalcSections(bool goalNet, bool boundary) {
		curveSections = new List<cCurveSection>();
		numSections = 0;
		float t = 0;
		v3d p = v3d.clone(vInitPosition);
		v3d v = v3d.clone(vInitVelocity);
		bool air = p.vz > 0 || v.vz > 0;
		bool caught = !goalNet && !boundary;
		while (true) {
			if (!air) {
				p.vz = 0;
				v.vz = 0;
			}
			cCurveSection s = new cCurveSection(t, p, v, new v3d(0, 0, air ? -mass * GRAVITY : 0));
			curveSections.Add(s);
			numSections++;
			float end = air ? landingTime(s) : float.MaxValue;
			float hit = caught ? float.MaxValue : catchTime(s, end, goalNet, boundary);
			if (hit < end) {
				caught = true;
				t = hit;
				p = sectionPosition(s, hit);
				v = new v3d(0, 0, air ? Math.Min(sectionVelocity(s, hit).vz, 0) : 0);
			} else if (air) {
				air = false;
				t = end;
				p = sectionPosition(s, end);
				v = sectionVelocity(s, end);
			} else {
				break;
			}
		}
	}

	float apexTime(cCurveSection s) {
		float k = drag(s);
		if (s.vel.vz <= 0) {
			return 0;
		}
		return k < 1e-6f ? s.vel.vz / GRAVITY : (float)Math.Log(1 + s.vel.vz * k / GRAVITY) / k;
	}

	// When an airborne section comes down to the ground.
	float landingTime(cCurveSection s) {
		if (s.pos.vz <= 0 && s.vel.vz <= 0) {
			return s.t;
		}
		float lo = apexTime(s), hi = lo + 1;
		while (sectionPosition(s, s.t + hi).vz > 0) {
			lo = hi;
			hi *= 2;
		}
		for (int i = 0; i < 40; i++) {
			float mid = (lo + hi) / 2;
			if (sectionPosition(s, s.t + mid).vz > 0) {
				lo = mid;
			} else {
				hi = mid;
			}
		}
		return s.t + hi;
	}

	static bool inNet(v3d p, int end) {
		float x = p.vx * end;
		return x >= cPitchBoundaries.HALF_LENGTH && x <= cPitchBoundaries.HALF_LENGTH + dims.goal.vx && Math.Abs(p.vy) <= dims.goal.vy / 2 && p.vz <= dims.goal.vz;
	}

	static bool beyondSurround(v3d p) {
		float margin = -dims.tunnel.vy - cPitchBoundaries.HALF_WIDTH;
		return Math.Abs(p.vx) > cPitchBoundaries.HALF_LENGTH + margin || Math.Abs(p.vy) > cPitchBoundaries.HALF_WIDTH + margin;
	}

	// First time in section s (before end) that the ball meets a net other than through the goal
	// mouth, or the surround; found by sampling every 1/60 s and halving.
	float catchTime(cCurveSection s, float end, bool goalNet, bool boundary) {
		float step = 1 / 60f;
		v3d prev = s.pos;
		for (float t = s.t + step; t < s.t + 30 && t - step < end; t += step) {
			float tt = Math.Min(t, end);
			v3d cur = sectionPosition(s, tt);
			if (boundary && !beyondSurround(prev) && beyondSurround(cur)) {
				return crossing(s, tt - step, tt, 0);
			}
			for (int e = -1; goalNet && e <= 1; e += 2) {
				if (inNet(prev, e) != inNet(cur, e)) {
					float hit = crossing(s, tt - step, tt, e);
					v3d c = sectionPosition(s, hit);
					float x = c.vx * e;
					float mouth = Math.Abs(x - cPitchBoundaries.HALF_LENGTH);
					float back = Math.Abs(x - cPitchBoundaries.HALF_LENGTH - dims.goal.vx);
					float side = Math.Abs(dims.goal.vy / 2 - Math.Abs(c.vy));
					float roof = Math.Abs(dims.goal.vz - c.vz);
					if (mouth > Math.Min(back, Math.Min(side, roof))) {
						return hit;
					}
				}
			}
			if (s.force.vz == 0 && v3d.length(sectionVelocity(s, tt)) < 0.01f) {
				break;
			}
			prev = cur;
		}
		return float.MaxValue;
	}

	// Halves [a, b] down to where the ball changes side: of the surround (end 0) or of the net at end.
	float crossing(cCurveSection s, float a, float b, int end) {
		bool startState = end == 0 ? beyondSurround(sectionPosition(s, a)) : inNet(sectionPosition(s, a), end);
		for (int i = 0; i < 30; i++) {
			float mid = (a + b) / 2;
			v3d p = sectionPosition(s, mid);
			bool state = end == 0 ? beyondSurround(p) : inNet(p, end);
			if (state == startState) {
				a = mid;
			} else {
				b = mid;
			}
		}
		return b;
	}

	public float maxHeight() {
		float max = 0;
		for (int i = 0; i < numSections; i++) {
			cCurveSection s = curveSections[i];
			float t = s.t + apexTime(s);
			if (i + 1 < numSections) {
				t = Math.Min(t, curveSections[i + 1].t);
			}
			max = Math.Max(max, Math.Max(s.pos.vz, sectionPosition(s, t).vz));
		}
		return max;
	}

	static bool onPitch(v3d p) {
		return Math.Abs(p.vx) <= cPitchBoundaries.HALF_LENGTH && Math.Abs(p.vy) <= cPitchBoundaries.HALF_WIDTH;
	}

	// Writes the positions every timeStep from 0 to duration into ball.posList (its entries are
	// reused) and sets ball.posListLength. Unless offPitch, it ends at the first point past a line.
	public v3d[] genPoints(cBall ball, float duration, float timeStep, bool offPitch) {
		v3d[] list = ball.posList;
		int count = 0;
		bool wasOn = true;
		for (int i = 0; i < list.Length && i * timeStep <= duration + timeStep * 0.001f; i++) {
			v3d p = position(i * timeStep);
			v3d.copy(p, list[i]);
			count++;
			bool on = onPitch(p);
			if (!offPitch && i > 0 && wasOn && !on) {
				break;
			}
			wasOn = on;
		}
		ball.posListLength = count;
		return list;
	}

	// Indices of the kick point (0: never empty, so shoot reads its last entry; a shot's block
	// counts only past it) and of the points after it low enough to be played (below the header
	// height), and on the pitch unless offPitch.
	public static List<int> prunePoints(v3d[] points, int count, bool offPitch) {
		List<int> result = new List<int> { 0 };
		for (int i = 1; i < count; i++) {
			if (points[i].vz < cMatchSetup.HEADER_HEIGHT && (offPitch || onPitch(points[i]))) {
				result.Add(i);
			}
		}
		return result;
	}

	// Where the segment from (px, py) along (dx, dy) first enters the circle, as a fraction 0..1;
	// 2 when it does not (or starts inside).
	static float enterCircle(float px, float py, float dx, float dy, float cx, float cy, float r) {
		float ox = px - cx, oy = py - cy;
		float a = dx * dx + dy * dy;
		float b = 2 * (dx * ox + dy * oy);
		float c = ox * ox + oy * oy - r * r;
		float disc = b * b - 4 * a * c;
		if (c <= 0 || a == 0 || disc < 0) {
			return 2;
		}
		float f = (-b - (float)Math.Sqrt(disc)) / (2 * a);
		return f >= 0 && f <= 1 ? f : 2;
	}

	// First collision along points[0..count-1] (sampled every timeStep from startTime) of a ball
	// leaving the pitch: a post (postIndex 0 at -y, 1 at +y) or the crossbar (2), which bounce it
	// back, or crossing the goal line (into the goal between the posts and under the bar) or a
	// touchline. boundaryInfo[1] is 1 at the +x end or the +y touchline. With useFlight the time,
	// position and velocity are taken from the ball's own flight, else from the points.
	public static cCollisionInfo collidePoints(v3d[] points, cBall ball, int count, bool useFlight, float timeStep, float startTime = 0) {
		float halfLength = cPitchBoundaries.HALF_LENGTH, halfWidth = cPitchBoundaries.HALF_WIDTH;
		float reach = dims.post + RADIUS;
		float postY = dims.goal.vy / 2 + dims.post;
		float barZ = dims.goal.vz + dims.post;
		for (int i = 1; i < count; i++) {
			v3d a = points[i - 1];
			v3d d = v3d.sub(points[i], a, true);
			if (!onPitch(a)) {
				continue;
			}
			float best = 2;
			int post = -1, end = 0, line = -1;
			for (int e = -1; e <= 1; e += 2) {
				for (int j = 0; j < 2; j++) {
					float f = enterCircle(a.vx, a.vy, d.vx, d.vy, e * halfLength, j == 0 ? -postY : postY, reach);
					if (f < best && a.vz + d.vz * f <= barZ) {
						best = f; post = j; end = e;
					}
				}
				float fb = enterCircle(a.vx, a.vz, d.vx, d.vz, e * halfLength, barZ, reach);
				if (fb < best && Math.Abs(a.vy + d.vy * fb) <= postY) {
					best = fb; post = 2; end = e;
				}
			}
			v3d b = points[i];
			if (Math.Abs(b.vx) > halfLength) {
				float f = (Math.Sign(b.vx) * halfLength - a.vx) / d.vx;
				if (f < best) {
					best = f; post = -1; line = cPitchBoundaries.GOAL_LINE;
				}
			}
			if (Math.Abs(b.vy) > halfWidth) {
				float f = (Math.Sign(b.vy) * halfWidth - a.vy) / d.vy;
				if (f < best) {
					best = f; post = -1; line = cPitchBoundaries.TOUCHLINE;
				}
			}
			if (best > 1) {
				continue;
			}
			float t0 = startTime + (i - 1) * timeStep;
			float t = t0 + best * timeStep;
			v3d pos = v3d.add(a, v3d.scale(d, best, true), true);
			v3d vel = v3d.scale(d, 1 / timeStep, true);
			if (useFlight) {
				p3d flight = ball.movement;
				if (post < 0 && isOut(flight.position(t0 + timeStep), line) && !isOut(flight.position(t0), line)) {
					float lo = t0, hi = t0 + timeStep;
					for (int k = 0; k < 30; k++) {
						float mid = (lo + hi) / 2;
						if (isOut(flight.position(mid), line)) {
							hi = mid;
						} else {
							lo = mid;
						}
					}
					t = hi;
					pos = flight.position(t);
				}
				vel = flight.velocity(t);
			}
			cCollisionInfo info = new cCollisionInfo();
			info.t = t;
			info.pPos = pos;
			if (post >= 0) {
				v3d normal = post == 2 ? new v3d(pos.vx - end * halfLength, 0, pos.vz - barZ) : new v3d(pos.vx - end * halfLength, pos.vy - (post == 0 ? -postY : postY), 0);
				v3d.normalize(normal, false);
				float into = v3d.dot(vel, normal);
				if (into < 0) {
					v3d.sub(vel, v3d.scale(normal, 2 * into, false), false);
				}
				info.hitBoundary = false;
				info.postIndex = post;
				info.boundaryInfo = new int[] { cPitchBoundaries.GOAL_LINE, end > 0 ? 1 : 0 };
			} else if (line == cPitchBoundaries.GOAL_LINE) {
				bool goal = Math.Abs(pos.vy) < dims.goal.vy / 2 && pos.vz < dims.goal.vz;
				info.hitBoundary = true;
				info.boundaryInfo = new int[] { goal ? cPitchBoundaries.GOAL : cPitchBoundaries.GOAL_LINE, pos.vx > 0 ? 1 : 0 };
			} else {
				info.hitBoundary = true;
				info.boundaryInfo = new int[] { cPitchBoundaries.TOUCHLINE, pos.vy > 0 ? 1 : 0 };
			}
			info.pVel = vel;
			return info;
		}
		return null;
	}

	static bool isOut(v3d p, int line) {
		return line == cPitchBoundaries.GOAL_LINE ? Math.Abs(p.vx) > cPitchBoundaries.HALF_LENGTH : Math.Abs(p.vy) > cPitchBoundaries.HALF_WIDTH;
	}
}
