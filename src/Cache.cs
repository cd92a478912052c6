using UnityEngine;
using System.Collections.Generic;

/// <summary>Utility class to hold textures used by different views so we don't have to unload and reload them
/// every time we go to a different view.</summary>
public class Cache
{
    /// <summary>When the image was stored.</summary>
    public System.DateTime dateStored;

    /// <summary>The image stored</summary>
    public Sprite sprite;

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
    }

    /// <summary>Adds the a new image to the image cache.</summary>
    /// <param name="fileName">File name.</param>
    /// <param name="date">Date.</param>
    /// <param name="sprite">Sprite.</param>
    /// <param name="imageCache">Image cache.</param>
    public static void AddImageToCache(string fileName, System.DateTime date, Sprite sprite, Dictionary<string, Cache>imageCache)
  {
    Cache imageCacheData = new Cache();

    imageCacheData.dateStored = date;
    imageCacheData.sprite = sprite;
    // Dictionary.Add throws on a fileName already present; use UpdateImageCache for existing
    // entries.
    imageCache.Add(fileName, imageCacheData);
  }

  /// <param name="fileName">File name.</param>
  /// <param name="date">Date.</param>
  /// <param name="sprite">Sprite.</param>
  /// <param name="imageCache">Image cache.</param>
  public static void UpdateImageCache(string fileName, System.DateTime date, Sprite sprite, Dictionary<string, Cache>imageCache)
  {

    // The indexer throws KeyNotFoundException if fileName was never added. The stored entry is
    // changed in place, so anything holding it sees the new sprite and date.
    imageCache[fileName].dateStored = date;
    imageCache[fileName].sprite = sprite;
  }

}
