/*
 * Turns a club's squad and tactics into match-engine input before a fixture, and applies the
 * effects of a finished fixture afterwards. LoadTeamToSE builds the engine's per-team record from
 * the lineup, player data, facility boosts and a random morale draw. PostFixture then takes the
 * result through injury records, suspensions, home revenue, board confidence and squad morale, and
 * hands cup fixtures to their competition's own post-match step. The schedule queries look for
 * unplayed fixtures, which are marked by a zero possession value. The monthly award code tallies
 * league points per club over the last 28 days and stores one winning manager per league.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Gaffer;
public partial class Game : MonoBehaviour {

    /// <summary>
    /// Convert Club to SeFixtureInfo.SeFixtureInfoTeamData
    /// </summary>
    /// <param name="tm">Team</param>
    /// <param name="homeAway">home or away</param>
    /// <param name="fixture">not in use at the moment</param>
    /// <returns>SeFixtureInfo.SeFixtureInfoTeamData</returns>
    public static SeFixtureInfo.SeFixtureInfoTeamData
        LoadTeamToSE(Team tm, string homeAway, Fixture fixture)
    {
        // Everything is read from shared game state reached through instance (club data, managed
        // club, random source), so the game must be loaded before this is called.
        var team = new SeFixtureInfo.SeFixtureInfoTeamData();
        // One more slot than the lineup: index 0 is left empty and lineup entry p goes to slot p +
        // 1, so the engine reads players from index 1.
        team.players = new SeFixtureInfo.SePlayerInfo[tm.lineup.Length + 1];
        var clubId = tm.clubid;
        // A manager id of zero or less means no name is looked up and the manager field is left as
        // an empty string.
        var managerId = Club.GetManagerID(clubId);
        var clubD = instance.g_ClubData[clubId];

        // Set club data
        team.clubDataID = clubId;
        team.name = Club.GetName(clubId);
        team.manager = (managerId > 0) ? ManagerData.GetName(managerId) : string.Empty;
        team.kitID = clubD.KitID.ToString();
        team.kitIDAway = clubD.AwayKitID.ToString();
        team.colour = clubD.HomeColour1;
        team.numberColour = clubD.HomeColour2;
        team.colourAway = clubD.AwayColour1;
        team.numberColourAway = clubD.AwayColour2;
        // Every club except the current user's club is flagged as computer-controlled.
        team.isAI = !(clubId == instance.ManagedClub[instance.g_currUser].ClubID);

        // Impact of user's facilities
        float passLengthMul = 1f;
        // Each multiplier starts at 1 so attributes pass through unchanged unless one of the
        // branches below applies a facility boost.
        float clubFormFactor = 1f;
        float stamFactor = 1f;

        float gkDistributionMul = 1f;
        float matDecMul = 1f;

        // Apply extra facilities for team management
        if (clubId == instance.ManagedClub[instance.g_currUser].ClubID) {
            // The user's own club gets passing, form and stamina boosts at home, and form and
            // stamina boosts away; any homeAway value other than "home" takes the away branch.
            if (homeAway == "home") {
                passLengthMul = Facilities.GetFacilityBoost((int)Constants.Facility.Passing_LengthUser);
                clubFormFactor = Facilities.GetFacilityBoost((int)Constants.Facility.ClubForm_UserHome);
                stamFactor = Facilities.GetFacilityBoost((int)Constants.Facility.GamesPerWeek_Home);
            } else {
                clubFormFactor = Facilities.GetFacilityBoost((int)Constants.Facility.ClubForm_UserAway);
                stamFactor = Facilities.GetFacilityBoost((int)Constants.Facility.ClubForm_UserAway);
            }
        } else if (homeAway == "away") {
            // An away opponent of the user gets 2 minus the boost, so the user's facility lowers
            // the opponent's value: a boost of 1.1 gives 0.9, a boost of 1 leaves 1.
            matDecMul = 2f - Facilities.GetFacilityBoost((int)Constants.Facility.MatchDecision_AwayOppsUser);
            gkDistributionMul = 2f - Facilities.GetFacilityBoost((int)Constants.Facility.Distribution_AwayOppsUser);
        }

        // Each lineup entry becomes one engine player, with attributes scaled by morale and the
        // facility multipliers chosen above.
        for (int p = 0; p < tm.lineup.Length; p++) {
            var playerId = tm.lineup[p];
            team.players[p + 1] = new SeFixtureInfo.SePlayerInfo();
            var sePlayerInfo = team.players[p + 1];
            sePlayerInfo.id = playerId;
            // The modulo draws from 0 to 10 minus the stored morale, so for a non-negative draw
            // the match-day morale lands between the stored morale and 10: stored 7 gives 10 - (r
            // % 4), that is 7 to 10.
            var currMorale = 10 - (instance.Random.GetRand() % (11 - Player.GetMorale(playerId, instance.CurrentDate)));
            // Maps match-day morale onto 0.75 to 1.0 when the club form factor is 1: morale 10
            // gives 1.0, morale 6 gives 0.6 * 0.25 + 0.75 = 0.9, morale 0 gives 0.75.
            var moraleMul = currMorale * clubFormFactor / 10.0f * 0.25f + 0.75f;
            sePlayerInfo.foreName = PlayerData.GetForename(playerId);
            sePlayerInfo.surName = PlayerData.GetSurname(playerId);
            sePlayerInfo.pos = PlayerData.GetPosition(playerId);
            sePlayerInfo.injType = 0; // was player injured before the fixture!
            // The stored foot value is used as an index: 0 gives "r", 1 gives "l", 2 gives "b".
            sePlayerInfo.foot = new[] { "r", "l", "b" }[PlayerData.GetFoot(playerId)];
            sePlayerInfo.rating = Player.GetMatchDayRating(playerId);
            sePlayerInfo.fitness = Player.GetFitness(playerId);

            var ph = PlayerData.GetHeight(playerId);
            // Height and weight are only set when positive, so a missing value leaves the engine's
            // default; height is divided by 100, e.g. 183 becomes 1.83.
            if (ph > 0) {
                sePlayerInfo.height = ph / 100.0f;
            }
            var pw = PlayerData.GetWeight(playerId);
            if (pw > 0) {
                sePlayerInfo.weight = pw;
            }

            // The attribute array is read by fixed index below, and some indices mean different
            // things for keepers and outfield players, so the isKeeper flag decides which reading
            // is used.
            PlayerAttributes attrs = Attributes.GetAttributesForMatchEngine(playerId, null);
            // must scale all by club form
            sePlayerInfo.aggression = (float)attrs.attrs[0];
            // Composure and concentration take the opponent-side distribution and decision
            // multipliers, which are below 1 only for an away side facing the user's club.
            sePlayerInfo.composure = (float)attrs.attrs[1] * gkDistributionMul * moraleMul;
            sePlayerInfo.concentration = (float)attrs.attrs[2] * matDecMul * moraleMul;
            sePlayerInfo.pace = (float)attrs.attrs[4];
            sePlayerInfo.strength = (float)attrs.attrs[5];
            sePlayerInfo.aerialAbility = (float)attrs.attrs[6];
            sePlayerInfo.leadership = (float)attrs.attrs[8] * moraleMul;

            // Positioning comes from index 15 for keepers and index 12 for outfield players.
            sePlayerInfo.positioning = attrs.isKeeper ? (float)attrs.attrs[15] * moraleMul : (float)attrs.attrs[12] * moraleMul;

            // goalkeeper attributes
            sePlayerInfo.commandOfArea = attrs.isKeeper ? (float)attrs.attrs[10] * moraleMul : 0;
            // Keeper-only values are zero for outfield players; distribution also takes the
            // passing-length boost.
            sePlayerInfo.distribution = attrs.isKeeper ? (float)attrs.attrs[11] * moraleMul * passLengthMul : 0;
            sePlayerInfo.handling = attrs.isKeeper ? (float)attrs.attrs[12] * moraleMul : 0;
            sePlayerInfo.oneOnOnes = attrs.isKeeper ? (float)attrs.attrs[13] * moraleMul : 0;
            sePlayerInfo.shotStopping = attrs.isKeeper ? (float)attrs.attrs[14] * moraleMul : 0;
            sePlayerInfo.savingPenalties = attrs.isKeeper ? (float)attrs.attrs[16] * moraleMul : 0;

            // field player attributes
            sePlayerInfo.flair = attrs.isKeeper ? 0 : (float)attrs.attrs[7] * moraleMul;
            sePlayerInfo.marking = attrs.isKeeper ? 0 : (float)attrs.attrs[10] * moraleMul;
            sePlayerInfo.tackling = attrs.isKeeper ? 0 : (float)attrs.attrs[11] * moraleMul;
            sePlayerInfo.creativity = attrs.isKeeper ? 0 : (float)attrs.attrs[13] * moraleMul;
            sePlayerInfo.movement = attrs.isKeeper ? 0 : (float)attrs.attrs[14] * moraleMul;
            sePlayerInfo.finishing = attrs.isKeeper ? 0 : (float)attrs.attrs[15] * moraleMul;
            // Outfield-only values are zero for keepers; index 10 to 16 here are read as outfield
            // skills, the same indices that hold keeper skills above.
            sePlayerInfo.dribbling = attrs.isKeeper ? 0 : (float)attrs.attrs[16] * moraleMul * moraleMul;
            sePlayerInfo.longshots = attrs.isKeeper ? 0 : (float)attrs.attrs[17];
            sePlayerInfo.crossing = attrs.isKeeper ? 0 : (float)attrs.attrs[18] * moraleMul * passLengthMul;
            sePlayerInfo.control = attrs.isKeeper ? 0 : (float)attrs.attrs[19] * moraleMul;
            sePlayerInfo.longPassing = attrs.isKeeper ? 0 : (float)attrs.attrs[20] * moraleMul * passLengthMul;
            sePlayerInfo.passing = attrs.isKeeper ? 0 : (float)attrs.attrs[21] * moraleMul * passLengthMul;
            sePlayerInfo.corners = attrs.isKeeper ? 0 : (float)attrs.attrs[22] * moraleMul * passLengthMul;
            sePlayerInfo.freekicks = attrs.isKeeper ? 0 : (float)attrs.attrs[23] * moraleMul;
            sePlayerInfo.penalties = attrs.isKeeper ? 0 : (float)attrs.attrs[24] * moraleMul;
            // Stamina and work rate take the stamina factor, which differs from 1 only for the
            // user's club.
            sePlayerInfo.stamina = attrs.isKeeper ? 0 : (float)attrs.attrs[25] * moraleMul * stamFactor;
            sePlayerInfo.workRate = attrs.isKeeper ? 0 : (float)attrs.attrs[27] * moraleMul * stamFactor;
        }
        // Tactics are copied into a fresh instruction object attached to the team record, so later
        // edits to the Team do not reach it through this object.
        team.formationID = tm.formationid;
        team.inst = new cInstructions();
        cInstructions inst = team.inst;

        inst.attackingstyle = tm.attackingstyle;
        // Player-role picks are lineup positions shifted by one, matching the 1-based players
        // array built above.
        inst.captain = tm.captain + 1;
        inst.cornertaker = tm.cornertaker + 1;
        inst.counterattack = tm.counterattack;
        inst.deadballtaker = tm.deadballtaker + 1;
        inst.formationid = tm.formationid;
        inst.menbehindball = tm.menbehindball;
        inst.mentality = tm.mentality;
        inst.passingstyleid = tm.passingstyleid;
        inst.penaltytaker = tm.penaltytaker + 1;
        inst.playmaker = tm.playmaker + 1;
        inst.playoffside = tm.playoffside;
        inst.pressingid = tm.pressingid;
        inst.tacklingstyle = tm.tacklingstyle;
        inst.targetman = tm.targetman + 1;
        inst.tempoid = tm.tempoid;
        inst.tightmarking = tm.tightmarking;
        inst.useplaymaker = tm.useplaymaker;
        inst.usetargetman = tm.usetargetman;
        // Per-player instructions use the same 1-based layout: slot 0 stays at its default and
        // entry i moves to slot i + 1.
        inst.plyrinst = new int[tm.plyrinst.Length + 1];
        for (int i = 0; i < tm.plyrinst.Length; i++) {
            inst.plyrinst[i + 1] = tm.plyrinst[i];
        }
        return team;
    }

    /// <summary>
    /// The important function to end a match fixture
    /// This function will improve morale, end injuried players, ban players for red cards etc
    /// </summary>
    /// <param name="fixture"></param>
    /// <param name="fixturetime"></param>
    public static void PostFixture(Fixture fixture, DateTime fixturetime) {
        // Calls the full overload with replay set to false, so messages, revenue and morale can be
        // applied.
        PostFixture(fixture, fixturetime, false);
    }

    /// <summary>
    /// The important function to end a match fixture
    /// This function will improve morale, end injuried players, ban players for red cards etc
    /// </summary>
    /// <param name="fixture"></param>
    /// <param name="fixturetime"></param>
    /// <param name="replay"></param>
    public static void PostFixture(Fixture fixture, DateTime fixturetime, bool replay) {

        // Writes the two club ids, the fixture time and the replay flag to the console.
        LogConsole("Game::PostFixture() - "+fixture.clubid[0]+" v "+fixture.clubid[1]+" fixturetime: "+fixturetime+" replay: "+replay);

        // Zero possession for either side marks a fixture that has not been played.
        if (fixture.possession[0] == 0 || fixture.possession[1] == 0) {
            LogConsole("Game::PostFixture() - called for a fixture that has not yet been played");
            if (fixture.clubid[0] == instance.ManagedClub[instance.g_currUser].ClubID
                || fixture.clubid[1] == instance.ManagedClub[instance.g_currUser].ClubID) {

                    // An unplayed fixture that involves the user's club is given 50/50 possession
                    // and a 5-0 score for the user's side before processing continues.
                    fixture.possession[0] = 50;
                    fixture.possession[1] = 50;

                    // Side 0 is the first club id, side 1 the second; the other side gets 1 minus
                    // this index.
                    var mngClubResult = (fixture.clubid[0] == instance.ManagedClub[instance.g_currUser].ClubID) ? 0 : 1;
                    fixture.score[mngClubResult] = 5;
                    fixture.score[1 - mngClubResult] = 0;

                }
        }

        // check whether competitionType is Friendly. If it is then don't do any post-fixture calcs.
        bool isFriendly = false;
        // Friendlies skip suspensions and the morale step below; injuries, revenue and board
        // confidence do not check this flag.
        if (fixture.competitiontype == (int)Constants.CompetitionType.Friendly) {
            isFriendly = true;
        }

        // usSide and opSide stay at -1 when the user's club did not take part, and every
        // user-specific step below checks for that.
        var managedClub = instance.ManagedClub[instance.g_currUser].ClubID;
        var usSide = -1;
        var opSide = -1;

        if (fixture.clubid[0] == managedClub) {
            usSide = 0;
            opSide = 1;
        } else if (fixture.clubid[1] == managedClub) {
            usSide = 1;
            opSide = 0;
        }
        List<int> managedClubPlayerList = null;
        // Cleared when this fixture is older than the latest one already recorded for the user,
        // which also keeps that recorded date from moving backwards.
        bool viewedFixture = true;
        var managedClubAssocId = Club.GetAssociationID(managedClub);

        if (usSide != -1) { // We are involved in the fixture
            // Record the last fixture played date
            managedClubPlayerList = Club.GetPlayers(managedClub, fixturetime);
            // The squad list is read for the fixture time and is needed later for messages and
            // morale; it stays null when the user is not involved.
            if (fixturetime < instance.ManagedClub[instance.g_currUser].LatestFixturePlayedDate) {
                viewedFixture = false;
            } else {
                instance.ManagedClub[
                    instance.g_currUser].LatestFixturePlayedDate = fixturetime;
            }
        }

        // Handle injuries
        for (int i = 0; i < fixture.injury.Count; i++) {
            // Each injury in the fixture is considered; the end date is the fixture time plus the
            // injury length in days.
            var playerId = fixture.injury[i].playerid;
            // Only players in the same association as the user's club get injury records.
            if (Player.GetAssociationID(playerId) != managedClubAssocId) {
                continue;
            }
            var endDate = fixturetime.AddDays(fixture.injury[i].length);
            var injuryType = fixture.injury[i].type;
            // InjuryStart, InjuryEnd and InjuryType are parallel lists per player, so all three
            // must gain an entry together to keep their positions matching.
            if (!instance.g_injuredPlayers.InjuryStart.ContainsKey(playerId)) {
                instance.g_injuredPlayers.InjuryStart.Add(playerId, new ListDate());
                instance.g_injuredPlayers.InjuryStart[playerId].Add(fixturetime);

                instance.g_injuredPlayers.InjuryEnd.Add(playerId, new ListDate());
                instance.g_injuredPlayers.InjuryEnd[playerId].Add(endDate);

                instance.g_injuredPlayers.InjuryType.Add(playerId, new ListInt());
                instance.g_injuredPlayers.InjuryType[playerId].Add(injuryType);
            } else if (!(instance.g_injuredPlayers.InjuryStart[playerId].Contains(fixturetime))) {
                // A player already injured gets a new entry only if no injury with this same start
                // time exists, so processing the same fixture twice does not add a duplicate.
                instance.g_injuredPlayers.InjuryStart[playerId].Add(fixturetime);
                instance.g_injuredPlayers.InjuryEnd[playerId].Add(endDate);
                instance.g_injuredPlayers.InjuryType[playerId].Add(injuryType);
            }
            // Injury messages and fitness changes are for the user's own players only, and never
            // on a replay.
            if (usSide != -1 && !(replay) && managedClubPlayerList.Contains(playerId)) {
                if ((instance.CurrentDate - fixturetime).Minutes < 3 * 60) {
                    // Message 105 carries the player, the opposing club, the length in days, the
                    // end date and the injury type; message 220 is added as well when the length
                    // is over 60 days.
                    Messages.Add(105, new object[] { playerId, fixture.clubid[opSide], fixture.injury[i].length, endDate, injuryType });

                    if (fixture.injury[i].length > 60)  {
                        Messages.Add(220, new object[] { playerId });
                    }

                    // Fitness changes only for players above 50: it drops by 10 plus length plus
                    // 1, e.g. 70 with a 14-day injury becomes 70 - 10 - 15 = 45.
                    PlayerStatusInfo playerStatus = Player.GetStatus(playerId);
                    if (playerStatus.fitness > 50) {
                        playerStatus.fitness -= 10;
                        playerStatus.fitness -= (fixture.injury[i].length + 1);
                        // A result below 40 is reset to a random 40 to 49, e.g. 55 with a 20-day
                        // injury gives 24, which is replaced by that random value.
                        if (playerStatus.fitness < 40) {
                            playerStatus.fitness = 40 + (instance.Random.GetRand() % 10);
                        }
                    }
                }
            }
        }

        // Handle bans
        if (!isFriendly) {
            // The list of recent bans is replaced on every non-friendly call, so it only holds
            // players sent off in this fixture.
            instance.g_recentbans = new List<int>();
            for (int iRedCard = 0; iRedCard < fixture.red.Count; iRedCard++) {
                // Each red card yields a ban of 3 games, cut to 1 when the same player also has
                // two or more yellow entries in this fixture.
                var playerId = fixture.red[iRedCard].playerid;

                // A red card bans for three games
                var gamesBanned = 3;

                // If he has already 2 yellow cards, we hand a one game ban
                var yellowCount = 0;
                // Counting stops at the second matching yellow, which is enough to set the 1-game
                // ban.
                for (int iSubedCard = 0; iSubedCard < fixture.yellow.Count; iSubedCard++) {
                    if (fixture.yellow[iSubedCard].playerid == playerId) {
                        yellowCount++;
                        if (yellowCount >= 2) {
                            gamesBanned = 1; // This will be his 3rd yellow so make it just 1 match ban :)
                            break;
                        }
                    }
                }

                // Continental cup bans are stored in that competition's own ban table; an existing
                // entry is overwritten with the new count rather than added to.
                if (fixture.competitiontype == (int)Constants.CompetitionType.ContinentalCups) {
                    if (instance.g_continentalCompetitions[fixture.competitionid].matchban.ContainsKey(playerId))
                        instance.g_continentalCompetitions[fixture.competitionid].matchban[playerId] = gamesBanned;
                    else
                        instance.g_continentalCompetitions[fixture.competitionid].matchban.Add(playerId, gamesBanned);

                    // need to store the bans relative to the other teams in the competition
                    instance.g_recentbans.Add(playerId);
                } else {
                    // Every other competition stores the ban in the association table chosen by
                    // the fixture's country id, with the same overwrite rule.
                    if (instance.g_association[fixture.countryid].MatchBan.ContainsKey(playerId))
                        instance.g_association[fixture.countryid].MatchBan[playerId] = gamesBanned;
                    else
                        instance.g_association[fixture.countryid].MatchBan.Add(playerId, gamesBanned);

                    // need to store the bans relative to the other teams in the league
                    instance.g_recentbans.Add(playerId);
                }

                // Ban message 106 is only added for the user's own players and not on replays.
                if (usSide != -1 && (managedClubPlayerList.IndexOf(playerId) != -1) && !replay) {
                    if ((instance.CurrentDate - fixturetime).Minutes < 3 * 60) {
                        Messages.Add(106, new object[] { playerId, fixture.clubid[opSide], gamesBanned, fixture.competitiontype });
                    }
                }

            }
        }

        if (usSide != -1 && !replay) {
            if ((instance.CurrentDate - fixturetime).Minutes < 3 * 60) {
                double revenueFromGate, revenueFromTv, revenueFromSponsor, revenueFromMerchandise, revenueFromOther, revenueFromGroundMaintenance;

                // Only a home fixture earns gate, sponsor, merchandise and other income, each a
                // fixed share of attendance times ticket price scaled by facility boosts.
                if (fixture.clubid[0] == managedClub) {
                    var merchFactor = Facilities.GetFacilityBoost((int)Constants.Facility.MerchandiseSales_Media);
                    var adsFactor = Facilities.GetFacilityBoost((int)Constants.Facility.Sponsorship_Commercial);
                    var gateRevFactor = Facilities.GetFacilityBoost((int)Constants.Facility.TicketPrices_Admin);

                    // Example with attendance 10000, ticket price 20 and all boosts 1: gate
                    // 320000, sponsor 112000, merchandise 32000, other 10000.
                    revenueFromGate = fixture.attendance * (instance.ManagedClub[instance.g_currUser].TicketPrice * gateRevFactor) * 1.6 * adsFactor;
                    revenueFromTv = 0;
                    revenueFromSponsor = fixture.attendance * instance.ManagedClub[instance.g_currUser].TicketPrice * 0.56 * merchFactor;
                    revenueFromMerchandise = fixture.attendance * instance.ManagedClub[instance.g_currUser].TicketPrice * 0.16 * merchFactor * adsFactor;
                    revenueFromOther = fixture.attendance * instance.ManagedClub[instance.g_currUser].TicketPrice * 0.05 * adsFactor;
                    var groundMaintenanceFactor = Facilities.GetFacilityBoost((int)Constants.Facility.GroundMaintenance_Groundkeeping);
                    // Ground maintenance is a cost of 0.23 times attendance times ticket price,
                    // 46000 in the same example, scaled by the groundkeeping boost.
                    revenueFromGroundMaintenance = fixture.attendance * instance.ManagedClub[instance.g_currUser].TicketPrice *
                        0.23 * groundMaintenanceFactor;

                    // Each training facility boost above 1 cuts the cost by the excess share: a
                    // boost of 1.1 turns 46000 into 41400 before the next reduction.
                    revenueFromGroundMaintenance -= revenueFromGroundMaintenance *
                        (Facilities.GetFacilityBoost((int)Constants.Facility.TrainingEquipment_Groundkeeping) - 1.0f);
                    revenueFromGroundMaintenance -= revenueFromGroundMaintenance *
                        (Facilities.GetFacilityBoost((int)Constants.Facility.TrainingGrounds_Groundkeeping) - 1.0f);
                } else {
                    // An away fixture starts with every income and cost at zero, so only the cup
                    // rules below can add income to it.
                    revenueFromGate = 0;
                    revenueFromTv = 0;
                    revenueFromSponsor = 0;
                    revenueFromMerchandise = 0;
                    revenueFromOther = 0;
                    revenueFromGroundMaintenance = 0;
                }

                // Put a minimum tv Money
                if (fixture.competitiontype == (int)Constants.CompetitionType.LeagueCup) {
                    // League cup games scale sponsor income by the TV and advertising boosts and
                    // add the club's TV money even when away, which is why the comment calls it a
                    // minimum.
                    var merchFactor = Facilities.GetFacilityBoost((int)Constants.Facility.TvRights_Media);
                    var adsFactor = Facilities.GetFacilityBoost((int)Constants.Facility.Advertising_Commercial);
                    revenueFromSponsor = revenueFromSponsor * merchFactor * adsFactor;
                    revenueFromTv = (instance.ManagedClub[instance.g_currUser].TvMoney * merchFactor) * adsFactor;
                } else if (fixture.competitiontype == (int)Constants.CompetitionType.FACup) {
                    // FA Cup games replace gate income with 0.4 of attendance times ticket price,
                    // for home and away alike.
                    revenueFromGate = fixture.attendance * instance.ManagedClub[
                        instance.g_currUser].TicketPrice * 0.4;
                }

                // Net revenue is the sum of all incomes minus the ground maintenance cost.
                var revenue = revenueFromGate + revenueFromTv + revenueFromSponsor +
                    revenueFromMerchandise + revenueFromOther;


                revenue -= revenueFromGroundMaintenance;
                // Balance-sheet lines and the club balance are only updated when the current
                // balance sheet exists; otherwise the computed revenue is dropped.
                if (instance.ManagedClub[instance.g_currUser].BalanceSheet != null &&
                    instance.ManagedClub[instance.g_currUser].BalanceSheet[instance.ManagedClub[instance.g_currUser].CurrentBalanceSheet] != null) {
                    instance.ManagedClub[instance.g_currUser].BalanceSheet[
                        instance.ManagedClub[instance.g_currUser].CurrentBalanceSheet].GateReceipts += revenueFromGate;
                    instance.ManagedClub[instance.g_currUser].BalanceSheet[
                        instance.ManagedClub[instance.g_currUser].CurrentBalanceSheet].TVRevenue += revenueFromTv;
                    instance.ManagedClub[instance.g_currUser].BalanceSheet[
                        instance.ManagedClub[instance.g_currUser].CurrentBalanceSheet].Sponsor += revenueFromSponsor;
                    instance.ManagedClub[instance.g_currUser].BalanceSheet[
                        instance.ManagedClub[instance.g_currUser].CurrentBalanceSheet].Merchandise += revenueFromMerchandise;
                    instance.ManagedClub[instance.g_currUser].BalanceSheet[
                        instance.ManagedClub[instance.g_currUser].CurrentBalanceSheet].OtherIncome += revenueFromOther;
                    // Ground Maintenance Cost
                    instance.ManagedClub[instance.g_currUser].BalanceSheet[
                           instance.ManagedClub[instance.g_currUser].CurrentBalanceSheet].GroundMaintenance
                           += revenueFromGroundMaintenance;

                    // The balance takes the net figure while the sheet records gross incomes and
                    // the cost on separate lines.
                    instance.ManagedClub[instance.g_currUser].Balance += revenue;
                }

                // Update Board Confidence
                if (fixture.score[usSide] > fixture.score[opSide]) {
                    // A win raises and a loss lowers board confidence by a random amount from
                    // GetRand(1, 10); a draw leaves it unchanged.
                    instance.g_boardConfidencePercentage += instance.Random.GetRand(1, 10);
                } else if (fixture.score[usSide] < fixture.score[opSide]) {
                    instance.g_boardConfidencePercentage -= instance.Random.GetRand(1, 10);
                }
                // Confidence is clamped to the range 0 to 100 after the change.
                if (instance.g_boardConfidencePercentage > 100) {
                    instance.g_boardConfidencePercentage = 100;
                } else if (instance.g_boardConfidencePercentage < 0) {
                    instance.g_boardConfidencePercentage = 0;
                }

                // Squad morale changes are skipped for friendlies.
                if (fixture.competitiontype != (int)Constants.CompetitionType.Friendly) {
                    var playerListSize = managedClubPlayerList.Count;
                    // The outcome is from the user's side: equal scores are a draw, otherwise
                    // whichever side led decides won or lost.
                    var matchOutcome = Constants.MatchOutcome.Drawn;
                    if (fixture.score[0] != fixture.score[1]) {
                        if (fixture.score[0] > fixture.score[1]) {
                            matchOutcome = (usSide == 0) ? Constants.MatchOutcome.Won : Constants.MatchOutcome.Lost;
                        } else {
                            matchOutcome = (usSide == 1) ? Constants.MatchOutcome.Won : Constants.MatchOutcome.Lost;
                        }
                    }
                    // The top 15 players by rating count as key players for big-match morale
                    // rules.
                    const int minNumberOfUnavailablePlayersForBigMatch = 15;
                    var isBigMatch = Fixture.IsBigMatch(fixture);
                    // Sorting reorders the squad list itself, so the loop below walks players in
                    // descending rating order.
                    managedClubPlayerList.Sort(CustomSort.SortByRatingDesc);
                    var topClubPlayers = managedClubPlayerList.Take(minNumberOfUnavailablePlayersForBigMatch).ToList();
                    LogConsole("Debug Match Morale Change. Big Match = " + ((isBigMatch) ? "Yes" : "No"));
                    for (int iPlyr = 0; iPlyr < playerListSize; iPlyr++) {
                        var playerId = managedClubPlayerList[iPlyr];
                        // The player's position in the fixture's player list for the user's side;
                        // -1 when they were not listed, which leaves performance at 0.
                        var index = usSide == 0 ?
                             System.Array.IndexOf(fixture.tm1_playerid, playerId)
                             : System.Array.IndexOf(fixture.tm2_playerid, playerId);

                        // A performance above 0 is taken to mean the player took part.
                        var isTopPlayer = topClubPlayers.IndexOf(playerId) > -1;
                        var playerIsAvailable = true;
                        var performance = 0;
                        var matchEvent = 0;

                        // 0 = no change,  1 = We Won, -1 = We Lost, -2 = red card, -3 injury
                        if (index > -1) {
                            // Performance is read from the same side's array at the index found
                            // above.
                            performance = usSide == 0 ? fixture.tm1_performance[index] : fixture.tm2_performance[index];
                        }
                        if (performance > 0) {
                            // A player who took part gets +1 for a win, -1 for a loss and 0 for a
                            // draw as the pending morale event.
                            matchEvent = matchOutcome == Constants.MatchOutcome.Drawn ? 0 : matchOutcome == Constants.MatchOutcome.Won ? 1 : -1;
                        }
                        // In a big match, a top-15 player who did not take part and is neither
                        // injured nor suspended gets -1, and a non-top player who took part
                        // without losing gets +1.
                        if (isBigMatch) {
                            if (isTopPlayer && performance == 0) {
                                // Suspension is checked against the association of the first
                                // managed-club entry for this competition.
                                playerIsAvailable = !Player.IsInjured(playerId, instance.CurrentDate) &&
                                    !Player.IsSuspended(playerId, instance.ManagedClub[0].AssociationID, fixture.competitiontype, fixture.competitionid);
                                if (playerIsAvailable) {
                                    matchEvent = -1;
                                }
                            } else if (!isTopPlayer && performance > 0 && matchOutcome != Constants.MatchOutcome.Lost) {
                                // This replaces the outcome-based event, so a non-top player who
                                // played in a big-match draw gets +1 instead of 0.
                                matchEvent = 1;
                            }
                        }

                        // Among players who took part, the first matching rule wins: sent off,
                        // injured, high score, low score, then the pending event.
                        if (performance > 0) // they played in this match
                        {
                            bool isPlayerSentOffInMatch = false;
                            bool isPlayerInjuredInMatch = false;

                            // Look for events for this player (red/injury indicates morale reduction)
                            foreach (var item in fixture.red) {
                                // A player can appear in the red card and injury lists; the red
                                // card check comes first in the rules below, so it takes
                                // precedence.
                                if (item.playerid == playerId) {
                                    isPlayerSentOffInMatch = true;
                                    break;
                                }
                            }

                            foreach (var item in fixture.injury) {
                                if (item.playerid == playerId) {
                                    isPlayerInjuredInMatch = true;
                                    break;
                                }
                            }

                            // Sent off costs 2 morale, injured costs 1, a performance of 9 or more
                            // gives 1.
                            if (isPlayerSentOffInMatch) {
                                Player.ChangeMorale(managedClubPlayerList[iPlyr], -2, true);
                            } else if (isPlayerInjuredInMatch) {
                                Player.ChangeMorale(managedClubPlayerList[iPlyr], -1, true);
                            } else if (performance >= 9) {
                                Player.ChangeMorale(managedClubPlayerList[iPlyr], 1, true);
                            } else if (performance > 0 && performance < 6) {
                                // A performance of 4 or less always costs 1; a performance of 5
                                // costs 1 only when the random draw is divisible by 3, about one
                                // time in three.
                                if (performance <= 4) {
                                    Player.ChangeMorale(managedClubPlayerList[iPlyr], -1, true);
                                } else if (instance.Random.GetRand() % 3 == 0) {
                                    Player.ChangeMorale(managedClubPlayerList[iPlyr], -1, true);
                                }
                            } else if (matchEvent != 0) {
                                // Performances from 6 to 8 apply the pending event only when a
                                // draw modulo the frequency is 0: one in ten normally, one in two
                                // for top players in a big match, always for others in a big
                                // match.
                                var randFrequency = 10;
                                if (isBigMatch) {
                                    randFrequency = isTopPlayer ? 2 : 1; //bit deflated but was a total bonus for bit matches for top players
                                }
                                if (instance.Random.GetRand() % randFrequency == 0) {
                                    Player.ChangeMorale(managedClubPlayerList[iPlyr], matchEvent, true);

                                }
                            }
                        } else // they didn't play
                        {
                            // A player who did not take part gets the pending event, win, loss or
                            // big-match penalty, half the time.
                            if (matchEvent != 0 && instance.Random.GetRand() % 2 == 0) {
                                Player.ChangeMorale(managedClubPlayerList[iPlyr], matchEvent, true);
                            }
                        }
                    }
                }
            }
        }

        // Cup fixtures are handed to their competition after the shared steps, passing the replay
        // flag only to the FA Cup handler.
        if (fixture.competitiontype == (int)Constants.CompetitionType.FACup) {
            Cup.PostFixture(fixture, fixturetime, replay);
        } else if (fixture.competitiontype == (int)Constants.CompetitionType.ContinentalCups) {
            ContinentalComp.PostFixture(fixture, fixturetime);
        }

        // Old random-event messages are cleared after a non-replay fixture of the user's club.
        if (!(replay) && Fixture.IsFixtureForClub(fixture, GetCurrentUserClubID())) {
            RandomEvent.ClearOldMessages();
        }
    }

    /// <summary>
    /// Builds a console line explaining a morale change from the values passed in; matchEventMorale
    /// 0 means the change came from the match outcome or the big-match rules.
    /// </summary>
    private static void _DebugMatchDayMoraleChange(int playerId, bool isAvailable,
    int moraleChange, bool isTopPlayer, bool isBigMatch, Constants.MatchOutcome outcome, int performance, int matchEventMorale) {
        var str = string.Empty;
        // A zero performance is described as not taking part; otherwise the wording follows the
        // outcome, and the big-match cases overwrite it.
        if (matchEventMorale == 0) {
            str = (performance == 0) ? "Did not participate in match, so is no change in morale. " :
                @"Played in match which is the team "
                + ((outcome == Constants.MatchOutcome.Drawn) ? "Drawn, so no change in morale (" + moraleChange + ")" :
                (outcome == Constants.MatchOutcome.Won) ? "Won, so chance to increase in morale (" + moraleChange + ")" :
                @"Lost, so chance to decrease in morale (" + moraleChange + ")");

            if (isBigMatch && performance == 0 && isTopPlayer && isAvailable) {
                str = "Is a top player who did not participate in a big game, so chance to decrease in morale (" + moraleChange + @")";
            } else if (isBigMatch && performance > 0 && outcome != Constants.MatchOutcome.Lost && !isTopPlayer) {
                str = "Is not a top player who played a part in a big game, which wasn't a defeat, so increase in morale (" + moraleChange + @")";
            }
        } else {
            // Codes 1 to 5 stand for sent off, injured, great game, awful game and bad game; any
            // other code logs "Error".
            switch (matchEventMorale) {
                case 1:
                    str = @"Player was sent off in the match, so decrease morale (" + moraleChange + @")"; break;
                case 2:
                    str = @"Player was injured in the match, so decrease morale (" + moraleChange + @")"; break;
                case 3:
                    str = @"Player had a great game, so increase morale (" + moraleChange + @")"; break;
                case 4:
                    str = @"Player had an awful game, so decrease morale (" + moraleChange + @")"; break;
                case 5:
                    str = @"Player had an bad game, so POSSIBLY decrease morale (" + moraleChange + @")"; break;
                default:
                    str = @"Error";
                    break;
            }
        }

        // The logged line is the player name and id, the performance and the chosen explanation.
        LogConsole(Player.GetName(playerId, false) + " (" + playerId + "). perf = " + performance + ". " + str);
    }

    /// <summary>
    /// Looks for the club's unplayed fixture on the current game date.
    /// </summary>
    public static Fixture ClubHasUnplayedMatchToday(int clubid) {
        return ClubHasUnplayedMatchOnDate(clubid, instance.CurrentDate);
    }

    /// <summary>
    /// If a club has an unplayed fixture on a particular date, returns that fixture
    /// </summary>
    /// <param name="clubid">id of club (0 if n/a)</param>
    /// <param name="thedate"></param>
    /// <returns></returns>
    public static Fixture ClubHasUnplayedMatchOnDate(int clubid, DateTime thedate) {
        // A club id of 0 always gives null.
        if (clubid == 0) {
            return null;
        }
        // The window runs from the start of the given day to the start of the next day, so a time
        // of 15:30 searches that whole calendar day.
        var dtStartDate = Helpers.TruncateDate(thedate);
        var dtEndDate = dtStartDate.AddDays(1.0);
        dtEndDate.AddSeconds(-60.0);

        // The scan relies on the schedule being ordered by date, since it stops at the first
        // fixture set past the window.
        var fixtureSetList = instance.g_season.Schedule.schedule;
        int sets = fixtureSetList.Count();
        for (int i = 0; i < sets; i++) {
            // A set dated at or after the window end returns null at once, so later sets are never
            // checked.
            if (fixtureSetList[i].Date >= dtEndDate) {
                return null; // ignore future fixtures once a date beyond the range we're after is hit
            }
            // Within the window, the first fixture with zero first-side possession that involves
            // the club is returned.
            if (fixtureSetList[i].Date >= dtStartDate && fixtureSetList[i].Date <= dtEndDate) {
                var fixtures = fixtureSetList[i].Fixtures;
                int lp = fixtures.Count;
                for (int j = 0; j < lp; j++) {
                    var fix = fixtures[j];
                    if (fix.possession[0] == 0) {
                        if (fix.clubid[0] == clubid || fix.clubid[1] == clubid) {
                            return fix;
                        }
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first unplayed fixture of any club whose set falls between one day before the
    /// given time and that time.
    /// </summary>
    public static Fixture AssociationHasUnplayedMatchToday(DateTime thedate) {
        // The window starts exactly one day before thedate, so it spans the previous 24 hours
        // rather than a calendar day.
        var dtStartDate = thedate.AddDays(-1.0);
        dtStartDate.AddSeconds(-60.0);
        var fixtureSetList = instance.g_season.Schedule.schedule;
        int sets = fixtureSetList.Count();
        for (int i = 0; i < sets; i++) {
            // Unlike the club search, this loop does not stop at later sets and checks the whole
            // schedule.
            if (fixtureSetList[i].Date >= dtStartDate && fixtureSetList[i].Date <= thedate) {
                var fixtures = fixtureSetList[i].Fixtures;
                int lp = fixtures.Count;
                for (int j = 0; j < lp; j++) {
                    var fix = fixtures[j];
                    // Only first-side possession is checked for the unplayed mark.
                    if (fix.possession[0] == 0) {
                        return fix;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// DateTime.MinValue stands for the current game date in the overload below.
    /// </summary>
    public static bool AssociationHasUnplayedMatch(int associd) {
        return AssociationHasUnplayedMatch(associd, DateTime.MinValue);
    }
    /// <summary>
    /// A null third argument means continental fixtures are included.
    /// </summary>
    public static bool AssociationHasUnplayedMatch(int associd, DateTime thedate) {
        return AssociationHasUnplayedMatch(associd, thedate, null);
    }
    /// <summary>
    /// Returns true when the fixture set for the date holds an unplayed fixture, optionally leaving
    /// out continental cup games.
    /// </summary>
    public static bool AssociationHasUnplayedMatch(int associd, DateTime thedate, bool? includeContinentalComps)
    {
        // An association id missing from g_association returns false before any fixture is looked
        // at; the scan itself then covers every fixture of the date's set.
        if (!instance.g_association.ContainsKey(associd)) {
            return false;
        }

        // Null is turned into true, so continental fixtures count unless false is passed
        // explicitly.
        if (!includeContinentalComps.HasValue) {
            includeContinentalComps = true;
        }

        // The MinValue marker from the shorter overloads is replaced with the current game date.
        if (thedate == DateTime.MinValue) {
            thedate = instance.CurrentDate;
        }
        // No fixture set for that date returns false.
        var fixSetList = Season.FindFixturesForDate(instance.g_season.Schedule.schedule, thedate);
        if (fixSetList == null) {
            return false;
        }

        int lp = fixSetList.Fixtures.Count;
        for (int j = 0; j < lp; j++) {
            // The first unplayed fixture that is not a left-out continental game returns true.
            if (fixSetList.Fixtures[j].possession[0] == 0) {
                // skip continental competition fixtures unless they are to be included
                if (fixSetList.Fixtures[j].competitiontype == (int)Constants.CompetitionType.ContinentalCups
                    && !includeContinentalComps.Value) {
                    continue;
                }
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Like the on-date search, but a set counts only when its date equals thedate exactly, time
    /// included.
    /// </summary>
    public static Fixture ClubHasUnplayedMatchNow(int clubid, DateTime thedate) {
        if (clubid == 0) {
            return null;
        }
        var dtStartDate = Helpers.TruncateDate(thedate);
        var dtEndDate = dtStartDate.AddDays(1.0);
        dtEndDate.AddSeconds(-60.0);
        var fixtureSetList = instance.g_season.Schedule.schedule;
        int sets = fixtureSetList.Count();

        for (int i = 0; i < sets; i++) {
            // Sets dated at or after the start of the next day end the search with null, which
            // relies on date order.
            if (fixtureSetList[i].Date >= dtEndDate) {
                return null; // ignore future fixtures once a date beyond the range we're after is hit
            }
            // An exact match is needed, so a thedate with a different time of day than the
            // scheduled set finds nothing.
            if (fixtureSetList[i].Date == thedate) {

                var fixtures = fixtureSetList[i].Fixtures;
                int lp = fixtures.Count;

                for (int j = 0; j < lp; j++) {
                    var fix = fixtures[j];
                    if (fix.possession[0] == 0) {
                        if (fix.clubid[0] == clubid || fix.clubid[1] == clubid) {
                            return fix;
                        }
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null when the club has no stored transfer profile.
    /// </summary>
    public TransferProfile getTransferProfile(int clubid) {
        TransferProfile profile = null;
        if (g_clubdata_transferprofile.ContainsKey(clubid)) {
            profile = g_clubdata_transferprofile[clubid];
        }
        return profile;
    }

    /// <summary>
    /// Returns DateTime.MinValue when no last loan date is stored for the id.
    /// </summary>
    public DateTime getLastLoanDate(int id) {
        if (g_clubdata_lastloandate.ContainsKey(id)) {
            return g_clubdata_lastloandate[id];
        }
        return DateTime.MinValue;
    }

    // create or update game-saved dictionary of manager of the month awards

    private void managerOfTheMonth()
    {
        // The award month is the month of the date 28 days back, so a run early in a month credits
        // the previous month.
        var checkdate = CurrentDate.AddSeconds(-(28 * 24 * 60 * 60));
        var monthnum = checkdate.Month;
        // check if update has been done already
        if (!g_ManagersOfTheMonth.ContainsKey(monthnum))
        {
            // The entry is created before the tally, so a second call for the same month number
            // returns at once; keys are month numbers 1 to 12 only.
            g_ManagersOfTheMonth.Add(monthnum, new ManagerList());
        }
        else
        {
            // An existing entry means this month was already processed.
            return;
        }
        // iterate through all fixtures over the specified time frame
        // the list to store the computed point value for each manager
        var monthPoints = new Dictionary<int, Dictionary<int, int>>();
        // Points are tallied per league competition id, then per club, from every league fixture
        // dated in the last 28 days.
        for (int i = 0; i < g_season.Schedule.schedule.Count(); i++)
        {
            var fixday = g_season.Schedule.schedule[i];
            // Both ends of the window are inclusive.
            if (fixday.Date >= checkdate && fixday.Date <= CurrentDate)
            {
                for (int j = 0; j < fixday.Fixtures.Count; j++)
                {
                    // Only league fixtures count; each fixture's competition id gets its own club
                    // tally.
                    if (Fixture.IsLeague(fixday.Fixtures[j]))
                    {
                        var leaguendx = fixday.Fixtures[j].competitionid;
                        if (!monthPoints.ContainsKey(leaguendx))
                        {
                            monthPoints.Add(leaguendx, new Dictionary<int, int>());
                        }
                        // determine the number of points to be made available from the result
                        var clubdx1 = fixday.Fixtures[j].clubid[0];
                        var clubdx2 = fixday.Fixtures[j].clubid[1];
                        var goals1 = fixday.Fixtures[j].score[0];
                        var goals2 = fixday.Fixtures[j].score[1];
                        var clubrating1 = Club.GetAverageRating(clubdx1);
                        var clubrating2 = Club.GetAverageRating(clubdx2);
                        // Both clubs are scored by average rating and goals, so beating a stronger
                        // side is worth more than beating a weaker one.
                        var pointsArr = calculatePointsForManagerAward(clubrating1, clubrating2, goals1, goals2);

                        // A club enters the tally with 0 the first time it appears in a league.
                        if (!monthPoints[leaguendx].ContainsKey(clubdx1))
                        {
                            monthPoints[leaguendx].Add(clubdx1, 0);
                        }
                        if (!monthPoints[leaguendx].ContainsKey(clubdx2))
                        {
                            monthPoints[leaguendx].Add(clubdx2, 0);
                        }
                        // Index 0 of the points list belongs to the first club, index 1 to the
                        // second.
                        monthPoints[leaguendx][clubdx1] += pointsArr[0];
                        monthPoints[leaguendx][clubdx2] += pointsArr[1];
                    }
                }
            }
        }
        // iterate through the tally to determine the manager with the most points in every relevant league
        foreach (var league in monthPoints.Keys)
        {
            // A fresh manager record per league; if no club scores above 0, this record is added
            // with its default fields.
            var manager = new Manager();
            // Only a strictly higher total replaces the leader, so on a tie the club met first in
            // the dictionary's order keeps the award.
            var maxPoints = 0;
            foreach (var club in monthPoints[league].Keys)
            {
                if (monthPoints[league][club] > maxPoints)
                {
                    var managerid = Club.GetManagerID(club);
                    var managerName = ManagerData.GetName(managerid);
                    // The division is read from the club, not from the league key used for the
                    // tally.
                    var intLeague = Club.GetDivision((short)club);

                    manager.division = intLeague;
                    manager.clubID = club;
                    manager.points = monthPoints[league][club];
                    manager.managerName = managerName;
                    maxPoints = monthPoints[league][club];
                }
            }
            // at this point we have a manager who should receive the award
            g_ManagersOfTheMonth[monthnum].Add(manager);
        }
        // Message 902 carries the full list of winners stored for this month.
        Messages.Add(902, new object[] { g_ManagersOfTheMonth[monthnum] });
    }

    /// <summary>
    /// Returns a two-element list: points for club 1, then club 2.
    /// </summary>
    private List<int> calculatePointsForManagerAward(int club1Rating, int club2Rating, int club1Score, int club2Score)
    {
        int pt1, pt2;
        // The higher-rated club gets 3 for a win and 1 for a draw; the lower-rated club gets 5 for
        // a win and 2 for a draw; a loss gets 0. Example: ratings 70 and 60 with a 1-2 score give
        // [0, 5].
        if (club1Rating > club2Rating)
        {
            if (club1Score > club2Score)
            {
                pt1 = 3;
                pt2 = 0;
            }
            else if (club2Score > club1Score)
            {
                pt1 = 0;
                pt2 = 5;
            }
            else
            {
                pt1 = 1;
                pt2 = 2;
            }
        }
        else if (club2Rating > club1Rating)
        {
            if (club2Score > club1Score)
            {
                pt1 = 0;
                pt2 = 3;
            }
            else if (club1Score > club2Score)
            {
                pt1 = 5;
                pt2 = 0;
            }
            else
            {
                // Here club 2 is the higher-rated side, so club 1 gets the 2 draw points and club
                // 2 gets 1.
                pt2 = 1;
                pt1 = 2;
            }
        }
        else
        {
            // Equal ratings use plain scoring: 3 for a win, 0 for a loss, 1 each for a draw.
            if (club1Score > club2Score)
            {
                pt1 = 3;
                pt2 = 0;
            }
            else if (club2Score > club1Score)
            {
                pt1 = 0;
                pt2 = 3;
            }
            else
            {
                pt1 = 1;
                pt2 = 1;
            }
        }
        // The list always has exactly two entries, which the tally relies on.
        var ptsArr = new List<int>();
        ptsArr.Add(pt1);
        ptsArr.Add(pt2);
        return ptsArr;
    }

    /// <summary>
    /// Returns the earliest date for a team award: the season start for a season award, otherwise
    /// the first day of the month 28 days back.
    /// </summary>
    private DateTime getTeamAwardMinDate(bool isSeason)

    {
        // The same 28-day look-back as the monthly manager award, so both pick the same month.
        var checkdate = CurrentDate.AddSeconds(-(28 * 24 * 60 * 60));
        DateTime outDate;

        if (isSeason)

        {
            // The season start comes from the association of the current user's club for the
            // current season id.
            outDate = Association.GetSeasonStartDate(Club.GetAssociationID(GetCurrentUserClubID()), instance.g_season.SeasonID);
        }
        else
        {
            outDate = checkdate;
            // Subtracting one less than the day of month moves to the 1st, e.g. day 17 minus 16
            // days gives day 1, keeping the time of day.
            outDate = outDate.AddDays(-(outDate.Day - 1));
        }
        return outDate;
    }

}
