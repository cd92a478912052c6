/*
 * Holds the state of a managed club: squad statuses, lineup and tactics, finances and messages.
 * Init fills an instance from a club ID by marking first-team players, calling Team.PickFormation,
 * PickTeam and PickTactics, copying their results, then computing the opening economy and balance.
 * NewSeason recomputes the economy figures, starts a fresh balance sheet, credits season ticket
 * sales and possibly a chairman injection, and posts messages about the club's current cup ties.
 * Both methods report through Messages.Add.
 */
using System;
using System.Linq;
using System.Collections.Generic;

public class ManagedClub
{
    /// <summary>
    /// When player or tm is omitted, the squad comes from ClubPlayer.GetPlayers and the shared Team
    /// at g_tm[0] is used; that Team's clubid, aim and picks are overwritten.
    /// </summary>
    public static void Init(ManagedClub managedClub, int clubID, List<int> player = null, Team tm = null)
    {
        if (player == null)
            player = ClubPlayer.GetPlayers(clubID);
        if (tm == null)
            tm = Game.instance.g_tm[0];

        // A club ID of 0 produces a placeholder with zero balances and an empty status map, and no
        // lineup, tactics or economy is set up.
        if (clubID == 0)
        {
            managedClub.ClubID = 0;
            managedClub.AssociationID = 2;
            managedClub.Balance = 0;
            managedClub.StartBalance = 0;
            managedClub.PlayerStatus = new Dictionary<int, PlayerStatusInfo>();
            Messages.Add(7);
        }
        else
        {
            int associd = Club.GetAssociationID(clubID);
            managedClub.ClubID = clubID;
            managedClub.AssociationID = associd;
            managedClub.PlayerStatus = new Dictionary<int, PlayerStatusInfo>();
            for (int i = 0; i < player.Count; i++)
            {
                // Statuses are created in squad order, with a 1-based index as the third argument.
                PlayerStatusInfo.Init(managedClub.PlayerStatus, player[i], i + 1);
            }

            // Mark the 25 top rated players as in the "first team squad"
            List<int> tempPlayers = new List<int>();
            tempPlayers.AddRange(player);
            // Sorting a copy leaves the caller's list order intact; with fewer than 25 players,
            // every player is marked first team.
            tempPlayers.Sort(CustomSort.SortByRatingDesc);
            for (int i = 0; i < tempPlayers.Count; i++)
            {
                if (i < 25)
                    managedClub.PlayerStatus[tempPlayers[i]].firstTeam = true;
            }

            // Picks 1st Team players and formation
            managedClub.FormationID = Team.PickFormation(clubID);
            
            // Don't let Premiership teams set a zero wage budget - if necessary change the player statuses to guarantee the viability of the lineup.
            if (Club.GetCountryDataID(clubID) == 42)
                Game.instance.SquadHealthCheck();
            
            // Picks the lineup for the first time (useful when No formation is preferred by player selecting new player)
            tm.clubid = clubID;
            tm.aim = 1;
            // The formation must be chosen before PickTeam, and tm.lineup is copied below only
            // after PickTeam has filled it.
            Team.PickTeam(tm, managedClub.FormationID, Game.instance.CurrentDate, 0, -1, -1, true);
            Team.PickTactics(tm, 0, false, Game.instance.CurrentDate);

            // All 18 lineup slots are copied, but only the first 11 of the 18 player instruction
            // slots are cleared.
            for (int i = 0; i < 18; i++)
            {
                managedClub.Lineup[i] = tm.lineup[i];
            }
            for (int i = 0; i < 11; i++)
            {
                managedClub.PlyrInst[i] = 0;
            }
            managedClub.TacklingStyle = tm.tacklingstyle;
            managedClub.Mentality = tm.mentality;
            managedClub.PassingStyleID = tm.passingstyleid;
            managedClub.AttackingStyle = tm.attackingstyle;
            managedClub.TempoID = tm.tempoid;
            managedClub.PressingID = tm.pressingid;
            managedClub.CounterAttack = tm.counterattack;
            managedClub.MenBehindBall = tm.menbehindball;
            managedClub.TightMarking = tm.tightmarking;
            managedClub.PlayOffside = tm.playoffside;
            managedClub.UsePlaymaker = tm.useplaymaker;
            managedClub.UseTargetMan = tm.usetargetman;
            managedClub.Captain = tm.captain;
            managedClub.PenaltyTaker = tm.penaltytaker;
            managedClub.DeadballTaker = tm.deadballtaker;
            managedClub.CornerTaker = tm.cornertaker;
            managedClub.Playmaker = tm.playmaker;
            managedClub.TargetMan = tm.targetman;
            // Captain, PenaltyTaker and the other set-piece fields are slot indexes into Lineup,
            // so their player IDs can only be resolved after the lineup copy above.
            managedClub.CaptainID = managedClub.Lineup[managedClub.Captain];
            managedClub.PenaltyTakerID = managedClub.Lineup[managedClub.PenaltyTaker];
            managedClub.DeadballTakerID = managedClub.Lineup[managedClub.DeadballTaker];
            managedClub.CornerTakerID = managedClub.Lineup[managedClub.CornerTaker];
            managedClub.PlaymakerID = managedClub.Lineup[managedClub.Playmaker];
            managedClub.TargetManID = managedClub.Lineup[managedClub.TargetMan];
            managedClub.StartWages = Club.GetWages(clubID);
            // The economy figures use the game's StartDate while the start balance uses
            // CurrentDate; the running Balance begins equal to StartBalance.
            managedClub.LeagueEconomy = new LeagueEconomy((short)clubID, Game.instance.StartDate);
            managedClub.TicketPrice = Economy.CalcClubTicketPrice(clubID, Game.instance.StartDate);
            managedClub.Attendance = Economy.CalcClubAttendance((short)clubID, Game.instance.StartDate);
            managedClub.TvMoney = Economy.CalcWeeklyTvMoney((short)clubID, Game.instance.StartDate);
            managedClub.StartBalance = Economy.CalcStartBalance((short)clubID, Game.instance.CurrentDate);
            managedClub.Balance = managedClub.StartBalance;
            Messages.Add(1, clubID, (int)managedClub.Balance);
        }
    }

    public static void NewSeason(ManagedClub managedClub)
    {
        NewSeason(managedClub, DateTime.MinValue);
    }

    /// <summary>
    /// A DateTime.MinValue date, which the one-argument overload passes, means the current date.
    /// Club IDs of 0 or less leave the instance unchanged.
    /// </summary>
    public static void NewSeason(ManagedClub managedclub, DateTime thedate)
    {
        if (thedate == DateTime.MinValue)
        {
            thedate = Game.instance.CurrentDate;
        }
        int clubid = managedclub.ClubID;
        bool mostrecentseason = false;

        if (clubid > 0)
        {
            int associd = Club.GetAssociationID(clubid);
            managedclub.LeagueEconomy = new LeagueEconomy((short)clubid, thedate);
            managedclub.TicketPrice = Economy.CalcClubTicketPrice(clubid, thedate);
            managedclub.Attendance = Economy.CalcClubAttendance((short)clubid, thedate);
            managedclub.TvMoney = Economy.CalcWeeklyTvMoney((short)clubid, thedate);
            // Last season's closing balance becomes this season's starting balance before any new
            // income is added.
            managedclub.StartBalance = managedclub.Balance;

            // The chairman injection is paid only when CurrentBalanceSheet was non-zero on entry.
            // The index is then reset to 0 and the list replaced by one fresh sheet, so earlier
            // sheets are dropped.
            if (managedclub.CurrentBalanceSheet == 0)
            {
                mostrecentseason = true;
            }
            managedclub.CurrentBalanceSheet = 0;
            managedclub.BalanceSheet = new List<BalanceSheet>();
            managedclub.BalanceSheet.Add(new BalanceSheet());
            managedclub.BalanceSheet[managedclub.CurrentBalanceSheet].SeasonTicketReceipts = Economy.CalcSeasonTicketSales((short)clubid, thedate);
            managedclub.Balance += managedclub.BalanceSheet[managedclub.CurrentBalanceSheet].SeasonTicketReceipts;
            if (mostrecentseason == false)
            {
                // A quarter of the calculated injection is recorded on the sheet and added to
                // Balance; for example, 400,000 becomes 100,000.
                managedclub.BalanceSheet[managedclub.CurrentBalanceSheet].CashInjection = Economy.CalcChairmanInjection((short)clubid, thedate) / 4;
                managedclub.Balance += managedclub.BalanceSheet[managedclub.CurrentBalanceSheet].CashInjection;
                Messages.Add(806, managedclub.BalanceSheet[managedclub.CurrentBalanceSheet].CashInjection, clubid);
            }
            Messages.Add(16, clubid, managedclub.BalanceSheet[managedclub.CurrentBalanceSheet].SeasonTicketReceipts);
            Messages.Add(2, Game.instance.CalculateBoardExpectations(thedate));

            // For each cup of the club's association that still lists the club in InCup, the
            // current round's fixtures are searched for the club on either side.
            if (Game.instance.g_association.ContainsKey(associd))
            {
                List<Cup> cups = Game.instance.g_season.Cups;
                for (int k = cups.Count, j = 0; j < k; ++j)
                {
                    Cup cup = cups[j];
                    if (cup == null)
                    {
                        continue;
                    }
                    if (cup.AssocID == associd && cup.InCup.IndexOf(clubid) != -1)
                    {
                        List<Fixture> Fixture = cup.Turn[cup.CurrentRound].Fixture;
                        bool found = false;
                        for (int m = Fixture.Count, n = 0; n < m; ++n)
                        {
                            int side = -1;
                            if (Fixture[n].clubid[0] == clubid)
                            {
                                side = 0;
                            }
                            else if (Fixture[n].clubid[1] == clubid)
                            {
                                side = 1;
                            }
                            if (side != -1)
                            {
                                found = true;
                                // Rounds are reported 1-based, so CurrentRound 0 is sent as round
                                // 1; the opponent is the fixture's other clubid.
                                Messages.Add(505, clubid, associd, cup.CompetitionID, cup.CurrentRound + 1,
                                    (side == 0) ? Fixture[n].clubid[1] : Fixture[n].clubid[0], cup.NumRounds);
                                RandomEvent.SendMediaQuestion(RandomEvent.QuestionType.Cup, Fixture[n], associd, cup.CurrentRound + 1, clubid,
                                    (side == 0) ? Fixture[n].clubid[1] : Fixture[n].clubid[0]);
                                break;
                            }
                        }
                        // If the club has no fixture in the current round, a message without an
                        // opponent is sent instead.
                        if (!found)
                        {
                            Messages.Add(500, clubid, associd, cup.CompetitionID, cup.CurrentRound + 1);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Zero when Init was given no club.
    /// </summary>
    public int ClubID;
    public int AssociationID;
    public double StartBalance;
    public double Balance;
    /// <summary>
    /// CurrentBalanceSheet indexes this list; NewSeason replaces it with a single sheet at index 0.
    /// </summary>
    public List<BalanceSheet> BalanceSheet = new List<BalanceSheet>();
    public int CurrentBalanceSheet;
    public int TicketPrice;
    public int TvMoney;
    public int Attendance;
    public int StartWages;
    public LeagueEconomy LeagueEconomy;
    public bool sacked;
    public bool ScoutKeepersWarned;
    public bool ScoutDefendersWarned;
    public bool ScoutMidfieldersWarned;
    public bool ScoutForwardsWarned;
    /// <summary>
    /// Player IDs for the 18 lineup slots copied from the picked Team; Captain, PenaltyTaker,
    /// DeadballTaker, CornerTaker, Playmaker and TargetMan hold indexes into this array.
    /// </summary>
    public int[] Lineup = new int[18];
    public int[] outfieldPlayers = new int[11];
    public int[] LineupStore = new int[18];
    /// <summary>
    /// Has 18 slots, though Init clears only the first 11.
    /// </summary>
    public int[] PlyrInst = new int[18];
    public int[] PlyrInstStore = new int[18];
    /// <summary>
    /// Init replaces these tactic defaults with the Team's picks when given a non-zero club.
    /// </summary>
    public int TacklingStyle = 3;
    public int Mentality = 3;
    public int PassingStyleID = 2;
    public int AttackingStyle = 1;
    public int TempoID = 2;
    public int PressingID = 2;
    public int LatestCupRoundDrawn = 0;
    public DateTime LatestFirstFixtureDate;
    public DateTime LatestSeasonStartDate;
    public DateTime LatestFixturePlayedDate;
    public bool CounterAttack;
    public bool MenBehindBall;
    public bool TightMarking;
    public bool PlayOffside;
    public bool UsePlaymaker;
    public bool UseTargetMan;
    /// <summary>
    /// Player IDs resolved from the matching index fields during Init.
    /// </summary>
    public int CaptainID;
    public int PenaltyTakerID;
    public int DeadballTakerID;
    public int CornerTakerID;
    public int PlaymakerID;
    public int TargetManID;
    public int FormationID;
    public int[] FormationIDStore;
    public int[] TacklingStyleStore;
    public int[] MentalityStore;
    public int[] PassingStyleIDStore;
    public int[] AttackingStyleStore;
    public int[] TempoIDStore;
    public int[] PressingIDStore;
    public bool[] CounterAttackStore;
    public bool[] MenBehindBallStore;
    public bool[] TightMarkingStore;
    public bool[] PlayOffsideStore;
    public bool[] UsePlaymakerStore;
    public bool[] UseTargetManStore;
    public int Captain;
    public int[] CaptainStore;
    public int PenaltyTaker;
    public int[] PenaltyTakerStore;
    public int DeadballTaker;
    public int DeadballTakerStore;
    public int CornerTaker;
    public int CornerTakerStore;
    public int Playmaker;
    public int PlaymakerStore;
    public int TargetMan;
    public int TargetManStore;
    public Dictionary<int, int> TrainingSession = new Dictionary<int, int>();
    public Dictionary<int, PlayerShortlist> PlayerShortlist = new Dictionary<int, PlayerShortlist>();
    /// <summary>
    /// Null until Init creates it; keyed by player ID.
    /// </summary>
    public Dictionary<int, PlayerStatusInfo> PlayerStatus;
    public int MatchdayType = 1;
    public List<Message> messages = new List<Message>();
    public int TacticsSquadView;
    public bool AssociationUpToDate;
    public int FacilityScore;
}
