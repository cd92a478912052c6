/*
 * Holds one stadium's size, owning country ID and display name, with static lookups into
 * Game.instance.g_StadiumData. A record is first built from row fields with a placeholder name,
 * and LoadNamePack later sets the name from a separate name row.
 */
using UnityEngine;
using System;

public class StadiumData
{
    public string Name;
    public int Size;
    public int CountryDataID;
    public int StadiumDataID;


	//Create this data with default values
    public StadiumData()
    {
        this.Name = "STADIUM NAME UNKNOWN";
        this.StadiumDataID = 0;
        this.Size = 0;
        this.CountryDataID = 0;
    }
    
	// Create this data from data fed from external files
	public StadiumData(string[] fields)
	{
        // Name stays a placeholder until LoadNamePack runs. Columns 7, 2 and 6 must parse as
        // integers, or int.Parse throws.
        this.Name = "STADIUM NAME UNKNOWN";
        this.StadiumDataID = int.Parse(fields[7]);
        this.Size = int.Parse(fields[2]);
        this.CountryDataID = int.Parse(fields[6]);
    }

    public void LoadNamePack(string[] fields)
    {
        // Column 0 of the name row is mapped through g_StadiumDataIDLookup, and the result is used
        // only to pick a China-build name. Whatever the branch, the name is written to this
        // instance.
        int stadiumDataID = Game.instance.g_StadiumDataIDLookup[int.Parse(fields[0])];
        if (Game.instance.IsChinaBuild && Translation.chineseBuildStadiumNames.ContainsKey(stadiumDataID))
        {
            this.Name = Translation.chineseBuildStadiumNames[stadiumDataID];
        }
        else
        {
            // Otherwise column 1 is used with 'ş' turned into 's' and the HTML apostrophe entity
            // "&#39;" turned into a real apostrophe.
            this.Name = fields[1].Replace('ş', 's').Replace("&#39;", "'");
        }
    }

    public static int GetCountryDataID(int ID)
    {
        if (Game.instance.g_StadiumData.ContainsKey(ID))
        {
            return Game.instance.g_StadiumData[ID].CountryDataID;
        }
        return 0;
    }
    
    public static string GetName(int ID)
    {
        if (Game.instance.g_StadiumData.ContainsKey(ID))
        {
            return Game.instance.g_StadiumData[ID].Name;
        }
        return "UNKNOWN STADIUM NAME";
    }
    
    public static int GetSize(int ID)
    {
        if (Game.instance.g_StadiumData.ContainsKey(ID))
        {
            if (Game.instance.ManagedClub == null)
            {
                return Game.instance.g_StadiumData[ID].Size;
            }
            // Added seats count only for the stadium of the current user's managed club. A
            // 20000-seat ground with 500 added seats reads 20500 there and 20000 in every other
            // case.
            if (ID == Club.GetStadiumDataID(Game.instance.ManagedClub[Game.instance.g_currUser].ClubID))
            {
                return Game.instance.g_StadiumData[ID].Size + Game.instance.g_AddedStadiumSeats;
            }
            return Game.instance.g_StadiumData[ID].Size;
        }
        return 0;
    }
}
