using System;
using UnityEngine;

public class Economy {

    /// <summary>
    /// Call this function when we need to check the ave attendance for a competition.
    /// The result is the average of the average attendance of every club in the competition.
    /// </summary>
    /// <param name="leaguedataid"></param>
    public static int CalcLeagueAveAttendance(int leaguedataid) {

        //take the average of the populated stadiums in the competitions
        short numteams = Game.instance.g_LeagueData[leaguedataid].NumTeams;
        int totalstadiumfilling = 0;

        //sum the average attendance per club in competition
        for (int k = 0; k < numteams; k++) {
            short aclubid = Game.instance.g_LeagueData[leaguedataid].ClubIDs[k];
            int stadiumfilling = Club.GetAverageAttendance(aclubid);

            totalstadiumfilling += stadiumfilling;
        }

        // Integer division truncates. Zero teams throws DivideByZeroException.
        return totalstadiumfilling / numteams;
    }

    /// <summary>
    /// Call this function to get the ticket price for a club.
    /// A user controlled club still in its starting division gets a price based on its starting wages.
    /// </summary>
    /// <param name="clubid"></param>
    public static int CalcClubTicketPrice(int clubid, DateTime thedate = default(DateTime)) {
        if (thedate == DateTime.MinValue)
            thedate = Game.instance.CurrentDate;

        int division = Club.GetDivision((short)clubid, thedate);
        int startdiv = Club.GetStartDivision((short)clubid);

        //user controlled club and is still in start division
        if (clubid == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID) {
            if (division == startdiv) {
                double totalbalance = Game.instance.ManagedClub[Game.instance.g_currUser].StartWages * 2;
                double seasontickets = totalbalance * 0.5f;
                //find average attendance of the club
                int numteams = Club.GetAverageAttendance(clubid);
                // Ceiling rounds the price up. Zero average attendance makes this a division by
                // zero on doubles, and the int cast of that result is undefined.
                int averagewageperseat = (int)Math.Ceiling(seasontickets / numteams);

                int averagebase = CountryData.GetEconomy(Club.GetAssociationID(clubid)); //get country economy as the minimum base
                // The floor is twice the country economy, with the economy raised to at least 1,
                // so the price is never below 2.
                if (averagebase < 1)
                    averagebase = 1;

                if (averagewageperseat < averagebase * 2)
                    averagewageperseat = averagebase * 2;

                return averagewageperseat;
            } else
                return Game.instance.ManagedClub[Game.instance.g_currUser].LeagueEconomy.AveTicketPrice;
        }

        //league economy of the club gives the ticket price
        LeagueEconomy leagueeconomy = new LeagueEconomy((short)clubid, thedate);
        return leagueeconomy.AveTicketPrice;
    }

    /// <summary>
    /// run this function to calc the expected attendance. the lower of the potential attendance and the stadium size is used as the expected stadium filling
    /// </summary>
    /// <param name="clubid"></param>
    /// <param name="thedate"></param>
    /// <returns></returns>
    public static int CalcClubAttendance(short clubid, DateTime thedate = default(DateTime)) {
        if (thedate == DateTime.MinValue)
            thedate = Game.instance.CurrentDate;

        int leagueid = Club.GetLeagueDataId(clubid);
        int division = Club.GetDivision(clubid, thedate);
        int startdiv = Club.GetStartDivision(clubid);

        // Potential attendance is taken at the current date, not at thedate.
        int potentialattendance = Economy.CalcClubPotentialAttendance(clubid, Game.instance.CurrentDate);

        int stadiumdataid = Club.GetStadiumDataID(clubid);
        int stadiumsize = StadiumData.GetSize(stadiumdataid);

        int attendance = 0;
        // The expected attendance is capped at the stadium size.
        if (potentialattendance > stadiumsize)
            attendance = stadiumsize;
        else
            attendance = potentialattendance;

        return attendance;
    }

    /// <summary>
    /// Call this funtion to show club fans the potential attendance of their team based on the club past performance
    /// </summary>
    /// <param name="clubid"></param>
    /// <param name="thedate"></param>
    /// <returns></returns>
    public static int CalcClubPotentialAttendance(short clubid, DateTime thedate = default(DateTime)) {
        if (thedate == DateTime.MinValue)
            thedate = Game.instance.CurrentDate;

        int leagueid = Club.GetLeagueDataId(clubid);
        int division = Club.GetDivision(clubid, thedate);
        int startdiv = Club.GetStartDivision(clubid);

        int aveattendance = Club.GetAverageAttendance(clubid);

        int leaguestadiumfilling = Economy.CalcLeagueAveAttendance(leagueid);

        int potentialattendance = Mathf.RoundToInt(leaguestadiumfilling * 1.5f);

        int tempattendance = Mathf.RoundToInt(aveattendance * 2f);

        // The higher of 1.5 times the league average and twice the club's own average is used.
        if (potentialattendance < tempattendance)
            potentialattendance = tempattendance;

        return potentialattendance;
    }

    /// <summary>
    /// Call this to calculate TVS for the season. assumtion it is half the wages for 1 season.
    /// synthetic tourney match days can call this function
    /// </summary>
    /// <param name="clubid"></param>
    /// <param name="thedate"></param>
    public static int CalcWeeklyTvMoney(short clubid, DateTime thedate = default(DateTime)) {
        // A clubid of 0 means the current user's club. -1 signals that there is none.
        if (clubid == 0) {
            clubid = (short)Game.GetCurrentUserClubID();
            if (clubid == 0)
                return -1;
        }

        if (thedate == DateTime.MinValue)
            thedate = Game.instance.CurrentDate;

        int division = Club.GetDivision(clubid, thedate);
        int startdiv = Club.GetStartDivision(clubid);

        if (clubid == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID) {
            if (division == startdiv) {
                int expectedstartingwages = Game.instance.ManagedClub[Game.instance.g_currUser].StartWages;
                // This returns a season amount, not a weekly one, so this branch is far larger
                // than the weekly figure on the other paths.
                int currseasontv = (int)(expectedstartingwages * 0.5f); //this is season amount...not weekly
                return currseasontv;
            }
            return Game.instance.ManagedClub[Game.instance.g_currUser].LeagueEconomy.WeeklyTVMoney;
        } else {
            LeagueEconomy leagueeconomy = new LeagueEconomy(clubid, thedate);

            return leagueeconomy.WeeklyTVMoney;
        }
    }

    /// <summary>
    /// Call this to get season ticket sales for a club.
    /// This is based on the ticket price times the attendance, for every home fixture of the season.
    /// </summary>
    /// <param name="clubid"></param>
    /// <param name="thedate"></param>
    public static int CalcSeasonTicketSales(short clubid, DateTime thedate = default(DateTime)) {
        int seasontickets; int ticketprice;
        //set true for the managed club
        bool defaultsim = false;
        // A clubid of 0 means the managed club, whose stored ticket price and attendance are used
        // instead of the computed ones.
        if (clubid == 0) {
            clubid = (short)Game.instance.ManagedClub[Game.instance.g_currUser].ClubID;
            defaultsim = true;
        } else if (clubid == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)
            defaultsim = true;

        if (thedate == DateTime.MinValue)
            thedate = Game.instance.CurrentDate;

        int leaguepakid = Club.GetLeagueDataId(clubid);
        LeagueData league = Game.instance.g_LeagueData[leaguepakid];
        short numrounds = league.NumRounds;
        short numteams = league.NumTeams;

        // Example: 20 teams, 2 rounds gives 38 fixtures, 19 of them home fixtures per club. An odd
        // total is truncated by the halving.
        int totalnumfixtures = (numteams - 1) * numrounds;
        int fixtureperclub = totalnumfixtures / 2;

        if (defaultsim) {
            ticketprice = Game.instance.ManagedClub[Game.instance.g_currUser].TicketPrice;
            // Attendance is divided by 10 before multiplying, so attendances below 10 contribute
            // nothing and the rest lose up to 9 fans.
            seasontickets = (ticketprice * (Game.instance.ManagedClub[Game.instance.g_currUser].Attendance / 10)) * fixtureperclub;
        } else { //comp sims
            ticketprice = Economy.CalcClubTicketPrice(clubid, thedate);
            seasontickets = (ticketprice * (Economy.CalcClubAttendance(clubid, thedate) / 10)) * fixtureperclub;
        }

        // Random spread of 95 to 105 percent of the computed sales. Dividing by 100 first
        // truncates, so totals under 100 become 0 before the spread applies.
        seasontickets = seasontickets / 100 * (95 + (Game.instance.Random.GetRand() % 11));

        return seasontickets;
    }

    public static int AwardPrizeMoney4League(int position) {
        //find the endleague money per competition
        int dataidx = Club.GetLeagueDataId((short)Game.instance.ManagedClub[Game.instance.g_currUser].ClubID);
        short numteams = Game.instance.g_LeagueData[dataidx].NumTeams;
        float totalavailable = (float)Game.instance.ManagedClub[Game.instance.g_currUser].LeagueEconomy.PrizeMoneyPot;

        // Integer division happens before the float conversion, so 20 teams gives 5 and 7 teams
        // gives 14, not 14.28.
        float perc = 100 / numteams;
        //assuming prize money for league is equal across all
        float currperc = (numteams - position) * perc;
        // Example with 20 teams: position 1 gives currperc 95 and percentage 9.5, position 20
        // gives 0 and falls to the recalculation below.
        float percentage = (currperc / 100) * (2 * perc);

        //must check target. if target percentage nets a result 0 because of our estimation based on ints, we must recalc from the end
        if (percentage == 0) {
            // With perc 5 and 20 teams this gives currperc 5 and percentage 0.5, the same as
            // position 19.
            currperc = 100 - ((numteams - 1) * perc);
            percentage = (currperc / 100) * (2 * perc);
        }

        //but always make a minimum amount
        float totalprize = (percentage / 100) * totalavailable;
        // The floor applies even when the pot is zero, so the balance always grows by at least
        // 100000.
        if (totalprize < 100000)
            totalprize = 100000;

        Game.instance.ManagedClub[Game.instance.g_currUser].BalanceSheet[Game.instance.ManagedClub[Game.instance.g_currUser].CurrentBalanceSheet].PrizeMoney += totalprize;
        Game.instance.ManagedClub[Game.instance.g_currUser].Balance += totalprize;
        return (int)totalprize;
    }

    public static int AwardPrizeMoney4Cup(short clubid, DateTime thedate = default(DateTime)) {
        if (thedate == DateTime.MinValue)
            thedate = Game.instance.CurrentDate;

        // The cup prize is half a chairman injection, so it consumes random numbers and depends on
        // season ticket sales.
        int totalprize = Economy.CalcChairmanInjection(clubid, thedate) / 2;

        // The prize always goes to the current user's accounts, whatever clubid is passed.
        Game.instance.ManagedClub[Game.instance.g_currUser].BalanceSheet[Game.instance.ManagedClub[Game.instance.g_currUser].CurrentBalanceSheet].PrizeMoney += totalprize;
        Game.instance.ManagedClub[Game.instance.g_currUser].Balance += totalprize;
        return totalprize;
    }

    public static int AwardPrizeMoneyForContinentalCompetition(short clubid, int compid, DateTime thedate = default(DateTime)) {
        int saveseed = Game.instance.Random.GetSeed();
        if (thedate == DateTime.MinValue)
            thedate = Game.instance.CurrentDate;

        // Seeding with the year makes the variation repeat for every award in the same year. The
        // previous seed is restored at the end so other random draws keep their sequence.
        Game.instance.Random.SetSeed(thedate.Year); //set rand for this year

        int totalprize;
        // Out of range ids take two cup prizes. AwardPrizeMoney4Cup already credits the balance,
        // so this branch must not credit it again.
        if (compid < 0 || Constants.CONST_CONTINENTAL_CUP_PRIZE_MONEY.Length <= compid) {
            //no prime money for this competition in the program. the player wins the equivalent of two cup prizes
            totalprize = Economy.AwardPrizeMoney4Cup(clubid, thedate);
            totalprize += Economy.AwardPrizeMoney4Cup(clubid, thedate);
        } else {
            //variation +-10%
            int variation = (int)(Constants.CONST_CONTINENTAL_CUP_PRIZE_MONEY[compid] * 0.1);
            totalprize = Game.instance.Random.GetRand(Constants.CONST_CONTINENTAL_CUP_PRIZE_MONEY[compid] - variation, Constants.CONST_CONTINENTAL_CUP_PRIZE_MONEY[compid] + variation);

            Game.instance.ManagedClub[Game.instance.g_currUser].BalanceSheet[Game.instance.ManagedClub[Game.instance.g_currUser].CurrentBalanceSheet].PrizeMoney += totalprize;
            Game.instance.ManagedClub[Game.instance.g_currUser].Balance += totalprize;
        }

        // Must run on both branches, after all random draws, to restore the caller's sequence.
        Game.instance.Random.SetSeed(saveseed);
        return totalprize;
    }

    public static int CalcStartBalance(short clubid, DateTime thedate = default(DateTime)) {
        if (thedate == DateTime.MinValue)
            thedate = Game.instance.CurrentDate;
        int seasontickets = CalcSeasonTicketSales(clubid, thedate);
        //abritatry rate: 8-9 times the season ticket sales. think of it like profit. this is what the club is worth
        int totalbalance = seasontickets * (8 + (Game.instance.Random.GetRand() % 2));

        //rich owners get 10
        if (Club.GetRichOwners(clubid))
            totalbalance = seasontickets * (10 + Game.instance.Random.GetRand() % 2);

        return totalbalance;
    }

    public static int CalcChairmanInjection(short clubid, DateTime thedate = default(DateTime)) {
        if (thedate == DateTime.MinValue)
            thedate = Game.instance.CurrentDate;
        int seasontickets = CalcSeasonTicketSales(clubid, thedate);
        // Same shape as the start balance with 6 or 7 multipliers. Each call draws new random
        // numbers, so repeated calls differ.
        int totalbalance = seasontickets * (6 + (Game.instance.Random.GetRand() % 2));

        if (Club.GetRichOwners(clubid))
            totalbalance = totalbalance * (6 + Game.instance.Random.GetRand() % 2);

        return totalbalance;
    }
}
