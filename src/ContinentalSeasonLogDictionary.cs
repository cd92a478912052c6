/*
 * Wraps a serializable string-to-int Dictionary that starts empty, and passes add, indexer, count,
 * key lookup and key listing straight through to it.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ContinentalSeasonLogDictionary
{
    public Dictionary<string, int> Dictionary = new Dictionary<string, int>();

    public ContinentalSeasonLogDictionary()
    {
    }

    /// <summary>
    /// Add throws on a key that is already present, while the indexer setter overwrites the value
    /// or inserts it, and the getter throws on a missing key.
    /// </summary>
    public void Add(string key, int value)
    {
        Dictionary.Add(key, value);
    }

    public int this[string key]
    {
        set { Dictionary[key] = value; }
        get { return Dictionary[key]; }
    }

    public int Count()
    {
        return Dictionary.Count;
    }

    public bool ContainsKey(string key)
    {
        return Dictionary.ContainsKey(key);
    }

    /// <summary>
    /// This is the dictionary's live key view, so it reflects later additions.
    /// </summary>
    public Dictionary<string, int>.KeyCollection Keys()
    {
        return Dictionary.Keys;
    }
}
