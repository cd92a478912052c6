/*
 * Wraps a List of ManagedRating that starts empty; its add, insert, indexer and count members
 * forward straight to that list.
 */
using System.Collections.Generic;

public class ManagedRatingList
{
	public List<ManagedRating> List = new List<ManagedRating>();
	
	public ManagedRatingList()
	{
	}
	
	public void Add(ManagedRating list)
	{
		List.Add(list);
	}
	
	public ManagedRating this[int index]
	{
		set { List[index] = value; }
		get { return List[index] ; }
	}
	
	public void Insert(int i, ManagedRating set)
	{
		List.Insert(i, set);
	}
	
	public int Count()
	{
		return List.Count;
	}
}
