/*
 * Wraps a List of ManagedAttributes that starts empty; its add, insert, indexer and count members
 * forward straight to that list.
 */
using System.Collections.Generic;

public class ManagedAttributesList
{
	public List<ManagedAttributes> List = new List<ManagedAttributes>();
	
	public ManagedAttributesList()
	{
	}
	
	public void Add(ManagedAttributes list)
	{
		List.Add(list);
	}
	
	public ManagedAttributes this[int index]
	{
		set { List[index] = value; }
		get { return List[index] ; }
	}
	
	public void Insert(int i, ManagedAttributes set)
	{
		List.Insert(i, set);
	}
	
	public int Count()
	{
		return List.Count;
	}
}
