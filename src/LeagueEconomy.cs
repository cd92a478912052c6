/*
 * Derives league-wide economy figures for a club's league from the summed wages of the clubs in
 * its current division; ManagedClub stores the result.
 */
using System;

public class LeagueEconomy
{
    public LeagueEconomy()
    {
    }

    public LeagueEconomy(short clubid)
        : this(clubid, Game.instance.CurrentDate)
    {
    }

    /// <summary>
    /// A default date means the current date. Gate income and TV money are each half the division's
    /// wage total. With 20 teams, 38 rounds, wages 1,000,000 and attendance 10,000, num_games is
    /// 100,000, so AveTicketPrice is 5, WeeklyTVMoney is 25,000 and PrizeMoneyPot is 1,000,000 * 14
    /// * 19 = 266,000,000.
    /// </summary>
    public LeagueEconomy(short clubid, DateTime thedate)
    {
        if (thedate == DateTime.MinValue)
            thedate = Game.instance.CurrentDate;

        int leagueid = Club.GetLeagueDataId(clubid);
        int division = Club.GetDivision(clubid, thedate);
        LeagueData ld = Game.instance.g_LeagueData[leagueid];
        int associd = ld.AssociationID;
        string season = Game.instance.g_association[associd].CurrentSeason;
        int numrounds = ld.NumRounds;
        int numteams = ld.NumTeams;

        int total_wages = 0;
        for (int i = 0; i < numteams; i++)
        {
            int clubID = Game.instance.g_season.Leagues[division].ClubID[i];
            int club_wages = Club.GetWages(clubID);
            total_wages += club_wages;
        }

        int total_gate_income = (int)(total_wages * 0.5f);
        int total_tv_money = (int)(total_wages * 0.5f);

        AveAttendace = Economy.CalcLeagueAveAttendance(leagueid);
        int num_games = AveAttendace * (numteams / 2);
        AveTicketPrice = total_gate_income / num_games;

        WeeklyTVMoney = total_tv_money / numteams;

        PrizeMoneyPot = (int)(total_wages * 14 * (numrounds * numteams / 40.0));
    }

    public int AveTicketPrice;
    public int AveAttendace;
    public int WeeklyTVMoney;
    public int PrizeMoneyPot;
}
