using System;
using System.Collections.Generic;

/// <summary>
/// Date and list helpers in the JavaScript style the game's logic was written in.
/// </summary>
public static class Extensions
{
	static readonly DateTime EpochStart = new DateTime(1970, 1, 1, 0, 0, 0);

	/// <summary>
	/// Whole seconds since 1970-01-01, floored. Dates outside the int range saturate; DateTime.MinValue
	/// gives int.MinValue, which FromEpochSeconds turns back into DateTime.MinValue.
	/// </summary>
	public static int GetEpochSeconds(this DateTime date)
	{
		long ticks = date.Ticks - EpochStart.Ticks;
		long seconds = ticks / TimeSpan.TicksPerSecond;
		if (ticks < 0 && ticks % TimeSpan.TicksPerSecond != 0)
		{
			seconds--;
		}
		if (seconds <= int.MinValue)
		{
			return int.MinValue;
		}
		if (seconds > int.MaxValue)
		{
			return int.MaxValue;
		}
		return (int)seconds;
	}

	/// <summary>
	/// The date the given epoch seconds stand for; the date it is called on is not used.
	/// </summary>
	public static DateTime FromEpochSeconds(this DateTime date, int seconds)
	{
		if (seconds == int.MinValue)
		{
			return DateTime.MinValue;
		}
		return EpochStart.AddSeconds(seconds);
	}

	/// <summary>
	/// Rounds the date down to a whole multiple of the span (counted from 0001-01-01).
	/// </summary>
	public static DateTime Floor(this DateTime date, TimeSpan span)
	{
		return new DateTime(date.Ticks - date.Ticks % span.Ticks, date.Kind);
	}

	/// <summary>
	/// A new list of count items from start, as far as the list reaches; the list is unchanged.
	/// </summary>
	public static List<T> Slice<T>(this List<T> list, int start, int count)
	{
		return list.GetRange(start, Math.Max(0, Math.Min(count, list.Count - start)));
	}

	/// <summary>
	/// JavaScript splice: removes count items from start (as far as the list reaches) and returns
	/// the removed items.
	/// </summary>
	public static List<T> Splice<T>(this List<T> list, int start, int count)
	{
		List<T> removed = Slice(list, start, count);
		list.RemoveRange(start, removed.Count);
		return removed;
	}

	/// <summary>
	/// Fisher-Yates shuffle on the game's seeded generator, so a reseeded draw repeats exactly.
	/// </summary>
	public static void Shuffle<T>(this List<T> list)
	{
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = Game.instance.Random.GetRand(i);
			T item = list[i];
			list[i] = list[j];
			list[j] = item;
		}
	}
}
