using System.Collections.Generic;

// A runner's path as constant-acceleration sections, with times from the start of the state.
// stop is when the planned movement ends; afterwards the runner carries on at the velocity held
// at stop (so runs that must end at rest finish with a standing section or stopAtEnd).
public class cRun {
	public List<cRunSection> sections;
	public int numSections;
	public float stop;

	// A single section from pos at vel; stop is t (a runner that waits until t).
	public cRun(v3d pos, v3d vel, float t = 0, List<cRunSection> sections = null) {
		if (sections == null) {
			sections = new List<cRunSection>();
			sections.Add(new cRunSection(0, v3d.clone(pos), v3d.clone(vel), new v3d(0, 0, 0)));
		}
		this.sections = sections;
		numSections = sections.Count;
		stop = t;
	}

	public v3d vel(float t) {
		return vel(this, t);
	}

	static cRunSection sectionAt(cRun run, float t) {
		int i = run.numSections - 1;
		while (i > 0 && run.sections[i].t > t) {
			i--;
		}
		return run.sections[i];
	}

	static v3d sectionPosition(cRunSection s, float t) {
		float dt = t - s.t;
		return new v3d(s.pos.vx + (s.vel.vx + 0.5f * s.acc.vx * dt) * dt,
			s.pos.vy + (s.vel.vy + 0.5f * s.acc.vy * dt) * dt,
			s.pos.vz + (s.vel.vz + 0.5f * s.acc.vz * dt) * dt);
	}

	static v3d sectionVelocity(cRunSection s, float t) {
		float dt = t - s.t;
		return new v3d(s.vel.vx + s.acc.vx * dt, s.vel.vy + s.acc.vy * dt, s.vel.vz + s.acc.vz * dt);
	}

	public static v3d position(cRun run, float t) {
		if (t <= run.stop) {
			return sectionPosition(sectionAt(run, t), t);
		}
		cRunSection s = sectionAt(run, run.stop);
		return v3d.add(sectionPosition(s, run.stop), v3d.scale(sectionVelocity(s, run.stop), t - run.stop, false), false);
	}

	public static v3d vel(cRun run, float t) {
		return velocity(run, t, false);
	}

	// ignoreStop keeps the sections' accelerations going past stop.
	public static v3d velocity(cRun run, float t, bool ignoreStop) {
		if (!ignoreStop && t > run.stop) {
			t = run.stop;
		}
		return sectionVelocity(sectionAt(run, t), t);
	}

	// Deep copy into into (reused) or a new run.
	public static cRun copy(cRun run, cRun into) {
		List<cRunSection> sections = new List<cRunSection>();
		for (int i = 0; i < run.numSections; i++) {
			cRunSection s = run.sections[i];
			sections.Add(new cRunSection(s.t, v3d.clone(s.pos), v3d.clone(s.vel), v3d.clone(s.acc)));
		}
		if (into == null) {
			return new cRun(null, null, run.stop, sections);
		}
		into.sections = sections;
		into.numSections = sections.Count;
		into.stop = run.stop;
		return into;
	}

	// The runs one after another: each starts when the previous one stops.
	public static cRun combine(List<cRun> runs) {
		cRun result = copy(runs[0], null);
		for (int i = 1; i < runs.Count; i++) {
			cRun run = runs[i];
			for (int j = 0; j < run.numSections; j++) {
				cRunSection s = run.sections[j];
				addSection(result, result.stop + s.t, s.pos, s.vel, s.acc);
			}
			result.stop += run.stop;
		}
		return result;
	}

	// Stretches the run in time by factor over the same path (factor 2 takes twice as long). A run
	// already over (stop 0, a runner on his spot) has no time to stretch: callers' factor x / stop is
	// infinite there and would make its times NaN.
	public static void scale(cRun run, float factor) {
		if (run.stop == 0) {
			return;
		}
		for (int i = 0; i < run.numSections; i++) {
			cRunSection s = run.sections[i];
			s.t *= factor;
			v3d.scale(s.vel, 1 / factor, false);
			v3d.scale(s.acc, 1 / (factor * factor), false);
		}
		run.stop *= factor;
	}

	// Brakes at decel from the velocity held at stop down to rest, lengthening the run.
	public static void stopAtEnd(cRun run, float decel) {
		v3d v = velocity(run, run.stop, true);
		float speed = v3d.length(v);
		if (speed > 0 && decel > 0) {
			addSection(run, run.stop, position(run, run.stop), v, v3d.scale(v, -decel / speed, true));
			run.stop += speed / decel;
		}
	}

	public static void addSection(cRun run, float t, v3d pos, v3d vel, v3d acc) {
		run.sections.Add(new cRunSection(t, v3d.clone(pos), v3d.clone(vel), v3d.clone(acc)));
		run.numSections++;
	}

	// A run holding a NaN becomes a stop (stop 0) at its start, or at the origin if that is NaN too.
	public static void checkNaN(cRun run) {
		bool bad = float.IsNaN(run.stop);
		for (int i = 0; i < run.numSections && !bad; i++) {
			cRunSection s = run.sections[i];
			bad = isNaN(s.pos) || isNaN(s.vel) || isNaN(s.acc) || float.IsNaN(s.t);
		}
		if (bad) {
			v3d start = run.sections[0].pos;
			if (isNaN(start)) {
				start = new v3d(0, 0, 0);
			}
			run.sections = new List<cRunSection>();
			run.sections.Add(new cRunSection(0, v3d.clone(start), new v3d(0, 0, 0), new v3d(0, 0, 0)));
			run.numSections = 1;
			run.stop = 0;
		}
	}

	static bool isNaN(v3d v) {
		return float.IsNaN(v.vx) || float.IsNaN(v.vy) || float.IsNaN(v.vz);
	}
}
