using System;
using System.Collections.Generic;

// The engine's random numbers: a linear congruential generator whose whole state is seed, so
// saving and restoring seed replays the same draws.
public class cRand {
	public int seed;

	public void setSeed(int seed) {
		this.seed = seed;
	}

	public int getSeed() {
		return seed;
	}

	int next() {
		seed = unchecked((int)(((uint)seed * 1103515245u + 12345u) & 0x7fffffffu));
		return seed;
	}

	// 0 <= value < 1, from the top 24 of the 31 bits.
	public float Float() {
		return (next() >> 7) / 16777216f;
	}

	// 0 <= value < n.
	public int Int(int n) {
		return (int)(Float() * n);
	}

	public float minMax(float min, float max) {
		return min + Float() * (max - min);
	}

	// One item at random; an empty list gives the type's default (0, null).
	public T list<T>(List<T> items) {
		int i = Int(items.Count);
		return i < items.Count ? items[i] : default(T);
	}

	// A ground vector of length radius in a random direction.
	public v3d randXY(float radius) {
		double angle = Float() * 2 * Math.PI;
		return new v3d((float)Math.Cos(angle) * radius, (float)Math.Sin(angle) * radius, 0);
	}

	// Mean of n draws, centred on 0: from -0.5 to 0.5, bunched round 0 as n grows.
	public float bellCurve(int n) {
		float sum = 0;
		for (int i = 0; i < n; i++) {
			sum += Float();
		}
		return sum / n - 0.5f;
	}
}
