/*
 * Wraps a List of int that starts empty, and forwards add, insert, indexing, count, search and
 * removal directly to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class ListInt
{
    public List<int> List = new List<int>();

    public ListInt()
    {
    }

    public void Add(int list)
    {
        List.Add(list);
    }

    public int this[int index]
    {
        set { List[index] = value; }
        get { return List[index]; }
    }

    public void Insert(int i, int set)
    {
        List.Insert(i, set);
    }

    public int Count()
    {
        return List.Count;
    }

    public bool Contains(int value)
    {
        return List.Contains(value);
    }

    /// <summary>
    /// Returns the first matching index, or -1 when the value is absent.
    /// </summary>
    public int IndexOf(int value)
    {
        return List.IndexOf(value);
    }

    /// <summary>
    /// Later items each shift down by one index.
    /// </summary>
    public void RemoveAt(int index)
    {
        List.RemoveAt(index);
    }
}
