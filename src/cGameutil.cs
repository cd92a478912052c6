using System;

public class cGameutil {
	// Piecewise-linear lookup in a flat (x, y, x, y, ...) table with x ascending; held flat beyond
	// both ends.
	public static float scoreFromArray(float x, float[] table) {
		int n = table.Length / 2;
		if (x <= table[0]) {
			return table[1];
		}
		for (int i = 1; i < n; i++) {
			float x1 = table[i * 2];
			if (x <= x1) {
				float x0 = table[i * 2 - 2], y0 = table[i * 2 - 1], y1 = table[i * 2 + 1];
				return x1 == x0 ? y1 : y0 + (y1 - y0) * (x - x0) / (x1 - x0);
			}
		}
		return table[n * 2 - 1];
	}

	public static float limitRange(float value, float min, float max) {
		if (value < min) {
			return min;
		}
		if (value > max) {
			return max;
		}
		return value;
	}

	// Maps inMin..inMax onto outMin..outMax, clamped to the output range; inMin may exceed inMax.
	public static float limitRange(float value, float inMin, float inMax, float outMin, float outMax) {
		float f = (value - inMin) / (inMax - inMin);
		f = Math.Max(0f, Math.Min(1f, f));
		return outMin + (outMax - outMin) * f;
	}

	// ifPositive for a team attacking +x, else ifNegative.
	public static int convertGoalDir(int goalDirection, int ifPositive, int ifNegative) {
		return goalDirection > 0 ? ifPositive : ifNegative;
	}

	// Whether pos lies in the vertical rectangle spanned by rect in x and z (either corner order).
	public static bool inVerticalRectX(v3d pos, cRect rect) {
		float x0 = Math.Min(rect.topLeft.vx, rect.bottomRight.vx), x1 = Math.Max(rect.topLeft.vx, rect.bottomRight.vx);
		float z0 = Math.Min(rect.topLeft.vz, rect.bottomRight.vz), z1 = Math.Max(rect.topLeft.vz, rect.bottomRight.vz);
		return pos.vx >= x0 && pos.vx <= x1 && pos.vz >= z0 && pos.vz <= z1;
	}
}
