/*
 * Wraps a List of SeasonLog that starts empty; the add, insert, indexer and count members pass
 * straight through to that list.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssociationSeasonLogList
{
    public List<SeasonLog> List = new List<SeasonLog>();

    public AssociationSeasonLogList()
    {
    }

    public void Add(SeasonLog list)
    {
        List.Add(list);
    }

    public SeasonLog this[int index]
    {
        set { List[index] = value; }
        get { return List[index] ; }
    }

    public void Insert(int i, SeasonLog set)
    {
        List.Insert(i, set);
    }

    public int Count()
    {
        return List.Count;
    }
}
