/*
 * Rebuilds player records for respawned players and makes up names for them. Each generator saves
 * the shared random seed, reseeds it from the player's values, draws what it needs and restores
 * the old seed before returning, so other users of Game.instance.Random keep their own sequence.
 * RespawnPlayer writes a new record built from the original player's data, while
 * RollThroughRespawns overwrites fields of an existing record; both set the birth date through
 * GetPlayerDOB.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Generator : MonoBehaviour
{
    /// <summary>
    /// Updates the record already at respawnindex, which must exist in g_PlayerData, and returns
    /// respawnindex whether or not the player checks passed.
    /// </summary>
    public static int RollThroughRespawns(int playerid, DateTime thedate, short age, short nationality, int respawnindex)
    {
        int oldR = Game.instance.Random.GetSeed(); //Just me trying to be respectable
        // Seed example: old seed 100, playerid 5, age 20 and nationality 3 give 128 * 1234 =
        // 157952, and 157952 % 32768 = 26880.
        Game.instance.Random.SetSeed((oldR + playerid + age + nationality) * 1234 % 32768);

        if (PlayerData.PlayerExists(playerid) && age > 0 && nationality > 0)
        {
            DateTime dob = Generator.GetPlayerDOB(thedate, age);
            short coun = nationality;
            short pot = PlayerData.GetPotential(playerid);
            // Starting rating from potential: 85 and up gives 75, 75 to 84 gives 70, 70 to 74
            // gives 65, anything lower gives 60; a potential of 78 starts at 70.
            short rat = 60;
            if (pot >= 85)
            {
                rat = 75;
            }
            else if (pot >= 75)
            {
                rat = 70;
            }
            else if (pot >= 70)
            {
                rat = 65;
            }
            Game.instance.g_PlayerData[respawnindex].CountryDataID = coun;
            Game.instance.g_PlayerData[respawnindex].Rating = rat;
            Game.instance.g_PlayerData[respawnindex].DateOfBirth = dob;
            Game.instance.g_PlayerData[respawnindex].SpecialChars = false;
            Game.instance.g_PlayerData[respawnindex].Potential = pot;
            Game.instance.g_PlayerData[respawnindex].InDecline = false;
            Game.instance.g_PlayerData[respawnindex].Status = 2;
        }
        Game.instance.Random.SetSeed(oldR); //Just me trying to be respectable again

        return respawnindex;
    }
    public static void VIPRespawn()
    {

    }
    /// <summary>
    /// Returns the new record's ID, or 0 when the player does not exist or age or nationality is
    /// not positive. Without respawnindex, the next free ID is used and the counter is advanced.
    /// </summary>
    public static int RespawnPlayer(int playerid, DateTime thedate, int age, int nationality, int respawnindex = -1)
    {
        int oldR = Game.instance.Random.GetSeed(); //Just me trying to be respectable
        Game.instance.Random.SetSeed((oldR + playerid + age + nationality) * 1234 % 32768);

        int newID = 0;
        if (PlayerData.PlayerExists(playerid) && age > 0 && nationality > 0)
        {
            DateTime dob = Generator.GetPlayerDOB(thedate, age);
            int coun = nationality;

            int pot = PlayerData.GetPotential(playerid);
            int rat = 60;
            if (pot >= 85)
            {
                rat = 75;
            }
            else if (pot >= 75)
            {
                rat = 70;
            }
            else if (pot >= 70)
            {
                rat = 65;
            }
            if (respawnindex != -1)
            {
                newID = respawnindex;
            }
            else
            {
                newID = Game.instance.g_PlayerData_NextPlayerID;
                Game.instance.g_PlayerData_NextPlayerID++;
            }
            // Name fields are left empty; positions, foot, height, weight, potential and
            // description are copied from the original player, while nationality, rating and birth
            // date take the new values.
            Game.instance.g_PlayerData[newID] = new PlayerData(new string[] { string.Empty, string.Empty, string.Empty, PlayerData.GetPosition(playerid).ToString(),
            PlayerData.GetPreferredPosition(playerid).ToString(), coun.ToString(), rat.ToString(), Extensions.GetEpochSeconds(dob).ToString(), PlayerData.GetFoot(playerid).ToString(),
            string.Empty, PlayerData.GetHeight(playerid).ToString(), PlayerData.GetWeight(playerid).ToString(), PlayerData.GetPotential(playerid).ToString(), string.Empty, PlayerData.GetDescription(playerid).ToString(), string.Empty, newID.ToString() });
            // Attribute data is copied only when the original has a non-empty rank string.
            if (PlayerData.GetAttributesRank(playerid) != null && PlayerData.GetAttributesRank(playerid) != string.Empty)
            {
                Game.instance.g_PlayerData[newID].SetAttributeData(new string[] { string.Empty, PlayerData.GetAttributesRankVotes(playerid).ToString(), PlayerData.GetAttributesRank(playerid).ToString() });
            }
            Game.instance.g_PlayerData[newID].GeneratedPotential = Player.GetPotential(playerid);
            Game.instance.g_PlayerData[newID].Status = 2;
            Game.instance.g_PlayerData[newID].RespawnDate = thedate;
            // The original keeps its own record and is only flagged as respawned.
            Game.instance.g_PlayerData[playerid].IsRespawned = true;
        }
        Game.instance.Random.SetSeed(oldR); //Just me trying to be respectable again

        return newID;
    }

    /// <summary>
    /// Subtracts age years from the given date, then subtracts a random day count: GetRand(365)
    /// when that earlier year is a leap year, GetRand(364) otherwise.
    /// </summary>
    public static DateTime GetPlayerDOB(DateTime playerdob, int age)
    {
        DateTime youngerDob = playerdob.AddYears(-age);
        DateTime newDOB;
        if (DateTime.IsLeapYear(youngerDob.Year) == true)
        {
            newDOB = youngerDob.AddDays(-Game.instance.Random.GetRand(365));
        }
        else
        {
            newDOB = youngerDob.AddDays(-Game.instance.Random.GetRand(364));
        }

        return newDOB;
    }

    /// <summary>
    /// Returns "Forename,Surname,0". The seed depends only on playerid and the birth date, not on
    /// the previous seed, which is restored at the end.
    /// </summary>
    public static string GetPlayerName(int playerid, DateTime dob, int countrydataid)
    {
        string name = string.Empty;
        int oldR = Game.instance.Random.GetSeed(); //Just me trying to be respectable
        Game.instance.Random.SetSeed((playerid + Extensions.GetEpochSeconds(dob)) * 1234 % 32768);

        Dictionary<int, PlayerData> thePlayer = Game.instance.g_PlayerData;

        int top = Game.instance.g_player_respawnprofile.firstRespawnPlayerId;

        // Starts at a random ID below firstRespawnPlayerId and steps up by one with wrap-around,
        // checking at most top IDs for an existing player of the same country with no special
        // characters and a forename; ID 0 is always skipped.
        int ranPlayer = Game.instance.Random.GetRand() % top;
        bool found = false;
        for (int i = 0; i < top; i++)
        {
            if (ranPlayer > 0 && PlayerData.PlayerExists(ranPlayer) && thePlayer[ranPlayer].CountryDataID == countrydataid &&
                thePlayer[ranPlayer].SpecialChars == false && thePlayer[ranPlayer].Forename != string.Empty)
            {
                name += "" + thePlayer[ranPlayer].Forename + ",";
                found = true;
                break;
            }
            ranPlayer = (ranPlayer + 1) % top;
        }
        if (found == false) //We couldn't find a forename, just set it to John
        {
            name += "John,";
        }
        // The surname search makes a second draw from the same seeded sequence and applies the
        // same rules.
        ranPlayer = Game.instance.Random.GetRand() % top;
        found = false;
        for (int i = 0; i < top; i++)
        {
            if (ranPlayer > 0 && PlayerData.PlayerExists(ranPlayer) && thePlayer[ranPlayer].CountryDataID == countrydataid &&
                thePlayer[ranPlayer].SpecialChars == false && thePlayer[ranPlayer].Surname != string.Empty)
            {
                name += "" + thePlayer[ranPlayer].Surname + ",";
                found = true;
                break;
            }
            ranPlayer = (ranPlayer + 1) % top;
        }
        if (found == false) //We couldn't find a surname, just set it to Smith
        {
            name += "Smith,";
        }
        name += "0";
        Game.instance.Random.SetSeed(oldR); //Just me trying to be respectable again
        return name;
    }
}
