using System.Collections.Generic;

public static class Util
{
	/// <summary>
	/// Returns player ratings, not IDs, sorted ascending. A slot for an ID that does not exist
	/// stays 0, so those slots sort to the front.
	/// </summary>
	public static int[] SortArrayAscending(int[] arrayOfIDs)
	{
		int[] array = new int[arrayOfIDs.Length];
		for (int i = 0; i < arrayOfIDs.Length; i++)
		{
			if (PlayerData.PlayerExists(arrayOfIDs[i]))
			{
				array[i] = Player.GetRating(arrayOfIDs[i], Game.instance.CurrentDate);
			}
		}
		int num = 0;
		bool flag;
		do
		{
			flag = false;
			for (int j = 0; j < array.Length - 1; j++)
			{
				if (array[j] > array[j + 1])
				{
					num = array[j + 1];
					array[j + 1] = array[j];
					array[j] = num;
					flag = true;
				}
				if (array[j] == array[j + 1])
				{
					// Ties are broken by looking up surnames with the rating value used as a
					// player ID. string.Compare is only treated as "greater" when it returns
					// exactly 1.
					num = string.Compare(PlayerData.GetSurname(array[j]), PlayerData.GetSurname(array[j + 1]));
					if (num == 1)
					{
						num = array[j + 1];
						array[j + 1] = array[j];
						array[j] = num;
						flag = true;
					}
				}
			}
		}
		while (flag);
		return array;
	}

	/// <summary>
	/// Returns player IDs sorted by rating, highest first. Among equal ratings, surnames come first
	/// in alphabetical order. IDs whose player does not exist keep their input order and are
	/// appended at the end.
	/// </summary>
	public static List<int> SortListDescending(List<int> listOfIDs)
	{
		List<int> list = new List<int>();
		List<int> list2 = new List<int>();
		List<int> list3 = new List<int>();
		List<string> list4 = new List<string>();
		List<string> list5 = new List<string>();
		List<int> list6 = new List<int>();
		int i = 0;
		for (int num = listOfIDs.Count; i < num; i++)
		{
			if (PlayerData.PlayerExists(listOfIDs[i]))
			{
				list2.Add((int)Player.GetRatingQuick(listOfIDs[i], Game.instance.CurrentDate));
				list.Add(listOfIDs[i]);
				list4.Add(PlayerData.GetSurname(listOfIDs[i]));
				list5.Add(list4[list4.Count - 1]);
			}
			else
			{
				list3.Add(listOfIDs[i]);
			}
		}
		// Each surname's index in this sorted copy becomes its tie-break rank. For duplicate
		// surnames, IndexOf gives the first index, so those players share a rank.
		list5.Sort();
		for (int j = 0; j < list4.Count; j++)
		{
			list6.Add(list5.IndexOf(list4[j]));
		}
		int num2 = 0;
		int num3 = 0;
		int num4 = 0;
		bool flag;
		do
		{
			flag = false;
			// The rating, ID and rank lists must be swapped together at the same positions,
			// otherwise IDs get separated from their ratings.
			for (int k = 0; k < list2.Count - 1; k++)
			{
				if (list2[k] < list2[k + 1])
				{
					num3 = list2[k + 1];
					list2[k + 1] = list2[k];
					list2[k] = num3;
					num2 = list[k + 1];
					list[k + 1] = list[k];
					list[k] = num2;
					num4 = list6[k + 1];
					list6[k + 1] = list6[k];
					list6[k] = num4;
					flag = true;
				}
				if (list2[k] == list2[k + 1] && list6[k] > list6[k + 1])
				{
					num3 = list2[k + 1];
					list2[k + 1] = list2[k];
					list2[k] = num3;
					num2 = list[k + 1];
					list[k + 1] = list[k];
					list[k] = num2;
					num4 = list6[k + 1];
					list6[k + 1] = list6[k];
					list6[k] = num4;
					flag = true;
				}
			}
		}
		while (flag);
		for (int l = 0; l < list3.Count; l++)
		{
			list.Add(list3[l]);
		}
		return list;
	}

	/// <summary>
	/// Works like SortListDescending but puts the lowest rating first. The tie-break and the
	/// handling of missing players are the same.
	/// </summary>
	public static List<int> SortListAscending(List<int> listOfIDs)
	{
		List<int> list = new List<int>();
		List<int> list2 = new List<int>();
		List<int> list3 = new List<int>();
		List<string> list4 = new List<string>();
		List<string> list5 = new List<string>();
		List<int> list6 = new List<int>();
		int i = 0;
		for (int num = listOfIDs.Count; i < num; i++)
		{
			if (PlayerData.PlayerExists(listOfIDs[i]))
			{
				list2.Add((int)Player.GetRatingQuick(listOfIDs[i], Game.instance.CurrentDate));
				list.Add(listOfIDs[i]);
				list4.Add(PlayerData.GetSurname(listOfIDs[i]));
				list5.Add(list4[list4.Count - 1]);
			}
			else
			{
				list3.Add(listOfIDs[i]);
			}
		}
		list5.Sort();
		for (int j = 0; j < list4.Count; j++)
		{
			list6.Add(list5.IndexOf(list4[j]));
		}
		int num2 = 0;
		int num3 = 0;
		int num4 = 0;
		bool flag;
		do
		{
			flag = false;
			for (int k = 0; k < list2.Count - 1; k++)
			{
				if (list2[k] > list2[k + 1])
				{
					num3 = list2[k + 1];
					list2[k + 1] = list2[k];
					list2[k] = num3;
					num2 = list[k + 1];
					list[k + 1] = list[k];
					list[k] = num2;
					num4 = list6[k + 1];
					list6[k + 1] = list6[k];
					list6[k] = num4;
					flag = true;
				}
				if (list2[k] == list2[k + 1] && list6[k] > list6[k + 1])
				{
					num3 = list2[k + 1];
					list2[k + 1] = list2[k];
					list2[k] = num3;
					num2 = list[k + 1];
					list[k + 1] = list[k];
					list[k] = num2;
					num4 = list6[k + 1];
					list6[k + 1] = list6[k];
					list6[k] = num4;
					flag = true;
				}
			}
		}
		while (flag);
		for (int l = 0; l < list3.Count; l++)
		{
			list.Add(list3[l]);
		}
		return list;
	}
}
