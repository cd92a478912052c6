/*
 * Wraps a List of DateTime that starts empty, and forwards add, insert, indexing, count, search
 * and removal to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class ListDate
{
    public List<DateTime> List = new List<DateTime>();

    public ListDate()
    {

    }

    public void Add(DateTime item)
    {
        List.Add(item);
    }

    public DateTime this[int index]
    {
        set { List[index] = value; }
        get { return List[index]; }
    }

    public void Insert(int i, DateTime set)
    {
        List.Insert(i, set);
    }

    public int Count()
    {
        return List.Count;
    }

    public bool Contains(DateTime value)
    {
        return List.Contains(value);
    }

    /// <summary>
    /// Returns the index of the first equal date, or -1 when there is none.
    /// </summary>
    public int IndexOf(DateTime value)
    {
        return List.IndexOf(value);
    }

    public void RemoveAt(int index)
    {
        List.RemoveAt(index);
    }

    /// <summary>
    /// LINQ Last throws on an empty list instead of returning a default.
    /// </summary>
    public DateTime Last()
    {
        return List.Last();
    }
}
