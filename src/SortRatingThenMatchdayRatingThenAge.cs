using System.Collections.Generic;
internal class SortRatingThenMatchdayRatingThenAge : IComparer<int[]>
{
	/// <summary>
	/// Sorts descending by index 0, then 1, then 2; full ties return 0.
	/// </summary>
	public int Compare(int[] a, int[] b)
	{
		if (a[0] < b[0])
		{
			return 1;
		}
		if (a[0] > b[0])
		{
			return -1;
		}
		if (a[1] < b[1])
		{
			return 1;
		}
		if (a[1] > b[1])
		{
			return -1;
		}
		if (a[2] < b[2])
		{
			return 1;
		}
		if (a[2] > b[2])
		{
			return -1;
		}
		return 0;
	}
}
