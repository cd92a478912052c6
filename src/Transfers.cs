/*
 * Runs a football game's transfer market: per-association transfer windows, transfer and loan
 * bids, deferred (pending) transfers, and the lists of players that clubs offer for sale or loan.
 * Process is the daily entry point. It calls processAll one or more times; each pass refreshes
 * window dates, completes due pending transfers, advances bid states, and then lets computer clubs
 * buy from sellers and arrange loans. Bids carry a numeric processed state, which the accept,
 * reject and contract-offer methods change while posting inbox messages for the managed club.
 * transferPlayer performs most moves and keeps history, profiles and minimum squad sizes in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.FootballDataModel;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mixes per-save instance data (the bid lists, the managed club's own sale and loan lists, pending
/// transfers) with static market state. Static methods reach instance data through GetInstance or
/// through the instance field directly. Those that use the field directly, such as
/// removePlayerFromLoanList and getUnprocessedBidCountForPlayer, need GetInstance to have run
/// first. In bids, clubidfrom is the bidding club and clubidto is the player's club at bid time, as
/// placeTransferBid sets them.
/// </summary>
public class Transfers
{
    /// <summary>
    /// Transfers waiting for a future date, keyed by the date they take effect.
    /// createPendingTransfer adds to the group for its date. processPendingTransfers runs groups
    /// once their date arrives. removePendingTransfer drops players and deletes groups that become
    /// empty.
    /// </summary>
    public Dictionary<DateTime, PendingTransferList> g_pendingTransfers;

    /// <summary>
    /// Latest date group that processPendingTransfers has run. Groups dated at or before it are
    /// skipped, so a group cannot run twice; MinValue lets every group qualify on a new save.
    /// </summary>
    public DateTime g_pendingTransfersProcessedUntil;

    /// <summary>
    /// Every transfer bid still kept, whatever its processed state. Settled bids stay until
    /// withdrawTransferBid, removeUnprocessedTransferBids, the post-completion cleanup in
    /// processTransferBids or the keeper guard in placeTransferBid removes them. Several methods
    /// address bids by index into this list, so removals shift those indexes.
    /// </summary>
    public List<TransferBid> transferBids;

    /// <summary>
    /// Loan bids in the same shape as transferBids. rejectLoanBid and withdrawLoanBid remove
    /// entries outright, so loops over this list must adjust their index after a rejection.
    /// </summary>
    public List<LoanBid> loanBids;

    /// <summary>
    /// Player ids the managed club has put up for sale. Computer clubs' sale lists live in
    /// Game.instance.g_clubdata_transferlist instead, and getPlayersForClub joins the two when the
    /// managed club is a seller.
    /// </summary>
    public List<int> transferList;

    /// <summary>
    /// Player ids the managed club offers for loan; computer clubs use
    /// TransferProfile.loanCandidates for the same role.
    /// </summary>
    public List<int> loanList;

    /// <summary>
    /// Bids placed on the managed club's players during the current Process call. Process resets it
    /// to zero, and placeTransferBid and placeLoanBid raise it. managedClubCanReceiveBid refuses
    /// once it reaches 1, so paths that check it stop after one incoming bid per day.
    /// </summary>
    private static short g_managedBidsThisTurn;

    /// <summary>
    /// Date of the last processAll run. MinValue marks an uninitialised market: processAll then
    /// only runs initialise and returns false for that day.
    /// </summary>
    private static DateTime g_lastDateTransfersProcessed;

    /// <summary>
    /// Associations whose country data is flagged Popular. Only these trade in processAll and only
    /// these appear in getAssocsOutsideTransferWindow. Null until initialise runs.
    /// </summary>
    private static List<short> g_internationalTransferAssociations;

    /// <summary>
    /// Master switch read by initialise; when false, no windows, partners or profiles are set up.
    /// </summary>
    private static bool g_transfersEnabled;

    /// <summary>
    /// Windows per association, as day and month pairs that repeat every year. The first entry, if
    /// present, comes from the top division's configured dates, and the last is derived from season
    /// start and end months. An overlapping first entry is dropped.
    /// </summary>
    public static Dictionary<short, List<TransferWindow>> g_transferWindows;

    /// <summary>
    /// End of the currently open window per association, at 23:59 of its end day. MinValue means
    /// the window is closed, which is exactly what outsideTransferWindow tests.
    /// </summary>
    private static Dictionary<short, DateTime> g_transferWindowEndDates;

    /// <summary>
    /// Start date of the next window per association, recomputed by updateTransferWindows each time
    /// a window opens or closes.
    /// </summary>
    private static Dictionary<short, DateTime> g_transferWindowNextStartDates;

    /// <summary>
    /// Start of the open window per association, MinValue while closed.
    /// getCurrentTransferWindowPosition needs it to measure how far through the window today is.
    /// </summary>
    private static Dictionary<short, DateTime> g_transferWindowCurrentStartDates;

    /// <summary>
    /// One-way partner lists: an association listed under another may be bought from by that other,
    /// but not the reverse unless it has its own entry.
    /// </summary>
    private static Dictionary<short, List<short>> g_internationalTransferAssociationPartners;

    /// <summary>
    /// Players with a deal under way: accepted bids, bids waiting in state 15, and bids waiting for
    /// the user's answer. getPlayersForClub will not offer them to other buyers, except free agents
    /// from club 0.
    /// </summary>
    private static List<int> g_transfersinprogress;

    /// <summary>
    /// Players who walked away from contract talks (refusal 7). Later bids and loan requests for
    /// them are turned down with reason 23. Only ResetTransferData clears the list.
    /// </summary>
    private static List<int> g_transferBlackList;

    /// <summary>
    /// Set while the managed association's window is open, so the first pass after it closes sends
    /// one closed notice. g_sendTransferWindowOpenMessage plays the mirror role for the opening
    /// notice.
    /// </summary>
    private static bool g_sendTransferWindowClosedMessage;

    private static bool g_sendTransferWindowOpenMessage;

    /// <summary>
    /// Players rated above 92 who are not at the managed club, picked by setupBigPlayers once per
    /// calendar year; processAll draws headline bids from this list.
    /// </summary>
    public static List<int> g_bigPlayersList;

    /// <summary>
    /// Calendar year the big-player list was built for; setupBigPlayers rebuilds only when the
    /// current year is later.
    /// </summary>
    public static int g_bigPlayersYear;

    /// <summary>
    /// Headline bids placed this year; reset together with the big-player list.
    /// </summary>
    public static int g_bigTransfersMadeThisYear;

    /// <summary>
    /// Epoch seconds of the last headline bid, 0 for none. processAll waits 172800 seconds (two
    /// days) between headline bids.
    /// </summary>
    public static int g_bigTransferDate;

    /// <summary>
    /// Clubs that placed a headline bid, or signed a player rated above 92, this year. processAll
    /// skips clubs already listed here and stops headline bids once 20 are listed.
    /// </summary>
    public static List<short> g_bigTransferClubs;

    /// <summary>
    /// Scratch buckets, one list per rating band 0 to 5, that getPlayersForClub fills with
    /// candidate keepers; the three dictionaries below do the same for the other lines. They are
    /// cleared at the start of each getPlayersForClub call, so its results must be used or copied
    /// before the next call.
    /// </summary>
    private static Dictionary<short, List<int>> potentialKeepers;

    private static Dictionary<short, List<int>> potentialMidfielders;

    private static Dictionary<short, List<int>> potentialDefenders;

    private static Dictionary<short, List<int>> potentialForwards;

    /// <summary>
    /// Cutoffs recomputed at the start of each processAll. 3628800 seconds is 42 days, used by
    /// clubWillSellPlayers; threeWeeksAgo (1814400 seconds, 21 days) is used by clubWillBuyPlayers.
    /// </summary>
    private static DateTime sixWeeksAgo;

    private static DateTime threeWeeksAgo;

    /// <summary>
    /// Scratch copy of a club's squad, written by populateClubTransferList.
    /// </summary>
    private static int[] clubPlayerArray;

    /// <summary>
    /// Working copy of a club's squad in populateClubTransferList; listed players are spliced out,
    /// so each player is listed at most once per rebuild.
    /// </summary>
    private static List<int> clubPlayerList;

    /// <summary>
    /// Clubs whose sale lists and top-player profiles must be rebuilt after processPendingTransfers
    /// has moved players with refreshing turned off.
    /// </summary>
    private static List<short> clubsToRefresh;

    /// <summary>
    /// Lazily created singleton holding the per-save lists; ResetTransferData sets it back to null.
    /// </summary>
    public static Transfers instance;

    /// <summary>
    /// Starts a save with no bids, lists or pending transfers. g_pendingTransfersProcessedUntil at
    /// MinValue lets the first pending date run.
    /// </summary>
    public Transfers()
    {
        g_pendingTransfers = new Dictionary<DateTime, PendingTransferList>();
        g_pendingTransfersProcessedUntil = DateTime.MinValue;
        transferBids = new List<TransferBid>();
        loanBids = new List<LoanBid>();
        transferList = new List<int>();
        loanList = new List<int>();
    }

    /// <summary>
    /// Initial static state for the first game of a session; ResetTransferData repeats most of it
    /// for later games. The four candidate dictionaries get one list per rating band, 0 to 5,
    /// matching getPlayerRatingBanding.
    /// </summary>
    static Transfers()
    {
        g_managedBidsThisTurn = 0;
        g_lastDateTransfersProcessed = DateTime.MinValue;
        g_transfersEnabled = true;
        g_transferWindowEndDates = new Dictionary<short, DateTime>();
        g_transferWindowNextStartDates = new Dictionary<short, DateTime>();
        g_transferWindowCurrentStartDates = new Dictionary<short, DateTime>();
        g_internationalTransferAssociationPartners = new Dictionary<short, List<short>>();
        g_transfersinprogress = new List<int>();
        g_transferBlackList = new List<int>();
        g_sendTransferWindowClosedMessage = false;
        g_sendTransferWindowOpenMessage = false;
        g_bigPlayersList = new List<int>();
        g_bigPlayersYear = 0;
        g_bigTransfersMadeThisYear = 0;
        g_bigTransferDate = 0;
        g_bigTransferClubs = new List<short>();
        potentialKeepers = new Dictionary<short, List<int>>
        {
            { 0, new List<int>() },
            { 1, new List<int>() },
            { 2, new List<int>() },
            { 3, new List<int>() },
            { 4, new List<int>() },
            { 5, new List<int>() }
        };
        potentialMidfielders = new Dictionary<short, List<int>>
        {
            { 0, new List<int>() },
            { 1, new List<int>() },
            { 2, new List<int>() },
            { 3, new List<int>() },
            { 4, new List<int>() },
            { 5, new List<int>() }
        };
        potentialDefenders = new Dictionary<short, List<int>>
        {
            { 0, new List<int>() },
            { 1, new List<int>() },
            { 2, new List<int>() },
            { 3, new List<int>() },
            { 4, new List<int>() },
            { 5, new List<int>() }
        };
        potentialForwards = new Dictionary<short, List<int>>
        {
            { 0, new List<int>() },
            { 1, new List<int>() },
            { 2, new List<int>() },
            { 3, new List<int>() },
            { 4, new List<int>() },
            { 5, new List<int>() }
        };
        clubsToRefresh = new List<short>();
    }

    /// <summary>
    /// Creates the instance on first use, including after ResetTransferData has set it to null, so
    /// callers of this method never receive null.
    /// </summary>
    public static Transfers GetInstance()
    {
        if (instance == null)
        {
            instance = new Transfers();
        }
        return instance;
    }

    /// <summary>
    /// True when clubID has any bid for the player in the list, whatever its processed state, so
    /// settled or rejected bids still count.
    /// </summary>
    public static bool HasMadeTransferBid(int clubID, int playerID)
    {
        List<TransferBid> bids = GetInstance().transferBids;
        bool result = false;
        for (int i = 0; i < bids.Count; i++)
        {
            if (bids[i].playerid == playerID && bids[i].clubidfrom == clubID)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Unlike HasMadeTransferBid, only loan bids still in state 0 count.
    /// </summary>
    public static bool HasMadeLoanBid(int clubID, int playerID)
    {
        List<LoanBid> bids = GetInstance().loanBids;
        bool result = false;
        for (int i = 0; i < bids.Count; i++)
        {
            if (bids[i].playerid == playerID && bids[i].clubidfrom == clubID && bids[i].processed == 0)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// First matching bid in list order, in any state, or null.
    /// </summary>
    public static TransferBid GetTransferBid(int clubID, int playerID)
    {
        TransferBid result = null;
        List<TransferBid> bids = GetInstance().transferBids;
        for (int i = 0; i < bids.Count; i++)
        {
            if (bids[i].playerid == playerID && bids[i].clubidfrom == clubID)
            {
                result = bids[i];
                break;
            }
        }
        return result;
    }

    public static LoanBid GetLoanBid(int clubID, int playerID)
    {
        LoanBid result = null;
        List<LoanBid> bids = GetInstance().loanBids;
        for (int i = 0; i < bids.Count; i++)
        {
            if (bids[i].playerid == playerID && bids[i].clubidfrom == clubID)
            {
                result = bids[i];
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Adds only a player who is not already listed and whose status transfer date is at least 365
    /// days back. Example: a player signed 200 days ago is refused and false is returned.
    /// </summary>
    public static bool AddToTransferList(int playerID)
    {
        bool result = false;
        if (!GetInstance().transferList.Contains(playerID) && !(Game.instance.CurrentDate - Player.GetStatus(playerID).transferDate < TimeSpan.FromDays(365.0)))
        {
            GetInstance().transferList.Add(playerID);
            result = true;
        }
        return result;
    }

    public static bool RemoveFromTransferList(int playerID)
    {
        GetInstance().transferList.Remove(playerID);
        return true;
    }

    /// <summary>
    /// The managed club's own list always counts. For a player at another club, that club's
    /// computer-built sale list is also checked. Club id 0, or a club with no list, falls back to
    /// the managed list alone.
    /// </summary>
    public static bool IsOnTransferList(int playerID)
    {
        bool isListed = GetInstance().transferList.Contains(playerID);
        int clubId = Player.GetClubID(playerID);
        if (clubId != 0 && Game.instance.g_clubdata_transferlist != null && Game.instance.g_clubdata_transferlist.ContainsKey(clubId) && clubId != Game.GetCurrentUserClubID())
        {
            isListed = isListed || Game.instance.g_clubdata_transferlist[clubId].Contains(playerID);
        }
        return isListed;
    }

    /// <summary>
    /// Appends without a duplicate check, so the same id can appear twice.
    /// </summary>
    public static bool AddToLoanList(int playerID)
    {
        GetInstance().loanList.Add(playerID);
        return true;
    }

    public static bool RemoveFromLoanList(int playerID)
    {
        GetInstance().loanList.Remove(playerID);
        return true;
    }

    /// <summary>
    /// For clubs other than the managed one, the club's TransferProfile.loanCandidates also counts
    /// as a loan listing.
    /// </summary>
    public static bool IsOnLoanList(int playerID)
    {
        bool isListed = GetInstance().loanList.Contains(playerID);
        int clubId = Player.GetClubID(playerID);
        Dictionary<int, TransferProfile> g_clubdata_transferprofile = Game.instance.g_clubdata_transferprofile;
        if (g_clubdata_transferprofile.ContainsKey(clubId) && clubId != Game.GetCurrentUserClubID())
        {
            TransferProfile transferProfile = g_clubdata_transferprofile[clubId];
            isListed = isListed || transferProfile.loanCandidates.Contains(playerID);
        }
        return isListed;
    }

    public static void RemovePendingTransfersForClub(int clubID, bool includeLoanReturns)
    {
        Helpers.NotImplemented();
    }

    /// <summary>
    /// Returns static state to a fresh-game baseline and drops the instance. Partner associations,
    /// windows and the popular list are rebuilt only when initialise runs again. processAll
    /// triggers that, because g_lastDateTransfersProcessed is back to MinValue.
    /// </summary>
    public static void ResetTransferData()
    {
        g_lastDateTransfersProcessed = DateTime.MinValue;
        g_transferWindowEndDates = new Dictionary<short, DateTime>();
        g_transferWindowNextStartDates = new Dictionary<short, DateTime>();
        g_managedBidsThisTurn = 0;
        g_internationalTransferAssociations = null;
        g_transferWindows = null;
        g_transferWindowCurrentStartDates = new Dictionary<short, DateTime>();
        g_internationalTransferAssociationPartners = new Dictionary<short, List<short>>();
        g_transfersinprogress = new List<int>();
        g_transferBlackList = new List<int>();
        g_sendTransferWindowClosedMessage = false;
        g_sendTransferWindowOpenMessage = false;
        // Dropping the instance discards bids, lists and pending transfers; the next GetInstance
        // builds empty ones.
        instance = null;
    }

    /// <summary>
    /// Tells the user the state of the managed association's window. When closed, message 225
    /// carries false and the next start date; when open, it carries true and the current end date.
    /// Associations without windows get no message.
    /// </summary>
    public static void SendTransferWindowInfoMessages(int managedClubCountry)
    {
        if (transferWindowsExist((short)managedClubCountry))
        {
            if (outsideTransferWindow((short)managedClubCountry))
            {
                Messages.Add(225, false, getNextTransferWindowDate((short)managedClubCountry), managedClubCountry);
            }
            else
            {
                Messages.Add(225, true, getCurrentTransferWindowEndDate((short)managedClubCountry), managedClubCountry);
            }
        }
    }

    /// <summary>
    /// Returns this year's start of the first window when a popular association still has two
    /// windows after overlap removal; otherwise MinValue.
    /// </summary>
    public static DateTime GetMidSeasonTransferWindowDate(DateTime currentDate, short assocId)
    {
        if (Game.instance.g_CountryData.ContainsKey(assocId) && Game.instance.g_CountryData[assocId].Popular && g_transferWindows.ContainsKey(assocId) && g_transferWindows[assocId].Count > 1)
        {
            const int firstWindowIndex = 0;
            return new DateTime(currentDate.Year, g_transferWindows[assocId][firstWindowIndex].startMonth, g_transferWindows[assocId][firstWindowIndex].startDay);
        }
        return DateTime.MinValue;
    }

    /// <summary>
    /// Sets up market state at the given date. SetupAssociationTransferWindows and
    /// SetupPartnerAssociations fill dictionaries with Add, so this must run only once per session
    /// or per ResetTransferData; a second call throws on duplicate keys.
    /// </summary>
    public static void initialise(DateTime currentDate, int managedClubCountry, bool isLoadGame)
    {
        // Recorded first, so processAll sees the market as initialised even when transfers are
        // disabled.
        g_lastDateTransfersProcessed = currentDate;
        if (g_transfersEnabled)
        {
            g_internationalTransferAssociations = new List<short>();
            // Ids are probed densely from 0 up to the country count, so a country whose id is at
            // or above that count is never treated as popular.
            for (short assocId = 0; assocId < Game.instance.g_CountryData.Count; assocId = (short)(assocId + 1))
            {
                if (Game.instance.g_CountryData.ContainsKey(assocId) && Game.instance.g_CountryData[assocId].Popular)
                {
                    g_internationalTransferAssociations.Add(assocId);
                }
            }
            SetupAssociationTransferWindows();
            SetupPartnerAssociations();
            // A new game derives profiles, with original ratings as the baseline, plus sale lists
            // and big players; a loaded game keeps the saved ones.
            if (!isLoadGame)
            {
                updateTransferProfile(true);
                updateAllClubTransferList();
                setupBigPlayers();
            }
        }
    }

    /// <summary>
    /// Builds g_transferWindows and the first end, next-start and current-start dates for each
    /// popular association. Windows are stored as day and month only, so the same windows repeat
    /// each year.
    /// </summary>
    private static void SetupAssociationTransferWindows()
    {
        // Rebuilt from scratch, but the date dictionaries below are filled with Add and must not
        // already hold these associations.
        g_transferWindows = new Dictionary<short, List<TransferWindow>>();
        for (short assocId = 0; assocId < Game.instance.g_CountryData.Count; assocId = (short)(assocId + 1))
        {
            if (Game.instance.g_CountryData.ContainsKey(assocId) && Game.instance.g_CountryData[assocId].Popular)
            {
                LeagueData topDivision = Association.GetTopDivision(assocId);
                g_transferWindows.Add(assocId, new List<TransferWindow>());
                // A value of -1 in any of the four top-division fields means no configured window,
                // so none is added from it.
                if (topDivision != null && topDivision.BeginTransferDay != -1 && topDivision.BeginTransferMonth != -1 && topDivision.EndTransferDay != -1 && topDivision.EndTransferMonth != -1)
                {
                    TransferWindow item = new TransferWindow(topDivision.BeginTransferDay, topDivision.BeginTransferMonth, topDivision.EndTransferDay, topDivision.EndTransferMonth);
                    g_transferWindows[assocId].Add(item);
                }
                // The second window spans the close season across all of the association's
                // leagues. It runs from the last day of the month before the latest season-end
                // month to the last day of the month after the latest season-start month.
                List<int> leagueIDsForAssoc = Game.instance.getLeagueIDsForAssoc(assocId);
                short latestSeasonStartMonth = -1;
                short latestSeasonEndMonth = -1;
                // Associations without leagues get no derived window and no end or next-start
                // dates, so outsideTransferWindow treats them as closed.
                if (leagueIDsForAssoc.Count > 0)
                {
                    for (int i = 0; i < leagueIDsForAssoc.Count; i++)
                    {
                        int index = leagueIDsForAssoc[i];
                        latestSeasonStartMonth = Math.Max(latestSeasonStartMonth, Game.instance.g_LeagueData[index].SeasonOneStart);
                        latestSeasonEndMonth = Math.Max(latestSeasonEndMonth, Game.instance.g_LeagueData[index].SeasonOneEnd);
                    }
                    short windowYear = (short)Game.instance.CurrentDate.Year;
                    // A season ending in January pushes the window start into December of the
                    // previous year: the end month becomes 13, so that month minus one is 12, and
                    // the year is reduced by one. Example: season end 5 and start 8 give a window
                    // from 30 April to 30 September.
                    if (latestSeasonEndMonth == 1)
                    {
                        windowYear--;
                        latestSeasonEndMonth = 13;
                    }
                    short day = (short)DateTime.DaysInMonth(windowYear, latestSeasonEndMonth - 1);
                    short day2 = (short)DateTime.DaysInMonth(Game.instance.CurrentDate.Year, latestSeasonStartMonth + 1);
                    g_transferWindows[assocId].Add(new TransferWindow(day, (short)(latestSeasonEndMonth - 1), day2, (short)(latestSeasonStartMonth + 1)));
                    // Both dates are computed against the current date;
                    // calculateCurrentTransferWindowEndDate returns MinValue when today is outside
                    // every window.
                    g_transferWindowEndDates.Add(assocId, calculateCurrentTransferWindowEndDate(assocId));
                    g_transferWindowNextStartDates.Add(assocId, calculateNextTransferWindowDate(assocId));
                }
                // When a window is already open at setup, its start is taken as 604800 seconds (7
                // days) before the game start date. The window position therefore starts slightly
                // above zero instead of being unknown.
                if (g_transferWindowEndDates.ContainsKey(assocId) && g_transferWindowEndDates[assocId] != DateTime.MinValue)
                {
                    g_transferWindowCurrentStartDates.Add(assocId, Game.instance.StartDate.AddSeconds(-604800.0));
                }
                else
                {
                    g_transferWindowCurrentStartDates.Add(assocId, DateTime.MinValue);
                }
            }
            // Only associations with two windows reach the overlap check below.
            if (!g_transferWindows.ContainsKey(assocId) || g_transferWindows[assocId].Count <= 1)
            {
                continue;
            }
            TransferWindow transferWindow = g_transferWindows[assocId][0];
            TransferWindow transferWindow2 = g_transferWindows[assocId][1];
            // The first window is dropped when its start or end month falls inside the second
            // window's month range. Example: 1 July to 31 August against 30 April to 30 September
            // overlaps (7 lies between 4 and 9) and is removed; a January window is kept.
            if (transferWindow.startMonth >= transferWindow2.startMonth && transferWindow.startMonth <= transferWindow2.endMonth || transferWindow.endMonth >= transferWindow2.startMonth && transferWindow.endMonth <= transferWindow2.endMonth)
            {
                g_transferWindows[assocId].RemoveAt(0);
                Debug.Log("Removing Mid-Season Transfer Window for " + CountryData.GetName(assocId));
            }
        }
    }

    /// <summary>
    /// Daily entry point. Returns true when the managed club's inbox count changed, so the caller
    /// can show new mail. Because only counts are compared, a day that deletes as many messages as
    /// it adds returns false.
    /// </summary>
    public static bool Process()
    {
        // Inbox size before the passes, compared at the end.
        var count = Game.instance.ManagedClub[0].messages.Count;
        g_managedBidsThisTurn = 0;
        // Checked before processAll, because its updateTransferWindows moves the next start date
        // on. On opening day the stored next start still equals today.
        bool isFirstDayOfTransferWindow = Transfers.isFirstDayOfTransferWindow((short)Game.instance.ManagedClub[0].AssociationID, Game.instance.CurrentDate);
        if (isFirstDayOfTransferWindow)
        {
            Transfers.updateAllClubTransferList();
            Transfers.setupBigPlayers();
        }
        bool isLastDay = Transfers.isLastDayOfTransferWindow((short)Game.instance.ManagedClub[0].AssociationID, Game.instance.CurrentDate);
        // Phase 1 runs every day. On the last day of the managed association's window, further
        // passes follow. Phases 2 and 3 skip the computer buying block but rerun pending transfers
        // and the bid state machines. A bid accepted between computer clubs in one pass (state 3)
        // therefore becomes 4 in the next and completes in the one after, before the window shuts.
        Transfers.processAll(isLastDay, 1);
        if (isLastDay)
        {
            Transfers.processAll(isLastDay, 2);
        }
        if (isLastDay)
        {
            Transfers.processAll(isLastDay, 3);
            Transfers.processAll(isLastDay, 3);
            Transfers.processAll(isLastDay, 3);
        }
        return count != Game.instance.ManagedClub[0].messages.Count;
    }

    /// <summary>
    /// One market pass for the current date. The order matters: windows are refreshed first, then
    /// due pending transfers run, then bids and contracts advance, and only then do computer clubs
    /// buy and borrow, so every check sees players at their current clubs. lastDayPhase 2 or more
    /// skips the buying and loan block. Returns false only on the initialising first call.
    /// </summary>
    public static bool processAll(bool isLastDay = false, int lastDayPhase = 0)
    {
        DateTime currentDate = Game.instance.CurrentDate;
        // 3628800 seconds is 42 days and 1814400 is 21 days. The values are stored in static
        // fields shared with the helper methods below.
        sixWeeksAgo = Game.instance.CurrentDate.AddSeconds(-3628800.0);
        threeWeeksAgo = Game.instance.CurrentDate.AddSeconds(-1814400.0);
        bool processToday = false;
        int g_ClubDataLastClubIndex = Game.instance.g_ClubDataLastClubIndex;
        int clubID = Game.instance.ManagedClub[0].ClubID;
        int associationID = Club.GetAssociationID(clubID);
        // The first call after a reset or load only initialises; trading starts from the next
        // call.
        if (g_lastDateTransfersProcessed == DateTime.MinValue)
        {
            initialise(currentDate, associationID, false);
        }
        else
        {
            g_lastDateTransfersProcessed = currentDate;
            processToday = true;
        }
        if (!processToday)
        {
            return false;
        }
        updateTransferWindows();
        processPendingTransfers();
        processTransferBids(isLastDay, lastDayPhase);
        processLoanBids(isLastDay, lastDayPhase);
        processContractOffers();
        // Respawned players form the free-agent pool. Each association below offers those from
        // itself and its partners as club 0.
        List<int> respawnedPlayers = new List<int>();
        List<int> allPlayerIds = new List<int>(Game.instance.g_PlayerData.Keys);
        for (int i = 0; i < allPlayerIds.Count; i++)
        {
            int candidateId = allPlayerIds[i];
            if (PlayerData.GetRespawned(candidateId))
            {
                respawnedPlayers.Add(candidateId);
            }
        }
        // Snapshot of which popular associations are closed today. Only popular ids are keys, so
        // lookups for an arbitrary club's association need ContainsKey.
        Dictionary<int, bool> assocsOutsideTransferWindow = getAssocsOutsideTransferWindow();
        bool managedAssocWindowOpen = true;
        // The managed club's transfer-listed players may attract offers first; youth academy
        // requests are filled only while the squad is under 100.
        processManagedClubTransferListedPlayers();
        if (Club.GetNumPlayers(clubID) < 100)
        {
            processManagedClubYouthAcademyRespawns();
        }
        if (lastDayPhase < 2)
        {
            // Copied and shuffled, so no association always shops first and picks the best
            // sellers.
            List<short> assocOrder = new List<short>(g_internationalTransferAssociations);
            assocOrder.Shuffle();
            var sellerClubs = new List<short>();
            var headlineBuyers = new List<short>();
            int headlineBidsThisPass = 0;
            for (int j = 0; j < assocOrder.Count; j++)
            {
                short assoc = assocOrder[j];
                // A closed association neither buys nor sells today. managedAssocWindowOpen only
                // turns false here. If the managed association is not popular, or this block is
                // skipped in later phases, the flag stays true.
                if (assocsOutsideTransferWindow[assoc])
                {
                    if (assoc == associationID)
                    {
                        managedAssocWindowOpen = false;
                    }
                    continue;
                }
                sellerClubs.Clear();
                // Sellers are existing clubs with ids from 1 to g_ClubDataLastClubIndex minus one.
                // Each must be in an open popular association that is this association or on its
                // partner list, have more than 22 players, and have no sale in the last 42 days.
                for (int k = 1; k < g_ClubDataLastClubIndex; k++)
                {
                    int associationID2 = Club.GetAssociationID(k);
                    if (Club.Exists(k) && assocsOutsideTransferWindow.ContainsKey(associationID2) && !assocsOutsideTransferWindow[associationID2] && willBuyFromAssociation(assoc, (short)associationID2) && clubWillSellPlayers(k, sixWeeksAgo))
                    {
                        sellerClubs.Add((short)k);
                        // Sellers with reputation 20 or more also become headline buyers. The list
                        // is filled across every association in this pass and never cleared
                        // between them, so later associations see a longer list.
                        if (Club.GetReputation(k) >= 20)
                        {
                            headlineBuyers.Add((short)k);
                        }
                    }
                }
                // Shuffling varies which sellers are seen first; earlier sellers fill the
                // candidate buckets first.
                sellerClubs.Shuffle();
                // After the shuffle, the managed club is moved to the front, so getPlayersForClub
                // looks at its listed players before other sellers.
                if (clubID != 0)
                {
                    var managedSellerIndex = sellerClubs.IndexOf((short)clubID);
                    if (managedSellerIndex != -1)
                    {
                        sellerClubs.Splice(managedSellerIndex, 1);
                        sellerClubs.Insert(0, (short)clubID);
                    }
                }
                // Buyers are this association's existing clubs, other than the managed one, with
                // no signing in the last 21 days.
                List<short> buyerClubs = new List<short>();
                int eligibleBuyers = 0;
                for (int l = 1; l < g_ClubDataLastClubIndex; l++)
                {
                    if (Club.Exists(l) && l != clubID && Club.GetAssociationID(l) == assoc && clubWillBuyPlayers(l, threeWeeksAgo))
                    {
                        buyerClubs.Add((short)l);
                        eligibleBuyers++;
                    }
                }
                buyerClubs.Shuffle();
                double currentTransferWindowPosition = getCurrentTransferWindowPosition(assoc);
                // The number of buyers acting today grows with window progress. Example: 40
                // eligible buyers at 25% gives ceil(10) = 10; at 100%, or with unknown window
                // dates, all 40 act. Beyond 100% the Min below caps the count, and a negative
                // position gives no buyers.
                int buyersToday = (int)Math.Ceiling(eligibleBuyers * (currentTransferWindowPosition / 100.0));
                buyersToday = Math.Min(eligibleBuyers, buyersToday);
                // Headline bids need the window 30% to 90% through, an association in the listed
                // set, fewer than 20 clubs in g_bigTransferClubs, and at least 172800 seconds (two
                // days) since the previous headline bid.
                if (currentTransferWindowPosition >= 30.0 && currentTransferWindowPosition <= 90.0 && (assoc == 81 || assoc == 64 || assoc == 68 || assoc == 74 || assoc == 107 || assoc == 42) && g_bigTransferClubs.Count < 20 && (g_bigTransferDate == 0 || Extensions.GetEpochSeconds(Game.instance.CurrentDate) - g_bigTransferDate > 172800))
                {
                    // Shuffled each pass, so the same stars are not always tried first.
                    g_bigPlayersList.Shuffle();
                    // headlineBidsThisPass is shared by all associations in this call, so at most
                    // three headline bids are placed per pass.
                    for (int m = 0; m < g_bigPlayersList.Count && headlineBidsThisPass < 3; m++)
                    {
                        // A target must not be on loan, must not have moved in the last 274 days,
                        // and must have no open bid.
                        if (!PlayerData.GetOnLoan(g_bigPlayersList[m]) && !playerIsTransferBanned(g_bigPlayersList[m]) && getUnprocessedBidCountForPlayer(g_bigPlayersList[m]) == 0)
                        {
                            // Buyers come from headlineBuyers (reputation 20 sellers gathered so
                            // far), not from this association's buyer list.
                            var interestedClubs = getInterestedUnmanagedClubsForPlayer(g_bigPlayersList[m], Player.GetClubID(g_bigPlayersList[m]), headlineBuyers);
                            for (int n = 0; n < interestedClubs.Count; n++)
                            {
                                // Skipped: clubs that already made a headline move this year,
                                // clubs whose rating of the player is 45 or less, clubs under
                                // reputation 20, and clubs that bought in the last 21 days.
                                if (g_bigTransferClubs.IndexOf(interestedClubs[n]) != -1 || GetPlayerRatingForClub(g_bigPlayersList[m], interestedClubs[n]) <= 45 || Club.GetReputation(interestedClubs[n]) < 20 || !clubWillBuyPlayers(interestedClubs[n], threeWeeksAgo))
                                {
                                    continue;
                                }
                                // Free agents, and clubs that are rivals of the player's club, are
                                // skipped.
                                short clubID2 = Player.GetClubID(g_bigPlayersList[m], Game.instance.CurrentDate);
                                if (clubID2 == 0 || Club.AreRivals(interestedClubs[n], clubID2))
                                {
                                    continue;
                                }
                                // The bid goes through placeTransferBid, so processTransferBids
                                // resolves it later instead of the player moving now.
                                if (placeTransferBid(interestedClubs[n], g_bigPlayersList[m], calculateBidAmount(g_bigPlayersList[m], interestedClubs[n])))
                                {
                                    g_bigTransfersMadeThisYear++;
                                    headlineBidsThisPass++;
                                    g_bigTransferDate = Extensions.GetEpochSeconds(Game.instance.CurrentDate);
                                    g_bigTransferClubs.Add(interestedClubs[n]);
                                }
                                // Stops after the first eligible club, whether or not its bid was
                                // placed, so each star gets at most one headline bid per pass.
                                break;
                            }
                        }
                    }
                }
                // Builds this association's free-agent pool: respawned players from it and its
                // partners, exposed as club 0's sale list for getPlayersForClub.
                List<int> freeAgentPool = new List<int>();
                // Partners plus the association itself; Cast<short> only produces an enumerable to
                // Concat onto.
                List<short> partnerAssocs = getPartnerAssociations(assoc);
                partnerAssocs = partnerAssocs == null ? new List<short>()
                {
                    assoc
                } : partnerAssocs.Cast<short>().Concat(new List<short>()
                {
                    assoc
                }).ToList();
                List<int> targets = new List<int>();
                // Club 0 stands for no club; its sale list is the free-agent pool.
                if (!Game.instance.g_clubdata_transferlist.ContainsKey(0))
                {
                    Game.instance.g_clubdata_transferlist.Add(0, new ListInt());
                }
                // Clearing club 0's list drops the previous association's pool; the null check
                // below covers the getter returning null after this.
                Game.instance.g_clubdata_transferlist[0].List = null;
                freeAgentPool = Game.instance.g_clubdata_transferlist[0].List;
                for (int respawnIndex = 0; respawnIndex < respawnedPlayers.Count; respawnIndex++)
                {
                    int respawnedId = respawnedPlayers[respawnIndex];
                    // Only players still flagged as respawned and whose country is this
                    // association or a partner join the pool.
                    if (PlayerData.GetRespawned(respawnedId) && partnerAssocs.IndexOf(PlayerData.GetCountryDataID(respawnedId)) != -1)
                    {
                        if (freeAgentPool == null)
                        {
                            freeAgentPool = new List<int> { respawnedId };

                            continue;
                        }
                        freeAgentPool.Add(respawnedId);
                    }
                }
                // Club 0 goes to the front of the sellers, so free agents are considered before
                // any club's listed players.
                if (freeAgentPool != null && freeAgentPool.Count > 0)
                {
                    sellerClubs.Insert(0, 0);
                    Game.instance.g_clubdata_transferlist[0].List = freeAgentPool;
                }
                // buyersToday is at most eligibleBuyers, which equals buyerClubs.Count, so the
                // index stays in range.
                for (int buyerIndex = 0; buyerIndex < buyersToday; buyerIndex++)
                {
                    short buyerClubId = buyerClubs[buyerIndex];
                    // Clubs with 22 or fewer players first take free agents through
                    // giveRespawnsToSmallClubs.
                    if (Club.GetNumPlayers(buyerClubId) <= 22)
                    {
                        giveRespawnsToSmallClubs(buyerClubId, freeAgentPool, respawnedPlayers, false);
                    }
                    // Each buyer shops on one weekday only, clubId modulo 7 compared with
                    // DayOfWeek (0 is Sunday), or on any last day. Example: club 15 gives 1, so it
                    // shops on Mondays.
                    if (buyerClubId % 7 == (int)Game.instance.CurrentDate.DayOfWeek || isLastDay)
                    {
                        // At most one target player per shopping buyer.
                        targets = getPlayersForClub(buyerClubId, sellerClubs, null, 1);
                    }
                    else
                    {
                        targets = null;
                    }
                    if (targets != null)
                    {
                        for (int targetIndex = 0; targetIndex < targets.Count; targetIndex++)
                        {
                            int playerId = targets[targetIndex];
                            // The seller is read at today's date, so a player moved earlier in
                            // this pass counts at his new club.
                            short sellerClubId = Player.GetClubID(playerId, Game.instance.CurrentDate);
                            float bidAmount = 0f;
                            // A free agent from club 0 keeps a bid amount of 0.
                            if (sellerClubId != 0)
                            {
                                bidAmount = calculateBidAmount(playerId, buyerClubId, IsPlayerOnTransferList(playerId, sellerClubId));
                            }
                            // Sales from the managed club in this loop always go through a bid the
                            // user answers, never a direct transfer, and only when
                            // managedClubCanReceiveBid allows another bid.
                            if (sellerClubId == clubID)
                            {
                                if (managedClubCanReceiveBid())
                                {
                                    // The offer is rounded with Helpers.toNearest to steps of
                                    // 10,000 up to 1,000,000, steps of 100,000 up to 5,000,000,
                                    // and steps of 1,000,000 above that. A result of 0 becomes
                                    // 1000.
                                    if (bidAmount <= 1000000f)
                                    {
                                        bidAmount = Helpers.toNearest(bidAmount, 10000.0);
                                    }
                                    else if (bidAmount <= 5000000f)
                                    {
                                        bidAmount = Helpers.toNearest(bidAmount, 100000.0);
                                    }
                                    else
                                    {
                                        bidAmount = Helpers.toNearest(bidAmount, 1000000.0);
                                    }
                                    if (bidAmount == 0f)
                                    {
                                        bidAmount = 1000f;
                                    }
                                    placeTransferBid(buyerClubId, playerId, bidAmount);
                                    // Only one bid per buyer per day reaches the managed club.
                                    break;
                                }
                                continue;
                            }
                            // Players rated 92 or more, or on the shortlist, are bid for instead
                            // of moved at once, as long as fewer than three bids are open for
                            // them.
                            if (Player.GetRatingQuick(playerId, Game.instance.CurrentDate) >= 92 || Player.IsOnShortList(playerId))
                            {
                                if (getUnprocessedBidCountForPlayer(playerId) < 3)
                                {
                                    placeTransferBid(buyerClubId, playerId, bidAmount);
                                    break;
                                }
                                continue;
                            }
                            // -3 tells transferPlayer this is a respawn move: no media question
                            // and no replacement respawn for the seller.
                            if (PlayerData.GetRespawned(playerId))
                            {
                                bidAmount = -3f;
                            }
                            // Direct computer-to-computer transfer. When it succeeds, the seller
                            // now has a sale dated today in history, so clubWillSellPlayers fails
                            // and the seller leaves the list. A club therefore sells once per pass
                            // here and then waits 42 days. Club 0 is not checked and stays.
                            if (transferPlayer(playerId, sellerClubId, buyerClubId, (int)bidAmount) != null && sellerClubId != 0 && !clubWillSellPlayers(sellerClubId, sixWeeksAgo))
                            {
                                // The else branch only logs.
                                if (sellerClubs.IndexOf(sellerClubId) != -1)
                                {
                                    sellerClubs.Splice(sellerClubs.IndexOf(sellerClubId), 1);
                                }
                                else
                                {
                                    Debug.LogError("Transfers::ProcessAll() - playeroldclubid " + Club.GetName(sellerClubId, true) + " was not in partnerClubs");
                                }
                            }
                        }
                    }
                    // Loan shopping is only for clubs in division index 0 or 1; -1 means unknown
                    // and is skipped.
                    int division = Club.GetDivision(buyerClubId, Game.instance.CurrentDate);
                    if (division == -1 || division > 1)
                    {
                        continue;
                    }
                    // Loan needs are judged from the buyer's top-player averages, which
                    // refreshClubTopPlayerProfile sets.
                    TransferProfile transferProfile = Game.instance.getTransferProfile(buyerClubId);
                    if (transferProfile == null)
                    {
                        continue;
                    }
                    // Compares each line's top-player average with the overall one. Example:
                    // overall 80, keepers 74 (gap 6, at least 5) and defenders 79 (gap 1, under 2)
                    // flag only the keepers.
                    int topPlayersAverage = transferProfile.topPlayersRatingAverage;
                    bool bKeepersAreBotheringMe = false;
                    bool bDefendersAreBotheringMe = false;
                    bool bMidfieldersAreBotheringMe = false;
                    bool bForwardsAreBotheringMe = false;
                    if (topPlayersAverage - transferProfile.topKeeperRatingAverage >= 5)
                    {
                        bKeepersAreBotheringMe = true;
                    }
                    if (topPlayersAverage - transferProfile.topDefenderRatingAverage >= 2)
                    {
                        bDefendersAreBotheringMe = true;
                    }
                    if (topPlayersAverage - transferProfile.topMidfielderRatingAverage >= 2)
                    {
                        bMidfieldersAreBotheringMe = true;
                    }
                    if (topPlayersAverage - transferProfile.topForwardRatingAverage >= 2)
                    {
                        bForwardsAreBotheringMe = true;
                    }
                    // A club with no trailing line does not look for loans.
                    if (!bKeepersAreBotheringMe && !bDefendersAreBotheringMe && !bMidfieldersAreBotheringMe && !bForwardsAreBotheringMe)
                    {
                        continue;
                    }
                    // Lenders are the top-division clubs of the buyer's association and of each
                    // other association in partnerAssocs; the buyer's own association is not added
                    // twice.
                    int associationID3 = Club.GetAssociationID(buyerClubId);
                    List<short> lenderClubs = Association.GetTopDivisionClubs(associationID3);
                    for (int partnerIndex = 0; partnerIndex < partnerAssocs.Count; partnerIndex++)
                    {
                        if (partnerAssocs[partnerIndex] != associationID3)
                        {
                            lenderClubs = lenderClubs.Concat(Association.GetTopDivisionClubs(partnerAssocs[partnerIndex])).ToList();
                        }
                    }
                    bool loanApproachMade = false;
                    int lenderCount = lenderClubs.Count;
                    // Stops at the first lender that yields an approach returning true; approaches
                    // returning false let the search go on.
                    for (int lenderIndex = 0; lenderIndex < lenderCount && !loanApproachMade; lenderIndex++)
                    {
                        short lenderClubId = lenderClubs[lenderIndex];
                        if (lenderClubId == buyerClubId)
                        {
                            continue;
                        }
                        // Skipped: a lender that lent a player in the last 7 days, a rival, a club
                        // with 22 or fewer players, and a club without a profile.
                        if ((Game.instance.CurrentDate - Game.instance.getLastLoanDate(lenderClubId)).TotalDays < 7.0)
                        {
                            continue;
                        }
                        if (Club.AreRivals(lenderClubId, buyerClubId))
                        {
                            continue;
                        }
                        if (Club.GetNumPlayers(lenderClubId) <= 22)
                        {
                            continue;
                        }
                        TransferProfile transferProfile2 = Game.instance.getTransferProfile(lenderClubId);
                        if (transferProfile2 == null)
                        {
                            continue;
                        }
                        // A copy is taken because stale candidates are spliced out of the
                        // profile's own list during the scan.
                        List<int> loanCandidates = new List<int>(transferProfile2.loanCandidates);
                        // The managed club lends only while fewer than three bids on its players
                        // are open and its squad minus those bids stays at 22 or more. Its own
                        // loan list is tried before its profile candidates.
                        if (lenderClubId == clubID)
                        {
                            var managedClubUnprocessedBids = getManagedClubUnprocessedBids();
                            if (managedClubUnprocessedBids >= 3)
                            {
                                continue;
                            }
                            if (Club.GetNumPlayers(clubID) - managedClubUnprocessedBids < 22)
                            {
                                continue;
                            }
                            loanCandidates = instance.loanList.Concat(loanCandidates).ToList();
                        }
                        int loanCandidateCount = loanCandidates.Count;
                        for (int loanCandidateIndex = 0; loanCandidateIndex < loanCandidateCount; loanCandidateIndex++)
                        {
                            int playerId2 = loanCandidates[loanCandidateIndex];
                            short clubID3 = Player.GetClubID(playerId2, Game.instance.CurrentDate);
                            // Candidates who became free agents or moved club are pruned from the
                            // lender's profile as they are found.
                            if (clubID3 == 0)
                            {
                                if (Game.instance.getTransferProfile(lenderClubId).loanCandidates.IndexOf(playerId2) != -1)
                                {
                                    Game.instance.getTransferProfile(lenderClubId).loanCandidates.Splice(Game.instance.getTransferProfile(lenderClubId).loanCandidates.IndexOf(playerId2), 1);
                                }
                                continue;
                            }
                            if (Player.GetClubID(playerId2, Game.instance.CurrentDate) != lenderClubId)
                            {
                                if (Game.instance.getTransferProfile(lenderClubId).loanCandidates.IndexOf(playerId2) != -1)
                                {
                                    Game.instance.getTransferProfile(lenderClubId).loanCandidates.Splice(Game.instance.getTransferProfile(lenderClubId).loanCandidates.IndexOf(playerId2), 1);
                                }
                                continue;
                            }
                            // Retired players and players already on loan cannot be lent.
                            if (PlayerData.GetRetired(playerId2))
                            {
                                continue;
                            }
                            if (PlayerData.GetOnLoan(playerId2))
                            {
                                continue;
                            }
                            // Skipped: a player bid for in the last 7 days (per the managed club's
                            // status record), a player with a pending transfer, and a player on
                            // the shortlist.
                            if (Game.instance.CurrentDate < getLastBidDate(playerId2).AddDays(7.0))
                            {
                                continue;
                            }
                            if (pendingTransferExists(playerId2) || Player.IsOnShortList(playerId2))
                            {
                                continue;
                            }
                            bool isManagedClubPlayer = false;
                            if (clubID3 == clubID)
                            {
                                isManagedClubPlayer = true;
                            }
                            // Position bits: 1 is keeper, 0x7E defenders, 0x1FF0 midfielders,
                            // 0xE000 forwards; these are the same masks the rating bandings use.
                            int position = PlayerData.GetPosition(playerId2);
                            int rating = PlayerData.GetRating(playerId2);
                            // The first candidate who fits a flagged line and beats the buyer's
                            // average in that line gets the approach; managed-club players need
                            // not beat it. The break ends the candidate scan whatever the approach
                            // returns.
                            if (bKeepersAreBotheringMe && (position & 1) != 0 && (isManagedClubPlayer || rating > transferProfile.topKeeperRatingAverage))
                            {
                                loanApproachMade = unmanagedClubMakeLoanApproach(playerId2, lenderClubId, buyerClubId);
                                break;
                            }
                            if (bDefendersAreBotheringMe && (position & 0x7E) != 0 && (isManagedClubPlayer || rating > transferProfile.topDefenderRatingAverage))
                            {
                                loanApproachMade = unmanagedClubMakeLoanApproach(playerId2, lenderClubId, buyerClubId);
                                break;
                            }
                            if (bMidfieldersAreBotheringMe && (position & 0x1FF0) != 0 && (isManagedClubPlayer || rating > transferProfile.topMidfielderRatingAverage))
                            {
                                loanApproachMade = unmanagedClubMakeLoanApproach(playerId2, lenderClubId, buyerClubId);
                                break;
                            }
                            if (bForwardsAreBotheringMe && (position & 0xE000) != 0 && (isManagedClubPlayer || rating > transferProfile.topForwardRatingAverage))
                            {
                                loanApproachMade = unmanagedClubMakeLoanApproach(playerId2, lenderClubId, buyerClubId);
                                break;
                            }
                        }
                    }
                }
            }
        }
        // Window notices for the managed association, sent on every pass, including the last-day
        // repeats.
        if (managedAssocWindowOpen)
        {
            DateTime windowEndDate = getCurrentTransferWindowEndDate((short)associationID);
            // The end date is at 23:59 and the cast truncates. Example: an end of 31 August 23:59
            // and today 24 August 00:00 give 7.999, read as 7, so the seven-day notice goes out.
            int daysLeft = (int)(windowEndDate - currentDate).TotalDays;
            switch (daysLeft)
            {
                case 7:
                case 3:
                case 1:
                    Messages.Add(238, associationID, windowEndDate, daysLeft);
                    break;
            }
            // Arming the closed flag here, and sending the opening notice only while its flag is
            // set, means message 225 goes out only on the first pass after each change of state.
            g_sendTransferWindowClosedMessage = true;
            if (g_sendTransferWindowOpenMessage)
            {
                g_sendTransferWindowOpenMessage = false;
                Messages.Add(225, true, windowEndDate, associationID);
            }
        }
        else
        {
            // Closed: count down to the next opening.
            DateTime nextWindowDate = getNextTransferWindowDate((short)associationID);
            // Notices go out 7 days and 1 day before the next window opens.
            int daysToOpen = (int)(nextWindowDate - currentDate).TotalDays;
            switch (daysToOpen)
            {
                case 7:
                case 1:
                    Messages.Add(237, associationID, nextWindowDate, daysToOpen);
                    break;
            }
            g_sendTransferWindowOpenMessage = true;
            // Mirrors the opening notice: one closed notice on the first pass after the window
            // shuts.
            if (g_sendTransferWindowClosedMessage)
            {
                g_sendTransferWindowClosedMessage = false;
                Messages.Add(225, false, nextWindowDate, associationID);
            }
        }
        return true;
    }

    /// <summary>
    /// Accepts a bid on the seller's behalf. Bids not involving the managed club go to state 3,
    /// which processTransferBids turns into 4 and then a completed transfer. Bids involving it go
    /// to state 1 (contract stage, finished by processContractOffers) and mark the player as in
    /// progress. When the managed club is the seller, chairmanAccepts suppresses the 201 notice.
    /// </summary>
    public static void acceptTransferBid(TransferBid bid, bool chairmanAccepts = false)
    {
        int clubID = Game.instance.ManagedClub[0].ClubID;
        if (bid.clubidto != clubID && bid.clubidfrom != clubID)
        {
            bid.processed = 3;
            return;
        }
        addPlayerToInProgressList(bid.playerid);
        bid.processed = 1;
        List<Message> messages = Game.instance.ManagedClub[0].messages;
        // The managed club is the seller: its incoming bid and loan prompts for the player are
        // removed, and the acceptance is announced.
        if (bid.clubidto == clubID)
        {
            // Walks backwards, so deleting at i leaves the indexes still to visit unchanged. A
            // message whose Params are too short or not int throws and is skipped by the empty
            // catch.
            int i = messages.Count;
            while (i > 0)
            {
                i--;
                try
                {
                    Message message = messages[i];
                    int messagePlayerId = (int)message.Params[1];
                    if ((message.Type == 233 && messagePlayerId == bid.playerid) || (message.Type == 203 && messagePlayerId == bid.playerid))
                    {
                        Messages.DeleteAtIndex(i);
                    }
                }
                catch (Exception)
                {
                }
            }
            // Every other open bid for the player, from any club, is dropped now that he is
            // committed.
            removeUnprocessedTransferBids(bid.playerid, 0);
            if (!chairmanAccepts)
            {
                Messages.Add(201, (int)bid.clubidto, bid.playerid, bid.amount, (int)bid.clubidfrom);
            }
            return;
        }
        // The managed club is the buyer: the earlier rejection for this buyer and player is
        // removed, then the acceptance and a prompt to negotiate the contract are posted.
        int j = messages.Count;
        while (j > 0)
        {
            j--;
            try
            {
                Message message2 = messages[j];
                if (message2.Type == 202)
                {
                    int messagePlayerId = (int)message2.Params[1];
                    int messageBuyerId = (int)message2.Params[4];
                    if (messageBuyerId == bid.clubidfrom && messagePlayerId == bid.playerid)
                    {
                        Messages.DeleteAtIndex(j);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        Messages.Add(201, (int)bid.clubidto, bid.playerid, bid.amount);
        Messages.Add(208, bid.playerid, Translation.GetText("string-negotiate-contract"), "MENU_player_drawtab");
    }

    /// <summary>
    /// Rejects a bid with a numeric reason, stored as processed. A bid the managed club is not part
    /// of only records the reason and posts 243. For the managed club the reason decides the path.
    /// Reasons 14, 20 and 21 only clear the in-progress mark and notify. A managed bid worth at
    /// least twice the player's value is accepted by the chairman instead, unless the reason is 7,
    /// 8, 9, 12, 17 or 23. All other cases record the reason and notify the side involved.
    /// </summary>
    public static void rejectTransferBid(TransferBid bid, int reason, float requiredBid = 0f)
    {
        ManagedClub currentUserClub = Game.GetCurrentUserClub(Game.instance.g_currUser);
        int clubID = currentUserClub.ClubID;
        List<Message> messages = currentUserClub.messages;
        if (bid.clubidfrom != clubID && bid.clubidto != clubID)
        {
            bid.processed = (short)reason;
            Messages.Add(243, bid.playerid, (int)bid.clubidto, (int)bid.clubidfrom);
            return;
        }
        // Reason 14 is used when a bid on the managed club's players runs out, after 14 days or on
        // the window's last day.
        if (reason == 14)
        {
            bid.processed = (short)reason;
            removePlayerFromInProgressList(bid.playerid);
            // Walks backwards and stops after the first matching incoming-bid message.
            int i = messages.Count;
            while (i > 0)
            {
                i--;
                try
                {
                    Message message = messages[i];
                    int messageClubId = (int)message.Params[0];
                    int messagePlayerId = (int)message.Params[1];
                    if (message.Type == 203 && messageClubId == bid.clubidfrom && messagePlayerId == bid.playerid)
                    {
                        Messages.DeleteAtIndex(i);
                        break;
                    }
                }
                catch (Exception)
                {
                }
            }
            Messages.Add(223, (int)bid.clubidfrom, bid.playerid, reason);
            return;
        }
        // Reasons 20 and 21 end a negotiation in processTransferBids case 6.
        if (reason == 20 || reason == 21)
        {
            bid.processed = (short)reason;
            removePlayerFromInProgressList(bid.playerid);
            Messages.Add(223, (int)bid.clubidfrom, bid.playerid, reason);
            return;
        }
        // Example: a managed bid of 5,000,000 for a player valued 2,400,000, rejected with reason
        // 6, is 2.08 times the value, so the chairman steps in and accepts.
        if (bid.clubidfrom == clubID && bid.amount >= Player.GetValue(bid.playerid, true) * 2f && reason != 7 && reason != 8 && reason != 9 && reason != 23 && reason != 12 && reason != 17)
        {
            Messages.Add(222, (int)bid.clubidfrom, (int)bid.clubidto, bid.amount, bid.playerid);
            acceptTransferBid(bid, true);
            return;
        }
        bid.processed = (short)reason;
        removePlayerFromInProgressList(bid.playerid);
        // From here the rejection stands; the player's status records it through
        // Player.RejectTransferOffer.
        Player.RejectTransferOffer(bid.playerid, reason);
        if (bid.clubidfrom == clubID)
        {
            // For the managed buyer, reasons 7, 8, 9 and 12 are reported with messages 201 and 214
            // together; other reasons with 202.
            if (bid.processed == 7 || bid.processed == 8 || bid.processed == 9 || bid.processed == 12)
            {
                Messages.Add(201, (int)bid.clubidto, bid.playerid, bid.amount);
                Messages.Add(214, bid.playerid, (int)bid.clubidfrom, (int)bid.clubidto, (int)bid.processed);
            }
            else if (bid.processed == 5)
            {
                Messages.Add(202, (int)bid.clubidto, bid.playerid, bid.amount, reason, (int)bid.clubidfrom);
            }
            else if (requiredBid != 0f)
            {
                float markup = (float)Game.instance.Random.GetRand(1.1, 1.3);
                requiredBid *= markup;
                if (requiredBid > 1000000f)
                {
                    requiredBid = Helpers.toNearest(requiredBid, 100000.0);
                }
                else if (requiredBid > 100000f)
                {
                    requiredBid = Helpers.toNearest(requiredBid, 10000.0);
                }
                else
                {
                    requiredBid = Helpers.toNearest(requiredBid, 1000.0);
                    if (requiredBid == 0f)
                    {
                        requiredBid = 1000f;
                    }
                }
                if (requiredBid - requiredBid * 0f < bid.amount)
                {
                    Messages.Add(202, (int)bid.clubidto, bid.playerid, bid.amount, reason, (int)bid.clubidfrom);
                }
                else
                {
                    Messages.Add(202, (int)bid.clubidto, bid.playerid, bid.amount, reason, (int)bid.clubidfrom);
                }
            }
            else
            {
                Messages.Add(202, (int)bid.clubidto, bid.playerid, bid.amount, reason, (int)bid.clubidfrom);
            }
        }
        else
        {
            // The managed club is the seller here (clubidto). An amount of -1 is a loan asked for
            // through a transfer bid. In both branches the incoming-bid message for this bidder
            // and player is removed.
            if (bid.amount == -1)
            {
                for (int j = 0; j < messages.Count; j++)
                {
                    Message message2 = messages[j];
                    int messageClubId = (int)message2.Params[0];
                    int messagePlayerId = (int)message2.Params[1];
                    if (message2.Type == 203 && messageClubId == bid.clubidfrom && messagePlayerId == bid.playerid)
                    {
                        Messages.DeleteAtIndex(j);
                    }
                }
            }
            else
            {
                for (int k = 0; k < messages.Count; k++)
                {
                    Message message3 = messages[k];
                    if (message3.Type != 203)
                    {
                        continue;
                    }
                    int messageClubId = (int)message3.Params[0];
                    int messagePlayerId = (int)message3.Params[1];
                    if (messageClubId == bid.clubidfrom && messagePlayerId == bid.playerid)
                    {
                        Messages.DeleteAtIndex(k);
                    }
                }
            }
            // The counter amount is stored on the bid. processTransferBids case 6 later compares
            // it with the original offer to decide whether the computer club bids again.
            bid.suggestedAmount = (int)requiredBid;
            Messages.Add(202, (int)bid.clubidto, bid.playerid, bid.amount, reason, (int)bid.clubidfrom, bid.suggestedAmount);
        }
    }

    /// <summary>
    /// Loan version of acceptTransferBid: bids not involving the managed club go to state 3, while
    /// the managed club's go to state 1 with the player marked in progress. The overview screen is
    /// redrawn in every case.
    /// </summary>
    public static void acceptLoanBid(LoanBid bid)
    {
        int clubID = Game.instance.ManagedClub[0].ClubID;
        if (bid.clubidto != clubID && bid.clubidfrom != clubID)
        {
            bid.processed = 3;
        }
        else
        {
            addPlayerToInProgressList(bid.playerid);
            bid.processed = 1;
            List<Message> messages = Game.instance.ManagedClub[0].messages;
            if (bid.clubidto == clubID)
            {
                int i = messages.Count;
                while (i > 0)
                {
                    i--;
                    try
                    {
                        Message message = messages[i];
                        int messagePlayerId = (int)message.Params[1];
                        if ((message.Type == 233 && messagePlayerId == bid.playerid) || (message.Type == 203 && messagePlayerId == bid.playerid))
                        {
                            Messages.DeleteAtIndex(i);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                removeUnprocessedTransferBids(bid.playerid, 0);
                // -1 in the amount slot marks the acceptance message as a loan.
                Messages.Add(201, (int)bid.clubidto, bid.playerid, -1, (int)bid.clubidfrom);
            }
            else
            {
                int j = messages.Count;
                while (j > 0)
                {
                    j--;
                    try
                    {
                        Message message2 = messages[j];
                        int messagePlayerId = (int)message2.Params[1];
                        int messageBuyerId = (int)message2.Params[4];
                        if (message2.Type == 202 && messageBuyerId == bid.clubidfrom && messagePlayerId == bid.playerid)
                        {
                            Messages.DeleteAtIndex(j);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                Messages.Add(201, (int)bid.clubidto, bid.playerid, -1);
                Messages.Add(208, bid.playerid, Translation.GetText("string-negotiate-contract"), "MENU_player_drawtab");
            }
        }
        UI.GetInstance().overviewScreen.DrawOverviewScreen();
    }

    /// <summary>
    /// Rejects a loan bid and removes it from loanBids outright, so a caller iterating by index
    /// must step back (processLoanBids does i--). State 232 and message 243 apply only when the
    /// managed club is a party. The first 233 message from this bidder for this player is removed
    /// in any case.
    /// </summary>
    public static void rejectLoanBid(LoanBid bid)
    {
        int clubID = Game.instance.ManagedClub[0].ClubID;
        List<Message> messages = Game.instance.ManagedClub[0].messages;
        if (bid.clubidfrom == clubID || bid.clubidto == clubID)
        {
            bid.processed = 232;
            Messages.Add(243, bid.playerid, (int)bid.clubidto, (int)bid.clubidfrom);
        }
        int i = messages.Count;
        while (i > 0)
        {
            i--;
            try
            {
                Message message = messages[i];
                int messagePlayerId = (int)message.Params[1];
                int messageClubId = (int)message.Params[0];
                if (message.Type == 233 && messagePlayerId == bid.playerid && messageClubId == bid.clubidfrom)
                {
                    Messages.DeleteAtIndex(i);
                    break;
                }
            }
            catch (Exception)
            {
            }
        }
        removePlayerFromInProgressList(bid.playerid);
        GetInstance().loanBids.Remove(bid);
        UI.GetInstance().overviewScreen.DrawOverviewScreen();
    }

    /// <summary>
    /// Moves a player between clubs and updates everything that depends on squad make-up. value is
    /// the fee or a marker: -1 loan, -2 loan return, -3 respawn move; -4 is also treated as a
    /// non-fee move below. Returns the history entry, or null when a player already on loan is
    /// asked to move by anything other than -2 or -3. refreshClub false skips sale-list and
    /// top-player rebuilds, so a batch can do them once at the end.
    /// </summary>
    public static Transfer transferPlayer(int playerID, int clubFromID, int clubToID, int value, bool refreshClub = true)
    {
        // A mismatched origin club is only logged; the move still goes ahead.
        if (clubFromID != 0 && Player.GetClubID(playerID) != clubFromID)
        {
            Debug.LogError("Transfers.transferPlayers() - clubFromID: " + Club.GetName(clubFromID) + " but actually at: " + Club.GetName((int)Player.GetClubID(playerID)));
        }
        if (clubFromID == clubToID)
        {
            Debug.LogError("Error - Transfers.transferPlayers() - tried to move player: " + Player.GetName(playerID, false) + " (" + playerID + ") from " + Club.GetName(clubFromID) + " (" + clubFromID + ") to " + Club.GetName(clubToID) + " (" + clubToID + ")");
        }
        // A player already on loan can only move by a loan return (-2) or a respawn move (-3). Any
        // other move is refused through the matching bid (a loan asked for by a transfer bid of -1
        // has no loan bid), and null is returned.
        if (PlayerData.GetOnLoan(playerID) && value != -2 && value != -3)
        {
            // The refusal goes through the matching bid, so its state and messages stay
            // consistent: the loan bid when one exists for a -1 move, otherwise the transfer bid
            // with reason 19.
            if (value != -1 || GetLoanBid(clubToID, playerID) == null)
            {
                rejectTransferBid(GetTransferBid(clubToID, playerID), 19);
            }
            else
            {
                rejectLoanBid(GetLoanBid(clubToID, playerID));
            }
            return null;
        }
        // History is written first; for -1 this also marks the player on loan and schedules his
        // return.
        Transfer transfer = addTransferToHistory(playerID, (short)clubToID, (short)clubFromID, value, Game.instance.CurrentDate);
        if (value != -2 && value != -3 && value != -1)
        {
            RandomEvent.SendMediaQuestion(RandomEvent.QuestionType.NewSigning, null, playerID, clubFromID, clubToID, value);
        }
        // Club membership changes in both g_playerclub and the ClubPlayer squads; club 0 has no
        // squad to remove from.
        Game.instance.g_playerclub[playerID] = clubToID;
        if (clubFromID != 0)
        {
            ClubPlayer.RemovePlayer(clubFromID, playerID);
        }
        ClubPlayer.AddPlayer(clubToID, playerID);
        if (clubFromID != 0 && refreshClub)
        {
            populateClubTransferList(clubFromID, null);
        }
        if (refreshClub)
        {
            populateClubTransferList(clubToID, null);
        }
        int position = Player.GetPosition(playerID, true);
        short profileAge = Player.GetApproxAge(playerID);
        short rating;
        // Players under 23 are profiled at age plus two and at their rating two years ahead.
        // updateClubTransferProfile uses the same rule, so adding here and removing later hit the
        // same band.
        if (profileAge < 23)
        {
            profileAge += 2;
            rating = Player.GetRatingQuick(playerID, Game.instance.CurrentDate.AddYears(2));
        }
        else
        {
            rating = Player.GetRatingQuick(playerID, Game.instance.CurrentDate);
        }
        short playerRatingBanding = getPlayerRatingBanding(rating);
        TransferProfile transferProfile = Game.instance.getTransferProfile(clubToID);
        // The banding comes from the projected rating, and the seller's profile below is updated
        // with the same banding, so both sides stay in step.
        if (transferProfile != null && transferProfile.ratingBandings.ContainsKey(playerRatingBanding))
        {
            addPlayerToTransferProfile(transferProfile, profileAge, transferProfile.ratingBandings[playerRatingBanding], position, PlayerData.GetCountryDataID(playerID));
        }
        if (clubFromID != 0)
        {
            TransferProfile transferProfile2 = Game.instance.getTransferProfile(clubFromID);
            if (transferProfile2 != null)
            {
                if (Player.GetRatingQuick(playerID, Game.instance.CurrentDate) >= 92)
                {
                    Debug.Log("big player getting transfered...");
                }
                removePlayerFromTransferProfile(transferProfile2, profileAge, transferProfile2.ratingBandings[playerRatingBanding], position, PlayerData.GetCountryDataID(playerID));
            }
            if (refreshClub)
            {
                refreshClubTopPlayerProfile(clubFromID);
            }
        }
        if (refreshClub)
        {
            refreshClubTopPlayerProfile(clubToID);
        }
        // The buyer no longer needs to register interest, and the player leaves the managed loan
        // list wherever he came from.
        removeClubFromPlayerInterestedList(playerID, clubToID);
        removePlayerFromLoanList(playerID);
        // A respawned free agent gets status 3 and leaves club 0's pool, so later associations
        // cannot offer him again the same day.
        if (PlayerData.GetRespawned(playerID))
        {
            PlayerData.SetStatus(playerID, 3);
            PlayerStatusInfo.Init(Game.instance.ManagedClub[Game.instance.g_currUser].PlayerStatus, playerID);
            removePlayerFromClubTransferList(0, playerID);
        }
        else
        {
            PlayerStatusInfo.Init(Game.instance.ManagedClub[Game.instance.g_currUser].PlayerStatus, playerID);
        }
        int currentUserClubID = Game.GetCurrentUserClubID();
        int associationID = Club.GetAssociationID(currentUserClubID);
        // Leaving the managed club: the player comes off both managed lists and is swapped out of
        // the lineup, with the tactics screen redrawn. He also leaves the youth academy unless he
        // is only loaned out.
        if (currentUserClubID == clubFromID)
        {
            removePlayerFromTransferList(playerID);
            removePlayerFromLoanList(playerID);
            ManagedClub currentUserClub = Game.GetCurrentUserClub(Game.instance.g_currUser);
            if (currentUserClub.Lineup.Contains(playerID))
            {
                Player.SwapDepartingPlayerFromLineup(playerID, true);
                UI.GetInstance().CheckForAndCreateScreenIfNeeded(14);
                UI.GetInstance().tacticsScreen.redraw = true;
            }
            if (YouthAcademy.IsPlayerInYouthAcademy(playerID) && value != -1)
            {
                YouthAcademy.RemovePlayerFromYouthPlayersList(playerID);
            }
        }
        DateTime currentDate = Game.instance.CurrentDate;
        // An injured player who moves from the managed club's association to another gets today
        // appended as his latest injury end, so checks that read the last entry see the injury as
        // over.
        if (associationID == Club.GetAssociationID(clubFromID) && associationID != Club.GetAssociationID(clubToID) && Game.instance.g_injuredPlayers.InjuryStart.ContainsKey(playerID) && Game.instance.g_injuredPlayers.InjuryEnd[playerID].Last() > currentDate)
        {
            Game.instance.g_injuredPlayers.InjuryEnd[playerID].Add(currentDate);
        }
        // Any move out of a club for a player rated above 92 registers the buyer in
        // g_bigTransferClubs, which bars it from further headline bids this year.
        if (clubFromID != 0 && Player.GetRatingQuick(playerID, currentDate) > 92 && g_bigTransferClubs.IndexOf((short)clubToID) == -1)
        {
            g_bigTransferClubs.Add((short)clubToID);
        }
        // Except for moves valued -3 or -4, the seller is topped up. Below 18 players it gets a
        // respawn at the departing player's position. If the departing player's line falls under
        // its minimum (keepers 2, defenders 5, midfielders 5, forwards 4), it gets another respawn
        // for that line. RespawnPlayerForClub moves players with -3, which skips this block, so
        // the top-up cannot recurse.
        if (value != -3 && value != -4)
        {
            List<int> players = Club.GetPlayers(clubFromID);
            int position2 = Player.GetPosition(playerID, true);
            int genericPositionMask = Player.GetGenericPositionMask(position2);
            if (players.Count < 18)
            {
                RespawnPlayerForClub(clubFromID, (Constants.PlayerPosition)position2);
            }
            // Counts the remaining players of the departing player's generic line.
            List<int> playersByPos = Helpers.GetPlayersByPos(players, genericPositionMask, false);
            int minimumForLine = 0;
            if ((genericPositionMask & 1) != 0)
            {
                minimumForLine = 2;
            }
            else if ((genericPositionMask & 0xE) != 0)
            {
                minimumForLine = 5;
            }
            else if ((genericPositionMask & 0x1FF0) != 0)
            {
                minimumForLine = 5;
            }
            else if ((genericPositionMask & 0xE000) != 0)
            {
                minimumForLine = 4;
            }
            if (playersByPos.Count < minimumForLine)
            {
                RespawnPlayerForClub(clubFromID, (Constants.PlayerPosition)genericPositionMask);
            }
        }
        if (transfer != null && Player.GetRatingQuick(transfer.PlayersIn[0], Game.instance.CurrentDate) > 92)
        {
            Debug.Log("BIG TRANSFER...." + Player.GetName(transfer.PlayersIn[0], false) + " from " + Club.GetName((int)transfer.ClubIDOld) + " to " + Club.GetName((int)transfer.ClubIDNew) + " Player Rating of " + Player.GetRatingQuick(transfer.PlayersIn[0], Game.instance.CurrentDate) + " potential of " + Player.GetPotential(transfer.PlayersIn[0]));
        }
        return transfer;
    }

    public static void acceptContractOffer(TransferBid bid)
    {
        int buyerAssocId = Club.GetAssociationID(bid.clubidfrom);
        if (bid.clubidto != 0 && outsideTransferWindow((short)buyerAssocId))
        {
            DateTime nextWindowDate = getNextTransferWindowDate((short)buyerAssocId);
            if (nextWindowDate != DateTime.MinValue)
            {
                createPendingTransfer(bid.playerid, bid.clubidto, bid.clubidfrom, bid.amount, nextWindowDate, bid.contract);
            }
        }
        else
        {
            Transfer transfer = transferPlayer(bid.playerid, bid.clubidto, bid.clubidfrom, bid.amount);
            if (transfer == null)
            {
                return;
            }
            Messages.Add(209, bid.playerid, (int)bid.clubidfrom, (int)bid.clubidto, transfer.LoanEndDate, Player.GetFirstTeam(bid.playerid));
            ManagedClub currentUserClub = Game.instance.ManagedClub[Game.instance.g_currUser];
            if (bid.clubidto == currentUserClub.ClubID)
            {
                Player.RemoveInvalidPlayersFromLineup(bid.playerid);
                removePlayerFromInProgressList(bid.playerid);
                if (bid.amount != -1 && bid.amount != -2)
                {
                    currentUserClub.BalanceSheet[currentUserClub.CurrentBalanceSheet].TransfersIn += bid.amount;
                }
                currentUserClub.Balance += bid.amount;
            }
            else
            {
                PlayerStatusInfo.Init(currentUserClub.PlayerStatus, bid.playerid);
                Player.SetTransferDate(bid.playerid, Game.instance.CurrentDate);
                Player.SetFirstTeam(bid.playerid, false);
                Player.RemoveFromShortList(bid.playerid, false);
                Player.GetStatus(bid.playerid).wages = bid.contract.wagespw;
                removePlayerFromInProgressList(bid.playerid);
                if (bid.amount != -1 && bid.amount != -2)
                {
                    currentUserClub.BalanceSheet[currentUserClub.CurrentBalanceSheet].TransfersOut += bid.amount;
                }
                currentUserClub.BalanceSheet[currentUserClub.CurrentBalanceSheet].TransfersOut += bid.contract.signingFee;
                currentUserClub.Balance -= bid.amount + bid.contract.signingFee;
            }
            if (currentUserClub.ScoutKeepersWarned || currentUserClub.ScoutDefendersWarned || currentUserClub.ScoutMidfieldersWarned || currentUserClub.ScoutForwardsWarned)
            {
                int position = Player.GetPosition(bid.playerid, false);
                if ((position & 1) != 0)
                {
                    currentUserClub.ScoutKeepersWarned = false;
                }
                if ((position & 0x7E) != 0)
                {
                    currentUserClub.ScoutDefendersWarned = false;
                }
                if ((position & 0x1FF0) != 0)
                {
                    currentUserClub.ScoutMidfieldersWarned = false;
                }
                if ((position & 0xE000) != 0)
                {
                    currentUserClub.ScoutForwardsWarned = false;
                }
            }
        }
        bid.processed = 2;
    }

    public static void acceptContractOffer(LoanBid bid)
    {
        int buyerAssocId = Club.GetAssociationID(bid.clubidfrom);
        if (bid.clubidto != 0 && outsideTransferWindow((short)buyerAssocId))
        {
            DateTime nextWindowDate = getNextTransferWindowDate((short)buyerAssocId);
            if (nextWindowDate != DateTime.MinValue)
            {
                createPendingTransfer(bid.playerid, bid.clubidto, bid.clubidfrom, -1, nextWindowDate, bid.contract);
            }
        }
        else
        {
            Transfer transfer = transferPlayer(bid.playerid, bid.clubidto, bid.clubidfrom, -1);
            if (transfer == null)
            {
                return;
            }
            Messages.Add(209, bid.playerid, (int)bid.clubidfrom, (int)bid.clubidto, transfer.LoanEndDate, Player.GetFirstTeam(bid.playerid));
            ManagedClub currentUserClub = Game.instance.ManagedClub[Game.instance.g_currUser];
            if (bid.clubidto == currentUserClub.ClubID)
            {
                Player.RemoveInvalidPlayersFromLineup(bid.playerid);
                removePlayerFromInProgressList(bid.playerid);
            }
            else
            {
                PlayerStatusInfo.Init(currentUserClub.PlayerStatus, bid.playerid);
                Player.SetTransferDate(bid.playerid, Game.instance.CurrentDate);
                Player.SetFirstTeam(bid.playerid, false);
                Player.RemoveFromShortList(bid.playerid, false);
                Player.GetStatus(bid.playerid).wages = bid.contract.wagespw;
                removePlayerFromInProgressList(bid.playerid);
                currentUserClub.BalanceSheet[currentUserClub.CurrentBalanceSheet].TransfersOut += bid.contract.signingFee;
                currentUserClub.Balance -= bid.contract.signingFee;
            }
            if (currentUserClub.ScoutKeepersWarned || currentUserClub.ScoutDefendersWarned || currentUserClub.ScoutMidfieldersWarned || currentUserClub.ScoutForwardsWarned)
            {
                int position = Player.GetPosition(bid.playerid, false);
                if ((position & 1) != 0)
                {
                    currentUserClub.ScoutKeepersWarned = false;
                }
                if ((position & 0x7E) != 0)
                {
                    currentUserClub.ScoutDefendersWarned = false;
                }
                if ((position & 0x1FF0) != 0)
                {
                    currentUserClub.ScoutMidfieldersWarned = false;
                }
                if ((position & 0xE000) != 0)
                {
                    currentUserClub.ScoutForwardsWarned = false;
                }
            }
        }
        bid.processed = 2;
    }

    public static void rejectContractOffer(TransferBid bid, int reason, double demandedWages = 0.0)
    {
        bid.processed = 13;
        bid.contract.demandedWages = 0;
        if (demandedWages != 0.0)
        {
            bid.contract.demandedWages = (int)demandedWages;
        }
        Messages.Add(211, bid.playerid, (int)bid.clubidfrom, reason, demandedWages);
        removePlayerFromInProgressList(bid.playerid);
    }

    public static short getPlayerRatingBanding(int rating)
    {
        if (rating >= 95)
        {
            return 5;
        }
        if (rating >= 90)
        {
            return 4;
        }
        if (rating >= 85)
        {
            return 3;
        }
        if (rating >= 80)
        {
            return 2;
        }
        if (rating >= 70)
        {
            return 1;
        }
        if (rating >= 60)
        {
            return 0;
        }
        return 0;
    }

    private static void removeClubFromPlayerInterestedList(int playerId, int clubId)
    {
        if (Game.instance.g_playerdata_clubsinterested.ContainsKey(playerId))
        {
            for (int i = 0; i < Game.instance.g_playerdata_clubsinterested[playerId].Count(); i++)
            {
                if (Game.instance.g_playerdata_clubsinterested[playerId][i] == clubId)
                {
                    Game.instance.g_playerdata_clubsinterested[playerId].RemoveAt(i);
                    break;
                }
            }
        }
    }

    public static void removeUnprocessedTransferBids(int playerID, int clubID = 0)
    {
        List<TransferBid> bids = GetInstance().transferBids;
        for (int i = bids.Count; i > 0; i--)
        {
            TransferBid transferBid = bids[i - 1];
            if (transferBid.playerid == playerID && transferBid.processed == 0)
            {
                if (clubID == 0)
                {
                    bids.Splice(i - 1, 1);
                }
                else if (transferBid.clubidfrom == clubID)
                {
                    bids.Splice(i - 1, 1);
                }
            }
        }
    }

    public static void SetupPreGameLoans()
    {
        List<Transfer> history = Game.instance.g_transferhistory;
        for (int i = 0; i < history.Count; i++)
        {
            if (history[i].LoanEndDate == DateTime.MinValue)
            {
                SetupLoanReturnTransfer(history[i]);
            }
        }
    }

    public static void SetupLoanReturnTransfer(Transfer transfer)
    {
        int playerId = transfer.PlayersIn[0];
        DateTime loanEndDate = DateTime.MinValue;
        DateTime currentDate = Game.instance.CurrentDate;
        int year = currentDate.Year;
        int month = currentDate.Month;
        if (transfer.ClubIDNew == 0)
        {
            return;
        }
        LeagueData leagueData = Game.instance.g_LeagueData[Club.GetLeagueDataId(transfer.ClubIDNew)];
        if (leagueData == null)
        {
            return;
        }
        DateTime nthDayOfMonth = Helpers.GetNthDayOfMonth(1, DayOfWeek.Saturday, leagueData.SeasonOneEnd, year);
        if (nthDayOfMonth < currentDate)
        {
            loanEndDate = Helpers.GetNthDayOfMonth(1, DayOfWeek.Saturday, leagueData.SeasonOneEnd, year + 1);
        }
        else
        {
            loanEndDate = nthDayOfMonth;
        }
        transfer.LoanEndDate = loanEndDate;
        createPendingTransfer(playerId, transfer.ClubIDNew, transfer.ClubIDOld, -2, loanEndDate);
    }

    public static void createPendingTransfer(int playerId, int clubIdFrom, int clubIdTo, int amount, DateTime date, ContractInfo contract = null)
    {
        int currentUserClubID = Game.GetCurrentUserClubID();
        if (clubIdTo == currentUserClubID && amount != -1 && amount != -2)
        {
            ManagedClub currentUserClub = Game.instance.ManagedClub[0];
            int totalCost = amount;
            if (contract != null)
            {
                totalCost += contract.signingFee;
            }
            if (currentUserClub.Balance - (double)totalCost < 0.0)
            {
                Messages.Add(230, currentUserClubID, playerId, clubIdFrom);
                return;
            }
            Game.instance.ScheduleMessage(new object[] { 241, playerId, date }, date.AddSeconds(-604800.0));
        }
        PendingTransfer pendingTransfer = new PendingTransfer();
        pendingTransfer.ClubIdOld = (short)clubIdFrom;
        pendingTransfer.ClubIdNew = (short)clubIdTo;
        pendingTransfer.PlayersIn.Add(playerId);
        pendingTransfer.Amount = amount;
        pendingTransfer.Date = date;
        if (contract != null)
        {
            pendingTransfer.Contract = contract;
        }
        if (amount != -1 && amount != -2)
        {
            if (currentUserClubID == clubIdTo)
            {
                Messages.Add(226, currentUserClubID, playerId, clubIdFrom, date);
            }
            else if (currentUserClubID == clubIdFrom)
            {
                Messages.Add(227, currentUserClubID, playerId, clubIdTo, date);
            }
        }
        if (!GetInstance().g_pendingTransfers.ContainsKey(date))
        {
            GetInstance().g_pendingTransfers.Add(date, new PendingTransferList());
            GetInstance().g_pendingTransfers[date].List.Add(pendingTransfer);
        }
        else
        {
            GetInstance().g_pendingTransfers[date].List.Add(pendingTransfer);
        }
        PlayerData.SetPendingTransferExists(playerId, true);
    }

    public static bool TransferWindowClosesToday(int associationID)
    {
        return isLastDayOfTransferWindow((short)associationID, Game.instance.CurrentDate);
    }

    public static ListString GetLoanedOutPlayerList(int clubID, DateTime thedate)
    {
        if (thedate == DateTime.MinValue)
        {
            thedate = Game.instance.CurrentDate;
        }
        List<Transfer> history = Game.instance.g_transferhistory;
        List<Transfer> activeLoans = new List<Transfer>();
        for (int i = 0; i < history.Count; i++)
        {
            if (history[i].ClubIDOld == clubID && history[i].LoanEndDate != DateTime.MinValue && history[i].LoanEndDate > thedate)
            {
                activeLoans.Add(new Transfer(history[i]));
            }
        }
        ListString listString = new ListString();
        int j = 0;
        while (j < activeLoans.Count)
        {
            if (j == 4 && activeLoans.Count > 5)
            {
                listString.Add(Translation.GetText("and-others"));
                break;
            }
            var transfer = activeLoans[j];
            var playerIn = transfer.PlayersIn[0];
            var loanClub = transfer.ClubIDNew;
            var dateEnd = transfer.LoanEndDate;

            string template = Translation.GetText("string-msg-loaned-out-2");
            var replacements = new Dictionary<string, string>
            {
                {
                    "Player Name",
                    Player.GetLink(playerIn)
                },
                {
                    "Club Name",
                    Club.GetLink(loanClub)
                },
                {
                    "Date",
                    dateEnd.ToString("dd/MM/yyyy")
                }
            };
            listString.Add(Translation.TemplateReplace(template, replacements));
            j++;
        }
        if (listString.Count() > 0)
        {
            listString.Add(Translation.GetText("view-squad-page-more-details"));
        }
        return listString;
    }

    public static int GetClubNumberOfLoanedInPlayers(int clubId)
    {
        int loanedIn = 0;
        List<int> players = Club.GetPlayers(clubId);
        for (int i = 0; i < players.Count; i++)
        {
            if (PlayerData.GetOnLoan(players[i]))
            {
                loanedIn++;
            }
        }
        return loanedIn;
    }

    public static int GetNumberActiveLoanInBids(int clubId)
    {
        int activeBids = 0;
        for (int i = 0; i < GetInstance().loanBids.Count; i++)
        {
            LoanBid loanBid = GetInstance().loanBids[i];
            if (loanBid.clubidfrom == clubId && (loanBid.processed == 0 || loanBid.processed == 1 || loanBid.processed == 3))
            {
                activeBids++;
            }
        }
        return activeBids;
    }

    public static int GetPlayerRatingForClub(int playerid, int clubidfrom)
    {
        return GetPlayerRatingForClub(playerid, clubidfrom, false);
    }

    public static int GetPlayerRatingForClub(int playerid, int clubidfrom, bool isListed)
    {
        Helpers.NotImplemented();
        return 50;
    }

    public static bool IsPlayerOnTransferList(int playerid, bool forUIPurposes = true)
    {
        return IsPlayerOnTransferList(playerid, (int)Player.GetClubID(playerid), forUIPurposes);
    }

    public static bool IsPlayerOnTransferList(int playerid, int clubid, bool forUIPurposes = true)
    {
        if (clubid == Game.GetCurrentUserClubID())
        {
            for (int i = 0; i < GetInstance().transferList.Count; i++)
            {
                if (instance.transferList[i] == playerid)
                {
                    return true;
                }
            }
        }
        else
        {
            List<int> transferList = Game.instance.getTransferList(clubid);
            if (transferList != null && transferList.IndexOf(playerid) != -1)
            {
                int ratingQuick = Player.GetRatingQuick(playerid, Game.instance.CurrentDate);
                if (forUIPurposes && (ratingQuick >= 87 || (ratingQuick >= 81 && Player.GetApproxAge(playerid) <= 23)))
                {
                    return false;
                }
                return true;
            }
        }
        return false;
    }

    public static bool isPlayerOnLoanList(int playerId)
    {
        bool result = false;
        int clubID = Player.GetClubID(playerId);
        if (clubID != 0)
        {
            List<int> loanList;
            int i;
            if (Game.instance.ManagedClub[0].ClubID == clubID)
            {
                loanList = GetInstance().loanList;
                for (i = loanList.Count; i > 0; i--)
                {
                    if (loanList[i - 1] == playerId)
                    {
                        result = true;
                        break;
                    }
                }
            }
            else
            {
                TransferProfile transferProfile = Game.instance.getTransferProfile(clubID);
                if (transferProfile != null)
                {
                    loanList = transferProfile.loanCandidates;
                    for (i = loanList.Count; i > 0; i--)
                    {
                        if (loanList[i - 1] == playerId)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
        }
        return result;
    }

    public static void removePlayerFromLoanList(int playerId)
    {
        int index = instance.loanList.IndexOf(playerId);
        if (index != -1)
        {
            instance.loanList.RemoveAt(index);
        }
    }

    public static void removePlayerFromClubTransferList(int clubId, int playerId)
    {
        if (Game.instance.g_clubdata_transferlist.ContainsKey(clubId) && Game.instance.g_clubdata_transferlist[clubId].List != null)
        {
            int index = Game.instance.g_clubdata_transferlist[clubId].IndexOf(playerId);
            if (index != -1)
            {
                Game.instance.g_clubdata_transferlist[clubId].RemoveAt(index);
            }
        }
        if (clubId == Game.instance.ManagedClub[0].ClubID)
        {
            removePlayerFromTransferList(playerId);
        }
    }

    public static void removePlayerFromTransferList(int playerId)
    {
        int index = instance.transferList.IndexOf(playerId);
        if (index != -1)
        {
            instance.transferList.RemoveAt(index);
        }
    }

    public static bool RespawnPlayerForClub(int clubid, Constants.PlayerPosition pos)
    {
        if (clubid == Game.instance.ManagedClub[0].ClubID)
        {
            return giveRespawnToManagedClub(clubid, (int)pos) > 0;
        }
        int positionMask = (int)pos;
        int respawnedId = 0;
        int seed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(clubid + positionMask);
        int searchStartId = Math.Max(1, Game.instance.g_PlayerData_NextPlayerID - Game.instance.Random.GetRand(1000, 2000));
        for (int i = searchStartId; i < Game.instance.g_PlayerData_NextPlayerID; i++)
        {
            if (!PlayerData.HasRespawnedAnotherPlayer(i) && (positionMask == 0 || (PlayerData.GetPosition(i) & positionMask) > 0) && Player.GetPotential(i) < 80)
            {
                respawnedId = Generator.RespawnPlayer(i, Game.instance.CurrentDate, 18, Club.GetCountryDataID(clubid), -1);
                break;
            }
        }
        if (respawnedId > 0)
        {
            transferPlayer(respawnedId, 0, clubid, -3);
        }
        Game.instance.Random.SetSeed(seed);
        return respawnedId > 0;
    }

    public static bool transferWindowsExist(short associd)
    {
        return g_transferWindows.ContainsKey(associd) && g_transferWindows[associd].Count > 0;
    }

    public static DateTime calculateCurrentTransferWindowEndDate(short associd)
    {
        DateTime endDate = DateTime.MinValue;
        DateTime currentDate = Game.instance.CurrentDate;
        int windowCount = 0;
        int day;
        int month;
        if (transferWindowsExist(associd))
        {
            day = currentDate.Day;
            month = currentDate.Month;
            windowCount = g_transferWindows[associd].Count;
            for (int i = 0; i < windowCount; i++)
            {
                TransferWindow transferWindow = g_transferWindows[associd][i];
                int startDay = transferWindow.startDay;
                int startMonth = transferWindow.startMonth;
                int endDay = transferWindow.endDay;
                int endMonth = transferWindow.endMonth;
                if (startMonth <= endMonth)
                {
                    if (month >= startMonth && month <= endMonth && ((month != startMonth && month != endMonth) || ((month == startMonth && day >= startDay) || (month == endMonth && day <= endDay))))
                    {
                        endDate = new DateTime(currentDate.Year, endMonth, endDay, 23, 59, 0);
                    }
                }
                else if (startMonth > endMonth && (month >= startMonth || month <= endMonth) && ((month != startMonth && month != endMonth) || ((month == startMonth && day >= startDay) || (month == endMonth && day <= endDay))))
                {
                    if (month >= startMonth)
                    {
                        try
                        {
                            endDate = new DateTime(currentDate.Year + 1, endMonth, endDay, 23, 59, 0);
                        }
                        catch (Exception)
                        {
                            if (endMonth == 2 && endDay == 29)
                            {
                                endDate = new DateTime(currentDate.Year + 1, endMonth, endDay - 1, 23, 59, 0);
                            }
                        }
                    }
                    else
                    {
                        endDate = new DateTime(currentDate.Year, endMonth, endDay, 23, 59, 0);
                    }
                }
            }
        }
        return endDate;
    }

    public static DateTime calculateNextTransferWindowDate(short associd)
    {
        DateTime nextDate = DateTime.MinValue;
        DateTime currentDate = Game.instance.CurrentDate;
        if (g_transferWindows.ContainsKey(associd))
        {
            int day = currentDate.Day;
            int month = currentDate.Month;
            int count = g_transferWindows[associd].Count;
            for (int i = 0; i < count; i++)
            {
                TransferWindow transferWindow = g_transferWindows[associd][i];
                if (transferWindow.startMonth == month && transferWindow.startDay > day)
                {
                    nextDate = new DateTime(currentDate.Year, month, transferWindow.startDay);
                    break;
                }
                if (transferWindow.startMonth > month)
                {
                    nextDate = new DateTime(currentDate.Year, transferWindow.startMonth, transferWindow.startDay);
                    break;
                }
            }
            if (nextDate == DateTime.MinValue && g_transferWindows[associd].Count > 0)
            {
                int day2 = g_transferWindows[associd][0].startDay;
                int month2 = g_transferWindows[associd][0].startMonth;
                nextDate = new DateTime(currentDate.Year + 1, month2, day2);
            }
        }
        return nextDate;
    }

    public static bool outsideTransferWindow(short associd)
    {
        if (g_transferWindowEndDates.ContainsKey(associd))
        {
            return g_transferWindowEndDates[associd] == DateTime.MinValue;
        }
        return true;
    }

    public static bool isFirstDayOfTransferWindow(short associd, DateTime date)
    {
        bool result = false;
        if (g_transferWindowNextStartDates.ContainsKey(associd) && g_transferWindowNextStartDates[associd].Date == date.Date)
        {
            result = true;
        }
        return result;
    }

    public static bool isLastDayOfTransferWindow(short associd, DateTime date)
    {
        bool result = false;
        if (g_transferWindowEndDates.ContainsKey(associd) && g_transferWindowEndDates[associd].Date == date.Date)
        {
            result = true;
        }
        return result;
    }

    public static DateTime getNextTransferWindowDate(short associd)
    {
        if (g_transferWindowNextStartDates.ContainsKey(associd))
        {
            return g_transferWindowNextStartDates[associd];
        }
        return DateTime.MinValue;
    }

    public static DateTime getCurrentTransferWindowEndDate(short associd)
    {
        if (g_transferWindowEndDates.ContainsKey(associd))
        {
            return g_transferWindowEndDates[associd];
        }
        return DateTime.MinValue;
    }

    public static void SetupPartnerAssociations()
    {
        short eng = (short)CountryData.GetCountryIDFromCode("ENG");
        short sco = (short)CountryData.GetCountryIDFromCode("SCO");
        short wal = (short)CountryData.GetCountryIDFromCode("WAL");
        short esp = (short)CountryData.GetCountryIDFromCode("ESP");
        short arg = (short)CountryData.GetCountryIDFromCode("ARG");
        short bra = (short)CountryData.GetCountryIDFromCode("BRA");
        short usa = (short)CountryData.GetCountryIDFromCode("USA");
        short ita = (short)CountryData.GetCountryIDFromCode("ITA");
        short por = (short)CountryData.GetCountryIDFromCode("POR");
        short jpn = (short)CountryData.GetCountryIDFromCode("JPN");
        short fra = (short)CountryData.GetCountryIDFromCode("FRA");
        short ned = (short)CountryData.GetCountryIDFromCode("NED");
        short ger = (short)CountryData.GetCountryIDFromCode("GER");
        short scg = (short)CountryData.GetCountryIDFromCode("SCG");
        short aut = (short)CountryData.GetCountryIDFromCode("AUT");
        short gre = (short)CountryData.GetCountryIDFromCode("GRE");
        g_internationalTransferAssociationPartners.Add(eng, new List<short>
            {
                sco,
                wal,
                esp,
                arg,
                bra
            });
        g_internationalTransferAssociationPartners.Add(esp, new List<short>
            {
                por,
                eng,
                ita
            });
        g_internationalTransferAssociationPartners.Add(arg, new List<short>
            {
                ita,
                bra,
                esp
            });
        g_internationalTransferAssociationPartners.Add(bra, new List<short>
            {
                por,
                arg,
                jpn
            });
        g_internationalTransferAssociationPartners.Add(fra, new List<short>
            {
                por,
                esp,
                eng
            });
        g_internationalTransferAssociationPartners.Add(ger, new List<short>
            {
                eng,
                fra,
                ita,
                ned
            });
        g_internationalTransferAssociationPartners.Add(usa, new List<short>
            {
                eng,
                arg,
                sco
            });
        g_internationalTransferAssociationPartners.Add(scg, new List<short>
            {
                ita,
                aut,
                gre
            });
    }

    public static void updateTransferProfile(bool setOriginalRatings, int associd = -1)
    {
        List<int> continentalClubs = new List<int>();
        foreach (ContinentalComp competition in Game.instance.g_continentalCompetitions.Values)
        {
            if (competition != null)
            {
                continentalClubs.AddRange(competition.clubs);
            }
        }
        List<int> chosenCountries = Game.instance.ChosenCountries;
        foreach (int key in Game.instance.g_ClubData.Keys)
        {
            if (chosenCountries.Contains(Club.GetAssociationID(key)) || continentalClubs.Contains(key))
            {
                updateClubTransferProfile(key, setOriginalRatings);
            }
        }
    }

    public static void updateClubTransferProfile(int clubid, bool setOriginalRatings)
    {
        int clubID = Game.instance.ManagedClub[0].ClubID;
        TransferProfile transferProfile = Game.instance.getTransferProfile(clubid);
        if (transferProfile == null)
        {
            Game.instance.g_clubdata_transferprofile.Add(clubid, new TransferProfile());
            transferProfile = Game.instance.getTransferProfile(clubid);
        }
        else
        {
            resetCurrentTransferProfile(transferProfile);
        }
        List<int> players = Club.GetPlayers(clubid);
        for (int i = 0; i < players.Count; i++)
        {
            int playerId = players[i];
            short rating = PlayerData.GetRating(playerId);
            short profileRating = rating;
            int position = PlayerData.GetPosition(playerId);
            short countryDataID = PlayerData.GetCountryDataID(playerId);
            short age = Player.GetApproxAge(playerId);
            short profileAge = age;
            if (age < 23)
            {
                profileAge += 2;
                profileRating = Player.GetRatingQuick(playerId, Game.instance.CurrentDate.AddYears(2));
            }
            if (setOriginalRatings)
            {
                transferProfile.originalAverageAge += age;
                transferProfile.originalNumPlayers++;
                transferProfile.originalRatingBandings = addPlayertoProfileBandingArray(transferProfile.originalRatingBandings, rating, position, countryDataID);
            }
            if (transferProfile.ratingBandings.Count == 0)
            {
                transferProfile.ratingBandings = resetProfileBanding();
            }

            addPlayerToTransferProfile(transferProfile, profileAge,
                transferProfile.ratingBandings[getPlayerRatingBanding(profileRating)], position, countryDataID);
            if (Player.GetRetirementAge(playerId) - age <= 2)
            {
                if (clubid == clubID)
                {
                    var playerStatusInfo = Player.GetStatus(playerId);
                    if (!playerStatusInfo.retirementWarned)
                    {
                        playerStatusInfo.retirementWarned = true;
                    }
                }
                var banding = getPlayerRatingBanding(Player.GetRatingQuick(playerId, Game.instance.CurrentDate));

                removePlayerFromTransferProfile(transferProfile, Player.GetRatingQuick(playerId, Game.instance.CurrentDate),
                    transferProfile.ratingBandings[banding],
                    Player.GetPosition(playerId), countryDataID);
            }
            bool isLongTermInjured = false;
            if (clubid == clubID)
            {
                var injuryEnds = Game.instance.g_injuredPlayers.InjuryEnd;
                if (injuryEnds.ContainsKey(playerId))
                {
                    int count = injuryEnds[playerId].Count();
                    if (injuryEnds[playerId][count - 1].ToFileTimeUtc() - Game.instance.CurrentDate.ToFileTimeUtc() > 2592000L)
                    {
                        isLongTermInjured = true;
                    }
                }
            }
            if (isLongTermInjured)
            {
                if (clubid == clubID)
                {
                    var playerStatusInfo = Player.GetStatus(playerId);
                    if (!playerStatusInfo.injuryWarned)
                    {
                        playerStatusInfo.injuryWarned = true;
                    }
                }
                var banding = getPlayerRatingBanding(Player.GetRatingQuick(playerId, Game.instance.CurrentDate));

                removePlayerFromTransferProfile(transferProfile, Player.GetApproxAge(playerId), transferProfile.ratingBandings[banding], Player.GetPosition(playerId, true),
                    countryDataID);
            }
            short countryDataID2 = PlayerData.GetCountryDataID(playerId);

            if (setOriginalRatings)
            {
                if (!transferProfile.originalNationalities.ContainsKey(countryDataID2))
                {
                    transferProfile.originalNationalities.Add(countryDataID2, 1);
                }
                else
                {
                    transferProfile.originalNationalities[countryDataID2]++;
                }
            }
            if (!transferProfile.nationalities.ContainsKey(countryDataID2))
            {
                transferProfile.nationalities.Add(countryDataID2, 1);
            }
            else
            {
                transferProfile.nationalities[countryDataID2]++;
            }
        }
        refreshClubTopPlayerProfile(clubid);
        if (setOriginalRatings)
        {
            transferProfile.originalAverageAge = (short)(transferProfile.originalAverageAge / transferProfile.originalNumPlayers);
        }
        int reputation = Club.GetReputation(clubid);
        if (reputation >= 20)
        {
            transferProfile.ratingBandings[0] = transferProfile.originalRatingBandings[0];
            transferProfile.ratingBandings[1] = transferProfile.originalRatingBandings[1];
        }
        else if (reputation == 13)
        {
            transferProfile.ratingBandings[5] = transferProfile.originalRatingBandings[5];
        }
        else if (reputation < 10)
        {
            transferProfile.ratingBandings[2] = transferProfile.originalRatingBandings[2];
            transferProfile.ratingBandings[3] = transferProfile.originalRatingBandings[3];
            transferProfile.ratingBandings[4] = transferProfile.originalRatingBandings[4];
            transferProfile.ratingBandings[5] = transferProfile.originalRatingBandings[5];
        }
    }

    public static void SendPlayerRetirementWarningMessages()
    {
        int clubID = Game.instance.ManagedClub[0].ClubID;
        foreach (int item in Club.GetPlayers(clubID))
        {
            if (Player.GetStatus(item).retirementWarned)
            {
                Messages.Add(219, item, clubID);
            }
        }
    }

    private static void resetCurrentTransferProfile(TransferProfile profile)
    {
        if (profile != null)
        {
            profile.averageAge = 0;
            profile.nationalities = new Dictionary<short, short>();
            profile.numPlayers = 0;
            profile.ratingBandings = resetProfileBanding();
        }
    }

    public static Dictionary<short, RatingBanding> resetProfileBanding()
    {
        return new Dictionary<short, RatingBanding>
        {
            {
                0, new RatingBanding()
            },
            {
                1, new RatingBanding()
            },
            {
                2, new RatingBanding()
            },
            {
                3, new RatingBanding()
            },
            {
                4, new RatingBanding()
            },
            {
                5, new RatingBanding()
            }
        };
    }

    private static Dictionary<short, RatingBanding> addPlayertoProfileBandingArray(Dictionary<short, RatingBanding> bandings, short rating, int playerpos, short nationality)
    {
        if (!bandings.ContainsKey(0))
        {
            bandings = resetProfileBanding();
        }
        addPlayertoRatingBanding(bandings[getPlayerRatingBanding(rating)], playerpos, nationality);
        return bandings;
    }

    private static void addPlayertoRatingBanding(RatingBanding banding, int playerpos, short nationality = -1)
    {
        if ((playerpos & 1) != 0)
        {
            banding.numKeepers++;
        }
        else if ((playerpos & 0x7E) != 0)
        {
            banding.numDefenders++;
        }
        else if ((playerpos & 0x1FF0) != 0)
        {
            banding.numMidfielders++;
        }
        else if ((playerpos & 0xE000) != 0)
        {
            banding.numForwards++;
        }
        if (nationality != -1)
        {
            if (!banding.nationalities.ContainsKey(nationality))
            {
                banding.nationalities.Add(nationality, 1);
            }
            else
            {
                banding.nationalities[nationality]++;
            }
        }
    }

    private static void addPlayerToTransferProfile(TransferProfile profile, short playerage, RatingBanding banding = null, int playerpos = -1, short nationality = -1)
    {
        var totalAge = (short)(profile.averageAge * profile.numPlayers);
        profile.numPlayers++;
        profile.averageAge = (short)((totalAge + playerage) / profile.numPlayers);
        if (banding != null && playerpos != -1 && nationality != -1)
        {
            addPlayertoRatingBanding(banding, playerpos, nationality);
        }
    }

    private static void removePlayerFromTransferProfile(TransferProfile profile, short playerage, RatingBanding banding = null, int playerpos = -1, short nationality = -1)
    {
        var totalAge = profile.averageAge * profile.numPlayers;
        if (profile.numPlayers == 1)
        {
            profile.averageAge = 0;
        }
        else
        {
            profile.numPlayers--;
            profile.averageAge = (short)((totalAge - playerage) / profile.numPlayers);
        }
        if (banding != null && playerpos != -1 && nationality != -1)
        {
            removePlayerFromRatingBanding(banding, playerpos, nationality);
        }
    }

    private static void removePlayerFromRatingBanding(RatingBanding banding, int playerpos, short nationality)
    {
        if ((playerpos & 1) != 0)
        {
            banding.numKeepers--;
        }
        else if ((playerpos & 0x7E) != 0)
        {
            banding.numDefenders--;
        }
        else if ((playerpos & 0x1FF0) != 0)
        {
            banding.numMidfielders--;
        }
        else if ((playerpos & 0xE000) != 0)
        {
            banding.numForwards--;
        }
        if (banding.nationalities.ContainsKey(nationality))
        {
            banding.nationalities[nationality]--;
        }
    }

    private static void refreshClubTopPlayerProfile(int clubid)
    {
        var transferProfile = Game.instance.getTransferProfile(clubid);
        if (transferProfile == null)
        {
            return;
        }
        transferProfile.loanCandidates.Clear();
        List<int> topPlayers = Club.GetPlayers(clubid);
        topPlayers = Util.SortListDescending(topPlayers);
        if (topPlayers.Count > 18)
        {
            topPlayers = topPlayers.Splice(0, 18);
            int protectedCount = (Club.GetReputation(clubid) == 20) ? 7 : 0;
            if (protectedCount < topPlayers.Count)
            {
                topPlayers = topPlayers.Splice(protectedCount, topPlayers.Count - protectedCount);
            }
            transferProfile.loanCandidates = topPlayers.Slice(0, topPlayers.Count).ToList();
            int count = topPlayers.Count;
            for (int i = 0; i < count; i++)
            {
                if (!PlayerData.GetOnLoan(topPlayers[i]) && Player.GetPotential(topPlayers[i]) - Player.GetRatingQuick(topPlayers[i], Game.instance.CurrentDate) >= 5 && !Player.GetInDecline(topPlayers[i], Game.instance.CurrentDate) && (Game.instance.CurrentDate - PlayerData.GetLastTransferDate(topPlayers[i])).TotalDays <= 182.5 && Player.GetRetirementAge(topPlayers[i]) - Player.GetApproxAge(topPlayers[i]) >= 2)
                {
                    continue;
                }
                transferProfile.loanCandidates.RemoveAt(transferProfile.loanCandidates.IndexOf(topPlayers[i]));
            }
        }
        transferProfile.topPlayersRatingAverage = 0;
        transferProfile.numTopKeepers = 0;
        transferProfile.topKeeperRatingAverage = 0;
        transferProfile.numTopDefenders = 0;
        transferProfile.topDefenderRatingAverage = 0;
        transferProfile.numTopMidfielders = 0;
        transferProfile.topMidfielderRatingAverage = 0;
        transferProfile.numTopForwards = 0;
        transferProfile.topForwardRatingAverage = 0;
        int count2 = topPlayers.Count;
        for (int j = 0; j < count2; j++)
        {
            int playerId = topPlayers[j];
            int position = Player.GetPosition(playerId, true);
            short ratingQuick = Player.GetRatingQuick(playerId, Game.instance.CurrentDate);
            transferProfile.topPlayersRatingAverage += ratingQuick;
            if ((position & 1) != 0)
            {
                transferProfile.topKeeperRatingAverage += ratingQuick;
                transferProfile.numTopKeepers++;
            }
            else if ((position & 0x7E) != 0)
            {
                transferProfile.topDefenderRatingAverage += ratingQuick;
                transferProfile.numTopDefenders++;
            }
            else if ((position & 0x1FF0) != 0)
            {
                transferProfile.topMidfielderRatingAverage += ratingQuick;
                transferProfile.numTopMidfielders++;
            }
            else
            {
                transferProfile.topForwardRatingAverage += ratingQuick;
                transferProfile.numTopForwards++;
            }
        }
        if (topPlayers.Count != 0)
        {
            transferProfile.topPlayersRatingAverage /= (short)topPlayers.Count;
        }
        if (transferProfile.numTopKeepers != 0)
        {
            transferProfile.topKeeperRatingAverage /= transferProfile.numTopKeepers;
        }
        if (transferProfile.numTopDefenders != 0)
        {
            transferProfile.topDefenderRatingAverage /= transferProfile.numTopDefenders;
        }
        if (transferProfile.numTopMidfielders != 0)
        {
            transferProfile.topMidfielderRatingAverage /= transferProfile.numTopMidfielders;
        }
        if (transferProfile.numTopForwards != 0)
        {
            transferProfile.topForwardRatingAverage /= transferProfile.numTopForwards;
        }
    }

    private static void updateAllClubTransferList()
    {
        int g_ClubDataLastClubIndex = Game.instance.g_ClubDataLastClubIndex;
        for (int i = 1; i <= g_ClubDataLastClubIndex; i++)
        {
            if (Club.Exists(i))
            {
                populateClubTransferList(i);
            }
        }
    }

    public static List<int> AscPlayerRatings(List<int> players)
    {
        Dictionary<int, int> scores = new Dictionary<int, int>();
        for (int i = 0; i < players.Count; i++)
        {
            if (Player.GetAge(players[i]) < 30)
            {
                int ratingQuick = Player.GetRatingQuick(players[i], Game.instance.CurrentDate);
                int potential = Player.GetPotential(players[i]);
                int value = (ratingQuick + potential) / 2;
                if (!scores.ContainsKey(players[i]))
                {
                    scores.Add(players[i], value);
                }
            }
        }
        scores.OrderBy((KeyValuePair<int, int> i) => i.Value).ToDictionary((KeyValuePair<int, int> i) => i.Key, (KeyValuePair<int, int> i) => i.Value);
        return scores.Keys.ToList();
    }

    private static void populateClubTransferList(int clubid, Dictionary<short, RatingBanding> requiredBands = null)
    {
        if (!Club.Exists(clubid))
        {
            return;
        }
        TransferProfile transferProfile = Game.instance.getTransferProfile(clubid);
        if (transferProfile == null)
        {
            return;
        }
        Dictionary<short, RatingBanding> originalRatingBandings = transferProfile.originalRatingBandings;
        var ratingBandings = transferProfile.ratingBandings;
        Game.instance.g_clubdata_transferlist[clubid] = new ListInt();
        clubPlayerList = Club.GetPlayers(clubid);
        clubPlayerArray = new int[clubPlayerList.Count];
        for (int i = 0; i < clubPlayerArray.Length; i++)
        {
            clubPlayerArray[i] = clubPlayerList[i];
        }
        if (clubPlayerList.Count < minimumSquadSize(clubid))
        {
            return;
        }
        clubPlayerList = AscPlayerRatings(clubPlayerList);
        if (requiredBands == null)
        {
            requiredBands = getRatingBandDiffereces(originalRatingBandings, ratingBandings);
        }
        bool listedInPass = false;
        int listingChance = 3;
        for (short band = 0; band < 6; band = (short)(band + 1))
        {
            RatingBanding ratingBanding = requiredBands[band];
            int extraListingChance = 10;
            bool extraKeeper = Game.instance.Random.GetRand(extraListingChance) == 0;
            bool extraDefender = Game.instance.Random.GetRand(extraListingChance) == 0;
            bool extraMidfielder = Game.instance.Random.GetRand(extraListingChance) == 0;
            bool extraForward = Game.instance.Random.GetRand(extraListingChance) == 0;
            int keepersNeeded = ratingBanding.numKeepers;
            int defendersNeeded = ratingBanding.numDefenders;
            int midfieldersNeeded = ratingBanding.numMidfielders;
            int forwardsNeeded = ratingBanding.numForwards;
            if (extraKeeper)
            {
                keepersNeeded--;
            }
            if (extraDefender)
            {
                defendersNeeded--;
            }
            if (extraMidfielder)
            {
                midfieldersNeeded--;
            }
            if (extraForward)
            {
                forwardsNeeded--;
            }
            if (keepersNeeded >= 0 && defendersNeeded >= 0 && midfieldersNeeded >= 0 && forwardsNeeded >= 0)
            {
                continue;
            }
            listedInPass = true;
            while (keepersNeeded < 0 && listedInPass)
            {
                listedInPass = false;
                for (int j = 0; j < clubPlayerList.Count; j++)
                {
                    int playerId = clubPlayerList[j];
                    if (PlayerData.GetOnLoan(playerId) || Player.GetAge(playerId) >= 37 || (PlayerData.GetPosition(playerId) & 1) == 0 || playerIsTransferBanned(playerId) || getPlayerRatingBanding(Player.GetRatingQuick(playerId, Game.instance.CurrentDate)) != band)
                    {
                        continue;
                    }
                    if (!Game.instance.g_clubdata_transferlist.ContainsKey(clubid))
                    {
                        Game.instance.g_clubdata_transferlist.Add(clubid, new ListInt());
                    }
                    Game.instance.g_clubdata_transferlist[clubid].Add(playerId);
                    clubPlayerList.Splice(j, 1);
                    keepersNeeded++;
                    listedInPass = true;
                    break;
                }
            }
            listedInPass = true;
            while (defendersNeeded < 0 && listedInPass)
            {
                listedInPass = false;
                for (int k = 0; k < clubPlayerList.Count; k++)
                {
                    int playerId = clubPlayerList[k];
                    if (PlayerData.GetOnLoan(playerId) || Player.GetAge(playerId) >= 37 || (PlayerData.GetPosition(playerId) & 0x7E) == 0 || playerIsTransferBanned(playerId) || getPlayerRatingBanding(Player.GetRatingQuick(playerId, Game.instance.CurrentDate)) != band)
                    {
                        continue;
                    }
                    if (!Game.instance.g_clubdata_transferlist.ContainsKey(clubid))
                    {
                        Game.instance.g_clubdata_transferlist.Add(clubid, new ListInt());
                    }
                    if (Game.instance.Random.GetRand(listingChance) == 0)
                    {
                        Game.instance.g_clubdata_transferlist[clubid].Add(playerId);
                        clubPlayerList.Splice(k, 1);
                        defendersNeeded++;
                        listedInPass = true;
                        break;
                    }
                }
            }
            listedInPass = true;
            while (midfieldersNeeded < 0 && listedInPass)
            {
                listedInPass = false;
                for (int l = 0; l < clubPlayerList.Count; l++)
                {
                    int playerId = clubPlayerList[l];
                    if (PlayerData.GetOnLoan(playerId) || Player.GetAge(playerId) >= 37 || (PlayerData.GetPosition(playerId) & 0x1FF0) == 0 || playerIsTransferBanned(playerId) || getPlayerRatingBanding(Player.GetRatingQuick(playerId, Game.instance.CurrentDate)) != band)
                    {
                        continue;
                    }
                    if (!Game.instance.g_clubdata_transferlist.ContainsKey(clubid))
                    {
                        Game.instance.g_clubdata_transferlist.Add(clubid, new ListInt());
                    }
                    if (Game.instance.Random.GetRand(listingChance) == 0)
                    {
                        Game.instance.g_clubdata_transferlist[clubid].Add(playerId);
                        clubPlayerList.Splice(l, 1);
                        midfieldersNeeded++;
                        listedInPass = true;
                        break;
                    }
                }
            }
            listedInPass = true;
            while (forwardsNeeded < 0 && listedInPass)
            {
                listedInPass = false;
                for (int m = 0; m < clubPlayerList.Count; m++)
                {
                    int playerId = clubPlayerList[m];
                    if (PlayerData.GetOnLoan(playerId) || Player.GetAge(playerId) >= 37 || (PlayerData.GetPosition(playerId) & 0xE000) == 0 || playerIsTransferBanned(playerId) || getPlayerRatingBanding(Player.GetRatingQuick(playerId, Game.instance.CurrentDate)) != band)
                    {
                        continue;
                    }
                    if (!Game.instance.g_clubdata_transferlist.ContainsKey(clubid))
                    {
                        Game.instance.g_clubdata_transferlist.Add(clubid, new ListInt());
                    }
                    if (Game.instance.Random.GetRand(listingChance) == 0)
                    {
                        Game.instance.g_clubdata_transferlist[clubid].Add(playerId);
                        clubPlayerList.Splice(m, 1);
                        forwardsNeeded++;
                        listedInPass = true;
                        break;
                    }
                }
            }
        }
        for (int n = 0; n < clubPlayerList.Count; n++)
        {
            if (Player.GetRatingQuick(clubPlayerList[n], Game.instance.CurrentDate) >= 92 && (PlayerData.GetPosition(clubPlayerList[n]) & 1) == 0 && Player.GetAge(clubPlayerList[n]) >= 37 && Game.instance.Random.GetRand(3) == 0 && Game.instance.g_clubdata_transferlist[clubid].IndexOf(clubPlayerList[n]) == -1)
            {
                Game.instance.g_clubdata_transferlist[clubid].Add(clubPlayerList[n]);
            }
        }
    }

    private static int minimumSquadSize(int clubid)
    {
        int reputation = Club.GetReputation(clubid);
        if (reputation == 20)
        {
            return 25;
        }
        if (reputation > 13)
        {
            return 20;
        }
        return 15;
    }

    private static Dictionary<short, RatingBanding> getRatingBandDiffereces(Dictionary<short, RatingBanding> originalBandingGroup, Dictionary<short, RatingBanding> currentBandingGroup)
    {
        Dictionary<short, RatingBanding> differences = new Dictionary<short, RatingBanding>();
        if (originalBandingGroup.Count == 0)
        {
            originalBandingGroup = resetProfileBanding();
        }
        if (currentBandingGroup.Count == 0)
        {
            currentBandingGroup = resetProfileBanding();
        }
        for (short band = 0; band < 6; band = (short)(band + 1))
        {
            RatingBanding ratingBanding = originalBandingGroup[band];
            RatingBanding ratingBanding2 = currentBandingGroup[band];
            differences.Add(band, new RatingBanding());
            differences[band].numKeepers = (short)(ratingBanding.numKeepers - ratingBanding2.numKeepers);
            differences[band].numDefenders = (short)(ratingBanding.numDefenders - ratingBanding2.numDefenders);
            differences[band].numMidfielders = (short)(ratingBanding.numMidfielders - ratingBanding2.numMidfielders);
            differences[band].numForwards = (short)(ratingBanding.numForwards - ratingBanding2.numForwards);
        }
        return differences;
    }

    public static bool playerIsTransferBanned(int playerid)
    {
        DateTime lastTransferDate = PlayerData.GetLastTransferDate(playerid);
        bool result = false;
        if (!PlayerData.GetOnLoan(playerid) && Game.instance.CurrentDate - lastTransferDate < TimeSpan.FromDays(274.0))
        {
            result = true;
        }
        return result;
    }

    public static void setupBigPlayers()
    {
        int year = Game.instance.CurrentDate.Year;
        if (year > g_bigPlayersYear)
        {
            g_bigPlayersYear = year;
            g_bigPlayersList = new List<int>();
            g_bigTransfersMadeThisYear = 0;
            g_bigTransferDate = 0;
            g_bigTransferClubs = new List<short>();
            int clubID = Game.instance.ManagedClub[0].ClubID;
            foreach (int key in Game.instance.g_PlayerData.Keys)
            {
                if (!PlayerData.PlayerExists(key))
                {
                    continue;
                }
                if (Player.GetRatingQuick(key, Game.instance.CurrentDate) > 92 && Player.GetClubID(key, Game.instance.CurrentDate) != clubID && Player.GetRetirementAge(key) - Player.GetApproxAge(key) > 1)
                {
                    g_bigPlayersList.Add(key);
                }
            }
        }
    }

    private static void updateTransferWindows()
    {
        DateTime currentDate = Game.instance.CurrentDate;
        foreach (short key in Game.instance.g_CountryData.Keys)
        {
            DateTime endDate = getCurrentTransferWindowEndDate(key);
            if (endDate == DateTime.MinValue)
            {
                DateTime nextStartDate = getNextTransferWindowDate(key);
                if (currentDate >= nextStartDate)
                {
                    g_transferWindowEndDates[key] = calculateCurrentTransferWindowEndDate(key);
                    g_transferWindowNextStartDates[key] = calculateNextTransferWindowDate(key);
                    g_transferWindowCurrentStartDates[key] = currentDate;
                }
            }
            else if (currentDate >= endDate)
            {
                g_transferWindowEndDates[key] = calculateCurrentTransferWindowEndDate(key);
                g_transferWindowNextStartDates[key] = calculateNextTransferWindowDate(key);
                g_transferWindowCurrentStartDates[key] = DateTime.MinValue;
            }
        }
    }

    private static void logPendingTransfers()
    {
        int clubID = Game.instance.ManagedClub[0].ClubID;
        DateTime currentDate = Game.instance.CurrentDate;

        foreach (DateTime key in GetInstance().g_pendingTransfers.Keys)
        {
            List<PendingTransfer> pending = GetInstance().g_pendingTransfers[key].List;
            for (int i = 0; i < pending.Count; i++)
            {
                PendingTransfer pendingTransfer = pending[i];
                int playerId = pendingTransfer.PlayersIn[0];
                if (pendingTransfer.ClubIdNew != clubID)
                {
                    continue;
                }
            }
        }
    }

    private static void processPendingTransfers()
    {
        int clubID = Game.instance.ManagedClub[0].ClubID;
        DateTime currentDate = Game.instance.CurrentDate;
        Dictionary<int, DateTime> processedPlayers = new Dictionary<int, DateTime>();

        foreach (DateTime key in GetInstance().g_pendingTransfers.Keys)
        {
            if (key <= GetInstance().g_pendingTransfersProcessedUntil || key > currentDate)
            {
                continue;
            }
            List<PendingTransfer> pending = GetInstance().g_pendingTransfers[key].List;
            clubsToRefresh = new List<short>();
            for (int i = 0; i < pending.Count; i++)
            {
                PendingTransfer pendingTransfer = pending[i];
                if (pendingTransfer.ClubIdNew == clubID)
                {
                    ManagedClub currentUserClub = Game.instance.ManagedClub[0];
                    if (pendingTransfer.Amount != -1 && pendingTransfer.Amount != -2)
                    {
                        int totalCost = pendingTransfer.Amount;
                        int signingFee = 0;
                        if (pendingTransfer.Contract != null)
                        {
                            signingFee = pendingTransfer.Contract.signingFee;
                            totalCost += signingFee;
                        }
                        if (currentUserClub.Balance - (double)totalCost > 0.0)
                        {
                            for (int j = 0; j < pendingTransfer.PlayersIn.Count; j++)
                            {
                                int playerId = pendingTransfer.PlayersIn[j];
                                if (Player.GetClubID(playerId, currentDate) == pendingTransfer.ClubIdOld)
                                {
                                    currentUserClub.BalanceSheet[currentUserClub.CurrentBalanceSheet].TransfersOut += pendingTransfer.Amount;
                                    if (pendingTransfer.Contract != null)
                                    {
                                        currentUserClub.BalanceSheet[currentUserClub.CurrentBalanceSheet].TransfersOut += signingFee;
                                        currentUserClub.Balance -= pendingTransfer.Amount + signingFee;
                                    }
                                    PlayerStatusInfo.Init(currentUserClub.PlayerStatus, playerId);
                                    Player.SetTransferDate(playerId, currentDate);
                                    Player.SetFirstTeam(playerId, false);
                                    Player.RemoveFromShortList(playerId, false);
                                    if (pendingTransfer.Contract != null)
                                    {
                                        Player.GetStatus(playerId).wages = pendingTransfer.Contract.wagespw;
                                    }
                                    removePlayerFromInProgressList(playerId);
                                    Messages.Add(228, (int)pendingTransfer.ClubIdNew, playerId, (int)pendingTransfer.ClubIdOld);
                                    transferPlayer(playerId, pendingTransfer.ClubIdOld, pendingTransfer.ClubIdNew, pendingTransfer.Amount);
                                }
                                processedPlayers.Add(playerId, key);
                            }
                        }
                        else
                        {
                            for (int k = 0; k < pendingTransfer.PlayersIn.Count; k++)
                            {
                                int playerId = pendingTransfer.PlayersIn[k];
                                if (Player.GetClubID(playerId, currentDate) == pendingTransfer.ClubIdOld)
                                {
                                    Messages.Add(229, (int)pendingTransfer.ClubIdNew, playerId, (int)pendingTransfer.ClubIdOld);
                                }
                                processedPlayers.Add(playerId, key);
                            }
                        }
                    }
                    else
                    {
                        for (int l = 0; l < pendingTransfer.PlayersIn.Count; l++)
                        {
                            int playerId = pendingTransfer.PlayersIn[l];
                            PlayerStatusInfo.Init(currentUserClub.PlayerStatus, playerId);
                            if (pendingTransfer.Amount == -2)
                            {
                                Player.SetReserveTeam(playerId, false);
                                Player.RemoveFromShortList(playerId, false);
                                AddToLoanList(playerId);
                            }
                            else
                            {
                                Player.SetFirstTeam(playerId, false);
                                Player.RemoveFromShortList(playerId, false);
                            }
                            transferPlayer(playerId, pendingTransfer.ClubIdOld, pendingTransfer.ClubIdNew, pendingTransfer.Amount);
                            if (pendingTransfer.Amount == -1)
                            {
                                Game.instance.g_PlayerData[playerId].OnLoan = true;
                            }
                            else if (pendingTransfer.Amount == -2)
                            {
                                Game.instance.g_PlayerData[playerId].OnLoan = false;
                            }
                            processedPlayers.Add(playerId, key);
                        }
                    }
                }
                else
                {
                    for (int m = 0; m < pendingTransfer.PlayersIn.Count; m++)
                    {
                        int playerId = pendingTransfer.PlayersIn[m];
                        transferPlayer(playerId, pendingTransfer.ClubIdOld, pendingTransfer.ClubIdNew, pendingTransfer.Amount, false);
                        if (pendingTransfer.ClubIdOld != 0 && !clubsToRefresh.Contains(pendingTransfer.ClubIdOld))
                        {
                            clubsToRefresh.Add(pendingTransfer.ClubIdOld);
                        }
                        if (!clubsToRefresh.Contains(pendingTransfer.ClubIdNew))
                        {
                            clubsToRefresh.Add(pendingTransfer.ClubIdNew);
                        }
                        if (pendingTransfer.Amount == -1)
                        {
                            Game.instance.g_PlayerData[playerId].OnLoan = false;
                        }
                        else if (pendingTransfer.Amount == -2)
                        {
                            Game.instance.g_PlayerData[playerId].OnLoan = false;
                        }
                        if (clubID == pendingTransfer.ClubIdOld)
                        {
                            Player.RemoveInvalidPlayersFromLineup(playerId, true);
                            if (pendingTransfer.Amount > 0)
                            {
                                ManagedClub managedClub = Game.instance.ManagedClub[0];

                                managedClub.BalanceSheet[managedClub.CurrentBalanceSheet].TransfersIn += pendingTransfer.Amount;
                                managedClub.Balance += pendingTransfer.Amount;
                            }
                        }
                        processedPlayers.Add(playerId, key);
                    }
                }
                GetInstance().g_pendingTransfersProcessedUntil = key;
            }
        }
        foreach (int key2 in processedPlayers.Keys)
        {
            removePendingTransfer(key2, processedPlayers[key2]);
        }
        for (int n = 0; n < clubsToRefresh.Count; n++)
        {
            populateClubTransferList(clubsToRefresh[n]);
            refreshClubTopPlayerProfile(clubsToRefresh[n]);
        }
    }

    public static void removePlayerFromInProgressList(int playerId)
    {
        for (int i = 0; i < g_transfersinprogress.Count; i++)
        {
            if (g_transfersinprogress[i] == playerId)
            {
                g_transfersinprogress.RemoveAt(i);
                break;
            }
        }
    }

    public static void addPlayerToInProgressList(int playerId)
    {
        if (!g_transfersinprogress.Contains(playerId))
        {
            g_transfersinprogress.Add(playerId);
        }
    }

    private static void removePendingTransfer(int playerId, DateTime date)
    {
        List<DateTime> emptyDates = new List<DateTime>();
        Dictionary<DateTime, PendingTransferList> g_pendingTransfers = GetInstance().g_pendingTransfers;
        foreach (DateTime key in g_pendingTransfers.Keys)
        {
            if (key > date)
            {
                break;
            }
            int fromIndex = -1;
            if (key <= date)
            {
                List<PendingTransfer> pending = g_pendingTransfers[key].List;
                for (var i = 0; i < pending.Count; i++)
                {
                    PendingTransfer pendingTransfer = pending[i];
                    int playersInCount = pendingTransfer.PlayersIn.Count;
                    for (int j = 0; j < playersInCount; j++)
                    {
                        if (pendingTransfer.PlayersIn[j] != playerId)
                        {
                            continue;
                        }
                        PlayerData.SetPendingTransferExists(playerId, false);

                        if (playersInCount == 1)
                        {
                            fromIndex = i;
                            continue;
                        }

                        pendingTransfer.PlayersIn.Splice(j, 1);
                        break;
                    }
                }
                if (fromIndex != -1)
                {
                    pending.Splice(fromIndex, 1);
                }
                if (pending.Count == 0)
                {
                    emptyDates.Add(key);
                }
            }
        }
        for (int k = 0; k < emptyDates.Count; k++)
        {
            GetInstance().g_pendingTransfers.Remove(emptyDates[k]);
        }
    }

    private static void processTransferBids(bool isLastDay = false, int lastDayPhase = 0)
    {
        int clubID = Game.instance.ManagedClub[0].ClubID;
        List<TransferBid> bids = GetInstance().transferBids;
        int count = bids.Count;
        List<int> settledPlayers = new List<int>();
        List<TransferBid> bidsInOpenWindows = new List<TransferBid>();
        for (int i = 0; i < count; i++)
        {
            TransferBid bid = bids[i];
            bool buyerWindowOpen = !outsideTransferWindow((short)Club.GetAssociationID(bid.clubidfrom));
            bool sellerWindowOpen = !outsideTransferWindow((short)Club.GetAssociationID(bid.clubidto));
            if (buyerWindowOpen && sellerWindowOpen)
            {
                bidsInOpenWindows.Add(bid);
            }
        }
        for (int j = 0; j < count; j++)
        {
            TransferBid transferBid = bids[j];
            switch (transferBid.processed)
            {
                case 0:
                    {
                        int position = Player.GetPosition(transferBid.playerid);
                        float value = Player.GetValue(transferBid.playerid);
                        float requiredAmount = 0f;
                        if (transferBid.clubidto == clubID)
                        {
                            if (isLastDay || (Game.instance.CurrentDate - transferBid.date).TotalDays > 14.0)
                            {
                                rejectTransferBid(transferBid, 14);
                            }
                        }
                        else if (transferBid.clubidfrom == clubID)
                        {
                            if (transferBid.amount == -1)
                            {
                                bool onLoanList = isPlayerOnLoanList(transferBid.playerid);
                                if ((!onLoanList && ((Player.GetApproxAge(transferBid.playerid) <= 33) || position == 1) && Player.GetFirstTeam(transferBid.playerid)) || (Player.GetRetirementAge(transferBid.playerid) - Player.GetApproxAge(transferBid.playerid) < 2))
                                {
                                    transferBid.processed = 5;
                                    if ((Player.GetRetirementAge(transferBid.playerid) - Player.GetApproxAge(transferBid.playerid)) < 2)
                                    {
                                        transferBid.processed = (short)24;
                                    }
                                    Messages.Add(232, transferBid.playerid, (int)transferBid.clubidto, (int)transferBid.processed);
                                }
                                else if (playerOnBlackList(transferBid.playerid))
                                {
                                    transferBid.processed = 23;
                                    Messages.Add(232, transferBid.playerid, (int)transferBid.clubidto, 23);
                                }
                                else if (GetPlayerRatingForClub(transferBid.playerid, (int)transferBid.clubidfrom, onLoanList) < 40)
                                {
                                    transferBid.processed = 8;
                                    Messages.Add(232, transferBid.playerid, (int)transferBid.clubidto, (int)transferBid.processed);
                                }
                                else
                                {
                                    transferBid.processed = 2;
                                    Transfer transfer = transferPlayer(transferBid.playerid, transferBid.clubidto, transferBid.clubidfrom, -1);
                                    if (transfer == null)
                                    {
                                        break;
                                    }
                                    PlayerStatusInfo.Init(Game.instance.ManagedClub[0].PlayerStatus, transferBid.playerid);
                                    Player.SetFirstTeam(transferBid.playerid, false);
                                    Player.RemoveFromShortList(transferBid.playerid, false);
                                    Messages.Add(231, transferBid.playerid, (int)transferBid.clubidto, transfer.LoanEndDate);
                                }
                            }
                            else if (isPlayerAvailable(transferBid.playerid, transferBid.clubidto))
                            {
                                if (playerOnBlackList(transferBid.playerid))
                                {
                                    rejectTransferBid(transferBid, 23);
                                }
                                else if ((Player.GetRetirementAge(transferBid.playerid) - Player.GetApproxAge(transferBid.playerid)) < 2)
                                {
                                    rejectTransferBid(transferBid, 24);
                                }
                                else
                                {
                                    requiredAmount = getRquiredTransferBidAmount(transferBid.playerid, transferBid.clubidfrom, value);
                                    if (transferBid.amount >= requiredAmount)
                                    {
                                        if (playerDecidesTransfer(transferBid.playerid, transferBid.clubidfrom, true))
                                        {
                                            acceptTransferBid(transferBid);
                                        }
                                        else
                                        {
                                            rejectTransferBid(transferBid, 8);
                                        }
                                    }
                                    else
                                    {
                                        rejectTransferBid(transferBid, 6, requiredAmount);
                                    }
                                }
                            }
                            else if (playerOnBlackList(transferBid.playerid))
                            {
                                rejectTransferBid(transferBid, 23);
                            }
                            else if ((Player.GetRetirementAge(transferBid.playerid) - Player.GetApproxAge(transferBid.playerid)) < 2)
                            {
                                rejectTransferBid(transferBid, 24);
                            }
                            else
                            {
                                bool hasSurplus = false;
                                bool isBestInLine = false;
                                int lineMask = 0;
                                if ((position & 1) != 0)
                                {
                                    lineMask = 1;
                                }
                                else if ((position & 0x7E) != 0)
                                {
                                    lineMask = 126;
                                }
                                else if ((position & 0x1FF0) != 0)
                                {
                                    lineMask = 8176;
                                }
                                else
                                {
                                    lineMask = 57344;
                                }
                                List<int> playersByPos = Helpers.GetPlayersByPos(Club.GetPlayers((int)transferBid.clubidto), lineMask, true);
                                if (playersByPos.Count > numberOfPlayersrequiredForPosition((int)transferBid.clubidto, position))
                                {
                                    hasSurplus = true;
                                }
                                if (playersByPos.Count > 0 && playersByPos[0] == transferBid.playerid)
                                {
                                    isBestInLine = true;
                                }
                                if (!hasSurplus)
                                {
                                    rejectTransferBid(transferBid, 11);
                                }
                                else if (hasSurplus && !isBestInLine)
                                {
                                    requiredAmount = getRquiredTransferBidAmount(transferBid.playerid, transferBid.clubidfrom, value);
                                    if (transferBid.amount >= requiredAmount)
                                    {
                                        if (playerDecidesTransfer(transferBid.playerid, transferBid.clubidfrom, false))
                                        {
                                            transferBid.processed = 15;
                                            addPlayerToInProgressList(transferBid.playerid);
                                            bool attractsRivalBid = false;
                                            int ratingQuick = Player.GetRatingQuick(transferBid.playerid, Game.instance.CurrentDate);
                                            if (ratingQuick > 80)
                                            {
                                                attractsRivalBid = true;
                                            }
                                            else if (!PlayerData.GetIndecline(transferBid.playerid) && Player.GetPotential(transferBid.playerid) > 87)
                                            {
                                                attractsRivalBid = true;
                                            }
                                            if (attractsRivalBid)
                                            {
                                                attractsRivalBid = Game.instance.Random.GetRand(1) == 0;
                                            }
                                            if (!attractsRivalBid)
                                            {
                                                attractsRivalBid = Game.instance.Random.GetRand(5) == 0;
                                            }
                                            if (attractsRivalBid && getUnprocessedBidCountForPlayer(transferBid.playerid) < 3)
                                            {
                                                List<short> interestedClubs = getInterestedUnmanagedClubsForPlayer(transferBid.playerid, (int)transferBid.clubidto);
                                                bool rivalBidPlaced = false;
                                                for (int k = 0; k < interestedClubs.Count && !rivalBidPlaced; k++)
                                                {
                                                    short rivalClubId = interestedClubs[k];
                                                    if (!clubsHaveHadRivalBids(clubID, (int)rivalClubId, 14) && GetPlayerRatingForClub(transferBid.playerid, (int)rivalClubId) > 45)
                                                    {
                                                        float amount = calculateBidAmount(transferBid.playerid, rivalClubId,
                                                            IsPlayerOnTransferList(transferBid.playerid, (int)transferBid.clubidto));
                                                        placeTransferBid(rivalClubId, transferBid.playerid, amount);
                                                        rivalBidPlaced = true;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            rejectTransferBid(transferBid, 8);
                                        }
                                    }
                                    else
                                    {
                                        rejectTransferBid(transferBid, 6, requiredAmount);
                                    }
                                }
                                else
                                {
                                    if (isBestInLine)
                                    {
                                        rejectTransferBid(transferBid, 5);
                                    }
                                }
                            }
                        }
                        else
                        {
                            switch (transferBid.processed)
                            {
                                case 0:
                                    {
                                        Messages.Add(235, transferBid.playerid, (int)transferBid.clubidto, (int)transferBid.clubidfrom, transferBid.amount);
                                        transferBid.processed = 15;
                                        break;
                                    }

                                case 15:
                                    {
                                        break;
                                    }
                            }
                        }
                        break;
                    }

                case 15:
                    {
                        List<TransferBid> competingBids = new List<TransferBid>
                        {
                            transferBid
                        };
                        for (int l = 0; l < count; l++)
                        {
                            if (j == l)
                            {
                                continue;
                            }
                            TransferBid transferBid2 = instance.transferBids[l];
                            if (transferBid2.playerid != transferBid.playerid)
                            {
                                continue;
                            }
                            if (transferBid2.processed == 1)
                            {
                                for (int m = 0; m < count; m++)
                                {
                                    if (instance.transferBids[m].playerid == transferBid.playerid && (instance.transferBids[m].processed == 15 || instance.transferBids[m].processed == 0))
                                    {
                                        rejectTransferBid(instance.transferBids[m], 17);
                                    }
                                }
                                competingBids = null;
                                break;
                            }
                            if (transferBid2.processed == 15 || transferBid2.processed == 0)
                            {
                                if (!isLastDay && (transferBid2.processed == 0 || (Game.instance.CurrentDate - transferBid2.date).TotalDays < 1.0))
                                {
                                    competingBids = null;
                                    break;
                                }
                                competingBids.Add(transferBid2);
                            }
                        }
                        if (competingBids != null && competingBids.Count > 0)
                        {
                            int count2 = competingBids.Count;
                            int winnerIndex = 0;
                            int highestAmount = 0;
                            bool bidsRefused = false;
                            if (IsOnTransferList(transferBid.playerid))
                            {
                                for (int n = getUnprocessedLoanBidIndex(transferBid.playerid); n != -1; n = getUnprocessedLoanBidIndex(transferBid.playerid))
                                {
                                    rejectLoanBid(instance.loanBids[n]);
                                }
                            }
                            else if (IsOnLoanList(transferBid.playerid) && getUnprocessedLoanBidCountForPlayer(transferBid.playerid) > 0)
                            {
                                for (int bidIndex = 0; bidIndex < count2; bidIndex++)
                                {
                                    rejectTransferBid(competingBids[bidIndex], 19);
                                }
                                bidsRefused = true;
                            }
                            else if (getUnprocessedLoanBidCountForPlayer(transferBid.playerid) > 0 || PlayerData.GetOnLoan(transferBid.playerid))
                            {
                                for (int bidIndex = 0; bidIndex < count2; bidIndex++)
                                {
                                    rejectTransferBid(competingBids[bidIndex], 19);
                                }
                                bidsRefused = true;
                            }
                            if (count2 > 1 && !bidsRefused)
                            {
                                for (int bidIndex = 0; bidIndex < count2; bidIndex++)
                                {
                                    if (competingBids[bidIndex].amount >= highestAmount)
                                    {
                                        highestAmount = competingBids[bidIndex].amount;
                                        winnerIndex = bidIndex;
                                    }
                                }
                                for (int bidIndex = 0; bidIndex < count2; bidIndex++)
                                {
                                    if (bidIndex == winnerIndex)
                                    {
                                        acceptTransferBid(competingBids[bidIndex]);
                                    }
                                    else
                                    {
                                        rejectTransferBid(competingBids[bidIndex], 17);
                                    }
                                }
                            }
                            else if (!bidsRefused)
                            {
                                if (transferBid.clubidfrom != clubID)
                                {
                                    if (Game.instance.Random.GetRand(3) == 0)
                                    {
                                        rejectTransferBid(transferBid, 5);
                                        continue;
                                    }
                                }
                                acceptTransferBid(transferBid);
                            }
                        }
                        break;
                    }

                case 6:
                    if (transferBid.clubidto == clubID)
                    {
                        transferBid.negotiationcount++;
                        int roll = Game.instance.Random.GetRand(0, 3);
                        if (roll == 0 || transferBid.negotiationcount > 1)
                        {
                            rejectTransferBid(transferBid, 20);
                        }
                        else
                        {
                            roll = Game.instance.Random.GetRand(0, 3);
                            if (roll != 0 && transferBid.suggestedAmount / transferBid.amount <= 1.2)
                            {
                                placeTransferBid(transferBid.clubidfrom, transferBid.playerid, transferBid.suggestedAmount);
                            }
                            else
                            {
                                rejectTransferBid(transferBid, 21);
                            }
                        }
                    }
                    break;

                case 3:
                    transferBid.processed = 4;
                    break;

                case 4:
                    if (outsideTransferWindow((short)Club.GetAssociationID(transferBid.clubidfrom)))
                    {
                        transferBid.processed = 14;
                        settledPlayers.Add(transferBid.playerid);
                    }
                    else
                    {
                        transferBid.processed = 2;
                        if (Player.GetRatingQuick(transferBid.playerid, Game.instance.CurrentDate) >= 92)
                        {
                            Messages.Add(242, transferBid.playerid, (int)transferBid.clubidto, (int)transferBid.clubidfrom, transferBid.amount);
                        }
                        transferPlayer(transferBid.playerid, transferBid.clubidto, transferBid.clubidfrom, transferBid.amount);
                        settledPlayers.Add(transferBid.playerid);
                    }
                    break;
            }
        }
        if (settledPlayers.Count <= 0)
        {
            return;
        }
        foreach (var playerId in settledPlayers)
        {
            List<TransferBid> staleBids = new List<TransferBid>();
            for (int bidIndex = 0; bidIndex < bids.Count; bidIndex++)
            {
                if (bids[bidIndex].playerid == playerId && bids[bidIndex].clubidto != Player.GetClubID(playerId))
                {
                    staleBids.Add(bids[bidIndex]);
                }
            }
            foreach (var staleBid in staleBids)
            {
                bids.Remove(staleBid);
            }
        }
    }

    private static void processLoanBids(bool isLastDay = false, int lastDayPhase = 0)
    {
        int clubID = Game.instance.ManagedClub[0].ClubID;
        List<LoanBid> bids = GetInstance().loanBids;
        int count = bids.Count;
        for (int i = 0; i < bids.Count; i++)
        {
            LoanBid loanBid = bids[i];
            switch (loanBid.processed)
            {
                case 0:
                    int position = Player.GetPosition(loanBid.playerid);
                    Player.GetValue(loanBid.playerid);
                    if (loanBid.clubidto == clubID)
                    {
                        if (isLastDay || (Game.instance.CurrentDate - loanBid.date).TotalDays > 14.0)
                        {
                            rejectLoanBid(loanBid);
                            i--;
                        }
                    }
                    else if (loanBid.clubidfrom == clubID)
                    {
                        bool onLoanList = isPlayerOnLoanList(loanBid.playerid);
                        if ((!onLoanList && (Player.GetApproxAge(loanBid.playerid) <= 33 || (position & 1) != 0) && Player.GetFirstTeam(loanBid.playerid)) || Player.GetRetirementAge(loanBid.playerid) - Player.GetApproxAge(loanBid.playerid) < 2)
                        {
                            loanBid.processed = 5;
                            if ((Player.GetRetirementAge(loanBid.playerid) - Player.GetApproxAge(loanBid.playerid)) < 2)
                            {
                                loanBid.processed = (short)24;
                            }
                            Messages.Add(232, loanBid.playerid, (int)loanBid.clubidto, (int)loanBid.processed);
                        }
                        else if (playerOnBlackList(loanBid.playerid))
                        {
                            loanBid.processed = 23;
                            Messages.Add(232, loanBid.playerid, (int)loanBid.clubidto, 23);
                        }
                        else if (GetPlayerRatingForClub(loanBid.playerid, (int)loanBid.clubidfrom, onLoanList) < 40)
                        {
                            loanBid.processed = 8;
                            Messages.Add(232, loanBid.playerid, (int)loanBid.clubidto, (int)loanBid.processed);
                        }
                        else if (getUnprocessedBidCountForPlayer(loanBid.playerid) == 0)
                        {
                            loanBid.processed = 2;
                            Transfer transfer = transferPlayer(loanBid.playerid, loanBid.clubidto, loanBid.clubidfrom, -1);
                            PlayerStatusInfo.Init(Game.instance.ManagedClub[0].PlayerStatus, loanBid.playerid);
                            Player.SetFirstTeam(loanBid.playerid, false);
                            Player.RemoveFromShortList(loanBid.playerid, false);
                            Messages.Add(231, loanBid.playerid, (int)loanBid.clubidto, transfer.LoanEndDate);
                        }
                        else
                        {
                            loanBid.processed = 19;
                            Messages.Add(232, loanBid.playerid, (int)loanBid.clubidto, (int)loanBid.processed);
                        }
                    }
                    break;

                case 1:
                    if (loanBid.clubidto == clubID)
                    {
                        acceptContractOffer(loanBid);
                    }
                    break;
            }
        }
    }

    public static bool playerOnBlackList(int playerId)
    {
        return g_transferBlackList.Contains(playerId);
    }

    private static bool isPlayerAvailable(int playerId, int clubId)
    {
        if (clubId == Game.instance.ManagedClub[0].ClubID)
        {
            for (int i = 0; i < instance.transferList.Count; i++)
            {
                if (instance.transferList[i] == playerId)
                {
                    return true;
                }
            }
        }
        else if (Game.instance.g_clubdata_transferlist.ContainsKey(clubId) && Game.instance.g_clubdata_transferlist[clubId].IndexOf(playerId) != -1)
        {
            return true;
        }
        return false;
    }

    private static float getRquiredTransferBidAmount(int playerId, short clubFromId, float value)
    {
        float amount = value;
        int associationID = Club.GetAssociationID(clubFromId);
        short clubID = Player.GetClubID(playerId, Game.instance.CurrentDate);
        if (clubID != 0 && Club.GetAssociationID(clubID) != associationID)
        {
            float otherValue = Player.GetValue(playerId, false);
            amount = Math.Max(value, otherValue);
        }
        int approxAge = Player.GetApproxAge(playerId);
        int ratingQuick = Player.GetRatingQuick(playerId, Game.instance.CurrentDate);
        int potential = Player.GetPotential(playerId);
        bool inDecline = Player.GetInDecline(playerId, Game.instance.CurrentDate);
        bool isListed = false;
        if (IsPlayerOnTransferList(playerId))
        {
            isListed = true;
        }
        if (!isListed && approxAge < 23)
        {
            amount *= 1.5f;
        }
        if (!isListed && potential - ratingQuick > 5 && !inDecline)
        {
            amount *= 1.6f;
        }
        if (clubID != 0)
        {
            if (Club.AreRivals(clubID, clubFromId))
            {
                amount *= 1f;
            }
            if (isListed)
            {
                amount *= 0.8f;
            }
        }
        return amount;
    }

    private static bool playerDecidesTransfer(int playerId, int clubFromId, bool transferListed)
    {
        if (Game.instance.g_vip_respawnid == playerId && clubFromId == Game.instance.ManagedClub[0].ClubID)
        {
            return true;
        }
        int playerRatingForClub = GetPlayerRatingForClub(playerId, clubFromId, transferListed);
        if (playerRatingForClub >= 45)
        {
            return true;
        }
        return false;
    }

    private static int numberOfPlayersrequiredForPosition(int clubid, int position)
    {
        int reputation = Club.GetReputation(clubid);
        if (reputation == 20)
        {
            if ((position & 1) != 0)
            {
                return 3;
            }
            if ((position & 0x7E) != 0)
            {
                return 8;
            }
            if ((position & 0x1FF0) != 0)
            {
                return 9;
            }
            if ((position & 0xE000) != 0)
            {
                return 6;
            }
            return 999999;
        }
        if (reputation >= 13)
        {
            if ((position & 1) != 0)
            {
                return 2;
            }
            if ((position & 0x7E) != 0)
            {
                return 7;
            }
            if ((position & 0x1FF0) != 0)
            {
                return 7;
            }
            if ((position & 0xE000) != 0)
            {
                return 4;
            }
            return 999999;
        }
        if ((position & 1) != 0)
        {
            return 1;
        }
        if ((position & 0x7E) != 0)
        {
            return 4;
        }
        if ((position & 0x1FF0) != 0)
        {
            return 4;
        }
        if ((position & 0xE000) != 0)
        {
            return 2;
        }
        return 999999;
    }

    private static int getUnprocessedBidCountForPlayer(int playerid)
    {
        List<TransferBid> bids = instance.transferBids;
        int count = bids.Count;
        int openBids = 0;
        for (int i = 0; i < count; i++)
        {
            if (bids[i].playerid == playerid && (bids[i].processed == 0 || bids[i].processed == 1 || bids[i].processed == 15 || (bids[i].processed == 6 && bids[i].suggestedAmount != 0) || (bids[i].processed == 13 && bids[i].contract.demandedWages != 0)))
            {
                openBids++;
            }
        }
        return openBids;
    }

    private static int getUnprocessedLoanBidCountForPlayer(int playerId)
    {
        List<LoanBid> bids = instance.loanBids;
        int count = bids.Count;
        int openBids = 0;
        for (int i = 0; i < count; i++)
        {
            if (bids[i].processed == 0 || bids[i].processed == 1)
            {
                if (bids[i].playerid == playerId)
                {
                    openBids++;
                }
            }
        }
        return openBids;
    }

    private static List<int> GetClubsInterestedInBigPlayer(int playerID, List<int> clubList)
    {
        DateTime currentDate = Game.instance.CurrentDate;
        List<int> interestedClubs = new List<int>();
        int clubID = Player.GetClubID(playerID);
        return interestedClubs;
    }

    private static List<short> getInterestedUnmanagedClubsForPlayer(int playerId, int playerClubId = -1, List<short> partnerClubs = null)
    {
        Game.instance.g_clubdata_transferlist[0] = new ListInt();
        Game.instance.g_clubdata_transferlist[0].Add(playerId);
        if (playerClubId == -1)
        {
            playerClubId = Player.GetClubID(playerId);
        }
        int associationID = Club.GetAssociationID(playerClubId);
        Dictionary<int, bool> assocsOutsideTransferWindow = getAssocsOutsideTransferWindow();
        int g_ClubDataLastClubIndex = Game.instance.g_ClubDataLastClubIndex;
        if (partnerClubs == null)
        {
            partnerClubs = new List<short>();
            List<short> homeClubs = new List<short>();
            int partnerClubCount = 0;
            int homeClubCount = 0;
            for (int i = 1; i <= g_ClubDataLastClubIndex; i++)
            {
                int associationID2 = Club.GetAssociationID(i);
                if (Club.Exists(i) && i != playerClubId && assocsOutsideTransferWindow.ContainsKey(associationID2) && !assocsOutsideTransferWindow[associationID2] && willBuyFromAssociation((short)associationID2, (short)associationID))
                {
                    if (associationID == associationID2)
                    {
                        homeClubs.Add((short)i);
                        homeClubCount++;
                    }
                    else
                    {
                        partnerClubs.Add((short)i);
                        partnerClubCount++;
                    }
                }
            }
            homeClubs.Shuffle();
            partnerClubs.Shuffle();
            partnerClubs = homeClubs.Concat(partnerClubs).ToList();
        }
        if (Club.Exists(playerClubId) && partnerClubs.IndexOf((short)playerClubId) != -1)
        {
            partnerClubs.Splice(partnerClubs.IndexOf((short)playerClubId), 1);
        }
        int clubID = Game.instance.ManagedClub[0].ClubID;
        if (partnerClubs.IndexOf((short)clubID) != -1)
        {
            partnerClubs.Splice(partnerClubs.IndexOf((short)clubID), 1);
        }
        int count = partnerClubs.Count;
        List<short> interestedClubs = new List<short>();
        for (int j = 0; j < count; j++)
        {
            short clubId = partnerClubs[j];
            List<short> sellers = new List<short>();
            sellers.Add(0);
            if (getPlayersForClub(clubId, sellers, null, 1).Count > 0 && getUnprocessedBidIndex(playerId, partnerClubs[j]) == -1)
            {
                interestedClubs.Add(partnerClubs[j]);
            }
        }
        int managedIndex = interestedClubs.IndexOf((short)clubID);
        if (managedIndex != -1)
        {
            interestedClubs.RemoveAt(managedIndex);
        }
        return interestedClubs;
    }

    private static Dictionary<int, bool> getAssocsOutsideTransferWindow()
    {
        Dictionary<int, bool> outside = new Dictionary<int, bool>();
        for (int i = 0; i < g_internationalTransferAssociations.Count; i++)
        {
            outside.Add(g_internationalTransferAssociations[i], outsideTransferWindow(g_internationalTransferAssociations[i]));
        }
        return outside;
    }

    private static bool willBuyFromAssociation(short associd, short partnerAssocId)
    {
        if (associd == partnerAssocId)
        {
            return true;
        }
        if (g_internationalTransferAssociationPartners.ContainsKey(associd))
        {
            int count = g_internationalTransferAssociationPartners[associd].Count;
            for (int i = 0; i < count; i++)
            {
                if (g_internationalTransferAssociationPartners[associd][i] == partnerAssocId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private static int getClubIDFromName(string name)
    {
        int result = 0;
        foreach (KeyValuePair<int, Club> item in Game.instance.g_ClubData)
        {
            if (item.Value.Name.Contains(name))
            {
                result = item.Key;
                break;
            }
        }
        return result;
    }

    private static short GetAvgOfPotenialAndRating(int playerID)
    {
        short ratingQuick = Player.GetRatingQuick(playerID, Game.instance.CurrentDate);
        short potential = Player.GetPotential(playerID);
        return (short)((ratingQuick + potential) / 2);
    }

    private static List<int> getPlayersForClub(short clubId, List<short> clubList, Dictionary<short, RatingBanding> requiredBands = null, int maxPlayers = 25)
    {
        List<int> players = new List<int>();
        if (!Club.Exists(clubId))
        {
            return null;
        }
        DateTime currentDate = Game.instance.CurrentDate;
        TransferProfile transferProfile = Game.instance.getTransferProfile(clubId);
        if (transferProfile != null)
        {
            Dictionary<short, RatingBanding> originalRatingBandings = transferProfile.originalRatingBandings;
            Dictionary<short, RatingBanding> ratingBandings = transferProfile.ratingBandings;
            if (requiredBands == null)
            {
                requiredBands = getRatingBandDiffereces(originalRatingBandings, ratingBandings);
            }
            for (short band = 0; band < 6; band = (short)(band + 1))
            {
                potentialKeepers[band].Clear();
                potentialDefenders[band].Clear();
                potentialMidfielders[band].Clear();
                potentialForwards[band].Clear();
            }
            int clubID = Game.instance.ManagedClub[0].ClubID;
            int count = clubList.Count;
            for (short sellerIndex = 0; sellerIndex < count; sellerIndex = (short)(sellerIndex + 1))
            {
                short sellerClubId = clubList[sellerIndex];
                if (sellerClubId == clubId)
                {
                    continue;
                }
                bool isManagedSeller = sellerClubId == clubID;
                bool youngOnly = false;
                List<int> sellerList = Game.instance.g_clubdata_transferlist[sellerClubId].List;
                if (Club.GetReputation(clubId) - Club.GetReputation(sellerClubId) > 5 && sellerClubId != 0)
                {
                    youngOnly = true;
                }
                if (isManagedSeller)
                {
                    sellerList = instance.transferList.Concat(sellerList).ToList();
                }
                int count2 = sellerList.Count;
                for (int i = 0; i < count2; i++)
                {
                    int playerId = sellerList[i];
                    if (sellerClubId != 0 && isPlayerOnInProgressList(playerId))
                    {
                        continue;
                    }
                    if (Club.GetReputation(clubId) < Club.GetReputation(sellerClubId) && Player.GetRatingQuick(playerId, Game.instance.CurrentDate) > 92)
                    {
                        continue;
                    }
                    if ((currentDate - PlayerData.GetLastTransferDate(playerId)).TotalDays < 274.0)
                    {
                        continue;
                    }
                    if (isManagedSeller)
                    {
                        DateTime lastBidDate = getLastBidDate(playerId);
                        if (lastBidDate >= currentDate.AddDays(-Game.instance.Random.GetRand(21, 35)))
                        {
                            continue;
                        }
                    }
                    if (youngOnly && Player.GetApproxAge(playerId) > 23)
                    {
                        continue;
                    }
                    if (youngOnly && Player.GetApproxAge(playerId) <= 23)
                    {
                        int topFifteenTeamRating = Club.GetTopFifteenTeamRating(clubId);
                        int averageRating = GetAvgOfPotenialAndRating(playerId);
                        if (Enumerable.Range(topFifteenTeamRating - 2, 5).Contains(averageRating) == false)
                        {
                            continue;
                        }
                    }
                    if (GetTransferBid(clubId, playerId) != null)
                    {
                        continue;
                    }
                    short bandRating = GetAvgOfPotenialAndRating(playerId);
                    short playerRatingBanding = getPlayerRatingBanding(bandRating);
                    if (requiredBands[playerRatingBanding].numKeepers <= 0 && requiredBands[playerRatingBanding].numDefenders <= 0 && requiredBands[playerRatingBanding].numMidfielders <= 0 && requiredBands[playerRatingBanding].numForwards <= 0)
                    {
                        continue;
                    }
                    int position = PlayerData.GetPosition(playerId);
                    if (potentialKeepers[playerRatingBanding].Contains(playerId) && potentialDefenders[playerRatingBanding].Contains(playerId) && potentialMidfielders[playerRatingBanding].Contains(playerId) && potentialForwards[playerRatingBanding].Contains(playerId))
                    {
                        continue;
                    }
                    if ((position & 1) != 0 && requiredBands[playerRatingBanding].numKeepers > 0)
                    {
                        potentialKeepers[playerRatingBanding].Add(playerId);
                    }
                    else if ((position & 0x7E) != 0 && requiredBands[playerRatingBanding].numDefenders > 0)
                    {
                        potentialDefenders[playerRatingBanding].Add(playerId);
                    }
                    else if ((position & 0x1FF0) != 0 && requiredBands[playerRatingBanding].numMidfielders > 0)
                    {
                        potentialMidfielders[playerRatingBanding].Add(playerId);
                    }
                    else if ((position & 0xE000) != 0 && requiredBands[playerRatingBanding].numForwards > 0)
                    {
                        potentialForwards[playerRatingBanding].Add(playerId);
                    }
                }
            }
            for (short band = 0; band < 6; band = (short)(band + 1))
            {
                if (requiredBands[band].numKeepers <= 0 && potentialKeepers[band].Count <= 0 && requiredBands[band].numDefenders <= 0 && potentialDefenders[band].Count <= 0 && requiredBands[band].numMidfielders <= 0 && potentialMidfielders[band].Count <= 0 && requiredBands[band].numForwards <= 0 && potentialForwards[band].Count <= 0)
                {
                    continue;
                }
                if (requiredBands[band].numKeepers > 0)
                {
                    if (potentialKeepers[band].Count > requiredBands[band].numKeepers)
                    {
                        players.AddRange(potentialKeepers[band].Slice(0, requiredBands[band].numKeepers));
                    }
                    else
                    {
                        players.AddRange(potentialKeepers[band]);
                    }
                }
                if (requiredBands[band].numDefenders > 0)
                {
                    if (potentialDefenders[band].Count > requiredBands[band].numDefenders)
                    {
                        players.AddRange(potentialDefenders[band].Slice(0, requiredBands[band].numDefenders));
                    }
                    else
                    {
                        players.AddRange(potentialDefenders[band]);
                    }
                }
                if (requiredBands[band].numMidfielders > 0)
                {
                    if (potentialMidfielders[band].Count > requiredBands[band].numMidfielders)
                    {
                        players.AddRange(potentialMidfielders[band].Slice(0, requiredBands[band].numMidfielders));
                    }
                    else
                    {
                        players.AddRange(potentialMidfielders[band]);
                    }
                }
                if (requiredBands[band].numForwards <= 0)
                {
                    continue;
                }
                if (potentialForwards[band].Count > requiredBands[band].numForwards)
                {
                    players.AddRange(potentialForwards[band].Slice(0, requiredBands[band].numForwards));
                }
                else
                {
                    players.AddRange(potentialForwards[band]);
                }
            }
        }
        if (players.Count > maxPlayers)
        {
            AscPlayerRatings(players);
            players = players.Splice(0, maxPlayers);
        }
        return players;
    }

    private static bool isPlayerOnInProgressList(int playerId)
    {
        for (int i = 0; i < g_transfersinprogress.Count; i++)
        {
            if (g_transfersinprogress[i] == playerId)
            {
                return true;
            }
        }
        return false;
    }

    private static DateTime getLastBidDate(int playerId)
    {
        if (Game.instance.ManagedClub[0].PlayerStatus.ContainsKey(playerId))
        {
            return Game.instance.ManagedClub[0].PlayerStatus[playerId].lastBidDate;
        }
        return DateTime.MinValue;
    }

    public static int getUnprocessedBidIndex(int playerId, int clubIdFrom = -1)
    {
        if (instance != null)
        {
            List<TransferBid> bids = instance.transferBids;
            for (int i = 0; i < bids.Count; i++)
            {
                if ((bids[i].processed == 0 || bids[i].processed == 1 || bids[i].processed == 15 || (bids[i].processed == 6 && bids[i].suggestedAmount != 0) || (bids[i].processed == 13 && bids[i].contract.demandedWages != 0)) && bids[i].playerid == playerId && (clubIdFrom == -1 || bids[i].clubidfrom == clubIdFrom || bids[i].clubidto == clubIdFrom))
                {
                    return i;
                }
            }
        }
        return -1;
    }

    public static bool clubsHaveHadRivalBids(int club1Id, int club2Id, int maxDays = 14)
    {
        bool result = false;
        List<int> club1Players = new List<int>();
        List<int> club2Players = new List<int>();
        for (int i = 0; i < instance.transferBids.Count; i++)
        {
            TransferBid transferBid = instance.transferBids[i];
            if (Game.instance.CurrentDate.Subtract(transferBid.date) < TimeSpan.FromDays(maxDays))
            {
                if (transferBid.clubidfrom == club1Id)
                {
                    club1Players.Add(transferBid.playerid);
                }
                if (transferBid.clubidfrom == club2Id)
                {
                    club2Players.Add(transferBid.playerid);
                }
            }
        }
        List<int> source = club1Players.Intersect(club2Players).ToList();
        result = source.Count() > 0;
        return result;
    }

    public static int getUnprocessedLoanBidIndex(int playerId, int clubIdFrom = -1)
    {
        List<LoanBid> bids = GetInstance().loanBids;
        for (int i = 0; i < bids.Count; i++)
        {
            if ((bids[i].processed == 0 || bids[i].processed == 1) && bids[i].playerid == playerId && (clubIdFrom == -1 || bids[i].clubidfrom == clubIdFrom || bids[i].clubidto == clubIdFrom))
            {
                return i;
            }
        }
        return -1;
    }

    private static float calculateBidAmount(int playerId, short clubIdFrom, bool isTransferListed = false)
    {
        float playerValue = Player.GetValue(playerId, false);
        float amount = playerValue;
        if (isTransferListed)
        {
            amount *= (float)Game.instance.Random.GetRand(0.75, 1.0);
        }
        else
        {
            int ratingQuick = Player.GetRatingQuick(playerId, Game.instance.CurrentDate);
            int potential = Player.GetPotential(playerId);
            if (!Player.GetInDecline(playerId, Game.instance.CurrentDate) && ratingQuick < potential)
            {
                if (ratingQuick > 87)
                {
                    amount *= (float)(1.5 * Game.instance.Random.GetRand(1.01, 1.1));
                }
                else if (ratingQuick > 80)
                {
                    amount *= (float)(1.25 * Game.instance.Random.GetRand(1.01, 1.1));
                }
            }
            else if (ratingQuick > 85)
            {
                amount *= (float)(1.5 * Game.instance.Random.GetRand(1.01, 1.1));
            }
            else if (Game.instance.Random.GetRand(1) == 0)
            {
                amount += (float)Game.instance.Random.GetRand(0.0, amount * 0.1);
            }
            else
            {
                amount -= (float)Game.instance.Random.GetRand(0.0, amount * 0.1);
            }
            if (Player.GetApproxAge(playerId) < 25 && potential - ratingQuick > 5)
            {
                if (ratingQuick > 78)
                {
                    if (playerValue < 1000000f)
                    {
                        amount *= (float)(4.5 * Game.instance.Random.GetRand(1.01, 1.1));
                    }
                    else
                    {
                        amount *= (float)(1.5 * Game.instance.Random.GetRand(1.01, 1.1));
                    }
                }
                else
                {
                    amount *= (float)(1.1 * Game.instance.Random.GetRand(1.01, 1.1));
                }
            }
            if (amount < playerValue * 1.7 && (ratingQuick > 86 || potential > 86))
            {
                short clubID = Player.GetClubID(playerId, Game.instance.CurrentDate);
                if (clubID != 0 && Club.AreRivals(clubID, clubIdFrom))
                {
                    amount *= (float)Game.instance.Random.GetRand(1.5, 2.0);
                }
            }
            if (ratingQuick < 96 && amount > 85000000f)
            {
                amount = 85000000f;
                amount *= (float)Game.instance.Random.GetRand(0.9, 1.1);
            }
        }
        amount = (float)Math.Round(amount);
        return amount;
    }

    public static bool placeTransferBid(short clubIdFrom, int playerId, float amount)
    {
        if (playerId == 0)
        {
            return false;
        }
        int unprocessedBidIndex = getUnprocessedBidIndex(playerId, clubIdFrom);
        int currentUserClubID = Game.GetCurrentUserClubID();
        if (Player.GetClubID(playerId) == currentUserClubID && unprocessedBidIndex >= 0)
        {
            TransferProfile transferProfile = Game.instance.getTransferProfile(currentUserClubID);
            if ((Player.GetPosition(playerId) & 1) != 0)
            {
                int keeperCount = 0;
                foreach (RatingBanding value in transferProfile.ratingBandings.Values)
                {
                    keeperCount += value.numKeepers;
                }
                if (keeperCount <= 1)
                {
                    if (instance.transferBids.Count >= unprocessedBidIndex)
                    {
                        instance.transferBids.RemoveAt(unprocessedBidIndex);
                    }
                    return false;
                }
            }
        }
        PendingTransfer pendingTransfer = getPendingTransfer(playerId, Game.instance.CurrentDate);
        if (pendingTransfer != null)
        {
            return false;
        }
        bool isRenewal = false;
        bool isRetired = false;
        if (unprocessedBidIndex != -1 && instance.transferBids[unprocessedBidIndex].processed == 6)
        {
            instance.transferBids[unprocessedBidIndex].previousOffer = instance.transferBids[unprocessedBidIndex].amount;
            instance.transferBids[unprocessedBidIndex].amount = (int)amount;
            instance.transferBids[unprocessedBidIndex].processed = 0;
            isRenewal = true;
        }
        else
        {
            unprocessedBidIndex = instance.transferBids.Count;
            if (PlayerData.GetRetired(playerId))
            {
                isRetired = true;
            }
            TransferBid item = new TransferBid
            {
                clubidfrom = clubIdFrom,
                clubidto = Player.GetClubID(playerId, Game.instance.CurrentDate),
                playerid = playerId,
                date = Game.instance.CurrentDate,
                amount = (int)amount,
                contract = null
            };
            instance.transferBids.Add(item);
        }
        if (!isRetired)
        {
            if (clubIdFrom == currentUserClubID)
            {
                Messages.Add(204, (int)instance.transferBids[unprocessedBidIndex].clubidto, playerId, amount, isRenewal);
                Player.AddToShortList(playerId, false);
                List<Message> messages = Game.instance.ManagedClub[0].messages;
                for (int i = 0; i < messages.Count; i++)
                {
                    if (messages[i].Type == 202 && (int)messages[i].Params[1] == playerId && (int)messages[i].Params[4] == currentUserClubID)
                    {
                        messages.RemoveAt(i);
                    }
                }
            }
            else if (instance.transferBids[unprocessedBidIndex].clubidto == currentUserClubID)
            {
                g_managedBidsThisTurn++;
                addPlayerToInProgressList(playerId);
                setLastBidDate(playerId, Game.instance.CurrentDate);
                Messages.Add(203, (int)clubIdFrom, playerId, amount, isRenewal, Translation.GetText("string-respond-to-transfer-bid"));
            }
            else if (Player.IsOnShortList(playerId) && !isPlayerOnInProgressList(playerId))
            {
                Messages.Add(205, (int)clubIdFrom, playerId, amount);
            }
            addClubToPlayerInterestedList(playerId, clubIdFrom);
            return true;
        }
        return false;
    }

    public static bool placeLoanBid(short clubIdFrom, int playerId, int monthlyFee, short duration)
    {
        if (playerId == 0)
        {
            return false;
        }
        PendingTransfer pendingTransfer = getPendingTransfer(playerId, Game.instance.CurrentDate);
        if (pendingTransfer != null)
        {
            return false;
        }
        int unprocessedBidIndex = getUnprocessedBidIndex(playerId, clubIdFrom);
        bool isRetired = false;
        if (unprocessedBidIndex != -1)
        {
            return false;
        }
        unprocessedBidIndex = instance.loanBids.Count;
        if (PlayerData.GetRetired(playerId))
        {
            isRetired = true;
        }
        LoanBid item = new LoanBid
        {
            clubidfrom = clubIdFrom,
            clubidto = Player.GetClubID(playerId, Game.instance.CurrentDate),
            playerid = playerId,
            date = Game.instance.CurrentDate,
            monthlyfee = monthlyFee,
            duration = duration,
            contract = null
        };
        instance.loanBids.Add(item);
        if (!isRetired)
        {
            int currentUserClubID = Game.instance.ManagedClub[0].ClubID;
            if (clubIdFrom == currentUserClubID)
            {
                Messages.Add(240, (int)instance.loanBids[unprocessedBidIndex].clubidto, playerId);
                Player.AddToShortList(playerId, false);
                List<Message> messages = Game.instance.ManagedClub[0].messages;
                for (int i = 0; i < messages.Count; i++)
                {
                    if (messages[i].Type == 202 && (int)messages[i].Params[1] == playerId && (int)messages[i].Params[4] == currentUserClubID)
                    {
                        messages.RemoveAt(i);
                    }
                }
            }
            else if (instance.loanBids[unprocessedBidIndex].clubidto == currentUserClubID)
            {
                g_managedBidsThisTurn++;
                addPlayerToInProgressList(playerId);
                setLastBidDate(playerId, Game.instance.CurrentDate);
                Messages.Add(233, (int)clubIdFrom, playerId, Translation.GetText("string-respond-to-loan-bid"));
            }

            addClubToPlayerInterestedList(playerId, clubIdFrom);
            return true;
        }
        return false;
    }

    public static PendingTransfer getPendingTransfer(int playerId, DateTime theDate)
    {
        Dictionary<DateTime, PendingTransferList> g_pendingTransfers = GetInstance().g_pendingTransfers;
        foreach (DateTime key in g_pendingTransfers.Keys)
        {
            if (key >= theDate)
            {
                List<PendingTransfer> pending = g_pendingTransfers[key].List;
                for (int i = 0; i < pending.Count; i++)
                {
                    if (pending[i].PlayersIn[0] == playerId)
                    {
                        return pending[i];
                    }
                }
            }
        }
        return null;
    }

    private static void setLastBidDate(int playerId, DateTime theDate)
    {
        if (Game.instance.ManagedClub[0].PlayerStatus.ContainsKey(playerId))
        {
            Game.instance.ManagedClub[0].PlayerStatus[playerId].lastBidDate = theDate;
        }
    }

    private static void addClubToPlayerInterestedList(int playerId, int clubId)
    {
        if (!Game.instance.g_playerdata_clubsinterested.ContainsKey(playerId))
        {
            Game.instance.g_playerdata_clubsinterested.Add(playerId, new ListInt());
        }
        bool alreadyListed = false;
        for (int i = 0; i < 5; i++)
        {
            if (Game.instance.g_playerdata_clubsinterested[playerId].Contains(clubId) && Game.instance.g_playerdata_clubsinterested[playerId][i] == clubId)
            {
                alreadyListed = true;
                break;
            }
        }
        if (alreadyListed)
        {
            return;
        }
        bool added = false;
        if (Game.instance.g_playerdata_clubsinterested[playerId].Count() - 1 <= 5)
        {
            Game.instance.g_playerdata_clubsinterested[playerId].Add(clubId);
            added = true;
        }
        if (!added)
        {
            Game.instance.g_playerdata_clubsinterested[playerId][Game.instance.Random.GetRand(0, 4)] = clubId;
        }
    }

    private static void processContractOffers()
    {
        int clubID = Game.instance.ManagedClub[0].ClubID;
        for (int i = 0; i < instance.transferBids.Count; i++)
        {
            TransferBid transferBid = instance.transferBids[i];
            if (transferBid.processed != 1)
            {
                continue;
            }
            if (transferBid.clubidto == clubID)
            {
                acceptContractOffer(transferBid);
                continue;
            }
            if (transferBid.contract == null)
            {
                continue;
            }

            int refusal = -1;
            ContractInfo contract = transferBid.contract;
            double wageDemand = contract.demandedWages;
            if (refusal == -1 && wageDemand != 0.0)
            {
                if ((double)contract.wagespw < wageDemand)
                {
                    if (contract.wagespw < transferBid.contract.previeousOffer)
                    {
                        g_transferBlackList.Add(transferBid.playerid);
                        refusal = 7;
                        wageDemand = 0.0;
                    }
                    else if ((double)((contract.wagespw - contract.previeousOffer) * 2.25f) >= wageDemand - (double)contract.previeousOffer && Game.instance.Random.GetRand(4) == 0)
                    {
                        refusal = 2;
                        wageDemand *= Game.instance.Random.GetRand(0.85, 0.95);
                        if (wageDemand <= (double)contract.wagespw)
                        {
                            wageDemand = contract.wagespw * Game.instance.Random.GetRand(1.02, 1.04);
                        }
                    }
                }
            }
            else
            {
                wageDemand = getPlayerWageDemands(transferBid.playerid, transferBid.clubidfrom, transferBid.date);
                if ((double)contract.wagespw < wageDemand)
                {
                    refusal = 2;
                    if ((double)contract.wagespw < wageDemand - (wageDemand * 0.3))
                    {
                        if (wageDemand > 1000.0 && (double)contract.wagespw < wageDemand / 2.0)
                        {
                            g_transferBlackList.Add(transferBid.playerid);
                            refusal = 7;
                        }
                        wageDemand = 0.0;
                    }
                    else
                    {
                        double markup = Game.instance.Random.GetRand(1.05, 1.1);
                        wageDemand *= markup;
                        if (wageDemand < 1000.0)
                        {
                            wageDemand = Helpers.toNearest(wageDemand, 10.0);
                        }
                        else if (wageDemand < 10000.0)
                        {
                            wageDemand = Helpers.toNearest(wageDemand, 100.0);
                        }
                        else
                        {
                            wageDemand = Helpers.toNearest(wageDemand, 1000.0);
                        }
                        if (wageDemand == 0.0)
                        {
                            wageDemand = 10.0;
                        }
                        contract.demandedWages = (int)wageDemand;
                    }
                }
            }
            if (refusal != -1 && (contract.negotiationCount > 1 & Game.instance.Random.GetRand(0, 3) == 0))
            {
                refusal = 6;
                wageDemand = 0.0;
            }
            if (refusal == -1)
            {
                if (managedClubBalanceSufficient(transferBid))
                {
                    acceptContractOffer(transferBid);
                    continue;
                }
                transferBid.processed = 16;
                Messages.Add(230, (int)transferBid.clubidfrom, transferBid.playerid, (int)transferBid.clubidto);
            }
            else
            {
                rejectContractOffer(transferBid, refusal, wageDemand);
            }
        }
    }

    public static int getPlayerWageDemands(int playerId, int clubIdFrom, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }
        int clubID = Player.GetClubID(playerId, theDate);
        int currentClubWages = 0;
        if (clubID != 0)
        {
            currentClubWages = Player.CalcWages(playerId, clubID, theDate);
        }
        int biddingClubWages = Player.CalcWages(playerId, clubIdFrom, theDate);
        return Math.Max(currentClubWages, biddingClubWages);
    }

    public static bool managedClubBalanceSufficient(TransferBid bid)
    {
        return Game.instance.ManagedClub[Game.instance.g_currUser].Balance - (bid.amount + bid.contract.signingFee) > 0.0;
    }

    private static void processManagedClubTransferListedPlayers()
    {
        if (!managedClubCanReceiveBid())
        {
            return;
        }
        List<int> listedPlayers = instance.transferList;
        int count = listedPlayers.Count;
        int clubID = Game.instance.ManagedClub[0].ClubID;
        if (clubID == 0 || count <= 0)
        {
            return;
        }
        int associationID = Club.GetAssociationID(clubID);
        int g_ClubDataLastClubIndex = Game.instance.g_ClubDataLastClubIndex;
        List<short> buyerClubs = new List<short>();
        for (int i = 1; i < g_ClubDataLastClubIndex; i++)
        {
            int associationID2 = Club.GetAssociationID(i);
            if (i != clubID && Club.Exists(i) && !outsideTransferWindow((short)associationID2) && willBuyFromAssociation((short)associationID, (short)associationID2))
            {
                buyerClubs.Add((short)i);
            }
        }
        TransferProfile transferProfile = Game.instance.getTransferProfile(clubID);
        for (int j = 0; j < count && g_managedBidsThisTurn < 1; j++)
        {
            if (Game.instance.Random.GetRand(0, 6) != 0)
            {
            }
            else
            {
                int playerId = listedPlayers[j];
                int ratingQuick = Player.GetRatingQuick(playerId, Game.instance.CurrentDate);
                int playerRatingBanding = getPlayerRatingBanding(ratingQuick);
                int num2 = 0;
                int minimumAverageRating = 0;
                switch (playerRatingBanding)
                {
                    case 0:
                    case 1:
                        {
                            num2 = Game.instance.Random.GetRand(0, 2);
                            minimumAverageRating = 0;
                            break;
                        }

                    case 2:
                    case 3:
                        {
                            num2 = Game.instance.Random.GetRand(0, 3);
                            minimumAverageRating = 78;
                            break;
                        }

                    case 4:
                        {
                            num2 = Game.instance.Random.GetRand(1, 4);
                            minimumAverageRating = 89;
                            break;
                        }

                    case 5:
                        {
                            num2 = Game.instance.Random.GetRand(2, 5);
                            minimumAverageRating = 90;
                            break;
                        }
                }
                if (getUnprocessedBidCountForPlayer(playerId) != 0)
                {
                    continue;
                }
                List<short> interestedClubs = getInterestedUnmanagedClubsForPlayer(playerId, clubID);
                if (interestedClubs.Count == 0)
                {
                    List<short> qualifiedClubs = new List<short>();
                    for (int k = 0; k < buyerClubs.Count; k++)
                    {
                        int averageRating = Club.GetAverageRating(buyerClubs[k]);
                        if (averageRating >= minimumAverageRating)
                        {
                            qualifiedClubs.Add(buyerClubs[k]);
                        }
                    }
                    if (qualifiedClubs.Count <= 0)
                    {
                        continue;
                    }
                    qualifiedClubs.Sort(delegate (short a, short b)
                    {
                        if (Club.GetNumPlayers(a) < Club.GetNumPlayers(b))
                        {
                            return -1;
                        }
                        return 1;
                    });
                    for (int l = 0; l < qualifiedClubs.Count; l++)
                    {
                        if (getUnprocessedBidIndex(playerId, qualifiedClubs[l]) == -1 && !clubHasFailedBidForPlayer(playerId, qualifiedClubs[l]))
                        {
                            float amount = calculateBidAmount(playerId, qualifiedClubs[l], isTransferListed: true);
                            placeTransferBid(qualifiedClubs[l], playerId, amount);
                            break;
                        }
                    }
                    continue;
                }
                interestedClubs.Shuffle();
                for (int m = 0; m < interestedClubs.Count; m++)
                {
                    if (getUnprocessedBidIndex(playerId, interestedClubs[m]) == -1 && !clubHasFailedBidForPlayer(playerId, interestedClubs[m]))
                    {
                        float amount2 = calculateBidAmount(playerId, interestedClubs[m], isTransferListed: true);
                        placeTransferBid(interestedClubs[m], playerId, amount2);
                        break;
                    }
                }
            }
        }
    }

    private static bool managedClubCanReceiveBid()
    {
        if (g_managedBidsThisTurn >= 1)
        {
            return false;
        }
        int clubID = Game.instance.ManagedClub[0].ClubID;
        if (clubID == 0)
        {
            return false;
        }
        if (Club.GetNumPlayers(clubID) <= 24)
        {
            return false;
        }
        List<TransferBid> bids = instance.transferBids;
        int count = bids.Count;
        DateTime oneWeekAgo = Game.instance.CurrentDate.AddSeconds(-604800.0);
        int recentBids = 0;
        for (int i = 0; i < count; i++)
        {
            TransferBid transferBid = bids[i];
            if (transferBid.clubidto == clubID && transferBid.date > oneWeekAgo && ++recentBids >= 3)
            {
                return false;
            }
        }
        return true;
    }

    private static bool clubHasFailedBidForPlayer(int playerId, int clubId)
    {
        List<TransferBid> bids = instance.transferBids;
        int count = bids.Count;
        for (int i = 0; i < count; i++)
        {
            if (bids[i].playerid == playerId && bids[i].clubidfrom == clubId && bids[i].processed != 0 && bids[i].processed != 1 && bids[i].processed != 2)
            {
                return true;
            }
        }
        return false;
    }

    private static bool clubWillSellPlayers(int clubId, DateTime sixWeeksAgo)
    {
        if (Club.GetNumPlayers(clubId) <= 22)
        {
            return false;
        }
        int recentSales = 0;
        int historyCount = Game.instance.g_transferhistory.Count;
        int index = historyCount;
        while (index-- > 0)
        {
            Transfer transfer = Game.instance.g_transferhistory[index];
            if (transfer.ClubIDOld == clubId && transfer.Date > sixWeeksAgo && ++recentSales >= 1)
            {
                return false;
            }
        }
        return true;
    }

    private static bool clubWillBuyPlayers(int clubId, DateTime threeWeeksAgo)
    {
        int recentPurchases = 0;
        List<Transfer> history = Game.instance.g_transferhistory;
        int count = history.Count;
        for (int i = 0; i < count; i++)
        {
            Transfer transfer = history[i];
            if (transfer.ClubIDNew == clubId && transfer.Date > threeWeeksAgo && ++recentPurchases >= 1)
            {
                return false;
            }
        }
        return true;
    }

    public static double getCurrentTransferWindowPosition(short assocId)
    {
        DateTime currentTransferWindowStartDate = getCurrentTransferWindowStartDate(assocId);
        DateTime currentTransferWindowEndDate = getCurrentTransferWindowEndDate(assocId);
        if (currentTransferWindowStartDate != DateTime.MinValue && currentTransferWindowEndDate != DateTime.MinValue)
        {
            double windowDays = (currentTransferWindowEndDate - currentTransferWindowStartDate).TotalDays;
            double daysElapsed = (Game.instance.CurrentDate - currentTransferWindowStartDate).TotalDays;
            return daysElapsed / windowDays * 100.0;
        }
        return 100.0;
    }

    private static DateTime getCurrentTransferWindowStartDate(short assocId)
    {
        return g_transferWindowCurrentStartDates[assocId];
    }

    private static List<short> getPartnerAssociations(short assocId)
    {
        if (g_internationalTransferAssociationPartners.ContainsKey(assocId))
        {
            return g_internationalTransferAssociationPartners[assocId];
        }
        return null;
    }

    public static bool clubSquadCapReached(int clubId)
    {
        int numPlayers = Club.GetNumPlayers(clubId);
        int unprocessedBidCountFromClub = getUnprocessedBidCountFromClub(clubId);
        return numPlayers + unprocessedBidCountFromClub > 100;
    }

    private static int getUnprocessedBidCountFromClub(int clubId)
    {
        List<TransferBid> bids = instance.transferBids;
        int count = bids.Count;
        int openBids = 0;
        for (int i = 0; i < count; i++)
        {
            if (bids[i].clubidfrom == clubId && (bids[i].processed == 0 || bids[i].processed == 1))
            {
                openBids++;
            }
        }
        return openBids;
    }

    private static void respawnPlayerToManagedClub(int playerId)
    {
        if (playerId == 0)
        {
            return;
        }
        ManagedClub currentUserClub = Game.instance.ManagedClub[0];
        int clubID = currentUserClub.ClubID;
        PlayerStatusInfo.Init(currentUserClub.PlayerStatus, playerId);
        Player.SetTransferDate(playerId, Game.instance.CurrentDate);
        Player.SetFirstTeam(playerId, false);
        Messages.Add(218, playerId);
        transferPlayer(playerId, 0, clubID, -3);
        YouthAcademy.GetInstance().ProcessNewAcademyPlayer(playerId);
    }

    private static void giveRespawnsToSmallClubs(short clubid, List<int> partnerAssocRespawns, List<int> allRespawns, bool isManaged)
    {
        if (partnerAssocRespawns != null && partnerAssocRespawns.Count > 0)
        {
            Game.instance.g_clubdata_transferlist[0].List = partnerAssocRespawns;
        }
        else if (partnerAssocRespawns != null && partnerAssocRespawns.Count < 10)
        {
            Game.instance.g_clubdata_transferlist[0].List = partnerAssocRespawns.Concat(allRespawns).ToList();
        }
        else
        {
            Game.instance.g_clubdata_transferlist[0].List = allRespawns;
        }
        if (Game.instance.g_clubdata_transferlist[0] == null || Game.instance.g_clubdata_transferlist[0].Count() <= 0)
        {
            return;
        }
        short clubId = clubid;
        List<short> clubList = new List<short> { 0 };
        List<int> players = getPlayersForClub(clubId, clubList, null, 1);
        if (players.Count > 0)
        {
            for (int i = 0; i < players.Count; i++)
            {
                if (isManaged)
                {
                    continue;
                }
                transferPlayer(players[i], 0, clubid, -3);
            }
        }
        else
        {
            int poolCount = Game.instance.g_clubdata_transferlist[0].Count();
            bool hasKeeper = Club.HasGoalKeeper(clubid, null);
            for (int j = 0; j < poolCount; j++)
            {
                if ((Player.GetPosition(Game.instance.g_clubdata_transferlist[0][0]) & 1) != 0 && hasKeeper)
                {
                    continue;
                }
                if (!isManaged)
                {
                    transferPlayer(Game.instance.g_clubdata_transferlist[0][j], 0, clubid, -3);
                }
                break;
            }
        }
        if (Club.HasGoalKeeper(clubid, null))
        {
            return;
        }
        for (int k = 0; k < Game.instance.g_clubdata_transferlist[0].Count(); k++)
        {
            if (PlayerData.GetRespawned(Game.instance.g_clubdata_transferlist[0][k]) && (PlayerData.GetPosition(Game.instance.g_clubdata_transferlist[0][k]) & 1) != 0)
            {
                if (!isManaged)
                {
                    transferPlayer(Game.instance.g_clubdata_transferlist[0][k], 0, clubid, -3);
                }
                break;
            }
        }
    }

    private static int getManagedClubUnprocessedBids()
    {
        int openBids = 0;
        int clubID = Game.instance.ManagedClub[0].ClubID;
        List<TransferBid> bids = instance.transferBids;
        int count = bids.Count;
        for (int i = 0; i < count; i++)
        {
            if ((bids[i].processed == 0 || bids[i].processed == 6) && bids[i].clubidto == clubID)
            {
                openBids++;
            }
        }
        return openBids;
    }

    private static bool pendingTransferExists(int playerId)
    {
        return PlayerData.GetPendingTransferExists(playerId);
    }

    private static bool unmanagedClubMakeLoanApproach(int playerId, int currentClubId, int approachingClubId)
    {
        bool result = true;
        if (getUnprocessedBidIndex(playerId) != -1)
        {
            result = false;
        }
        else
        {
            if (Player.GetRetirementAge(playerId) - Player.GetApproxAge(playerId) < 2)
            {
                result = false;
            }
            int clubID = Game.instance.ManagedClub[0].ClubID;
            if (clubID == currentClubId)
            {
                if (getUnprocessedBidIndex(playerId) == -1)
                {
                    if (!clubHasFailedBidForPlayer(playerId, approachingClubId) && managedClubCanReceiveBid())
                    {
                        placeLoanBid((short)approachingClubId, playerId, 0, 3);
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                transferPlayer(playerId, currentClubId, approachingClubId, -1);
            }
        }
        return result;
    }

    public static List<int> getPlayerClubIds(int playerId)
    {
        List<int> clubIds = new List<int>();
        int currentClubId = 0;
        if (Game.instance.g_playerclub_int.ContainsKey(playerId))
        {
            currentClubId = Game.instance.g_playerclub_int[playerId];
        }
        if (currentClubId != 0)
        {
            clubIds.Add(currentClubId);
        }
        for (int i = 0; i < Game.instance.g_transferhistory.Count; i++)
        {
            Transfer transfer = Game.instance.g_transferhistory[i];
            if (transfer.PlayersIn.Contains(playerId) && transfer.ClubIDNew != 0 && !clubIds.Contains((int)transfer.ClubIDNew))
            {
                clubIds.Add((int)transfer.ClubIDNew);
            }
        }
        return clubIds;
    }

    public static List<Transfer> getPlayerTransfers(int playerId)
    {
        List<Transfer> transfers = new List<Transfer>();
        for (int i = 0; i < Game.instance.g_transferhistory.Count; i++)
        {
            Transfer transfer = Game.instance.g_transferhistory[i];
            if (transfer.PlayersIn.Contains(playerId) && transfer.ClubIDNew != 0 && !transfers.Contains(transfer))
            {
                transfers.Add(transfer);
            }
        }
        return transfers;
    }

    public static double getWageBudget(double currentWage, int avgWage)
    {
        double budget;
        if (currentWage * 0.1 > 5000.0)
        {
            budget = Math.Max(currentWage, Helpers.toNearest(currentWage + 5000.0, 1000.0));
        }
        else
        {
            budget = Math.Max(Helpers.toNearest(currentWage * 1.1, 10.0), Helpers.toNearest(currentWage * 1.1, 1000.0));
        }
        if (budget < (double)avgWage)
        {
            budget = Math.Max(Helpers.toNearest((double)avgWage * 1.1, 10.0), Helpers.toNearest(avgWage, 1000.0));
        }

        return budget;
    }

    public static void confirmContractOffer(int playerID, int squadStatus, int wagespw, int signingfee, int contractLength,
        int goalBonus, int appearanceBonus)
    {
        int currentUserClubID = Game.GetCurrentUserClubID();
        int unprocessedBidIndex = getUnprocessedBidIndex(playerID, currentUserClubID);
        TransferBid transferBid = null;
        if (unprocessedBidIndex == -1)
        {
            transferBid = new TransferBid
            {
                clubidfrom = (short)currentUserClubID,
                clubidto = 0,
                playerid = playerID,
                date = Game.instance.CurrentDate,
                amount = 0,
                processed = 1
            };
            instance.transferBids.Add(transferBid);
        }
        else
        {
            transferBid = instance.transferBids[unprocessedBidIndex];
        }
        int lastDemand = 0;
        int lastOffer = 0;
        short negotiationRound = 0;
        if (transferBid.contract != null)
        {
            lastDemand = transferBid.contract.demandedWages;
            lastOffer = transferBid.contract.wagespw;
            negotiationRound = (short)(transferBid.contract.negotiationCount + 1);
        }
        transferBid.contract = new ContractInfo
        {
            demandedWages = lastDemand,
            previeousOffer = lastOffer,
            negotiationCount = negotiationRound,
            wagespw = wagespw,
            signingFee = signingfee
        };
        transferBid.processed = 1;
        Player.AddToShortList(playerID, false);
        List<Message> messages = Game.instance.ManagedClub[Game.instance.g_currUser].messages;
        for (int i = 0; i < messages.Count; i++)
        {
            Message message = messages[i];
            if (message.Type == 208 || message.Type == 211)
            {
                if (Convert.ToInt32(message.Params[0]) == transferBid.playerid)
                {
                    Messages.DeleteAtIndex(i);
                }
            }
        }
        Messages.Add(212, transferBid.playerid);
    }

    public static int getImminentTransferBidIndex(int playerID)
    {
        List<TransferBid> bids = GetInstance().transferBids;
        int count = bids.Count;
        for (int i = 0; i < count; i++)
        {
            if (bids[i].playerid == playerID && (bids[i].processed == 3 || bids[i].processed == 4))
            {
                return i;
            }
        }
        return -1;
    }

    public static void withdrawTransferBid(int playerID, int msgType)
    {
        int currentUserClubID = Game.GetCurrentUserClubID();
        int unprocessedBidIndex = getUnprocessedBidIndex(playerID, currentUserClubID);
        if (unprocessedBidIndex == -1)
        {
            return;
        }
        TransferBid transferBid = GetInstance().transferBids[unprocessedBidIndex];
        List<Message> messages = Game.instance.ManagedClub[Game.instance.g_currUser].messages;
        for (int i = 0; i < messages.Count; i++)
        {
            Message message = messages[i];
            if (message.Type == 208 && (int)message.Params[0] == transferBid.playerid)
            {
                Messages.DeleteAtIndex(i);
            }
        }
        for (int j = 0; j < messages.Count; j++)
        {
            Message message2 = messages[j];
            if (message2.Type == 202 && (int)message2.Params[1] == transferBid.playerid)
            {
                Messages.DeleteAtIndex(j);
            }
        }
        for (int k = 0; k < messages.Count; k++)
        {
            Message message3 = messages[k];
            if (message3.Type == 211 && (int)message3.Params[0] == transferBid.playerid)
            {
                Messages.DeleteAtIndex(k);
            }
        }
        for (int l = 0; l < messages.Count; l++)
        {
            Message message4 = messages[l];
            if (message4.Type == 204 && (int)message4.Params[1] == transferBid.playerid)
            {
                Messages.DeleteAtIndex(l);
            }
        }
        if (msgType == 0 && (transferBid.processed == 0 || transferBid.processed == 15))
        {
            Messages.Add(234, transferBid.playerid, (int)Player.GetClubID(transferBid.playerid, Game.instance.CurrentDate), currentUserClubID, (int)transferBid.clubidfrom);
        }
        else if (msgType == 1)
        {
            if (transferBid.processed == 1)
            {
                Messages.Add(213, transferBid.playerid, (int)Player.GetClubID(transferBid.playerid, Game.instance.CurrentDate), currentUserClubID);
            }
            else
            {
                Messages.Add(223, (int)transferBid.clubidfrom, transferBid.playerid);
            }
        }
        instance.transferBids.Remove(transferBid);
        removePlayerFromInProgressList(transferBid.playerid);
    }

    public static void withdrawLoanBid(int playerID, int msgType)
    {
        int currentUserClubID = Game.GetCurrentUserClubID();
        LoanBid loanBid = GetLoanBid(currentUserClubID, playerID);
        if (loanBid == null)
        {
            return;
        }
        List<Message> messages = Game.instance.ManagedClub[Game.instance.g_currUser].messages;
        if (msgType == 0)
        {
            Messages.Add(234, loanBid.playerid, (int)Player.GetClubID(loanBid.playerid, Game.instance.CurrentDate), currentUserClubID, (int)loanBid.clubidfrom);
        }
        else if (msgType == 1)
        {
            if (loanBid.processed == 1)
            {
                Messages.Add(213, loanBid.playerid, (int)Player.GetClubID(loanBid.playerid, Game.instance.CurrentDate), currentUserClubID);
            }
            else
            {
                Messages.Add(223, (int)loanBid.clubidfrom, loanBid.playerid);
            }
        }
        instance.loanBids.Remove(loanBid);
        removePlayerFromInProgressList(loanBid.playerid);
    }

    public static List<Transfer> getClubTransfersCompleted(int clubID, bool currentSeason = false)
    {
        List<Transfer> history = Game.instance.g_transferhistory;
        List<Transfer> completed = new List<Transfer>();
        int count = history.Count;
        DateTime earliestDate = DateTime.MinValue;
        if (currentSeason)
        {
            int associationID = Club.GetAssociationID(clubID);
            string currentSeasonID = Association.GetCurrentSeasonID(associationID);
            DateTime seasonStartDate = Association.GetSeasonStartDate(associationID, currentSeasonID);
            DateTime seasonStartMonth = Extensions.Floor(seasonStartDate, new TimeSpan(30, 0, 0, 0));
            earliestDate = new DateTime(seasonStartMonth.Year, seasonStartMonth.Month, 1);
        }
        for (int i = 0; i < count; i++)
        {
            Transfer transfer = history[i];
            if (transfer.ClubIDOld == clubID || transfer.ClubIDNew == clubID)
            {
                if (transfer.Amount != -4 && !PlayerData.GetRetired(transfer.PlayersIn[0]) && transfer.Date >= earliestDate)
                {
                    completed.Add(transfer);
                }
            }
        }
        return completed;
    }

    public static bool ReleasePlayer(int playerID)
    {
        int currentUserClubID = Game.GetCurrentUserClubID();
        int position = Player.GetPosition(playerID, true);
        bool refuse = false;
        List<int> players = Club.GetPlayers(currentUserClubID);
        if (players.Count < 22)
        {
            refuse = true;
        }
        else if ((position & 1) != 0)
        {
            if (Helpers.GetPlayersByPos(players, 1, true).Count < 3)
            {
                refuse = true;
            }
        }
        else if ((position & 0x7E) != 0)
        {
            if (Helpers.GetPlayersByPos(players, 126, true).Count < 6)
            {
                refuse = true;
            }
        }
        else if ((position & 0x1FF0) != 0)
        {
            if (Helpers.GetPlayersByPos(players, 8176, true).Count < 8)
            {
                refuse = true;
            }
        }
        else if ((position & 0xE000) != 0 && Helpers.GetPlayersByPos(players, 57344, true).Count < 5)
        {
            refuse = true;
        }
        if (!refuse && Player.GetRatingQuick(playerID, Game.instance.CurrentDate) > 80)
        {
            refuse = true;
        }
        if (!refuse && (pendingTransferExists(playerID) || getUnprocessedBidCountForPlayer(playerID) > 0))
        {
            refuse = true;
        }
        if (!refuse && !CanClubLetPlayerGo(playerID))
        {
            refuse = true;
        }
        if (refuse)
        {
            return false;
        }
        Transfer item = new Transfer
        {
            ClubIDOld = (short)currentUserClubID,
            ClubIDNew = 0,
            PlayersIn = { [0] = playerID },
            Amount = 0,
            Date = Game.instance.CurrentDate
        };
        Game.instance.g_transferhistory.Add(item);
        ClubPlayer.RemovePlayer(currentUserClubID, playerID);
        Game.instance.g_playerclub[playerID] = 0;
        Player.SwapDepartingPlayerFromLineup(playerID, true);
        if (UI.GetInstance().tacticsScreen != null)
        {
            UI.GetInstance().tacticsScreen.redraw = true;
        }
        removePlayerFromTransferList(playerID);
        removePlayerFromLoanList(playerID);
        updateClubTransferProfile(currentUserClubID, false);
        if (YouthAcademy.IsPlayerInYouthAcademy(playerID))
        {
            YouthAcademy.RemovePlayerFromYouthPlayersList(playerID);
        }
        Messages.Add(239, playerID, currentUserClubID);
        return true;
    }

    public static Dictionary<int, List<string>> getAssistantManagerReport(int playerID)
    {
        Dictionary<int, List<string>> report = new Dictionary<int, List<string>>();
        int currentUserClubID = Game.GetCurrentUserClubID();
        bool isOwnPlayer = Player.GetClubID(playerID) == currentUserClubID;
        int squadAverageRating = 0;
        List<int> squad = Club.GetPlayers(currentUserClubID);
        squad = Util.SortListDescending(squad);
        int count = squad.Count;
        int rating = 0;
        Dictionary<int, int> squadRatings = new Dictionary<int, int>();
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                rating = Player.GetRatingQuick(squad[i], Game.instance.CurrentDate);
                squadAverageRating += rating;
                squadRatings.Add(squad[i], rating);
            }
            squadAverageRating /= count;
        }
        rating = Player.GetRatingQuick(playerID, Game.instance.CurrentDate);
        int approxAge = Player.GetApproxAge(playerID);
        int position = Player.GetPosition(playerID, true);
        List<string> abilityNotes = new List<string>();
        if (squadAverageRating > rating + 5 && approxAge > 25)
        {
            abilityNotes.Add(Translation.GetText("asst-way-below-average"));
        }
        else if (squadAverageRating > rating && approxAge > 25)
        {
            abilityNotes.Add(Translation.GetText("asst-below-average"));
        }
        if (rating > 90)
        {
            if (approxAge < 24)
            {
                abilityNotes.Add(Translation.GetText("asst-best-young"));
            }
            else
            {
                abilityNotes.Add(Translation.GetText("asst-best"));
            }
        }
        else if (rating > 87)
        {
            if (approxAge < 24)
            {
                abilityNotes.Add(Translation.GetText("asst-vg-young"));
            }
            else
            {
                abilityNotes.Add(Translation.GetText("asst-vg"));
            }
        }
        if (abilityNotes.Count == 0)
        {
            if (approxAge >= 30)
            {
                abilityNotes.Add(Translation.GetText("asst-past-best"));
            }
            else
            {
                abilityNotes.Add(Translation.GetText("asst-no-op-player"));
            }
        }
        List<string> ageNotes = new List<string>();
        if (approxAge > 33)
        {
            if (position == 1)
            {
                if (approxAge > 35)
                {
                    ageNotes.Add(Translation.GetText("player-report-old-past-peak"));
                }
                else
                {
                    ageNotes.Add(Translation.GetText("player-report-at-peak"));
                }
            }
            else
            {
                ageNotes.Add(Translation.GetText("player-report-old-retire-soon"));
            }
        }
        else if (approxAge > 30)
        {
            if (position != 1)
            {
                ageNotes.Add(Translation.GetText("player-report-old-past-peak"));
            }
            else
            {
                ageNotes.Add(Translation.GetText("player-report-at-peak"));
            }
        }
        else if (approxAge > 25)
        {
            if (position != 1)
            {
                ageNotes.Add(Translation.GetText("player-report-at-peak"));
            }
            else if (approxAge > 27)
            {
                ageNotes.Add(Translation.GetText("player-report-at-close-peak"));
            }
            else if (rating > 90)
            {
                ageNotes.Add(Translation.GetText("player-report-vhigh-rated-young-gk"));
            }
            else if (rating > 87)
            {
                ageNotes.Add(Translation.GetText("player-report-high-rated-young-gk"));
            }
            else if (rating > 82)
            {
                ageNotes.Add(Translation.GetText("player-report-average-young-gk"));
            }
            else
            {
                ageNotes.Add(Translation.GetText("player-report-poor-young-gk"));
            }
        }
        else if (approxAge > 22)
        {
            if (rating > 90)
            {
                ageNotes.Add(Translation.GetText("player-report-vhigh-rated-young"));
            }
            else if (rating > 87)
            {
                ageNotes.Add(Translation.GetText("player-report-high-rated-young"));
            }
            else if (rating > 82)
            {
                ageNotes.Add(Translation.GetText("player-report-average-young"));
            }
            else
            {
                ageNotes.Add(Translation.GetText("player-report-poor-young"));
            }
        }
        else if (approxAge > 21)
        {
            if (rating > 90)
            {
                ageNotes.Add(Translation.GetText("player-report-vhigh-rated-vyoung"));
            }
            else if (rating > 87)
            {
                ageNotes.Add(Translation.GetText("player-report-high-rated-vyoung"));
            }
            else if (rating > 82)
            {
                ageNotes.Add(Translation.GetText("player-report-good-rated-vyoung"));
            }
            else
            {
                ageNotes.Add(Translation.GetText("player-report-poor-vyoung"));
            }
        }
        else if (rating > 90)
        {
            ageNotes.Add(Translation.GetText("player-report-vhigh-rated-vyoung"));
        }
        else if (rating > 87)
        {
            ageNotes.Add(Translation.GetText("player-report-high-rated-vvyoung"));
        }
        else if (rating > 80)
        {
            ageNotes.Add(Translation.GetText("player-report-good-rated-vvyoung"));
        }
        else
        {
            ageNotes.Add(Translation.GetText("player-report-unknown-vvyoung"));
        }
        if (isOwnPlayer)
        {
            if (rating >= squadAverageRating + 2)
            {
                ageNotes.Add(Translation.GetText("player-report-should-command-start"));
            }
            else if (rating >= squadAverageRating - 2)
            {
                ageNotes.Add(Translation.GetText("player-report-should-contend-start"));
            }
            else
            {
                ageNotes.Add(Translation.GetText("player-report-not-contend-team"));
            }
        }
        else if (rating >= squadAverageRating + 2)
        {
            ageNotes.Add(Translation.GetText("player-report-will-command-start"));
        }
        else if (rating >= squadAverageRating - 2)
        {
            ageNotes.Add(Translation.GetText("player-report-will-contend-start"));
        }
        else
        {
            ageNotes.Add(Translation.GetText("player-report-not-contend-team"));
        }
        report.Add(0, abilityNotes);
        report.Add(1, ageNotes);
        return report;
    }

    public static int getPlayersLoanIndex(int playerID, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }
        List<Transfer> history = Game.instance.g_transferhistory;
        for (int i = 0; i < history.Count; i++)
        {
            if (history[i].PlayersIn[0] == playerID && history[i].LoanEndDate > theDate)
            {
                return i;
            }
        }
        return -1;
    }

    public static bool RecallPlayerFromLoan(int playerID)
    {
        DateTime currentDate = Game.instance.CurrentDate;
        List<Transfer> history = Game.instance.g_transferhistory;
        int currentUserClubID = Game.GetCurrentUserClubID();
        for (int i = 0; i < history.Count; i++)
        {
            if (history[i].PlayersIn[0] != playerID || history[i].ClubIDOld != currentUserClubID || !(history[i].LoanEndDate > currentDate))
            {
                continue;
            }
            Transfer transfer = history[i];
            if (transfer.Date <= Game.instance.StartDate)
            {
                return false;
            }
            Game.instance.g_playerclub[playerID] = currentUserClubID;
            if (transfer.ClubIDNew != 0)
            {
                ClubPlayer.RemovePlayer(transfer.ClubIDNew, playerID);
            }
            ClubPlayer.AddPlayer(currentUserClubID, playerID, currentDate);
            PlayerStatusInfo.Init(Game.instance.ManagedClub[Game.instance.g_currUser].PlayerStatus, playerID);
            Messages.Add(224, playerID, (int)transfer.ClubIDNew);
            removePendingTransfer(playerID, transfer.LoanEndDate);
            Game.instance.g_PlayerData[playerID].LastTransferDate = DateTime.MinValue;
            transfer.LoanEndDate = currentDate;
            Game.instance.g_PlayerData[playerID].OnLoan = false;
            addTransferToHistory(playerID, transfer.ClubIDOld, transfer.ClubIDNew, -2, currentDate);
        }
        return true;
    }

    public static Transfer addTransferToHistory(int playerID, short clubIdTo, short clubIdFrom, int amount, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }
        Transfer transfer = new Transfer();
        transfer.ClubIDOld = clubIdFrom;
        transfer.ClubIDNew = clubIdTo;
        transfer.PlayersIn[0] = playerID;
        transfer.Amount = amount;
        transfer.Date = theDate;
        if (transfer.Amount == -1)
        {
            Game.instance.g_clubdata_lastloandate[clubIdFrom] = theDate;
            Game.instance.g_PlayerData[playerID].OnLoan = true;
            if (transfer.Date != DateTime.MinValue)
            {
                SetupLoanReturnTransfer(transfer);
            }
            else
            {
                transfer.LoanEndDate = DateTime.MinValue;
            }
            Game.instance.g_PlayerData[playerID].LastTransferDate = theDate;
        }
        else if (transfer.Amount == -2)
        {
            Game.instance.g_PlayerData[playerID].LastTransferDate = DateTime.MinValue;
        }
        else
        {
            if (clubIdFrom != 0)
            {
                Game.instance.g_ClubData[clubIdFrom].LastTransferDate = theDate;
            }
            Game.instance.g_PlayerData[playerID].LastTransferDate = theDate;
        }
        Game.instance.g_transferhistory.Add(transfer);
        return transfer;
    }

    public static int GetLoanPlayerParentClubID(int playerid)
    {
        int result = -1;
        List<Transfer> history = Game.instance.g_transferhistory;
        for (int i = history.Count - 1; i >= 0; i--)
        {
            if ((int)history[i].Amount == -1 && history[i].PlayersIn.Contains(playerid))
            {
                result = history[i].ClubIDOld;
                break;
            }
        }
        return result;
    }

    private static void processManagedClubYouthAcademyRespawns()
    {
        if (Game.instance.g_RequiredYouthPlayer.Count == 0)
        {
            return;
        }
        YouthAcademy youthAcademy = YouthAcademy.GetInstance();
        List<RequiredYouthPlayer> requests = Game.instance.g_RequiredYouthPlayer;
        List<int> partnerMatches = new List<int>();
        List<int> foreignMatches = new List<int>();
        youthAcademy.SetPotentialRatingBands();
        Dictionary<int, int> openByPosition = new Dictionary<int, int>
            {
                {
                    0,
                    0
                },
                {
                    1,
                    0
                },
                {
                    2,
                    0
                },
                {
                    3,
                    0
                }
            };
        int minPotential = requests.Min((RequiredYouthPlayer p) => youthAcademy.GetPotentialBandingMinPotential(p.potential));
        int maxPotential = requests.Max((RequiredYouthPlayer p) => youthAcademy.GetPotentialBandingMaxPotential(p.potential));
        if (maxPotential >= 98)
        {
            maxPotential = ((Facilities.GetFacilityLevel(43) > 0) ? maxPotential : 97);
        }
        for (int i = 0; i < requests.Count; i++)
        {
            if ((Game.instance.CurrentDate - requests[i].time).TotalDays > 90.0)
            {
                requests[i].isDesperate = true;
            }
            partnerMatches.Add(0);
            foreignMatches.Add(0);
            if (!openByPosition.ContainsKey(requests[i].position))
            {
                openByPosition[requests[i].position] = 0;
            }
            openByPosition[requests[i].position]++;
        }
        short homeAssocId = (short)Game.instance.ManagedClub[Game.instance.g_currUser].AssociationID;
        List<short> partnerAssocs = new List<short>(getPartnerAssociations(homeAssocId) ?? new List<short>());
        partnerAssocs.Add(homeAssocId);
        List<int> candidates = new List<int>();
        foreach (int key in Game.instance.g_PlayerData.Keys)
        {
            if (PlayerData.PlayerExists(key) && PlayerData.GetRespawned(key))
            {
                int potential = Player.GetPotential(key);
                int basicPosition = Helpers.GetPlayerBasicPosition(Player.GetPosition(key, true));
                if (potential >= minPotential && potential < maxPotential && openByPosition[basicPosition] > 0)
                {
                    candidates.Add(key);
                }
            }
        }
        candidates.Shuffle();
        foreach (int candidateId in candidates)
        {
            if (requests.Count <= 0)
            {
                break;
            }
            if (!PlayerData.GetRespawned(candidateId))
            {
                continue;
            }
            int potential2 = Player.GetPotential(candidateId);
            int basicPosition2 = Helpers.GetPlayerBasicPosition(Player.GetPosition(candidateId, true));
            if (potential2 < minPotential || potential2 >= maxPotential || openByPosition[basicPosition2] <= 0)
            {
                continue;
            }
            for (int j = 0; j < requests.Count; j++)
            {
                if (basicPosition2 != requests[j].position || !youthAcademy.DoesPlayerPotentialMeetRequirement(potential2, requests[j].potential))
                {
                    continue;
                }
                int countryDataID = PlayerData.GetCountryDataID(candidateId);
                if (countryDataID == homeAssocId)
                {
                    requests.RemoveAt(j);
                    partnerMatches.RemoveAt(j);
                    foreignMatches.RemoveAt(j);
                    if (requests.Count > 0)
                    {
                        minPotential = requests.Min((RequiredYouthPlayer p) => youthAcademy.GetPotentialBandingMinPotential(p.potential));
                        maxPotential = requests.Max((RequiredYouthPlayer p) => youthAcademy.GetPotentialBandingMaxPotential(p.potential));
                    }
                    if (!openByPosition.ContainsKey(basicPosition2))
                    {
                        openByPosition[basicPosition2] = 0;
                    }
                    openByPosition[basicPosition2]--;
                    respawnPlayerToManagedClub(candidateId);
                    YouthAcademy.AddPlayerToYouthPlayersList(candidateId);
                    break;
                }
                if (requests[j].isDesperate)
                {
                    if (partnerAssocs.IndexOf(PlayerData.GetCountryDataID(candidateId)) != -1)
                    {
                        partnerMatches[j] = candidateId;
                    }
                    else
                    {
                        foreignMatches[j] = candidateId;
                    }
                    break;
                }
            }
        }
        for (int requestIndex = requests.Count - 1; requestIndex >= 0; requestIndex--)
        {
            int chosenId = ((partnerMatches[requestIndex] > 0) ? partnerMatches[requestIndex] : ((foreignMatches[requestIndex] > 0) ? foreignMatches[requestIndex] : 0));
            if (chosenId > 0)
            {
                Game.instance.g_PlayerData[chosenId].CountryDataID = homeAssocId;
                requests.RemoveAt(requestIndex);
                respawnPlayerToManagedClub(chosenId);
                YouthAcademy.AddPlayerToYouthPlayersList(chosenId);
            }
        }
    }

    public static int giveRespawnToManagedClub(int clubId, int position = 0)
    {
        int seed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(clubId + position);
        YouthAcademy youthAcademy = YouthAcademy.GetInstance();
        youthAcademy.SetPotentialRatingBands();
        short maxPotential = (short)youthAcademy.GetPotentialBandingMinPotential(4);
        int respawnedId = giveRespawnToClub(clubId, position, maxPotential);
        if (respawnedId > 0)
        {
            ManagedClub currentUserClub = Game.GetCurrentUserClub(Game.instance.g_currUser);
            PlayerStatusInfo.Init(currentUserClub.PlayerStatus, respawnedId);
            Messages.Add(244, respawnedId);
            Player.SetFirstTeam(respawnedId, false);
        }
        Game.instance.Random.SetSeed(seed);
        return respawnedId;
    }

    public static int giveRespawnToClub(int clubId, int position = 0, short maxPotential = 75)
    {
        int seed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(clubId + position);
        int respawnedId = 0;
        int firstFittingId = 0;
        int countryDataID = Club.GetCountryDataID(clubId);
        int searchStartId = Math.Max(1, Game.instance.g_PlayerData_NextPlayerID - Game.instance.Random.GetRand(3000, 4000));
        for (int i = searchStartId; i < Game.instance.g_PlayerData_NextPlayerID; i++)
        {
            if ((position != 0 && (PlayerData.GetPosition(i) & position) <= 0) || PlayerData.HasRespawnedAnotherPlayer(i))
            {
                continue;
            }
            if (Player.GetPotential(i) < maxPotential)
            {
                respawnedId = Generator.RespawnPlayer(i, Game.instance.CurrentDate, 18, countryDataID);
                break;
            }
            if (firstFittingId == 0)
            {
                firstFittingId = i;
            }
        }
        if (respawnedId == 0 && firstFittingId > 0)
        {
            respawnedId = Generator.RespawnPlayer(firstFittingId, Game.instance.CurrentDate, 18, countryDataID);
            Game.instance.g_PlayerData[respawnedId].Potential = maxPotential;
            Game.instance.g_PlayerData[respawnedId].Rating = Math.Max((short)60, Math.Min((short)75, (short)(maxPotential - 10)));
        }
        if (respawnedId > 0)
        {
            transferPlayer(respawnedId, 0, clubId, -3);
        }
        return respawnedId;
    }

    public static bool CanClubLetPlayerGo(int playerID)
    {
        int clubID = Player.GetClubID(playerID);
        if (Game.instance.IsChinaBuild && Club.GetCountryDataID(clubID) == 42 && PlayerData.GetCountryDataID(playerID) == 42 && PlayerData.GetPosition(playerID) != 1)
        {
            return CheckEnoughHomeGrownPlayers(clubID);
        }
        return true;
    }

    public static bool CheckEnoughHomeGrownPlayers(int clubID)
    {
        int countryDataID = Club.GetCountryDataID(clubID);
        List<int> players = Club.GetPlayers(clubID);
        Game.NextFixtureInfo nextFixture = Game.instance.GetNextFixture(clubID);
        int homeGrownCount = players.Count;
        for (int i = 0; i < players.Count; i++)
        {
            int playerId = players[i];
            if (Player.GetPosition(playerId) == 1 || PlayerData.GetCountryDataID(playerId) != countryDataID || Player.IsInjured(playerId, Game.instance.CurrentDate) || (nextFixture != null && Player.IsSuspended(playerId, Player.GetAssociationID(playerId), nextFixture.fixture.competitiontype, nextFixture.fixture.competitionid)))
            {
                homeGrownCount--;
            }
        }
        Debug.Log("home grown player count = " + homeGrownCount);
        return homeGrownCount > 20;
    }
}
