/*
 * Part of the Game singleton, holding repair checks and small helpers. SeasonLogHealthCheck reruns
 * end-of-season processing for countries whose new season log is missing. The two Check methods
 * bring the user's club players back in line with the club-player map and with their retirement
 * flags. The special-offer helpers read an offer time kept in PlayerPrefs and treat it as valid
 * for one day, and cached club images are saved when the app quits.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.Purchasing;

public partial class Game : MonoBehaviour
{
    public enum PackState
    {
        WaitForNextPack,
        PackAvailable,
        Offline
    }

    /// <summary>
    /// Any exception from the ES2 save is caught and dropped, so a failing write does not interrupt
    /// quitting; the cache is then simply not stored.
    /// </summary>
    private void OnApplicationQuit()
    {
        try
        {



            ES2.Save(instance.cachedClubImages, "SM2018_club_image_cache");
        }
        catch { }
    }

    public void SeasonLogHealthCheck()
    {
        Season s = g_season;
        if (s.CountriesBetweenSeasons.Count > 0)
        {
            // A copy is walked: the list shrinks here and ProcessEndOfSeason appends to it.
            foreach (int countryid in new List<int>(s.CountriesBetweenSeasons))
            {
                // The last ID in the list returned for the current date is taken as the country's
                // new season, so the list must hold at least one entry.
                List<string> seasonForCountry = Association.GetAllSeasonIDsForDate(countryid, instance.CurrentDate);
                string newSeasonString = seasonForCountry[seasonForCountry.Count - 1];
                bool seasonLogExists = Season.SeasonLogExists(countryid, newSeasonString);
                // A missing log is reported through the error fields, and end-of-season processing
                // runs again for the country after it is taken off the between-seasons list.
                if (seasonLogExists == false)
                {
                    Game.instance.processEndOfSeasonErrorLogMessage = "Season log never got created for countryID " + countryid + " in Season::ProcessEndOfSeason()";
                    Game.instance.showErrorReportBugModal = true;
                    s.CountriesBetweenSeasons.Remove(countryid);
                    Season.ProcessEndOfSeason(countryid);
                }
            }
        }
    }


    /// <summary>
    /// For every listed club player that the club-player map assigns to another club, removes the
    /// player from that former club and points the map at the user's club. It also deletes the
    /// first transfer record whose first incoming player is this one and whose new club was the
    /// former club.
    /// </summary>
    public static void CheckManagedClubPlayers()
    {
        int clubid = GetCurrentUserClubID();
        List<int> clubPlayerID = Club.GetPlayers(clubid);

        foreach (int thePlayerID in clubPlayerID)
        {
            if (Game.instance.g_playerclub.ContainsKey(thePlayerID) == true && Game.instance.g_playerclub[thePlayerID] != clubid)
            {
                int formerClubID = Game.instance.g_playerclub[thePlayerID];
                ClubPlayer.RemovePlayer(formerClubID, thePlayerID);
                Game.instance.g_playerclub[thePlayerID] = clubid;
                Transfer foundTransfer = null;
                foreach (Transfer nextTransfer in Game.instance.g_transferhistory)
                {
                    if (nextTransfer.PlayersIn[0] == thePlayerID && nextTransfer.ClubIDNew == formerClubID)
                    {
                        foundTransfer = nextTransfer;
                        break;
                    }
                }
                if (foundTransfer != null)
                {
                    Game.instance.g_transferhistory.Remove(foundTransfer);
                }
            }
        }
    }

    /// <summary>
    /// Sets Status to 0 on each player in the user's club whose retired flag is set; other players
    /// are left unchanged.
    /// </summary>
    public static void CheckManagedRetiredPlayers()
    {
        int clubid = GetCurrentUserClubID();
        List<int> clubPlayerID = Club.GetPlayers(clubid);
        for (int i = 0; i < clubPlayerID.Count; i++)
        {
            int thePlayerID = clubPlayerID[i];
            bool hasRetired = PlayerData.GetRetired(thePlayerID);
            if (hasRetired == true)
            {
                Game.instance.g_PlayerData[thePlayerID].Status = 0;
            }
        }
    }

    public static string latestVersion = string.Empty;

    public static bool checkForAutoDownload = true;
    public static string loginResultString = String.Empty;
    static bool runAuthenticate = true;

    public static void LogConsole(string log)
    {
        print(log);
    }

    public static bool CanHaveSpecialOffer()
    {
        bool canHaveOffer = false;
        // The fixed placeholder text counts as no stored offer, and the offer is also withheld in
        // China builds and while showtutorial is 1. A stored time of 10:00 keeps it available
        // until 10:00 the next day, compared against UtcNow.
        if (PlayerPrefs.GetString("prefofferdate") != "0000-00-00 00:00:00" && instance.IsChinaBuild == false && PlayerPrefs.GetInt("showtutorial") != 1)
        {
            DateTime offerDate = DateTime.Parse(PlayerPrefs.GetString("prefofferdate"));
            if (offerDate.AddDays(1) > DateTime.UtcNow)
            {
                canHaveOffer = true;
            }
        }
        return canHaveOffer;
    }

    public static DateTime GetSpecialOfferDate()
    {
        DateTime specialOfferDate = DateTime.MinValue;
        DateTime offerDate = DateTime.MinValue;
        // Unlike CanHaveSpecialOffer, this ignores build and tutorial settings; with no stored
        // time, or once a day has passed, DateTime.MinValue is returned.
        if (PlayerPrefs.GetString("prefofferdate") != "0000-00-00 00:00:00")
        {
            offerDate = DateTime.Parse(PlayerPrefs.GetString("prefofferdate"));
        }
        if (offerDate.AddDays(1) > DateTime.UtcNow)
        {
            specialOfferDate = offerDate;
        }
        return specialOfferDate;
    }

    public static string CurrencySymbol = "£";


    #region Le stadium

    public class NextFixtureInfo
    {
        public int? leaguedataid;
        public DateTime date;
        public Fixture fixture;
    }

    static StadiumPiece NewStadiumPiece(int i)
    {
        return new StadiumPiece();
    }

    public enum DebugForceResults
    {
        OFF,
        WIN,
        LOSE
    }
    public struct PlayedGameInfo
    {
        public int homeScore;
        public int awayScore;
    }

    #endregion
}
