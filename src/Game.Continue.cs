/*
 * Runs the game clock forward hour by hour and applies each hour's scheduled work to the managed
 * club and the wider world, along with the queries and message scheduling that work uses. Continue
 * is a coroutine that moves between Unity's main thread and a background thread through
 * Ninja.JumpToUnity and JumpBack. It advances CurrentDate and a local hour counter until a step
 * asks to stop and names a screen in nextScreen, plus cup or competition for draws. Daily jobs sit
 * in fixed hours of a switch, so their order within a day follows the hour values. Scheduled
 * messages live in g_scheduledMessages, which ScheduleMessage keeps sorted and
 * sendScheduledMessages drains from the front each hour, while BringSeasonsUpToDate on the first
 * of a month starts new seasons and triggers retirements, respawns and continental resets.
 */
using CielaSpike;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class Game : MonoBehaviour
{
    /// <summary>
    /// Advances time one hour per pass until a step sets stopLooping, time is locked or the pass
    /// cap is hit. It then updates the top bar, saves if requested, changes screen and shows at
    /// most one pending modal. nextScreen, cup and competition are cleared first so values from an
    /// earlier call are not reused.
    /// </summary>
    public IEnumerator Continue()
    {
        yield return Ninja.JumpToUnity;
        LogConsole("Game::Continue() - Current hour: " + this.CurrentDate.Hour);
        // stopLooping is the only exit flag of the do-while; stopLooping2 keeps the staff-transfer
        // result from the hour-9 case into later passes.
        bool stopLooping = false;
        bool stopLooping2 = false;
        int counter = 0;
        // hourOfDay is tracked apart from CurrentDate.Hour and drives the switch; it starts equal
        // to the clock but can run ahead after the matchday skip below.
        int hourOfDay = this.CurrentDate.Hour;
        // -1 means no screen has been chosen yet in this call.
        this.nextScreen = -1;
        this.cup = null;
        this.competition = null;
        int assocId = this.ManagedClub[0].AssociationID;
        DateTime seasonStartDate = Association.GetSeasonStartDate(assocId, Association.GetCurrentSeasonID(assocId));
        do
        {
            // The counter is checked before any work, so on the 72nd pass the loop ends without
            // processing that hour; at most 71 hours are simulated per call, and this break skips
            // the rest of the pass.
            if (++counter == 72)//its a while loop that could be forever so bug will break it after 3 days
            {
                stopLooping = true;
                break;
            }
            // While time is locked the clock and hourOfDay stay put, the matchday step is forced
            // to run, and the loop exits after this single pass.
            if (!this.timeLocked)
            {
                LogConsole("Game::continue() - adding an hour to current time - was: " + this.CurrentDate);
                this.CurrentDate = this.CurrentDate.AddHours(1.0);
                AppInterface.UpdateSpinnerDate(this.CurrentDate);
                LogConsole("Added hour to date, now: " + this.CurrentDate);
                // Keeps hourOfDay in 0 to 23 alongside the hour just added, so 23 becomes 0 as the
                // date rolls into the next day.
                if (hourOfDay == 23)//if 11pm make it midnight
                {
                    hourOfDay = 0; //then start everything again
                }
                else
                {
                    hourOfDay++;
                }
            }
            LogConsole("Game::continue() - current matchday flowpos is : " + Helpers.MATCHDAY_debug_getFlowPosName(this.g_matchday_flowpos));
            bool processMatchDay = false;
            // Matchday processing runs only at hours listed in CONST_FIXTURE_HOURS, or on every
            // locked pass.
            if (Array.IndexOf(Constants.CONST_FIXTURE_HOURS, hourOfDay) != -1 || timeLocked)
            {
                processMatchDay = true;
            }
            yield return Ninja.JumpToUnity;
            // The && short-circuits, so Matchday.Process is not called outside those hours and
            // stopLooping starts each such pass as false.
            stopLooping = (processMatchDay && Matchday.Process());
            if (stopLooping)
            {
                // A stop at flow position 0 shows the overview and moves the flow to 1, so the
                // next Continue resumes one step on; after this change the 13 and 12 checks below
                // cannot match in the same pass.
                if (this.g_matchday_flowpos == 0)
                {
                    this.nextScreen = (int)UI.Screens.OVERVIEWSCREEN;
                    this.g_matchday_flowpos++;
                }
                // Position 13 closes the matchday cycle: the overview is shown and the flow resets
                // to 0 for the next fixture.
                if (this.g_matchday_flowpos == 13)
                {
                    this.nextScreen = (int)UI.Screens.OVERVIEWSCREEN;
                    this.g_matchday_flowpos = 0;
                }
                //skip all the in-match stuff and go straight to the postmatch 2 hours later
                if (this.g_matchday_flowpos == 12)
                {
                    // hourOfDay moves two hours ahead of the clock, so the switch below already
                    // runs the later hour's case; at hour 10 this pass would run case 12, the
                    // cup-draw hour, while CurrentDate.Hour still reads 10.
                    hourOfDay += 2;
                }
            }
            LogConsole("Game::continue() - current date: " + this.CurrentDate + " hour of day: " + hourOfDay);
            //---- NORMAL DAILY PROCESSES ----//
            this.sendScheduledMessages();
            //new season has started
            if (this.CurrentDate.Day == 1 && hourOfDay == 0)
            {
                LogConsole("DEBUG: Current date is: " + this.CurrentDate);
            }
            // On the 1st and 15th at hour 0, the limited-time offer modal appears when
            // CanHaveSpecialOffer allows it.
            if (CurrentDate.Day == 1 || CurrentDate.Day == 15)
            {
                if (hourOfDay == 0 && CanHaveSpecialOffer())
                {
                    ModalController.Instance().showLimitedTimeOffer(GetSpecialOfferDate());
                }
            }
            yield return Ninja.JumpToUnity;
            //
            // dont clear this out until we have correctly processed the day otherwise we wont know we are waiting for it
            //
            if (UI.GetInstance().g_currentscreen == (int)UI.Screens.CUPDRAWSCREEN)
            {
                // While the cup-draw screen is current it is created if missing before its compid
                // is read; a compid other than -1 marks a continental draw that this pass
                // completes.
                UI.GetInstance().CheckForAndCreateScreenIfNeeded((int)UI.Screens.CUPDRAWSCREEN);
                if (UI.GetInstance().cupDrawScreen.compid != -1)
                {
                    UI.GetInstance().cupDrawScreen.finishContinentalDraw();
                }
            }
            // Each case runs once per simulated day at its hour; hours with no case do only the
            // per-hour work around the switch.
            switch (hourOfDay)
            {

                case 0://-- DAILY STUFF
                    // The spinner text is UI work, so it runs on the main thread before control
                    // jumps back.
                    yield return Ninja.JumpToUnity;
                    UI.GetInstance().UpdateLoadingSpinnerText();
                    yield return Ninja.JumpBack;
                    //activities that are done every day...

                    //flush the top 15 cache
                    Helpers.ClearPlayerRatingCache();//

                    //
                    // PROCESS PENDING RATINGS CHANGE
                    //
                    Player.ProcessRatingChanges();

                    int ownClubID = this.ManagedClub[(int)this.g_currUser].ClubID;
                    int division = Club.GetDivision((short)ownClubID);
                    DateTime endDate = instance.g_season.Schedule.GetLastMatchDateForCountry(Club.GetAssociationID(ownClubID));
                    // Awards start four weeks after StartDate: with StartDate on 1 August the
                    // threshold is 29 August, so the first run is on 1 September.
                    DateTime startDateForAwards = StartDate.AddDays(28);
                    DateTime startDateForEndOfSeasonAwards = endDate;//since the endate has already been caclcualted so whats the point of a second condition
                    if (CurrentDate.Day == 1 && CurrentDate > startDateForAwards)
                    {
                        yield return Ninja.JumpToUnity;
                        TeamOfTheMonth(false);
                        TeamOfTheSeason(true);
                        yield return Ninja.JumpBack;
                    }

                    break;
                case 1:
                    // Season roll-over and inbox cleanup run at 01:00 on the 1st, each on the main
                    // thread; BringSeasonsUpToDate steps back two hours from this time into the
                    // previous month.
                    if (this.CurrentDate.Day == 1)//on the first of the month do this
                    {
                        yield return Ninja.JumpToUnity;
                        BringSeasonsUpToDate();//bring new seasons into the world
                        yield return Ninja.JumpBack;
                        yield return Ninja.JumpToUnity;
                        Messages.CleanupInbox();
                        yield return Ninja.JumpBack;
                    }
                    // Weekly finances run on Saturdays at 01:00; a new balance sheet is appended
                    // and made current, so each week's figures land on their own sheet.
                    if(CurrentDate.DayOfWeek == DayOfWeek.Saturday)
                    {
                        //
                        // run the weekly finances for the club...
                        ManagedClub[g_currUser].BalanceSheet.Add(new BalanceSheet());
                        ManagedClub[g_currUser].CurrentBalanceSheet = ManagedClub[g_currUser].BalanceSheet.Count - 1;
                        int wages = Club.GetWages(ManagedClub[g_currUser].ClubID);
                        ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].PlayerWages += wages;
                        double randomWage = 0;
                        // GetRand() % 3 gives 0, 1 or 2 for a non-negative draw, adding 0 to 2
                        // percentage points to every weekly cost rate from the same draw.
                        randomWage = instance.Random.GetRand() % 3 * .01;
                        float staffwagemodifier = Facilities.GetFacilityBoost(62);
                        float youthacademywagemodifier = Facilities.GetFacilityBoost(64);
					// Cost lines are fractions of player wages, with staff wages, administration
					// and overheads also scaled by facility boosts 62 and 64. With wages 100000, a
					// draw of 0.01 and both boosts 1: staff 3000, training ground 2000, youth
					// academy 3000, administration 1500, overheads 1300.
					ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].StaffWages += wages * (0.02 + randomWage) * staffwagemodifier * youthacademywagemodifier;
					ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].TrainingGround += wages * (0.01 + randomWage);
                        ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].YouthAcademy += wages * (0.02 + randomWage);
                        ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].Administration += wages * (0.005 + randomWage) * staffwagemodifier * youthacademywagemodifier;
                        ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].Overheads += wages * (0.003 + randomWage) * staffwagemodifier * youthacademywagemodifier;

                        // The balance drops by the wages plus the five cost fields read back from
                        // the current sheet; with the figures above that is 100000 + 10800 =
                        // 110800.
                        ManagedClub[g_currUser].Balance -= wages + ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].StaffWages
                                                           + ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].TrainingGround
                                                           + ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].YouthAcademy
                                                           + ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].Administration
                                                           + ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].Overheads;

                        //
                        // run the income for the club (where theres no home game...
                        //
                        if (this.GetNextFixture(ManagedClub[g_currUser].ClubID) == null)
                        {
                            // This branch runs only when GetNextFixture returns null, i.e. the
                            // club has no upcoming fixture; the day's attendance is the base for
                            // all income.
                            int attendance = Club.GetAttendance(ManagedClub[g_currUser].ClubID, CurrentDate);
                            // The income offset is -0.02 plus 0 to 4 hundredths, so it ranges from
                            // -0.02 to +0.02 for a non-negative draw.
                            randomWage = -0.02;
                            randomWage += instance.Random.GetRand() % 5 * .01;                           
                            // Season tickets, sponsorship and merchandise are shares of attendance
                            // times ticket price, plus the fixed TvMoney. With attendance 20000,
                            // price 30 and offset 0, the base is 600000: season tickets 30000,
                            // sponsor 180000, merchandise 90000.
                            double seasonTicket = attendance * ManagedClub[g_currUser].TicketPrice * (0.05 + randomWage);
                            double tv = ManagedClub[g_currUser].TvMoney;
                            double sponsor = attendance * ManagedClub[g_currUser].TicketPrice * (0.3 + randomWage);
                            double merch = attendance * ManagedClub[g_currUser].TicketPrice * (0.15 + randomWage);

                            ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].SeasonTicketReceipts += seasonTicket;
                            ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].TVRevenue += tv;
                            ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].Sponsor += sponsor;
                            ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].Merchandise += merch;
                            double total = seasonTicket + tv + sponsor + merch;

                            ManagedClub[g_currUser].Balance += total;
                        }
                        else
                        {
                            // With an upcoming fixture no TV or season-ticket money is booked;
                            // merchandise and sponsorship are halved and stadium tours are added.
                            int attendance = Club.GetAttendance(ManagedClub[g_currUser].ClubID, CurrentDate);
                            randomWage = -0.02;
                            randomWage += instance.Random.GetRand() % 5 * .01;
                            float catering = Facilities.GetFacilityBoost(55);
                            float stadiumtours = Facilities.GetFacilityBoost(57);
                            // A tours boost of exactly 1 is treated as the facility being absent
                            // and earns nothing; any other value multiplies the tours share.
                            if (stadiumtours == 1)
                            {
                                stadiumtours = 0;//since stadium tours are off we only want catering and this is set to 1 by default
                            }
                            // With the same 600000 base, offset 0 and catering boost 1:
                            // merchandise 45000, sponsor 90000, and tours 0 when the tours boost
                            // is 1.
                            double merch = attendance * ManagedClub[g_currUser].TicketPrice * (0.15 + randomWage) * 0.5 * catering;
                            double tours = attendance * ManagedClub[g_currUser].TicketPrice * (0.06 + randomWage) * stadiumtours;
                            double sponsor = attendance * ManagedClub[g_currUser].TicketPrice * (0.30 + randomWage) * 0.5;
                            ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].Merchandise += merch;
                            ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].Sponsor += sponsor;
                            ManagedClub[g_currUser].BalanceSheet[ManagedClub[g_currUser].CurrentBalanceSheet].OtherIncome += tours;
                            double total = sponsor + tours + merch;

                            ManagedClub[g_currUser].Balance += total;
                        }                        
                    }
                    break;
                case 2:
                    this.SeasonLogHealthCheck();//ERROR HANDLING/CLEANUP
                    break;
                case 6:
                    // Confidence is recalculated on the 14th, or any day it has fallen to zero or
                    // below, but only once the current club has played more than 8 games this
                    // season.
                    if (CurrentDate.Day == 14 || instance.ManagedProfile.resultsConfidence <= 0)
                    {
                        // Reads career history by the managed club's ID and its season history by
                        // the current season ID; BringSeasonsUpToDate adds the season entry when a
                        // new season starts.
                        if (ManagedProfile.CareerHistory[ManagedClub[g_currUser].ClubID].seasonHistory[instance.g_season.SeasonID].gamesPlayed > 8)
                        {
                            ManagedProfile.UpdateAllConfidence();
                        }
                    }

                    // A sacking ends the loop on the overview; this assignment replaces any true
                    // left by the matchday step earlier in the same pass.
                    stopLooping = this.checkedManagerSackng();
                    if (stopLooping)
                    {
                        this.nextScreen = (int)UI.Screens.OVERVIEWSCREEN;
                    }
                    break;
                case 7:
                    // Monthly morale runs on the 1st, before the daily player processing.
                    if(CurrentDate.Day == 1)
                    {
                        Player.ProcessMorale();
                    }
                    stopLooping = Player.Process();
                    if (stopLooping)
                    {
                        this.nextScreen = (int)UI.Screens.OVERVIEWSCREEN;
                    }
                    break;
                case 8:
                    //this is the time of day when all the player process things are run...
                    stopLooping = Scouting.Process();
                    // Physio.Process sits left of the ||, so it runs even when scouting already
                    // asked to stop; either one stopping ends the loop.
                    stopLooping = (Physio.Process() || stopLooping);
                    if (stopLooping)
                    {
                        this.nextScreen = (int)UI.Screens.OVERVIEWSCREEN;
                    }
                    break;
                case 9:
                    // Player transfers, the squad check and staff transfers all run at 09:00;
                    // keeping two flags means neither transfer call is skipped.
                    stopLooping = Transfers.Process();
                    SquadHealthCheck();
                    stopLooping2 = Staff.ProcessTransfers();
                    if (stopLooping || stopLooping2)
                    {
                        this.nextScreen = (int)UI.Screens.OVERVIEWSCREEN;
                    }
                    break;
                case 10:
                    YouthAcademy.Process();
                    Training.Process();
                    // Daily morale runs only on days 1 to 28 and up to the last league match date
                    // of ManagedClub[0]'s association.
                    if(CurrentDate.Day <= 28 && CurrentDate <= g_season.Schedule.GetLastMatchDateForCountry(ManagedClub[0].AssociationID))
                    {
                        // Without braces this if governs only CalculateExpectedNumGames, which
                        // runs when no expectations exist yet or on the 20th; the lines after it
                        // run on every qualifying day.
                        if ((instance.g_playersExpectedGames == null || instance.CurrentDate.Day == 20) )//do it every month but with some leading room for fringe players
                        Club.CalculateExpectedNumGames(ManagedClub[0].ClubID);
                        //assign daily morale changes based on expected number of games.
                        // 1/28 players should be processed each day, this is approx number of games per day.  
                        List<int> ids = Club.GetPlayers(ManagedClub[0].ClubID).Where(i => i % 28 == CurrentDate.Day % 28).ToList();
                        // Each day handles players whose ID shares the day's remainder mod 28: on
                        // day 5 IDs 5, 33, 61 and so on, on day 28 IDs divisible by 28. Days 29 to
                        // 31 are excluded above, so over days 1 to 28 each remainder comes up
                        // once.
                        Club.ProcessClubMorale((short)ManagedClub[0].ClubID, ids);
                    }
                        break;
                case 11:
                    // Training injuries are rolled only on days without a match: no next fixture,
                    // or a next fixture on another day of the year.
                    if (GetNextFixture(ManagedClub[g_currUser].ClubID) == null)
                    {
                        Training.randomlyInjuryPlayerTraining();
                    }
                    else
                    {
                        if (GetNextFixture(ManagedClub[g_currUser].ClubID).date.DayOfYear != CurrentDate.DayOfYear)
                            Training.randomlyInjuryPlayerTraining();
                    }
                    RandomEvent.SendMediaQuestion(RandomEvent.QuestionType.LowBalance, null, -1, -1, -1, -1);
                    RandomEvent.SendMediaQuestion(RandomEvent.QuestionType.Discipline, null, -1, -1, -1, -1);

                    DateTime midSeasonTransferDate = Transfers.GetMidSeasonTransferWindowDate(CurrentDate, (short)ManagedClub[g_currUser].AssociationID);
                    // A MinValue window date is skipped; otherwise the progress report is sent
                    // when day and month match.
                    if (midSeasonTransferDate != DateTime.MinValue && CurrentDate.Day == midSeasonTransferDate.Day && CurrentDate.Month == midSeasonTransferDate.Month)
                    {
                        sendUserProgressMessage();
                    }

                    // Reads stopLooping from earlier in this pass and stopLooping2 from the last
                    // hour-9 pass, so the overview request is set before the build-up result is
                    // added.
                    if (stopLooping || stopLooping2)
                    {
                        this.nextScreen = (int)UI.Screens.OVERVIEWSCREEN;
                    }
                    // The build-up result is OR-ed in, so a stop requested earlier in this pass
                    // stays in force.
                    stopLooping = (Matchday.BuildUpProcess() || stopLooping);
                    break;
                case 12:
                    LogConsole("Game::Continue()  -  checking if cup should be drawn");
                    // Domestic cup draws happen at 12:00: competition 0 on Sundays, competition 1
                    // on Thursdays.
                    if (CurrentDate.DayOfWeek == DayOfWeek.Sunday || CurrentDate.DayOfWeek == DayOfWeek.Thursday)
                    {
                        // Skipped when the managed ClubID is 0, the same value
                        // GetCurrentUserClubID returns when no club is found.
                        if (ManagedClub[g_currUser].ClubID != 0)
                        {
                            int clubid = ManagedClub[g_currUser].ClubID;
                            int associd = ManagedClub[g_currUser].AssociationID;
                            Association association = this.g_association[associd];
                            Season currentSeason = instance.g_season;
                            int cupslength = currentSeason.Cups.Count;
                            // Every cup in the season is checked, whatever its association.
                            for (int cupIndex = 0; cupIndex < cupslength; cupIndex++)
                            {
                                if ((currentSeason.Cups[cupIndex].CompetitionID == 0 && CurrentDate.DayOfWeek == DayOfWeek.Sunday) ||
                                    (currentSeason.Cups[cupIndex].CompetitionID == 1 && CurrentDate.DayOfWeek == DayOfWeek.Thursday))
                                {
                                    if (currentSeason.Cups[cupIndex].DrawIsDue)
                                    {
                                        Cup.DrawNextRound(currentSeason.Cups[cupIndex].AssocID, currentSeason, currentSeason.Cups[cupIndex]);
                                        // The loop stops only for a draw in the managed club's
                                        // association with more than two clubs left; if several
                                        // qualify, cup keeps the last one and the remaining cups
                                        // are still drawn.
                                        if (currentSeason.Cups[cupIndex].AssocID == ManagedClub[instance.g_currUser].AssociationID && currentSeason.Cups[cupIndex].InCup.Count > 2)
                                        {
                                            stopLooping = true;
                                            this.nextScreen = (int)UI.Screens.CUPDRAWSCREEN;
                                            this.cup = currentSeason.Cups[cupIndex];
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                case 20:
                    // At 20:00 every continental competition moves one step by its status, so
                    // initialisation, the group-to-knockout draw and later rounds happen on
                    // separate days.
                    foreach (ContinentalComp comp in g_continentalCompetitions.Values)
                    {
                        switch (comp.Status)
                        {
                            case ContinentalCompStatus.NotInitialised:
                                LogConsole("Game::Continue() - continental comp [" + comp.competitionid + "] needs initialising...");
                                ContinentalComp.InitCompetition(comp, g_season.SeasonID);
                                // The draw screen is shown only when the managed club is entered
                                // and the competition includes continent 1.
                                if (comp.clubs.Contains(ManagedClub[g_currUser].ClubID) && comp.continents.Contains(1))
                                {
                                    this.nextScreen = (int)UI.Screens.CUPDRAWSCREEN;
                                    this.competition = comp;
                                    stopLooping = true;
                                }
                                break;
                            case ContinentalCompStatus.GroupStageComplete:
                                LogConsole("Game::Continue() - the group stage of continental comp [" + comp.competitionid + "] is complete, creating the knockout stage...");
                                ContinentalComp.DrawCupFromGroups(comp.competitionid);
                                break;
                            case ContinentalCompStatus.AwaitingCupDraw:
                                LogConsole("Game::Continue() - next round of the knockout cup draw is due for continental comp id [" + comp.competitionid + "]");
                                ContinentalComp.DrawNextRound(comp.competitionid, g_season.SeasonID, comp.CurrentCupTurnID);
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case 23:
                    // At 23:00 an extra transfer pass runs if the managed association's window
                    // closes today; its stop result is ignored.
                    if (Transfers.TransferWindowClosesToday(ManagedClub[g_currUser].AssociationID))
                    {
                        LogConsole("Game::continue() - managed country transfer window closes within 24 hrs - running transfers");
                        Transfers.Process();
                    }
                    break;
            }
            // Uses CurrentDate.Hour, not hourOfDay, so the two can differ after a matchday skip;
            // with ClubID 0 the simulation halts every Saturday at noon on the overview.
            if (this.ManagedClub[this.g_currUser].ClubID == 0 && this.CurrentDate.DayOfWeek == DayOfWeek.Saturday && this.CurrentDate.Hour == 12)
            {
                stopLooping = true;
                this.nextScreen = (int)UI.Screens.OVERVIEWSCREEN;
            }
            // A locked clock runs one pass only and exits before the stadium check below.
            if (this.timeLocked)
            {
                LogConsole("Game::continue() - time is currently locked - date is: " + this.CurrentDate + " - breaking out");
                break;
            }

            //Stadium upgrade check - need to check every hour and not just once per day.            
            if (this.g_StadiumUpgradeInProgress && DateTime.Compare(g_StadiumPieceConstructionFinish, CurrentDate) <= 0)
            {
                // The upgrade completes on the first hourly pass at or after
                // g_StadiumPieceConstructionFinish: every stadium piece leaves construction and
                // the seats being built join g_AddedStadiumSeats before attendance is
                // recalculated.
                for (int i = 0; i < Stadium.yourStadium.Length; i++)
                {
                    Stadium.yourStadium[i].underConstruction = false;
                }

                g_AddedStadiumSeats += g_BuildingSeats;

                g_StadiumUpgradeInProgress = false;
                g_BuildingSeats = 0;
                
                var clubid = instance.ManagedClub[instance.g_currUser].ClubID;

                ManagedClub ownClub = instance.ManagedClub[instance.g_currUser];

                ownClub.Attendance = Economy.CalcClubAttendance((short)clubid, instance.CurrentDate);

                // Completion message 707 is only queued when ShowOffineText is false.
                if (!ShowOffineText)
                {
                    Messages.Add(707, new object[]{});
                }

                Achievements.SetUpradeStadium();
            }
        } while (!stopLooping);

        LogConsole("Game::continue() stopped looping - current date is: " + this.CurrentDate + " " + this.CurrentDate + " - we want to draw the screen with ID: " + this.nextScreen);
        yield return Ninja.JumpToUnity;
        ui.UpdateTopBar();
        // A requested save happens once, after simulation and before the screen change, then the
        // flag clears.
        if (SaveNextContinue)
        {
            Save.SaveData(Save.currentSlot, false);
            SaveNextContinue = false;
        }
        UI.GetInstance().ChangeScreen();

        if (tutorial.getEnableTutorial())
        {
            // The pre-match tutorial stage is drawn only when the tutorial waits for a match and
            // the flow is at 1, the value set when a matchday first stops at position 0.
            if (tutorial.getWaitForMatch() && g_matchday_flowpos == 1 && tutorial.showPreMatchTutorial())
            {
                tutorial.DrawCurrentStage();
                tutorial.showTutorialOnNextContinue = false;
            }
            else if(tutorial.shouldHideHighlights())
            {
                tutorial.DisableActiveHighlightImages();
            }
        }

        // The level-up modal takes priority, then the error report, so the others wait for a later Continue.
        if (showLevelUpModalOnContinue)
        {
            showLevelUpModalOnContinue = false;
            ModalController.Instance().ShowLevelUpModal(ManagerLevel);
            UI.GetInstance().UpdateTopBar();
            UI.GetInstance().UpdateClubPointsBlobs();//with each club level up we can travel to more countries
        }
        else if (showErrorReportBugModal && !hasShownErrorReportBugModal)
        {
            // The error report modal appears at most once, guarded by hasShownErrorReportBugModal;
            // its request flag stays set.
            hasShownErrorReportBugModal = true;
            ModalController.Instance().showSendErrorReportModal();
        }
        else if (showRateAppModalOnContinue && !isDesktop)
        {
            // The rate-app modal is skipped on desktop, and its flag clears only when shown.
            showRateAppModalOnContinue = false;
            ModalController.Instance().ShowRateAppModal(false);
        }
    }

    /// <summary>
    /// Ranks the managed club within its league by top-fifteen rating and maps that rank, the
    /// division and one random draw to a code from 1 to 5.
    /// </summary>
    public int CalculateBoardExpectations(DateTime thedate)
    {
        if (thedate == DateTime.MinValue)
        {
            thedate = StartDate;
        }

        //calculate in terms on squad quality and run length of the season appropriate position to target
        //I.E. who are you going to be competing with..."
       
        //league for the next division
        int clubid = ManagedClub[g_currUser].ClubID;
        int leagueid = Club.GetLeagueDataId((short)clubid);
        // teamposition starts at 1 and rises by one for each other club with a strictly higher
        // rating, so tied clubs share a position. For 22 teams: position 1 is tier 1, 2 to 5 tier
        // 2 (floor of 5.5), 6 to 15 tier 3 (ceiling 6; integer 22/4 = 5, times 3 = 15), 16 to 22
        // return 4.
        int teamposition = 1;
        int totalteams = g_LeagueData[leagueid].ClubIDs.Count;
        int teamrating = Club.GetTopFifteenTeamRating(clubid);

        List<short> clubs = new List<short>();
        clubs = instance.g_LeagueData[leagueid].ClubIDs;

        //count number of teams avergae higher than the club...
        for (int i = 0; i < clubs.Count; i++)
        {
            if (clubs[i] == clubid)//got the club so skip it
            {
                continue;
            }

            int rating = Club.GetTopFifteenTeamRating(clubs[i]);
            if (rating > teamrating)
            {
                teamposition++;
            }
            
        }

        //now we have the teamposition which is 1 to x so we can caclulate where it sits in a league of x teams.
        
        //TIER 1: this is possible each game...
        if (teamposition == 1)
        {
            //if the team is the best team in the siviosn then expect to win the league 
            if (g_LeagueData[leagueid].Division == 1)
            {
                return 1;
            }
            //THEY are the best team in the league
            //BUT they are not in the top league
            //try winning the league or fdo ok in top league
            else
            {

                // Outside division 1 the strongest club gets 1 when Random.GetRand(1) returns 0,
                // otherwise 5.
                if (Random.GetRand(1) == 0)
                {
                    return 1;
                }

                return 5;
            }
        }

        //TIER 2: tough but possible
        if (teamposition <= Math.Floor(totalteams / 4.0))
        {
            //if they are in the top 4 of a division aiming for top 4
            if (g_LeagueData[leagueid].Division > 1)
            {
                // In the top quarter, clubs below division 1 get 5 and division-1 clubs get 2.
                return 5;//do well enough to win promotion
            }
            return 2;//or try for second place
        }

        //TIER 3: Probably can manage but tough
        if (teamposition >= Math.Ceiling(totalteams / 4.0) && teamposition <= Math.Floor((totalteams / 4) * 3.0))
        {
            //they are in the middle 50%... stay in the division and try to make it to top 4...
            return 3;
        }

        //TIER 4: not going to do TERIBLE
        //if none of the others must be at bottom of the league
        return 4;
        
    }

    //-------------
    //
    // Shortcut functions
    //
    //-------------

    //we run lots of statcis on Game class all over the place...
    public static ManagedClub GetCurrentUserClub(int currUser)
    {
        // Passing 0 means the current user: instance.g_currUser is substituted whenever an
        // instance exists.
        if (currUser == 0 && instance != null)
        {
            currUser = instance.g_currUser;
        }

        // Returns null when there is no instance, no club array, an empty one, or an empty slot
        // for that user.
        if(instance == null || instance.ManagedClub == null || instance.ManagedClub.Length == 0 || instance.ManagedClub[currUser] == null)
        {
            return null;
        }

        return instance.ManagedClub[currUser];
    }

    //we run lots of statcis on Game class all over the place...
    public static int GetCurrentUserClubID()
    {
        ManagedClub user = GetCurrentUserClub(instance.g_currUser);
        if (user != null)
        {
            return user.ClubID;
        }
        return 0;
    }

    //next function would only be used for custom countries/clubs as all normal countries are currently continent 1 -Europe
    public List<int> GetAllContinents()
    {
        List<int> returnList = new List<int>();
        for (int i = 1; i <= 6; i++)
        {
            returnList.Add(i);
        }
        return returnList;
    }

    /// <summary>
    /// Returns IDs of countries on the continent that have a division-1 league, sorted by country
    /// name.
    /// </summary>
    public List<int> GetCountriesFromContinent(int continentid)
    {
        List<int> countryids = new List<int>();
        Dictionary<int, string> competitionids = new Dictionary<int, string>();
        List<int> returnList = new List<int>();

        foreach (KeyValuePair<int, CountryData> country in g_CountryData)
        {
            if (country.Value.Continent == continentid)
            {
                countryids.Add(country.Key);
            }
        }

        // Keyed by country ID, so a country with several division-1 leagues appears once; the
        // inner break stops after the league's matching country.
        foreach (KeyValuePair<int, LeagueData> comp in g_LeagueData)
        {
            for (int i = 0; i < countryids.Count; i++)
            {
                if (comp.Value.AssociationID == countryids[i] && comp.Value.Division == 1)
                {
                    competitionids[countryids[i]] = g_CountryData[countryids[i]].Name;
                    break;
                }
            }
        }

        // Sorting uses the country name held as the value, not the ID.
        foreach (KeyValuePair<int, string> o in competitionids.OrderBy(key => key.Value))
        {
            returnList.Add(o.Key);
        }

        return returnList;
    }

    /// <summary>
    /// Keeps g_scheduledMessages in ascending date order with g_nextScheduledMessageDate equal to
    /// the earliest; sendScheduledMessages depends on that order.
    /// </summary>
    public void ScheduleMessage(object[] msgTypeAndParams, DateTime date)
    {
        ScheduledMessage message = new ScheduledMessage(msgTypeAndParams, date);

        // MinValue marks an empty queue, so the first message, or one earlier than all queued,
        // goes to the front and becomes the next due date.
        if (instance.g_nextScheduledMessageDate == DateTime.MinValue || instance.g_nextScheduledMessageDate > date)
        {
            g_nextScheduledMessageDate = date;
            LogConsole("Game::scheduleMessage() - scheduling message at position 0 for date: " + date);
            g_scheduledMessages.Insert(0, message);
        }
        else
        {
            int length = g_scheduledMessages.Count;
            for (int i = 0; i < length; ++i)
            {
                // The new message goes before the first with an equal or later date, ahead of
                // existing messages for the same date.
                if (g_scheduledMessages[i].date >= date)
                {
                    LogConsole("Game::scheduleMessage() - scheduling message at position " + i + " for date: " + date);
                    g_scheduledMessages.Insert(i, message);
                    break;
                }
            }
            // An unchanged count means no queued date was equal or later, so the message is
            // appended.
            if (g_scheduledMessages.Count == length)
            {
                g_scheduledMessages.Add(message);
            }
        }
    }

    /// <summary>
    /// For each set list from index 5 onwards, takes the first competition-type-2 fixture between
    /// the club and a rival and records date, opponent and home or away.
    /// </summary>
    public List<FirstFixtureDetails> GetImportantFixtures(int clubid)
    {
        List<FirstFixtureDetails> fixturedetails = new List<FirstFixtureDetails>();
        Schedule season_schedule = g_season.Schedule;
        int length = season_schedule.schedule.Count();
        for (int i = 5; i < length; ++i)
        {
            for (int j = 0; j < season_schedule.schedule[i].Fixtures.Count; ++j)
            {
                Fixture fixture = season_schedule.schedule[i].Fixtures[j];
                if (fixture.competitiontype != 2 || (fixture.clubid[0] != clubid && fixture.clubid[1] != clubid) || !Club.AreRivals((short)fixture.clubid[0], (short)fixture.clubid[1]))
                {
                    continue;
                }

                if (fixture.clubid[0] == clubid)
                {
                    FirstFixtureDetails firstFixture = new FirstFixtureDetails();
                    firstFixture.Date = season_schedule.schedule[i].Date;
                    firstFixture.Opponent = fixture.clubid[1];
                    firstFixture.Venue = "home";
                    fixturedetails.Add(firstFixture);
                }
                else
                {
                    FirstFixtureDetails firstFixture = new FirstFixtureDetails();
                    firstFixture.Date = season_schedule.schedule[i].Date;
                    firstFixture.Opponent = fixture.clubid[0];
                    firstFixture.Venue = "away";
                    fixturedetails.Add(firstFixture);
                }
                // Only one fixture per set list is taken.
                break;
            }
        }
        return fixturedetails;
    }

    /// <summary>
    /// Lists the club's friendly fixtures, competition type 5, at most one per set list, marked
    /// home when the club is in slot 0 and away in slot 1; a null schedule gives an empty list.
    /// </summary>
    public List<FirstFixtureDetails> GetFriendlyFixtures(int clubID)
    {
        int length;
        int i;
        int j;
        Fixture fixture;
        FixtureSetList fixturearray;

        List<FirstFixtureDetails> fixturedetails = new List<FirstFixtureDetails>();
        fixturearray = g_season.Schedule.schedule;

        if (fixturearray != null)
        {
            length = fixturearray.Count();

            for (i = 0; i < length; ++i)
            {
                int fixtureslength = fixturearray[i].Fixtures.Count;
                for (j = 0; j < fixtureslength; ++j)
                {
                    fixture = fixturearray[i].Fixtures[j];
                    if (fixture.competitiontype == 5)
                    {

                        if (fixture.clubid[0] == clubID)
                        {
                            FirstFixtureDetails fixdetails = new FirstFixtureDetails();

                            fixdetails.Date = fixturearray[i].Date;
                            fixdetails.Opponent = fixture.clubid[1];
                            fixdetails.Venue = "home";

                            fixturedetails.Add(fixdetails);
                            break;
                        }
                        else if (fixture.clubid[1] == clubID)
                        {
                            FirstFixtureDetails fixdetails = new FirstFixtureDetails();
                            fixdetails.Date = fixturearray[i].Date;
                            fixdetails.Opponent = fixture.clubid[0];
                            fixdetails.Venue = "away";

                            fixturedetails.Add(fixdetails);
                            break;
                        }
                    }
                }
            }
        }

        return fixturedetails;
    }

    public List<int> getLeagueIDsForAssoc(int associd)
    {
        List<int> leagueIDList = new List<int>();

        foreach (LeagueData league in g_LeagueData.Values)
        {
            if (league.AssociationID == associd)
            {
                leagueIDList.Add(league.LeagueID);
            }
        }

        return leagueIDList;
    }

    /// <summary>
    /// Delivers every queued message whose date has passed; Continue calls it every simulated hour.
    /// </summary>
    public void sendScheduledMessages()
    {
        int numMessagesSent = 0;

        DateTime dt = CurrentDate;

        // Nothing is scanned until the earliest date is due; MinValue, the empty marker, always
        // passes and leads to an empty scan.
        if (g_nextScheduledMessageDate <= dt)
        {
            int length = g_scheduledMessages.Count;
            for (int i = 0; i < length; ++i)
            {
                if (g_scheduledMessages[i].date <= dt)
                {
                    // Type 17 is posted with only parameters 1 and 2; other types get the
                    // parameters after the type, as cut by Extensions.Slice.
                    if ((int)g_scheduledMessages[i].typeAndParams[0] == 17)//MESSAGE TO UPDATE TRANSFERS
                    {
                        Messages.Add((int)g_scheduledMessages[i].typeAndParams[0], new object[] { g_scheduledMessages[i].typeAndParams[1], g_scheduledMessages[i].typeAndParams[2] });
                    }
                    else //all others...
                    {
                        Messages.Add((int)(g_scheduledMessages[i].typeAndParams[0]), Enumerable.ToArray(Extensions.Slice(g_scheduledMessages[i].typeAndParams, 1, g_scheduledMessages[i].typeAndParams.Count - 1)));
                    }
                    ++numMessagesSent;
                }
            }
            // Due messages are counted, not tracked, and removed as the first numMessagesSent
            // entries; this holds because ScheduleMessage keeps the list sorted, so the due ones
            // form its front.
            g_scheduledMessages.RemoveRange(0, numMessagesSent);

            // The next due date becomes the new head, or MinValue when the queue is empty, as
            // ScheduleMessage expects.
            if (g_scheduledMessages.Count == 0)
            {
                g_nextScheduledMessageDate = DateTime.MinValue;
            }
            else
            {
                g_nextScheduledMessageDate = g_scheduledMessages[0].date;
            }
        }
    }

    /// <summary>
    /// Posts message 21 with a progress line chosen from the club's league position, division and
    /// continent; Continue calls it when the mid-season transfer window date matches.
    /// </summary>
    public void sendUserProgressMessage()
    {
        /*
        Send off a message about the
        user's progress. e.g.string-msg-progress-report
        */
        int clubid = GetCurrentUserClubID();
        int associd = Club.GetAssociationID(clubid);
        int leaguepos = Club.GetLeaguePosition(clubid);
        int division = Club.GetDivision((short)clubid);
        int continent = CountryData.GetContinent(Club.GetAssociationID(clubid));

        int leaguedataid = Club.GetLeagueDataId((short)clubid);

        short teamsinleague = g_LeagueData[leaguedataid].NumTeams;

        string messageparam1 = null;

        // teamsinleague / 2 is integer division: in a 20-team league positions under 10 take the
        // top-half texts and 10 onwards the relegation-zone text.
        if (leaguepos < (teamsinleague / 2))
        {
            // Division 0 on continent 1 gets the European text; other top-half clubs get the
            // top-five text at position 5 or better, else the promotion text.
            if (division == 0 && continent == 1)
            {
                messageparam1 = Translation.GetText("string-msg-progress-top-half-top-table-europe");
            }
            else if (leaguepos <= 5)
            {
                messageparam1 = Translation.GetText("string-msg-progress-top-5-january-window");
            }
            else
            {
                messageparam1 = Translation.GetText("string-msg-progress-promotion-place-not-top-league");
            }
        }
        else
        {
            messageparam1 = Translation.GetText("string-msg-progress-relegation-zone");
        }

        // Every branch sets messageparam1, so this check only matters if GetText returns null.
        if (messageparam1 != null)
        {
            Messages.Add(21, new object[] { messageparam1 });
        }
    }

    //Handles new season stuff - starts new seasons for the associations whose season begins this month
    public void BringSeasonsUpToDate()
    {
        //This function should be called at a decent hour. It needs to create new seasons as well as ending unfinished, out-of-the-way Seasons

        Helpers.NotFullyPorted();

        DateTime _currentDate = CurrentDate;
        // currentMonth is taken before the two-hour step back, so on 1 March at 01:00 the month
        // stays 3 while _currentDate becomes the last day of February at 23:00.
        int currentMonth = _currentDate.Month;

        LogConsole("Game::bringSeasonsUpToDate() - current date: " + _currentDate + " current month: " + currentMonth);

        //we need to go back two hours otherwise the fuction will fail as we already jumped into a new date - This only effects the process on the match day.
        _currentDate = _currentDate.AddHours(-2);

        LogConsole("Game::bringSeasonsUpToDate() - taken an hour off current date, now: " + _currentDate);

        List<int> associationsWithNewSeasons = new List<int>();
        // Only the user's chosen countries are considered for new seasons.
        int numOfAssocs = this.ChosenCountries.Count;

        //Work out which associations start a new season this month
        for (int i = 0; i < numOfAssocs; ++i)
        {
            int associd = this.ChosenCountries[i];

            LeagueData topDivision = Association.GetTopDivision(associd);
            if (topDivision == null)
            {
                LogConsole("WARNING: GAME_bringSeasonsUpToDate() - Top division was null for associd: " + associd + " - not bringing seasons up to date");
                continue;
            }

            short start = topDivision.SeasonOneStart;
            short end = topDivision.SeasonOneEnd;

            LogConsole("Game::bringSeasonsUpToDate() - season end month: " + end);

            // A country qualifies when its top division's SeasonOneStart equals the current month
            // number; one without a top division is logged and skipped.
            if (currentMonth == start)
            {
                LogConsole("Game::bringSeasonsUpToDate() - found association " + associd + " is due to start a new season this month. Addding to list of assocs to process");
                associationsWithNewSeasons.Add(associd);
            }
        }

        int countOriginal = associationsWithNewSeasons.Count;
        LogConsole("Game::bringSeasonsUpToDate() - found " + countOriginal + " associations that need to be brought up to date");

        //copy g_season 
        if (countOriginal > 0)
        {
            // g_season is deep-copied to g_oldSeason before any association moves on, so the
            // previous season's state stays readable.
            g_oldSeason = Helpers.DeepCopy(g_season);
        }

        for (int i = 0; i < countOriginal; i++)
        {
            int associd = associationsWithNewSeasons[i];

            //Get the latest seasonid for the association
            List<string> allSeasons = Association.GetAllSeasonIDsForDate(associd, _currentDate);
            string onGoingSeasonID = string.Empty;
            // The last season ID returned for the shifted date is taken as the ongoing season; its
            // log is processed, when it exists, before the next season is created.
            int defender = allSeasons.Count;
            if (defender > 0)
            {
                onGoingSeasonID = allSeasons[defender - 1];

                //ensure the season exists - we might not have created it in memory
                if (Season.SeasonLogExists(associd, onGoingSeasonID))
                {
                    Season.ProcessSeasonLog(associd, Season.CreateOrGetSeasonLog(associd, onGoingSeasonID));
                }
                else
                {
                    LogConsole("Game::BringSeasonsUpToDate() - no seasonlog existed for season " + onGoingSeasonID + " of assoc " + associationsWithNewSeasons[i] + " - pretty sure this is bad");
                }
            }

            //setup the new season
            string seasonID = Season.GetNextSeasonID(onGoingSeasonID);

            // Adds a season history entry for the managed club under the new season ID, so later
            // lookups by that ID find one.
            if (!instance.ManagedProfile.CareerHistory[instance.ManagedClub[instance.g_currUser].ClubID].seasonHistory.ContainsKey(seasonID))
            {
                instance.ManagedProfile.CareerHistory[instance.ManagedClub[instance.g_currUser].ClubID].seasonHistory[seasonID] = new SeasonHistory();
            }

            // Each qualifying association is initialised into the shared g_season from its own
            // start date for the new ID.
            Season.Init(seasonID, g_season, associd, Association.GetSeasonStartDate(associd, seasonID), false);
        }

        // Table entries are recalculated once after all new seasons exist; retirements then use
        // the unshifted month and continental competitions the shifted date.
        Helpers.calculateTableEntries();

        ProcessMonthsRetirementsAndRespawns(currentMonth);
        ReInitialiseContinentalCompetitions(_currentDate, currentMonth);

        LogConsole("Game::bringSeasonsUpToDate() - done");
    }

    /// <summary>
    /// Retires players from every association whose season starts this month, plus ID 2 in August,
    /// then respawns for all of them in one call.
    /// </summary>
    public void ProcessMonthsRetirementsAndRespawns(int currentMonth)
    {
        instance.g_player_respawnprofile.FillRespawnProfile();
        List<int> assocsToRetire = new List<int>();
        List<int> playersToRespawn = new List<int>();

        foreach (int id in g_LeagueData.Keys)
        {
            LeagueData league = g_LeagueData[id];
            int associd = league.AssociationID;
            // The start date is looked up for each association with the managed association's
            // CurrentSeason ID.
            string currentSeasonID = instance.g_association[ManagedClub[g_currUser].AssociationID].CurrentSeason;
            if (league.Division == 1)
            {
                DateTime seasonStartDate = Association.GetSeasonStartDate(associd, currentSeasonID);
                LogConsole("Game::BringSeasonsUpToDate() - association: " + CountryData.GetName(associd) + " (" + associd + "); currentMonth: " + currentMonth + " seasonStartMonth: " + seasonStartDate.Month);
                // Only division-1 leagues are checked; an association qualifies when that start
                // date's month equals currentMonth.
                if (currentMonth == seasonStartDate.Month)
                {

                    DebugTools.AddRespawnLogMessage("Game::ProcessMonthsRetirementsAndRespawns() Adding Country to assocsToRetire List: " + CountryData.GetName(associd) + " (" + associd + ")");
                    LogConsole("Game::BringSeasonsUpToDate() - Process Association!");
                    assocsToRetire.Add(associd);
                }
            }
        }

        // In August ID 2, which the log line calls free agents, is added as well.
        if (currentMonth == 8)
        {
            DebugTools.AddRespawnLogMessage("Game::ProcessMonthsRetirementsAndRespawns() Adding Free Agents to assocsToRetire List: code " + 2);
            assocsToRetire.Add(2);
        }

        DebugTools.AddRespawnLogMessage("Game::ProcessMonthsRetirementsAndRespawns() assocsToRetire Array: " + Helpers.ObjectStringify(assocsToRetire));

        // playersToRespawn is passed to each RetireAssoc call and then to the single Respawn call;
        // the log after the loop describes its contents as retired players.
        for (int i = 0; i < assocsToRetire.Count; ++i)
        {
            Player.RetireAssoc(assocsToRetire[i], playersToRespawn);
        }

        DebugTools.AddRespawnLogMessage("Game::ProcessMonthsRetirementsAndRespawns() playersToRespawn: (retired players) count = " + playersToRespawn.Count() + " Array = " + Helpers.ObjectStringify(playersToRespawn));

        //with the new blended generation the retired players are respawned with in the user chosen countries.  
        //replace any players needed by the previous season in user chosen contries.
        Player.Respawn(playersToRespawn);

        DebugTools.AddRespawnLogMessage("Game::ProcessMonthsRetirementsAndRespawns() finished.");
    }

    public void UpdateGlobalSeason(int associd, string seasonid)
    {
        Helpers.Deprecated();
    }
}
