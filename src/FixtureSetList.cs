/*
 * Serializable wrapper around a List of FixtureSet that starts empty, whose add, insert, indexer
 * and count members forward straight to that list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class FixtureSetList
{
    public List<FixtureSet> List = new List<FixtureSet>();

    public FixtureSetList()
    {
    }

    public void Add(FixtureSet list)
    {
        List.Add(list);
    }

    public FixtureSet this[int index]
    {
        set { List[index] = value; }
        get { return List[index]; }
    }

    public void Insert(int i, FixtureSet set)
    {
        List.Insert(i, set);
    }

    public int Count()
    {
        return List.Count;
    }
}
