/*
 * Orders player IDs by each player's rating on the game's current date, repeating adjacent-swap
 * passes until a pass makes no swap. The two list methods keep ratings, IDs and surname ranks in
 * parallel lists that are swapped together, break rating ties by alphabetical surname, and append
 * IDs that PlayerData does not know after the sorted ones, in input order. SortArrayAscending
 * instead returns the ratings themselves.
 */
using System.Collections.Generic;

public static class Util
{
	public static int[] SortArrayAscending(int[] arrayOfIDs)
	{
		// Holds ratings, not IDs, at the input's positions, and a missing player leaves 0.
		// Example: IDs [7, 9, 4] with ratings 80, missing, 65 give [80, 0, 65], which is returned
		// as [0, 65, 80].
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

	public static List<int> SortListDescending(List<int> listOfIDs)
	{
		List<int> sortedIds = new List<int>();
		List<int> ratings = new List<int>();
		// IDs unknown to PlayerData get no rating or surname lookup and are kept aside in input
		// order.
		List<int> missingIds = new List<int>();
		List<string> surnames = new List<string>();
		List<string> sortedSurnames = new List<string>();
		List<int> surnameRanks = new List<int>();
		int i = 0;
		for (int count = listOfIDs.Count; i < count; i++)
		{
			if (PlayerData.PlayerExists(listOfIDs[i]))
			{
				ratings.Add((int)Player.GetRatingQuick(listOfIDs[i], Game.instance.CurrentDate));
				sortedIds.Add(listOfIDs[i]);
				surnames.Add(PlayerData.GetSurname(listOfIDs[i]));
				sortedSurnames.Add(surnames[surnames.Count - 1]);
			}
			else
			{
				missingIds.Add(listOfIDs[i]);
			}
		}
		sortedSurnames.Sort();
		for (int j = 0; j < surnames.Count; j++)
		{
			// IndexOf returns the first match, so players who share a surname get the same rank
			// and keep their input order when their ratings also tie.
			surnameRanks.Add(sortedSurnames.IndexOf(surnames[j]));
		}
		int idSwap = 0;
		int ratingSwap = 0;
		int rankSwap = 0;
		bool swapped;
		do
		{
			swapped = false;
			// Each swap moves the same position in all three lists, so ratings[k], sortedIds[k]
			// and surnameRanks[k] always describe one player. A tie swaps only on a strictly
			// larger rank, so two equal ranks never swap back and forth forever.
			for (int k = 0; k < ratings.Count - 1; k++)
			{
				// Example: IDs [5, 8, 3], ratings [70, 85, 70], ranks [2, 0, 1]. At k=0, 70<85
				// swaps the IDs to [8, 5, 3]; at k=1 the two 70s tie and rank 2>1 swaps them to
				// [8, 3, 5]; the next pass makes no swap.
				if (ratings[k] < ratings[k + 1])
				{
					ratingSwap = ratings[k + 1];
					ratings[k + 1] = ratings[k];
					ratings[k] = ratingSwap;
					idSwap = sortedIds[k + 1];
					sortedIds[k + 1] = sortedIds[k];
					sortedIds[k] = idSwap;
					rankSwap = surnameRanks[k + 1];
					surnameRanks[k + 1] = surnameRanks[k];
					surnameRanks[k] = rankSwap;
					swapped = true;
				}
				if (ratings[k] == ratings[k + 1] && surnameRanks[k] > surnameRanks[k + 1])
				{
					ratingSwap = ratings[k + 1];
					ratings[k + 1] = ratings[k];
					ratings[k] = ratingSwap;
					idSwap = sortedIds[k + 1];
					sortedIds[k + 1] = sortedIds[k];
					sortedIds[k] = idSwap;
					rankSwap = surnameRanks[k + 1];
					surnameRanks[k + 1] = surnameRanks[k];
					surnameRanks[k] = rankSwap;
					swapped = true;
				}
			}
		}
		while (swapped);
		// Unknown IDs always end up last, after every sorted one.
		for (int l = 0; l < missingIds.Count; l++)
		{
			sortedIds.Add(missingIds[l]);
		}
		return sortedIds;
	}

	public static List<int> SortListAscending(List<int> listOfIDs)
	{
		List<int> sortedIds = new List<int>();
		List<int> ratings = new List<int>();
		List<int> missingIds = new List<int>();
		List<string> surnames = new List<string>();
		List<string> sortedSurnames = new List<string>();
		List<int> surnameRanks = new List<int>();
		int i = 0;
		for (int count = listOfIDs.Count; i < count; i++)
		{
			if (PlayerData.PlayerExists(listOfIDs[i]))
			{
				ratings.Add((int)Player.GetRatingQuick(listOfIDs[i], Game.instance.CurrentDate));
				sortedIds.Add(listOfIDs[i]);
				surnames.Add(PlayerData.GetSurname(listOfIDs[i]));
				sortedSurnames.Add(surnames[surnames.Count - 1]);
			}
			else
			{
				missingIds.Add(listOfIDs[i]);
			}
		}
		sortedSurnames.Sort();
		for (int j = 0; j < surnames.Count; j++)
		{
			surnameRanks.Add(sortedSurnames.IndexOf(surnames[j]));
		}
		int idSwap = 0;
		int ratingSwap = 0;
		int rankSwap = 0;
		bool swapped;
		do
		{
			swapped = false;
			for (int k = 0; k < ratings.Count - 1; k++)
			{
				// Same passes as SortListDescending, except that the larger rating moves right;
				// ties still go by ascending surname rank and unknown IDs still go last.
				if (ratings[k] > ratings[k + 1])
				{
					ratingSwap = ratings[k + 1];
					ratings[k + 1] = ratings[k];
					ratings[k] = ratingSwap;
					idSwap = sortedIds[k + 1];
					sortedIds[k + 1] = sortedIds[k];
					sortedIds[k] = idSwap;
					rankSwap = surnameRanks[k + 1];
					surnameRanks[k + 1] = surnameRanks[k];
					surnameRanks[k] = rankSwap;
					swapped = true;
				}
				if (ratings[k] == ratings[k + 1] && surnameRanks[k] > surnameRanks[k + 1])
				{
					ratingSwap = ratings[k + 1];
					ratings[k + 1] = ratings[k];
					ratings[k] = ratingSwap;
					idSwap = sortedIds[k + 1];
					sortedIds[k + 1] = sortedIds[k];
					sortedIds[k] = idSwap;
					rankSwap = surnameRanks[k + 1];
					surnameRanks[k + 1] = surnameRanks[k];
					surnameRanks[k] = rankSwap;
					swapped = true;
				}
			}
		}
		while (swapped);
		for (int l = 0; l < missingIds.Count; l++)
		{
			sortedIds.Add(missingIds[l]);
		}
		return sortedIds;
	}
}
