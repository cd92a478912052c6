/*
 * Wraps a List of string that starts empty, and forwards add, insert, indexing, count, search and
 * removal directly to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class ListString
{
    public List<string> List = new List<string>();

    public ListString()
    {
    }

    public void Add(string list)
    {
        List.Add(list);
    }

    public string this[int index]
    {
        set { List[index] = value; }
        get { return List[index]; }
    }

    public void Insert(int i, string set)
    {
        List.Insert(i, set);
    }

    public int Count()
    {
        return List.Count;
    }

    /// <summary>
    /// Contains and IndexOf use default string equality, which is ordinal and case-sensitive.
    /// </summary>
    public bool Contains(string value)
    {
        return List.Contains(value);
    }

    public int IndexOf(string value)
    {
        return List.IndexOf(value);
    }

    /// <summary>
    /// Items after the index each shift down by one.
    /// </summary>
    public void RemoveAt(int index)
    {
        List.RemoveAt(index);
    }

}
