/*
 * Stores one group's standings lists and turns and builds the group's fixtures from
 * Fixture.GetFixtureArray. The constructor preallocates four form entries and six turns; Init,
 * which needs clubid filled first, maps fixture positions to club ids, fills each turn with
 * fixtures a week apart, and hands each fixture to the game schedule. The standings lists are
 * rebuilt by InternationalComp.UpdateGroupLeagueTables.
 */
using System;
using System.Collections.Generic;

public class InterCupGroup
{
    public int numclubs = 0;
    public int numturns = 0;
    public int groupNum = 0;

    public int round = 1;

    public List<int> clubid = new List<int>();             // Club's clubid
    public List<int> clubix = new List<int>();             // Club's ix (Index into GameData.m_Clubs)
    public List<int> gamespld = new List<int>();           // The number of games played
    public List<int> gameswon = new List<int>();           // The number of games won
    public List<int> gamesdrawn = new List<int>();         // The number of games drawn
    public List<int> goalsfor = new List<int>();     // The number of goals for
    public List<int> goalsagainst = new List<int>();   // The number of goals against
    public List<string> form = new List<string>();

    public List<Turn> turn = new List<Turn>();

    /// <summary>
    /// Sizes fit a four-team group over two rounds, (4 - 1) * 2 = 6 turns; Init writes into these
    /// turns by index and adds none, so more teams or rounds would run past the list.
    /// </summary>
    public InterCupGroup()
    {
        for (int i = 0; i < 4; i++)
        {
            form.Add(string.Empty);
        }
        for (int i = 0; i < 6; i++)
        {
            turn.Add(new Turn());
        }

    }

    /// <summary>
    /// group.clubid must hold numteams ids before the call. Dates step from startdate at 20:00: in
    /// each turn game 0 is on the turn's date and the other games two days later, and each turn
    /// follows the last by seven days, e.g. days 0 and 2, then 7 and 9, up to 35 and 37 for six
    /// turns.
    /// </summary>
    public static void Init(InterCupGroup group, int groupNum, int numrounds, int numteams, DateTime startdate)
    {
        // Setup basic properties:
        List<int> ls = Helpers.CreateRangedList(numteams);
        group.clubix = new List<int>(ls);
        group.numclubs = numteams;

        // Constant definitions:-
        List<int> clubtable = new List<int>(new int[numteams]);
        // Maps each clubix position to the club id at the same place in clubid, so the position
        // numbers in the fixture array become club ids.
        for (int team = 0; team < numteams; team++)
        {
            clubtable[group.clubix[team]] = group.clubid[team];
        }

        int[][][] fixture = Fixture.GetFixtureArray(numteams, numrounds);
        int numTurns = (numteams - 1) * numrounds;
        int numGames = numteams / 2;
        DateTime lastDate = startdate.AddHours(20.0);   // 8.00pm

        for (int turn = 0; turn < numTurns; turn++)
        {
            group.turn[turn].Date = lastDate;
            group.turn[turn].Fixture = new List<Fixture>();
            for (int game = 0; game < numGames; game++)
            {
                group.turn[turn].Fixture.Add(new Fixture());
                // Zero possession marks the fixture as unplayed for the table rebuild.
                group.turn[turn].Fixture[game].possession[0] = 0;
                group.turn[turn].Fixture[game].possession[1] = 0;
                group.turn[turn].Fixture[game].dateoffset = 0;
                group.turn[turn].Fixture[game].competitiontype = (int)CompetitionType.InterContinental;
                group.turn[turn].Fixture[game].competitionid = 0;
                group.turn[turn].Fixture[game].clubid[0] = clubtable[fixture[turn][game][0]];
                group.turn[turn].Fixture[game].clubid[1] = clubtable[fixture[turn][game][1]];

                if (game == 0)
                {
                    group.turn[turn].Fixture[game].Time = lastDate;
                }
                else
                {
                    group.turn[turn].Fixture[game].Time = lastDate.AddDays(2.0d);
                }
                // The home club in slot 0 supplies the stadium.
                group.turn[turn].Fixture[game].stadiumid = Club.GetStadiumDataID(group.turn[turn].Fixture[game].clubid[0]);

                int idx = Club.GetAssociationID(group.turn[turn].Fixture[game].clubid[0]);
                int idx2 = Club.GetAssociationID(group.turn[turn].Fixture[game].clubid[1]);

                InternationalGame.Instance.Schedule.AddFixture(group.turn[turn].Fixture[game], group.turn[turn].Fixture[game].Time);
            }
            lastDate = lastDate.AddDays(7.0d);    // Increment 7 days for every turn
        }
        group.numturns = numTurns;
        group.groupNum = groupNum;
    }
}
