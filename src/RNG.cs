using System;

/// <summary>
/// The game's deterministic random generator. Its whole state is one int, so GetSeed/SetSeed save
/// and restore a sequence exactly; the state steps by a fixed odd constant and each draw is a
/// scrambled copy of it, so small neighbouring seeds still give unrelated draws.
/// </summary>
public class RNG
{
	int seed;

	public RNG()
	{
		seed = 1;
	}

	public int GetSeed()
	{
		return seed;
	}

	public void SetSeed(int newSeed)
	{
		seed = newSeed;
	}

	/// <summary>
	/// A non-negative int from 0 to int.MaxValue.
	/// </summary>
	public int GetRand()
	{
		unchecked
		{
			seed += (int)0x9E3779B9;
			uint h = (uint)seed;
			h ^= h >> 16;
			h *= 0x85EBCA6B;
			h ^= h >> 13;
			h *= 0xC2B2AE35;
			h ^= h >> 16;
			return (int)(h & 0x7FFFFFFF);
		}
	}

	/// <summary>
	/// 0 to n, both included.
	/// </summary>
	public int GetRand(int n)
	{
		return GetRand() % (n + 1);
	}

	/// <summary>
	/// min to max, both included.
	/// </summary>
	public int GetRand(int min, int max)
	{
		return min + GetRand(max - min);
	}

	/// <summary>
	/// A value from min up to max.
	/// </summary>
	public double GetRand(double min, double max)
	{
		return min + (max - min) * (GetRand() / (double)int.MaxValue);
	}
}
