/*
 * Holds one country's record, built from a parsed row of string fields, and offers static lookups
 * against the shared Game.instance.g_CountryData dictionary, keyed by integer country ID. The
 * field-array constructor fills an instance from fixed column positions. A row whose first column
 * is 1 becomes a placeholder entry named Friendly instead. Most static helpers read g_CountryData,
 * so they only return real data after that dictionary has been filled with instances built here.
 * Nationality, cup and country names go through Translation lookups, while the numeric getters
 * fall back to zero for unknown IDs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Data class by country.
/// </summary>
public class CountryData
{
	/// <summary>
	/// Code taken from column 20. The code-based lookups and the popular-country check compare
	/// against it, and it is "N/A" for the Friendly entry.
	/// </summary>
	public string Code;
    /// <summary>
    /// Raw name from column 1. GetName turns it into a "cn-" translation key rather than showing it
    /// directly.
    /// </summary>
    public string Name;
    /// <summary>
    /// English nationality text from column 3. GetNationality matches it exactly against its case
    /// labels to choose a translation key.
    /// </summary>
    public string Nationality;
    /// <summary>
    /// Integer continent ID from column 4. GetContinent also returns 0 for an unknown country, so 0
    /// does not prove the country exists.
    /// </summary>
    public int Continent;
    /// <summary>
    /// Economy band as an integer from column 5. GetEconomy returns 0 for an unknown ID, the same
    /// value the default constructor leaves.
    /// </summary>
    public int Economy;
    /// <summary>
    /// Latitude and longitude come from columns 6 and 7. The static getters return 0 for a missing
    /// ID, which reads the same as a real zero coordinate.
    /// </summary>
    public float Latitude;
    public float Longitude;

    /// <summary>
    /// True only when Code is in the fixed list built in the field constructor.
    /// </summary>
    public bool Popular;
    /// <summary>
    /// Flag ID from column 2. It is 0 when that column is blank or not a number.
    /// </summary>
    public int FlagID;
    /// <summary>
    /// Raw text of column 14, stored without parsing or checking.
    /// </summary>
    public string HomeColour1;

    /// <summary>
    /// Gives every string an empty value rather than null and every number zero, unlike the
    /// Friendly branch of the field constructor.
    /// </summary>
    public CountryData()
    {
        this.Code = string.Empty;
        this.Name = string.Empty;
        this.Nationality = string.Empty;
        this.Continent = 0;
        this.Economy = 0;
        this.Latitude = 0f;
        this.Longitude = 0f;
        this.HomeColour1 = string.Empty;

        this.Popular = false;
        this.FlagID = 0;
    }

    /// <summary>
    /// The first column must parse as an integer in every case, or int.Parse throws. For any other
    /// row the array needs at least 21 entries, because column 20 is the highest index read.
    /// </summary>
    public CountryData(string[] fields)
    {
        //Check for Friendly country first, as it's fields will be blank
        if (int.Parse(fields[0]) == 1) //CountryAvailable field
        {
            // Only Code, Name and Nationality are set for the Friendly row. Continent, Economy,
            // the coordinates, FlagID and Popular keep their zero or false defaults, and
            // HomeColour1 stays null.
            Code = "N/A";
            Name = "Friendly";
            Nationality = "Friendly";
        }
        else
        {
            // Column order is fixed. A row whose columns shift would fill these fields with the
            // wrong values without any error unless one of the numeric parses fails.
            this.Code = fields[20]; //ISO field
            this.Name = fields[1]; //Name field
            this.Nationality = fields[3]; //Nationality field
            // Continent and economy use int.Parse, so a blank or non-numeric cell throws and the
            // whole record is not built.
            this.Continent = int.Parse(fields[4]); //Continent field
            this.Economy = int.Parse(fields[5]); //Economy field
			// Invariant culture makes "51.5" parse as 51.5 on any device. Under a locale that uses
			// a decimal comma, the same text would otherwise be misread or rejected.
			this.Latitude = float.Parse(fields[6],CultureInfo.InvariantCulture); //Latitude field
			this.Longitude = float.Parse(fields[7],CultureInfo.InvariantCulture); //Longitude field
            this.HomeColour1 = fields[14]; //IconColour1 field

            // The list is rebuilt for every non-Friendly row. Membership is an exact,
            // case-sensitive string match, so "eng" would not count.
            List<string> PopularCountries = new List<string>()
            {
                "ENG",//England
                "ESP",//Spain
                "ITA",//Italy
                "GER",//Germany
                "FRA",//France
                "NED",//Netherlands
                "POR",//Portugal
                "RUS",//Russia
                "SCO",//Scotland
                "TUR",//Turkey
                "GRE",//Greece
                "BEL",//Belgium
                "SUI",//Switzerland
                "AUT",//Austria
                "UKR",//Ukraine
                "ROM",//Romania
                "CRO",//Croatia
                "POL",//Poland
                "CZE",//Czech Republic
                "SCG",//Serbia
                "DEN",//Denmark
                "SWE",//Sweden
                "NOR",//Norway
                "USA",//USA
                "MEX",//Mexico
                "BRA",//Brazil
                "ARG",//Argentina
                "COL",//Colombia
                "CHI",//Chile
                "URU",//Uruguay
                "JPN",//Japan
                "KOR",//Korea
                "CHN",//China
                "AUS",//Australia
                "EGY",//Egypt
            };

            // Tests column 20, the same value just stored in Code. A row with code "BRA" gets
            // Popular true, while "PER" gets false.
            if (PopularCountries.IndexOf(fields[20])!=-1)
            {
                this.Popular = true;
            }
            else
            {
                this.Popular = false;
            }

            // TryParse writes straight into the FlagID field. When it fails it leaves 0 there, the
            // same value the else branch sets.
            if (int.TryParse(fields[2], out FlagID)) //FlagID field
            {
                //Ok
            }
            else
            {
                this.FlagID = 0;
            }
        }
    }

    /// <summary>
    /// Turns a country ID into translated nationality text. Each case matches the stored English
    /// nationality and picks a "string-nat-" translation key. An ID missing from g_CountryData, or
    /// a nationality with no matching case, falls through to the UNKNOWN text built first.
    /// </summary>
    public static string GetNationality(int id)
    {
        // Fallback text is built before matching. For ID 7 with nationality "Atlantean" it becomes
        // "UNKNOWN 7 Atlantean"; for a missing ID 7 it becomes "UNKNOWN 7 " with a trailing space.
        string toReturn = "UNKNOWN "+id+" "+(Game.instance.g_CountryData.ContainsKey(id) ? Game.instance.g_CountryData[id].Nationality : string.Empty);
        if (Game.instance.g_CountryData.ContainsKey(id))
        {
            // Matching is exact in case, spacing and accents. A nationality stored with any other
            // spelling reaches the UNKNOWN result instead of a translation.
            switch (Game.instance.g_CountryData[id].Nationality)
            {
                // Early keys use the country name ("English" looks up string-nat-England), so key
                // and label differ for these entries.
                case "English":
                    return Translation.GetText("string-nat-England");
                case "Irish":
                    return Translation.GetText("string-nat-Ireland");
                case "Finnish":
                    return Translation.GetText("string-nat-Finland");
                case "Senegal":
                    return Translation.GetText("string-nat-Senegal");
                case "Spanish":
                    return Translation.GetText("string-nat-Spain");
                case "Italian":
                    return Translation.GetText("string-nat-Italy");
                case "German":
                    return Translation.GetText("string-nat-Germany");
                case "French":
                    return Translation.GetText("string-nat-France");
                case "Dutch":
                    return Translation.GetText("string-nat-Netherlands");
                case "Portuguese":
                    return Translation.GetText("string-nat-Portugal");
                case "Russian":
                    return Translation.GetText("string-nat-Russia");
                case "Scottish":
                    return Translation.GetText("string-nat-Scotland");
                case "Turkish":
                    return Translation.GetText("string-nat-Turkey");
                case "Greek":
                    return Translation.GetText("string-nat-Greece");
                case "Belgian":
                    return Translation.GetText("string-nat-Belgium");
                case "Swiss":
                    return Translation.GetText("string-nat-Switzerland");
                case "Austrian":
                    return Translation.GetText("string-nat-Austria");
                case "Ukrainian":
                    return Translation.GetText("string-nat-Ukraine");
                case "Romanian":
                    return Translation.GetText("string-nat-Romania");
                case "Croatian":
                    return Translation.GetText("string-nat-Croatia");
                case "Polish":
                    return Translation.GetText("string-nat-Poland");
                case "Czech":
                    return Translation.GetText("string-nat-Czech-Republic");
                case "Serbian":
                    return Translation.GetText("string-nat-Serbia");
                case "Danish":
                    return Translation.GetText("string-nat-Denmark");
                case "Swedish":
                    return Translation.GetText("string-nat-Sweden");
                case "Norwegian":
                    return Translation.GetText("string-nat-Norway");
                case "American":
                    return Translation.GetText("string-nat-United-States");
                case "Mexican":
                    return Translation.GetText("string-nat-Mexico");
                case "Brazilian":
                    return Translation.GetText("string-nat-Brazil");
                case "Argentinian":
                    return Translation.GetText("string-nat-Argentina");
                case "Colombian":
                    return Translation.GetText("string-nat-Colombia");
                case "Chilean":
                    return Translation.GetText("string-nat-Chile");
                case "Uruguayan":
                    return Translation.GetText("string-nat-Uruguay");
                case "Japanese":
                    return Translation.GetText("string-nat-Japan");
                case "Korean":
                    return Translation.GetText("string-nat-Korea-Republic");
                case "Chinese":
                    return Translation.GetText("string-nat-China");
                case "Australian":
                    return Translation.GetText("string-nat-Australia");
                case "Egyptian":
                    return Translation.GetText("string-nat-Egypt");
                // From here most keys reuse the label itself, e.g. "Qatari" looks up
                // string-nat-Qatar and "Ivorian" looks up string-nat-Ivorian.
                case "Qatari":
                    return Translation.GetText("string-nat-Qatar");
                case "Ivorian":
                    return Translation.GetText("string-nat-Ivorian");
                case "Ghanaian":
                    return Translation.GetText("string-nat-Ghanaian");
                // Keys may keep spaces as written, as in string-nat-Northern Irish, so they are
                // not always hyphenated like string-nat-Czech-Republic.
                case "Northern Irish":
                    return Translation.GetText("string-nat-Northern Irish");
                case "Welsh":
                    return Translation.GetText("string-nat-Welsh");
                case "Icelandic":
                    return Translation.GetText("string-nat-Icelandic");
                case "Central African":
                    return Translation.GetText("string-nat-Central African");
                case "Jamaican":
                    return Translation.GetText("string-nat-Jamaican");
                case "Guyanese":
                    return Translation.GetText("string-nat-Guyanese");
                case "Gibraltar":
                    return Translation.GetText("string-nat-Gibraltar");
                case "Algerian":
                    return Translation.GetText("string-nat-Algerian");
                case "Nigerian":
                    return Translation.GetText("string-nat-Nigerian");
                case "Kittian":
                    return Translation.GetText("string-nat-Kittian");
                case "Trinidadian":
                    return Translation.GetText("string-nat-Trinidadian");
                case "Canadian":
                    return Translation.GetText("string-nat-Canadian");
                case "Barbadians":
                    return Translation.GetText("string-nat-Barbadians");
                case "Antiguan":
                    return Translation.GetText("string-nat-Antiguan");
                case "New Zealander":
                    return Translation.GetText("string-nat-New Zealander");
                case "Martinique":
                    return Translation.GetText("string-nat-Martinique");
                case "Bulgarian":
                    return Translation.GetText("string-nat-Bulgarian");
                case "Macedonian":
                    return Translation.GetText("string-nat-Macedonian");
                case "Slovenian":
                    return Translation.GetText("string-nat-Slovenian");
                case "Eritrea":
                    return Translation.GetText("string-nat-Eritrea");
                case "Cameroonian":
                    return Translation.GetText("string-nat-Cameroonian");
                case "Armenian":
                    return Translation.GetText("string-nat-Armenian");
                case "Moroccan":
                    return Translation.GetText("string-nat-Moroccan");
                case "Surinamese":
                    return Translation.GetText("string-nat-Surinamese");
                case "Peruvian":
                    return Translation.GetText("string-nat-Peruvian");
                case "Guinea-Bissau":
                    return Translation.GetText("string-nat-Guinea-Bissau");
                case "Slovak":
                    return Translation.GetText("string-nat-Slovak");
                case "Hungarian":
                    return Translation.GetText("string-nat-Hungarian");
                case "Senegalese":
                    return Translation.GetText("string-nat-Senegalese");
                case "Togolese":
                    return Translation.GetText("string-nat-Togolese");
                case "Tunisian":
                    return Translation.GetText("string-nat-Tunisian");
                case "Bosnian":
                    return Translation.GetText("string-nat-Bosnian");
                case "Sierra Leonean":
                    return Translation.GetText("string-nat-Sierra Leonean");
                case "Estonian":
                    return Translation.GetText("string-nat-Estonian");
                case "Paraguayan":
                    return Translation.GetText("string-nat-Paraguayan");
                case "Curaçaoan":
                    return Translation.GetText("string-nat-Curaçaoan");
                case "Montenegran":
                    return Translation.GetText("string-nat-Montenegran");
                case "Cape Verdean":
                    return Translation.GetText("string-nat-Cape Verdean");
                case "Guadeloupe":
                    return Translation.GetText("string-nat-Guadeloupe");
                case "Angolan":
                    return Translation.GetText("string-nat-Angolan");
                case "Comoros":
                    return Translation.GetText("string-nat-Comoros");
                case "Georgian":
                    return Translation.GetText("string-nat-Georgian");
                case "Beninese":
                    return Translation.GetText("string-nat-Beninese");
                case "Belarusian":
                    return Translation.GetText("string-nat-Belarusian");
                case "Zambian":
                    return Translation.GetText("string-nat-Zambian");
                case "Malian":
                    return Translation.GetText("string-nat-Malian");
                case "Congolese":
                    return Translation.GetText("string-nat-Congolese");
                case "Lithuanian":
                    return Translation.GetText("string-nat-Lithuanian");
                case "Salvadoran":
                    return Translation.GetText("string-nat-Salvadoran");
                case "Puerto Rican":
                    return Translation.GetText("string-nat-Puerto Rican");
                case "Iranian":
                    return Translation.GetText("string-nat-Iranian");
                case "Venezuelan":
                    return Translation.GetText("string-nat-Venezuelan");
                case "Israeli":
                    return Translation.GetText("string-nat-Israeli");
                case "North Korean":
                    return Translation.GetText("string-nat-North Korean");
                case "Albanian":
                    return Translation.GetText("string-nat-Albanian");
                case "Rwandan":
                    return Translation.GetText("string-nat-Rwandan");
                case "Ecuadorian":
                    return Translation.GetText("string-nat-Ecuadorian");
                case "Costa Rican":
                    return Translation.GetText("string-nat-Costa Rican");
                case "Palestinian Territory":
                    return Translation.GetText("string-nat-Palestinian Territory");
                case "Kenyan":
                    return Translation.GetText("string-nat-Kenyan");
                case "Haitian":
                    return Translation.GetText("string-nat-Haitian");
                case "Azerbaijani":
                    return Translation.GetText("string-nat-Azerbaijani");
                case "Cypriot":
                    return Translation.GetText("string-nat-Cypriot");
                case "Guinean":
                    return Translation.GetText("string-nat-Guinean");
                case "Iraqi":
                    return Translation.GetText("string-nat-Iraqi");
                case "Dominican":
                    return Translation.GetText("string-nat-Dominican");
                case "Mauritian ":
                    return Translation.GetText("string-nat-Mauritian");
                case "Burkinabe":
                    return Translation.GetText("string-nat-Burkinabe");
                case "Moldovian":
                    return Translation.GetText("string-nat-Moldovian");
                case "Equatorial Guinean":
                    return Translation.GetText("string-nat-Equatorial Guinean");
                case "Panamanian":
                    return Translation.GetText("string-nat-Panamanian");
                case "Uzbekistani":
                    return Translation.GetText("string-nat-Uzbekistani");
                case "Latvian":
                    return Translation.GetText("string-nat-Latvian");
                case "Bolivian":
                    return Translation.GetText("string-nat-Bolivian");
                case "Montserratian":
                    return Translation.GetText("string-nat-Montserratian");
                case "South African":
                    return Translation.GetText("string-nat-South African");
                case "Liberian":
                    return Translation.GetText("string-nat-Liberian");
                case "Honduran":
                    return Translation.GetText("string-nat-Honduran");
                case "French Guiana":
                    return Translation.GetText("string-nat-French Guiana");
                case "Mauritania":
                    return Translation.GetText("string-nat-Mauritania");
                case "Jersey":
                    return Translation.GetText("string-nat-Jersey");
                case "Gambian":
                    return Translation.GetText("string-nat-Gambian");
                case "Ethiopean":
                    return Translation.GetText("string-nat-Ethiopean");
                case "Syrian":
                    return Translation.GetText("string-nat-Syrian");
                case "Philippines":
                    return Translation.GetText("string-nat-Philippines");
                case "Gabonese":
                    return Translation.GetText("string-nat-Gabonese");
                case "Nigerien":
                    return Translation.GetText("string-nat-Nigerien");
                case "Madagascan":
                    return Translation.GetText("string-nat-Madagascan");
                case "Luxembourger":
                    return Translation.GetText("string-nat-Luxembourger");
                case "Maltese":
                    return Translation.GetText("string-nat-Maltese");
                case "Afghanistan":
                    return Translation.GetText("string-nat-Afghanistan");
                case "Bermudan":
                    return Translation.GetText("string-nat-Bermudan");
                case "Libyan":
                    return Translation.GetText("string-nat-Libyan");
                case "Bahraini":
                    return Translation.GetText("string-nat-Bahraini");
                case "Sao Tome and Principe":
                    return Translation.GetText("string-nat-Sao Tome and Principe");
                case "Cuban":
                    return Translation.GetText("string-nat-Cuban");
                case "Turkmen":
                    return Translation.GetText("string-nat-Turkmen");
                case "Lebanese":
                    return Translation.GetText("string-nat-Lebanese");
                case "Zimbabwean":
                    return Translation.GetText("string-nat-Zimbabwean");
                case "Mayotte":
                    return Translation.GetText("string-nat-Mayotte");
                case "Mozambican":
                    return Translation.GetText("string-nat-Mozambican");
                case "Indian":
                    return Translation.GetText("string-nat-Indian");
                case "New Caledonia":
                    return Translation.GetText("string-nat-New Caledonia");
                case "Papua New Guinea":
                    return Translation.GetText("string-nat-Papua New Guinea");
                case "Liechtensteiner":
                    return Translation.GetText("string-nat-Liechtensteiner");
                case "Aruba":
                    return Translation.GetText("string-nat-Aruba");
                case "Fiji":
                    return Translation.GetText("string-nat-Fiji");
                case "Maldives":
                    return Translation.GetText("string-nat-Maldives");
                case "Faroese":
                    return Translation.GetText("string-nat-Faroese");
                case "Kazakhstani":
                    return Translation.GetText("string-nat-Kazakhstani");
                case "Kyrgyzstan":
                    return Translation.GetText("string-nat-Kyrgyzstan");
                case "Hong Konger":
                    return Translation.GetText("string-nat-Hong Konger");
                case "Réunion":
                    return Translation.GetText("string-nat-Réunion");
                case "Jordanian ":
                    return Translation.GetText("string-nat-Jordanian");
                case "Lao":
                    return Translation.GetText("string-nat-Lao");
                case "Grenadian":
                    return Translation.GetText("string-nat-Grenadian");
                case "Tanzania":
                    return Translation.GetText("string-nat-Tanzania");
                case "Vietnam":
                    return Translation.GetText("string-nat-Vietnam");
                case "Ugandan":
                    return Translation.GetText("string-nat-Ugandan");
                case "Thai":
                    return Translation.GetText("string-nat-Thai");
                case "Guatemalan":
                    return Translation.GetText("string-nat-Guatemalan");
                case "Nicaraguan":
                    return Translation.GetText("string-nat-Nicaraguan");
                case "Saint Lucia":
                    return Translation.GetText("string-nat-Saint Lucia");
                case "Samoa":
                    return Translation.GetText("string-nat-Samoa");
                case "Timor-Leste":
                    return Translation.GetText("string-nat-Timor-Leste");
                case "Saint Vincent and the Grenadines":
                    return Translation.GetText("string-nat-Saint Vincent and the Grenadines");
                case "Namibian":
                    return Translation.GetText("string-nat-Namibian");
                case "Chadian":
                    return Translation.GetText("string-nat-Chadian");
                case "Belize":
                    return Translation.GetText("string-nat-Belize");
                case "Saudi Arabian":
                    return Translation.GetText("string-nat-Saudi Arabian");
                case "Sammarinese":
                    return Translation.GetText("string-nat-Sammarinese");
                case "Burundian":
                    return Translation.GetText("string-nat-Burundian");
                case "Indonesian":
                    return Translation.GetText("string-nat-Indonesian");
            }
        }

        // Reached only when no case matched, so the result starts with UNKNOWN followed by the ID.
        return toReturn;
    }

    // Return a string for the cup name based on its ID etc
    public static string GetCupName(int id, string nationality)
    {
        // IDs 1, 2 and 3 get special names. Every other ID, including 0 and negatives, gets the
        // generic cup template. The nationality argument is inserted as given and is not
        // translated here.
        string cupName;

        if (id != 1 && id != 2 && id != 3)
        {
            // The key "Country Nationality" names the placeholder that TemplateReplace fills in
            // the translated string-comp-cup-name text. A fresh dictionary is built on each call.
            Dictionary<string, string> toTranslate = new Dictionary<string, string>();
            toTranslate.Add("Country Nationality", nationality);

            cupName = Translation.TemplateReplace(Translation.GetText("string-comp-cup-name"), toTranslate);
        }
        else if (id == 1)
        {
            // Same substitution as the generic branch, but applied to the
            // string-comp-leaguecup-name text.
            Dictionary<string, string> toTranslate = new Dictionary<string, string>();
            toTranslate.Add("Country Nationality", nationality);

            cupName = Translation.TemplateReplace(Translation.GetText("string-comp-leaguecup-name"), toTranslate);
        }
        else if (id == 2)
        {
            // ID 2 joins strings instead of using a template, so the nationality always comes
            // first: "Italian" gives "Italian " followed by the translated "shield" text.
            cupName = nationality + " " + Translation.GetText("shield");
        }
        else
        {
            // ID 3 returns a fixed English name. It is not translated and ignores nationality.
            cupName = "Super Cup";
        }
        return cupName;
    }

    // Return the latitude of the Country by ID
    public static float GetLatitude(int ID)
    {
        // A missing ID returns 0, the same as a country on the equator, so 0 alone does not show
        // that the ID exists.
        if (Game.instance.g_CountryData.ContainsKey(ID))
        {
            return Game.instance.g_CountryData[ID].Latitude;
        }
        return 0.0f;
    }

    // Return the longitude of the Country by ID
    public static float GetLongitude(int ID)
    {
        // Same fallback as GetLatitude: an unknown ID reads as longitude 0.
        if (Game.instance.g_CountryData.ContainsKey(ID))
        {
            return Game.instance.g_CountryData[ID].Longitude;
        }
        return 0.0f;
    }

    // Return the economy of the Country by ID (high, med or low as int)
    public static int GetEconomy(int ID)
    {
        // A missing ID gives 0, which cannot be told apart from a stored economy value of 0.
        if (Game.instance.g_CountryData.ContainsKey(ID))
        {
            return Game.instance.g_CountryData[ID].Economy;
        }
        return 0;
    }

    // Return the continent ID of the Country by ID
    public static int GetContinent(int ID)
    {
        // A missing ID gives 0, the same value the Friendly entry holds.
        if (Game.instance.g_CountryData.ContainsKey(ID))
        {
            return Game.instance.g_CountryData[ID].Continent;
        }
        return 0;
    }

    // Return the Name of the Country by ID
    public static string GetName(int ID)
    {
        // IDs 0 and 2 return "Unknown" without reading g_CountryData. Any other ID is indexed
        // directly, so it must already be a key there.
        if (ID != 2 && ID != 0) //2 is Unknown, 0 is ANY
        {  
            string name = Game.instance.g_CountryData[ID].Name;
            string newName = name;
            // A null Name is returned as null and skips the key-building step.
            if (newName != null)
            {
                // Builds the translation key from the name. The order matters: "&" becomes "and"
                // before spaces become hyphens, apostrophes are dropped, and parentheses become
                // square brackets. So "Congo (DR)" looks up "cn-Congo-[DR]".
                newName = newName.Replace("&", "and").Replace("'", string.Empty).Replace("(", "[").Replace(")", "]").Replace(" ", "-");
                // If no "cn-" entry exists, the hyphenated form is returned, not the stored Name.
                // For example "Trinidad & Tobago" comes back as "Trinidad-and-Tobago".
                if (Translation.translationDictionary.ContainsKey("cn-" + newName))
                {
                    newName = Translation.GetText("cn-" + newName);
                }
            }
            return newName;
        }
        else
        {
            return "Unknown";
        }
    }

    // Return the ID of the Country by its Code
    public static int GetCountryIDFromCode(string code)
    {
        // Return ID based on Code
        foreach (KeyValuePair<int, CountryData> item in Game.instance.g_CountryData)
        {
            // Linear scan over every entry in dictionary enumeration order. It returns the first
            // record whose Code is exactly equal, so "N/A" finds the Friendly entry.
            if (item.Value.Code == code)
            {
                return item.Key;
            }
        }
        // -1 means no record has this code, including when g_CountryData is empty.
        return -1; // Not found
    }

    /// <summary>
    /// Same scan as GetCountryIDFromCode, but returns the record itself. A code that is absent
    /// gives null, which callers must check before reading fields.
    /// </summary>
    public static CountryData getCountryDataFromCode(string code)
    {
        // Return data based on Code
        foreach (KeyValuePair<int, CountryData> item in Game.instance.g_CountryData)
        {
            if (item.Value.Code == code)
            {
                return item.Value;
            }
        }
        return null; // Not found
    }

    // Return the Code from a Country ID
    public static string GetCode(int ID)
    {
        // Unknown IDs give an empty string; the Friendly entry gives "N/A".
        if (Game.instance.g_CountryData.ContainsKey(ID)) 
        { 
            return Game.instance.g_CountryData[ID].Code; 
        }
        return string.Empty;
    }
}
