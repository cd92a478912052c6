/*
 * Runs a 32-club international tournament. InitCompetition fills the club id list and draws eight
 * groups, and each InterCupGroup then builds and schedules its own fixtures. DrawCupFromGroups
 * rebuilds the group tables, takes the clubs at clubix positions 0 and 1 of each group, and
 * schedules a first knockout turn in which adjacent groups cross over. DrawNextRound then adds one
 * turn per call from the clubs in cup.InCup, pairing them after a seeded shuffle, or drawing a
 * single final when two remain. Status moves from GroupStage to CupStage, and cup.Turn and
 * cup.CurrentRound carry the knockout state between calls.
 */
using System;
using System.Collections.Generic;

namespace Assets.src
{
    class InternationalComp
    {
        /// <summary>
        /// Set to GroupStage by CreateGroups and to CupStage by both knockout draws; nothing in
        /// this class reads it.
        /// </summary>
        public InternationalCompStatus Status;
        
        public string name = "World Cup";
        /// <summary>
        /// Size of the id range PopulateClubList creates; CreateGroups needs at least numgroups * 4
        /// entries in clubs, so with eight groups this must be at least 32.
        /// </summary>
        public int numclubs = 32;
        /// <summary>
        /// Club ids in draw order; CreateGroups deals them out four at a time, so this order
        /// decides the groups.
        /// </summary>
        public List<int> clubs = new List<int>();
        public List<int> stadiums = new List<int>();
        public List<InterCupGroup> groups = new List<InterCupGroup>();
        /// <summary>
        /// numclubs / numgroups gives the team count passed to InterCupGroup.Init, while the draw
        /// always places four clubs per group, so the two agree only when numclubs is four times
        /// numgroups.
        /// </summary>
        public int numgroups = 8;
        /// <summary>
        /// Replaced by DrawCupFromGroups and extended one turn at a time by DrawNextRound.
        /// </summary>
        public InternationalCup cup = new InternationalCup();

        // Dict: int = clubid, int = date to stop match ban
        public Dictionary<int, int> matchban = new Dictionary<int, int>();

        public InternationalComp()
        {
        }

        /// <summary>
        /// Fills clubs before drawing because CreateGroups reads clubs by index; always returns
        /// true. PopulateClubList appends without clearing, so a second call adds a second copy of
        /// the ids, while CreateGroups still reads only the first numgroups * 4.
        /// </summary>
        public bool InitCompetition()
        {
            bool result = true;

            this.PopulateClubList();
            this.CreateGroups();
            matchban = new Dictionary<int, int>();

            return result;
        }

        /// <summary>
        /// Adds ids 0 to numclubs - 1 in ascending order, e.g. 0..31 by default.
        /// </summary>
        public void PopulateClubList()
        {
            for (int i = 0; i < numclubs; i++)
            {
                clubs.Add(i);
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException if clubs holds fewer than numgroups * 4 ids.
        /// </summary>
        public void CreateGroups()
        {
            Status = InternationalCompStatus.GroupStage;

            List<List<int>> groupDrawClubIds = new List<List<int>>();
            for (int i = 0; i < numgroups; i++)
            {
                groupDrawClubIds.Add(new List<int>());
            }
            int n = 0;
            // Sequential draw: group 0 gets clubs[0..3], group 1 gets clubs[4..7], and so on up to
            // group 7 with clubs[28..31].
            foreach (List<int> list in groupDrawClubIds)
            {
                for (int i = 0; i < 4; i++)
                {
                    list.Add(clubs[n]);
                    n++;
                }
            }

            // 32 / 8 = 4 teams per group with the defaults; integer division drops any remainder.
            int numTeams = numclubs / numgroups;
            groups = new List<InterCupGroup>();
            for (int g = 0; g < groupDrawClubIds.Count; g++)
            {
                groups.Add(new InterCupGroup());
                groups[g].clubid = new List<int>();
                groups[g].clubid.AddRange(groupDrawClubIds[g]);
                // Every group starts on the same day, so turn w of every group falls on the same
                // dates.
                DateTime ldt = new DateTime(2018, 06, 01);
                // Two rounds of a four-team group give (4 - 1) * 2 = 6 turns; clubid must be
                // filled first because Init reads it to build the fixtures.
                InterCupGroup.Init(groups[g], g, 2, numTeams, ldt);
            }

        }

        /// <summary>
        /// Rebuilding the tables first matters because the winners and runners-up are read from
        /// clubix, and UpdateGroupLeagueTables ends by passing each group to
        /// Helpers.SortLeagueTables.
        /// </summary>
        public void DrawCupFromGroups()
        {
            this.UpdateGroupLeagueTables();

            List<int> winners = new List<int>();
            List<int> runnersup = new List<int>();

            Status = InternationalCompStatus.CupStage;

            int numGroups = groups.Count;
            // Loops over numgroups, not groups.Count, so groups must hold at least numgroups
            // entries; clubix holds positions into clubid, so clubid[clubix[0]] is taken as the
            // winner and clubid[clubix[1]] as the runner-up.
            for (int g = 0; g < numgroups; g++)
            {
                InterCupGroup group = groups[g];
                winners.Add(group.clubid[group.clubix[0]]);
                runnersup.Add(group.clubid[group.clubix[1]]);
            }

            Fixture fixture;
            // One kick-off for the whole turn: GetNthDayOfMonth's result for the arguments 2,
            // Wednesday, month 3 and the year after the group stage's first turn, set to 20:00 and
            // moved back one day.
            DateTime date = Helpers.GetNthDayOfMonth(2, System.DayOfWeek.Wednesday, 3, groups[0].turn[0].Date.AddYears(1).Year).AddHours(20.0).AddDays(-1.0);

            cup = new InternationalCup();
            List<int> qualifiedClubs = new List<int>();

            qualifiedClubs.AddRange(winners);
            qualifiedClubs.AddRange(runnersup);

            // Eight winners then eight runners-up: the 16 clubs still in the cup.
            cup.InCup = new List<int>(qualifiedClubs);

            cup.NumRounds = 2;

            List<int> winnersLeft = new List<int>(winners);
            List<int> runnersUpLeft = new List<int>(runnersup);


            int numGames = winners.Count;
            List<int> gameSlots = new List<int>();
            for (int slot = 0; slot < numGames; slot++)
            {
                gameSlots.Add(slot);
            }


            // turnIndex stays 0 in this method, so every game takes the pairing branch.
            int turnIndex = 0;
            cup.Turn = new List<Turn>();
            cup.Turn.Add(new Turn());
            cup.Turn[turnIndex].Date = date;
            // Alias for the new turn's list, so adding to it fills cup.Turn[0].
            List<Fixture> fixtures = cup.Turn[turnIndex].Fixture;
            int pairIndex = 0;
            for (int game = 0; game < numGames; game++)
            {
                fixtures.Add(new Fixture());
                fixture = fixtures[game];

                if (turnIndex == 0)
                {

                    int runnerUp;
                    int winner;

                    // Crosses adjacent groups with the runner-up at home: game 0 is group 0's
                    // runner-up against group 1's winner, game 1 group 1's runner-up against group
                    // 0's winner, game 2 group 2's runner-up against group 3's winner. With an odd
                    // group count the last even pairIndex reads past the end of winners.
                    if (pairIndex % 2 == 0)
                    {
                        runnerUp = runnersup[pairIndex];
                        winner = winners[pairIndex + 1];
                    }
                    else
                    {
                        runnerUp = runnersup[pairIndex];
                        winner = winners[pairIndex - 1];
                    }

                    int runnerUpAssocID = Club.GetAssociationID(runnerUp);
                    int winnerAssocID = Club.GetAssociationID(winner);

                    int runnerUpIndex = runnersUpLeft.IndexOf(runnerUp);
                    int winnerIndex = winnersLeft.IndexOf(winner);

                    // Slot 0 is the home side, whose stadium is used below.
                    fixture.clubid[0] = runnerUp;
                    fixture.clubid[1] = winner;

                    gameSlots.RemoveAt(0);
                    pairIndex++;
                }
                else
                {
                    fixture.clubid[0] = cup.Turn[0].Fixture[game].clubid[1];
                    fixture.clubid[1] = cup.Turn[0].Fixture[game].clubid[0];
                }

                fixture.competitiontype = (int)CompetitionType.InterContinental;
                fixture.competitionid = 0;
                fixture.stadiumid = Club.GetStadiumDataID(fixture.clubid[0]);
                fixture.Time = date;

                int homeAssocID = Club.GetAssociationID(fixture.clubid[0]);
                int awayAssocID = Club.GetAssociationID(fixture.clubid[1]);

                InternationalGame.Instance.Schedule.AddFixture(fixture, fixture.Time);

                // Called with the home club and kick-off time after the cup fixture is added.
                InternationalGame.Instance.Schedule.RescheduleLeagueFixtureIfRequired(fixture.clubid[0], fixture.Time);
            }
            date = date.AddDays(14.0);
        }

        /// <summary>
        /// Clubs in cup.InCup are only reordered here, never removed. cup.Turn must hold exactly
        /// currentturnid + 1 turns on entry, since the new turn is appended and then read back at
        /// index tid.
        /// </summary>
        public void DrawNextRound(int currentturnid)
        {

            // Saves the shared generator's seed and reseeds with the turn id; both exit paths
            // restore the saved seed.
            int seed = InternationalGame.Instance.Random.GetSeed();
            InternationalGame.Instance.Random.SetSeed(currentturnid);

            //  currentturnid + 1
            int tid = currentturnid + 1;

            // Two clubs left: a single final eight days after the previous turn, with no shuffle,
            // InCup[0] as the home side and stadium id 1.
            if (cup.InCup.Count == 2)
            {
                cup.Turn.Add(new Turn());
                cup.Turn[tid].Date = cup.Turn[(tid) - 1].Date.AddDays(8.0);
                cup.Turn[tid].Fixture.Add(new Fixture());
                cup.Turn[tid].Fixture[0].clubid[0] = cup.InCup[0];
                cup.Turn[tid].Fixture[0].clubid[1] = cup.InCup[1];
                cup.Turn[tid].Fixture[0].dateoffset = 0;
                cup.Turn[tid].Fixture[0].competitiontype = (int)CompetitionType.InterContinental;
                cup.Turn[tid].Fixture[0].competitionid = 0;
                cup.Turn[tid].Fixture[0].stadiumid = 1;
                InternationalGame.Instance.Schedule.AddFixture(cup.Turn[currentturnid + 1].Fixture[0], cup.Turn[tid].Date);

                Status = InternationalCompStatus.CupStage;
                cup.CurrentRound += 1;
                InternationalGame.Instance.Random.SetSeed(seed);
                return;
            }

            // Drawn from the generator seeded with the turn id, so the same turn id and the same
            // InCup order give the same pairings.
            cup.InCup.Shuffle();

            cup.Turn.Add(new Turn());
            // Month after the previous turn, then replaced by GetNthDayOfMonth with 2 and
            // Wednesday for that month and year, set to 20:00 and moved back one day.
            cup.Turn[tid].Date = cup.Turn[(tid) - 1].Date.AddMonths(1);

            cup.Turn[tid].Date = Helpers.GetNthDayOfMonth(2, System.DayOfWeek.Wednesday, cup.Turn[tid].Date.Month, cup.Turn[tid].Date.Year).AddHours(20).AddDays(-1);


            // Integer division: with 5 clubs only two fixtures are drawn and InCup[4] gets none.
            int numFixtures = cup.InCup.Count / 2;
            int fixtureId = 0;
            int teamId = 0;
            while (fixtureId < numFixtures)
            {
                cup.Turn[tid].Fixture.Add(new Fixture());
                cup.Turn[tid].Fixture[fixtureId].clubid[0] = cup.InCup[teamId];
                // teamId moves twice per fixture, here and at the loop end, pairing InCup[0] with
                // [1], [2] with [3], and so on.
                cup.Turn[tid].Fixture[fixtureId].clubid[1] = cup.InCup[++teamId];
                cup.Turn[tid].Fixture[fixtureId].stadiumid = Club.GetStadiumDataID(cup.Turn[currentturnid + 1].Fixture[fixtureId].clubid[0]);
                cup.Turn[tid].Fixture[fixtureId].dateoffset = 0;
                cup.Turn[tid].Fixture[fixtureId].competitiontype = (int)CompetitionType.InterContinental;
                cup.Turn[tid].Fixture[fixtureId].competitionid = 0;
                int homeAssocID = Club.GetAssociationID(cup.Turn[tid].Fixture[fixtureId].clubid[0]);
                int awayAssocID = Club.GetAssociationID(cup.Turn[tid].Fixture[fixtureId].clubid[1]);

                // Fixture.Time is not set in this method; the turn date is passed to the schedule
                // instead.
                InternationalGame.Instance.Schedule.AddFixture(cup.Turn[currentturnid + 1].Fixture[fixtureId], cup.Turn[tid].Date);

                fixtureId++;
                teamId++;
            }
            Status = InternationalCompStatus.CupStage;
            cup.CurrentRound += 1;

            InternationalGame.Instance.Random.SetSeed(seed);
        }

        /// <summary>
        /// Rebuilds every group's tables from scratch, so repeated calls over the same fixtures
        /// give the same result. Stats for all groups are zeroed first, then each group's played
        /// fixtures are tallied before the group is sorted.
        /// </summary>
        public void UpdateGroupLeagueTables()
        {
            int numG = groups.Count;
            for (int i = 0; i < numG; i++)
            {
                InterCupGroup group = groups[i];
                int numTeams = group.numclubs;

                group.gamespld = new List<int>();
                group.goalsfor = new List<int>();
                group.goalsagainst = new List<int>();
                group.gameswon = new List<int>();
                group.gamesdrawn = new List<int>();

                for (int b = 0; b < numTeams; b++)
                {
                    group.gamespld.Add(0);
                    group.goalsfor.Add(0);
                    group.goalsagainst.Add(0);
                    group.gameswon.Add(0);
                    group.gamesdrawn.Add(0);
                }
            }

            for (int i = 0; i < numG; i++)
            {
                InterCupGroup group = groups[i];
                int numTeams = group.numclubs;
                group.form = new List<string>();

                for (int b = 0; b < numTeams; b++)
                {
                    group.form.Add(string.Empty);
                }

                for (int w = 0; w < group.numturns; w++)
                {
                    Turn turn = group.turn[w];
                    for (int i2 = 0; i2 < turn.NumFixtures; i2++)
                    {
                        Fixture fixture = turn.Fixture[i2];
                        // Only fixtures with a non-zero possession[0] count as played;
                        // InterCupGroup.Init creates every fixture with it at 0.
                        if (fixture.possession[0] != 0)
                        {
                            int homeTeam = fixture.clubid[0];
                            int awayTeam = fixture.clubid[1];
                            int homeGoals = fixture.score[0];
                            int awayGoals = fixture.score[1];

                            numTeams = group.numclubs;
                            // Linear scan of the group's clubs, so a fixture club missing from
                            // clubid is ignored. A 2-1 home win adds one game, 2 for, 1 against, a
                            // win and the translated "w" to the home row, and one game, 1 for, 2
                            // against and "l" to the away row.
                            for (int l = 0; l < numTeams; l++)
                            {
                                if (group.clubid[l] == homeTeam)
                                {
                                    group.gamespld[l]++;
                                    group.goalsfor[l] += homeGoals;
                                    group.goalsagainst[l] += awayGoals;
                                    if (homeGoals > awayGoals)
                                    {
                                        group.gameswon[l]++;
                                        // Form grows by one translated letter per match in turn
                                        // order; losses are not stored and equal played minus won
                                        // minus drawn.
                                        group.form[l] += Translation.GetText("w");
                                    }
                                    else if (awayGoals == homeGoals)
                                    {
                                        group.gamesdrawn[l]++;
                                        group.form[l] += Translation.GetText("d");
                                    }
                                    else
                                    {
                                        group.form[l] += Translation.GetText("l");
                                    }
                                }
                                else if (group.clubid[l] == awayTeam)
                                {
                                    group.gamespld[l]++;
                                    group.goalsfor[l] += awayGoals;
                                    group.goalsagainst[l] += homeGoals;
                                    if (awayGoals > homeGoals)
                                    {
                                        group.gameswon[l]++;
                                        group.form[l] += Translation.GetText("w");
                                    }
                                    else if (homeGoals == awayGoals)
                                    {
                                        group.gamesdrawn[l]++;
                                        group.form[l] += Translation.GetText("d");
                                    }
                                    else
                                    {
                                        group.form[l] += Translation.GetText("l");
                                    }
                                }
                            }
                        }
                    }
                }

                Helpers.SortLeagueTables(group);
            }
        }
    }
}
