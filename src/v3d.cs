using System;

// Engine vector in metres: x along the pitch, y across it, z up. In the static operations a
// trailing bool true returns a new vector and false works on (and returns) the first argument.
public class v3d {
	public float vx;
	public float vy;
	public float vz;

	public v3d(float x, float y, float z) {
		vx = x;
		vy = y;
		vz = z;
	}

	static v3d target(v3d v, bool clone) {
		return clone ? new v3d(v.vx, v.vy, v.vz) : v;
	}

	public static v3d clone(v3d v) {
		return new v3d(v.vx, v.vy, v.vz);
	}

	// Copies from into to.
	public static v3d copy(v3d from, v3d to) {
		to.vx = from.vx;
		to.vy = from.vy;
		to.vz = from.vz;
		return to;
	}

	public static v3d set(v3d v, float x, float y, float z) {
		v.vx = x;
		v.vy = y;
		v.vz = z;
		return v;
	}

	public static v3d add(v3d a, v3d b, bool clone = true) {
		v3d r = target(a, clone);
		r.vx += b.vx;
		r.vy += b.vy;
		r.vz += b.vz;
		return r;
	}

	public static v3d sub(v3d a, v3d b, bool clone = true) {
		v3d r = target(a, clone);
		r.vx -= b.vx;
		r.vy -= b.vy;
		r.vz -= b.vz;
		return r;
	}

	public static v3d scale(v3d v, float s, bool clone = true) {
		v3d r = target(v, clone);
		r.vx *= s;
		r.vy *= s;
		r.vz *= s;
		return r;
	}

	public static v3d negate(v3d v, bool clone = true) {
		return scale(v, -1, clone);
	}

	// A zero vector stays zero.
	public static v3d normalize(v3d v, bool clone = true) {
		float len = length(v);
		if (len > 0) {
			return scale(v, 1 / len, clone);
		}
		return target(v, clone);
	}

	public static float dot(v3d a, v3d b) {
		return a.vx * b.vx + a.vy * b.vy + a.vz * b.vz;
	}

	public static float lengthSquared(v3d v) {
		return dot(v, v);
	}

	public static float length(v3d v) {
		return (float)Math.Sqrt(dot(v, v));
	}

	public static float distSquared(v3d a, v3d b) {
		float dx = a.vx - b.vx, dy = a.vy - b.vy, dz = a.vz - b.vz;
		return dx * dx + dy * dy + dz * dz;
	}

	public static float dist(v3d a, v3d b) {
		return (float)Math.Sqrt(distSquared(a, b));
	}

	public static float getLengthXY(v3d v) {
		return (float)Math.Sqrt(v.vx * v.vx + v.vy * v.vy);
	}

	// Scales x and y so the ground length is len; z is kept.
	public static v3d setLengthXY(v3d v, float len, bool clone = true) {
		v3d r = target(v, clone);
		float l = getLengthXY(r);
		if (l > 0) {
			r.vx *= len / l;
			r.vy *= len / l;
		}
		return r;
	}

	public static float xyDistanceTo(v3d a, v3d b) {
		float dx = a.vx - b.vx, dy = a.vy - b.vy;
		return (float)Math.Sqrt(dx * dx + dy * dy);
	}

	// z of a × b: positive when b lies anticlockwise of a in the xy plane.
	public static float xyDirectionTo(v3d a, v3d b) {
		return a.vx * b.vy - a.vy * b.vx;
	}

	// Unsigned angle between the vectors, 0 to π.
	public static float angleTo(v3d a, v3d b) {
		float l = length(a) * length(b);
		if (l == 0) {
			return 0;
		}
		float c = dot(a, b) / l;
		return (float)Math.Acos(Math.Max(-1f, Math.Min(1f, c)));
	}

	public static float degToRad(float deg) {
		return deg * (float)Math.PI / 180f;
	}

	public static v3d flattenZ(v3d v, bool clone = true) {
		v3d r = target(v, clone);
		r.vz = 0;
		return r;
	}

	// Anticlockwise about the z axis.
	public static v3d rotateXY(v3d v, float angle, bool clone = true) {
		v3d r = target(v, clone);
		float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
		float x = r.vx * c - r.vy * s;
		r.vy = r.vx * s + r.vy * c;
		r.vx = x;
		return r;
	}

	// Turns v upwards by angle in the vertical plane holding its ground direction (a launch angle).
	public static v3d rotateZ(v3d v, float angle, bool clone = true) {
		v3d r = target(v, clone);
		float h = getLengthXY(r);
		float len = length(r);
		if (len == 0) {
			return r;
		}
		float elev = (float)Math.Atan2(r.vz, h) + angle;
		float newH = len * (float)Math.Cos(elev);
		if (h > 0) {
			r.vx *= newH / h;
			r.vy *= newH / h;
		}
		r.vz = len * (float)Math.Sin(elev);
		return r;
	}

	// Rotation in the vertical plane of v's own ground direction, so a positive angle always lifts
	// the vector whichever end it points to.
	public static v3d rotateXZ(v3d v, float angle, bool clone = true) {
		return rotateZ(v, angle, clone);
	}

	// Mirrors a pitch position or vector into the frame of a team attacking dir (+1 or -1), so that
	// it attacks +x. Applying it twice gives the original back.
	public static v3d pitchPos(float dir, v3d v, bool clone = true) {
		v3d r = target(v, clone);
		if (dir < 0) {
			r.vx = -r.vx;
			r.vy = -r.vy;
		}
		return r;
	}

	// Foot of the perpendicular from point to the line start→end. dStartToIntercept is signed
	// along the line (negative behind start); clampToSegment keeps the foot between start and end.
	public static cMinPath minPathToLine(v3d point, v3d start, v3d end, bool clampToSegment) {
		cMinPath path = new cMinPath();
		v3d line = sub(end, start, true);
		float len = length(line);
		float along = 0;
		if (len > 0) {
			normalize(line, false);
			along = dot(sub(point, start, true), line);
			if (clampToSegment) {
				along = Math.Max(0, Math.Min(len, along));
			}
		}
		path.vStartToIntercept = scale(line, along, false);
		path.dStartToIntercept = along;
		path.dPointToIntercept = dist(add(start, path.vStartToIntercept, true), point);
		return path;
	}
}
