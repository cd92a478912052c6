using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.FootballDataModel;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Owns the transfer market state: pending moves keyed by date, the bid queues, and the managed
/// club's own transfer and loan lists. Most state is static and shared, and ResetTransferData
/// clears it together with the singleton.
/// </summary>
public class Transfers
{
    /// <summary>
    /// Pending moves grouped by the date they fall due. processPendingTransfers only runs a date
    /// once, after g_pendingTransfersProcessedUntil and no later than the current date.
    /// </summary>
    public Dictionary<DateTime, PendingTransferList> g_pendingTransfers;

    /// <summary>
    /// The latest pending-transfer date already run. Dates at or before it are skipped so a move is
    /// never applied twice.
    /// </summary>
    public DateTime g_pendingTransfersProcessedUntil;

    public List<TransferBid> transferBids;

    public List<LoanBid> loanBids;

    public List<int> transferList;

    public List<int> loanList;

    /// <summary>
    /// Bids aimed at the managed club during the current Process call. Process resets it to zero,
    /// and managedClubCanReceiveBid stops at one per turn.
    /// </summary>
    private static short g_managedBidsThisTurn;

    /// <summary>
    /// MinValue means the market is not set up yet. The first processAll then calls initialise
    /// instead of running the day.
    /// </summary>
    private static DateTime g_lastDateTransfersProcessed;

    private static List<short> g_internationalTransferAssociations;

    private static bool g_transfersEnabled;

    /// <summary>
    /// Windows per association, keyed by id. Index 0 is the top division's own window, when it
    /// defines one. The last entry is built from the league season dates.
    /// </summary>
    public static Dictionary<short, List<TransferWindow>> g_transferWindows;

    /// <summary>
    /// MinValue for an association means it is outside its window. outsideTransferWindow and the
    /// daily roll in updateTransferWindows both rely on this.
    /// </summary>
    private static Dictionary<short, DateTime> g_transferWindowEndDates;

    private static Dictionary<short, DateTime> g_transferWindowNextStartDates;

    /// <summary>
    /// Start of the window now open, or MinValue when shut. getCurrentTransferWindowPosition needs
    /// both this and the end date to be set.
    /// </summary>
    private static Dictionary<short, DateTime> g_transferWindowCurrentStartDates;

    private static Dictionary<short, List<short>> g_internationalTransferAssociationPartners;

    /// <summary>
    /// Players whose move has been agreed but not completed. getPlayersForClub skips them so no
    /// second club targets the same player.
    /// </summary>
    private static List<int> g_transfersinprogress;

    /// <summary>
    /// Players who walked away after an insulting wage offer. Any later bid or loan from the
    /// managed club is refused with reason 23.
    /// </summary>
    private static List<int> g_transferBlackList;

    /// <summary>
    /// The two flags let processAll send one open or closed notice when the managed club's window
    /// state flips, instead of one every day.
    /// </summary>
    private static bool g_sendTransferWindowClosedMessage;

    private static bool g_sendTransferWindowOpenMessage;

    /// <summary>
    /// Highly rated players chosen once per calendar year by setupBigPlayers as targets for
    /// headline transfers.
    /// </summary>
    public static List<int> g_bigPlayersList;

    public static int g_bigPlayersYear;

    public static int g_bigTransfersMadeThisYear;

    public static int g_bigTransferDate;

    /// <summary>
    /// Clubs that already made a headline signing this year. Each club is held to one, and the
    /// spree stops at 20 clubs.
    /// </summary>
    public static List<short> g_bigTransferClubs;

    /// <summary>
    /// Candidate buffers for getPlayersForClub, one list per rating band 0..5. They are static so
    /// they are reused rather than allocated per club. They are cleared at the start of each call.
    /// </summary>
    private static Dictionary<short, List<int>> potentialKeepers;

    private static Dictionary<short, List<int>> potentialMidfielders;

    private static Dictionary<short, List<int>> potentialDefenders;

    private static Dictionary<short, List<int>> potentialForwards;

    /// <summary>
    /// Cut-off dates set at the start of every processAll and passed to clubWillSellPlayers and
    /// clubWillBuyPlayers.
    /// </summary>
    private static DateTime sixWeeksAgo;

    private static DateTime threeWeeksAgo;

    /// <summary>
    /// Scratch copies of the squad used by populateClubTransferList. They are overwritten on every
    /// call.
    /// </summary>
    private static int[] clubPlayerArray;

    private static List<int> clubPlayerList;

    /// <summary>
    /// Clubs whose transfer list and top-player profile are rebuilt once after pending moves run.
    /// This batches the refresh rather than doing it after each move.
    /// </summary>
    private static List<short> clubsToRefresh;

    public static Transfers instance;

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
    /// Static defaults. The six-band buffers must exist before getPlayersForClub indexes them by
    /// band.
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
    /// Lazily creates the per-game instance. After ResetTransferData sets it to null, the next call
    /// starts with empty bid queues.
    /// </summary>
    public static Transfers GetInstance()
    {
        if (instance == null)
        {
            instance = new Transfers();
        }
        return instance;
    }

    public static bool HasMadeTransferBid(int clubID, int playerID)
    {
        List<TransferBid> list = GetInstance().transferBids;
        bool result = false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].playerid == playerID && list[i].clubidfrom == clubID)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Unlike HasMadeTransferBid, only counts loan bids that are still unprocessed (processed ==
    /// 0).
    /// </summary>
    public static bool HasMadeLoanBid(int clubID, int playerID)
    {
        List<LoanBid> list = GetInstance().loanBids;
        bool result = false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].playerid == playerID && list[i].clubidfrom == clubID && list[i].processed == 0)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    public static TransferBid GetTransferBid(int clubID, int playerID)
    {
        TransferBid result = null;
        List<TransferBid> list = GetInstance().transferBids;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].playerid == playerID && list[i].clubidfrom == clubID)
            {
                result = list[i];
                break;
            }
        }
        return result;
    }

    public static LoanBid GetLoanBid(int clubID, int playerID)
    {
        LoanBid result = null;
        List<LoanBid> list = GetInstance().loanBids;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].playerid == playerID && list[i].clubidfrom == clubID)
            {
                result = list[i];
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// A player signed less than 365 days ago cannot be listed. A player already on the list is not
    /// added twice. Returns false in both cases.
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
    /// For a computer club, the player also counts as listed if the club's own generated transfer
    /// list holds them. The managed club uses only the instance list.
    /// </summary>
    public static bool IsOnTransferList(int playerID)
    {
        bool flag = GetInstance().transferList.Contains(playerID);
        int num = Player.GetClubID(playerID);
        if (num != 0 && Game.instance.g_clubdata_transferlist != null && Game.instance.g_clubdata_transferlist.ContainsKey(num) && num != Game.GetCurrentUserClubID())
        {
            flag = flag || Game.instance.g_clubdata_transferlist[num].Contains(playerID);
        }
        return flag;
    }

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
    /// For a computer club, the loan candidates in its transfer profile also count. This assumes a
    /// profile may be missing for the player's club, so the lookup is guarded.
    /// </summary>
    public static bool IsOnLoanList(int playerID)
    {
        bool flag = GetInstance().loanList.Contains(playerID);
        int num = Player.GetClubID(playerID);
        Dictionary<int, TransferProfile> g_clubdata_transferprofile = Game.instance.g_clubdata_transferprofile;
        if (g_clubdata_transferprofile.ContainsKey(num) && num != Game.GetCurrentUserClubID())
        {
            TransferProfile transferProfile = g_clubdata_transferprofile[num];
            flag = flag || transferProfile.loanCandidates.Contains(playerID);
        }
        return flag;
    }

    public static void RemovePendingTransfersForClub(int clubID, bool includeLoanReturns)
    {
        Helpers.NotImplemented();
    }

    /// <summary>
    /// Resets all static market state for a new or loaded game. Clearing
    /// g_lastDateTransfersProcessed makes the next processAll call run initialise again.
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
        instance = null;
    }

    /// <summary>
    /// Tells the managed club either when the next window opens or when the current one closes.
    /// Nothing is sent for an association with no windows.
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
    /// Returns this year's date for window 0, the top-division window. It is only used when an
    /// association has more than one window. Otherwise the result is MinValue.
    /// </summary>
    public static DateTime GetMidSeasonTransferWindowDate(DateTime currentDate, short assocId)
    {
        if (Game.instance.g_CountryData.ContainsKey(assocId) && Game.instance.g_CountryData[assocId].Popular && g_transferWindows.ContainsKey(assocId) && g_transferWindows[assocId].Count > 1)
        {
            const int num = 0;
            return new DateTime(currentDate.Year, g_transferWindows[assocId][num].startMonth, g_transferWindows[assocId][num].startDay);
        }
        return DateTime.MinValue;
    }

    /// <summary>
    /// Only popular associations take part in the international market. A loaded game keeps its
    /// saved profiles, transfer lists and headline targets, so only the windows and partners are
    /// rebuilt.
    /// </summary>
    public static void initialise(DateTime currentDate, int managedClubCountry, bool isLoadGame)
    {
        g_lastDateTransfersProcessed = currentDate;
        if (g_transfersEnabled)
        {
            g_internationalTransferAssociations = new List<short>();
            for (short num = 0; num < Game.instance.g_CountryData.Count; num = (short)(num + 1))
            {
                if (Game.instance.g_CountryData.ContainsKey(num) && Game.instance.g_CountryData[num].Popular)
                {
                    g_internationalTransferAssociations.Add(num);
                }
            }
            SetupAssociationTransferWindows();
            SetupPartnerAssociations();
            if (!isLoadGame)
            {
                updateTransferProfile(true);
                updateAllClubTransferList();
                setupBigPlayers();
            }
        }
    }

    /// <summary>
    /// Builds each popular association's windows. One comes from the top division's own dates, when
    /// all four are set (-1 means unset). One is built around the season break.
    /// </summary>
    private static void SetupAssociationTransferWindows()
    {
        g_transferWindows = new Dictionary<short, List<TransferWindow>>();
        for (short num = 0; num < Game.instance.g_CountryData.Count; num = (short)(num + 1))
        {
            if (Game.instance.g_CountryData.ContainsKey(num) && Game.instance.g_CountryData[num].Popular)
            {
                LeagueData topDivision = Association.GetTopDivision(num);
                g_transferWindows.Add(num, new List<TransferWindow>());
                if (topDivision != null && topDivision.BeginTransferDay != -1 && topDivision.BeginTransferMonth != -1 && topDivision.EndTransferDay != -1 && topDivision.EndTransferMonth != -1)
                {
                    TransferWindow item = new TransferWindow(topDivision.BeginTransferDay, topDivision.BeginTransferMonth, topDivision.EndTransferDay, topDivision.EndTransferMonth);
                    g_transferWindows[num].Add(item);
                }
                // The break window runs from the last day of the month before the latest season
                // end, to the last day of the month after the latest season start.
                List<int> leagueIDsForAssoc = Game.instance.getLeagueIDsForAssoc(num);
                short num2 = -1;
                short num3 = -1;
                if (leagueIDsForAssoc.Count > 0)
                {
                    for (int i = 0; i < leagueIDsForAssoc.Count; i++)
                    {
                        int index = leagueIDsForAssoc[i];
                        num2 = Math.Max(num2, Game.instance.g_LeagueData[index].SeasonOneStart);
                        num3 = Math.Max(num3, Game.instance.g_LeagueData[index].SeasonOneEnd);
                    }
                    short num4 = (short)Game.instance.CurrentDate.Year;
                    // A season ending in January wraps: the window starts on the last day of
                    // December of the previous year. For example, end month 1 becomes month 13,
                    // and then 13 - 1 = 12.
                    if (num3 == 1)
                    {
                        num4--;
                        num3 = 13;
                    }
                    short day = (short)DateTime.DaysInMonth(num4, num3 - 1);
                    short day2 = (short)DateTime.DaysInMonth(Game.instance.CurrentDate.Year, num2 + 1);
                    g_transferWindows[num].Add(new TransferWindow(day, (short)(num3 - 1), day2, (short)(num2 + 1)));
                    g_transferWindowEndDates.Add(num, calculateCurrentTransferWindowEndDate(num));
                    g_transferWindowNextStartDates.Add(num, calculateNextTransferWindowDate(num));
                }
                // An association that starts the game inside a window gets a start date one week
                // (604,800 s) before the game start. This lets the window position be computed
                // from day one.
                if (g_transferWindowEndDates.ContainsKey(num) && g_transferWindowEndDates[num] != DateTime.MinValue)
                {
                    g_transferWindowCurrentStartDates.Add(num, Game.instance.StartDate.AddSeconds(-604800.0));
                }
                else
                {
                    g_transferWindowCurrentStartDates.Add(num, DateTime.MinValue);
                }
            }
            if (!g_transferWindows.ContainsKey(num) || g_transferWindows[num].Count <= 1)
            {
                continue;
            }
            // If the first window's start or end month falls inside the second window's months,
            // the two overlap. The first one is then dropped so only one window is active at a
            // time.
            TransferWindow transferWindow = g_transferWindows[num][0];
            TransferWindow transferWindow2 = g_transferWindows[num][1];
            if (transferWindow.startMonth >= transferWindow2.startMonth && transferWindow.startMonth <= transferWindow2.endMonth || transferWindow.endMonth >= transferWindow2.startMonth && transferWindow.endMonth <= transferWindow2.endMonth)
            {
                g_transferWindows[num].RemoveAt(0);
                Debug.Log("Removing Mid-Season Transfer Window for " + CountryData.GetName(num));
            }
        }
    }

    /// <summary>
    /// One game day of the market. Returns true when the managed club received new messages, judged
    /// by comparing the inbox count before and after.
    /// </summary>
    public static bool Process()
    {
        var count = Game.instance.ManagedClub[0].messages.Count;
        g_managedBidsThisTurn = 0;
        // The first day of the managed club's window rebuilds every club's transfer list and, once
        // per year, the headline targets.
        bool isFirstDayOfTransferWindow = Transfers.isFirstDayOfTransferWindow((short)Game.instance.ManagedClub[0].AssociationID, Game.instance.CurrentDate);
        if (isFirstDayOfTransferWindow)
        {
            Transfers.updateAllClubTransferList();
            Transfers.setupBigPlayers();
        }
        // On the last day, extra passes force outstanding bids to a decision. Phase 2 and later
        // skip the computer-club buying loop because lastDayPhase < 2 fails. Phase 3 runs three
        // times so chains of responses can settle.
        bool flag = Transfers.isLastDayOfTransferWindow((short)Game.instance.ManagedClub[0].AssociationID, Game.instance.CurrentDate);
        Transfers.processAll(flag, 1);
        if (flag)
        {
            Transfers.processAll(flag, 2);
        }
        if (flag)
        {
            Transfers.processAll(flag, 3);
            Transfers.processAll(flag, 3);
            Transfers.processAll(flag, 3);
        }
        return count != Game.instance.ManagedClub[0].messages.Count;
    }

    /// <summary>
    /// Runs one market pass: pending moves, bid queues, contract talks, then computer-club buying
    /// and loaning per association. It ends with window countdown messages for the managed club.
    /// </summary>
    public static bool processAll(bool isLastDay = false, int lastDayPhase = 0)
    {
        DateTime currentDate = Game.instance.CurrentDate;
        // 3,628,800 s is 42 days. A club that sold within this span is not asked to sell again.
        sixWeeksAgo = Game.instance.CurrentDate.AddSeconds(-3628800.0);
        // 1,814,400 s is 21 days. A club that bought within this span does not buy again.
        threeWeeksAgo = Game.instance.CurrentDate.AddSeconds(-1814400.0);
        bool processToday = false;
        int g_ClubDataLastClubIndex = Game.instance.g_ClubDataLastClubIndex;
        int clubID = Game.instance.ManagedClub[0].ClubID;
        int associationID = Club.GetAssociationID(clubID);
        // The first call only sets up the market and returns false. The day's processing starts
        // from the next call.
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
        // Collects every respawned player once. They form the free-agent pool that is offered as
        // club 0's transfer list.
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
        Dictionary<int, bool> assocsOutsideTransferWindow = getAssocsOutsideTransferWindow();
        bool managedAssocWindowOpen = true;
        processManagedClubTransferListedPlayers();
        // Youth academy respawns are only looked for while the managed squad is under 100 players.
        if (Club.GetNumPlayers(clubID) < 100)
        {
            processManagedClubYouthAcademyRespawns();
        }
        if (lastDayPhase < 2)
        {
            // Associations are shuffled so no country always gets first pick of the shared player
            // pool.
            List<short> assocOrder = new List<short>(g_internationalTransferAssociations);
            assocOrder.Shuffle();
            var sellerClubs = new List<short>();
            var headlineBuyers = new List<short>();
            int headlineBidsThisPass = 0;
            for (int j = 0; j < assocOrder.Count; j++)
            {
                short assoc = assocOrder[j];
                // A closed association does no buying. If it is the managed club's own
                // association, the closing countdown is replaced by the opening countdown.
                if (assocsOutsideTransferWindow[assoc])
                {
                    if (assoc == associationID)
                    {
                        managedAssocWindowOpen = false;
                    }
                    continue;
                }
                sellerClubs.Clear();
                // Selling clubs must be in an association that is in its window, be a partner of
                // the buying association, and not have sold within the last 42 days. Clubs with
                // reputation 20 or more are also kept as headline buyers.
                for (int k = 1; k < g_ClubDataLastClubIndex; k++)
                {
                    int associationID2 = Club.GetAssociationID(k);
                    if (Club.Exists(k) && assocsOutsideTransferWindow.ContainsKey(associationID2) && !assocsOutsideTransferWindow[associationID2] && willBuyFromAssociation(assoc, (short)associationID2) && clubWillSellPlayers(k, sixWeeksAgo))
                    {
                        sellerClubs.Add((short)k);
                        if (Club.GetReputation(k) >= 20)
                        {
                            headlineBuyers.Add((short)k);
                        }
                    }
                }
                sellerClubs.Shuffle();
                // The managed club is moved to the front of the sellers so its listed players are
                // looked at first.
                if (clubID != 0)
                {
                    var managedSellerIndex = sellerClubs.IndexOf((short)clubID);
                    if (managedSellerIndex != -1)
                    {
                        sellerClubs.Splice(managedSellerIndex, 1);
                        sellerClubs.Insert(0, (short)clubID);
                    }
                }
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
                // How many buyers act today grows with progress through the window. For example,
                // 20 eligible clubs at 35% gives ceil(20 × 0.35) = 7 buyers. At 100% every
                // eligible club acts.
                double currentTransferWindowPosition = getCurrentTransferWindowPosition(assoc);
                int buyersToday = (int)Math.Ceiling(eligibleBuyers * (currentTransferWindowPosition / 100.0));
                buyersToday = Math.Min(eligibleBuyers, buyersToday);
                eligibleBuyers = buyersToday;
                // Headline signings happen only between 30% and 90% of a window, in a fixed set of
                // associations. There must be fewer than 20 headline clubs, and at least 172,800 s
                // (2 days) since the last one. Each association pass allows at most 3.
                if (currentTransferWindowPosition >= 30.0 && currentTransferWindowPosition <= 90.0 && (assoc == 81 || assoc == 64 || assoc == 68 || assoc == 74 || assoc == 107 || assoc == 42) && g_bigTransferClubs.Count < 20 && (g_bigTransferDate == 0 || Extensions.GetEpochSeconds(Game.instance.CurrentDate) - g_bigTransferDate > 172800))
                {
                    g_bigPlayersList.Shuffle();
                    for (int m = 0; m < g_bigPlayersList.Count && headlineBidsThisPass < 3; m++)
                    {
                        // A target must not be on loan, must not have moved within 274 days, and
                        // must have no bid already open.
                        if (!PlayerData.GetOnLoan(g_bigPlayersList[m]) && !playerIsTransferBanned(g_bigPlayersList[m]) && getUnprocessedBidCountForPlayer(g_bigPlayersList[m]) == 0)
                        {
                            var interestedClubs = getInterestedUnmanagedClubsForPlayer(g_bigPlayersList[m], Player.GetClubID(g_bigPlayersList[m]), headlineBuyers);
                            for (int n = 0; n < interestedClubs.Count; n++)
                            {
                                // A buyer must be new to headline deals, rate the player above 45,
                                // have reputation 20 or more, and not have bought in the last 21
                                // days.
                                if (g_bigTransferClubs.IndexOf(interestedClubs[n]) != -1 || GetPlayerRatingForClub(g_bigPlayersList[m], interestedClubs[n]) <= 45 || Club.GetReputation(interestedClubs[n]) < 20 || !clubWillBuyPlayers(interestedClubs[n], threeWeeksAgo))
                                {
                                    continue;
                                }
                                short clubID2 = Player.GetClubID(g_bigPlayersList[m], Game.instance.CurrentDate);
                                // Free agents (club 0) and moves between rival clubs are skipped
                                // in the headline spree.
                                if (clubID2 == 0 || Club.AreRivals(interestedClubs[n], clubID2))
                                {
                                    continue;
                                }
                                if (placeTransferBid(interestedClubs[n], g_bigPlayersList[m], calculateBidAmount(g_bigPlayersList[m], interestedClubs[n])))
                                {
                                    g_bigTransfersMadeThisYear++;
                                    headlineBidsThisPass++;
                                    g_bigTransferDate = Extensions.GetEpochSeconds(Game.instance.CurrentDate);
                                    g_bigTransferClubs.Add(interestedClubs[n]);
                                }
                                // Only the first suitable buyer is tried per target, whether or
                                // not its bid is placed.
                                break;
                            }
                        }
                    }
                }
                List<int> freeAgentPool = new List<int>();
                // Respawned players count as available to an association when their country is the
                // association itself or one of its partners.
                List<short> partnerAssocs = getPartnerAssociations(assoc);
                partnerAssocs = partnerAssocs == null ? new List<short>()
                {
                    assoc
                } : partnerAssocs.Cast<short>().Concat(new List<short>()
                {
                    assoc
                }).ToList();
                List<int> targets = new List<int>();
                if (!Game.instance.g_clubdata_transferlist.ContainsKey(0))
                {
                    Game.instance.g_clubdata_transferlist.Add(0, new ListInt());
                }
                // Club 0's list is cleared before rebuilding, so players from another
                // association's pool do not carry over.
                Game.instance.g_clubdata_transferlist[0].List = null;
                freeAgentPool = Game.instance.g_clubdata_transferlist[0].List;
                for (int respawnIndex = 0; respawnIndex < respawnedPlayers.Count; respawnIndex++)
                {
                    int respawnedId = respawnedPlayers[respawnIndex];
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
                // The free-agent pool is put at the front of the sellers only when it has players.
                // getPlayersForClub indexes the list for every seller id.
                if (freeAgentPool != null && freeAgentPool.Count > 0)
                {
                    sellerClubs.Insert(0, 0);
                    Game.instance.g_clubdata_transferlist[0].List = freeAgentPool;
                }
                for (int buyerIndex = 0; buyerIndex < buyersToday; buyerIndex++)
                {
                    short buyerClubId = buyerClubs[buyerIndex];
                    // Squads of 22 or fewer get respawned players first, so small clubs can reach
                    // a working size.
                    if (Club.GetNumPlayers(buyerClubId) <= 22)
                    {
                        giveRespawnsToSmallClubs(buyerClubId, freeAgentPool, respawnedPlayers, false);
                    }
                    // Each buyer shops on one weekday, chosen by its id modulo 7 matched to the
                    // day of the week. On the last day of the window every buyer shops.
                    if (buyerClubId % 7 == (int)Game.instance.CurrentDate.DayOfWeek || isLastDay)
                    {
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
                            short sellerClubId = Player.GetClubID(playerId, Game.instance.CurrentDate);
                            float bidAmount = 0f;
                            // A free agent keeps amount 0, so no fee is charged.
                            if (sellerClubId != 0)
                            {
                                bidAmount = calculateBidAmount(playerId, buyerClubId, IsPlayerOnTransferList(playerId, sellerClubId));
                            }
                            // Bids for managed-club players go through the bid queue so the user
                            // can answer. Only one bid is placed per buyer per day, and only while
                            // managedClubCanReceiveBid allows.
                            if (sellerClubId == clubID)
                            {
                                if (managedClubCanReceiveBid())
                                {
                                    // Offers to the user are rounded to a tidy step. Up to
                                    // 1,000,000 rounds to 10,000, up to 5,000,000 to 100,000, and
                                    // above that to 1,000,000. For example, 1,234,567 becomes
                                    // 1,200,000. An offer that rounds to zero becomes 1,000.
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
                                    break;
                                }
                                continue;
                            }
                            // Players rated 92 or more, or on the user's shortlist, also go
                            // through bids rather than moving at once. This allows up to three
                            // open bids, and the user sees the competition.
                            if (Player.GetRatingQuick(playerId, Game.instance.CurrentDate) >= 92 || Player.IsOnShortList(playerId))
                            {
                                if (getUnprocessedBidCountForPlayer(playerId) < 3)
                                {
                                    placeTransferBid(buyerClubId, playerId, bidAmount);
                                    break;
                                }
                                continue;
                            }
                            // Respawned players move with amount -3, the same code used for other
                            // respawn moves, instead of a fee.
                            if (PlayerData.GetRespawned(playerId))
                            {
                                bidAmount = -3f;
                            }
                            // After a direct move, a seller that has now sold within 42 days is
                            // taken off this day's seller list.
                            if (transferPlayer(playerId, sellerClubId, buyerClubId, (int)bidAmount) != null && sellerClubId != 0 && !clubWillSellPlayers(sellerClubId, sixWeeksAgo))
                            {
                                if (sellerClubs.IndexOf(sellerClubId) != -1)
                                {
                                    sellerClubs.Splice(sellerClubs.IndexOf(sellerClubId), 1);
                                }
                                else
                                {
                                    Debug.LogError("Transfers::ProcessAll() - playeroldclubid " + Club.GetName((int)sellerClubId, true) + " was not in partnerClubs");
                                }
                            }
                        }
                    }
                    // Only clubs in division 0 or 1 also try to strengthen by loan. -1 means the
                    // club has no division on this date.
                    int division = Club.GetDivision(buyerClubId, Game.instance.CurrentDate);
                    if (division == -1 || division > 1)
                    {
                        continue;
                    }
                    TransferProfile transferProfile = Game.instance.getTransferProfile(buyerClubId);
                    if (transferProfile == null)
                    {
                        continue;
                    }
                    int topPlayersAverage = transferProfile.topPlayersRatingAverage;
                    bool bKeepersAreBotheringMe = false;
                    bool bDefendersAreBotheringMe = false;
                    bool bMidfieldersAreBotheringMe = false;
                    bool bForwardsAreBotheringMe = false;
                    // A position line counts as weak when its top average falls behind the squad's
                    // top average. Keepers need a 5-point gap, and the other lines need 2. For
                    // example, a squad at 80 with keepers at 74 wants a keeper.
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
                    if (!bKeepersAreBotheringMe && !bDefendersAreBotheringMe && !bMidfieldersAreBotheringMe && !bForwardsAreBotheringMe)
                    {
                        continue;
                    }
                    int associationID3 = Club.GetAssociationID(buyerClubId);
                    // Lenders come from the top divisions of this association and its partners.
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
                    for (int lenderIndex = 0; lenderIndex < lenderCount && !loanApproachMade; lenderIndex++)
                    {
                        short lenderClubId = lenderClubs[lenderIndex];
                        if (lenderClubId == buyerClubId)
                        {
                            continue;
                        }
                        // Lenders that loaned a player within the last 7 days, rivals, and squads
                        // of 22 or fewer are skipped.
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
                        List<int> loanCandidates = new List<int>(transferProfile2.loanCandidates);
                        // The managed club lends only while it has fewer than 3 open bids against
                        // it, and while its squad minus those bids is still 22 or more. Its manual
                        // loan list is checked first.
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
                            // Free agents, or players no longer at this lender, are removed from
                            // the lender's loan candidates so they are not picked again.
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
                            if (PlayerData.GetRetired(playerId2))
                            {
                                continue;
                            }
                            if (PlayerData.GetOnLoan(playerId2))
                            {
                                continue;
                            }
                            // A player bid on less than 7 days ago, or with a move already
                            // pending, or on the user's shortlist, is left alone.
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
                            int position = PlayerData.GetPosition(playerId2);
                            int rating = PlayerData.GetRating(playerId2);
                            // Managed-club players only need to fit the weak line. Other
                            // candidates must also beat that line's top average. At most one loan
                            // approach is made per borrowing club per day.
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
        // Countdown notices go out 7, 3 and 1 days before close, and 7 and 1 days before opening.
        // The open or closed notice is sent once on each change of state.
        if (managedAssocWindowOpen)
        {
            DateTime dateTime = getCurrentTransferWindowEndDate((short)associationID);
            int daysLeft = (int)(dateTime - currentDate).TotalDays;
            switch (daysLeft)
            {
                case 7:
                case 3:
                case 1:
                    Messages.Add(238, associationID, dateTime, daysLeft);
                    break;
            }
            g_sendTransferWindowClosedMessage = true;
            if (g_sendTransferWindowOpenMessage)
            {
                g_sendTransferWindowOpenMessage = false;
                Messages.Add(225, true, dateTime, associationID);
            }
        }
        else
        {
            DateTime dateTime2 = getNextTransferWindowDate((short)associationID);
            int daysToOpen = (int)(dateTime2 - currentDate).TotalDays;
            switch (daysToOpen)
            {
                case 7:
                case 1:
                    Messages.Add(237, associationID, dateTime2, daysToOpen);
                    break;
            }
            g_sendTransferWindowOpenMessage = true;
            if (g_sendTransferWindowClosedMessage)
            {
                g_sendTransferWindowClosedMessage = false;
                Messages.Add(225, false, dateTime2, associationID);
            }
        }
        return true;
    }

    /// <summary>
    /// A bid that involves neither side of the managed club is marked 3. On the next pass
    /// processTransferBids moves it to 4, and then completes it.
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
        // When the user accepts an offer for their own player, the incoming-offer messages (233
        // and 203) are deleted. All other open bids for that player are also dropped. Messages
        // whose parameters do not fit are skipped by the empty catch.
        if (bid.clubidto == clubID)
        {
            int i = messages.Count;
            while (i > 0)
            {
                i--;
                try
                {
                    Message message = messages[i];
                    int num = (int)message.Params[1];
                    if ((message.Type == 233 && num == bid.playerid) || (message.Type == 203 && num == bid.playerid))
                    {
                        Messages.DeleteAtIndex(i);
                    }
                }
                catch (Exception)
                {
                }
            }
            removeUnprocessedTransferBids(bid.playerid, 0);
            // When the chairman accepted on the user's behalf, rejectTransferBid has already sent
            // its own notice, so no acceptance message is added here.
            if (!chairmanAccepts)
            {
                Messages.Add(201, (int)bid.clubidto, bid.playerid, bid.amount, (int)bid.clubidfrom);
            }
            return;
        }
        // When the user is the buyer, rejection notices from this seller are removed. The user is
        // then asked to negotiate a contract.
        int j = messages.Count;
        while (j > 0)
        {
            j--;
            try
            {
                Message message2 = messages[j];
                if (message2.Type == 202)
                {
                    int num2 = (int)message2.Params[1];
                    int num3 = (int)message2.Params[4];
                    if (num3 == bid.clubidfrom && num2 == bid.playerid)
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
    /// Marks a bid as refused with the given reason code and tells the managed club. Some codes end
    /// the bid with no counter-offer. Others carry a suggested price.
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
        // Reason 14 is used when an offer to the user expires unanswered. Only that offer's
        // message is deleted.
        if (reason == 14)
        {
            bid.processed = (short)reason;
            removePlayerFromInProgressList(bid.playerid);
            int i = messages.Count;
            while (i > 0)
            {
                i--;
                try
                {
                    Message message = messages[i];
                    int num = (int)message.Params[0];
                    int num2 = (int)message.Params[1];
                    if (message.Type == 203 && num == bid.clubidfrom && num2 == bid.playerid)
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
        if (reason == 20 || reason == 21)
        {
            bid.processed = (short)reason;
            removePlayerFromInProgressList(bid.playerid);
            Messages.Add(223, (int)bid.clubidfrom, bid.playerid, reason);
            return;
        }
        // A user bid of at least twice the player's value overrides an ordinary refusal, and the
        // chairman accepts instead. Refusals for the player's own reasons (7, 8, 9, 12, 17, 23)
        // still stand.
        if (bid.clubidfrom == clubID && bid.amount >= Player.GetValue(bid.playerid, true) * 2f && reason != 7 && reason != 8 && reason != 9 && reason != 23 && reason != 12 && reason != 17)
        {
            Messages.Add(222, (int)bid.clubidfrom, (int)bid.clubidto, bid.amount, bid.playerid);
            acceptTransferBid(bid, true);
            return;
        }
        bid.processed = (short)reason;
        removePlayerFromInProgressList(bid.playerid);
        Player.RejectTransferOffer(bid.playerid, reason);
        if (bid.clubidfrom == clubID)
        {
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
                // The asking price is raised by a random 10–30% and rounded to a tidy step. Above
                // 1,000,000 the step is 100,000, above 100,000 it is 10,000, and otherwise 1,000.
                float num3 = (float)Game.instance.Random.GetRand(1.1, 1.3);
                requiredBid *= num3;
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
            // For a refused offer on the user's player, the matching 203 message is replaced by a
            // 202 that carries the suggested amount.
            if (bid.amount == -1)
            {
                for (int j = 0; j < messages.Count; j++)
                {
                    Message message2 = messages[j];
                    int num4 = (int)message2.Params[0];
                    int num5 = (int)message2.Params[1];
                    if (message2.Type == 203 && num4 == bid.clubidfrom && num5 == bid.playerid)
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
                    int num6 = (int)message3.Params[0];
                    int num7 = (int)message3.Params[1];
                    if (num6 == bid.clubidfrom && num7 == bid.playerid)
                    {
                        Messages.DeleteAtIndex(k);
                    }
                }
            }
            // The suggested amount is stored on the bid so that a computer buyer can raise its
            // offer to this amount in the case 6 branch of processTransferBids.
            bid.suggestedAmount = (int)requiredBid;
            Messages.Add(202, (int)bid.clubidto, bid.playerid, bid.amount, reason, (int)bid.clubidfrom, bid.suggestedAmount);
        }
    }

    /// <summary>
    /// Same flow as acceptTransferBid, but for a loan. Messages carry amount -1, the code this
    /// class uses for a loan throughout.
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
                        int num = (int)message.Params[1];
                        if ((message.Type == 233 && num == bid.playerid) || (message.Type == 203 && num == bid.playerid))
                        {
                            Messages.DeleteAtIndex(i);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                removeUnprocessedTransferBids(bid.playerid, 0);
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
                        int num2 = (int)message2.Params[1];
                        int num3 = (int)message2.Params[4];
                        if (message2.Type == 202 && num3 == bid.clubidfrom && num2 == bid.playerid)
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
    /// A loan bid is removed from the queue once refused, unlike transfer bids, which stay and keep
    /// their reason code.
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
                int num = (int)message.Params[1];
                int num2 = (int)message.Params[0];
                if (message.Type == 233 && num == bid.playerid && num2 == bid.clubidfrom)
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
    /// Moves a player and keeps every derived structure in step: history, club rosters, transfer
    /// lists, profiles and injuries. The value codes are -1 loan, -2 loan return, -3 respawn or
    /// free move, and -4. Any other value is a fee.
    /// </summary>
    public static Transfer transferPlayer(int playerID, int clubFromID, int clubToID, int value, bool refreshClub = true)
    {
        if (clubFromID != 0 && Player.GetClubID(playerID) != clubFromID)
        {
            Debug.LogError("Transfers.transferPlayers() - clubFromID: " + Club.GetName(clubFromID) + " but actually at: " + Club.GetName((int)Player.GetClubID(playerID)));
        }
        if (clubFromID == clubToID)
        {
            Debug.LogError("Error - Transfers.transferPlayers() - tried to move player: " + Player.GetName(playerID, false) + " (" + playerID + ") from " + Club.GetName(clubFromID) + " (" + clubFromID + ") to " + Club.GetName(clubToID) + " (" + clubToID + ")");
        }
        // A player already on loan can only move by a loan return (-2) or a respawn move (-3). Any
        // other move is refused through the matching bid, and null is returned.
        if (PlayerData.GetOnLoan(playerID) && value != -2 && value != -3)
        {
            if (value != -1)
            {
                rejectTransferBid(GetTransferBid(clubToID, playerID), 19);
            }
            else
            {
                rejectLoanBid(GetLoanBid(clubToID, playerID));
            }
            return null;
        }
        Transfer transfer = addTransferToHistory(playerID, (short)clubToID, (short)clubFromID, value, Game.instance.CurrentDate);
        if (value != -2 && value != -3 && value != -1)
        {
            RandomEvent.SendMediaQuestion(RandomEvent.QuestionType.NewSigning, null, playerID, clubFromID, clubToID, value);
        }
        // The player-to-club map is updated before the rosters change, so later lookups by player
        // see the new club.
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
        // Players under 23 are profiled on their rating two years ahead, and at age + 2. For
        // example, a 20-year-old is recorded as 22.
        short num = Player.GetApproxAge(playerID);
        short rating;
        if (num < 23)
        {
            num += 2;
            rating = Player.GetRatingQuick(playerID, Game.instance.CurrentDate.AddYears(2));
        }
        else
        {
            rating = Player.GetRatingQuick(playerID, Game.instance.CurrentDate);
        }
        short playerRatingBanding = getPlayerRatingBanding(rating);
        TransferProfile transferProfile = Game.instance.getTransferProfile(clubToID);
        if (transferProfile != null && transferProfile.ratingBandings.ContainsKey(playerRatingBanding))
        {
            addPlayerToTransferProfile(transferProfile, num, transferProfile.ratingBandings[playerRatingBanding], position);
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
                removePlayerFromTransferProfile(transferProfile2, num, transferProfile2.ratingBandings[playerRatingBanding], position, PlayerData.GetCountryDataID(playerID));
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
        removeClubFromPlayerInterestedList(playerID, clubToID);
        removePlayerFromLoanList(playerID);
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
        // A player leaving the managed club's association while injured has a new injury end
        // appended for today. This ends the injury from the user's point of view.
        if (associationID == Club.GetAssociationID(clubFromID) && associationID != Club.GetAssociationID(clubToID) && Game.instance.g_injuredPlayers.InjuryStart.ContainsKey(playerID) && Game.instance.g_injuredPlayers.InjuryEnd[playerID].Last() > currentDate)
        {
            Game.instance.g_injuredPlayers.InjuryEnd[playerID].Add(currentDate);
        }
        if (clubFromID != 0 && Player.GetRatingQuick(playerID, currentDate) > 92 && g_bigTransferClubs.IndexOf((short)clubToID) == -1)
        {
            g_bigTransferClubs.Add((short)clubToID);
        }
        // A seller left with fewer than 18 players, or below the minimum for the position group,
        // gets a respawned player. The minimums are 2 keepers, 5 defenders, 5 midfielders and 4
        // forwards. Respawn moves themselves skip this step, so they cannot set off a chain.
        if (value != -3 && value != -4)
        {
            List<int> players = Club.GetPlayers(clubFromID);
            int position2 = Player.GetPosition(playerID, true);
            int genericPositionMask = Player.GetGenericPositionMask(position2);
            if (players.Count < 18)
            {
                RespawnPlayerForClub(clubFromID, (Constants.PlayerPosition)position2);
            }
            List<int> playersByPos = Helpers.GetPlayersByPos(players, genericPositionMask, false);
            int num2 = 0;
            if ((genericPositionMask & 1) != 0)
            {
                num2 = 2;
            }
            else if ((genericPositionMask & 0xE) != 0)
            {
                num2 = 5;
            }
            else if ((genericPositionMask & 0x1FF0) != 0)
            {
                num2 = 5;
            }
            else if ((genericPositionMask & 0xE000) != 0)
            {
                num2 = 4;
            }
            if (playersByPos.Count < num2)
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

    /// <summary>
    /// Completes a signing once terms are agreed. Outside the buyer's window it becomes a pending
    /// move on the next opening date. If no opening date is known, nothing is scheduled.
    /// </summary>
    public static void acceptContractOffer(TransferBid bid)
    {
        int num = Club.GetAssociationID(bid.clubidfrom);
        if (bid.clubidto != 0 && outsideTransferWindow((short)num))
        {
            DateTime dateTime = getNextTransferWindowDate((short)num);
            if (dateTime != DateTime.MinValue)
            {
                createPendingTransfer(bid.playerid, bid.clubidto, bid.clubidfrom, bid.amount, dateTime, bid.contract);
            }
        }
        else
        {
            Transfer transfer = transferPlayer(bid.playerid, bid.clubidto, bid.clubidfrom, bid.amount);
            Messages.Add(209, bid.playerid, (int)bid.clubidfrom, (int)bid.clubidto, transfer.LoanEndDate, Player.GetFirstTeam(bid.playerid));
            ManagedClub currentUserClub = Game.instance.ManagedClub[Game.instance.g_currUser];
            // When the user is selling, the fee counts as income. The balance changes by the
            // amount even for -1 and -2, which are left out of the balance sheet.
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
                // When the user is buying, fee plus signing fee are paid and the player is reset
                // as a fresh squad member on the agreed weekly wage.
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
            // A signing in a position line clears that line's scout warning, so the warning can
            // fire again later.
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

    /// <summary>
    /// Loan version of acceptContractOffer. No transfer fee is paid, only the signing fee, and a
    /// refused move (null) leaves the bid as it was.
    /// </summary>
    public static void acceptContractOffer(LoanBid bid)
    {
        int num = Club.GetAssociationID(bid.clubidfrom);
        if (bid.clubidto != 0 && outsideTransferWindow((short)num))
        {
            DateTime dateTime = getNextTransferWindowDate((short)num);
            if (dateTime != DateTime.MinValue)
            {
                createPendingTransfer(bid.playerid, bid.clubidto, bid.clubidfrom, -1, dateTime, bid.contract);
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

    /// <summary>
    /// Code 13 marks a contract refused. A non-zero demandedWages keeps the bid alive as a
    /// counter-offer, which getUnprocessedBidCountForPlayer counts.
    /// </summary>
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

    /// <summary>
    /// Bands used by every profile: 95+ → 5, 90–94 → 4, 85–89 → 3, 80–84 → 2, 70–79 → 1. Everything
    /// below 70 is band 0.
    /// </summary>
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

    /// <summary>
    /// clubID 0 drops every unprocessed bid for the player. Otherwise only that buyer's bid is
    /// dropped. The loop runs backwards so removals do not skip entries.
    /// </summary>
    public static void removeUnprocessedTransferBids(int playerID, int clubID = 0)
    {
        List<TransferBid> list = GetInstance().transferBids;
        for (int num = list.Count; num > 0; num--)
        {
            TransferBid transferBid = list[num - 1];
            if (transferBid.playerid == playerID && transferBid.processed == 0)
            {
                if (clubID == 0)
                {
                    list.Splice(num - 1, 1);
                }
                else if (transferBid.clubidfrom == clubID)
                {
                    list.Splice(num - 1, 1);
                }
            }
        }
    }

    public static void SetupPreGameLoans()
    {
        List<Transfer> list = Game.instance.g_transferhistory;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].LoanEndDate == DateTime.MinValue)
            {
                SetupLoanReturnTransfer(list[i]);
            }
        }
    }

    /// <summary>
    /// A loan ends on the first Saturday of the borrowing league's season-end month. If that date
    /// has passed this year, it is the one next year. A pending -2 move brings the player back on
    /// that date.
    /// </summary>
    public static void SetupLoanReturnTransfer(Transfer transfer)
    {
        int num = transfer.PlayersIn[0];
        DateTime dateTime = DateTime.MinValue;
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
            dateTime = Helpers.GetNthDayOfMonth(1, DayOfWeek.Saturday, leagueData.SeasonOneEnd, year + 1);
        }
        else
        {
            dateTime = nthDayOfMonth;
        }
        transfer.LoanEndDate = dateTime;
        createPendingTransfer(num, transfer.ClubIDNew, transfer.ClubIDOld, -2, dateTime);
    }

    /// <summary>
    /// Schedules a move for a later date. A user purchase the club cannot afford is dropped with a
    /// notice. Otherwise a reminder is scheduled one week before the date.
    /// </summary>
    public static void createPendingTransfer(int playerId, int clubIdFrom, int clubIdTo, int amount, DateTime date, ContractInfo contract = null)
    {
        int currentUserClubID = Game.GetCurrentUserClubID();
        if (clubIdTo == currentUserClubID && amount != -1 && amount != -2)
        {
            ManagedClub currentUserClub = Game.instance.ManagedClub[0];
            int num = amount;
            if (contract != null)
            {
                num += contract.signingFee;
            }
            if (currentUserClub.Balance - (double)num < 0.0)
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
        // Several moves can share a date, so they are stored as a list per date key.
        if (!GetInstance().g_pendingTransfers.ContainsKey(date))
        {
            GetInstance().g_pendingTransfers.Add(date, new PendingTransferList());
            GetInstance().g_pendingTransfers[date].List.Add(pendingTransfer);
        }
        else
        {
            GetInstance().g_pendingTransfers[date].List.Add(pendingTransfer);
        }
        // This flag is what pendingTransferExists reads. It must be cleared again when the move
        // runs or is cancelled.
        PlayerData.SetPendingTransferExists(playerId, true);
    }

    public static bool TransferWindowClosesToday(int associationID)
    {
        return isLastDayOfTransferWindow((short)associationID, Game.instance.CurrentDate);
    }

    /// <summary>
    /// Lists active outgoing loans as linked text. MinValue means today. From five entries on, only
    /// four are shown, followed by an "and others" line.
    /// </summary>
    public static ListString GetLoanedOutPlayerList(int clubID, DateTime thedate)
    {
        if (thedate == DateTime.MinValue)
        {
            thedate = Game.instance.CurrentDate;
        }
        List<Transfer> list = Game.instance.g_transferhistory;
        List<Transfer> list2 = new List<Transfer>();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].ClubIDOld == clubID && list[i].LoanEndDate != DateTime.MinValue && list[i].LoanEndDate > thedate)
            {
                list2.Add(new Transfer(list[i]));
            }
        }
        ListString listString = new ListString();
        int j = 0;
        while (j < list2.Count)
        {
            if (j == 4 && list2.Count > 5)
            {
                listString.Add(Translation.GetText("and-others"));
                break;
            }
            var transfer = list2[j];
            var playerIn = transfer.PlayersIn[0];
            var loanClub = transfer.ClubIDNew;
            var dateEnd = transfer.LoanEndDate;

            string text = Translation.GetText("string-msg-loaned-out-2");
            var dictionary = new Dictionary<string, string>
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
            listString.Add(Translation.TemplateReplace(text, dictionary));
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
        int num = 0;
        List<int> players = Club.GetPlayers(clubId);
        for (int i = 0; i < players.Count; i++)
        {
            if (PlayerData.GetOnLoan(players[i]))
            {
                num++;
            }
        }
        return num;
    }

    public static int GetNumberActiveLoanInBids(int clubId)
    {
        int num = 0;
        for (int i = 0; i < GetInstance().loanBids.Count; i++)
        {
            LoanBid loanBid = GetInstance().loanBids[i];
            // Codes 0, 1 and 3 count as active: waiting, agreed, or being completed.
            if (loanBid.clubidfrom == clubId && (loanBid.processed == 0 || loanBid.processed == 1 || loanBid.processed == 3))
            {
                num++;
            }
        }
        return num;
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

    /// <summary>
    /// For a computer club, forUIPurposes hides listed players rated 87+, or 81+ and aged 23 or
    /// under. Buyers that ask with forUIPurposes = false still see them.
    /// </summary>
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
                if (forUIPurposes && (ratingQuick >= 87 || (ratingQuick >= 81 && (int)Player.GetApproxAge(playerid) <= 23)))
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
            List<int> list;
            int i;
            if (Game.instance.ManagedClub[0].ClubID == clubID)
            {
                list = GetInstance().loanList;
                for (i = list.Count; i > 0; i--)
                {
                    if (list[i - 1] == playerId)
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
                    list = transferProfile.loanCandidates;
                    for (i = list.Count; i > 0; i--)
                    {
                        if (list[i - 1] == playerId)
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
        int num = instance.loanList.IndexOf(playerId);
        if (num != -1)
        {
            instance.loanList.RemoveAt(num);
        }
    }

    public static void removePlayerFromClubTransferList(int clubId, int playerId)
    {
        if (Game.instance.g_clubdata_transferlist.ContainsKey(clubId) && Game.instance.g_clubdata_transferlist[clubId].List != null)
        {
            int num = Game.instance.g_clubdata_transferlist[clubId].IndexOf(playerId);
            if (num != -1)
            {
                Game.instance.g_clubdata_transferlist[clubId].RemoveAt(num);
            }
        }
        if (clubId == Game.instance.ManagedClub[0].ClubID)
        {
            removePlayerFromTransferList(playerId);
        }
    }

    public static void removePlayerFromTransferList(int playerId)
    {
        int num = instance.transferList.IndexOf(playerId);
        if (num != -1)
        {
            instance.transferList.RemoveAt(num);
        }
    }

    /// <summary>
    /// Gives a computer club an 18-year-old respawned from one of the last 1,000–2,000 generated
    /// ids. The id must fit the position mask (0 means any) and have potential under 80. The random
    /// seed is fixed per club and position for this search, and then restored so the main sequence
    /// is not disturbed.
    /// </summary>
    public static bool RespawnPlayerForClub(int clubid, Constants.PlayerPosition pos)
    {
        if (clubid == Game.instance.ManagedClub[0].ClubID)
        {
            return giveRespawnToManagedClub(clubid, (int)pos) > 0;
        }
        int num = (int)pos;
        int num2 = 0;
        int seed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(clubid + num);
        int num3 = Math.Max(1, Game.instance.g_PlayerData_NextPlayerID - Game.instance.Random.GetRand(1000, 2000));
        for (int i = num3; i < Game.instance.g_PlayerData_NextPlayerID; i++)
        {
            if (!PlayerData.HasRespawnedAnotherPlayer(i) && (num == 0 || (PlayerData.GetPosition(i) & num) > 0) && Player.GetPotential(i) < 80)
            {
                num2 = Generator.RespawnPlayer(i, Game.instance.CurrentDate, 18, Club.GetCountryDataID(clubid), -1);
                break;
            }
        }
        if (num2 > 0)
        {
            transferPlayer(num2, 0, clubid, -3);
        }
        Game.instance.Random.SetSeed(seed);
        return num2 > 0;
    }

    public static bool transferWindowsExist(short associd)
    {
        return g_transferWindows.ContainsKey(associd) && g_transferWindows[associd].Count > 0;
    }

    /// <summary>
    /// Finds the end of the window that contains today, or MinValue if none does. Windows with
    /// startMonth greater than endMonth wrap the new year. When today is in the start part, the end
    /// falls next year.
    /// </summary>
    public static DateTime calculateCurrentTransferWindowEndDate(short associd)
    {
        DateTime invalidDate = DateTime.MinValue;
        DateTime currentDate = Game.instance.CurrentDate;
        int num = 0;
        int day;
        int month;
        if (transferWindowsExist(associd))
        {
            day = currentDate.Day;
            month = currentDate.Month;
            num = g_transferWindows[associd].Count;
            for (int i = 0; i < num; i++)
            {
                TransferWindow transferWindow = g_transferWindows[associd][i];
                int num2 = transferWindow.startDay;
                int num3 = transferWindow.startMonth;
                int num4 = transferWindow.endDay;
                int num5 = transferWindow.endMonth;
                if (num3 <= num5)
                {
                    if (month >= num3 && month <= num5 && ((month != num3 && month != num5) || ((month == num3 && day >= num2) || (month == num5 && day <= num4))))
                    {
                        invalidDate = new DateTime(currentDate.Year, num5, num4, 23, 59, 0);
                    }
                }
                else if (num3 > num5 && (month >= num3 || month <= num5) && ((month != num3 && month != num5) || ((month == num3 && day >= num2) || (month == num5 && day <= num4))))
                {
                    if (month >= num3)
                    {
                        try
                        {
                            invalidDate = new DateTime(currentDate.Year + 1, num5, num4, 23, 59, 0);
                        }
                        catch (Exception)
                        {
                            if (num5 == 2 && num4 == 29)
                            {
                                invalidDate = new DateTime(currentDate.Year + 1, num5, num4 - 1, 23, 59, 0);
                            }
                        }
                    }
                    else
                    {
                        invalidDate = new DateTime(currentDate.Year, num5, num4, 23, 59, 0);
                    }
                }
            }
        }
        return invalidDate;
    }

    /// <summary>
    /// Picks the first window that starts after today this year. When none is left, the first
    /// window's start next year is used. This relies on the list order for "first".
    /// </summary>
    public static DateTime calculateNextTransferWindowDate(short associd)
    {
        DateTime invalidDate = DateTime.MinValue;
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
                    invalidDate = new DateTime(currentDate.Year, month, transferWindow.startDay);
                    break;
                }
                if (transferWindow.startMonth > month)
                {
                    invalidDate = new DateTime(currentDate.Year, transferWindow.startMonth, transferWindow.startDay);
                    break;
                }
            }
            if (invalidDate == DateTime.MinValue && g_transferWindows[associd].Count > 0)
            {
                int day2 = g_transferWindows[associd][0].startDay;
                int month2 = g_transferWindows[associd][0].startMonth;
                invalidDate = new DateTime(currentDate.Year + 1, month2, day2);
            }
        }
        return invalidDate;
    }

    public static bool outsideTransferWindow(short associd)
    {
        if (g_transferWindowEndDates.ContainsKey(associd))
        {
            return g_transferWindowEndDates[associd] == DateTime.MinValue;
        }
        return true;
    }

    /// <summary>
    /// Compares date parts only, since stored end dates carry a 23:59 time.
    /// </summary>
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

    /// <summary>
    /// Partners are looked up by country code. A list means an association buys from those
    /// associations as well as its own. Associations without an entry buy at home only.
    /// </summary>
    public static void SetupPartnerAssociations()
    {
        short num = (short)CountryData.GetCountryIDFromCode("ENG");
        short num2 = (short)CountryData.GetCountryIDFromCode("SCO");
        short num3 = (short)CountryData.GetCountryIDFromCode("WAL");
        short num4 = (short)CountryData.GetCountryIDFromCode("ESP");
        short num5 = (short)CountryData.GetCountryIDFromCode("ARG");
        short num6 = (short)CountryData.GetCountryIDFromCode("BRA");
        short num7 = (short)CountryData.GetCountryIDFromCode("USA");
        short num8 = (short)CountryData.GetCountryIDFromCode("ITA");
        short num9 = (short)CountryData.GetCountryIDFromCode("POR");
        short num10 = (short)CountryData.GetCountryIDFromCode("JPN");
        short num11 = (short)CountryData.GetCountryIDFromCode("FRA");
        short num12 = (short)CountryData.GetCountryIDFromCode("NED");
        short num13 = (short)CountryData.GetCountryIDFromCode("GER");
        short num14 = (short)CountryData.GetCountryIDFromCode("SCG");
        short num15 = (short)CountryData.GetCountryIDFromCode("AUT");
        short num16 = (short)CountryData.GetCountryIDFromCode("GRE");
        g_internationalTransferAssociationPartners.Add(num, new List<short>
            {
                num2,
                num3,
                num4,
                num5,
                num6
            });
        g_internationalTransferAssociationPartners.Add(num4, new List<short>
            {
                num9,
                num,
                num8
            });
        g_internationalTransferAssociationPartners.Add(num5, new List<short>
            {
                num8,
                num6,
                num4
            });
        g_internationalTransferAssociationPartners.Add(num6, new List<short>
            {
                num9,
                num5,
                num10
            });
        g_internationalTransferAssociationPartners.Add(num11, new List<short>
            {
                num9,
                num4,
                num
            });
        g_internationalTransferAssociationPartners.Add(num13, new List<short>
            {
                num,
                num11,
                num8,
                num12
            });
        g_internationalTransferAssociationPartners.Add(num7, new List<short>
            {
                num,
                num5,
                num2
            });
        g_internationalTransferAssociationPartners.Add(num14, new List<short>
            {
                num8,
                num15,
                num16
            });
    }

    /// <summary>
    /// Builds or refreshes profiles for clubs in the chosen countries and for clubs in continental
    /// competitions, since those are the clubs that trade.
    /// </summary>
    public static void updateTransferProfile(bool setOriginalRatings, int associd = -1)
    {
        List<int> list = new List<int>();
        foreach (ContinentalComp value in Game.instance.g_continentalCompetitions.Values)
        {
            if (value != null)
            {
                list.AddRange(value.clubs);
            }
        }
        List<int> chosenCountries = Game.instance.ChosenCountries;
        foreach (int key in Game.instance.g_ClubData.Keys)
        {
            if (chosenCountries.Contains(Club.GetAssociationID(key)) || list.Contains(key))
            {
                updateClubTransferProfile(key, setOriginalRatings);
            }
        }
    }

    /// <summary>
    /// A profile counts players per rating band and position, average age and nationalities. The
    /// original set is taken once and kept as the target that later squads are measured against.
    /// </summary>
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
            int num = players[i];
            short rating = PlayerData.GetRating(num);
            short num2 = rating;
            int position = PlayerData.GetPosition(num);
            short countryDataID = PlayerData.GetCountryDataID(num);
            short num3 = (short)Player.GetApproxAge(num);
            short num4 = num3;
            // Young players are profiled at their projected rating and age two years on, matching
            // transferPlayer.
            if (num3 < 23)
            {
                num4 += 2;
                num2 = Player.GetRatingQuick(num, Game.instance.CurrentDate.AddYears(2));
            }
            if (setOriginalRatings)
            {
                transferProfile.originalAverageAge += num3;
                transferProfile.originalNumPlayers++;
                transferProfile.originalRatingBandings = addPlayertoProfileBandingArray(transferProfile.originalRatingBandings, rating, position, countryDataID);
            }
            if (transferProfile.ratingBandings.Count == 0)
            {
                transferProfile.ratingBandings = resetProfileBanding();
            }

            addPlayerToTransferProfile(transferProfile, num4,
                transferProfile.ratingBandings[getPlayerRatingBanding(num2)], position, countryDataID);
            // Players within 2 years of retirement are marked and taken out of the current bands,
            // so the club looks to replace them.
            if (Player.GetRetirementAge(num) - num3 <= 2)
            {
                if (clubid == clubID)
                {
                    var playerStatusInfo = Player.GetStatus(num);
                    if (!playerStatusInfo.retirementWarned)
                    {
                        playerStatusInfo.retirementWarned = true;
                    }
                }
                var banding = getPlayerRatingBanding(Player.GetRatingQuick(num, Game.instance.CurrentDate));

                removePlayerFromTransferProfile(transferProfile, Player.GetRatingQuick(num, Game.instance.CurrentDate),
                    transferProfile.ratingBandings[banding],
                    Player.GetPosition(num), countryDataID);
            }
            bool flag = false;
            if (clubid == clubID)
            {
                var dictionary = Game.instance.g_injuredPlayers.InjuryEnd;
                if (dictionary.ContainsKey(num))
                {
                    int count = dictionary[num].Count();
                    // An injury ending more than 2,592,000 in ToFileTimeUtc units from now marks
                    // the player as long-term injured. That player is also taken out of the
                    // current bands.
                    if (dictionary[num][count - 1].ToFileTimeUtc() - Game.instance.CurrentDate.ToFileTimeUtc() > 2592000L)
                    {
                        flag = true;
                    }
                }
            }
            if (flag)
            {
                if (clubid == clubID)
                {
                    var playerStatusInfo = Player.GetStatus(num);
                    if (!playerStatusInfo.injuryWarned)
                    {
                        playerStatusInfo.injuryWarned = true;
                    }
                }
                var banding = getPlayerRatingBanding(Player.GetRatingQuick(num, Game.instance.CurrentDate));

                removePlayerFromTransferProfile(transferProfile, Player.GetApproxAge(num), transferProfile.ratingBandings[banding], Player.GetPosition(num, true),
                    countryDataID);
            }
            short countryDataID2 = PlayerData.GetCountryDataID(num);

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
            // Turns the summed ages into an average. The division assumes the club had at least
            // one player.
            transferProfile.originalAverageAge = (short)(transferProfile.originalAverageAge / transferProfile.originalNumPlayers);
        }
        // By reputation, the current band counts for some bands are reset to the original counts.
        // This removes any shortfall there, so the club does not shop in those bands. Reputation
        // 20+ resets bands 0–1, 13 resets band 5, and under 10 resets bands 2–5.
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

    /// <summary>
    /// The banding is rebuilt if key 0 is missing, so indexing by band never fails.
    /// </summary>
    private static Dictionary<short, RatingBanding> addPlayertoProfileBandingArray(Dictionary<short, RatingBanding> array, short rating, int playerpos, short nationality)
    {
        if (!array.ContainsKey(0))
        {
            array = resetProfileBanding();
        }
        addPlayertoRatingBanding(array[getPlayerRatingBanding(rating)], playerpos, nationality);
        return array;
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

    /// <summary>
    /// Keeps a running average age. For example, 10 players averaging 25 plus a 19-year-old gives
    /// (250 + 19) / 11 = 24 in integer division.
    /// </summary>
    private static void addPlayerToTransferProfile(TransferProfile profile, short playerage, RatingBanding banding = null, int playerpos = -1, short nationality = -1)
    {
        var num = (short)(profile.averageAge * profile.numPlayers);
        profile.numPlayers++;
        profile.averageAge = (short)((num + playerage) / profile.numPlayers);
        if (banding != null && playerpos != -1 && nationality != -1)
        {
            addPlayertoRatingBanding(banding, playerpos, nationality);
        }
    }

    /// <summary>
    /// The last player leaving resets the average to 0, but numPlayers stays at 1.
    /// </summary>
    private static void removePlayerFromTransferProfile(TransferProfile profile, short playerage, RatingBanding banding = null, int playerpos = -1, short nationality = -1)
    {
        var num = profile.averageAge * profile.numPlayers;
        if (profile.numPlayers == 1)
        {
            profile.averageAge = 0;
        }
        else
        {
            profile.numPlayers--;
            profile.averageAge = (short)((num - playerage) / profile.numPlayers);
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

    /// <summary>
    /// Recomputes loan candidates and the top players' averages from the best 18 players. Clubs
    /// with 18 or fewer keep no loan candidates and average the whole squad.
    /// </summary>
    private static void refreshClubTopPlayerProfile(int clubid)
    {
        var transferProfile = Game.instance.getTransferProfile(clubid);
        if (transferProfile == null)
        {
            return;
        }
        transferProfile.loanCandidates.Clear();
        List<int> list2 = Club.GetPlayers(clubid);
        list2 = Util.SortListDescending(list2);
        if (list2.Count > 18)
        {
            list2 = list2.Splice(0, 18);
            // At reputation 20 the top 7 are kept out of the loan candidates. Other clubs can lend
            // anyone in the 18.
            int num = (Club.GetReputation(clubid) == 20) ? 7 : 0;
            if (num < list2.Count)
            {
                list2 = list2.Splice(num, list2.Count - num);
            }
            transferProfile.loanCandidates = list2.Slice(0, list2.Count).ToList();
            int count = list2.Count;
            for (int i = 0; i < count; i++)
            {
                // A player stays a loan candidate only if they are not on loan and are at least 5
                // below potential. They must also not be in decline, must have moved within the
                // last 182.5 days, and must be at least 2 years from retirement.
                if (!PlayerData.GetOnLoan(list2[i]) && Player.GetPotential(list2[i]) - Player.GetRatingQuick(list2[i], Game.instance.CurrentDate) >= 5 && !Player.GetInDecline(list2[i], Game.instance.CurrentDate) && (Game.instance.CurrentDate - PlayerData.GetLastTransferDate(list2[i])).TotalDays <= 182.5 && Player.GetRetirementAge(list2[i]) - (int)Player.GetApproxAge(list2[i]) >= 2)
                {
                    continue;
                }
                transferProfile.loanCandidates.RemoveAt(transferProfile.loanCandidates.IndexOf(list2[i]));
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
        int count2 = list2.Count;
        for (int j = 0; j < count2; j++)
        {
            int num2 = list2[j];
            int position = Player.GetPosition(num2, true);
            short ratingQuick = Player.GetRatingQuick(num2, Game.instance.CurrentDate);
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
        if (list2.Count != 0)
        {
            transferProfile.topPlayersRatingAverage /= (short)list2.Count;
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

    /// <summary>
    /// Runs over club ids 1..last inclusive. Id 0 is the free-agent pool and has no squad.
    /// </summary>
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

    /// <summary>
    /// Keeps only players under 30 and returns their ids. Each is scored by the average of rating
    /// and potential.
    /// </summary>
    public static List<int> AscPlayerRatings(List<int> players)
    {
        Dictionary<int, int> dictionary = new Dictionary<int, int>();
        for (int i = 0; i < players.Count; i++)
        {
            if (Player.GetAge(players[i]) < 30)
            {
                int ratingQuick = Player.GetRatingQuick(players[i], Game.instance.CurrentDate);
                int potential = Player.GetPotential(players[i]);
                int value = (ratingQuick + potential) / 2;
                if (!dictionary.ContainsKey(players[i]))
                {
                    dictionary.Add(players[i], value);
                }
            }
        }
        dictionary.OrderBy((KeyValuePair<int, int> i) => i.Value).ToDictionary((KeyValuePair<int, int> i) => i.Key, (KeyValuePair<int, int> i) => i.Value);
        return dictionary.Keys.ToList();
    }

    /// <summary>
    /// Rebuilds a computer club's transfer list. Players are put up for sale in each band and
    /// position where the club has more players than its original profile. Squads below
    /// minimumSquadSize list nobody.
    /// </summary>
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
        bool flag = false;
        int listingChance = 3;
        for (short num = 0; num < 6; num = (short)(num + 1))
        {
            RatingBanding ratingBanding = requiredBands[num];
            int num2 = 10;
            // Each position in a band has a 1-in-10 chance of a further player being listed, even
            // when the counts match.
            bool flag2 = Game.instance.Random.GetRand(num2) == 0;
            bool flag3 = Game.instance.Random.GetRand(num2) == 0;
            bool flag4 = Game.instance.Random.GetRand(num2) == 0;
            bool flag5 = Game.instance.Random.GetRand(num2) == 0;
            int num3 = ratingBanding.numKeepers;
            int num4 = ratingBanding.numDefenders;
            int num5 = ratingBanding.numMidfielders;
            int num6 = ratingBanding.numForwards;
            if (flag2)
            {
                num3--;
            }
            if (flag3)
            {
                num4--;
            }
            if (flag4)
            {
                num5--;
            }
            if (flag5)
            {
                num6--;
            }
            if (num3 >= 0 && num4 >= 0 && num5 >= 0 && num6 >= 0)
            {
                continue;
            }
            flag = true;
            // Keepers in surplus are listed outright. Defenders, midfielders and forwards are
            // listed with a 1-in-3 chance per pass, so a surplus may clear slowly. A pass that
            // lists nobody ends the loop.
            while (num3 < 0 && flag)
            {
                flag = false;
                for (int j = 0; j < clubPlayerList.Count; j++)
                {
                    int num7 = clubPlayerList[j];
                    // Players on loan, aged 37 or over, out of position, moved within 274 days, or
                    // in a different band are never listed.
                    if (PlayerData.GetOnLoan(num7) || (int)Player.GetAge(num7) >= 37 || (PlayerData.GetPosition(num7) & 1) == 0 || playerIsTransferBanned(num7) || getPlayerRatingBanding(Player.GetRatingQuick(num7, Game.instance.CurrentDate)) != num)
                    {
                        continue;
                    }
                    if (!Game.instance.g_clubdata_transferlist.ContainsKey(clubid))
                    {
                        Game.instance.g_clubdata_transferlist.Add(clubid, new ListInt());
                    }
                    Game.instance.g_clubdata_transferlist[clubid].Add(num7);
                    clubPlayerList.Splice(j, 1);
                    num3++;
                    flag = true;
                    break;
                }
            }
            flag = true;
            while (num4 < 0 && flag)
            {
                flag = false;
                for (int k = 0; k < clubPlayerList.Count; k++)
                {
                    int num8 = clubPlayerList[k];
                    if (PlayerData.GetOnLoan(num8) || (int)Player.GetAge(num8) >= 37 || (PlayerData.GetPosition(num8) & 0x7E) == 0 || playerIsTransferBanned(num8) || getPlayerRatingBanding(Player.GetRatingQuick(num8, Game.instance.CurrentDate)) != num)
                    {
                        continue;
                    }
                    if (!Game.instance.g_clubdata_transferlist.ContainsKey(clubid))
                    {
                        Game.instance.g_clubdata_transferlist.Add(clubid, new ListInt());
                    }
                    if (Game.instance.Random.GetRand(listingChance) == 0)
                    {
                        Game.instance.g_clubdata_transferlist[clubid].Add(num8);
                        clubPlayerList.Splice(k, 1);
                        num4++;
                        flag = true;
                        break;
                    }
                }
            }
            flag = true;
            while (num5 < 0 && flag)
            {
                flag = false;
                for (int l = 0; l < clubPlayerList.Count; l++)
                {
                    int num9 = clubPlayerList[l];
                    if (PlayerData.GetOnLoan(num9) || (int)Player.GetAge(num9) >= 37 || (PlayerData.GetPosition(num9) & 0x1FF0) == 0 || playerIsTransferBanned(num9) || getPlayerRatingBanding(Player.GetRatingQuick(num9, Game.instance.CurrentDate)) != num)
                    {
                        continue;
                    }
                    if (!Game.instance.g_clubdata_transferlist.ContainsKey(clubid))
                    {
                        Game.instance.g_clubdata_transferlist.Add(clubid, new ListInt());
                    }
                    if (Game.instance.Random.GetRand(listingChance) == 0)
                    {
                        Game.instance.g_clubdata_transferlist[clubid].Add(num9);
                        clubPlayerList.Splice(l, 1);
                        num5++;
                        flag = true;
                        break;
                    }
                }
            }
            flag = true;
            while (num6 < 0 && flag)
            {
                flag = false;
                for (int m = 0; m < clubPlayerList.Count; m++)
                {
                    int num10 = clubPlayerList[m];
                    if (PlayerData.GetOnLoan(num10) || (int)Player.GetAge(num10) >= 37 || (PlayerData.GetPosition(num10) & 0xE000) == 0 || playerIsTransferBanned(num10) || getPlayerRatingBanding(Player.GetRatingQuick(num10, Game.instance.CurrentDate)) != num)
                    {
                        continue;
                    }
                    if (!Game.instance.g_clubdata_transferlist.ContainsKey(clubid))
                    {
                        Game.instance.g_clubdata_transferlist.Add(clubid, new ListInt());
                    }
                    if (Game.instance.Random.GetRand(listingChance) == 0)
                    {
                        Game.instance.g_clubdata_transferlist[clubid].Add(num10);
                        clubPlayerList.Splice(m, 1);
                        num6++;
                        flag = true;
                        break;
                    }
                }
            }
        }
        for (int n = 0; n < clubPlayerList.Count; n++)
        {
            if (Player.GetRatingQuick(clubPlayerList[n], Game.instance.CurrentDate) >= 92 && (PlayerData.GetPosition(clubPlayerList[n]) & 1) == 0 && (int)Player.GetAge(clubPlayerList[n]) >= 37 && Game.instance.Random.GetRand(3) == 0 && Game.instance.g_clubdata_transferlist[clubid].IndexOf(clubPlayerList[n]) == -1)
            {
                Game.instance.g_clubdata_transferlist[clubid].Add(clubPlayerList[n]);
            }
        }
    }

    /// <summary>
    /// Squads below these sizes never list players: 25 at reputation 20, 20 above 13, and 15
    /// otherwise.
    /// </summary>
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

    /// <summary>
    /// Original minus current per band and position. A positive value means the club wants players
    /// there, and a negative value means it has a surplus.
    /// </summary>
    private static Dictionary<short, RatingBanding> getRatingBandDiffereces(Dictionary<short, RatingBanding> originalBandingGroup, Dictionary<short, RatingBanding> currentBandingGroup)
    {
        Dictionary<short, RatingBanding> dictionary = new Dictionary<short, RatingBanding>();
        if (originalBandingGroup.Count == 0)
        {
            originalBandingGroup = resetProfileBanding();
        }
        if (currentBandingGroup.Count == 0)
        {
            currentBandingGroup = resetProfileBanding();
        }
        for (short num = 0; num < 6; num = (short)(num + 1))
        {
            RatingBanding ratingBanding = originalBandingGroup[num];
            RatingBanding ratingBanding2 = currentBandingGroup[num];
            dictionary.Add(num, new RatingBanding());
            dictionary[num].numKeepers = (short)(ratingBanding.numKeepers - ratingBanding2.numKeepers);
            dictionary[num].numDefenders = (short)(ratingBanding.numDefenders - ratingBanding2.numDefenders);
            dictionary[num].numMidfielders = (short)(ratingBanding.numMidfielders - ratingBanding2.numMidfielders);
            dictionary[num].numForwards = (short)(ratingBanding.numForwards - ratingBanding2.numForwards);
        }
        return dictionary;
    }

    /// <summary>
    /// A player who moved permanently within 274 days cannot move again. Players on loan are not
    /// covered by this check.
    /// </summary>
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

    /// <summary>
    /// Rebuilt once per calendar year. Targets are players rated over 92 who are not at the managed
    /// club and are more than a year from retirement.
    /// </summary>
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

    /// <summary>
    /// Rolls each association's window state. A closed window opens once today reaches its next
    /// start. An open window closes once today reaches its end. Both dates are then recomputed from
    /// today.
    /// </summary>
    private static void updateTransferWindows()
    {
        DateTime currentDate = Game.instance.CurrentDate;
        foreach (short key in Game.instance.g_CountryData.Keys)
        {
            DateTime dateTime = getCurrentTransferWindowEndDate(key);
            if (dateTime == DateTime.MinValue)
            {
                DateTime dateTime2 = getNextTransferWindowDate(key);
                if (currentDate >= dateTime2)
                {
                    g_transferWindowEndDates[key] = calculateCurrentTransferWindowEndDate(key);
                    g_transferWindowNextStartDates[key] = calculateNextTransferWindowDate(key);
                    g_transferWindowCurrentStartDates[key] = currentDate;
                }
            }
            else if (currentDate >= dateTime)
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
            List<PendingTransfer> list = GetInstance().g_pendingTransfers[key].List;
            for (int i = 0; i < list.Count; i++)
            {
                PendingTransfer pendingTransfer = list[i];
                int num = pendingTransfer.PlayersIn[0];
                if (pendingTransfer.ClubIdNew != clubID)
                {
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// Runs moves due between the last processed date and today. Player-to-date pairs are gathered
    /// and removed after the loop, because the dictionary cannot change while it is being
    /// enumerated.
    /// </summary>
    private static void processPendingTransfers()
    {
        int clubID = Game.instance.ManagedClub[0].ClubID;
        DateTime currentDate = Game.instance.CurrentDate;
        Dictionary<int, DateTime> dictionary = new Dictionary<int, DateTime>();

        foreach (DateTime key in GetInstance().g_pendingTransfers.Keys)
        {
            if (key <= GetInstance().g_pendingTransfersProcessedUntil || key > currentDate)
            {
                continue;
            }
            List<PendingTransfer> list = GetInstance().g_pendingTransfers[key].List;
            clubsToRefresh = new List<short>();
            for (int i = 0; i < list.Count; i++)
            {
                PendingTransfer pendingTransfer = list[i];
                if (pendingTransfer.ClubIdNew == clubID)
                {
                    ManagedClub currentUserClub = Game.instance.ManagedClub[0];
                    if (pendingTransfer.Amount != -1 && pendingTransfer.Amount != -2)
                    {
                        int num = pendingTransfer.Amount;
                        int num2 = 0;
                        if (pendingTransfer.Contract != null)
                        {
                            num2 = pendingTransfer.Contract.signingFee;
                            num += num2;
                        }
                        // A purchase due today goes ahead only if the user's balance would stay
                        // above zero. Otherwise the user is told it fell through. Either way the
                        // pending entry is removed.
                        if (currentUserClub.Balance - (double)num > 0.0)
                        {
                            for (int j = 0; j < pendingTransfer.PlayersIn.Count; j++)
                            {
                                int num3 = pendingTransfer.PlayersIn[j];
                                // The move runs only if the player is still at the selling club. A
                                // player who moved elsewhere in the meantime is dropped.
                                if (Player.GetClubID(num3, currentDate) == pendingTransfer.ClubIdOld)
                                {
                                    currentUserClub.BalanceSheet[currentUserClub.CurrentBalanceSheet].TransfersOut += pendingTransfer.Amount;
                                    if (pendingTransfer.Contract != null)
                                    {
                                        currentUserClub.BalanceSheet[currentUserClub.CurrentBalanceSheet].TransfersOut += num2;
                                        currentUserClub.Balance -= pendingTransfer.Amount + num2;
                                    }
                                    PlayerStatusInfo.Init(currentUserClub.PlayerStatus, num3);
                                    Player.SetTransferDate(num3, currentDate);
                                    Player.SetFirstTeam(num3, false);
                                    Player.RemoveFromShortList(num3, false);
                                    if (pendingTransfer.Contract != null)
                                    {
                                        Player.GetStatus(num3).wages = pendingTransfer.Contract.wagespw;
                                    }
                                    removePlayerFromInProgressList(num3);
                                    Messages.Add(228, (int)pendingTransfer.ClubIdNew, num3, (int)pendingTransfer.ClubIdOld);
                                    transferPlayer(num3, pendingTransfer.ClubIdOld, pendingTransfer.ClubIdNew, pendingTransfer.Amount);
                                }
                                dictionary.Add(num3, key);
                            }
                        }
                        else
                        {
                            for (int k = 0; k < pendingTransfer.PlayersIn.Count; k++)
                            {
                                int num4 = pendingTransfer.PlayersIn[k];
                                if (Player.GetClubID(num4, currentDate) == pendingTransfer.ClubIdOld)
                                {
                                    Messages.Add(229, (int)pendingTransfer.ClubIdNew, num4, (int)pendingTransfer.ClubIdOld);
                                }
                                dictionary.Add(num4, key);
                            }
                        }
                    }
                    else
                    {
                        for (int l = 0; l < pendingTransfer.PlayersIn.Count; l++)
                        {
                            int num5 = pendingTransfer.PlayersIn[l];
                            PlayerStatusInfo.Init(currentUserClub.PlayerStatus, num5);
                            // A loan return (-2) puts the player on the user's loan list and out
                            // of the reserves. An incoming loan (-1) marks the player as on loan
                            // after the move.
                            if (pendingTransfer.Amount == -2)
                            {
                                Player.SetReserveTeam(num5, false);
                                Player.RemoveFromShortList(num5, false);
                                AddToLoanList(num5);
                            }
                            else
                            {
                                Player.SetFirstTeam(num5, false);
                                Player.RemoveFromShortList(num5, false);
                            }
                            transferPlayer(num5, pendingTransfer.ClubIdOld, pendingTransfer.ClubIdNew, pendingTransfer.Amount);
                            if (pendingTransfer.Amount == -1)
                            {
                                Game.instance.g_PlayerData[num5].OnLoan = true;
                            }
                            else if (pendingTransfer.Amount == -2)
                            {
                                Game.instance.g_PlayerData[num5].OnLoan = false;
                            }
                            dictionary.Add(num5, key);
                        }
                    }
                }
                else
                {
                    for (int m = 0; m < pendingTransfer.PlayersIn.Count; m++)
                    {
                        int num6 = pendingTransfer.PlayersIn[m];
                        // Moves between other clubs skip the per-move refresh. The touched clubs
                        // are refreshed once at the end.
                        transferPlayer(num6, pendingTransfer.ClubIdOld, pendingTransfer.ClubIdNew, pendingTransfer.Amount, false);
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
                            Game.instance.g_PlayerData[num6].OnLoan = false;
                        }
                        else if (pendingTransfer.Amount == -2)
                        {
                            Game.instance.g_PlayerData[num6].OnLoan = false;
                        }
                        if (clubID == pendingTransfer.ClubIdOld)
                        {
                            Player.RemoveInvalidPlayersFromLineup(num6, true);
                            // Money is only credited for positive amounts. Loan, return and
                            // respawn codes are all negative.
                            if (pendingTransfer.Amount > 0)
                            {
                                ManagedClub managedClub = Game.instance.ManagedClub[0];

                                managedClub.BalanceSheet[managedClub.CurrentBalanceSheet].TransfersIn += pendingTransfer.Amount;
                                managedClub.Balance += pendingTransfer.Amount;
                            }
                        }
                        dictionary.Add(num6, key);
                    }
                }
                GetInstance().g_pendingTransfersProcessedUntil = key;
            }
        }
        foreach (int key2 in dictionary.Keys)
        {
            removePendingTransfer(key2, dictionary[key2]);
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

    /// <summary>
    /// Removes a player from every pending list dated up to the given date. A transfer holding only
    /// that player is dropped, and a date left empty is removed. The loop stops at the first key
    /// after the date, so it relies on the keys being in date order.
    /// </summary>
    private static void removePendingTransfer(int playerId, DateTime date)
    {
        List<DateTime> list = new List<DateTime>();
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
                List<PendingTransfer> list2 = g_pendingTransfers[key].List;
                for (var i = 0; i < list2.Count; i++)
                {
                    PendingTransfer pendingTransfer = list2[i];
                    int num = pendingTransfer.PlayersIn.Count;
                    for (int j = 0; j < num; j++)
                    {
                        if (pendingTransfer.PlayersIn[j] != playerId)
                        {
                            continue;
                        }
                        PlayerData.SetPendingTransferExists(playerId, false);

                        if (num == 1)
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
                    list2.Splice(fromIndex, 1);
                }
                if (list2.Count == 0)
                {
                    list.Add(key);
                }
            }
        }
        for (int k = 0; k < list.Count; k++)
        {
            GetInstance().g_pendingTransfers.Remove(list[k]);
        }
    }

    /// <summary>
    /// Advances every bid by its processed code: 0 new, 15 awaiting competing bids, 6
    /// counter-offer, 3 then 4 completing, 14 expired. Bids for players who have now moved are
    /// removed at the end.
    /// </summary>
    private static void processTransferBids(bool isLastDay = false, int lastDayPhase = 0)
    {
        int clubID = Game.instance.ManagedClub[0].ClubID;
        List<TransferBid> list = GetInstance().transferBids;
        int count = list.Count;
        List<int> list2 = new List<int>();
        List<TransferBid> list3 = new List<TransferBid>();
        for (int i = 0; i < count; i++)
        {
            TransferBid bid = list[i];
            bool flag3 = !outsideTransferWindow((short)Club.GetAssociationID(bid.clubidfrom));
            bool flag = !outsideTransferWindow((short)Club.GetAssociationID(bid.clubidto));
            if (flag3 && flag)
            {
                list3.Add(bid);
            }
        }
        for (int j = 0; j < count; j++)
        {
            TransferBid transferBid = list[j];
            switch (transferBid.processed)
            {
                case 0:
                    {
                        int position = Player.GetPosition(transferBid.playerid);
                        float value = Player.GetValue(transferBid.playerid);
                        float num10 = 0f;
                        if (transferBid.clubidto == clubID)
                        {
                            // An offer to the user expires after 14 days, or on the window's last
                            // day.
                            if (isLastDay || (Game.instance.CurrentDate - transferBid.date).TotalDays > 14.0)
                            {
                                rejectTransferBid(transferBid, 14);
                            }
                        }
                        else if (transferBid.clubidfrom == clubID)
                        {
                            // Amount -1 on a transfer bid is a loan request by the user. The
                            // computer club refuses established first-team players aged 33 or
                            // under (or position 1), and players near retirement.
                            if (transferBid.amount == -1)
                            {
                                bool flag4 = isPlayerOnLoanList(transferBid.playerid);
                                if ((!flag4 && ((Player.GetApproxAge(transferBid.playerid) <= 33) || position == 1) && Player.GetFirstTeam(transferBid.playerid)) || (Player.GetRetirementAge(transferBid.playerid) - Player.GetApproxAge(transferBid.playerid) < 2))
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
                                else if (GetPlayerRatingForClub(transferBid.playerid, (int)transferBid.clubidfrom, flag4) < 40)
                                {
                                    transferBid.processed = 8;
                                    Messages.Add(232, transferBid.playerid, (int)transferBid.clubidto, (int)transferBid.processed);
                                }
                                else
                                {
                                    transferBid.processed = 2;
                                    Transfer transfer = transferPlayer(transferBid.playerid, transferBid.clubidto, transferBid.clubidfrom, -1);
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
                                    num10 = getRquiredTransferBidAmount(transferBid.playerid, transferBid.clubidfrom, value);
                                    if (transferBid.amount >= num10)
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
                                        rejectTransferBid(transferBid, 6, num10);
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
                                // For unlisted players, the club sells only if it has more players
                                // in that line than numberOfPlayersrequiredForPosition. It also
                                // refuses outright when the target is the best player in the line.
                                bool flag5 = false;
                                bool flag6 = false;
                                int num11 = 0;
                                if ((position & 1) != 0)
                                {
                                    num11 = 1;
                                }
                                else if ((position & 0x7E) != 0)
                                {
                                    num11 = 126;
                                }
                                else if ((position & 0x1FF0) != 0)
                                {
                                    num11 = 8176;
                                }
                                else
                                {
                                    num11 = 57344;
                                }
                                List<int> playersByPos = Helpers.GetPlayersByPos(Club.GetPlayers((int)transferBid.clubidto), num11, true);
                                if (playersByPos.Count > numberOfPlayersrequiredForPosition((int)transferBid.clubidto, position))
                                {
                                    flag5 = true;
                                }
                                if (playersByPos.Count > 0 && playersByPos[0] == transferBid.playerid)
                                {
                                    flag6 = true;
                                }
                                if (!flag5)
                                {
                                    rejectTransferBid(transferBid, 11);
                                }
                                else if (flag5 && !flag6)
                                {
                                    num10 = getRquiredTransferBidAmount(transferBid.playerid, transferBid.clubidfrom, value);
                                    if (transferBid.amount >= num10)
                                    {
                                        if (playerDecidesTransfer(transferBid.playerid, transferBid.clubidfrom, false))
                                        {
                                            // An accepted price moves the bid to 15 and may draw a
                                            // rival bid. A player rated over 80, or with potential
                                            // over 87 and not in decline, always draws one. Others
                                            // draw one with a 1-in-5 chance, while fewer than 3
                                            // bids are open.
                                            transferBid.processed = 15;
                                            addPlayerToInProgressList(transferBid.playerid);
                                            bool flag7 = false;
                                            int ratingQuick = Player.GetRatingQuick(transferBid.playerid, Game.instance.CurrentDate);
                                            if (ratingQuick > 80)
                                            {
                                                flag7 = true;
                                            }
                                            else if (!PlayerData.GetIndecline(transferBid.playerid) && Player.GetPotential(transferBid.playerid) > 87)
                                            {
                                                flag7 = true;
                                            }
                                            if (flag7)
                                            {
                                                int rand = Game.instance.Random.GetRand(1);
                                                flag7 = rand == 0;
                                            }
                                            if (!flag7)
                                            {
                                                flag7 = Game.instance.Random.GetRand(5) == 0;
                                            }
                                            if (flag7 && getUnprocessedBidCountForPlayer(transferBid.playerid) < 3)
                                            {
                                                List<short> list4 = getInterestedUnmanagedClubsForPlayer(transferBid.playerid, (int)transferBid.clubidto);
                                                bool flag8 = false;
                                                for (int k = 0; k < list4.Count && !flag8; k++)
                                                {
                                                    short num12 = list4[k];
                                                    if (!clubsHaveHadRivalBids(clubID, (int)num12, 14) && GetPlayerRatingForClub(transferBid.playerid, (int)num12) > 45)
                                                    {
                                                        float amount = calculateBidAmount(transferBid.playerid, num12,
                                                            IsPlayerOnTransferList(transferBid.playerid, (int)transferBid.clubidto));
                                                        placeTransferBid(num12, transferBid.playerid, amount);
                                                        flag8 = true;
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
                                        rejectTransferBid(transferBid, 6, num10);
                                    }
                                }
                                else
                                {
                                    if (flag6)
                                    {
                                        rejectTransferBid(transferBid, 5);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A bid between two computer clubs on the user's shortlist is reported
                            // to the user once, and then waits at 15.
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

                // A bid waiting at 15 is settled with all other bids for the same player. An
                // agreed bid (1) refuses the rest. A rival bid that is still new, or less than a
                // day old, delays the decision unless it is the last day.
                case 15:
                    {
                        List<TransferBid> list5 = new List<TransferBid>
                        {
                            transferBid
                        };
                        List<TransferBid> list6 = list5;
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
                                list6 = null;
                                break;
                            }
                            if (transferBid2.processed == 15 || transferBid2.processed == 0)
                            {
                                if (!isLastDay && (transferBid2.processed == 0 || (Game.instance.CurrentDate - transferBid2.date).TotalDays < 1.0))
                                {
                                    list6 = null;
                                    break;
                                }
                                list6.Add(transferBid2);
                            }
                        }
                        if (list6 != null && list6.Count > 0)
                        {
                            int count2 = list6.Count;
                            int index = 0;
                            int num13 = 0;
                            bool flag9 = false;
                            // A listed player's loan bids are refused so the sale can go ahead. A
                            // player who is on loan, or has loan bids and is on the loan list, has
                            // the transfer bids refused instead.
                            if (IsOnTransferList(transferBid.playerid))
                            {
                                for (int n = getUnprocessedLoanBidIndex(transferBid.playerid); n != -1; n = getUnprocessedLoanBidIndex(transferBid.playerid))
                                {
                                    rejectLoanBid(instance.loanBids[n]);
                                }
                            }
                            else if (IsOnLoanList(transferBid.playerid) && getUnprocessedLoanBidCountForPlayer(transferBid.playerid) > 0)
                            {
                                for (int num14 = 0; num14 < count2; num14++)
                                {
                                    rejectTransferBid(list6[num14], 19);
                                }
                                flag9 = true;
                            }
                            else if (getUnprocessedLoanBidCountForPlayer(transferBid.playerid) > 0 || PlayerData.GetOnLoan(transferBid.playerid))
                            {
                                for (int num15 = 0; num15 < count2; num15++)
                                {
                                    rejectTransferBid(list6[num15], 19);
                                }
                                flag9 = true;
                            }
                            if (count2 > 1 && !flag9)
                            {
                                // With several bids, the highest wins. A later bid equal to the
                                // highest wins the tie.
                                for (int num16 = 0; num16 < count2; num16++)
                                {
                                    if (list6[num16].amount >= num13)
                                    {
                                        num13 = list6[num16].amount;
                                        index = num16;
                                    }
                                }
                                for (int num17 = 0; num17 < count2; num17++)
                                {
                                    if (num17 == index)
                                    {
                                        acceptTransferBid(list6[num17]);
                                    }
                                    else
                                    {
                                        rejectTransferBid(list6[num17], 17);
                                    }
                                }
                            }
                            else if (!flag9)
                            {
                                // A lone computer bid is still refused by the seller one time in
                                // three.
                                if (transferBid.clubidfrom != clubID)
                                {
                                    int rand2 = Game.instance.Random.GetRand(3);
                                    if (rand2 == 0)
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
                        // A counter-offer to the user gets one reply at most. The buyer either
                        // walks away, or raises to the suggested amount when that is no more than
                        // 1.2 times its offer. The ratio uses integer division, so 1.2 effectively
                        // means 1.
                        transferBid.negotiationcount++;
                        int rand3 = Game.instance.Random.GetRand(0, 3);
                        if (rand3 == 0 || transferBid.negotiationcount > 1)
                        {
                            rejectTransferBid(transferBid, 20);
                        }
                        else
                        {
                            rand3 = Game.instance.Random.GetRand(0, 3);
                            if (rand3 != 0 && transferBid.suggestedAmount / transferBid.amount <= 1.2)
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

                // Completion waits until the buying association's window is open. Otherwise the
                // bid expires as 14. Headline moves rated 92+ also send a news message.
                case 4:
                    if (outsideTransferWindow((short)Club.GetAssociationID(transferBid.clubidfrom)))
                    {
                        transferBid.processed = 14;
                        list2.Add(transferBid.playerid);
                    }
                    else
                    {
                        transferBid.processed = 2;
                        if (Player.GetRatingQuick(transferBid.playerid, Game.instance.CurrentDate) >= 92)
                        {
                            Messages.Add(242, transferBid.playerid, (int)transferBid.clubidto, (int)transferBid.clubidfrom, transferBid.amount);
                        }
                        transferPlayer(transferBid.playerid, transferBid.clubidto, transferBid.clubidfrom, transferBid.amount);
                        list2.Add(transferBid.playerid);
                    }
                    break;
            }
        }
        if (list2.Count <= 0)
        {
            return;
        }
        foreach (var item in list2)
        {
            List<TransferBid> list7 = new List<TransferBid>();
            for (int num18 = 0; num18 < list.Count; num18++)
            {
                if (list[num18].playerid == item && list[num18].clubidto != Player.GetClubID(item))
                {
                    list7.Add(list[num18]);
                }
            }
            foreach (var item2 in list7)
            {
                list.Remove(item2);
            }
        }
    }

    /// <summary>
    /// Computer clubs accept or refuse the user's loan requests on the same rules as transfer-bid
    /// loans. The loan also goes ahead only when no transfer bid is open for the player.
    /// </summary>
    private static void processLoanBids(bool isLastDay = false, int lastDayPhase = 0)
    {
        int clubID = Game.instance.ManagedClub[0].ClubID;
        List<LoanBid> list = GetInstance().loanBids;
        int count = list.Count;
        for (int i = 0; i < list.Count; i++)
        {
            LoanBid loanBid = list[i];
            switch (loanBid.processed)
            {
                case 0:
                    int position = Player.GetPosition(loanBid.playerid);
                    Player.GetValue(loanBid.playerid);
                    if (loanBid.clubidto == clubID)
                    {
                        if (isLastDay || (Game.instance.CurrentDate - loanBid.date).TotalDays > 14.0)
                        {
                            // Refusing removes the bid from the list, so the index steps back to
                            // keep the next bid from being skipped.
                            rejectLoanBid(loanBid);
                            i--;
                        }
                    }
                    else if (loanBid.clubidfrom == clubID)
                    {
                        bool flag = isPlayerOnLoanList(loanBid.playerid);
                        if ((!flag && (Player.GetApproxAge(loanBid.playerid) <= 33 || (position & 1) != 0) && Player.GetFirstTeam(loanBid.playerid)) || Player.GetRetirementAge(loanBid.playerid) - Player.GetApproxAge(loanBid.playerid) < 2)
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
                        else if (GetPlayerRatingForClub(loanBid.playerid, (int)loanBid.clubidfrom, flag) < 40)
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

    /// <summary>
    /// The asking price starts at the player's value. Across associations the higher of the two
    /// value figures is used. It is ×1.5 under 23 and ×1.6 when potential exceeds rating by more
    /// than 5 and the player is not in decline. It is ×0.8 when listed. For example, 1,000,000 for
    /// a 21-year-old prospect gives 2,400,000.
    /// </summary>
    private static float getRquiredTransferBidAmount(int playerId, short clubFromId, float value)
    {
        float num = value;
        int associationID = Club.GetAssociationID(clubFromId);
        short clubID = Player.GetClubID(playerId, Game.instance.CurrentDate);
        if (clubID != 0 && Club.GetAssociationID(clubID) != associationID)
        {
            float value2 = Player.GetValue(playerId, false);
            num = Math.Max(value, value2);
        }
        int approxAge = Player.GetApproxAge(playerId);
        int ratingQuick = Player.GetRatingQuick(playerId, Game.instance.CurrentDate);
        int potential = Player.GetPotential(playerId);
        bool inDecline = Player.GetInDecline(playerId, Game.instance.CurrentDate);
        bool flag = false;
        if (IsPlayerOnTransferList(playerId))
        {
            flag = true;
        }
        if (!flag && approxAge < 23)
        {
            num *= 1.5f;
        }
        if (!flag && potential - ratingQuick > 5 && !inDecline)
        {
            num *= 1.6f;
        }
        if (clubID != 0)
        {
            if (Club.AreRivals(clubID, clubFromId))
            {
                num *= 1f;
            }
            if (flag)
            {
                num *= 0.8f;
            }
        }
        return num;
    }

    /// <summary>
    /// A designated respawned player always agrees to join the managed club. Other players need to
    /// rate the club at 45 or more.
    /// </summary>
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

    /// <summary>
    /// The squad size per line at which a club will sell. At reputation 20 it is 3 keepers, 8
    /// defenders, 9 midfielders and 6 forwards. At 13+ it is 2, 7, 7 and 4. Otherwise it is 1, 4, 4
    /// and 2. An unknown mask returns a size no squad reaches.
    /// </summary>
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

    /// <summary>
    /// Counts bids still in play: new, agreed, waiting, counter-offer with a suggested price, or
    /// contract counter with demanded wages.
    /// </summary>
    private static int getUnprocessedBidCountForPlayer(int playerid)
    {
        List<TransferBid> list = instance.transferBids;
        int count = list.Count;
        int num = 0;
        for (int i = 0; i < count; i++)
        {
            if (list[i].playerid == playerid && (list[i].processed == 0 || list[i].processed == 1 || list[i].processed == 15 || (list[i].processed == 6 && list[i].suggestedAmount != 0) || (list[i].processed == 13 && list[i].contract.demandedWages != 0)))
            {
                num++;
            }
        }
        return num;
    }

    private static int getUnprocessedLoanBidCountForPlayer(int playerId)
    {
        List<LoanBid> list = instance.loanBids;
        int count = list.Count;
        int num = 0;
        for (int i = 0; i < count; i++)
        {
            if (list[i].processed == 0 || list[i].processed == 1)
            {
                if (list[i].playerid == playerId)
                {
                    num++;
                }
            }
        }
        return num;
    }

    private static List<int> GetClubsInterestedInBigPlayer(int playerID, List<int> clubList)
    {
        DateTime currentDate = Game.instance.CurrentDate;
        List<int> list = new List<int>();
        int clubID = Player.GetClubID(playerID);
        return list;
    }

    /// <summary>
    /// Returns computer clubs that would buy this player and have no open bid for them. Club 0's
    /// transfer list is replaced with just this player so getPlayersForClub tests this one player.
    /// The player's club and the managed club are excluded.
    /// </summary>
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
            List<short> list = new List<short>();
            int num = 0;
            int num2 = 0;
            for (int i = 1; i <= g_ClubDataLastClubIndex; i++)
            {
                int associationID2 = Club.GetAssociationID(i);
                if (Club.Exists(i) && i != playerClubId && assocsOutsideTransferWindow.ContainsKey(associationID2) && !assocsOutsideTransferWindow[associationID2] && willBuyFromAssociation((short)associationID2, (short)associationID))
                {
                    if (associationID == associationID2)
                    {
                        list.Add((short)i);
                        num2++;
                    }
                    else
                    {
                        partnerClubs.Add((short)i);
                        num++;
                    }
                }
            }
            list.Shuffle();
            partnerClubs.Shuffle();
            partnerClubs = list.Concat(partnerClubs).ToList();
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
        List<short> list2 = new List<short>();
        int num3 = 0;
        for (int j = 0; j < count; j++)
        {
            short num4 = partnerClubs[j];
            List<short> list3 = new List<short>();
            list3.Add(0);
            if (getPlayersForClub(num4, list3, null, 1).Count > 0 && getUnprocessedBidIndex(playerId, partnerClubs[j]) == -1)
            {
                list2.Add(partnerClubs[j]);
            }
        }
        int num5 = list2.IndexOf((short)clubID);
        if (num5 != -1)
        {
            list2.RemoveAt(num5);
        }
        return list2;
    }

    private static Dictionary<int, bool> getAssocsOutsideTransferWindow()
    {
        Dictionary<int, bool> dictionary = new Dictionary<int, bool>();
        for (int i = 0; i < g_internationalTransferAssociations.Count; i++)
        {
            dictionary.Add(g_internationalTransferAssociations[i], outsideTransferWindow(g_internationalTransferAssociations[i]));
        }
        return dictionary;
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
        short result = (short)((ratingQuick + potential) / 2);
        return result;
    }

    /// <summary>
    /// Picks players from the sellers' lists for the bands and positions where the buyer is short,
    /// up to the shortfall in each. A seller whose reputation is more than 5 below the buyer offers
    /// only players aged 23 or under, close to the buyer's top-15 rating.
    /// </summary>
    private static List<int> getPlayersForClub(short clubId, List<short> clubList, Dictionary<short, RatingBanding> requiredBands = null, int maxPlayers = 25)
    {
        List<int> list = new List<int>();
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
            for (short num = 0; num < 6; num = (short)(num + 1))
            {
                potentialKeepers[num].Clear();
                potentialDefenders[num].Clear();
                potentialMidfielders[num].Clear();
                potentialForwards[num].Clear();
            }
            int clubID = Game.instance.ManagedClub[0].ClubID;
            int count = clubList.Count;
            for (short num2 = 0; num2 < count; num2 = (short)(num2 + 1))
            {
                short num3 = clubList[num2];
                if (num3 == clubId)
                {
                    continue;
                }
                bool flag = num3 == clubID;
                bool flag2 = false;
                List<int> list2 = Game.instance.g_clubdata_transferlist[(int)num3].List;
                if (Club.GetReputation(clubId) - Club.GetReputation((int)num3) > 5 && num3 != 0)
                {
                    flag2 = true;
                }
                if (flag)
                {
                    list2 = instance.transferList.Concat(list2).ToList();
                }
                int count2 = list2.Count;
                for (int i = 0; i < count2; i++)
                {
                    int num4 = list2[i];
                    // Free agents ignore the in-progress list. Players from real clubs already in
                    // a deal are skipped.
                    if (num3 != 0 && isPlayerOnInProgressList(num4))
                    {
                        continue;
                    }
                    // A club with a lower reputation than the seller cannot take players rated
                    // over 92 from it.
                    if (Club.GetReputation(clubId) < Club.GetReputation((int)num3) && Player.GetRatingQuick(num4, Game.instance.CurrentDate) > 92)
                    {
                        continue;
                    }
                    if ((currentDate - PlayerData.GetLastTransferDate(num4)).TotalDays < 274.0)
                    {
                        continue;
                    }
                    if (flag)
                    {
                        // Managed-club players rest 21–35 days after a bid before another one.
                        DateTime lastBidDate = getLastBidDate(num4);
                        if (lastBidDate >= currentDate.AddDays(-Game.instance.Random.GetRand(21, 35)))
                        {
                            continue;
                        }
                    }
                    if (flag2 && Player.GetApproxAge(num4) > 23)
                    {
                        continue;
                    }
                    if (flag2 && Player.GetApproxAge(num4) <= 23)
                    {
                        int topFifteenTeamRating = Club.GetTopFifteenTeamRating(clubId);
                        int num5 = GetAvgOfPotenialAndRating(num4);
                        if (Enumerable.Range(topFifteenTeamRating - 2, topFifteenTeamRating + 2).Contains(num5) == false)
                        {
                            continue;
                        }
                    }
                    if (GetTransferBid(clubId, num4) != null)
                    {
                        continue;
                    }
                    short num6 = GetAvgOfPotenialAndRating(num4);
                    short playerRatingBanding = getPlayerRatingBanding(num6);
                    if (requiredBands[playerRatingBanding].numKeepers <= 0 && requiredBands[playerRatingBanding].numDefenders <= 0 && requiredBands[playerRatingBanding].numMidfielders <= 0 && requiredBands[playerRatingBanding].numForwards <= 0)
                    {
                        continue;
                    }
                    int position = PlayerData.GetPosition(num4);
                    if (potentialKeepers[playerRatingBanding].Contains(num4) && potentialDefenders[playerRatingBanding].Contains(num4) && potentialMidfielders[playerRatingBanding].Contains(num4) && potentialForwards[playerRatingBanding].Contains(num4))
                    {
                        continue;
                    }
                    if ((position & 1) != 0 && requiredBands[playerRatingBanding].numKeepers > 0)
                    {
                        potentialKeepers[playerRatingBanding].Add(num4);
                    }
                    else if ((position & 0x7E) != 0 && requiredBands[playerRatingBanding].numDefenders > 0)
                    {
                        potentialDefenders[playerRatingBanding].Add(num4);
                    }
                    else if ((position & 0x1FF0) != 0 && requiredBands[playerRatingBanding].numMidfielders > 0)
                    {
                        potentialMidfielders[playerRatingBanding].Add(num4);
                    }
                    else if ((position & 0xE000) != 0 && requiredBands[playerRatingBanding].numForwards > 0)
                    {
                        potentialForwards[playerRatingBanding].Add(num4);
                    }
                }
            }
            for (short num7 = 0; num7 < 6; num7 = (short)(num7 + 1))
            {
                if (requiredBands[num7].numKeepers <= 0 && potentialKeepers[num7].Count <= 0 && requiredBands[num7].numDefenders <= 0 && potentialDefenders[num7].Count <= 0 && requiredBands[num7].numMidfielders <= 0 && potentialMidfielders[num7].Count <= 0 && requiredBands[num7].numForwards <= 0 && potentialForwards[num7].Count <= 0)
                {
                    continue;
                }
                if (requiredBands[num7].numKeepers > 0)
                {
                    if (potentialKeepers[num7].Count > requiredBands[num7].numKeepers)
                    {
                        list.AddRange(potentialKeepers[num7].Slice(0, requiredBands[num7].numKeepers));
                    }
                    else
                    {
                        list.AddRange(potentialKeepers[num7]);
                    }
                }
                if (requiredBands[num7].numDefenders > 0)
                {
                    if (potentialDefenders[num7].Count > requiredBands[num7].numDefenders)
                    {
                        list.AddRange(potentialDefenders[num7].Slice(0, requiredBands[num7].numDefenders));
                    }
                    else
                    {
                        list.AddRange(potentialDefenders[num7]);
                    }
                }
                if (requiredBands[num7].numMidfielders > 0)
                {
                    if (potentialMidfielders[num7].Count > requiredBands[num7].numMidfielders)
                    {
                        list.AddRange(potentialMidfielders[num7].Slice(0, requiredBands[num7].numMidfielders));
                    }
                    else
                    {
                        list.AddRange(potentialMidfielders[num7]);
                    }
                }
                if (requiredBands[num7].numForwards <= 0)
                {
                    continue;
                }
                if (potentialForwards[num7].Count > requiredBands[num7].numForwards)
                {
                    list.AddRange(potentialForwards[num7].Slice(0, requiredBands[num7].numForwards));
                }
                else
                {
                    list.AddRange(potentialForwards[num7]);
                }
            }
        }
        // Only the first maxPlayers are returned. Passing 1 means each buyer targets a single
        // player.
        if (list.Count > maxPlayers)
        {
            AscPlayerRatings(list);
            list = list.Splice(0, maxPlayers);
        }
        return list;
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
            List<TransferBid> list = instance.transferBids;
            for (int i = 0; i < list.Count; i++)
            {
                if ((list[i].processed == 0 || list[i].processed == 1 || list[i].processed == 15 || (list[i].processed == 6 && list[i].suggestedAmount != 0) || (list[i].processed == 13 && list[i].contract.demandedWages != 0)) && list[i].playerid == playerId && (clubIdFrom == -1 || list[i].clubidfrom == clubIdFrom || list[i].clubidto == clubIdFrom))
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// True when both clubs bid for the same player within maxDays. The caller then avoids creating
    /// a rival bid between them.
    /// </summary>
    public static bool clubsHaveHadRivalBids(int club1Id, int club2Id, int maxDays = 14)
    {
        bool result = false;
        List<int> list = new List<int>();
        List<int> list2 = new List<int>();
        for (int i = 0; i < instance.transferBids.Count; i++)
        {
            TransferBid transferBid = instance.transferBids[i];
            if (Game.instance.CurrentDate.Subtract(transferBid.date) < TimeSpan.FromDays(maxDays))
            {
                if (transferBid.clubidfrom == club1Id)
                {
                    list.Add(transferBid.playerid);
                }
                if (transferBid.clubidfrom == club2Id)
                {
                    list2.Add(transferBid.playerid);
                }
            }
        }
        List<int> source = list.Intersect(list2).ToList();
        result = source.Count() > 0;
        return result;
    }

    public static int getUnprocessedLoanBidIndex(int playerId, int clubIdFrom = -1)
    {
        List<LoanBid> list = GetInstance().loanBids;
        for (int i = 0; i < list.Count; i++)
        {
            if ((list[i].processed == 0 || list[i].processed == 1) && list[i].playerid == playerId && (clubIdFrom == -1 || list[i].clubidfrom == clubIdFrom || list[i].clubidto == clubIdFrom))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Offer for a player. Listed players get 75–100% of value. Otherwise it is scaled up for
    /// improving stars and young prospects. It is raised 1.5–2× between rivals for high ratings.
    /// Below rating 96 it is capped near 85,000,000, allowing ±10%.
    /// </summary>
    private static float calculateBidAmount(int playerId, short clubIdFrom, bool isTransferListed = false)
    {
        float num = Player.GetValue(playerId, false);
        float num2 = num;
        if (isTransferListed)
        {
            num2 *= (float)Game.instance.Random.GetRand(0.75, 1.0);
        }
        else
        {
            int ratingQuick = Player.GetRatingQuick(playerId, Game.instance.CurrentDate);
            int potential = Player.GetPotential(playerId);
            if (!Player.GetInDecline(playerId, Game.instance.CurrentDate) && ratingQuick < potential)
            {
                if (ratingQuick > 87)
                {
                    num2 *= (float)(1.5 * Game.instance.Random.GetRand(1.01, 1.1));
                }
                else if (ratingQuick > 80)
                {
                    num2 *= (float)(1.25 * Game.instance.Random.GetRand(1.01, 1.1));
                }
            }
            else if (ratingQuick > 85)
            {
                num2 *= (float)(1.5 * Game.instance.Random.GetRand(1.01, 1.1));
            }
            else if (Game.instance.Random.GetRand(1) == 0)
            {
                num2 += (float)Game.instance.Random.GetRand(0.0, num2 * 0.1);
            }
            else
            {
                num2 -= (float)Game.instance.Random.GetRand(0.0, num2 * 0.1);
            }
            if (Player.GetApproxAge(playerId) < 25 && potential - ratingQuick > 5)
            {
                if (ratingQuick > 78)
                {
                    if (num < 1000000f)
                    {
                        // Young prospects rated over 78 and valued under 1,000,000 get about ×4.5,
                        // so cheap valuations do not understate them.
                        num2 *= (float)(4.5 * Game.instance.Random.GetRand(1.01, 1.1));
                    }
                    else
                    {
                        num2 *= (float)(1.5 * Game.instance.Random.GetRand(1.01, 1.1));
                    }
                }
                else
                {
                    num2 *= (float)(1.1 * Game.instance.Random.GetRand(1.01, 1.1));
                }
            }
            if (num2 < num * 1.7 && (ratingQuick > 86 || potential > 86))
            {
                short clubID = Player.GetClubID(playerId, Game.instance.CurrentDate);
                if (clubID != 0 && Club.AreRivals(clubID, clubIdFrom))
                {
                    num2 *= (float)Game.instance.Random.GetRand(1.5, 2.0);
                }
            }
            if (ratingQuick < 96 && num2 > 85000000f)
            {
                num2 = 85000000f;
                num2 *= (float)Game.instance.Random.GetRand(0.9, 1.1);
            }
        }
        num2 = (float)Math.Round(num2);
        return num2;
    }

    /// <summary>
    /// Adds or renews a bid and informs whoever is involved. A bid that was countered (6) is
    /// reused: its old amount is kept as previousOffer and it goes back to new. Players with a
    /// pending move cannot be bid for.
    /// </summary>
    public static bool placeTransferBid(short clubIdFrom, int playerId, float amount)
    {
        if (playerId == 0)
        {
            return false;
        }
        int unprocessedBidIndex = getUnprocessedBidIndex(playerId, clubIdFrom);
        int currentUserClubID = Game.GetCurrentUserClubID();
        // A bid on the managed club's last keeper is withdrawn and refused, so the user is never
        // left without one.
        if (Player.GetClubID(playerId) == currentUserClubID && unprocessedBidIndex >= 0)
        {
            TransferProfile transferProfile = Game.instance.getTransferProfile(currentUserClubID);
            if ((Player.GetPosition(playerId) & 1) != 0)
            {
                int num = 0;
                foreach (RatingBanding value in transferProfile.ratingBandings.Values)
                {
                    num += value.numKeepers;
                }
                if (num <= 1)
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
        bool flag = false;
        bool flag2 = false;
        if (unprocessedBidIndex != -1 && instance.transferBids[unprocessedBidIndex].processed == 6)
        {
            instance.transferBids[unprocessedBidIndex].previousOffer = instance.transferBids[unprocessedBidIndex].amount;
            instance.transferBids[unprocessedBidIndex].amount = (int)amount;
            instance.transferBids[unprocessedBidIndex].processed = 0;
            flag = true;
        }
        else
        {
            unprocessedBidIndex = instance.transferBids.Count;
            // A retired player's bid is still stored but sends no messages and returns false.
            if (PlayerData.GetRetired(playerId))
            {
                flag2 = true;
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
        if (!flag2)
        {
            if (clubIdFrom == currentUserClubID)
            {
                Messages.Add(204, (int)instance.transferBids[unprocessedBidIndex].clubidto, playerId, amount, flag);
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
                Messages.Add(203, (int)clubIdFrom, playerId, amount, flag, Translation.GetText("string-respond-to-transfer-bid"));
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

    /// <summary>
    /// Stores a new loan request. A player with any open transfer bid from or to this club, or with
    /// a pending move, is refused.
    /// </summary>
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
        bool flag = false;
        if (unprocessedBidIndex != -1)
        {
            return false;
        }
        unprocessedBidIndex = instance.loanBids.Count;
        if (PlayerData.GetRetired(playerId))
        {
            flag = true;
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
        if (!flag)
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
                List<PendingTransfer> list = g_pendingTransfers[key].List;
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].PlayersIn[0] == playerId)
                    {
                        return list[i];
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

    /// <summary>
    /// Keeps up to about six interested clubs per player. Once the list is full, a new club
    /// replaces one of the first four at random.
    /// </summary>
    private static void addClubToPlayerInterestedList(int playerId, int clubId)
    {
        if (!Game.instance.g_playerdata_clubsinterested.ContainsKey(playerId))
        {
            Game.instance.g_playerdata_clubsinterested.Add(playerId, new ListInt());
        }
        bool flag = false;
        for (int i = 0; i < 5; i++)
        {
            if (Game.instance.g_playerdata_clubsinterested[playerId].Contains(clubId) && Game.instance.g_playerdata_clubsinterested[playerId][i] == clubId)
            {
                flag = true;
                break;
            }
        }
        if (flag)
        {
            return;
        }
        bool flag2 = false;
        if (Game.instance.g_playerdata_clubsinterested[playerId].Count() - 1 <= 5)
        {
            Game.instance.g_playerdata_clubsinterested[playerId].Add(clubId);
            flag2 = true;
        }
        if (!flag2)
        {
            Game.instance.g_playerdata_clubsinterested[playerId][Game.instance.Random.GetRand(0, 4)] = clubId;
        }
    }

    /// <summary>
    /// Settles contract talks for agreed bids. A demanded wage already set means the user has
    /// countered. A new talk compares the offer with the player's wage demands.
    /// </summary>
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

            int num = -1;
            ContractInfo contract = transferBid.contract;
            double num2 = contract.demandedWages;
            if (num == -1 && num2 != 0.0)
            {
                if ((double)contract.wagespw < num2)
                {
                    // Offering less than last time offends the player. They are blacklisted and
                    // refuse (7).
                    if (contract.wagespw < transferBid.contract.previeousOffer)
                    {
                        g_transferBlackList.Add(transferBid.playerid);
                        num = 7;
                        num2 = 0.0;
                    }
                    else if ((double)((contract.wagespw - contract.previeousOffer) * 2.25f) >= num2 - (double)contract.previeousOffer && Game.instance.Random.GetRand(4) == 0)
                    {
                        num = 2;
                        num2 *= Game.instance.Random.GetRand(0.85, 0.95);
                        if (num2 <= (double)contract.wagespw)
                        {
                            num2 = contract.wagespw * Game.instance.Random.GetRand(1.02, 1.04);
                        }
                    }
                }
            }
            else
            {
                num2 = getPlayerWageDemands(transferBid.playerid, transferBid.clubidfrom, transferBid.date);
                if ((double)contract.wagespw < num2)
                {
                    num = 2;
                    // An offer more than 30% below the demand ends the talk. Below half of a
                    // demand over 1,000 also blacklists the player. A closer offer gets a counter
                    // at 105–110% of the demand, rounded to 10, 100 or 1,000 by size.
                    if ((double)contract.wagespw < num2 - (num2 * 0.3))
                    {
                        if (num2 > 1000.0 && (double)contract.wagespw < num2 / 2.0)
                        {
                            g_transferBlackList.Add(transferBid.playerid);
                            num = 7;
                        }
                        num2 = 0.0;
                    }
                    else
                    {
                        double num3 = Game.instance.Random.GetRand(1.05, 1.1);
                        num2 *= num3;
                        if (num2 < 1000.0)
                        {
                            num2 = Helpers.toNearest(num2, 10.0);
                        }
                        else if (num2 < 10000.0)
                        {
                            num2 = Helpers.toNearest(num2, 100.0);
                        }
                        else
                        {
                            num2 = Helpers.toNearest(num2, 1000.0);
                        }
                        if (num2 == 0.0)
                        {
                            num2 = 10.0;
                        }
                        contract.demandedWages = (int)num2;
                    }
                }
            }
            // After more than one round, any refusal has a 1-in-3 chance of becoming final (6).
            if (num != -1 && (contract.negotiationCount > 1 & Game.instance.Random.GetRand(0, 3) == 0))
            {
                num = 6;
                num2 = 0.0;
            }
            if (num == -1)
            {
                if (managedClubBalanceSufficient(transferBid))
                {
                    acceptContractOffer(transferBid);
                    continue;
                }
                // Code 16 marks terms agreed but the user short of funds. The balance must stay
                // above zero after fee plus signing fee.
                transferBid.processed = 16;
                Messages.Add(230, (int)transferBid.clubidfrom, transferBid.playerid, (int)transferBid.clubidto);
            }
            else
            {
                rejectContractOffer(transferBid, num, num2);
            }
        }
    }

    /// <summary>
    /// The player asks for the higher of what their current club and the bidding club would pay.
    /// MinValue means today.
    /// </summary>
    public static int getPlayerWageDemands(int playerId, int clubIdFrom, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }
        int clubID = Player.GetClubID(playerId, theDate);
        int num = 0;
        if (clubID != 0)
        {
            num = Player.CalcWages(playerId, clubID, theDate);
        }
        int num2 = Player.CalcWages(playerId, clubIdFrom, theDate);
        int num3 = Math.Max(num, num2);
        return num3;
    }

    public static bool managedClubBalanceSufficient(TransferBid bid)
    {
        return Game.instance.ManagedClub[Game.instance.g_currUser].Balance - (bid.amount + bid.contract.signingFee) > 0.0;
    }

    /// <summary>
    /// Finds buyers for players the user has listed. Each listed player has a 1-in-6 chance per
    /// day, and at most one bid reaches the user per turn. With no interested club, clubs are tried
    /// from the smallest squad first, among those whose average rating meets the player's band
    /// minimum.
    /// </summary>
    private static void processManagedClubTransferListedPlayers()
    {
        if (!managedClubCanReceiveBid())
        {
            return;
        }
        List<int> list = instance.transferList;
        int count = list.Count;
        int clubID = Game.instance.ManagedClub[0].ClubID;
        if (clubID == 0 || count <= 0)
        {
            return;
        }
        int associationID = Club.GetAssociationID(clubID);
        int g_ClubDataLastClubIndex = Game.instance.g_ClubDataLastClubIndex;
        List<short> list2 = new List<short>();
        for (int i = 1; i < g_ClubDataLastClubIndex; i++)
        {
            int associationID2 = Club.GetAssociationID(i);
            if (i != clubID && Club.Exists(i) && !outsideTransferWindow((short)associationID2) && willBuyFromAssociation((short)associationID, (short)associationID2))
            {
                list2.Add((short)i);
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
                int num = list[j];
                int ratingQuick = Player.GetRatingQuick(num, Game.instance.CurrentDate);
                int playerRatingBanding = getPlayerRatingBanding(ratingQuick);
                int num2 = 0;
                int num3 = 0;
                switch (playerRatingBanding)
                {
                    case 0:
                    case 1:
                        {
                            num2 = Game.instance.Random.GetRand(0, 2);
                            num3 = 0;
                            break;
                        }

                    case 2:
                    case 3:
                        {
                            num2 = Game.instance.Random.GetRand(0, 3);
                            num3 = 78;
                            break;
                        }

                    case 4:
                        {
                            num2 = Game.instance.Random.GetRand(1, 4);
                            num3 = 89;
                            break;
                        }

                    case 5:
                        {
                            num2 = Game.instance.Random.GetRand(2, 5);
                            num3 = 90;
                            break;
                        }
                }
                if (getUnprocessedBidCountForPlayer(num) != 0)
                {
                    continue;
                }
                List<short> list3 = getInterestedUnmanagedClubsForPlayer(num, clubID);
                if (list3.Count == 0)
                {
                    List<short> list4 = new List<short>();
                    for (int k = 0; k < list2.Count; k++)
                    {
                        int num4 = Club.GetAverageRating(list2[k]);
                        if (num4 >= num3)
                        {
                            list4.Add(list2[k]);
                        }
                    }
                    if (list4.Count <= 0)
                    {
                        continue;
                    }
                    list4.Sort(delegate (short a, short b)
                    {
                        if (Club.GetNumPlayers(a) < Club.GetNumPlayers(b))
                        {
                            return -1;
                        }
                        return 1;
                    });
                    for (int l = 0; l < list4.Count; l++)
                    {
                        if (getUnprocessedBidIndex(num, list4[l]) == -1 && !clubHasFailedBidForPlayer(num, list4[l]))
                        {
                            float amount = calculateBidAmount(num, list4[l], isTransferListed: true);
                            placeTransferBid(list4[l], num, amount);
                            break;
                        }
                    }
                    continue;
                }
                list3.Shuffle();
                for (int m = 0; m < list3.Count; m++)
                {
                    if (getUnprocessedBidIndex(num, list3[m]) == -1 && !clubHasFailedBidForPlayer(num, list3[m]))
                    {
                        float amount2 = calculateBidAmount(num, list3[m], isTransferListed: true);
                        placeTransferBid(list3[m], num, amount2);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Bids to the user are limited. There is one per turn, none while the squad has 24 or fewer
    /// players, and none once 3 bids arrived in the last 7 days (604,800 s).
    /// </summary>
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
        List<TransferBid> list = instance.transferBids;
        int count = list.Count;
        DateTime dateTime = Game.instance.CurrentDate.AddSeconds(-604800.0);
        int num = 0;
        for (int i = 0; i < count; i++)
        {
            TransferBid transferBid = list[i];
            if (transferBid.clubidto == clubID && transferBid.date > dateTime && ++num >= 3)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Any bid by this club for the player that ended in a code other than 0, 1 or 2 counts as
    /// failed, so the club does not bid again.
    /// </summary>
    private static bool clubHasFailedBidForPlayer(int playerId, int clubId)
    {
        List<TransferBid> list = instance.transferBids;
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            if (list[i].playerid == playerId && list[i].clubidfrom == clubId && list[i].processed != 0 && list[i].processed != 1 && list[i].processed != 2)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A club with 22 or fewer players, or one that sold since the given date, will not sell.
    /// </summary>
    private static bool clubWillSellPlayers(int clubId, DateTime sixWeeksAgo)
    {
        if (Club.GetNumPlayers(clubId) <= 22)
        {
            return false;
        }
        int num = 0;
        int num2 = Game.instance.g_transferhistory.Count;
        int num3 = num2;
        while (num3-- > 0)
        {
            Transfer transfer = Game.instance.g_transferhistory[num3];
            if (transfer.ClubIDOld == clubId && transfer.Date > sixWeeksAgo && ++num >= 1)
            {
                return false;
            }
        }
        return true;
    }

    private static bool clubWillBuyPlayers(int clubId, DateTime threeWeeksAgo)
    {
        int num = 0;
        List<Transfer> list = Game.instance.g_transferhistory;
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            Transfer transfer = list[i];
            if (transfer.ClubIDNew == clubId && transfer.Date > threeWeeksAgo && ++num >= 1)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Percent of the current window elapsed. For example, day 9 of a 30-day window gives 30.
    /// Returns 100 when no window is open, which lets every buyer act.
    /// </summary>
    public static double getCurrentTransferWindowPosition(short assocId)
    {
        DateTime currentTransferWindowStartDate = getCurrentTransferWindowStartDate(assocId);
        DateTime currentTransferWindowEndDate = getCurrentTransferWindowEndDate(assocId);
        if (currentTransferWindowStartDate != DateTime.MinValue && currentTransferWindowEndDate != DateTime.MinValue)
        {
            double num = (currentTransferWindowEndDate - currentTransferWindowStartDate).TotalDays;
            double num2 = (Game.instance.CurrentDate - currentTransferWindowStartDate).TotalDays;
            double num3 = num2 / num * 100.0;
            return num3;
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

    /// <summary>
    /// The cap counts bids not yet settled as if they had already added players.
    /// </summary>
    public static bool clubSquadCapReached(int clubId)
    {
        int numPlayers = Club.GetNumPlayers(clubId);
        int unprocessedBidCountFromClub = getUnprocessedBidCountFromClub(clubId);
        return numPlayers + unprocessedBidCountFromClub > 100;
    }

    private static int getUnprocessedBidCountFromClub(int clubId)
    {
        List<TransferBid> list = instance.transferBids;
        int count = list.Count;
        int num = 0;
        for (int i = 0; i < count; i++)
        {
            if (list[i].clubidfrom == clubId && (list[i].processed == 0 || list[i].processed == 1))
            {
                num++;
            }
        }
        return num;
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

    /// <summary>
    /// Chooses the pool a small club draws from. Respawns of the association and its partners come
    /// first, otherwise all respawns. A club still with no keeper then takes a respawned keeper.
    /// With isManaged set nothing moves.
    /// </summary>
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
            int num = Game.instance.g_clubdata_transferlist[0].Count();
            bool flag = Club.HasGoalKeeper((int)clubid, null);
            for (int j = 0; j < num; j++)
            {
                if ((Player.GetPosition(Game.instance.g_clubdata_transferlist[0][0]) & 1) != 0 && flag)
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
        if (Club.HasGoalKeeper((int)clubid, null))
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
        int num = 0;
        int clubID = Game.instance.ManagedClub[0].ClubID;
        List<TransferBid> list = instance.transferBids;
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            if ((list[i].processed == 0 || list[i].processed == 6) && list[i].clubidto == clubID)
            {
                num++;
            }
        }
        return num;
    }

    private static bool pendingTransferExists(int playerId)
    {
        return PlayerData.GetPendingTransferExists(playerId);
    }

    /// <summary>
    /// Returns whether the approach counts as made. For the managed club's players it only places a
    /// 3-month loan request. Other clubs' players move on loan at once.
    /// </summary>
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
        List<int> list = new List<int>();
        int num = 0;
        if (Game.instance.g_playerclub_int.ContainsKey(playerId))
        {
            num = Game.instance.g_playerclub_int[playerId];
        }
        if (num != 0)
        {
            list.Add(num);
        }
        for (int i = 0; i < Game.instance.g_transferhistory.Count; i++)
        {
            Transfer transfer = Game.instance.g_transferhistory[i];
            if (transfer.PlayersIn.Contains(playerId) && transfer.ClubIDNew != 0 && !list.Contains((int)transfer.ClubIDNew))
            {
                list.Add((int)transfer.ClubIDNew);
            }
        }
        return list;
    }

    public static List<Transfer> getPlayerTransfers(int playerId)
    {
        List<Transfer> list = new List<Transfer>();
        for (int i = 0; i < Game.instance.g_transferhistory.Count; i++)
        {
            Transfer transfer = Game.instance.g_transferhistory[i];
            if (transfer.PlayersIn.Contains(playerId) && transfer.ClubIDNew != 0 && !list.Contains(transfer))
            {
                list.Add(transfer);
            }
        }
        return list;
    }

    /// <summary>
    /// Wage budget for contract talks. Wages over 50,000 add 5,000 rounded to 1,000. Smaller wages
    /// add 10%. The result is never below 110% of the average wage. For example, 2,000 gives 2,200,
    /// with the average below that.
    /// </summary>
    public static double getWageBudget(double currentWage, int avgWage)
    {
        double num;
        if (currentWage * 0.1 > 5000.0)
        {
            num = Math.Max(currentWage, Helpers.toNearest(currentWage + 5000.0, 1000.0));
        }
        else
        {
            double num2 = Math.Max(Helpers.toNearest(currentWage * 1.1, 10.0), Helpers.toNearest(currentWage * 1.1, 1000.0));
            num = num2;
        }
        if (num < (double)avgWage)
        {
            num = Math.Max(Helpers.toNearest((double)avgWage * 1.1, 10.0), Helpers.toNearest(avgWage, 1000.0));
        }

        return num;
    }

    /// <summary>
    /// Records the user's contract offer on the open bid, or on a new free-agent bid (club 0,
    /// amount 0). The previous wage and demand are carried over so processContractOffers can judge
    /// the change.
    /// </summary>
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
        int num = 0;
        int num2 = 0;
        short num3 = 0;
        if (transferBid.contract != null)
        {
            num = transferBid.contract.demandedWages;
            num2 = transferBid.contract.wagespw;
            num3 = (short)(transferBid.contract.negotiationCount + 1);
        }
        transferBid.contract = new ContractInfo
        {
            demandedWages = num,
            previeousOffer = num2,
            negotiationCount = num3,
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
        List<TransferBid> list = GetInstance().transferBids;
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            if (list[i].playerid == playerID && (list[i].processed == 3 || list[i].processed == 4))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Cancels the user's open bid and clears its related messages. msgType 0 sends a withdrawal
    /// note for bids not yet answered. msgType 1 sends a collapse or refusal note.
    /// </summary>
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

    /// <summary>
    /// With currentSeason, only moves since the first of the month containing the season start
    /// count. Amount -4 moves and retired players are left out.
    /// </summary>
    public static List<Transfer> getClubTransfersCompleted(int clubID, bool currentSeason = false)
    {
        List<Transfer> list = Game.instance.g_transferhistory;
        List<Transfer> list2 = new List<Transfer>();
        int count = list.Count;
        DateTime minValue = DateTime.MinValue;
        if (currentSeason)
        {
            int associationID = Club.GetAssociationID(clubID);
            string currentSeasonID = Association.GetCurrentSeasonID(associationID);
            DateTime seasonStartDate = Association.GetSeasonStartDate(associationID, currentSeasonID);
            DateTime dateTime = Extensions.Floor(seasonStartDate, new TimeSpan(30, 0, 0, 0));
            minValue = new DateTime(dateTime.Year, dateTime.Month, 1);
        }
        for (int i = 0; i < count; i++)
        {
            Transfer transfer = list[i];
            if (transfer.ClubIDOld == clubID || transfer.ClubIDNew == clubID)
            {
                if (transfer.Amount != -4 && !PlayerData.GetRetired(transfer.PlayersIn[0]) && transfer.Date >= minValue)
                {
                    list2.Add(transfer);
                }
            }
        }
        return list2;
    }

    /// <summary>
    /// The user may release a player only if the squad has 22 or more, the position line stays
    /// above its minimum (3, 6, 8, 5), and the rating is 80 or less. There must be no open bid or
    /// pending move, and CanClubLetPlayerGo must pass.
    /// </summary>
    public static bool ReleasePlayer(int playerID)
    {
        int currentUserClubID = Game.GetCurrentUserClubID();
        int position = Player.GetPosition(playerID, true);
        bool flag = false;
        List<int> players = Club.GetPlayers(currentUserClubID);
        if (players.Count < 22)
        {
            flag = true;
        }
        else if ((position & 1) != 0)
        {
            if (Helpers.GetPlayersByPos(players, 1, true).Count < 3)
            {
                flag = true;
            }
        }
        else if ((position & 0x7E) != 0)
        {
            if (Helpers.GetPlayersByPos(players, 126, true).Count < 6)
            {
                flag = true;
            }
        }
        else if ((position & 0x1FF0) != 0)
        {
            if (Helpers.GetPlayersByPos(players, 8176, true).Count < 8)
            {
                flag = true;
            }
        }
        else if ((position & 0xE000) != 0 && Helpers.GetPlayersByPos(players, 57344, true).Count < 5)
        {
            flag = true;
        }
        if (!flag && Player.GetRatingQuick(playerID, Game.instance.CurrentDate) > 80)
        {
            flag = true;
        }
        if (!flag && (pendingTransferExists(playerID) || getUnprocessedBidCountForPlayer(playerID) > 0))
        {
            flag = true;
        }
        if (!flag && !CanClubLetPlayerGo(playerID))
        {
            flag = true;
        }
        if (flag)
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

    /// <summary>
    /// Builds the two lines of the assistant's report. Key 0 compares the player with the managed
    /// squad average. Key 1 judges age, peak and chance of starting.
    /// </summary>
    public static Dictionary<int, List<string>> getAssistantManagerReport(int playerID)
    {
        Dictionary<int, List<string>> dictionary = new Dictionary<int, List<string>>();
        int currentUserClubID = Game.GetCurrentUserClubID();
        bool isOwnPlayer = Player.GetClubID(playerID) == currentUserClubID;
        int num2 = 0;
        List<int> list = Club.GetPlayers(currentUserClubID);
        list = Util.SortListDescending(list);
        int count = list.Count;
        int num3 = 0;
        Dictionary<int, int> dictionary2 = new Dictionary<int, int>();
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                num3 = Player.GetRatingQuick(list[i], Game.instance.CurrentDate);
                num2 += num3;
                dictionary2.Add(list[i], num3);
            }
            num2 /= count;
        }
        num3 = Player.GetRatingQuick(playerID, Game.instance.CurrentDate);
        int approxAge = Player.GetApproxAge(playerID);
        int position = Player.GetPosition(playerID, true);
        List<string> list2 = new List<string>();
        string empty = string.Empty;
        if (num2 > num3 + 5 && approxAge > 25)
        {
            list2.Add(Translation.GetText("asst-way-below-average"));
        }
        else if (num2 > num3 && approxAge > 25)
        {
            list2.Add(Translation.GetText("asst-below-average"));
        }
        if (num3 > 90)
        {
            if (approxAge < 24)
            {
                list2.Add(Translation.GetText("asst-best-young"));
            }
            else
            {
                list2.Add(Translation.GetText("asst-best"));
            }
        }
        else if (num3 > 87)
        {
            if (approxAge < 24)
            {
                list2.Add(Translation.GetText("asst-vg-young"));
            }
            else
            {
                list2.Add(Translation.GetText("asst-vg"));
            }
        }
        if (list2.Count == 0)
        {
            if (approxAge >= 30)
            {
                list2.Add(Translation.GetText("asst-past-best"));
            }
            else
            {
                list2.Add(Translation.GetText("asst-no-op-player"));
            }
        }
        List<string> list3 = new List<string>();
        if (approxAge > 33)
        {
            if (position == 1)
            {
                if (approxAge > 35)
                {
                    list3.Add(Translation.GetText("player-report-old-past-peak"));
                }
                else
                {
                    list3.Add(Translation.GetText("player-report-at-peak"));
                }
            }
            else
            {
                list3.Add(Translation.GetText("player-report-old-retire-soon"));
            }
        }
        else if (approxAge > 30)
        {
            if (position != 1)
            {
                list3.Add(Translation.GetText("player-report-old-past-peak"));
            }
            else
            {
                list3.Add(Translation.GetText("player-report-at-peak"));
            }
        }
        else if (approxAge > 25)
        {
            if (position != 1)
            {
                list3.Add(Translation.GetText("player-report-at-peak"));
            }
            else if (approxAge > 27)
            {
                list3.Add(Translation.GetText("player-report-at-close-peak"));
            }
            else if (num3 > 90)
            {
                list3.Add(Translation.GetText("player-report-vhigh-rated-young-gk"));
            }
            else if (num3 > 87)
            {
                list3.Add(Translation.GetText("player-report-high-rated-young-gk"));
            }
            else if (num3 > 82)
            {
                list3.Add(Translation.GetText("player-report-average-young-gk"));
            }
            else
            {
                list3.Add(Translation.GetText("player-report-poor-young-gk"));
            }
        }
        else if (approxAge > 22)
        {
            if (num3 > 90)
            {
                list3.Add(Translation.GetText("player-report-vhigh-rated-young"));
            }
            else if (num3 > 87)
            {
                list3.Add(Translation.GetText("player-report-high-rated-young"));
            }
            else if (num3 > 82)
            {
                list3.Add(Translation.GetText("player-report-average-young"));
            }
            else
            {
                list3.Add(Translation.GetText("player-report-poor-young"));
            }
        }
        else if (approxAge > 21)
        {
            if (num3 > 90)
            {
                list3.Add(Translation.GetText("player-report-vhigh-rated-vyoung"));
            }
            else if (num3 > 87)
            {
                list3.Add(Translation.GetText("player-report-high-rated-vyoung"));
            }
            else if (num3 > 82)
            {
                list3.Add(Translation.GetText("player-report-good-rated-vyoung"));
            }
            else
            {
                list3.Add(Translation.GetText("player-report-poor-vyoung"));
            }
        }
        else if (num3 > 90)
        {
            list3.Add(Translation.GetText("player-report-vhigh-rated-vyoung"));
        }
        else if (num3 > 87)
        {
            list3.Add(Translation.GetText("player-report-high-rated-vvyoung"));
        }
        else if (num3 > 80)
        {
            list3.Add(Translation.GetText("player-report-good-rated-vvyoung"));
        }
        else
        {
            list3.Add(Translation.GetText("player-report-unknown-vvyoung"));
        }
        if (isOwnPlayer)
        {
            if (num3 >= num2 + 2)
            {
                list3.Add(Translation.GetText("player-report-should-command-start"));
            }
            else if (num3 >= num2 - 2)
            {
                list3.Add(Translation.GetText("player-report-should-contend-start"));
            }
            else
            {
                list3.Add(Translation.GetText("player-report-not-contend-team"));
            }
        }
        else if (num3 >= num2 + 2)
        {
            list3.Add(Translation.GetText("player-report-will-command-start"));
        }
        else if (num3 >= num2 - 2)
        {
            list3.Add(Translation.GetText("player-report-will-contend-start"));
        }
        else
        {
            list3.Add(Translation.GetText("player-report-not-contend-team"));
        }
        dictionary.Add(0, list2);
        dictionary.Add(1, list3);
        return dictionary;
    }

    public static int getPlayersLoanIndex(int playerID, DateTime theDate)
    {
        if (theDate == DateTime.MinValue)
        {
            theDate = Game.instance.CurrentDate;
        }
        List<Transfer> list = Game.instance.g_transferhistory;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].PlayersIn[0] == playerID && list[i].LoanEndDate > theDate)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Ends an active loan early and returns the player to the user's club. Loans made at or before
    /// the game start cannot be recalled. The scheduled return move is removed so it cannot run a
    /// second time.
    /// </summary>
    public static bool RecallPlayerFromLoan(int playerID)
    {
        DateTime currentDate = Game.instance.CurrentDate;
        List<Transfer> list = Game.instance.g_transferhistory;
        int currentUserClubID = Game.GetCurrentUserClubID();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].PlayersIn[0] != playerID || list[i].ClubIDOld != currentUserClubID || !(list[i].LoanEndDate > currentDate))
            {
                continue;
            }
            Transfer transfer = list[i];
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

    /// <summary>
    /// Records a move and updates the last-transfer dates that the 274-day ban reads. A loan sets
    /// its return move. A loan return clears the date so the player can move again at once.
    /// </summary>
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
        List<Transfer> list = Game.instance.g_transferhistory;
        for (int num = list.Count - 1; num >= 0; num--)
        {
            if ((int)list[num].Amount == -1 && list[num].PlayersIn.Contains(playerid))
            {
                result = list[num].ClubIDOld;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Fills the user's youth requests from respawned players. A home-nation match is taken at
    /// once. Requests older than 90 days become desperate and accept a partner-nation player, or
    /// failing that any foreign player, who is then given the home nationality.
    /// </summary>
    private static void processManagedClubYouthAcademyRespawns()
    {
        if (Game.instance.g_RequiredYouthPlayer.Count == 0)
        {
            return;
        }
        YouthAcademy instance = YouthAcademy.GetInstance();
        List<RequiredYouthPlayer> list = Game.instance.g_RequiredYouthPlayer;
        List<int> list2 = new List<int>();
        List<int> list3 = new List<int>();
        instance.SetPotentialRatingBands();
        Dictionary<int, int> dictionary = new Dictionary<int, int>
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
        int num = list.Min((RequiredYouthPlayer p) => instance.GetPotentialBandingMinPotential(p.potential));
        int num2 = list.Max((RequiredYouthPlayer p) => instance.GetPotentialBandingMaxPotential(p.potential));
        // Potential 98 and above is only allowed when facility 43 is built. Otherwise the ceiling
        // is held at 97.
        if (num2 >= 98)
        {
            num2 = ((Facilities.GetFacilityLevel(43) > 0) ? num2 : 97);
        }
        for (int i = 0; i < list.Count; i++)
        {
            if ((Game.instance.CurrentDate - list[i].time).TotalDays > 90.0)
            {
                list[i].isDesperate = true;
            }
            list2.Add(0);
            list3.Add(0);
            Dictionary<int, int> dictionary2 = dictionary;
            if (!dictionary2.ContainsKey(list[i].position))
            {
                dictionary2[list[i].position] = 0;
            }
            dictionary2[list[i].position]++;
        }
        short num3 = (short)Game.instance.ManagedClub[Game.instance.g_currUser].AssociationID;
        List<short> list4 = new List<short>(getPartnerAssociations(num3) ?? new List<short>());
        list4.Add(num3);
        List<int> list5 = new List<int>();
        foreach (int key in Game.instance.g_PlayerData.Keys)
        {
            if (PlayerData.PlayerExists(key) && PlayerData.GetRespawned(key))
            {
                int potential = Player.GetPotential(key);
                int basicPosition = Helpers.GetPlayerBasicPosition(Player.GetPosition(key, true));
                if (potential >= num && potential < num2 && dictionary[basicPosition] > 0)
                {
                    list5.Add(key);
                }
            }
        }
        list5.Shuffle();
        foreach (int item in list5)
        {
            if (list.Count <= 0)
            {
                break;
            }
            if (!PlayerData.GetRespawned(item))
            {
                continue;
            }
            int potential2 = Player.GetPotential(item);
            int basicPosition2 = Helpers.GetPlayerBasicPosition(Player.GetPosition(item, true));
            if (potential2 < num || potential2 >= num2 || dictionary[basicPosition2] <= 0)
            {
                continue;
            }
            for (int j = 0; j < list.Count; j++)
            {
                if (basicPosition2 != list[j].position || !instance.DoesPlayerPotentialMeetRequirement(potential2, list[j].potential))
                {
                    continue;
                }
                int countryDataID = PlayerData.GetCountryDataID(item);
                if (countryDataID == num3)
                {
                    list.RemoveAt(j);
                    list2.RemoveAt(j);
                    list3.RemoveAt(j);
                    if (list.Count > 0)
                    {
                        num = list.Min((RequiredYouthPlayer p) => instance.GetPotentialBandingMinPotential(p.potential));
                        num2 = list.Max((RequiredYouthPlayer p) => instance.GetPotentialBandingMaxPotential(p.potential));
                    }
                    Dictionary<int, int> dictionary3 = dictionary;
                    if (!dictionary3.ContainsKey(basicPosition2))
                    {
                        dictionary3[basicPosition2] = 0;
                    }
                    dictionary3[basicPosition2]--;
                    respawnPlayerToManagedClub(item);
                    YouthAcademy.AddPlayerToYouthPlayersList(item);
                    break;
                }
                if (list[j].isDesperate)
                {
                    if (list4.IndexOf(PlayerData.GetCountryDataID(item)) != -1)
                    {
                        list2[j] = item;
                    }
                    else
                    {
                        list3[j] = item;
                    }
                    break;
                }
            }
        }
        for (int num4 = list.Count - 1; num4 >= 0; num4--)
        {
            int num5 = ((list2[num4] > 0) ? list2[num4] : ((list3[num4] > 0) ? list3[num4] : 0));
            if (num5 > 0)
            {
                Game.instance.g_PlayerData[num5].CountryDataID = num3;
                list.RemoveAt(num4);
                respawnPlayerToManagedClub(num5);
                YouthAcademy.AddPlayerToYouthPlayersList(num5);
            }
        }
    }

    public static int giveRespawnToManagedClub(int clubId, int position = 0)
    {
        int seed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(clubId + position);
        YouthAcademy instance = YouthAcademy.GetInstance();
        instance.SetPotentialRatingBands();
        short maxPotential = (short)instance.GetPotentialBandingMinPotential(4);
        int num = giveRespawnToClub(clubId, position, maxPotential);
        if (num > 0)
        {
            ManagedClub currentUserClub = Game.GetCurrentUserClub(Game.instance.g_currUser);
            PlayerStatusInfo.Init(currentUserClub.PlayerStatus, num);
            Messages.Add(244, num);
            Player.SetFirstTeam(num, false);
        }
        Game.instance.Random.SetSeed(seed);
        return num;
    }

    /// <summary>
    /// Respawns an 18-year-old from one of the last 3,000–4,000 ids that fits the position and is
    /// under maxPotential. If none is found, the first fitting id is respawned with potential
    /// forced to maxPotential and its rating set to maxPotential − 10, clamped to 60–75.
    /// </summary>
    public static int giveRespawnToClub(int clubId, int position = 0, short maxPotential = 75)
    {
        int seed = Game.instance.Random.GetSeed();
        Game.instance.Random.SetSeed(clubId + position);
        int num = 0;
        int num2 = 0;
        int countryDataID = Club.GetCountryDataID(clubId);
        int num3 = Math.Max(1, Game.instance.g_PlayerData_NextPlayerID - Game.instance.Random.GetRand(3000, 4000));
        for (int i = num3; i < Game.instance.g_PlayerData_NextPlayerID; i++)
        {
            if ((position != 0 && (PlayerData.GetPosition(i) & position) <= 0) || PlayerData.HasRespawnedAnotherPlayer(i))
            {
                continue;
            }
            if (Player.GetPotential(i) < maxPotential)
            {
                num = Generator.RespawnPlayer(i, Game.instance.CurrentDate, 18, countryDataID);
                break;
            }
            if (num2 == 0)
            {
                num2 = i;
            }
        }
        if (num == 0 && num2 > 0)
        {
            num = Generator.RespawnPlayer(num2, Game.instance.CurrentDate, 18, countryDataID);
            Game.instance.g_PlayerData[num].Potential = maxPotential;
            Game.instance.g_PlayerData[num].Rating = Math.Max((short)60, Math.Min((short)75, (short)(maxPotential - 10)));
        }
        if (num > 0)
        {
            transferPlayer(num, 0, clubId, -3);
        }
        return num;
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

    /// <summary>
    /// Counts outfield players who share the club's country and are fit and available for the next
    /// fixture. More than 20 are required before one may leave.
    /// </summary>
    public static bool CheckEnoughHomeGrownPlayers(int clubID)
    {
        int countryDataID = Club.GetCountryDataID(clubID);
        List<int> players = Club.GetPlayers(clubID);
        Game.NextFixtureInfo nextFixture = Game.instance.GetNextFixture(clubID);
        int num = players.Count;
        for (int i = 0; i < players.Count; i++)
        {
            int num2 = players[i];
            if (Player.GetPosition(num2) == 1 || PlayerData.GetCountryDataID(num2) != countryDataID || Player.IsInjured(num2, Game.instance.CurrentDate) || (nextFixture != null && Player.IsSuspended(num2, Player.GetAssociationID(num2), nextFixture.fixture.competitiontype, nextFixture.fixture.competitionid)))
            {
                num--;
            }
        }
        Debug.Log("home grown player count = " + num);
        return num > 20;
    }
}
