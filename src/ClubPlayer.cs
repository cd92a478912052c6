/*
 * Keeps each club's squad as a fixed array of up to 150 player IDs, with a parallel array of
 * matchday ratings, in the shared Game.instance.g_ClubPlayer dictionary keyed by club ID. Filled
 * slots form a prefix that ends at the first zero, and NumPlys counts that prefix, so adds and
 * removes keep players packed from index 0. Refresh rebuilds the whole dictionary from the
 * player-to-club map by calling AddPlayer for each player. RefreshRatings later recomputes stored
 * ratings for clubs in the chosen countries or in continental competitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
public class ClubPlayer
{
    public int NumPlys
    {
        get
        {
            // Counts slots up to the first zero, not every non-zero entry, so an ID after a gap is
            // not counted; {5, 9, 0, 7} gives 2.
            int num = 0;
            foreach (int player in players)
            {
                if (player != 0)
                {
                    num += 1;
                }
                else
                {
                    break;
                }
            }
            return num;
        }
    }
    /// <summary>
    /// Player IDs, with 0 marking an empty slot; matchdayratings[i] is written for the player
    /// stored at players[i] at that time.
    /// </summary>
    public int[] players = new int[150];
    public int[] matchdayratings = new int[150];

    public static List<int> GetPlayers(int clubid)
    {
        List<int> result = new List<int>();
        if (Game.instance.g_ClubPlayer.ContainsKey(clubid))
        {
            // Copies only the filled prefix, and an unknown club yields an empty list.
            result = new List<int>(Game.instance.g_ClubPlayer[clubid].players.Take(Game.instance.g_ClubPlayer[clubid].NumPlys));
        }
        return result;
    }

    public List<int> GetPlayersNonStatic()
    {
        List<int> result = new List<int>(players.Take(NumPlys));
        return result;
    }


    public static void AddPlayer(int clubid, int playerid, DateTime thedate = default(DateTime))
    {
        if (Game.instance.g_ClubPlayer.ContainsKey(clubid))
        {
            ClubPlayer cp = Game.instance.g_ClubPlayer[clubid];
            int i = 0;
            // Scans the filled prefix: an existing copy of playerid ends the call with no change;
            // otherwise i stops at the first zero, which is the slot the new ID takes.
            foreach (int p in cp.players)
            {
                if (p == playerid)
                {
                    return;
                }
                if (p == 0)
                    break;
                i++;
            }
            cp.players[i] = playerid;
            // A default date (DateTime.MinValue) skips rating, and so does a club outside the
            // chosen countries; the slot then keeps whatever rating value it already held.
            if (thedate != DateTime.MinValue && Game.instance.ChosenCountries.Contains(Club.GetAssociationID(clubid)))
            {
                cp.matchdayratings[i] = Player.GetMatchDayRating(playerid, thedate);
            }
            Helpers.NotFullyPorted();
            Association.ClubPlayerSort.Sort(cp);
        }
    }

    public void AddPlayerNonStatic(int clubid, int playerid, DateTime thedate)
    {
        int i = 0;
        foreach (int p in players)
        {
            if (p == playerid)
            {
                return;
            }
            if (p == 0)
                break;
            i++;
        }
        players[i] = playerid;
        // Unlike the static version, this rates the player whenever a date is given, with no
        // chosen-country check.
        if (thedate != DateTime.MinValue)
        {
            matchdayratings[i] = Player.GetMatchDayRating(playerid, thedate);
        }
        Helpers.NotFullyPorted();
        Association.ClubPlayerSort.Sort(this);
    }

    public static void RemovePlayer(int clubid, int playerid)
    {
        if (Game.instance.g_ClubPlayer.ContainsKey(clubid))
        {
            ClubPlayer cp = Game.instance.g_ClubPlayer[clubid];
            int numplayers = cp.NumPlys;
            for (int i = 0; i < numplayers; i++)
            {
                if (cp.players[i] == playerid)
                {
                    // The last filled entry moves into the freed slot and its old position is
                    // zeroed, so the prefix stays free of gaps and NumPlys drops by one. For
                    // example, removing 4 from {4, 7, 9} gives {9, 7, 0} before the sort.
                    if (i == numplayers - 1)
                    {
                        cp.players[i] = 0;
                        cp.matchdayratings[i] = 0;
                    }
                    else
                    {
                        cp.players[i] = cp.players[numplayers - 1];
                        cp.matchdayratings[i] = cp.matchdayratings[numplayers - 1];
                        cp.players[numplayers - 1] = 0;
                        cp.matchdayratings[numplayers - 1] = 0;
                    }
                    Association.ClubPlayerSort.Sort(cp);
                }
            }
        }
    }

    public static void Refresh()
    {
        // Replaces the dictionary outright. Each g_playerclub entry maps a player ID (key) to a
        // club ID (value), and club 0 is skipped. The club entry is created first because
        // AddPlayer does nothing for an unknown club.
        Game.instance.g_ClubPlayer = new Dictionary<int, ClubPlayer>();
        Dictionary<int, int> g_playerclub = Game.instance.g_playerclub;
        DateTime thedate = Game.instance.CurrentDate;
        foreach (KeyValuePair<int, int> current in g_playerclub)
        {
            int key = current.Key;
            int value = current.Value;
            if (value != 0)
            {
                if (!Game.instance.g_ClubPlayer.ContainsKey(value))
                {
                    Game.instance.g_ClubPlayer.Add(value, new ClubPlayer());
                }
                ClubPlayer.AddPlayer(value, key, thedate);
            }
        }
    }

    public static void RefreshRatings()
    {
        DateTime thedate = Game.instance.CurrentDate;
        // Nothing is recomputed while the current date is unset.
        if (thedate != DateTime.MinValue)
        {
            Dictionary<int, ClubPlayer> g_ClubPlayer = Game.instance.g_ClubPlayer;
            foreach (KeyValuePair<int, ClubPlayer> current in g_ClubPlayer)
            {
                bool inContCup = false;
                foreach (ContinentalComp c in Game.instance.g_continentalCompetitions.Values)
                {
                    if (c.clubs.Contains(current.Key))
                        inContCup = true;
                }
                // Also refresh clubs playing in a continental competition
                if (Game.instance.ChosenCountries.Contains(Club.GetAssociationID(current.Key)) || inContCup)
                {
                    ClubPlayer cp = current.Value;
                    for (int i = 0; i < cp.players.Length; i++)
                    {
                        if (cp.players[i] == 0)
                            break;
                        cp.matchdayratings[i] = Player.GetMatchDayRating(cp.players[i], thedate);
                    }
                }
            }
        }
    }
}
