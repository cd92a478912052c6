using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sprites that screens share: country flags by country code, trophies by Trophy.trophyID and
/// the pictures shown for club and player images that cannot be had. Loaded once, kept until Clear.
/// </summary>
public static class ImageController
{
	public static Dictionary<int, Sprite> trophyImgs = new Dictionary<int, Sprite>();
	static Dictionary<string, Sprite> countryFlags = new Dictionary<string, Sprite>();
	static Sprite missingClubImage;
	static Sprite missingPlayerImage;

	public static Sprite MissingClubImage
	{
		get
		{
			if (missingClubImage == null)
				missingClubImage = Resources.Load<Sprite>("Images/MissingClubImage");
			return missingClubImage;
		}
	}

	public static Sprite MissingPlayerImage
	{
		get
		{
			if (missingPlayerImage == null)
				missingPlayerImage = Resources.Load<Sprite>("Images/MissingPlayerImage");
			return missingPlayerImage;
		}
	}

	public static void LoadCountryFlags()
	{
		foreach (CountryData country in Game.instance.g_CountryData.Values)
			GetCountryFlag(country.Code);
	}

	// Codes outside the data file (the language flags) are loaded on first use as well.
	public static Sprite GetCountryFlag(string code)
	{
		Sprite flag;
		if (!countryFlags.TryGetValue(code, out flag))
		{
			flag = Resources.Load<Sprite>("Flags/" + code);
			countryFlags[code] = flag;
		}
		return flag;
	}

	public static void LoadTrophyImages()
	{
		foreach (Trophy trophy in Game.instance.g_trophies.Values)
			if (!trophyImgs.ContainsKey(trophy.trophyID))
				trophyImgs[trophy.trophyID] = Resources.Load<Sprite>("Trophies/trophy" + trophy.trophyID);
	}

	public static void Clear()
	{
		countryFlags.Clear();
		trophyImgs.Clear();
		missingClubImage = null;
		missingPlayerImage = null;
	}
}
