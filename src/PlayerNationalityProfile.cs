using System.Collections.Generic;

/// <summary>
/// How many players of each nationality (country data id) one respawn-profile cell holds;
/// nationalityList keeps the nationalities in the order they were first met.
/// </summary>
public class PlayerNationalityProfile
{
	public Dictionary<int, int> nationalityCount = new Dictionary<int, int>();
	public List<int> nationalityList = new List<int>();

	public void Add(int nationality, int count)
	{
		if (!nationalityCount.ContainsKey(nationality))
		{
			nationalityCount[nationality] = 0;
			nationalityList.Add(nationality);
		}
		nationalityCount[nationality] += count;
	}

	/// <summary>
	/// The {nationality, count} table that Helpers.WeightedRand draws from.
	/// </summary>
	public int[,] Get()
	{
		int[,] table = new int[nationalityList.Count, 2];
		for (int i = 0; i < nationalityList.Count; i++)
		{
			table[i, 0] = nationalityList[i];
			table[i, 1] = nationalityCount[nationalityList[i]];
		}
		return table;
	}
}
