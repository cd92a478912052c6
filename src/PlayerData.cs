using System;
using UnityEngine;

/// <summary>
/// One player's record, held in Game.instance.g_PlayerData keyed by player ID. The static getters
/// below index that dictionary directly and throw for an unknown ID, except GetPosition and
/// GetPlayerRespawnDate, which check first.
/// </summary>
public class PlayerData
{
    public string Forename;
    public string Surname;
    public short CountryDataID; // ID of the CountryData file entry for this players nationality
    public string PhotoFileName;
    public int Position; //Position bitmask
    public int PreferredPosition; //Position bitmask
    public short Rating;
    public DateTime DateOfBirth;
    public short Foot;
    public short Height;
    public short Weight;
    public short OldRating; // saved from last season to work out if player has progressed (OldRating < Rating) or declined(OldRating > Rating)
    public short Potential;//max rating player can reach
    public short GeneratedPotential; // potential at creation of career - will not update 
    /// <summary>
    /// Checked against DateTime.MinValue, so never store MinValue here for a player who has
    /// transferred.
    /// </summary>
    public DateTime LastTransferDate; //This is set to DateTime.MinValue if the player has never had a permanent transfer event
    /// <summary>
    /// GetForename, GetSurname and IsRespawn treat any value other than DateTime.MinValue as
    /// respawned and read the name from Player.GetRespawnName instead.
    /// </summary>
    public DateTime RespawnDate; // stores the date the player will respawn as another player (bizarrely). This is used to stop players from transfer list just before they are respawned in the database to an "Retired" status
    public bool IsRespawned; // used for display purposes (the player just died)
    public short Description; //The description given by the scout. This field is 1 based indexed into several string values. 1 to 4 are CM specific and therefore in the Localisation file, 5+ is game specific and so is in the database
    public bool OnLoan; //This signifies a player is currently on loan at another club, used to determine if user club players are transfer listed via AI club loans.
    public int PlayerDataID; //RowID of the player in the PlayerData file
    public bool PendingTransferExists; //Not stored
    public bool SpecialChars;

    /// <summary>
    /// GetRetired and GetRespawned compare against 1 and 2, and GetStatusName against 3, so these
    /// codes must stay as listed.
    /// </summary>
    public short Status; // 0 = Active player / transfer 1 = player retired 2 = player has respawned /  3 = Academy Player
    public bool InDecline; // determines if the players ratings can occur or not and plays an important part in decline and dratop code.
    public bool SpecialCharsInt;

    //Attribute Rank for Scouting Report
    public short AttributesRankVotes;
    public string AttributesRank;
    public string AttributesRankInt;
    public short AttributesRankVotesInt;

    public Color positionColour;

    public PlayerData()
    {
        AttributesRankVotes = 0;
        AttributesRank = string.Empty;
        AttributesRankInt = string.Empty;
        AttributesRankVotesInt = 0;
        PendingTransferExists = false;
        InDecline = false;
    }

    /// <summary>
    /// Builds a player from one row of the player data file. Forename is a placeholder until
    /// LoadNamePack overwrites it.
    /// </summary>
    public PlayerData(string[] fields)
    {
        Forename = "Player";
        Surname = fields.Length > 16 ? fields[16] : "0";
        CountryDataID = Int16.Parse(fields[5]);
        PhotoFileName = fields[9];
        SpecialChars = fields.Length > 15 && fields[15] == "1";
        Position = Int32.Parse(fields[3]);
        PreferredPosition = Int32.Parse(fields[4]);
        Rating = Int16.Parse(fields[6]);
        DateOfBirth = DateTime.MinValue.FromEpochSeconds(Int32.Parse(fields[7]));
        Foot = Int16.Parse(fields[8]);
        // An empty Height, Weight, Potential or decline column becomes 0 or false instead of
        // failing to parse.
        Height = fields[10].Length > 0 ? Int16.Parse(fields[10]) : (short)0;
        Weight = fields[11].Length > 0 ? Int16.Parse(fields[11]) : (short)0;
        Potential = fields[12].Length > 0 ? Int16.Parse(fields[12]) : (short)0;
        // Only a negative number in column 13 marks the player as in decline; zero or positive
        // leaves InDecline false.
        InDecline = fields[13].Length > 0 ? Int16.Parse(fields[13]) < 0 : false;
        Description = fields.Length > 14 ? Int16.Parse(fields[14]) : (short)0;
        PlayerDataID = fields.Length > 16 ? Int32.Parse(fields[16]) : 0;
        CountryDataID = Int16.Parse(fields[5]);

        SpecialCharsInt = fields.Length > 15 && fields[15] == "1";
        PendingTransferExists = false;
        AttributesRankVotes = 0;
        AttributesRankVotesInt = 0;
        AttributesRank = string.Empty;
        AttributesRankInt = string.Empty;
        // Copied after Potential is parsed, so GeneratedPotential keeps the starting value while
        // Potential changes later.
        GeneratedPotential = Potential;
        // Must run after both position fields are parsed, because it reads them and may rewrite
        // PreferredPosition.
        positionColour = SetPositionColour();
    }

    /// <summary>
    /// Returns the display colour for the preferred position. A zero PreferredPosition is first
    /// replaced by Position, so this changes the record as well as reading it.
    /// </summary>
    public Color SetPositionColour()
    {
        if (PreferredPosition == 0)
            PreferredPosition = Position;

        // Checks run in order and the first match wins. The keeper bit beats every other bit.
        if ((PreferredPosition & 0x01) != 0) //is a goalkeeper
        {
            return Helpers.HexToColour("FF4500FF");
        }
        // Bits 0x10 to 0x40 are in both the defender and midfield masks. Because this check comes
        // first, they always give the defender colour.
        if ((PreferredPosition & (0x02 | 0x04 | 0x08 | 0x10 | 0x20 | 0x40)) != 0) //any defenders
        {
            return Helpers.HexToColour("EAFF00FF");
        }
        if ((PreferredPosition & (0x10 | 0x20 | 0x40 | 0x80 | 0x100 | 0x200 | 0x400 | 0x800 | 0x1000)) != 0) //any mids
        {
            return Helpers.HexToColour("6BFF00FF");
        }
        if ((PreferredPosition & (0x2000 | 0x4000 | 0x8000)) != 0) //any forwards
        {
            return Helpers.HexToColour("00D5FFFF");
        }
        // Reached when no known bit is set, for example when both position fields are 0.
        return Color.white;
    }


    //attributes_rank
    //headerfields:
    //0 AttributesRankID
    //1 Votes
    //2 Rank
    //3 Name

    public void SetAttributeData(string[] attributesRankFields)
    {
        AttributesRankVotes = Int16.Parse(attributesRankFields[1]);
        AttributesRank = (attributesRankFields[2] != null) ? attributesRankFields[2] : String.Empty;

        AttributesRankInt = (attributesRankFields[2] != null) ? attributesRankFields[2] : String.Empty;
        AttributesRankVotesInt = Int16.Parse(attributesRankFields[1]);
    }

    /// <summary>
    /// Overwrites the name, and possibly the photo, with a name pack row. Turkish 'ş' becomes 's'
    /// and the HTML apostrophe entity becomes a real apostrophe.
    /// </summary>
    public void LoadNamePack(string[] fields)
    {
        //forename
        //0 Player
        //1 forename
        //2 surname
        //3 special characters
        //4 useimage
        //5 imagefile

        Forename = fields[1].Replace('ş', 's').Replace("&#39;", "'");
        Surname = fields[2].Replace('ş', 's').Replace("&#39;", "'");
        SpecialChars = fields[3].Length > 0 && fields[3] == "1";

        // The photo changes only when the row has an image column. A useimage flag of "1" prefixes
        // the name pack image URL; anything else uses the file name as given.
        if (fields.Length > 5)
        {
            if (fields[4] == "1")
            {
                PhotoFileName = Game.instance.NamePackPlayerImageURL + fields[5];
            }
            else
            {
                PhotoFileName = fields[5];
            }
        }
    }

    public static bool PlayerExists(int playerID)
    {
        return Game.instance.g_PlayerData.ContainsKey(playerID);
    }

    public static Int16 GetRating(int PlayerID)
    {
        return Game.instance.g_PlayerData[PlayerID].Rating;
    }

    public static Int16 GetOldRating(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].OldRating;
    }

    public static string GetStatusName(int playerID)
    {
        short status = Game.instance.g_PlayerData[playerID].Status;

        if (status == 3)
            return Translation.GetText("youth-academy");
		else
			return Translation.GetText("free-agent");
    }

    /// <summary>
    /// For a respawned player, the name comes from the respawn name array: index 1 is the surname
    /// and index 0 the forename.
    /// </summary>
    public static string GetSurname(int playerID)
    {
        if (GetPlayerRespawnDate(playerID) != DateTime.MinValue)
        {
            string[] name = Player.GetRespawnName( playerID);
            return name[1];
        }
        return Game.instance.g_PlayerData[playerID].Surname;
    }

    public static string GetForename(int playerID)
    {
        if (GetPlayerRespawnDate(playerID) != DateTime.MinValue)
        {
            string[] name = Player.GetRespawnName(playerID);
            return name[0];
        }
        return Game.instance.g_PlayerData[playerID].Forename;
    }

    public static void SetPendingTransferExists(int playerId, bool val)
    {
        Game.instance.g_PlayerData[playerId].PendingTransferExists = val;
    }

    public static DateTime GetLastTransferDate(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].LastTransferDate;
    }

    public static string GetAttributesRank(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].AttributesRank;
    }

    public static Int16 GetAttributesRankVotes(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].AttributesRankVotes;
    }

    public static Int16 GetCountryDataID(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].CountryDataID;
    }

    public static int GetPosition(int playerID)
    {
        if (Game.instance.g_PlayerData.ContainsKey(playerID))
        {
            return Game.instance.g_PlayerData[playerID].Position;
        }
        return 0;
    }

    public static int GetPreferredPosition(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].PreferredPosition;
    }

    /// <summary>
    /// True only when Position is exactly 1. A keeper bit combined with any other position bit, or
    /// an unknown ID, gives false.
    /// </summary>
    public static bool IsGoalKeeper(int playerID)
    {
        return GetPosition(playerID) == 1;
    }

    public static DateTime GetDateOfBirth(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].DateOfBirth;
    }

    public static Int16 GetFoot(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].Foot;
    }

    public static Int16 GetHeight(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].Height;
    }

    public static Int16 GetWeight(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].Weight;
    }

    /// <summary>
    /// Any stored potential outside 60 to 99 is logged and replaced by 85. For example, 0 or 120
    /// both return 85, while 75 returns 75 unchanged.
    /// </summary>
    public static Int16 GetPotential(int playerID)
    {
        Int16 potential = Game.instance.g_PlayerData[playerID].Potential;

        if (potential < 60 || potential > 99)
        {
            Debug.LogError("Invalid Player Potential for Player: " + playerID + "(" + GetPlayerDataID(playerID) + ")");
            potential = 85;
        }

        return potential;
    }

    public static Int16 GetGeneratedPotential(int playerID)
    {
        Int16 potential = Game.instance.g_PlayerData[playerID].GeneratedPotential;

        if (potential < 60 || potential > 99)
        {
            Debug.LogError("Invalid Player Potential for Player: " + playerID + "(" + GetPlayerDataID(playerID) + ")");
            potential = 85;
        }

        return potential;
    }

    public static bool GetIndecline(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].InDecline;
    }

    public static Int16 GetDescription(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].Description;
    }

    public static int GetPlayerDataID(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].PlayerDataID;
    }

    /// <summary>
    /// Also false for an unknown ID, because GetPlayerRespawnDate returns MinValue when the player
    /// is missing.
    /// </summary>
    public static bool IsRespawn(int playerID)
    {
        return GetPlayerRespawnDate(playerID) != DateTime.MinValue;
    }

    public static DateTime GetPlayerRespawnDate(int playerID)
    {
        if (Game.instance.g_PlayerData.ContainsKey(playerID))
        {
            return Game.instance.g_PlayerData[playerID].RespawnDate;
        }
        return DateTime.MinValue;
    }

    public static bool HasRespawnedAnotherPlayer(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].IsRespawned;
    }

    public static bool GetRespawned(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].Status == 2;
    }

    public static bool GetRetired(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].Status == 1;
    }

    public static void SetOnLoan(int playerID, bool onLoan)
    {
        Game.instance.g_PlayerData[playerID].OnLoan = onLoan;
    }

    public static bool GetOnLoan(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].OnLoan;
    }

    public static void SetStatus(int playerID, Int16 status)
    {
        Game.instance.g_PlayerData[playerID].Status = status;
    }

    public static bool GetPendingTransferExists(int playerID)
    {
        return Game.instance.g_PlayerData[playerID].PendingTransferExists;
    }

    public static int GetClubsInterested(int playerID)
    {
        Helpers.NotImplemented();
        return 1;
    }

    public static void DeleteOldRetiredPlayers()
    {
    }
}
