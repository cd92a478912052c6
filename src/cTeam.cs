/*
 * Drives one side of the match simulation. prepareNextState rebuilds the on-pitch maps from the
 * squad, and runState passes the current match.engineState to one process method: open play,
 * restarts, cards, injuries, substitutions or lineup. Each process method gives players runs
 * through cPlayer.move. It then writes the next state, its info dictionary, start time, team in
 * play and ball player into the shared cMatch. Spots come from setFormation through formationToPos
 * into formationToBallPos, which caps them at the opponents' offside line and at offsideTrapLine.
 * Players are held by number in players and playerCache and by slot 1–11 in teamPos, and most
 * geometry uses a frame where this side attacks toward +x.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;
using DG.Tweening;
using static cSoccerEngine;

/// <summary>
/// One instance per side. saveState and loadState snapshot and restore it, and both rebuild players
/// and teamPos from the same cPlayer objects held in playerCache rather than creating new ones.
/// </summary>
public class cTeam
{
    /// <summary>
    /// Set in initState to a random value drawn from the engine's generator.
    /// </summary>
    public float debugSubTime;
    
    /// <summary>
    /// Engine that owns the match, match setup, pitch places, movement data and random generator;
    /// every method here reaches the match through it.
    /// </summary>
    private cSoccerEngine soccerEngine;
    /// <summary>
    /// Indexed by charge. checkCharge picks an index from match.pitchSectors, and getChargePos adds
    /// the rule's relPlayers offset to the listed player numbers while that rule is active and its
    /// type is BALL_POS.
    /// </summary>
    public List<cChargeRule> chargeRules;

    /// <summary>
    /// Speed passed when the opposing keeper is sent back to his goal line for a direct free kick.
    /// </summary>
    public const float WALK_SPEED = 4f;

    // Properties
    public string homeAway;
    /// <summary>
    /// Sign of the attacking direction: 1 at construction and negated by changeEnds. dirIndex is
    /// derived from it, so change it only through setGoalDirection or the two will disagree.
    /// </summary>
    public int goalDirection;
    /// <summary>
    /// Current formation in metres, indexed by slot minus one, with the origin at the pitch corner
    /// (x 0..104, y 0..78). formationCompress recentres it on the pitch middle.
    /// </summary>
    public v2d[] formationMetres;
    /// <summary>
    /// Formation squeezed into the own half, refreshed by formationToDefault.
    /// </summary>
    public v2d[] kickOffFormation;
    /// <summary>
    /// Instruction set reloaded from the squad in initState and at the start of every runState. The
    /// free-kick, corner and penalty taker lookups read slot numbers from it.
    /// </summary>
    public cInstructions inst;
    /// <summary>
    /// Fixture data for this side. initState creates one cPlayer per entry of its players array
    /// except the last one.
    /// </summary>
    public SeFixtureInfo.SeFixtureInfoTeamData teamInfo;
    /// <summary>
    /// Movement helper that supplies speeds (randSpeed, jogSpeed, walkSpeed, sprintRange) and the
    /// substitution entry and exit runs.
    /// </summary>
    public cMovement mov;
    /// <summary>
    /// Formation id last applied by setFormation. runState compares it with inst.formationid to
    /// detect a change, and checkCharge matches it against each rule's form list.
    /// </summary>
    public int formationID;
    /// <summary>
    /// Percentage formation from formationGridToPercentage, one entry per slot, with slot 1 at
    /// index 0.
    /// </summary>
    public v2d[] formation;
    /// <summary>
    /// Starting and substitute counts from the match setup, with totalPlayers = numStarting +
    /// numSubs. formationCompress walks numStarting entries of 11-slot arrays, so numStarting is
    /// expected to be at most 11.
    /// </summary>
    public int numStarting;
    public int numSubs;
    public int totalPlayers;

    // Public Variables
    public float offsideTrapLine;
    /// <summary>
    /// Match time of the last calcFreshness pass. prepareNextState runs the pass again once
    /// match.time is more than 60 s past this value.
    /// </summary>
    public float lastFreshnessUpdate;
    /// <summary>
    /// Filled in initState with every fixture player, starters and substitutes alike. The other
    /// methods here only read it, so it keeps the cPlayer objects that players and teamPos are
    /// rebuilt from.
    /// </summary>
    public Dictionary<int, cPlayer> playerCache; // key: playerNum to player Object
    /// <summary>
    /// Players currently simulated, keyed by player number. Rebuilt by prepareNextState from the
    /// squad and by loadState from a save; initState and processInstructions add to it.
    /// </summary>
    public Dictionary<int, cPlayer> players; // key: playerNum to player Object so we can move people off pitch
    /// <summary>
    /// Same players keyed by formation slot 1..11. Slot 1 is the keeper, and many loops here skip
    /// it. This map must be rebuilt together with players so that both describe the same people.
    /// </summary>
    public Dictionary<int, cPlayer> teamPos; // key: teamPos to player Object so we don't iterate through 25 people every frame
    /// <summary>
    /// Index into chargeRules, or -1 when no charge is active. Set by checkCharge and reset by
    /// clearCharge, which setFormation calls.
    /// </summary>
    public int charge;
    /// <summary>
    /// Index derived from goalDirection by cGameutil.convertGoalDir. It selects this side's entry
    /// in places arrays such as goal, penaltySpot and subEntrance, and 1 - dirIndex selects the
    /// other end.
    /// </summary>
    public int dirIndex;
    /// <summary>
    /// Source of the line-up, instructions, availability, cards, injuries and pending substitutions
    /// for this side.
    /// </summary>
    public cSquad squad;


    // Constructor
    public cTeam(string homeAway, SeFixtureInfo.SeFixtureInfoTeamData teamInfo, cSquad squad, cSoccerEngine soccerEngine)
    {

        // Each rule names the formations it applies to (form), the possession bits it accepts, and
        // the player numbers it moves with offsets added to their formation spots. relPlayers keys
        // are player numbers, not slots, because getChargePos looks them up by player.playerNum.
        chargeRules = new List<cChargeRule>
    {
        new cChargeRule { // charge NULL rule - effectively turns this off
            // Rule 0 has no relPlayers, so getChargePos moves nobody while it is active.
            name = "NULL",
            action = 1,
            ballBox = new v2d[] { // area where ball must be for us to run move into this charge
                new v2d(-51, -37),  // bottom left
                new v2d(51, 37)     // top right
            }
        },
        new cChargeRule {
            name = "intoBoxL",
            possession = 1, // attacking rule - only applicable when attacking
            form = new List<int> { 2, 9, 12, 13, 14, 15, 19, 20, 24, 26, 27 }, // formations this is applicable in 
            relPlayers = new Dictionary<int, v2d> { // target x,y positions for formation inferred by charge
                { 7, new v2d(12.645f, -7.8f) },
                { 6, new v2d(10.23f, 1.9f) },
            },
            ballBox = new v2d[] { // area where ball must be for us to run move into this charge
                new v2d(33.875f, -35.25f),  // bottom left
                new v2d(49.125f, -9.0f)     // top right
            },
            type = (int)cSoccerEngine.chargeType.BALL_POS,
        },
        new cChargeRule { // kind of empty triangle box where attackers are most vulernable
            name = "intoBoxR",
            possession = 1,
            form = new List<int> { 2, 9, 12, 13, 14, 15, 19, 20, 24, 26, 27 },
            relPlayers = new Dictionary<int, v2d> {
                { 11, new v2d(13.77f,  6.057f) },
                { 8, new v2d(10.605f, -2.765f) }
            },
            ballBox = new v2d[] { // area where ball must be for us to run move into this charge
                new v2d(49.0f,  36.125f),   // bottom left
                new v2d(40.0f,  8.875f)     // top right
            },
            type = (int)cSoccerEngine.chargeType.BALL_POS,
        },
        new cChargeRule {
            name = "fullbacksRun",
            possession = 1,
            form = new List<int> { 1 },
            relPlayers = new Dictionary<int, v2d> {
                { 3, new v2d(7.25f, -2.235f) },
                { 2, new v2d(12.125f, -0.195f) }
            },
            ballBox = new v2d[] { // area where ball must be for us to run move into this charge
                new v2d(-14.125f, -37.625f),    // bottom left
                new v2d(51.9f, 35f)             // top right
            },
            type = (int)cSoccerEngine.chargeType.BALL_POS,
        },
        new cChargeRule {
            name = "442crossL",
            possession = 1,
            form = new List<int> { 1 },
            relPlayers = new Dictionary<int, v2d> {
                { 6, new v2d(7.25f, -2.235f) },
                { 7, new v2d(11.625f, -9.07f) },
                { 2, new v2d(11f, -0.195f) }
            },
            ballBox = new v2d[] { // area where ball must be for us to run move into this charge
                new v2d(37.875f, -32.75f),    // bottom left
                new v2d(48, -6.375f)          // top right
            },
            type = (int)cSoccerEngine.chargeType.BALL_POS,
        },
        new cChargeRule {
            name = "442crossR",
            possession = 1,
            form = new List<int> { 1 },
            relPlayers = new Dictionary<int, v2d> {
                { 8, new v2d(6.125f, 0.485f) },
                { 11, new v2d(12.625f, 10.195f) },
                { 3, new v2d(12.375f, 0.445f) }
            },
            ballBox = new v2d[] { // area where ball must be for us to run move into this charge
                new v2d(34.125f,  1.375f),  // bottom left
                new v2d(47.875f,  31.375f)  // top right
            },
            type = (int)cSoccerEngine.chargeType.BALL_POS,
        }
    };

        // The constructor only stores references and counts. Formation arrays stay null until
        // initState calls setFormation, so initState must run before any positioning method.
        this.soccerEngine = soccerEngine;

        // Properties:
        this.formationMetres = new v2d[11];
        // Movement helper built from the same engine, so its speeds follow the engine's movement
        // setup.
        this.mov = new cMovement(soccerEngine);

        // Public Variables:
        this.teamInfo = teamInfo;
        this.homeAway = homeAway;
        this.formationID = 0;
        this.formation = null;
        // Reset to null straight after the allocation above. setFormation is what fills it.
        this.formationMetres = null;

        // Counts come from the engine's match setup, not from the squad or fixture.
        this.numStarting = soccerEngine.matchSetup.playerSetup.starting;
        this.numSubs = soccerEngine.matchSetup.playerSetup.subs;
        this.totalPlayers = this.numStarting + this.numSubs;

        // The own goal line in the pitch frame (half of the 104 m length), so the trap places no
        // limit on players.
        this.offsideTrapLine = -52f;
        this.lastFreshnessUpdate = 0f;
        // No charge until checkCharge picks one.
        this.charge = -1;
        this.playerCache = new Dictionary<int, cPlayer>();
        this.players = new Dictionary<int, cPlayer>();
        this.goalDirection = 1;
        this.teamPos = new Dictionary<int, cPlayer>();
        // Default direction. initState replaces both values through setGoalDirection.
        this.dirIndex = cGameutil.convertGoalDir(this.goalDirection, 0, 1);

        this.squad = squad;
    }


    /// <summary>
    /// Looks up the opposing side through soccerEngine.otherTeam on this side's home/away code.
    /// </summary>
    public cTeam getOtherTeam()
    {
        string otherTeamHA = soccerEngine.otherTeam(this.homeAway);
        return soccerEngine.match.teams[otherTeamHA];
    }



    /// <summary>
    /// Copies game-side tactics (TacticAction) into the engine's cTactics in place and returns the
    /// same object. The game side counts players from 0 and the engine from 1, so each
    /// player-reference field gets +1. Per-player instructions move into slots 1..numStarting, and
    /// plyix, the slot of each player, is inverted into lineUp.
    /// </summary>
    public cTactics fillSETacticsFromTacticObject(cTactics tactics, TacticAction tacticinfo)
    {
        // Writes go straight into tactics.inst and tactics.lineUp, so both must be non-null on
        // entry; manageAITactics allocates them before calling.
        cInstructions instData = tactics.inst;
        int[] lineUp = tactics.lineUp;

        instData.attackingstyle = tacticinfo.attackingstyle;
        // +1 turns the zero-based game index into an engine number. Example: captain 0 becomes 1.
        instData.captain = tacticinfo.captain + 1;
        instData.cornertaker = tacticinfo.cornertaker + 1;
        instData.counterattack = tacticinfo.counterattack;
        instData.deadballtaker = tacticinfo.deadballtaker + 1;
        instData.formationid = tacticinfo.formationid;
        instData.menbehindball = tacticinfo.menbehindball;
        instData.mentality = tacticinfo.mentality;
        instData.passingstyleid = tacticinfo.passingstyleid;
        instData.penaltytaker = tacticinfo.penaltytaker + 1;
        instData.playmaker = tacticinfo.playmaker + 1;
        instData.playoffside = tacticinfo.playoffside;
        instData.pressingid = tacticinfo.pressingid;
        instData.tacklingstyle = tacticinfo.tacklingstyle;
        instData.targetman = tacticinfo.targetman + 1;
        instData.tempoid = tacticinfo.tempoid;
        instData.tightmarking = tacticinfo.tightmarking;
        instData.useplaymaker = tacticinfo.useplaymaker;
        instData.usetargetman = tacticinfo.usetargetman;

        int starting = numStarting;
        int total = totalPlayers;

        // With no per-player instructions on the game side, the existing plyrinst is left as it
        // is.
        if (tacticinfo.plyrinst != null)
        {
            if (instData.plyrinst != null)
            {
                for (int i = 0; i < starting; i++)
                {
                    instData.plyrinst[i + 1] = tacticinfo.plyrinst[i];
                }
            }
            else
            {
                // One extra entry so that starter i can sit at index i + 1, leaving index 0 empty.
                instData.plyrinst = new int[starting + 1];
                for (int i = 0; i < starting; i++)
                {
                    instData.plyrinst[i + 1] = tacticinfo.plyrinst[i];
                }
            }
        }

        // lineUp must be longer than the largest plyix value plus one, or the write below throws.
        if (tacticinfo.plyix != null)
        {
            for (int i = 0; i < total; i++)
            {
                // Inverts the mapping. Example: plyix[0] = 3 (player 1 in zero-based slot 3) gives
                // lineUp[4] = 1.
                lineUp[tacticinfo.plyix[i] + 1] = i + 1;
            }
        }

        return tactics;
    }




    /// <summary>
    /// Reverse of fillSETacticsFromTacticObject. It subtracts 1 from each player-reference field
    /// and turns lineUp back into plyix. It also records each slot's fitness, floored, from the
    /// squad. It fills and returns the caller's object, or returns null when that object is null.
    /// </summary>
    public TacticInfo fillTacticObjectFromSETactics(TacticInfo tacticinfo, cTactics tactics)
    {

        if (tacticinfo == null)
        {
            return null;
        }

        cInstructions instData = tactics.inst;
        int[] lineUp = tactics.lineUp;

        tacticinfo.attackingstyle = instData.attackingstyle;
        tacticinfo.captain = instData.captain - 1;
        tacticinfo.cornertaker = instData.cornertaker - 1;
        tacticinfo.counterattack = instData.counterattack;
        tacticinfo.deadballtaker = instData.deadballtaker - 1;
        tacticinfo.formationid = instData.formationid;
        tacticinfo.menbehindball = instData.menbehindball;
        tacticinfo.mentality = instData.mentality;
        tacticinfo.passingstyleid = instData.passingstyleid;
        tacticinfo.penaltytaker = instData.penaltytaker - 1;
        tacticinfo.playmaker = instData.playmaker - 1;
        tacticinfo.playoffside = instData.playoffside;
        tacticinfo.pressingid = instData.pressingid;
        tacticinfo.tacklingstyle = instData.tacklingstyle;
        tacticinfo.targetman = instData.targetman - 1;
        tacticinfo.tempoid = instData.tempoid;
        tacticinfo.tightmarking = instData.tightmarking;
        tacticinfo.useplaymaker = instData.useplaymaker;
        tacticinfo.usetargetman = instData.usetargetman;

        int starting = numStarting;
        int total = totalPlayers;

        cSquad s = this.squad;
        // Slots run 1..totalPlayers, and lineUp[i] is the engine player number in slot i. Example:
        // lineUp[3] = 7 writes plyix[6] = 2 and fitness[2] from player 7.
        for (int i = 1; i <= total; i++)
        { // pitch line up
            int sePlayerNum = lineUp[i];
            tacticinfo.plyix[sePlayerNum - 1] = i - 1;
            // Fitness is stored per slot, not per player, and floored to an int, so 73.9 becomes
            // 73.
            tacticinfo.fitness[i - 1] = (int)Mathf.Floor(s.getFitness(sePlayerNum));
        }
        // Copies the first numStarting per-player instructions as stored in instData, from index 0
        // upward.
        for (int i = 0; i < starting; i++)
        { // positions
            int[] plyrinst = instData.plyrinst;
            tacticinfo.plyrinst[i] = plyrinst[i];
        }

        return tacticinfo;
    }




    /// <summary>
    /// Called with a team code and an event code. For the four listed event codes it first drops
    /// that team's pending tactics. If nothing is pending, it exports the current tactics and event
    /// counts into the shared Game tactic data and asks Team.ChangeTactics for a decision. A
    /// non-zero decision is imported back from g_tacticaction and set on the match.
    /// </summary>
    public void manageAITactics(string team, int type)
    {

        // Without the game singleton there is nowhere to exchange tactics, so the method returns
        // without changes.
        if (Game.instance == null)
        {
            return;
        }

        TacticInfo newTacts = Game.instance.g_tacticinfo;
        cMatch match = soccerEngine.match;

        // Clear the pending changes - apart from inspired moments as they don't actually trigger a sub
        switch (type)
        {
            case 302: // SEND OFF
            case 303: // YELLOW RED CARD
            case 307: // YELLOW CARD
            case 405: // INJURY SUB
                match.clearPendingTactics(team);
                break;
        }

        // homeStats belongs to the team passed in, whichever side it is, and awayStats to its
        // opponent.
        cTeamStats homeStats = match.matchStats.teams[team];
        cTeamStats awayStats = match.matchStats.teams[soccerEngine.otherTeam(team)];
        cTactics tactics = match.getTeamTactics(team, false);

        // While a change is still pending, no new decision is made.
        if (!tactics.pending)
        {
            fillTacticObjectFromSETactics(newTacts, tactics);

            // Set ABS tactic ids
            newTacts.numsubsmade = homeStats.sub.Count;
            // The subsmade, injinfo and redinfo arrays must each have room for these counts, or
            // the loops below throw.
            newTacts.numinj = homeStats.injIDs.Count;
            newTacts.numreds = homeStats.rcIDs.Count;
            newTacts.numreds_opp = awayStats.rcIDs.Count;

            // Set the sub
            for (int i = 0; i < newTacts.numsubsmade; i++)
            {
                newTacts.subsmade[i].plyoff = homeStats.sub[i].playerOff;
            }

            // Set the injuries
            for (int i = 0; i < newTacts.numinj; i++)
            {
                int num = homeStats.injIDs[i];
                // Players are stored zero-based and times in whole minutes. Example: an injury at
                // 1830 s records minute 30.
                newTacts.injinfo[i].plyoff = num - 1;
                // Uses the first recorded injury entry for that player.
                newTacts.injinfo[i].time = (int)Mathf.Floor(homeStats.injInfo[num][0].time / 60f);
            }

            // Set reds
            for (int i = 0; i < newTacts.numreds; i++)
            {
                int num = homeStats.rcIDs[i];
                newTacts.redinfo[i].plyoff = num - 1;
                // rcInfo holds the red-card time in seconds, converted to whole minutes the same
                // way.
                newTacts.redinfo[i].time = (int)Mathf.Floor(homeStats.rcInfo[num] / 60f);
            }

            // Change of tactics
            int myScore = homeStats.score;
            int theirScore = awayStats.score;
            // ChangeTactics takes 1 for the away side and 0 for home, plus the floored minute and
            // both scores.
            int away = 0;
            if (team == "away")
            {
                away = 1;
            }
            int time = (int)Mathf.Floor(match.time / 60);

            int changeType = (int)Team.ChangeTactics(time, myScore, theirScore, away);

            // 0 means keep the current tactics.
            if (changeType != 0)
            {

                // The decision's tactics are read from the shared g_tacticaction.
                TacticAction tacticinfo = Game.instance.g_tacticaction;

                cTactics newSETactics = new cTactics(0, null, null);
                newSETactics.inst = squad.createInstructionData();
                // 19 entries, index 0 left unused. fillSETacticsFromTacticObject writes
                // lineUp[plyix + 1], so every plyix value must stay below 18.
                newSETactics.lineUp = new int[19];
        
                fillSETacticsFromTacticObject(newSETactics, tacticinfo);

                // Overwrite the old tactic
                cSquad.cChanges squadChanges = match.setTeamTactics(newSETactics, team);
            }
        }
    }



    /// <summary>
    /// Sets the direction, then creates a cPlayer numbered from 1 for each fixture entry in
    /// playerCache. Available starters go into players and teamPos, with the slot equal to the
    /// player number. It then loads instructions, applies the formation, builds the kick-off
    /// formation and runs processKickOff once.
    /// </summary>
    public void initState(int goalDirection)
    {

        this.setGoalDirection(goalDirection);

        int playerNum = 1;

        // Stops one entry short of teamInfo.players.Length.
        for (int i = 0, l = this.teamInfo.players.Length - 1; i < l; i++)
        {
            // Dictionary.Add throws on a duplicate key, and playerCache is not cleared here, so
            // calling initState twice on the same team throws.
            playerCache.Add(playerNum, new cPlayer(this, teamInfo, playerNum, soccerEngine));
            playerCache[playerNum].initState();

            // Only numbers 1..numStarting start on the pitch. An unavailable starter leaves his
            // slot empty here rather than being replaced.
            if (playerNum <= numStarting)
            {
                if (squad.isAvailable(playerNum))
                {
                    players.Add(playerNum, playerCache[playerNum]);
                    teamPos.Add(playerNum, playerCache[playerNum]);
                }
            }
            playerNum++;
        }

        this.inst = squad.getCurrentInst();

        // setFormation must run before formationToDefault because it is what fills
        // formationMetres.
        this.setFormation(this.squad.currentInst.formationid);
        this.formationToDefault();

        // processKickOff acts only in states 101 and 6, so at other states this call changes
        // nothing.
        this.processKickOff();

        debugSubTime = soccerEngine.rand.Float();
    }

    /// <summary>
    /// Identity line-up for indexes 0..18 except that entries 15 and 16 are swapped.
    /// debugSetTactics swaps entries in place, so changes build up across calls.
    /// </summary>
    private int[] debugLineup = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 16, 15, 17, 18 };

    /// <summary>
    /// Swaps a random early slot (rand.Int(10) offset by 2) with a random later one (rand.Int(7)
    /// offset by 12) in debugLineup and submits the result as new tactics for this side.
    /// </summary>
    public void debugSetTactics()
    {
        cMatch match = soccerEngine.match;

        // tests
        int p0 = soccerEngine.rand.Int(10) + 2;
        int p1 = soccerEngine.rand.Int(7) + 12;

        int p2tmp = debugLineup[p0];
        debugLineup[p0] = debugLineup[p1];
        debugLineup[p1] = p2tmp;

        cTactics newTactics = new cTactics(0, inst, debugLineup);
        cSquad.cChanges c = match.setTeamTactics(newTactics, this.homeAway);
    }


    /// <summary>
    /// Snapshots the players in the players map, the goal direction and the charge into a
    /// cTeamState. A new object is always built, whatever oldState holds.
    /// </summary>
    public cTeamState saveState(cTeamState oldState = null)
    {
        int total = squad.totalPlayers;

        cPlayer player = null;

        cTeamState saveState = oldState;
        List<cPlayerState> savePlayers = new List<cPlayerState>();

        saveState = new cTeamState();

        // Walks player numbers 1..squad.totalPlayers in order, so saved players come out sorted by
        // number, and any number outside that range is left out.
        for (int i = 1; i <= total; i++)
        { // pitch line up
            if (this.players.ContainsKey(i))
            {
                // Reads from playerCache, which holds the same objects as players.
                player = playerCache[i];
                savePlayers.Add(player.saveState(null));
            }
        }

        saveState.players = savePlayers;
        saveState.goalDirection = this.goalDirection;
        saveState.charge = this.charge;

        return saveState;
    }


    /// <summary>
    /// Rebuilds players and teamPos from a save. Each saved number is looked up in playerCache,
    /// restored, and indexed by the slot the restored player reports, and anyone not in the save
    /// drops out of both maps. The direction is applied last so that dirIndex matches it.
    /// </summary>
    public void loadState(cTeamState state)
    {
        List<cPlayerState> playerSaves = state.players;

        int teamPosNum = 0;

        this.players = new Dictionary<int, cPlayer>();
        this.teamPos = new Dictionary<int, cPlayer>();

        foreach (cPlayerState saveState in playerSaves)
        { // pitch line up
            int num = saveState.playerNum;

            // Add throws if the save lists the same player number twice.
            this.players.Add(num, playerCache[num]);

            this.players[num].loadState(saveState);

            // The slot is read after loadState, so it is the saved slot, not the old one.
            teamPosNum = this.players[num].teamPos;

            this.teamPos[teamPosNum] = playerCache[num];
        }

        this.charge = state.charge;

        this.setGoalDirection(state.goalDirection);
    }

    /// <summary>
    /// Rebuilds players and teamPos from the squad's on-pitch list and line-up before a new engine
    /// state runs, and passes each player the interval and his slot. Freshness is recalculated at
    /// most once per 60 s of match time. For states 303, 405 and 302 it also adds the player named
    /// in nextEngineStateInfo when he belongs to this side.
    /// </summary>
    public void prepareNextState(float nextStateInterval)
    {
        cMatch match = soccerEngine.match;

        this.players = new Dictionary<int, cPlayer>();
        this.teamPos = new Dictionary<int, cPlayer>();

        int playerNum = 0;
        int teamPosNum = 0;

        Dictionary<string, object> nextEngineStateInfo = match.nextEngineStateInfo;

        List<int> pitchLineUp = this.squad.getPlayersOnPitch();
        int l;

        l = pitchLineUp.Count;

        for (int i = 0; i < l; i++)
        { // pitch line up
            playerNum = pitchLineUp[i];
            // currentLineUp maps a player number to his slot.
            teamPosNum = this.squad.currentLineUp[playerNum];
            this.players[playerNum] = this.playerCache[playerNum];
            this.players[playerNum].prepareNextState(nextStateInterval, teamPosNum);
            this.teamPos[teamPosNum] = this.playerCache[playerNum];
        }

        // Recalculate freshness every 60s because it gets expensive with so many loops
        if (this.lastFreshnessUpdate < match.time - 60f)
        {
            // With lastFreshnessUpdate at 0, the first recalculation happens once match.time
            // passes 60 s.
            this.lastFreshnessUpdate = match.time;

            for (int i = 0; i < l; i++)
            { // pitch line up
                playerNum = pitchLineUp[i];
                this.players[playerNum].calcFreshness();
            }
        }


        switch (match.nextEngineState)
        {
            case 303:
            case 405:
            case 302:
                // The info must carry a string "team" and an int "playerNum" for these states;
                // otherwise the casts or lookups throw. This re-adds that player even if the squad
                // no longer lists him on the pitch.
                if ((string)nextEngineStateInfo["team"] == this.homeAway)
                {
                    teamPosNum = this.squad.currentLineUp[(int)nextEngineStateInfo["playerNum"]];
                    this.players[(int)nextEngineStateInfo["playerNum"]] = this.playerCache[(int)nextEngineStateInfo["playerNum"]];
                    this.players[(int)nextEngineStateInfo["playerNum"]].prepareNextState(nextStateInterval, teamPosNum);
                    this.teamPos[teamPosNum] = this.playerCache[(int)nextEngineStateInfo["playerNum"]];
                }

                break;
        }
    }

    /// <summary>
    /// This side's score minus the opponent's, read from match stats; positive when ahead.
    /// </summary>
    public int getGoalDifference()
    {
        cMatch match = soccerEngine.match;
        return match.matchStats.teams[this.homeAway].score - match.matchStats.teams[soccerEngine.otherTeam(this.homeAway)].score;
    }

    /// <summary>
    /// The only place here that writes goalDirection after construction, so dirIndex always follows
    /// it.
    /// </summary>
    public void setGoalDirection(int goalDirection)
    {
        this.goalDirection = goalDirection;
        this.dirIndex = cGameutil.convertGoalDir(this.goalDirection, 0, 1);
    }


    /// <summary>
    /// Reloads instructions and reapplies the formation when the instructed id changed, which also
    /// clears any charge. It then dispatches on the current engine state. States missing from the
    /// switch do nothing here. Each process method checks for itself whether this side should act,
    /// usually by comparing match.teamInPlay with homeAway.
    /// </summary>
    public void runState()
    {
        this.inst = this.squad.getCurrentInst();

        // Change formation
        if (this.formationID != this.inst.formationid)
            this.setFormation(this.inst.formationid);

        switch (this.soccerEngine.match.engineState)
        {
            // 110, 111, 204, 9 and 104 all run processCornerKick, which moves through 110, 111,
            // 204 and 9 in turn.
            case 110:
            case 111:
            case 204:
            case 9:
            case 104:
                this.processCornerKick();
                break;

            case 108:
            case 109:
            case 103:
            case 202:
            case 8:
                this.processGoalKick();
                break;

            case 12:
            case 61:
            case 60:
                this.processKeeperKick();
                break;

            case 107:
            case 102:
            case 7:
                this.processThrowIn();
                break;

            case 101:
            case 6:
                this.processKickOff();
                break;

            case 251:
            case 252:
            case 250:
                this.processLineup();
                break;

            case 62:
            case 1:
            case 13:
                this.processPlayerInControl();
                break;

            case 105:
            case 206:
            case 205:
            case 10:
            case 65:
                this.processFreeKick();
                break;

            case 106:
            case 112:
            case 63:
            case 64:
            case 11:
                this.processPenalty();
                break;

            // 302 and 307 go through processCard, which later hands over to 303; 303 itself runs
            // processSendingOff below.
            case 301:
            case 302:
            case 305:
            case 306:
            case 307:
                this.processCard();
                break;

            case 401:
            case 402:
            case 403:
            case 404:
            case 405:
            case 406:
                this.processInjury();
                break;

            case 303:
                this.processSendingOff();
                break;

            // Substitution and instruction states, all handled by processInstructions.
            case 503:
            case 508:
            case 509:
            case 500:
            case 502:
            case 504:
            case 505:
            case 506:
            case 507:
                this.processInstructions();
                break;

        }
    }

    /// <summary>
    /// Player numbers taken from the players map, not from the squad, minus any in ignore; order
    /// follows dictionary enumeration.
    /// </summary>
    public List<int> getPlayersOnPitch(List<int> ignore = null)
    {
        List<int> list = new List<int>();

        foreach (KeyValuePair<int, cPlayer> pair in this.players)
        {
            int num = pair.Key;
            if (ignore == null || !ignore.Contains(num))
            {
                list.Add(pair.Key);
            }
        }

        return list;
    }

    /// <summary>
    /// Player numbers from teamPos whose XY distance from vPos is strictly below radius, skipping
    /// ignored numbers. Uses current positions (time 0).
    /// </summary>
    public List<int> getPlayersInCircle(v3d vPos, float radius, List<int> ignore = null)
    {
        List<int> list = new List<int>();
        v3d vp = null;
        cPlayer v;
        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            v = pair.Value;
            if (ignore != null && ignore.IndexOf(v.playerNum) != -1)
            {
                continue;
            }
            vp = v.getPosition(0);
            bool testSucceded = false;
            float dist = v3d.xyDistanceTo(vp, vPos);
            if (dist < radius)
            {
                if (!testSucceded)
                {
                    list.Add(v.playerNum);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Same test against the slot map, but it returns the player objects and compares squared
    /// lengths, which avoids a square root. Example: radius 3 gives 9, so a player 2.9 m away is
    /// included and one exactly 3 m away is not.
    /// </summary>
    public List<cPlayer> GetPlayersInCircle (v3d point, float radius)
    {
        float sqrRadius = radius * radius;

        List<cPlayer> inCircle = new List<cPlayer>();

        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer player = pair.Value;
            float sqrDist = v3d.lengthSquared(v3d.sub(player.getPosition(0f), point, true));

            if (sqrDist < sqrRadius)
            {
                inCircle.Add(player);
            }
        }

        return inCircle;
    }

    public void changeEnds()
    {
        // Negates the direction and keeps dirIndex in step through setGoalDirection.
        this.setGoalDirection(-this.goalDirection);
    }

    public void formationToDefault()
    {
        // Recomputes kickOffFormation from formationMetres. This needs setFormation to have run
        // first.
        this.kickOffFormation = this.formationToOwnHalf(this.formationMetres);
    }


    /// <summary>
    /// Turns FormationData grid cells into percentages in formation. Each cell centre is (index +
    /// 0.5) × cell size. The first grid coordinate becomes 100 minus that and is stored as y. The
    /// second is shifted down 28, clamped at 0, stretched by 100 over the spread of the shifted
    /// values and stored as x.
    /// </summary>
    public void formationGridToPercentage(FormationData.FormationDataFor2DPitch formationData)
    {
        Vector2 cellSize = new Vector2();
        Vector2 cellPos = new Vector2();
        cellSize.x = 100 / formationData.numcols;
        cellSize.y = 100 / formationData.numrows;

        float tMinY = 0;
        float tMaxY = 0;
        float tMinX = 0;
        float tMaxX = 0;

        float yScale = 0f;

        this.formation = new v2d[11];

        List<v2d> tPoints = new List<v2d>();

        // -1 marks a min or max that has not been set yet. After the clamp the y values are at
        // least 0, so -1 cannot be a real y.
        tMinY = -1;
        tMaxY = -1;
        tMinX = -1;
        tMaxX = -1;

        for (int i = 0, l = formationData.positions.Length; i < l; i++)
        {
            // Example with 10 columns: index 2 gives 100 - round(2.5 × 10) = 75.
            cellPos.x = 100 - Mathf.Round((formationData.positions[i][0] + 0.5f) * cellSize.x);
            cellPos.y = Mathf.Round((formationData.positions[i][1] + 0.5f) * cellSize.y);

            // Rows below 28 % all land on 0 after the shift and clamp.
            cellPos.y -= 28;
            if (cellPos.y < 0)
            {
                cellPos.y = 0;
            }

            if (cellPos.y < tMinY || tMinY == -1)
            {
                tMinY = cellPos.y;
            }
            if (cellPos.y > tMaxY || tMaxY == -1)
            {
                tMaxY = cellPos.y;
            }

            if (cellPos.x < tMinX || tMinX == -1)
            {
                tMinX = cellPos.x;
            }
            if (cellPos.x > tMaxX || tMaxX == -1)
            {
                tMaxX = cellPos.x;
            }

            // Stored swapped: the shifted second coordinate becomes x and the mirrored first
            // coordinate becomes y.
            tPoints.Add(new v2d(cellPos.y, cellPos.x));
        }

        // Example: shifted values spanning 0 to 50 give yScale 2, so 30 becomes 60. If all values
        // are equal the divisor is 0 and the float result is infinite.
        yScale = 100f / (tMaxY - tMinY);

        for (int i = 0; i < tPoints.Count; i++)
        {
            // formation has 11 entries, so more than 11 grid positions would overflow it.
            formation[i] = new v2d(
                Mathf.Round(tPoints[i].x * yScale),
                tPoints[i].y
            );
        }
    }

    /// <summary>
    /// Finds which of this side's slot players first reaches a sampled ball path. ballPoints holds
    /// the samples, idxList the usable sample indexes, and first the last idxList entry to
    /// consider. Players within 15 m of the path's midpoint are tried before the rest. The result
    /// is the last player who narrowed first, or no player together with lowestNeg.
    /// </summary>
    public cInterception checkInterception(v3d[] ballPoints, List<int> idxList, float timeStep, int first, float tolerance = 0, List<int> ignorePlayers = null, float speed = 0)
    {

        // A negative limit means there is no path to test.
        if (first < 0)
        {
            return new cInterception(null, -1);
        }

        List<int> customIgnore = ignorePlayers;
        cPlayer player = null;
        float lowestNeg = -100000;

        // Midpoint of the first usable sample and the latest one still in range. Distance to this
        // point decides which list a player goes into.
        v3d vPos = v3d.add(ballPoints[idxList[0]], ballPoints[idxList[first]], true);
        vPos = v3d.scale(vPos, 0.5f, false);

        List<cPlayer> closeList = new List<cPlayer>();
        List<cPlayer> farList = new List<cPlayer>();

        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer p = pair.Value;
            if (customIgnore != null && customIgnore.IndexOf(p.playerNum) != -1)
            {
                continue;
            }
            float lsq = v3d.lengthSquared(v3d.sub(p.getPosition(0f), vPos, true));
            // 225 is 15 squared, so players within 15 m count as close.
            if (lsq < 225f)
            {
                closeList.Add(p);
            }
            else
            {
                farList.Add(p);
            }
        }


        int c = closeList.Count - 1;
        float runSpeed = speed;
        // speed 0 means each player runs at his own maxSpeed; any other value is used for
        // everyone.
        bool doStepSpeed = speed == 0;
        for (int i = c; i >= 0; i--)
        {

            cPlayer p = closeList[i];
            if (doStepSpeed)
            {
                runSpeed = p.maxSpeed();
            }
            float intercept = p.interceptPointList(idxList, ballPoints, first, timeStep, tolerance, runSpeed);
            // Negative results are failure values. The one nearest zero is kept for the caller.
            if (intercept < 0)
            {
                if (intercept > lowestNeg)
                {
                    lowestNeg = intercept;
                }

            }
            else
            {
                // A success shortens the window, so each later player is only tested against the
                // earlier part of the path.
                first = (int)intercept;
                player = p;
            }
        }

        c = farList.Count - 1;
        // Far players are tested against the window already shortened by any close player who
        // succeeded.
        for (int i = c; i >= 0; i--)
        {

            cPlayer p = farList[i];
            if (doStepSpeed)
            {
                runSpeed = p.maxSpeed();
            }
            float intercept = p.interceptPointList(idxList, ballPoints, first, timeStep, tolerance, runSpeed);
            if (intercept < 0)
            {
                if (intercept > lowestNeg)
                {
                    lowestNeg = intercept;
                }

            }
            else
            {
                first = (int)intercept;
                player = p;
            }
        }
        if (player != null)
        {
            return new cInterception(player, first);
        }

        // No interceptor: index -1 and the least negative failure value.
        return new cInterception(null, -1, lowestNeg);
    }



    /// <summary>
    /// Same search as findOffsideLine, but each player's x comes from the supplied formation by
    /// slot instead of from his current position. It is used to predict where the line will be once
    /// players reach their spots. The ball position is in the same frame as the formation.
    /// </summary>
    public float findDestOffsideLine(v2d[] formation, v3d ballPos)
    {
        int total = totalPlayers;
        float ballX = ballPos.vx;

        cPlayer secondLast = null;
        cPlayer last = null;
        float secondLastX = 0f;
        float lastX = 0f;

        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer p = pair.Value;
            // The caller passes the opponent's formationToPos output, which is in that team's own
            // frame.
            float perX = formation[p.teamPos - 1].x;
            if (last == null || perX < lastX)
            {
                if (lastX < secondLastX)
                {
                    secondLast = last;
                    secondLastX = lastX;
                }
                last = p;
                lastX = perX;
            }
            else if (secondLast == null || perX < secondLastX)
            {
                secondLast = p;
                secondLastX = perX;
            }
        }

        // The second-last value is raised to at least the last one.
        secondLastX = Mathf.Max(secondLastX, lastX);
        ballX = Mathf.Min(ballX, secondLastX);

        // The line is the ball or the second-last defender, whichever is nearer the defending
        // goal, negated into the attackers' frame. Example: second-last at -20 and ball at -35
        // give -35, returned as 35.
        return -ballX;
    }


    /// <summary>
    /// Offside line this side sets, computed from current positions in its own frame and returned
    /// negated into the attackers' frame. Example: second-last defender at x = -30 and ball at x =
    /// -10 give min(-10, -30) = -30, returned as 30.
    /// </summary>
    public float findOffsideLine()
    {
        int total = totalPlayers;
        cBall ball = (this.soccerEngine.match.ball);

        // Ball and players are both converted with this side's direction, so a smaller x is nearer
        // this side's goal.
        v3d ballPos = v3d.pitchPos(goalDirection, ball.getPosition(0f));
        float ballX = ballPos.vx;

        cPlayer secondLast = null;
        cPlayer last = null;
        float secondLastX = 0f;
        float lastX = 0f;

        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer p = pair.Value;
            v3d vpos = v3d.pitchPos(goalDirection, p.getPosition(0f));
            if (last == null || vpos.vx < lastX)
            {
                if (lastX < secondLastX)
                {
                    secondLast = last;
                    secondLastX = lastX;
                }
                last = p;
                lastX = vpos.vx;
            }
            else if (secondLast == null || vpos.vx < secondLastX)
            {
                secondLast = p;
                secondLastX = vpos.vx;
            }
        }

        secondLastX = Mathf.Max(secondLastX, lastX);
        ballX = Mathf.Min(ballX, secondLastX);

        return -ballX;
    }





    /// <summary>
    /// Checks a pass from kicker to receiverNum. It only applies when the receiver is on this side
    /// and is not the kicker. If the receiver's current x is beyond the opponents' line plus a
    /// random allowance, it returns an offside result. Otherwise it returns null.
    /// </summary>
    public cPlayResult checkOffsideNew (cPlayer kicker, int receiverNum, string receiverTeam, float time)
    {

        cPlayResult result = null;

        cMatch match = soccerEngine.match;
        cTeam oTeam = match.teams[soccerEngine.otherTeam(this.homeAway)];

        v3d kickerpos = v3d.pitchPos(this.goalDirection, kicker.getPosition(0f));

        if (receiverTeam == homeAway && (kicker.playerNum != receiverNum))
        {
            cPlayer receiver = this.players[receiverNum];
            float offsideLine = oTeam.findOffsideLine();
            // Allowance of rand.Float() × 1.2 m added to the line before the test.
            offsideLine += soccerEngine.rand.Float() * 1.2f;
            v3d receiverpos = v3d.pitchPos(this.goalDirection, receiver.getPosition(0f));
            if (receiverpos.vx > offsideLine)
            {
                // The foul spot is the receiver's position at the given time, clamped 0.5 m inside
                // the pitch, while the test used his current position.
                v3d foulPos = receiver.getPosition(time);
                match.clampToPitch(foulPos, 0.5f);
                Dictionary<string, object> infoOffside = new Dictionary<string, object>() {
                        { "type", "offside" },
                        { "t", match.time },
                        { "foulPos", foulPos }
                    };
                // Engine state 1 with offside info. The play stays with this side and the receiver
                // is on the ball.
                result = new cPlayResult()
                {
                    t = time,
                    engineState = 1,
                    engineStateInfo = infoOffside,
                    teamInPlay = this.homeAway,
                    playerOnBall = receiver.playerNum
                };
                return result;
            }
        }

        return result;
    }



    /// <summary>
    /// Slot player with the lowest getInterceptPointTime to vPoint, skipping player number 1 and
    /// any ignored numbers. If nobody beats the starting 10000 s, it returns a null player and
    /// 10000.
    /// </summary>
    public cClosestPlayer firstToPoint(v3d vPoint, List<int> ignore = null)
    {
        cPlayer retPlayer = null;
        float time = 10000;
        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer p = pair.Value;
            if (p.playerNum == 1)
            {
                continue;
            }
            if (ignore != null && ignore.IndexOf(p.playerNum) != -1)
            {
                continue;
            }
            float t = p.getInterceptPointTime(vPoint);
            if (t < time)
            {
                time = t;
                retPlayer = p;
            }
        }
        return new cClosestPlayer(retPlayer, time);
    }

    /// <summary>
    /// Same search over a given list with no exclusions. An empty list gives a null player and
    /// 10000.
    /// </summary>
    public cClosestPlayer firstToPointList(v3d vPoint, List<cPlayer> include)
    {
        cPlayer retPlayer = null;
        float time = 10000;
        int c = include.Count;
        for (int i = 0; i < c; i++)
        {
            cPlayer p = include[i];
            float t = p.getInterceptPointTime(vPoint);
            if (t < time)
            {
                time = t;
                retPlayer = p;
            }
        }
        return new cClosestPlayer(retPlayer, time);
    }


    /// <summary>
    /// Sends this side's quickest player to where the attacker will be after t seconds, or after
    /// 1.7 s when time is 0. It links the two through blockerNum and debugMarkee and returns the
    /// defender. Pressing settings can rule the block out, and then it returns null.
    /// </summary>
    public cPlayer block(cPlayer attacker, float time = 0f)
    {
        // These are this side's tactics, the blocking side, despite the variable name.
        cTactics attackingTactics = soccerEngine.match.getTeamTactics(this.homeAway);
        cInstructions inst = attackingTactics.inst;
        int pressingID = inst.pressingid;
        float t = time;

        if (t == 0)
        {
            t = 1.7f;
        }

        // Attacker position in the attacker's own frame, so x grows toward this side's goal.
        // Pressing 1 only blocks from x 15 on, pressing 2 from x -10 on, and other ids always
        // block.
        v3d attackerPos = v3d.pitchPos(attacker.team.goalDirection, attacker.getPosition(0f));

        if (pressingID == 1)
        {
            if (attackerPos.vx < 15)
            {
                return null;
            }
        }
        else if (pressingID == 2)
        {
            if (attackerPos.vx < -10)
            {
                return null;
            }
        }

        v3d vPoint = attacker.getPosition(t);
        List<int> ignore = new List<int>();
        // An empty ignore list, so any slot player other than number 1 can be chosen.
        cClosestPlayer defenderClosest = this.firstToPoint(vPoint, ignore);

        cPlayer defender = defenderClosest.player;
        float bTime = defender.move(vPoint, (int)cPlayer.runType.INSTRUCTION, defender.maxSpeed());


        /* SHORTEN RUN TO MATCH T */
        if (time > 0 && bTime > 0 && bTime < time)
        {
            // Only when the caller gave a time: a run ending before it is stretched by time /
            // run.stop so that the defender arrives as the attacker does. Example: a 1.2 s run
            // with time 2 s is scaled by about 1.67. The guard keeps the divisor away from zero.
            if (defender.run.stop > 0.0001f)
            {
                cRun.scale(defender.run, time / defender.run.stop);
            }
        }

        attacker.blockerNum = defender.playerNum;
        defender.debugMarkee = attacker.playerNum + 100;

        return defender;
    }




    /// <summary>
    /// Same pressing gate as block but applied to a point. Pressing 1 only answers within 25 m of
    /// the goal point from places.goal[0] mapped with -goalDirection, and pressing 2 only up to x =
    /// 10 in this side's frame. Otherwise it returns the first player to vPoint.
    /// </summary>
    public cClosestPlayer checkBlock(v3d vPoint)
    {
        cTactics attackingTactics = soccerEngine.match.getTeamTactics(this.homeAway);
        cInstructions inst = attackingTactics.inst;
        int pressingID = inst.pressingid;
        v3d vPosPitch = v3d.pitchPos(goalDirection, vPoint, true);

        if (pressingID == 1)
        {
            v3d opponentGoal = v3d.pitchPos(-goalDirection, soccerEngine.places.goal[0], true);

            float dist = v3d.dist(opponentGoal, vPosPitch);

            if (dist > 25f)
            {
                return null;
            }
        }
        else if (pressingID == 2)
        {
            if (vPosPitch.vx > 10)
            {
                return null;
            }
        }

        cClosestPlayer defenderClosest = this.firstToPoint(vPoint, null);
        return defenderClosest;
    }





    /// <summary>
    /// Picks from defenders the one quickest to a spot 2.5 m from vPoint toward x = -52 ×
    /// goalDirection, this side's goal centre. He walks there at half his max speed and full
    /// acceleration. Returns that player, or null for an empty list.
    /// </summary>
    public cPlayer standoffDefend(v3d vPoint, List<cPlayer> defenders)
    {
        float goalX = 52f * (float)(-goalDirection);
        v3d vGoal = new v3d(goalX, 0f, 0f);
        v3d vDir = v3d.sub(vGoal, vPoint, true);
        v3d.setLengthXY(vDir, 2.5f, false);
        v3d.add(vDir, vPoint, false);
        // vDir ends up as the standoff spot itself, not a direction.
        cClosestPlayer defenderClosest = this.firstToPointList(vDir, defenders);
        cPlayer defender = defenderClosest.player;
        if (defender != null)
        {
            defender.move(vDir, (int)cPlayer.runType.INSTRUCTION, defender.maxSpeed() * 0.5f, 0f, defender.maxAccel());
        }
        return defender;
    }



    /// <summary>
    /// Starts at 0.5. Tempo 1 lowers it by 0.25 and tempo 3 raises it by 0.25. A losing side adds
    /// 0.25 × ratio and a winning side subtracts 0.15 × ratio. The result is not clamped: slow
    /// tempo while winning at 90 minutes gives about 0.08, and normal tempo while losing then gives
    /// about 0.78.
    /// </summary>
    public float getUrgency()
    {

        cMatch match = soccerEngine.match;

        float urgency = 0.5f;

        cTactics tactics = soccerEngine.match.getTeamTactics(this.homeAway);
        cInstructions inst = tactics.inst;
        int tempo = inst.tempoid;

        if (tempo == 1)
        {
            urgency -= 0.25f;
        }
        else if (tempo == 3)
        {
            urgency += 0.25f;
        }

        // Match time over 80 minutes, at least 1. For example, 90 minutes (5400 s) gives 1.125.
        float ratio = Mathf.Max(1f, match.time / (80f * 60f));
        // Uses match.homeScore and awayScore, then flips the sign for the away side so positive
        // means this side leads.
        int scoreDif = match.homeScore - match.awayScore;

        if (homeAway == "away")
        {
            scoreDif *= -1;
        }

        if (scoreDif < 0)
        {
            urgency += ratio * 0.25f;
        }
        else if (scoreDif > 0)
        {
            urgency -= ratio * 0.15f;
        }

        return urgency;
    }

    /// <summary>
    /// Slot players whose world x times the given direction is below xpos. The direction is a
    /// parameter rather than goalDirection, so the caller picks the frame.
    /// </summary>
    public List<cPlayer> GetPlayersBehindLine(float xpos, int goalDirection)
    {
        int total = totalPlayers;
        List<cPlayer> retArr = new List<cPlayer>();

        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer p = pair.Value;
            v3d pos = p.getPosition(0f);
            if (pos.vx * goalDirection < xpos)
            {
                retArr.Add(p);
            }
        }
        return retArr;
    }


    /// <summary>
    /// Breakpoint pairs (pass distance, score) for cGameutil.scoreFromArray. Up to 15 m scores -1,
    /// 25 to 40 m scores positive with 1.5 at 30 m, and 45 m scores -1.
    /// </summary>
    public float[] longBallDist = new float[]{
        0f, -1f,
        15f, -1f,
        20f, 0f,
        25f, 1f,
        30f, 1.5f,
        40f, 1f,
        45f, -1f,
    };
    /// <summary>
    /// Pairs (forward gain, score): a 50 m backward pass scores -1, 10 m forward 0, 30 to 50 m
    /// forward 1, and 55 m forward -1 again.
    /// </summary>
    public float[] longBallForward = new float[]{
        -50f, -1f,
        10f, 0f,
        30f, 1f,
        50f, 1f,
        55f, -1f,
    };
    /// <summary>
    /// Pairs (kicker pitch x, score): kickers at x -25 or deeper score 1, and from -20 forward they
    /// score 0.
    /// </summary>
    public float[] longBallAbsPos = new float[]{
        -53f, 1f,
        -25f, 1f,
        -20f, 0f,
        53f, 0f,
    };
    /// <summary>
    /// Pairs (y, score) for the two-wings style: 1 at 0 to 15 and 40 to 100, and 0 at 20 to 35.
    /// </summary>
    public float[] longBallSideBothFlanks = new float[]{
        0f, 1f,
        15f, 1f,
        20f, 0f,
        35f, 0f,
        40f, 1f,
        100f, 1f,
    };
    /// <summary>
    /// Middle style is the inverse of the two-wings table: 1 at 20 to 35 and 0 elsewhere.
    /// </summary>
    public float[] longBallSideMiddle = new float[]{
        0f, 0f,
        15f, 0f,
        20f, 1f,
        35f, 1f,
        40f, 0f,
        100f, 0f,
    };
    /// <summary>
    /// Right-wing table: 0 at 0, rising to 1 from 60 on.
    /// </summary>
    public float[] longBallSideRightFlank = new float[]{
        0f, 0f,
        60f, 1f,
        80f, 1f,
        100f, 1f,
    };
    /// <summary>
    /// Left-wing table: 1 up to 20, falling to 0 from 80 on.
    /// </summary>
    public float[] longBallSideLeftFlank = new float[]{
        0f, 1f, 20f, 1f, 80f, 0f, 100f, 0f,
    };

    /// <summary>
    /// Chooses the best long-ball target among this side's slot players. Each mate is scored from
    /// distance, forward gain and the kicker's own depth, plus a wing bias when the kicker is in
    /// midfield. The score is then multiplied by a passing-style weight. Returns player, score ×
    /// 0.3 and an error radius, or null. kickType 2 uses free-kick skill for the error.
    /// </summary>
    public Dictionary<string, object> longBallScore(cPlayer kicker, int kickType)
    {
        // kickType 1 = longpassing, 2 = freekick, 3 = keepers

        float distW = 10f;
        float forwardW = 30f;
        float absPosW = 30f;

        float noneW = 5f;
        float longW = 10f;
        float forwardPassW = 100f;
        float directW = 385f;
        float longBallSideBias = 100f;

        float maxErrReturn = 5.9f; // low passing score
        float maxErrLong = 6.9f; // low passing score
        float maxErrFreekick = 2.9f; // low freekick score
        float maxErrFreekickLong = 4.9f; // low freekick score

        int c = totalPlayers;

        float bestScore = -100000;
        cPlayer bestMatePlayer = null;
        float bestMateDist = 0;

        // 52 is half the 104 m pitch length, so this is the opposing goal line in the kicker's
        // frame, not a real offside line.
        float offsideLine = 52f;
        int direction = this.goalDirection;

        v3d kPitchPos = v3d.pitchPos(direction, kicker.getPosition(0f));

        cTactics attackingTactics = soccerEngine.match.getTeamTactics(this.homeAway);
        cInstructions inst = attackingTactics.inst;
        int tempo = inst.tempoid;
        int mentality = inst.mentality;
        int passType = inst.passingstyleid; // 1 = short, 2 = normal, 3 = long, 4 = direct
        int attackingStyle = inst.attackingstyle; // 1 = mixed, 2 = side both, 3 = left, 4 = right, 5 = middle
        int playmaker = inst.playmaker;
        int targetman = inst.targetman;

        // Vector from the kicker to the far goal line with y reduced to two thirds. Under 17 m the
        // kicker is too close for a long ball. Example: a kicker at (40, 0) gives length 12 and
        // the method returns null.
        v3d returnBall = new v3d(offsideLine - kPitchPos.vx, kPitchPos.vy * 0.66f, 0f);
        if (v3d.length(returnBall) < 17f)
        {
            return null;
        }

        float errMod = 1f;

        // Depends only on the kicker, so it is computed once and added to every mate's score.
        float typea = cGameutil.scoreFromArray(kPitchPos.vx, longBallAbsPos) * absPosW;

        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer p = pair.Value;

            if (p == kicker)
            {
                continue;
            }

            // Each mate is judged where he will be in 0.7 s.
            v3d mPitchPos = v3d.pitchPos(direction, p.getPosition(0.7f));

            // don't split the defender and knock back with no gain
            if (Mathf.Abs(mPitchPos.vy) < 17 && offsideLine + mPitchPos.vx < 14f)
            {
                // Skips mates within 17 m of the centre line sideways and deep in their own half:
                // 52 + x < 14 means x < -38.
                continue;
            }

            v3d vdiff = v3d.sub(mPitchPos, kPitchPos, true);
            float dist = v3d.length(vdiff);

            float typeb = cGameutil.scoreFromArray(dist, longBallDist);
            float typec = cGameutil.scoreFromArray(vdiff.vx, longBallForward);

            // Distance weighs 10 and forward gain 30; typea already includes its weight of 30.
            float score = typeb * distW + typec * forwardW + typea;


            // prefer long balls in half of opposition
            if (kPitchPos.vx > -offsideLine + 15 && kPitchPos.vx < offsideLine - 20)
            {
                // With offsideLine 52, this window is a kicker x between -37 and 32.
                float y = mPitchPos.vy;
                float typed = 0;
                switch (attackingStyle)
                {
                    case 2:
                        typed = cGameutil.scoreFromArray(y, longBallSideBothFlanks);
                        break;
                    case 3:
                        typed = cGameutil.scoreFromArray(y, longBallSideLeftFlank);
                        break;
                    case 4:
                        typed = cGameutil.scoreFromArray(y, longBallSideRightFlank);
                        break;
                    case 5:
                        typed = cGameutil.scoreFromArray(y, longBallSideMiddle);
                        break;
                    default:
                        break;
                }

                score += typed * longBallSideBias;
            }

            // prefer long balls (thrown and kicked)
            switch (passType)
            { // 3 = long, 4 = direct
                case 1: // short
                    score *= noneW;
                    break;
                case 2: // normal
                    score *= longW;
                    break;
                case 3:
                    score *= forwardPassW;
                    // Long and direct styles double the error radius later through errMod, and
                    // unknown style ids take the direct weight. passType is the same for every
                    // mate, so this positive multiplier changes the returned score but not which
                    // mate wins.
                    errMod = 2f;
                    break;
                default:
                case 4:
                    score *= directW;
                    errMod = 2f;
                    break;
            }

            // Strict > keeps the first of equal scores, and the -100000 start lets any real score
            // win.
            if (score > bestScore)
            {
                bestScore = score;
                bestMatePlayer = p;
                bestMateDist = dist;
            }
        }

        if (bestMatePlayer != null)
        {
            float errorRadius = 0f;
            if (kickType != 2)
            {
                // Interpolates between maxErrLong at skill 0 and maxErrReturn at skill 1 using the
                // chosen target's longPassing. This is scaled by a tenth of the distance and by
                // errMod. Example: skill 0.5 at 30 m with normal style gives 6.4 × 3 = 19.2.
                errorRadius = (maxErrLong - (maxErrLong - maxErrReturn) * bestMatePlayer.attributes.longPassing) * bestMateDist * 0.1f * errMod;
            }
            else
            { // freekick 
                // Free kicks use the target's freekicks skill between 4.9 and 2.9 and no errMod.
                // Example: skill 1 at 20 m gives 2.9 × 2 = 5.8.
                errorRadius = (maxErrFreekickLong - (maxErrFreekickLong - maxErrFreekick) * bestMatePlayer.attributes.freekicks) * bestMateDist * 0.1f;
            }

            Dictionary<string, object> ret = new Dictionary<string, object>()
        {
            { "player", bestMatePlayer },
            { "score", bestScore * 0.3f },
            { "errorRadius", errorRadius }
        };

            return ret;
        }
        return null;
    }

    /// <summary>
    /// Lists mates worth a pass into space. Each outfield mate's position 0.7 s ahead is pushed
    /// forward, then scored on forward gain, distance and forward speed, plus a wing bias in
    /// midfield. Every mate whose score exceeds threshold is returned with score, player, world
    /// target and error, in teamPos order.
    /// </summary>
    public List<Dictionary<string, object>> spaceBallScore(cPlayer kicker, float threshold)
    {
        float diffW = 8f;
        float distW = 1f;
        float velW = 2f;

        float hullW = 10f;

        float maxErr = 0.2f;
        float passingW = 0.5f;

        List<Dictionary<string, object>> retArr = new List<Dictionary<string, object>>();

        float offsideLine = 52;
        int direction = this.goalDirection;

        v3d kPitchPos = v3d.pitchPos(direction, kicker.getPosition(0f));

        cTactics attackingTactics = soccerEngine.match.getTeamTactics(this.homeAway);
        cInstructions inst = attackingTactics.inst;
        int attackingStyle = inst.attackingstyle;

        // Error weight falls from 0.5 to 0.2 as the kicker's longPassing rises from 0 to 1.
        // Example: 0.5 gives 0.35.
        float respW = (passingW - (passingW - maxErr) * kicker.attributes.longPassing);

        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer p = pair.Value;

            // Skips slot 1 and the kicker himself.
            if (p.teamPos == 1 || p == kicker)
            {
                continue;
            }

            v3d mPitchPos = v3d.pitchPos(direction, p.getPosition(0.7f));

            // find real pos (extrapolate on x some)
            float extrapX = 10;
            // Within 30 m of the goal line the 10 m push shrinks in proportion. Example: a mate at
            // x = 37 is 15 m short, so extrapX = 10 × 15 / 30 = 5.
            if (mPitchPos.vx + 30 > offsideLine)
            {
                extrapX *= (offsideLine - mPitchPos.vx) / 30f;
            }
            mPitchPos.vx += extrapX;

            v3d vdiff = v3d.sub(mPitchPos, kPitchPos, true);
            // Forward gain is scored from -10 at 60 m back to 10 at 60 m forward.
            float typea = cGameutil.scoreFromArray(vdiff.vx, spaceBallDiff);

            float a = v3d.length(vdiff);
            // 10 m or less scores -1, 11 to 30 m scores 1, and 31 m or more scores -1.
            float typeb = cGameutil.scoreFromArray(a, spaceBallDist);

            // Velocity in the pitch frame, so positive vx means running toward the opposing goal.
            v3d vel = v3d.pitchPos(direction, p.getVelocity(0f), true);
            float typec = cGameutil.scoreFromArray(vel.vx, spaceBallVel);

            float score = typea * diffW + typeb * distW + typec * velW;

            // prefer long balls in half of opposition
            if (kPitchPos.vx > -offsideLine + 15 && kPitchPos.vx < offsideLine - 20)
            {
                float y = mPitchPos.vy;
                float typed = 0f;
                switch (attackingStyle)
                {
                    case 2:
                        typed = cGameutil.scoreFromArray(y, spaceBallSideBothFlanks);
                        break;
                    case 3:
                        typed = cGameutil.scoreFromArray(y, spaceBallSideLeftFlank);
                        break;
                    case 4:
                        typed = cGameutil.scoreFromArray(y, spaceBallSideRightFlank);
                        break;
                    case 5:
                        typed = cGameutil.scoreFromArray(y, spaceBallSideMiddle);
                        break;
                }

                score += typed * hullW;
            }
            // 0.5f + 100f is 100.5, so every score is multiplied by 100.5 before the threshold
            // test.
            score *= 0.5f + 100f;

            Dictionary<string, object> ret;

            if (score > threshold)
            {
                ret = new Dictionary<string, object>()
            {
                { "score", score },
                { "player", p },
                { "target", v3d.pitchPos(direction, mPitchPos, true) },
                { "error", respW * a * 0.1f },
            };

                retArr.Add(ret);
            }
        }

        return retArr;
    }

    /// <summary>
    /// Pairs (forward gain, score) with just two breakpoints: -60 m scores -10 and 60 m scores 10.
    /// </summary>
    public float[] spaceBallDiff = new float[]{
        -60.0f, -10.0f,
        60.0f, 10.0f,
    };
    /// <summary>
    /// Pairs (distance, score): -1 up to 10 m, 1 from 11 to 30 m, and -1 again from 31 m.
    /// </summary>
    public float[] spaceBallDist = new float[]{
        0.0f, -1.0f,
        10.0f, -1.0f,
        11.0f, 1.0f,
        30.0f, 1.0f,
        31.0f, -1.0f,
        45.0f, -1.0f,
    };
    /// <summary>
    /// Pairs (forward speed, score): -20 gives -10, 0 gives -1, and 10 or more gives 1.
    /// </summary>
    public float[] spaceBallVel = new float[]{
        -20f, -10f, 0, -1, 10f, 1, 20f, 1f,
    };
    /// <summary>
    /// Wing-bias tables with the same shapes as the long-ball ones, used by spaceBallScore.
    /// </summary>
    public float[] spaceBallSideBothFlanks = new float[]{
        0f, 1f,
        15f, 1f,
        20f, 0f,
        35f, 0f,
        40f, 1f,
        100f, 1f,
    };
    public float[] spaceBallSideMiddle = new float[]{
        0f, 0f,
        15f, 0f,
        20f, 1f,
        35f, 1f,
        40f, 0f,
        100f, 0f,
    };
    public float[] spaceBallSideRightFlank = new float[]{
        0f, 0f,
        60f, 1f,
        80f, 1f,
        100f, 1f,
    };
    public float[] spaceBallSideLeftFlank = new float[]{
        0f, 1f, 20f, 1f, 80f, 0f, 100f, 0f,
    };

    /// <summary>
    /// Pairs (distance from ball, multiplier) used by formationToBallPos to pull spots toward the
    /// ball: 1 at 0 m, 0.75 at 10 m, 0.5 at 18 m, 0.7 at 35 m, and 1 from 40 m. Mid-range players
    /// are drawn in most, and distant ones keep their spots.
    /// </summary>
    private float[] pullDist = new float[] {
            0.0f, 1.0f,
            10.0f, 0.75f,
            18.0f, 0.5f,
            35.0f, 0.7f,
            40.0f, 1.0f,
            100.0f, 1.0f,
     };




    /// <summary>
    /// Open play for the side in possession. The ball player either attempts a save (state
    /// SAVE_ATTEMPT) or orchestrates his next action, and the result becomes the next match state.
    /// During play-on or a tackle, both sides then re-form toward where the ball will be at
    /// result.t.
    /// </summary>
    public void processPlayerInControl()
    {

        cMatch match = soccerEngine.match;

        cPlayResult result = null;

        if (match.teamInPlay == this.homeAway)
        {
            cPlayer player = null;
            player = this.players[match.playerOnBall];
            if (match.engineState == cState.SAVE_ATTEMPT)
            {
                result = player.processKeeperMakingSave(false);
            }
            else
            {
                result = player.orchestrate();
            }
            this.setMatchState(result);
            // Adds 0.3 attacking bias when the carrier is wide (|y| > 20) in the opposing half.
            float extraAttackBias = 0f;
            v3d pPos = v3d.pitchPos(player.team.goalDirection, player.getPosition(0f), true);
            if (Mathf.Abs(pPos.vy) > 20 && pPos.vx > 0)
            {
                extraAttackBias = 0.3f;
            }
            // Tests engineState, the state being processed, not the next state just written.
            if (match.engineState == cState.PLAY_ON || match.engineState == cState.TACKLE)
            {
                float t = result.t;
                this.formationsToBallPos(t, match.ball.getPosition(t), result.backpass, extraAttackBias);
            }
        }
    }

    /// <summary>
    /// Copies a play result into the match's next-state fields. nextStateTime is absolute, now +
    /// result.t. Several process methods write the same fields by hand instead.
    /// </summary>
    public void setMatchState(cPlayResult result)
    {
        cMatch match = this.soccerEngine.match;

        match.nextEngineState = result.engineState;
        match.nextEngineStateInfo = result.engineStateInfo;
        match.nextStateTime = match.time + result.t;

        match.nextTeamInPlay = result.teamInPlay;
        match.action = result.action;
        match.nextPlayerOnBall = result.playerOnBall;
    }

    /// <summary>
    /// Sends each on-pitch player without a run to his own-half kick-off spot and returns the two
    /// players nearest the centre by formation. Spots within penwall of the centre are pushed out
    /// to that radius, and the kicking side's taker goes 1 m behind the centre. retTime[0] receives
    /// the longest run.
    /// </summary>
    public int[] returnPlayersToKickOffPositions(int speed, string teamInPlay, float[] retTime = null, bool notMoved = false)
    {
        this.formationToDefault();
        v2d[] formation = this.formationToOwnHalf(this.formationMetres);
        float x = 0f;
        float y = 0f;
        int teamPos = 0;
        float distToCentre = 0;
        float reTime = 0f;
        float retTimeTmp = 0;
        int kickOffTaker = 0;
        int kickOffReceiver = 0;
        v3d centre = new v3d(0, 0, 0);
        v3d mDir = null;
        // The penwall dimension from match setup, used here as the clearance radius around the
        // centre spot.
        float minDist = soccerEngine.matchSetup.dimensions.penwall;
        v3d nPos = null;
        v2d[] formationOveride = new v2d[11];

        List<int> pitchLineUp = this.getPlayersOnPitch();
        int l;

        l = pitchLineUp.Count;
        for (int i = 0; i < l; i++)
        { // pitch line up
            cPlayer p = this.players[pitchLineUp[i]];
            teamPos = p.teamPos;
            x = formation[teamPos - 1].x;
            y = formation[teamPos - 1].y;
            // formationToOwnHalf output is in this side's own frame; negative directions are
            // flipped into world coordinates.
            if (this.goalDirection < 0)
            {
                v3d pitchFlipped = this.flipCoords(new v3d(x, y, 0f), true);
                x = pitchFlipped.vx;
                y = pitchFlipped.vy;
            }
            if (teamInPlay != this.homeAway)
            {
                mDir = v3d.sub(new v3d(x, y, 0f), centre, true);
                distToCentre = v3d.length(mDir);
                // A spot exactly on the centre has no direction to push along, so it is first
                // nudged 1 m toward this side's goal.
                if (distToCentre == 0f)
                {
                    mDir.vx -= (float)this.goalDirection;
                }
                if (distToCentre < minDist)
                {
                    v3d.normalize(mDir, false);
                    v3d.scale(mDir, minDist, false);
                    nPos = v3d.add(centre, mDir, true);
                    x = nPos.vx;
                    y = nPos.vy;
                }
            }
            formationOveride[teamPos - 1] = new v2d(x, y);
        }

        // Nearest two by formation spot, not current position.
        int[] closePlayers = this.getClosestPlayers(this.soccerEngine.places.centreSpot, null, null, formation);

        int receiver = 0;
        if (teamInPlay == this.homeAway)
        {
            // closePlayers[0] takes the kick and closePlayers[1] is the next nearest. The defaults
            // 1 and 2 remain when fewer players are on.
            kickOffTaker = closePlayers[0];
            kickOffReceiver = closePlayers[1];
            int tPos = this.players[kickOffTaker].teamPos;
            int oPos = this.players[kickOffReceiver].teamPos;
            receiver = kickOffTaker;
        }

        pitchLineUp = this.getPlayersOnPitch();
        l = pitchLineUp.Count;
        for (int i = 0; i < l; i++)
        { // pitch line up
            cPlayer p = this.players[pitchLineUp[i]];
            teamPos = p.teamPos - 1;
            if (teamInPlay == this.homeAway)
            {
                if (p.playerNum == kickOffTaker)
                {
                    // The taker stands 1 m on his own side of the centre.
                    formationOveride[teamPos].x = centre.vx - (float)this.goalDirection;
                    formationOveride[teamPos].y = centre.vy;
                }
                else
                {
                    mDir = v3d.sub(new v3d(formationOveride[teamPos].x, formationOveride[teamPos].y, 0f), centre, true);
                    if (v3d.length(mDir) < minDist)
                    {
                        v3d.normalize(mDir, false);
                        v3d.scale(mDir, minDist, false);
                        nPos = v3d.add(centre, mDir, true);
                        formationOveride[teamPos].x = nPos.vx;
                        formationOveride[teamPos].y = nPos.vy;
                    }
                }
            }
            x = formationOveride[teamPos].x;
            y = formationOveride[teamPos].y;
            // A player given a run by someone else keeps it.
            if (!p.hasRun())
            {
                if (speed != 0)
                {
                    // Speed codes 1 walk, 2 jog and 3 sprint. Any other non-zero code throws
                    // KeyNotFoundException at the lookup.
                    Dictionary<int, string> directon = new Dictionary<int, string>() {
                    { 1, "walk" },
                    { 2, "jog" },
                    { 3, "sprint" },
                };
                    retTimeTmp = p.move(new v3d(x, y, 0f), (int)cPlayer.runType.INSTRUCTION, this.mov.randSpeed(directon[speed]), 0f, 0f);
                    // Appends a zero-velocity run at the spot so the player stays there once he
                    // arrives.
                    p.run = cRun.combine(new List<cRun>() {
                    p.run,
                    new cRun(new v3d(x, y, 0), new v3d(0, 0, 0), 0f)
                });
                }
                else
                {
                    // Speed code 0 moves with run type 0 at speed 9. notMoved then clears
                    // playerMoved so a later pass can move him again.
                    retTimeTmp = p.move(new v3d(x, y, 0f), 0, 9f, 0f, 0f);
                    if (notMoved)
                    {
                        p.playerMoved = false;
                    }
                }

                // Marks the run as formation-driven so that adjustRunSpeeds may stretch it.
                p.runFromFormation = true;
                if (retTimeTmp > reTime)
                {
                    reTime = retTimeTmp;
                }
            }
        }

        if (retTime != null)
        {
            retTime[0] = reTime;
        }
        return closePlayers;
    }


    /// <summary>
    /// Two nearest on-pitch players to vPos, nearest first, as player numbers. Each player's
    /// position is taken from posOverrides by number if present, otherwise from teamPosOverrides by
    /// slot, otherwise his current position. Unfilled entries keep the defaults 1 and 2.
    /// </summary>
    public int[] getClosestPlayers(v3d vPos, List<int> playersToIgnore = null, Dictionary<int, v2d> posOverrides = null, v2d[] teamPosOverrides = null)
    {
        int[] closestPlayers = new int[] { 1, 2 };
        float[] closestDistances = new float[] { float.PositiveInfinity, float.PositiveInfinity };
        v3d playerPos = null;
        v2d vec = null;

        List<int> pitchLineUp = this.getPlayersOnPitch(playersToIgnore);

        int l = pitchLineUp.Count;
        for (int i = 0; i < l; i++)
        { // pitch line up
            cPlayer p = (cPlayer)this.players[pitchLineUp[i]];
            int plyNum = pitchLineUp[i];
            if (posOverrides != null && posOverrides.ContainsKey(plyNum))
            {
                vec = posOverrides[plyNum];
                playerPos = new v3d(vec.x, vec.y, 0);
            }
            else if (teamPosOverrides != null)
            {
                vec = teamPosOverrides[p.teamPos - 1];
                playerPos = new v3d(vec.x, vec.y, 0);
            }
            else
            {
                playerPos = p.getPosition(0f);
            }
            v3d vDist = v3d.sub(vPos, playerPos, true);
            float dist = v3d.length(vDist);
            // A new best pushes the old best into second place.
            if (dist < closestDistances[0])
            {
                closestDistances[1] = closestDistances[0];
                closestPlayers[1] = closestPlayers[0];
                closestDistances[0] = dist;
                closestPlayers[0] = plyNum;
            }
            else if (dist < closestDistances[1])
            {
                closestDistances[1] = dist;
                closestPlayers[1] = plyNum;
            }
        }
        return closestPlayers;
    }


    /// <summary>
    /// Player whose own-half kick-off spot is nearest the centre, or null if none is within 1000 m.
    /// </summary>
    public cPlayer getKickoffTaker()
    {
        v2d[] formation = this.formationToOwnHalf(this.formationMetres);
        v3d centre = new v3d(0, 0, 0);
        float distToCentre = 1000;
        cPlayer curPlayer = null;
        foreach (KeyValuePair<int, cPlayer> pair in this.players)
        {
            cPlayer p = pair.Value;
            int teamPos = p.teamPos;
            v3d mDir = new v3d(formation[teamPos - 1].x, formation[teamPos - 1].y, 0f);
            float nDist = v3d.dist(mDir, centre);
            if (nDist < distToCentre)
            {
                distToCentre = nDist;
                curPlayer = p;
            }
        }
        return curPlayer;
    }

    /// <summary>
    /// For each listed player, finds the nearest point on the line from vStart to vEnd. ballTime is
    /// the start-to-point distance at max strike speed and playerTime the player's distance to the
    /// line at sprint speed. Players with ratio above minRatio are returned, along with the best
    /// ratio and its list index.
    /// </summary>
    public cInterceptors getInterceptors(v3d vStart, v3d vEnd, List<cPlayer> posArray, float minRatio)
    {
        cMatchSetup univSettings = soccerEngine.matchSetup;
        float ballSpeed = univSettings.kick.strike.max;
        float playerSpeed = soccerEngine.movement.sprintSpeed;

        float ballDistance = 0f;
        v3d vRes = null;

        float playerDistance = 0f;
        float playerTime = 0f;
        float ballTime = 0f;
        float realRatio = 0f;
        v3d actualPos = null;
        List<cInterceptor> interceptors = new List<cInterceptor>();

        cMinPath path = null;
        float furthestRatio = 0f;
        int furthestInt = 0;
        for (int i = 0, l = posArray.Count; i < l; i++)
        {
            cPlayer p = posArray[i];
            v3d playerPos = v3d.pitchPos(-this.goalDirection, p.getPosition(0f), true);

            path = v3d.minPathToLine(v3d.flattenZ(playerPos, true), vStart, vEnd, false);

            vRes = path.vStartToIntercept;
            ballDistance = path.dPointToIntercept;
            playerDistance = path.dStartToIntercept;

            actualPos = v3d.add(vStart, vRes, true);

            ballTime = playerDistance / ballSpeed;
            playerTime = ballDistance / playerSpeed;

            // Larger means the player gets there sooner than the ball, relative to its flight.
            // Example: ball 1 s and player 0.5 s give 2. A player exactly on the line has
            // playerTime 0.
            realRatio = ballTime / playerTime;

            if (realRatio > minRatio)
            {
                interceptors.Add(new cInterceptor(p.playerNum, actualPos, realRatio, ballDistance, playerTime, playerDistance, ballTime));
                // furthestInt is an index into posArray, not a player number, and stays 0 when
                // nobody qualifies.
                if (realRatio > furthestRatio)
                {
                    furthestRatio = realRatio;
                    furthestInt = i;
                }
            }
        }
        return new cInterceptors(furthestRatio, furthestInt, interceptors);
    }

    /// <summary>
    /// Sends every on-pitch player jogging to the tunnel point, calls cRun.stopAtEnd on each run
    /// with 100, and returns the longest run time.
    /// </summary>
    public float returnPlayersToTunnel(float speed)
    {
        float gofx = 0f;
        float gofy = 0f;
        float rtime = 0f;
        float t = 0f;
        v3d tunnel = v3d.clone(this.soccerEngine.places.tunnel);

        foreach (KeyValuePair<int, cPlayer> pair in this.players)
        {
            cPlayer p = pair.Value;
            gofx = tunnel.vx;
            gofy = tunnel.vy;
            t = p.move(new v3d(gofx, gofy, 0), (int)cPlayer.runType.INSTRUCTION, this.mov.randSpeed("jog"));
            cRun.stopAtEnd(p.run, 100);
            if (t > rtime)
            {
                rtime = t;
            }
        }
        return rtime;
    }



    /// <summary>
    /// Returns {kicker start, ball spot}. The ball is places.penaltySpot[1] with x signed by
    /// direction. The kicker stands a random distance, between half and all of the gap from spot to
    /// box edge, turned 5 to 10 degrees toward his foot side. direction 0 means use goalDirection.
    /// </summary>
    public v3d[] getPenaltyBallAndKickerPos(cPlayer kickTaker, int direction = 0)
    { // 0 to use this.goalDirection
        int direc = this.goalDirection;
        if (direction != 0)
        {
            direc = direction;
        }
        cPlaces places = soccerEngine.places;
        v3d vPen = v3d.clone(places.penaltySpot[1]);
        vPen.vx *= direc;

        v3d retKick = null;
        float vBoxX = places.penaltyArea[0].bottomRight.vx;
        float pSpotX = places.penaltySpot[0].vx;
        float X = vBoxX - pSpotX;
        float randomMin = X / 2;
        float randomMax = X;
        float randomDist = soccerEngine.rand.minMax(randomMin, randomMax);
        // 0.0873 to 0.1745 rad is 5 to 10 degrees.
        float randomAngle = soccerEngine.rand.minMax(0.08726647f, 0.17453294f);

        v3d relPos = new v3d(randomDist, 0, 0);
        string footedness = kickTaker.attributes.foot;
        if (footedness == "b")
        {
            // Two-footed takers pick a side at random.
            footedness = soccerEngine.rand.list(new List<string> { "r", "l" });
        }
        if (footedness == "r")
        {
            // Right-footed takers get a negative angle.
            randomAngle = -randomAngle;
        }
        v3d.rotateXY(relPos, randomAngle, false);

        // For positive directions the offset's x is subtracted, putting the kicker on the other
        // side of the spot from the negative-direction case.
        if (direc > 0)
        {
            retKick = new v3d(vPen.vx - relPos.vx, vPen.vy + relPos.vy, 0);
        }
        else
        {
            retKick = v3d.add(vPen, relPos, true);
        }

        v3d[] arr = new v3d[] { retKick, vPen };
        return arr;
    }


    /// <summary>
    /// Goal-kick spots as boxed floats. 104 here is the pitch length, so -52 is the goal line in
    /// the pitch frame. The ball sits goalarea.x in from it at y = ±(goalarea.y / 2 - 1), and the
    /// kicker 3 m in at the same y. Both flip with goalDirection, and y takes the sign of pPos.
    /// </summary>
    public Dictionary<string, object> getGoalKickBallAndKickerPos() // ret dictionary
    {
        float penaltyAreaY = 104f;
        cMatchSetup.cDimensions dimensions = soccerEngine.matchSetup.dimensions;
        // Requires a v3d "pPos" in the current engine state info.
        float destY = ((v3d)soccerEngine.match.engineStateInfo["pPos"]).vy;

        Dictionary<string, object> ret = new Dictionary<string, object>()
    {
        { "xPos", 3f - penaltyAreaY / 2f },
        { "yPos", dimensions.goalarea.y / 2f - 1f },
        { "xBallPos", dimensions.goalarea.x - penaltyAreaY / 2f },
        { "yBallPos", dimensions.goalarea.y / 2f - 1f },
    };

        if (this.goalDirection < 0)
        {
            // Values are stored boxed, so they are unboxed with (float) before negation.
            ret["xBallPos"] = -(float)ret["xBallPos"];
            ret["xPos"] = -(float)ret["xPos"];
        }
        if (destY < 0f)
        {
            ret["yBallPos"] = -(float)ret["yBallPos"];
            ret["yPos"] = -(float)ret["yPos"];
        }
        return ret;
    }


    /// <summary>
    /// Shootout spots from a fixed table per side, row 0 for home and row 1 for away, one entry per
    /// slot. Each is mapped with pitchPos using the given direction. Players who already have a run
    /// are left out.
    /// </summary>
    public Dictionary<int, v3d> getShootoutPositions(int goalDirection)
    {
        float[][][] shootoutNormalPlayerLoc = new float[][][]{
            new float[][]{
            new float[]{ 53, 18 },
            new float[]{ -1, 8 },
            new float[]{ -5, 7 },
            new float[]{ -5, 6.2f },
            new float[]{ -4.5f, 5.5f },
            new float[]{ -4.3f, 4.3f },
            new float[]{ -3, 3.8f },
            new float[]{ -3.1f, 2 },
            new float[]{ -2.9f, 1 },
            new float[]{ -5.5f, 2.3f },
            new float[]{ -5.5f, 5.5f },
        }, new float[][]
        {
            new float[]{ 53, -18 },
            new float[]{ -1, -1 },
            new float[]{ -1.6f, -2.7f },
            new float[]{ -2.2f, -5.5f },
            new float[]{ -3, -3.8f },
            new float[]{ -3.5f, -4.2f },
            new float[]{ -4.2f, -4.7f },
            new float[]{ -4.8f, -5  },
            new float[]{ -5, -2.5f },
            new float[]{ -4.5f, -6.5f },
            new float[]{ -5, -7 },
        }
        };

        int redblue = 0;
        if (homeAway == "away")
        {
            redblue = 1;
        }
        float[][] fieldPositions = shootoutNormalPlayerLoc[redblue];

        Dictionary<int, v3d> ret = new Dictionary<int, v3d>();
        v3d worldPosition = null;
        float[] taaa = null;
        cPlayer p = null;

        foreach (KeyValuePair<int, cPlayer> pair in this.players)
        {
            p = pair.Value;

            if (p.hasRun())
            {
                continue;
            }

            // Slots must be 1..11; a higher slot would index past the 11-entry table.
            taaa = fieldPositions[p.teamPos - 1];
            worldPosition = v3d.pitchPos(goalDirection, new v3d(taaa[0], taaa[1], 0f));

            ret.Add(p.playerNum, worldPosition);
        }

        return ret;
    }

    /// <summary>
    /// Returns {kicker, ball} for a corner. boundaryInfo[1] == 1 selects the +x end and anything
    /// else the -x end, and crossPos.vy picks the side. 104 and 78 are the pitch length and width,
    /// so the kicker stands on (±52, ±39).
    /// </summary>
    public v3d[] getCornerKickBallAndKickerPos(int[] boundaryInfo, v3d crossPos)
    {
        cMatch match = soccerEngine.match;
        SeFixtureInfo.SeFixtureInfoData fixtureInfo = match.fixtureInfo;
        float penaltyAreaY = 104f;
        float penaltyAreaX = 78f;
        float penaltyAreaDY = penaltyAreaY / 2f;
        float penaltyAreaDX = penaltyAreaX / 2f;
        cMatchSetup.cDimensions dimensions = soccerEngine.matchSetup.dimensions;
        v3d ballPos = null;
        v3d kickerPos = null;
        float sinOf45 = 0.7071f;
        // Ball on the corner arc at 45 degrees. Example: a 1 m arc places it about 0.71 m in from
        // each line.
        float cornerarc = dimensions.cornerarc * sinOf45;
        if (boundaryInfo[1] == 1)
        {
            if (crossPos.vy < 0f)
            {
                ballPos = new v3d(penaltyAreaDY - cornerarc, -penaltyAreaDX + cornerarc, 0f);
                kickerPos = new v3d(penaltyAreaDY, -penaltyAreaDX, 0f);
            }
            else
            {
                ballPos = new v3d(penaltyAreaDY - cornerarc, penaltyAreaDX - cornerarc, 0f);
                kickerPos = new v3d(penaltyAreaDY, penaltyAreaDX, 0f);
            }
        }
        else if (crossPos.vy < 0f)
        {
            ballPos = new v3d(-penaltyAreaDY + cornerarc, -penaltyAreaDX + cornerarc, 0f);
            kickerPos = new v3d(-penaltyAreaDY, -penaltyAreaDX, 0f);
        }
        else
        {
            ballPos = new v3d(-penaltyAreaDY + cornerarc, penaltyAreaDX - cornerarc, 0f);
            kickerPos = new v3d(-penaltyAreaDY, penaltyAreaDX, 0f);
        }
        v3d[] ret = new v3d[]{
        kickerPos,
        ballPos
    };
        return ret;
    }


    /// <summary>
    /// Kicks the ball toward kickPos with calcKick, samples the path every 1/30 s for 2 s, and
    /// finds when the taker can jog to it. The taker is sent to that point, or to where the ball is
    /// at 6 s. Returns the largest of the given time, the intercept time and his run.
    /// </summary>
    public float kickerIntercept(cPlayer kickTaker, v3d kickPos, float time)
    {

        cMatch match = soccerEngine.match;

        // 0.5236 rad is 30 degrees. This sets the match ball moving, so it changes shared state.
        p3d kBall = kickTaker.calcKick(kickPos, new cRange(5f, 25f), 0.5235988f);
        soccerEngine.match.ball.kick(kBall);

        v3d intPos = null;

        v3d[] kPoints = kBall.genPoints(match.ball, 2f, 0.0333333f, true);
        List<int> kTimingIdxList = p3d.prunePoints(kPoints, match.ball.posListLength, true);

        float kInt2 = kickTaker.interceptPointList(kTimingIdxList, kPoints, kTimingIdxList.Count - 1, 0.0333333f, 0f, cMatchSetup.movements["jog"]);

        if (kInt2 >= 0)
        {
            int kClose = kTimingIdxList[(int)kInt2];
            // Sample k is k / 30 s. Example: k = 45 gives 1.5 s.
            time = Mathf.Max(time, (float)kClose * 0.0333333f);
            intPos = match.ball.getPosition(time);
        }
        else
        {
            intPos = match.ball.getPosition(6f);
            time = Mathf.Max(time, 6f);
        }
        time = Mathf.Max(time, kickTaker.move(intPos, (int)cPlayer.runType.INSTRUCTION, cMatchSetup.movements["jog"]));
        return time;
    }

    /// <summary>
    /// Chooses who fetches a dead ball. The ball's motion is replayed for 4 s, and
    /// checkInterception finds the first player to it at jog speed. Otherwise the player nearest
    /// the ball's spot at 8 s goes there. The taker, if someone else, jogs to kickPos. For most
    /// types both sides then re-form round formationPos. Returns the fetcher, the time and state 0.
    /// </summary>
    public cDeadballPlayerNum deadballPlayerSelect(cPlayer kickTaker, v3d kickPos, v3d formationPos, string type = "")
    {
        cMatch match = this.soccerEngine.match;
        cBall ball = match.ball;
        float REACT_MOVE = cMatchSetup.movements["jog"];
        v3d curBallPos = ball.getPosition(0f);
        v3d curBallVel = ball.getVelocity(0f);

        p3d bBall = new p3d(curBallPos, curBallVel);
        /* Allow physics to take a good effect */
        match.ball.kick(bBall, true, true);

        int playerNum = 0;
        float time = 8f;
        v3d intPos = null;

        v3d[] bPoints = bBall.genPoints(ball, 4f, 0.0333333f, true);

        List<int> bTimingIdxList = p3d.prunePoints(bPoints, ball.posListLength, true);

        // Empty ignore list, so the taker himself can be the fetcher.
        cInterception bInt = this.checkInterception(bPoints, bTimingIdxList, 0.0333333f, bTimingIdxList.Count - 1, 0f, new List<int>(), REACT_MOVE);

        if (bInt.player != null)
        {
            playerNum = bInt.player.playerNum;
            int closePointIdx = bTimingIdxList[bInt.index];
            time = (float)closePointIdx * 0.0333333f;
            intPos = match.ball.getPosition(time);
            cPlayer p = this.players[playerNum];
            // Run type 2, arriving at the intercept time.
            p.move(intPos, 2, REACT_MOVE, time, 0f);
        }
        else
        {
            intPos = match.ball.getPosition(time);
            playerNum = getClosePlayer(intPos, 0f);
            cPlayer p = this.players[playerNum];
            p.move(intPos, cTransition.EXACT_SPEED, REACT_MOVE, 0f, 9f);
        }

        if (kickTaker.playerNum != playerNum)
        {
            kickTaker.move(kickPos, (int)cPlayer.runType.INSTRUCTION, REACT_MOVE, 0, 9);
        }

        if (type != "kickoff" && type != "shootout" && type != "throwin")
        {
            cFormationOptions optionsB = new cFormationOptions
            {
                speed = 4f,
                destOffside = true,
            };

            // Direct and wide kicks use full pull scaling.
            if (type == "throwin" || type == "direct" || type == "wide")
            {
                optionsB.pullScale = 1f;
            }

            this.scaleFormations(formationPos, this.homeAway, optionsB, optionsB, time);
        }
        return new cDeadballPlayerNum(playerNum, time, 0);
    }

    /// <summary>
    /// Step after deadballPlayerSelect. If the ball player is the taker, he carries the ball to
    /// kickPos (state 1); otherwise kickerIntercept plays it to him (state 0, so callers repeat
    /// this step). Returns null when either player has left the pitch, which callers treat as a
    /// cancelled kick.
    /// </summary>
    public cDeadballPlayerNum deadballReturn(v3d kickPos, v3d formationPos, string type = "")
    {
        cMatch match = soccerEngine.match;
        Dictionary<string, object> engineInfo = match.engineStateInfo;
        // Requires "takerNum" in the current engine state info.
        int takerPlayerNum = (int)engineInfo["takerNum"];

        float time = 0.01f;
        int released = 0;

        if (!this.players.ContainsKey(match.playerOnBall) || !this.players.ContainsKey(takerPlayerNum))
        {
            return null;
        }

        cPlayer kTaker = this.players[takerPlayerNum];
        cPlayer ballPlayer = this.players[match.playerOnBall];

        // See if the taker just holds on to the ball
        bool isBallPlayerTaker = takerPlayerNum == match.playerOnBall;
        if (isBallPlayerTaker)
        {
            ballPlayer.move(kickPos, (int)cPlayer.runType.INSTRUCTION, cMatchSetup.movements["jog"], 0f, 9f);
            // time starts at 0.01 s, so the next state is scheduled strictly after now.
            time = Mathf.Max(time, ballPlayer.run.stop);
            // Attaches the ball to the carrier with playerZPos0 0 and playerZPos1 1.2.
            match.ball.player = ballPlayer;
            match.ball.playerZPos0 = 0f;
            match.ball.playerZPos1 = 1.2f;
            released = 1;
        }
        else
        {
            time = this.kickerIntercept(kTaker, kickPos, time);
        }

        // Only the remaining types re-form here.
        if (type != "kickoff" && type != "shootout" && type != "direct" && type != "wide" && type != "throwin")
        {
            cFormationOptions optionsB = new cFormationOptions()
            {
                speed = 4f,
                destOffside = true,
            };

            if (type == "throwin")
            {
                optionsB.pullScale = 1f;
            }

            this.scaleFormations(formationPos, this.homeAway, optionsB, optionsB, time);
        }

        return new cDeadballPlayerNum((int)engineInfo["takerNum"], time, released);
    }

    /// <summary>
    /// Gives every player in engineStateInfo["wallPlayers"] a zero-velocity run at his current spot
    /// and marks him moved. Nothing happens if the key is absent.
    /// </summary>
    public void freezeWall()
    {
        cMatch match = soccerEngine.match;
        if (match.engineStateInfo.ContainsKey("wallPlayers"))
        {
            List<int> wall = (List<int>)match.engineStateInfo["wallPlayers"];
            for (int i = 0; i < wall.Count; i++)
            {
                cPlayer p = this.players[wall[i]];
                p.run = new cRun(p.getPosition(0f), new v3d(0f, 0f, 0f), 0f, null);
                this.players[wall[i]].playerMoved = true;
            }
        }
    }

    /// <summary>
    /// Lays out both sides for a free kick and returns the longest time. Direct kicks also send the
    /// opposing keeper to his line, build a centre group and an attacking line, and have the
    /// defenders mark. Then both sides form round formationPos, with wall players skipped,
    /// defenders are pushed out of the wall distance, and all runs are stretched.
    /// </summary>
    public float freekickFormations(string fkType, v3d kickPos, v3d formationPos, float t)
    {
        cMatch match = soccerEngine.match;
        cMatchSetup.cDimensions dimensions = soccerEngine.matchSetup.dimensions;
        cTeam oTeam = this.getOtherTeam();
        cFormationOptions optionsB = new cFormationOptions()
        {
            speed = 4f,
            destOffside = true,
        };

        if (fkType == "wide")
        {
            // Wide kicks use the corner-style layout and return immediately.
            return Mathf.Max(t, this.wideFreeKickPositioning(kickPos));
        }
        if (fkType == "direct" || fkType == "wide")
        {
            optionsB.pullScale = 1f;
            // Anchor 45 m up the centre line, 7 m short of the goal line.
            formationPos = new v3d(45 * this.goalDirection, 0f, 0f);

            // The other side's slot 1 is its keeper, and 52 × goalDirection is the goal line this
            // side attacks.
            oTeam.teamPos[1].move(new v3d(52 * this.goalDirection, 0f, 0f), cTransition.EXACT_SPEED, WALK_SPEED);

            float time = this.buildFreekickCentre();
            t = Mathf.Max(t, time);

            time = this.buildFreekickLine(kickPos);
            t = Mathf.Max(t, time);

            // Team in play and ball player stay as they are for the next state, so markPlayers can
            // find the kicker.
            match.nextTeamInPlay = match.teamInPlay;
            match.nextPlayerOnBall = match.playerOnBall;
            oTeam.markPlayers(t, true);
        }


        t = Mathf.Max(this.formationToBallPos(formationPos, this.homeAway, optionsB), t);

        optionsB = new cFormationOptions
        {
            speed = 4f
        };

        if (match.engineStateInfo.ContainsKey("wallPlayers"))
        {
            // Wall players keep their places while the defending side re-forms.
            optionsB.playersToIgnore = (List<int>)match.engineStateInfo["wallPlayers"];
        }
        t = Mathf.Max(oTeam.formationToBallPos(formationPos, this.homeAway, optionsB), t);
        // Defenders closer than dimensions.wall to the kick spot at time t are pushed back out.
        t = Mathf.Max(oTeam.fixEncroachment(kickPos, dimensions.wall, t), t);
        match.adjustRunSpeeds(t);
        return t;
    }

    /// <summary>
    /// Free-kick state machine for the side in play. State 10 takes the kick with the type from
    /// getFreeKickType. 205 picks taker and fetcher, and 206 brings the ball back, repeating until
    /// it is placed, then 105; a cancelled fetch returns to 205. 206 also builds the wall for
    /// direct kicks. 105 sets the ball and kicker and leads to 65, and 65 walks the kicker up and
    /// leads to 10.
    /// </summary>
    public void processFreeKick()
    {
        cMatch match = soccerEngine.match;
        cPlaces places = soccerEngine.places;

        cPlayResult result = null;
        cTeam oTeam = this.getOtherTeam();

        float time = 0.1f;
        int takerNum = 0;
        int pnumber = match.playerOnBall;
        Dictionary<string, object> engineInfo = match.engineStateInfo;
        string fkType;
        cPlayer kickTaker;

        // Holds 52, the goal-line x, for most of the method; state 65 reassigns it from
        // scaleFormations.
        float randomOffset = 52f;
        v3d foulPos = null;
        if (engineInfo.ContainsKey("foulPos"))
        {
            foulPos = (v3d)engineInfo["foulPos"];
        }
        Dictionary<string, object> infoOS = new Dictionary<string, object>() {
            { "type", "freeKick" },
            { "foulPos", foulPos }
        };

        int nextEngineState = 0;

        if (match.teamInPlay == this.homeAway)
        {

            if (foulPos == null)
            {
                foulPos = this.players[pnumber].getPosition(0f);
            }

            v3d vBallPos = v3d.clone(foulPos);
            // Anchor halfway between the foul's x and the attacked goal line. Example:
            // goalDirection 1 and a foul at x = 20 give (20 + 52) × 0.5 = 36.
            vBallPos.vx = (foulPos.vx * this.goalDirection + randomOffset) * 0.5f * (float)this.goalDirection;

            int[] nClosestPlayerNums;

            if (match.engineState == 10)
            {
                takerNum = match.playerOnBall;
                // A taker no longer on the pitch is replaced by the nearest player other than
                // number 1, and the info is updated so later steps agree.
                if (!this.players.ContainsKey(takerNum))
                {
                    nClosestPlayerNums = this.getClosestPlayers(foulPos, new List<int>() { 1 });
                    takerNum = nClosestPlayerNums[0];

                    engineInfo["takerNum"] = takerNum;
                    pnumber = takerNum;
                }

                kickTaker = this.players[takerNum];

                fkType = match.getFreeKickType(foulPos, kickTaker, this.goalDirection);

                string fkTypeText = "freeKickIndirect";
                if (fkType == "direct")
                {
                    fkTypeText = "freeKickDirect";
                }
                else if (fkType == "wide")
                {
                    fkTypeText = "freeKickWide";
                }

                // Wall players are passed on so that freeKick leaves them out.
                Dictionary<string, object> optionsB = new Dictionary<string, object>();
                if (engineInfo.ContainsKey("wallPlayers"))
                {
                    optionsB.Add("ignorePlayers", engineInfo["wallPlayers"]);
                }
                result = kickTaker.freeKick(fkTypeText, optionsB);

                string outcomeTeamNum = result.teamInPlay;
                int outcomePlayerNum = result.playerOnBall;

                cPlayer p = match.teams[outcomeTeamNum].players[outcomePlayerNum];

                freekickFormations(fkType, foulPos, vBallPos, time);

                this.setMatchState(result);

                pnumber = takerNum;
            }
            else
            { // playType 2 & 8
                if (match.engineState == 205)
                {
                    // deadballtaker is a slot number. 0, or an empty slot, falls back to the
                    // nearest player other than number 1.
                    int invTakerNum = (int)inst.deadballtaker;
                    int foundIdx = 0;
                    if (invTakerNum == 0 || !this.teamPos.ContainsKey(invTakerNum))
                    {
                        nClosestPlayerNums = this.getClosestPlayers(foulPos, new List<int>() { 1 });
                        foundIdx = nClosestPlayerNums[0];
                    }
                    else
                    {
                        foundIdx = this.teamPos[invTakerNum].playerNum;
                    }

                    fkType = match.getFreeKickType(foulPos, this.players[foundIdx], this.goalDirection);
                    if (fkType == "direct")
                    {
                        takerNum = foundIdx;
                        // Direct kicks keep that taker and move the anchor to 45 m up the centre
                        // line.
                        vBallPos = new v3d(45 * this.goalDirection, 0f, 0f);
                    }
                    else if (fkType == "wide")
                    {
                        takerNum = this.getCornerTaker(foulPos);
                    }
                    else
                    {
                        // Other indirect kicks within 30 m of the centre of this side's own goal
                        // line are taken by slot 1.
                        float distToCentre = v3d.dist(foulPos, new v3d(randomOffset * (float)(-(float)this.goalDirection), 0f, 0f));
                        if (distToCentre < 30f)
                        {
                            takerNum = this.teamPos[1].playerNum;
                        }
                    }

                    // Any case still without a taker uses the nearest player other than number 1.
                    if (takerNum == 0)
                    {
                        nClosestPlayerNums = this.getClosestPlayers(foulPos, new List<int>() { 1 });
                        takerNum = nClosestPlayerNums[0];
                    }

                    kickTaker = this.players[takerNum];
                    infoOS.Add("takerNum", takerNum);
                    infoOS.Add("fkType", fkType);

                    cDeadballPlayerNum deadballInfo = deadballPlayerSelect(kickTaker, foulPos, vBallPos, fkType);
                    nextEngineState = 206;
                    time = deadballInfo.time;
                    pnumber = deadballInfo.playerNum;
                }
                else if (match.engineState == 206)
                {
                    fkType = (string)engineInfo["fkType"];

                    cDeadballPlayerNum deadballInfo = this.deadballReturn(foulPos, vBallPos, fkType);
                    if (deadballInfo != null)
                    {
                        // State 0 means the ball is still travelling to the taker, so 206 repeats;
                        // otherwise 105 follows.
                        if (deadballInfo.state == 0)
                        {
                            nextEngineState = 206;
                        }
                        else
                        {
                            nextEngineState = 105;
                        }
                        time = deadballInfo.time;
                        pnumber = deadballInfo.playerNum;
                    }
                    else
                    { // Cancelled kick - back to taker choice
                        nextEngineState = 205;
                        time = 0.1f;
                        pnumber = 1;
                    }

                    infoOS = engineInfo;
                    if (fkType == "direct")
                    {
                        // Wall size: 2 players normally, 4 when the ball lies between 10 m short
                        // of and 20 m beyond the line at -penaltyArea[0].bottomRight.vx in this
                        // side's frame.
                        int optionsType = 2;
                        v3d vBallPosPitch = v3d.pitchPos(this.goalDirection, foulPos, true);
                        float wallX = places.penaltyArea[0].bottomRight.vx * -1;
                        if (fkType == "direct" && vBallPosPitch.vx > wallX - 10 && vBallPosPitch.vx < wallX + 20)
                        {
                            optionsType = 4;
                        }
                        List<int> buildWallArr = new List<int>();
                        // buildWall adds the numbers actually placed to buildWallArr, which is
                        // then stored so that freezeWall and freekickFormations can find them.
                        float tWallTimeB = oTeam.buildWall(foulPos, optionsType, buildWallArr);
                        time = Mathf.Max(tWallTimeB, time);

                        /* Save Wall Build Arr */
                        infoOS["wallPlayers"] = buildWallArr;
                    }

                    freekickFormations(fkType, foulPos, vBallPos, time);
                }
                else
                { // This is actual confirm state - need team spaced out for ball to test interceptions
                    fkType = (string)engineInfo["fkType"];
                    takerNum = (int)engineInfo["takerNum"];
                    if (!this.players.ContainsKey(takerNum))
                    {
                        nClosestPlayerNums = this.getClosestPlayers(foulPos, new List<int>() { 1 });
                        takerNum = nClosestPlayerNums[0];

                        engineInfo["takerNum"] = takerNum;
                        pnumber = takerNum;
                    }
                    kickTaker = this.players[takerNum];
                    infoOS = engineInfo;
                    if (match.engineState == 105)
                    {
                        // Detaches the ball and leaves it still at the foul spot.
                        match.ball.player = null;
                        match.ball.kick(new p3d(new v3d(foulPos.vx, foulPos.vy, 0), new v3d(0, 0, 0)));
                        // Run-up spot from getKickerPos with distance argument 2. The kicker runs
                        // there at the low end of the sprint range.
                        v3d kickPos = match.getKickerPos(foulPos, this.goalDirection, kickTaker, 2f);
                        time = Mathf.Max(time, kickTaker.move(kickPos, cTransition.EXACT_SPEED, this.mov.sprintRange[0]));
                        oTeam.freezeWall();
                        time = freekickFormations(fkType, foulPos, vBallPos, time);
                        nextEngineState = 65;
                    }
                    else if (match.engineState == 65)
                    {
                        // The kicker walks up to the ball at jog speed while the wall stays
                        // frozen.
                        time = kickTaker.move(foulPos, cTransition.EXACT_SPEED, this.mov.randSpeed("jog"));
                        List<int> offenderNums = this.getPlayersOnPitch();
                        for (int i = 0, l = offenderNums.Count; i < l; i++)
                        {
                            cPlayer p = this.players[offenderNums[i]];
                        }
                        oTeam.freezeWall();
                        freekickFormations(fkType, foulPos, vBallPos, time);
                        nextEngineState = 10;

                        cFormationOptions optionsB = new cFormationOptions()
                        {
                            speed = 4f,
                            destOffside = true,
                        };
                        randomOffset = scaleFormations(vBallPos, this.homeAway, optionsB, optionsB, time);
                    }

                    pnumber = takerNum;
                }

                // All non-kick free-kick steps keep the same side in play and clear action.
                match.nextEngineState = nextEngineState;
                match.nextStateTime = match.time + time;
                match.nextTeamInPlay = match.teamInPlay;
                match.action = 0;
                match.nextPlayerOnBall = pnumber;
                match.nextEngineStateInfo = infoOS;
            }
        }
    }

    /// <summary>
    /// Penalty layout. The opposing keeper jogs to his goal, and both sides form round the penalty
    /// spot (penType[1], the ball spot). Each side is then pushed out of the area and beyond the
    /// wall distance. On this side the taker and the ball player are exempt. Returns the longest
    /// time.
    /// </summary>
    public float formationToPenalty(cPlayer kickTaker, int playerOnBall)
    {

        cMatch match = soccerEngine.match;
        cMatchSetup.cDimensions dimensions = soccerEngine.matchSetup.dimensions;
        // 1 - dirIndex picks the goal at the other end.
        int keeperD = 1 - this.dirIndex;
        v3d keeperGoal = soccerEngine.places.goal[keeperD];
        cTeam oTeam = this.getOtherTeam();
        cPlayer keeper = oTeam.teamPos[1];
        float time = 0.01f;

        List<int> penOffset = new List<int>()
        {
            kickTaker.playerNum,
            playerOnBall
        };

        v3d[] penType = this.getPenaltyBallAndKickerPos(kickTaker);
        v3d kickerPos = penType[1];

        time = Mathf.Max(keeper.move(keeperGoal, cTransition.EXACT_SPEED, cMatchSetup.movements["jog"]), time);
        time = Mathf.Max(this.formationToBallPos(kickerPos, this.homeAway), time);
        time = Mathf.Max(this.fixEncroachment(kickerPos, dimensions.wall, time, "pen", penOffset), time);
        time = Mathf.Max(oTeam.formationToBallPos(kickerPos, this.homeAway), time);
        time = Mathf.Max(oTeam.fixEncroachment(kickerPos, dimensions.wall, time, "pen"), time);
        return time;
    }

    /// <summary>
    /// Nearest on-pitch player to vPos at time t using |dx| + |dy|, not straight-line distance.
    /// Example: offsets (3, 4) count as 7. Returns 0 when nobody is eligible.
    /// </summary>
    public int getClosePlayer(v3d vPos, float t, List<int> ignore = null)
    {
        int closestPlayer = 0;
        float closestDistance = float.PositiveInfinity;
        v3d playerPos = null;
        float playerDist = 0;

        List<int> pitchLineUp = this.getPlayersOnPitch(ignore);

        int l;

        l = pitchLineUp.Count;
        for (int i = 0; i < l; i++)
        { // pitch line up
            cPlayer p = this.players[pitchLineUp[i]];
            playerPos = p.getPosition(t);
            playerDist = Mathf.Abs(vPos.vx - playerPos.vx) + Mathf.Abs(vPos.vy - playerPos.vy);
            if (playerDist < closestDistance)
            {
                closestDistance = playerDist;
                closestPlayer = p.playerNum;
            }
        }
        return closestPlayer;
    }


    /// <summary>
    /// Same Manhattan search, but returns the player and the distance; null and infinity when
    /// nobody is eligible.
    /// </summary>
    public cNearest getClosePlayer2(v3d vPos, float t, List<int> ignore = null)
    {
        cPlayer closestPlayer = null;
        float closestDistance = float.PositiveInfinity;
        v3d playerPos = null;
        float playerDist = 0;

        List<int> pitchLineUp = this.getPlayersOnPitch(ignore);

        int l;

        l = pitchLineUp.Count;
        for (int i = 0; i < l; i++)
        { // pitch line up
            cPlayer p = this.players[pitchLineUp[i]];
            playerPos = p.getPosition(t);
            playerDist = Mathf.Abs(vPos.vx - playerPos.vx) + Mathf.Abs(vPos.vy - playerPos.vy);
            if (playerDist < closestDistance)
            {
                closestDistance = playerDist;
                closestPlayer = p;
            }
        }
        return new cNearest(closestPlayer, closestDistance);
    }

    /// <summary>
    /// Penalty state machine: 106 fetches the ball, 112 repeats until the taker has it (back to 106
    /// if cancelled), 63 places it, 64 is the run-up and 11 the kick.
    /// </summary>
    public void processPenalty()
    {
        cMatch match = soccerEngine.match;
        float time = 0f;
        Dictionary<string, object> engineInfo = match.engineStateInfo;

        Dictionary<string, object> infoOS = engineInfo;

        v3d kickPos = null;
        cPlayer keeper = null;

        cPlayResult result = null;

        v3d intPos = null;
        int nextEngineState = 0;
        cPlayer kickTaker = null;
        int takerNum = 0;
        // The taker persists across steps through the info. On the first step it is absent and is
        // chosen from the instructions.
        if (engineInfo.ContainsKey("takerNum"))
        {
            takerNum = (int)engineInfo["takerNum"];
        }
        if (match.teamInPlay == this.homeAway)
        {
            int pnumber = takerNum;
            if (takerNum > 0)
            {
                kickTaker = players[takerNum];
            }
            else
            {
                takerNum = this.getAvailablePenaltyTaker();
                kickTaker = this.players[takerNum];
            }

            v3d[] penaltyInfo = this.getPenaltyBallAndKickerPos(kickTaker);
            // kickPos is the ball spot, the second element, not the kicker's start.
            kickPos = penaltyInfo[1];

            if (match.engineState == 11)
            { // actual pen kick
                Dictionary<string, object> optionsS = new Dictionary<string, object>() {
                    { "specialType", cSoccerEngine.specialShotTypes.PEN }
                };
                // Shoots with the PEN special type. After the result is set, the side now in play
                // forms round the ball's position at result.t, ignoring its ball player; the other
                // side forms with no exclusions.
                result = kickTaker.shoot(optionsS);
                this.setMatchState(result);

                cFormationOptions ofO = new cFormationOptions()
                {
                    playersToIgnore = new List<int> {
                    match.nextPlayerOnBall
                }
                };
                match.teams[match.nextTeamInPlay].formationToBallPos(match.ball.getPosition(result.t), this.homeAway, ofO);
                match.teams[soccerEngine.otherTeam(match.nextTeamInPlay)].formationToBallPos(match.ball.getPosition(result.t), this.homeAway, null);

                // Counts penalties taken per side, index 0 home and 1 away.
                if (this.homeAway == "home")
                {
                    match.debugPens[0]++;
                }
                else
                {
                    match.debugPens[1]++;
                }
            }
            else
            {
                if (match.engineState == 106)
                { // 106 - kick up mark pospot
                    cDeadballPlayerNum deadballInfo = this.deadballPlayerSelect(kickTaker, kickPos, kickPos);
                    time = deadballInfo.time;
                    pnumber = deadballInfo.playerNum;

                    // A fresh info replaces the incoming one and keeps only type, kickPos and
                    // takerNum.
                    infoOS = new Dictionary<string, object>()
                    {
                        { "type", "pen" },
                        { "kickPos", kickPos },
                        { "takerNum", takerNum }
                    };
                    nextEngineState = 112;
                }
                else if (match.engineState == 112)
                { // 112 - return ball to taker and cancel dead ball kick if needed
                    cDeadballPlayerNum deadballInfo = this.deadballReturn(kickPos, kickPos);
                    if (deadballInfo != null)
                    {
                        if (deadballInfo.state == 0)
                        {
                            nextEngineState = 112;
                        }
                        else
                        {
                            nextEngineState = 63;
                        }
                        time = deadballInfo.time;
                        pnumber = deadballInfo.playerNum;
                    }
                    else
                    { // Cancelled kick - back to fetching the ball
                        nextEngineState = 106;
                        time = 0.1f;
                    }
                    infoOS = engineInfo;
                }
                else if (match.engineState == 63)
                { // 63 - raise ball to kicker
                    match.ball.player = null;
                    // Detaches the ball and sets it on the spot.
                    match.ball.move(kickPos);

                    // The kicker backs off to a spot from getKickerPos with argument 5, at walking
                    // speed.
                    intPos = match.getKickerPos(kickPos, this.goalDirection, kickTaker, 5f);
                    kickTaker.move(intPos, cTransition.EXACT_SPEED, this.mov.walkSpeed);
                    // Waits 2 s plus up to 3 s scaled by urgency. Example: urgency 0.5 and a draw
                    // of 0.4 give 2 + 3 × 0.4 × 0.5 = 2.6 s.
                    time = 2f + 3f * soccerEngine.rand.Float() * this.getUrgency();
                    nextEngineState = 64;
                }
                else if (match.engineState == 64)
                {
                    kickPos = (v3d)engineInfo["kickPos"];
                    // Zero start velocity so the run-up starts from rest.
                    kickTaker.startVelocity = new v3d(0, 0, 0);
                    time = kickTaker.move(kickPos, cTransition.EXACT_SPEED, this.mov.randSpeed("sprint"));
                    nextEngineState = 11;


                    /* Place keeper in goal spot */
                    cPlayer oKeeper = this.getOtherTeam().teamPos[1];
                    oKeeper.startVelocity = new v3d(0, 0, 0);
                    oKeeper.move(oKeeper.startPosition, cTransition.EXACT_SPEED, this.mov.randSpeed("sprint"));

                    this.formationToBallPos(kickPos, this.homeAway);
                    this.getOtherTeam().formationToBallPos(kickPos, this.homeAway);
                }

                // Runs on every non-kick step. When the layout time is shorter than the step time,
                // every formation-driven run is stretched to the step time.
                float pTime = this.formationToPenalty(kickTaker, pnumber);
                if (pTime < time)
                {
                    match.adjustRunSpeeds(time);
                }

                match.nextEngineState = nextEngineState;
                match.nextStateTime = match.time + time;
                match.nextTeamInPlay = match.teamInPlay;
                match.action = 0;
                match.nextPlayerOnBall = pnumber;
                match.nextEngineStateInfo = infoOS;
            }
        }
    }


    /// <summary>
    /// Moves slot players, except slot 1 and those on runs not from formation placement, who would
    /// stand too close to a dead ball at testTime. In pen mode anyone inside either penalty area is
    /// first moved just outside it along x. Returns the longest jog.
    /// </summary>
    public float fixEncroachment(v3d vBallPos, float minDist, float testTime, string type = "", List<int> ignore = null)
    {

        cPlaces places = this.soccerEngine.places;
        v3d pPos = null;
        v3d nPos = null;
        v3d diff = null;
        v3d diffNorm = null;
        float move = 0f;
        float moveTime = 0f;

        bool pen = false;
        bool changed = false;

        if (type == "pen")
        {
            pen = true;
        }

        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer v = pair.Value;
            if (v.teamPos == 1)
            {
                continue;
            }
            if (v.hasRun() && !v.runFromFormation)
            {
                continue;
            }
            changed = false;
            pPos = v.getPosition(testTime);
            if (pen)
            {
                // penaltyArea[0] serves both ends: bottomRight.vx is the inner edge at one end and
                // its negation the inner edge at the other.
                cRect pArea = places.penaltyArea[0];
                float areaX = pArea.bottomRight.vx;
                if (pPos.vx < areaX)
                { // left of pen area
                    if (Mathf.Abs(pPos.vy) < pArea.bottomRight.vy)
                    { // within y of pen area
                        // Placed 0.5 m beyond the edge.
                        pPos.vx = areaX + 0.5f;
                        changed = true;
                    }
                }
                else if (pPos.vx > -areaX)
                { // right of pen area
                    if (Mathf.Abs(pPos.vy) < pArea.bottomRight.vy)
                    { // within y of pen area
                        pPos.vx = -areaX - 0.5f;
                        changed = true;
                    }
                }
            }
            // The test uses minDist less 0.1 m. Example: minDist 10 flags only players nearer than
            // 9.9 m.
            if (v.team.tooCloseToDeadBall(minDist, vBallPos, pPos))
            {
                diff = v3d.sub(pPos, vBallPos, true);
                diffNorm = v3d.clone(diff);
                v3d.normalize(diffNorm, false);
                v3d.scale(diffNorm, minDist, false);
                // Pushed out to exactly minDist along the line from the ball.
                pPos = v3d.add(vBallPos, diffNorm, true);
                // A spot beyond the corner limits has that component mirrored, putting the player
                // on the opposite side of the ball instead.
                if (Mathf.Abs(pPos.vx) > places.corner.vx)
                {
                    diffNorm.vx *= -1;
                }
                if (Mathf.Abs(pPos.vy) > places.corner.vy)
                {
                    diffNorm.vy *= -1;
                }
                pPos = v3d.add(vBallPos, diffNorm, true);
                changed = true;
            }
            if (changed)
            {
                // The old run is removed before the new jog.
                v.removeRun();
                move = v.move(pPos, cTransition.EXACT_SPEED, this.mov.randSpeed("jog"));
                if (move > moveTime)
                {
                    moveTime = move;
                }
            }
        }
        return moveTime;
    }


    /// <summary>
    /// Vector of length dimensions.wall from the kick spot toward the near post, offset 1 m, of the
    /// goal the other side attacks. Called on the defending side, so that is its own goal.
    /// </summary>
    public v3d getWallOffset(v3d vKickPos)
    {

        cMatchSetup.cDimensions dimensions = soccerEngine.matchSetup.dimensions;
        cTeam oTeam = this.getOtherTeam();
        int direction = oTeam.goalDirection;
        v3d tmpPost = this.getFreeKickNearPost(vKickPos, 1, direction);
        v3d vecMove = v3d.sub(tmpPost, vKickPos, true);
        float wallDist = dimensions.wall;
        v3d moveUnit = v3d.clone(vecMove);
        v3d.normalize(moveUnit, false);
        v3d.scale(moveUnit, wallDist, false);
        return moveUnit;
    }



    /// <summary>
    /// Builds this side's wall. The first spot is getWallOffset from the ball, and each further
    /// player steps 0.75 m along the perpendicular. Candidates are all slots except 1 and the most
    /// advanced player, trimmed from the front to numPlayersInWall. Spots beyond 52.5 m in x are
    /// skipped but still use a step. Returns the longest jog.
    /// </summary>
    public float buildWall(v3d vKickPos, int numPlayersInWall, List<int> wallPlayers)
    {
        float penaltyAreaY = 104f;

        // 104 is the pitch length, so 52.5 is just beyond the goal line.
        float sideBorder = penaltyAreaY / 2f + 0.5f;


        cMatchSetup.cDimensions dimensions = soccerEngine.matchSetup.dimensions;
        cPlaces places = soccerEngine.places;
        cTeam oTeam = this.getOtherTeam();
        v3d moveUnit = this.getWallOffset(vKickPos);
        v3d tmpTest = v3d.add(vKickPos, moveUnit, true);
        int direction = oTeam.goalDirection;
        float rotAngle = Mathf.PI * 0.5f;
        // Chooses +90 or -90 degrees from the attackers' direction and the side of centre the ball
        // is on.
        if (direction < 0 && vKickPos.vy > places.centreSpot.vy / 2 || direction > 0 && vKickPos.vy <= places.centreSpot.vy / 2)
        {
            rotAngle = -rotAngle;
        }
        v3d extend = v3d.rotateXY(moveUnit, rotAngle, true);
        v3d.normalize(extend, false);
        float spacer = 0.75f;
        int extender = 0;
        v3d extendDist = null;
        v3d posTest = null;
        float dist = 0f;
        float distTest = 0f;
        cPlayer keeper = null;
        float furthestForward = -10000f;
        // The player furthest along this side's goalDirection is left out of the wall, whichever
        // slot he holds.
        foreach (KeyValuePair<int, cPlayer> pair in this.players)
        {
            cPlayer p = pair.Value;
            float forward = p.getPosition(0f).vx * (float)this.goalDirection;
            if (forward > furthestForward)
            {
                keeper = p;
                furthestForward = forward;
            }
        }
        List<int> wallArr = new List<int>();
        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            int vp = pair.Key;
            if (vp == 1 || vp == keeper.teamPos)
            {
                continue;
            }
            wallArr.Add(vp);
        }
        // Removes from the front, so which slots stay depends on dictionary order.
        while (wallArr.Count > numPlayersInWall)
        {
            wallArr.RemoveAt(0);
        }
        for (int i = 0, l = wallArr.Count; i < l; i++)
        {
            cPlayer v = this.teamPos[wallArr[i]];
            // Player i stands i × 0.75 m along the perpendicular from the first spot.
            extendDist = v3d.scale(extend, extender * spacer, true);
            posTest = v3d.add(tmpTest, extendDist, true);
            if (Mathf.Abs(posTest.vx) < sideBorder)
            {
                distTest = v.move(posTest, cTransition.EXACT_SPEED, this.mov.randSpeed("jog"));
                wallPlayers.Add(v.playerNum);
                if (distTest > dist)
                {
                    dist = distTest;
                }
            }
            extender++;
        }
        return dist;
    }


    /// <summary>
    /// Lines up this side's unrun slots from 11 downward, starting 10 m sideways from the wall
    /// spot, on the side chosen by the ball's y. Each next spot steps by an entry from a fixed
    /// offset list, starting at a random entry and signed for direction and side. In state 10 most
    /// players are also pushed 15 m forward and 8 m across.
    /// </summary>
    public float buildFreekickLine(v3d kickPos)
    {
        cMatch match = soccerEngine.match;
        float time = 0.1f;
        int multX = 1;
        if (kickPos.vy > 0f)
        {
            multX = -1;
        }
        v3d[] posOffsets = new v3d[]{
            new v3d(0.1f, 3f, 0f),
            new v3d(-0.15f, 2.5f, 0f),
            new v3d(0.1f, 2.5f, 0f),
            new v3d(0.35f, 3f, 0f),
            new v3d(-0.25f, 2.5f, 0f),
            new v3d(0.2f, 3f, 0f),
            new v3d(-0.15f, 2f, 0f),
            new v3d(0.1f, 4f, 0f),
            new v3d(-0.2f, 2.5f, 0f),
            new v3d(-0.25f, 2f, 0f)
        };
        int offsetsLen = posOffsets.Length;
        int offsetInc = soccerEngine.rand.Int(offsetsLen);
        cTeam oTeam = this.getOtherTeam();
        v3d wallPos = oTeam.getWallOffset(kickPos);
        wallPos = v3d.add(wallPos, kickPos, false);
        wallPos.vy += 10 * multX;
        float maxMove = 4f;
        // State 10 uses speed 10, other states 4; maxMove is the speed passed to move.
        if (match.engineState == 10)
        {
            maxMove = 10f;
        }
        float randMove = maxMove;
        int loopCount = 0;
        for (int i = 11; i > 1; i--)
        {
            if (this.teamPos.ContainsKey(i))
            {
                cPlayer p = this.teamPos[i];
                if (!p.hasRun())
                {
                    v3d vMove = v3d.clone(wallPos);
                    vMove = v3d.add(vMove, soccerEngine.rand.randXY(1.75f), false);
                    if (match.engineState == 10)
                    {
                        // When Float() exceeds 0.25, the spot shifts 15 m toward the attacked goal
                        // and 8 m toward the other side.
                        if (soccerEngine.rand.Float() > 0.25f)
                        {
                            vMove.vx += 15 * goalDirection;
                            vMove.vy += -8 * multX;
                        }
                        randMove = maxMove + soccerEngine.rand.Float() * 3f;
                    }
                    float t = p.move(vMove, (int)cPlayer.runType.INSTRUCTION, maxMove);
                    time = Mathf.Max(time, t);
                    v3d spaceOff = v3d.clone(posOffsets[offsetInc]);
                    spaceOff.vx *= goalDirection;
                    spaceOff.vy *= multX;
                    // wallPos accumulates, so each spot is placed relative to the previous one.
                    wallPos = v3d.add(wallPos, spaceOff, false);
                    offsetInc = (offsetInc + 1) % offsetsLen;
                }
            }
            // Breaks on the eighth pass, so slots 11 down to 4 are considered and 3 and 2 are not.
            if (loopCount++ > 6)
            {
                break;
            }
        }
        return time;
    }

    /// <summary>
    /// Sends this side's unrun slot 2 to (0, -5) and slot 3 to (0, 5), each with up to 3.75 m
    /// jitter. It also sends the opposing side's first unrun slot counting down from 11 to the
    /// centre with up to 2.75 m jitter. Returns the longest run.
    /// </summary>
    public float buildFreekickCentre()
    {
        cMatch match = soccerEngine.match;
        float time = 0.1f;
        cTeam oTeam = this.getOtherTeam();

        v3d[] centrePos = new v3d[]{
            new v3d(0f, -5f, 0f),
            new v3d(0f, 5f, 0f)
        };
        int centerMatesMax = 0;
        float randMove = 4f;
        int totalIncrementing = 0;
        for (int i = 2; i < 11; i++)
        {
            if (this.teamPos.ContainsKey(i))
            {
                cPlayer p = this.teamPos[i];
                if (!p.hasRun())
                {
                    v3d pos = centrePos[totalIncrementing];
                    pos = v3d.add(pos, soccerEngine.rand.randXY(3.75f), false);
                    float t = p.move(pos, (int)cPlayer.runType.INSTRUCTION, randMove);
                    time = Mathf.Max(time, t);
                }
            }
            // The counter advances every pass, so only slots 2 and 3 are ever considered.
            if (totalIncrementing++ > 0)
            {
                break;
            }
        }
        for (int i = 11; i > 1; i--)
        {
            if (oTeam.teamPos.ContainsKey(i))
            {
                cPlayer p = oTeam.teamPos[i];
                if (!p.hasRun())
                {
                    v3d pos = new v3d(0, 0, 0);
                    pos = v3d.add(pos, soccerEngine.rand.randXY(2.75f), false);
                    float t = p.move(pos, (int)cPlayer.runType.INSTRUCTION, randMove);
                    time = Mathf.Max(time, t);
                    break;
                }
            }
        }
        return time;
    }

    /// <summary>
    /// Cycles through this side's takers by penalty skill, using count modulo the smaller on-pitch
    /// count of the two squads. Example: 11 against 10 players and count 12 give index 2.
    /// </summary>
    public int getShootoutTakerNum(int count)
    {
        cMatch match = soccerEngine.match;
        cTeam oTeam = this.getOtherTeam();

        int homeC = this.squad.getPlayersOnPitch().Count;
        int awayC = oTeam.squad.getPlayersOnPitch().Count;
        int min = Mathf.Min(homeC, awayC);

        int taker = this.getBestPenaltyTaker(count % min);
        return taker;
    }

    /// <summary>
    /// Sorts on-pitch players by penalties skill, highest first, and returns the number at idx. idx
    /// must be below the number of players.
    /// </summary>
    public int getBestPenaltyTaker(int idx)
    {
        List<cPlayer> order = new List<cPlayer>();

        foreach (KeyValuePair<int, cPlayer> pair in this.players)
        {
            order.Add(pair.Value);
        }

        order.Sort(delegate (cPlayer x, cPlayer y)
        {
            return y.attributes.penalties.CompareTo(x.attributes.penalties);
        });
        return order[idx].playerNum;
    }

    /// <summary>
    /// Player in the instructed penalty-taker slot if it is occupied, otherwise the best on-pitch
    /// penalty taker.
    /// </summary>
    public int getAvailablePenaltyTaker()
    {
        int takerNum = 0;
        int setNum = (int)inst.penaltytaker;
        if (this.teamPos.ContainsKey(setNum))
        {
            takerNum = this.teamPos[setNum].playerNum;
        }
        if (takerNum == 0)
        {
            takerNum = this.getBestPenaltyTaker(0);
        }
        return takerNum;
    }




    /// <summary>
    /// Corner state machine for the side in play. Before the kick, each step runs prepareCorner and
    /// re-forms both sides round the origin (ballPos is never moved). 104 and any other state here
    /// lead to 110, then 111, 204 and 9. In state 9 the taker crosses.
    /// </summary>
    public void processCornerKick()
    {
        float maxTime = 12f;
        float minTime = 7f;
        cMatch match = soccerEngine.match;
        float time = 0f;
        v3d ballPos = new v3d(0, 0, 0);
        Dictionary<string, object> engineInfo = match.engineStateInfo;

        cPlayResult result = null;
        if (match.teamInPlay == this.homeAway)
        {
            // The taker is recomputed at every step from the corner point.
            int takerNum = this.getCornerTaker((v3d)engineInfo["pPos"]);
            cPlayer kickTaker = this.players[takerNum];
            float playerMaxTime = 0;
            if (match.engineState == 9)
            {
                time = this.prepareCorner(engineInfo);
                Dictionary<string, object> delivery = kickTaker.crossBall(5f);
                // Allowed flight time falls from 12 s at corners skill 0 to 7 s at skill 1.
                // Example: 0.6 gives 9 s.
                playerMaxTime = maxTime - (maxTime - minTime) * kickTaker.attributes.corners;
                // With nobody in the box crossBall has no target: the corner is played short, as a wide free kick is.
                result = delivery == null ? kickTaker.freeKick("freeKickWide") : kickTaker.longKick((v3d)delivery["passPos"], 0.5235988f, playerMaxTime, string.Empty, new List<cPlayer> { kickTaker });
                this.setMatchState(result);
            }
            else
            {
                time = this.prepareCorner(engineInfo);
                // Separate ifs test the current state, so exactly one step of the chain is taken
                // per call.
                int nextEngineState = 110;
                if (match.engineState == 110)
                {
                    nextEngineState = 111;
                }
                if (match.engineState == 111)
                {
                    nextEngineState = 204;
                }
                if (match.engineState == 204)
                {
                    nextEngineState = 9;
                }
                match.nextEngineState = nextEngineState;
                match.nextStateTime = match.time + time;
                match.nextTeamInPlay = match.teamInPlay;
                match.action = 0;
                match.nextPlayerOnBall = takerNum;
                match.nextEngineStateInfo = engineInfo;
                cFormationOptions ofO = new cFormationOptions()
                {
                    playersToIgnore = new List<int> {
                    match.nextPlayerOnBall
                }
                };
                match.teams[match.nextTeamInPlay].formationToBallPos(ballPos, this.homeAway, ofO);
                match.teams[soccerEngine.otherTeam(match.nextTeamInPlay)].formationToBallPos(ballPos, this.homeAway, null);
            }
        }
    }




    /// <summary>
    /// Takes frontPost or backPost, index 0 for negative directions and otherwise the direction
    /// value, by which side of centre the ball's y is on. It then shifts y by offset, negated on
    /// the front-post side.
    /// </summary>
    public v3d getFreeKickNearPost(v3d vBallPos, float offset, int shotDirection)
    {
        cPlaces places = soccerEngine.places;
        v3d tmpCorner = null;
        int nearPost = shotDirection;
        if (nearPost < 0)
        {
            nearPost = 0;
        }
        tmpCorner = v3d.clone(places.frontPost[nearPost]);
        if (vBallPos.vy > places.centreSpot.vy)
        {
            tmpCorner = v3d.clone(places.backPost[nearPost]);
        }
        else
        {
            offset = -offset;
        }
        tmpCorner.vy += offset;
        return tmpCorner;
    }


    /// <summary>
    /// Injury state machine for the side in play. It freezes the injured player, the ball player,
    /// the referee and any card receiver, and stops the ball. 401 leads to 402 or 404 depending on
    /// physio need, 402 to 403 or 406, 403 to 405, and 407 to 405. 404 and 406 go back to the saved
    /// foul state.
    /// </summary>
    public void processInjury()
    {
        cMatch match = soccerEngine.match;
        cInjuries injuries = soccerEngine.injuries;
        int engineState = match.engineState;
        Dictionary<string, object> engineInfo = match.engineStateInfo;
        // foulEs and foulEsi hold the state to resume after the injury and are the default next
        // state.
        int nextEngineState = (int)engineInfo["foulEs"];
        Dictionary<string, object> foulesi = (Dictionary<string, object>)engineInfo["foulEsi"];
        Dictionary<string, object> nextEngineStateInfo = (Dictionary<string, object>)engineInfo["foulEsi"];
        v3d foulPos = null;
        cInjuries.cInjuredPart injuredPart = null;
        cPlayer foulPlayer = null;
        cTeam offendTeam = null;
        cPlayer offender = null;
        object injuryLength = engineInfo["injLen"];
        float time = 5f;
        injuredPart = injuries.data[(int)engineInfo["injID"]];
        if (match.teamInPlay == this.homeAway)
        {
            // playerCache is used because the injured player may no longer be in players.
            foulPlayer = playerCache[(int)engineInfo["playerNum"]];
            foulPos = (v3d)engineInfo["foulPos"];
            if (this.players.ContainsKey(match.playerOnBall))
            {
                offender = this.players[match.playerOnBall];
                offender.standStill();
            }
            match.referee.standStill();
            foulPlayer.standStill();
            if ((string)foulesi["type"] == "card")
            {
                offendTeam = this.getOtherTeam();
                int playerNum = (int)foulesi["playerNum"];
                if (offendTeam.players.ContainsKey(playerNum))
                {
                    offendTeam.players[playerNum].standStill();
                }
            }
            match.ball.stop();
            if (engineState == 401)
            {
                if (injuries.needsPhysio(injuredPart))
                {
                    nextEngineState = 402;
                }
                else
                {
                    nextEngineState = 404;
                }
                nextEngineStateInfo = engineInfo;
            }
            else if (engineState == 402)
            {
                // Physio runs to the foul spot; the step lasts at least 5 s.
                time = Mathf.Max(match.physio.runToFoulPos(foulPos, time), time);
                if (injuries.needsMedics(injuredPart))
                {
                    nextEngineState = 403;
                }
                else
                {
                    nextEngineState = 406;
                }
                nextEngineStateInfo = engineInfo;
            }
            else if (engineState == 403)
            {
                time = Mathf.Max(match.medics.runToFoulPos(foulPlayer.getPosition(0f), time), time);
                nextEngineState = 405;
                nextEngineStateInfo = engineInfo;
            }
            else if (engineState == 407)
            {
                nextEngineState = 405;
                nextEngineStateInfo = engineInfo;
            }
            else if (engineState == 404)
            {
                time = 3f;
                foulPlayer.removeRun();
            }
            else if (engineState == 406)
            {
                time = Mathf.Max(match.physio.withdrawFromPos(this.mov.jogSpeed), time);
            }
            else
            {
                // At 405 after 403 the medics withdraw, the physio follows 0.5 s behind, and the
                // injured player follows the medics.
                if (engineState == 405 && match.prevEngineState == 403)
                {
                    time = match.medics.withdrawFromPos();
                    cRun medicsWithdraw = match.medics.movement;

                    cRun followPhysio = cMovement.createFollowingRun(medicsWithdraw, new Dictionary<string, object>(){
                        {"followStartPos", match.physio.getPosition(0)},
                        {"lag", 0.5f} // half a second behind
                    });
                    match.physio.setRun(followPhysio);
                    foulPlayer.removeRun();
                    foulPlayer.followMovement(match.medics.movement);
                }
            }

            // Both sides re-form round the foul spot at every step.
            this.formationToBallPos(foulPos, this.homeAway);
            this.getOtherTeam().formationToBallPos(foulPos, this.homeAway);

            float totalTime = match.time + time;
            // Record states apply the injury to the squad and add a stoppage of the step's end
            // minus the foul time. Example: a foul at 1200 s, now 1230 s and a 5 s step give 35 s.
            if (soccerEngine.injuries.isInjuryRecordState(engineState))
            {
                this.squad.injure((int)engineInfo["playerNum"], match.time, (int)engineInfo["injID"], (int)engineInfo["injLen"]);
                match.referee.recordStoppage(totalTime, totalTime - (float)foulesi["t"], match.currentPeriod);
            }
            match.nextEngineState = nextEngineState;
            match.nextEngineStateInfo = nextEngineStateInfo;
            match.nextStateTime = totalTime;
            match.nextTeamInPlay = match.teamInPlay;
            match.nextPlayerOnBall = match.playerOnBall;
        }
    }

    /// <summary>
    /// Card state machine run by the fouled side; the card goes to playerNum on the other side.
    /// Every step freezes the fouled players and re-forms both sides round the foul. 305 walks the
    /// offender to the referee and moves on to cardState. Other steps book the card and resume at
    /// kickState, except 302 and 307, which go to 303.
    /// </summary>
    public void processCard()
    {
        cMatch match = soccerEngine.match;
        Dictionary<string, object> engineInfo = match.engineStateInfo;
        int playerNum = (int)engineInfo["playerNum"];
        float time = 1f;
        Dictionary<string, object> nextEngineStateInfo = null;
        int nextEngineState = 0;
        cPlayer offender = null;
        v3d foulPos = null;
        cPlayer fouledPlayer = null;
        cTeam oTeam = null;
        cPlayer receiver = null;
        v3d offenderTo = null;
        bool done = false;
        if (this.homeAway == match.teamInPlay)
        {
            foulPos = v3d.clone((v3d)engineInfo["foulPos"]);
            oTeam = this.getOtherTeam();
            // The nearest player other than number 1 to the foul spot is frozen as the fouled
            // player, together with fouledNum if he is still on.
            int[] closestPlayers = this.getClosestPlayers(foulPos, new List<int>() { 1 });
            fouledPlayer = this.players[closestPlayers[0]];
            fouledPlayer.standStill();
            int fouledNum = (int)engineInfo["fouledNum"];
            if (this.players.ContainsKey(fouledNum))
            {
                this.players[fouledNum].standStill();
            }
            cFormationOptions optionsB = new cFormationOptions()
            {
                speed = 4f,
                maxTime = time,
            };
            // Max over a one-element array is that value. options.maxTime stretches shorter
            // formation runs to that length, so the other side is matched to this side's time
            // below.
            time = Mathf.Max(new float[] { this.formationToBallPos(foulPos, this.homeAway, optionsB) });

            optionsB.maxTime = time;
            time = Mathf.Max(new float[] { oTeam.formationToBallPos(foulPos, this.homeAway, optionsB) });

            match.ball.stop();
            if (match.engineState == 305)
            {
                nextEngineState = (int)engineInfo["cardState"];
                nextEngineStateInfo = engineInfo;
                if (oTeam.players.ContainsKey(playerNum))
                {
                    receiver = oTeam.players[playerNum];
                    match.referee.standStill();
                    offenderTo = match.referee.getPlayerApproachPos(receiver.getPosition(0f));
                    receiver.removeRun();
                    receiver.move(offenderTo, cTransition.EXACT_SPEED, 3f, 0f, 9f);
                }
            }
            else
            {
                nextEngineState = (int)engineInfo["kickState"];
                Dictionary<string, object> foulESI = new Dictionary<string, object>()
                {
                    { "type", "foul" },
                    { "foulPos", foulPos }
                };
                nextEngineStateInfo = foulESI;
                if ((int)engineInfo["cardState"] == 301)
                {
                    // 301 and 307 both book a yellow; 302 sends off and adds a goal-length
                    // stoppage.
                    oTeam.squad.giveYC(playerNum, match.time);
                }
                else if ((int)engineInfo["cardState"] == 307)
                {
                    oTeam.squad.giveYC(playerNum, match.time);
                }
                else if ((int)engineInfo["cardState"] == 302)
                {
                    oTeam.squad.sendOff(playerNum, match.time);
                    match.referee.recordStoppage(match.time + time, this.soccerEngine.matchSetup.timings.goalStoppageTime, match.currentPeriod);
                }
                if ((int)engineInfo["cardState"] == 302 || (int)engineInfo["cardState"] == 307)
                {
                    nextEngineState = 303;
                    nextEngineStateInfo = engineInfo;
                    if (oTeam.players.ContainsKey(playerNum))
                    {
                        receiver = oTeam.players[playerNum];
                        receiver.removeRun();
                        receiver.standStill();
                    }
                }
            }
            match.nextEngineState = nextEngineState;
            match.nextEngineStateInfo = nextEngineStateInfo;
            match.nextStateTime = match.time + time;
            match.nextTeamInPlay = match.teamInPlay;
            match.nextPlayerOnBall = match.playerOnBall;
        }
    }

    /// <summary>
    /// Run by the side losing the player (engineInfo team). It clears pending squad changes, walks
    /// the player toward the tunnel, withdraws the referee for that time, re-forms both sides round
    /// the foul and resumes at kickState.
    /// </summary>
    public void processSendingOff()
    {
        cMatch match = soccerEngine.match;
        Dictionary<string, object> engineInfo = match.engineStateInfo;
        int playerNum = (int)engineInfo["playerNum"];
        float time = 1f;
        Dictionary<string, object> nextEngineStateInfo = null;
        int nextEngineState = 0;
        cPlayer leaver = null;
        if (this.homeAway == (string)engineInfo["team"])
        {

            this.squad.clearPendingChanges();

            nextEngineState = (int)engineInfo["kickState"];
            nextEngineStateInfo = engineInfo;
            leaver = this.players[playerNum];

            match.referee.standStill();
            leaver.removeRun();
            time = Mathf.Max(leaver.leavePitch("tunnel"), time);
            match.referee.withdrawFromPos(time);

            cFormationOptions optionsB = new cFormationOptions()
            {
                speed = 4
            };

            this.formationToBallPos((v3d)engineInfo["foulPos"], this.homeAway, optionsB);
            this.getOtherTeam().formationToBallPos((v3d)engineInfo["foulPos"], this.homeAway, optionsB);

            match.nextEngineState = nextEngineState;
            match.nextEngineStateInfo = nextEngineStateInfo;
            match.nextStateTime = match.time + time;
            match.nextTeamInPlay = match.teamInPlay;
            match.nextPlayerOnBall = match.playerOnBall;
        }
    }

    /// <summary>
    /// World position for a zero-based index into a formation, flipped when goalDirection is
    /// negative.
    /// </summary>
    public v3d getFormationPos(int teamPos, v2d[] formation)
    {
        if (teamPos < 0 || teamPos >= formation.Length)
        {
            this.squad.testPendingInstructions();
        }

        v3d vPos = new v3d(formation[teamPos].x, formation[teamPos].y, 0f);
        if (this.goalDirection < 0)
        {
            vPos = this.flipCoords(vPos, true);
        }

        return vPos;
    }

    /// <summary>
    /// Formation for arriving substitutes, chosen by the state play was in before the break
    /// (preInstEs). States 104, 110 and 111 use the penalty spot at 1 - dirIndex of the side in
    /// play, 101 the own half, 102 and 107 the out-of-play point, 103 and 108 the centre, 205 the
    /// foul spot, and anything else the ball.
    /// </summary>
    public v2d[] getSubOnPositions()
    {

        cMatch match = soccerEngine.match;

        int engineState = match.engineState;
        Dictionary<string, object> engineInfo = match.engineStateInfo;
        int preInstructionState = (int)engineInfo["preInstEs"];
        Dictionary<string, object> preInstructionStateInfo = (Dictionary<string, object>)engineInfo["preInstEsi"];

        v2d[] formation = null;
        string teamInPlay = match.teamInPlay;
        switch (preInstructionState)
        {
            case 104:
            case 110:
            case 111:
                cTeam tDefending = match.teams[teamInPlay];
                v3d pPosD = soccerEngine.places.penaltySpot[1 - tDefending.dirIndex];
                tDefending.getCornerTaker((v3d)preInstructionStateInfo["pPos"]);
                formation = this.formationToPos(pPosD, match.teamInPlay);
                break;

            case 101:
                formation = this.formationToOwnHalf(this.formationMetres);
                break;

            case 102:
            case 107:
                formation = this.formationToPos((v3d)preInstructionStateInfo["pPos"], match.teamInPlay);
                break;

            case 103:
            case 108:
                formation = this.formationToPos(soccerEngine.places.centreSpot, match.teamInPlay);
                break;

            case 205:
                formation = this.formationToPos((v3d)preInstructionStateInfo["foulPos"], match.teamInPlay);
                break;

            default:
                formation = this.formationToPos(match.ball.getPosition(0f), match.teamInPlay);
                break;

        }
        return formation;
    }

    /// <summary>
    /// Substitution and instruction state machine, run by the side named in engineInfo. 504 carries
    /// out subs and swaps, then 505; 505 and 507 go to 508 if instChanges is present, else 503; 506
    /// goes to 507; 508 applies a formation, then 509 goes to 503. 503 and 502 start the other
    /// side's pending changes or resume preInstEs.
    /// </summary>
    public void processInstructions()
    {

        cMatch match = soccerEngine.match;

        int engineState = match.engineState;
        Dictionary<string, object> engineInfo = match.engineStateInfo;
        float time = 3f;
        int takerNum = 0;
        int receiverNum = 0;
        Dictionary<string, object> nextEngineStateInfo = engineInfo;
        int nextEngineState = 504;
        bool instChangesMade = false;

        cPlayer receiver = null;
        cPlayer taker = null;
        int mainTakerNum = 0;
        int backTakerNum = 0;
        v3d mainPos = null;
        v3d backPos = null;
        cRun wMain = null;
        cRun wBack = null;
        cRun mMain = null;
        cRun mBack = null;

        cSquad.cChanges c = null;
        float setTime = match.time + time;
        v2d[] formation = null;

        List<int> instResetNums = new List<int>();


        cTeam oTeam = null;
        if (this.homeAway == (string)engineInfo["team"])
        {
            int preInstructionState = (int)engineInfo["preInstEs"];
            Dictionary<string, object> preInstructionStateInfo = (Dictionary<string, object>)engineInfo["preInstEsi"];
            List<int> playersOff = (List<int>)engineInfo["swapsOff"];
            List<int> playersOn = (List<int>)engineInfo["swapsOn"];
            switch (engineState)
            {
                case 504:
                    formation = this.getSubOnPositions();

                    /* Process pending swaps/subs here, recording when players have to be at positions for others
					 */
                    float meetTimeMax = 0f;
                    // Earliest and latest meeting times between incoming and outgoing players,
                    // stored in the info.
                    float meetTimeMin = 1000f;
                    List<int> lineUp = (List<int>)engineInfo["lineUp"];
                    List<int> subsOff = (List<int>)engineInfo["playersOff"];
                    List<int> subsOn = (List<int>)engineInfo["playersOn"];

                    int l = subsOff.Count;
                    for (int i = 0; i < l; i++)
                    {
                        int ppOff = subsOff[i];
                        int ppOn = subsOn[i];
                        instResetNums.Add(ppOff);
                        instResetNums.Add(ppOn);
                        // The incoming player is reset and added to players under his number.
                        receiver = playerCache[ppOn];
                        receiver.initState();

                        this.players[ppOn] = receiver;
                        taker = (this.players.ContainsKey(ppOff)) ? this.players[ppOff] : null;

                        // The position in the new line-up doubles as the formation index.
                        int sPosIdx = lineUp.IndexOf(ppOn);
                        v3d joinPos = new v3d(0, 0, 0);
                        if (sPosIdx < formation.Length)
                        {
                            joinPos = this.getFormationPos(sPosIdx, formation);
                        }

                        // With an available leaver on the pitch, the newcomer enters at the
                        // leaver's spot, with |y| over 39 pulled in to 37.
                        if (taker != null && squad.isAvailable(ppOff))
                        {
                            wMain = mov.subApproachPitch(goalDirection, true);

                            mainPos = taker.getPosition(0.0f);

                            joinPos = v3d.clone(mainPos);
                            if (Mathf.Abs(joinPos.vy) > 39f)
                            {
                                joinPos.vy = Mathf.Sign(joinPos.vy) * 37f;
                            }

                            cRun leaveWait = cMovement.standStill(mainPos, wMain.stop);

                            cRun leaveRun = mov.leaveOrEnterPitch(mainPos, "subEntrance", taker.team.goalDirection, mov.randSpeed("sprint"), false);

                            wBack = cMovement.standStill(soccerEngine.places.subEntrance[dirIndex], leaveRun.stop);

                            mMain = mov.leaveOrEnterPitch(joinPos, "subEntrance", receiver.team.goalDirection, mov.randSpeed("sprint"), true);

                            cRun leaveApproach = mov.subApproachPitch(goalDirection, false);

                            float meetTime = Mathf.Max(leaveRun.stop, wMain.stop);
                            meetTimeMax = Mathf.Max(meetTimeMax, meetTime);
                            meetTimeMin = Mathf.Min(meetTimeMin, meetTime);

                            // Newcomer: approach, wait at the entrance until the leaver is off,
                            // then run in. Leaver: wait, run off, then approach the entrance.
                            mBack = cRun.combine(new List<cRun>() { wMain, wBack, mMain });
                            cRun runMain = cRun.combine(new List<cRun>() { leaveWait, leaveRun, leaveApproach });

                            receiver.setRun(mBack);
                            taker.setRun(runMain);

                            receiver.showNameOverride = true;
                            taker.showNameOverride = true;

                            time = Mathf.Max(time, Mathf.Max(mBack.stop, runMain.stop));
                        }
                        else
                        {
                            // Without a leaver on the pitch, the newcomer waits 1 s at the
                            // entrance and jogs in.
                            wMain = mov.subApproachPitch(goalDirection, true);
                            wBack = cMovement.standStill(soccerEngine.places.subEntrance[dirIndex], 1f);
                            mMain = mov.leaveOrEnterPitch(joinPos, "subEntrance", receiver.team.goalDirection, mov.randSpeed("jog"), true);
                            meetTimeMax = Mathf.Max(meetTimeMax, wMain.stop);
                            meetTimeMin = Mathf.Min(meetTimeMin, wMain.stop);

                            mBack = cRun.combine(new List<cRun>() { wMain, wBack, mMain });

                            receiver.setRun(mBack);
                            receiver.showNameOverride = true;
                            time = Mathf.Max(time, mBack.stop);
                        }
                    }
                    engineInfo["meetTimeMin"] = meetTimeMin;
                    engineInfo["meetTimeMax"] = meetTimeMax;
                    l = playersOff.Count;
                    for (int i = 0; i < l; i++)
                    {
                        int swapOff = playersOff[i];
                        int swapOn = playersOn[i];
                        instResetNums.Add(swapOff);
                        instResetNums.Add(swapOn);

                        if (this.players.ContainsKey(swapOff))
                        {
                            taker = this.players[swapOff];
                            mainPos = taker.getPosition(0f);

                            // Each swapped player jogs to his partner's spot, or stays where he is
                            // if the partner is not on the pitch.
                            backPos = (this.players.ContainsKey(swapOn)) ? this.players[swapOn].getPosition(0f) : this.players[swapOff].getPosition(0f);

                            cRun mBackB = cMovement.createRunFromTo(mainPos, backPos, mov.randSpeed("jog"));
                            taker.setRun(mBackB);
                            taker.showNameOverride = true;
                            time = Mathf.Max(time, mBackB.stop);
                        }
                    }
                    // preInstEs 212 shortens this step to 0.1 s.
                    if (preInstructionState == 212)
                    {
                        time = 0.1f;
                    }
                    setTime = match.time + time;
                    // The squad applies the changes as of setTime, the end of all runs.
                    c = squad.doPendingInstructions(setTime);
                    match.referee.recordStoppage(setTime, this.soccerEngine.matchSetup.timings.subStoppageTime, match.currentPeriod);

                    nextEngineState = 505;
                    break;

                case 505:
                    if (preInstructionState == 212)
                    { // reset corner
                        this.standstill();
                        time = 0.1f;
                        setTime = match.time + time;
                    }
                    nextEngineState = (engineInfo.ContainsKey("instChanges")) ? 508 : 503;
                    break;

                case 506:
                    nextEngineState = 507;
                    break;

                case 507:
                    nextEngineState = (engineInfo.ContainsKey("instChanges")) ? 508 : 503;
                    break;

                case 508:
                    // -1 means no formation change.
                    if ((int)engineInfo["instChanges"] > -1)
                    {
                        v3d vBallPos = match.ball.getPosition(0);
                        if (preInstructionState == 102 || preInstructionState == 107)
                        {
                            vBallPos = (v3d)preInstructionStateInfo["pPos"];
                        }
                        else if (preInstructionState == 104 || preInstructionState == 110 || preInstructionState == 111)
                        {
                            cTeam tAttacking = match.teams[match.teamInPlay];
                            oTeam = tAttacking.getOtherTeam();
                            vBallPos = soccerEngine.places.penaltySpot[1 - tAttacking.dirIndex];
                        }
                        else if (preInstructionState == 103 || preInstructionState == 108)
                        {
                            vBallPos = soccerEngine.places.centreSpot;
                        }
                        else if (preInstructionState == 205)
                        {
                            vBallPos = (v3d)preInstructionStateInfo["foulPos"];
                        }
                        int botherShell = (int)engineInfo["instChanges"];
                        if (botherShell > -1)
                        {
                            this.setFormation(botherShell);
                        }
                        // For 212 both sides return to kick-off spots, at walking speed or speed
                        // code 0 when a half is starting.
                        if (preInstructionState == 212)
                        {

                            int defaultTakerType = 1;
                            if (match.halfStart)
                            {
                                defaultTakerType = 0;
                            }
                            float[] reTime = new float[]{
                                0
                            };
                            int[] cpa = this.returnPlayersToKickOffPositions(defaultTakerType, match.teamInPlay, reTime);
                            time = Mathf.Max(time, reTime[0]);
                            time = 0.1f;
                        }
                        else
                        {
                            v2d[] redoFormation = this.formationToPos(vBallPos, match.teamInPlay);
                            time = Mathf.Max(time, this.moveToFormation(redoFormation));
                        }
                    }
                    setTime = match.time + time;
                    if (squad.hasPendingInstructions())
                    {
                        c = squad.doPendingInstructions(setTime);
                    }
                    nextEngineState = 509;
                    break;

                case 509:
                    time = 0.25f;
                    nextEngineState = 503;
                    break;

                case 503:
                case 502:
                    time = 0.5f;
                    oTeam = this.getOtherTeam();
                    // doneTeam names the side whose changes opened the round, so the other side
                    // gets one turn if it has pending changes.
                    if ((string)engineInfo["doneTeam"] != oTeam.homeAway && match.squads[oTeam.homeAway].hasPendingInstructions())
                    {
                        cSquad osquad = match.squads[oTeam.homeAway];
                        cSquad.cPendingRes res = osquad.testPendingInstructions();

                        List<int> AsubsOff = new List<int>();
                        List<int> AsubsOn = new List<int>();
                        List<int> ApswapsOff = new List<int>();
                        List<int> ApswapsOn = new List<int>();
                        int[] AlineUp = new int[11];

                        // Invalid pending changes are dropped for AI squads and left in place
                        // otherwise.
                        if (!res.success)
                        {
                            if (osquad.isAI)
                            {
                                osquad.clearPendingChanges();
                            }
                        }
                        else
                        {
                            int aa;
                            aa = 0;
                            for (; aa < res.subs[0].Count; aa++)
                            {
                                AsubsOff.Add(res.subs[0][aa]);
                                AsubsOn.Add(res.subs[1][aa]);
                            }
                            aa = 0;
                            for (; aa < res.swaps[0].Count; aa++)
                            {
                                ApswapsOff.Add(res.swaps[0][aa]);
                                ApswapsOn.Add(res.swaps[1][aa]);
                            }

                            List<int> B_lineUp = new List<int>();
                            int aaaa;
                            aaaa = 0;
                            // Copies the first 11 line-up entries.
                            for (; aaaa < 11; aaaa++)
                            {
                                B_lineUp.Add(res.lineUp[aaaa]);
                            }

                            instChangesMade = true;
                            if (AsubsOff.Count > 0)
                            {
                                nextEngineState = 504;
                            }
                            else if (ApswapsOff.Count > 0)
                            {
                                nextEngineState = 506;
                            }
                            else if (res.instChanges > -1)
                            {
                                nextEngineState = 508;
                            }
                            else
                            {
                                nextEngineState = 502;
                            }


                            // The new info names the other side, so the next step runs in that
                            // side's processInstructions.
                            Dictionary<string, object> newESI = new Dictionary<string, object>() {
                                { "type", "inst" },
                                { "team", oTeam.homeAway },
                                { "doneTeam", engineInfo["doneTeam"] },
                                { "playersOff", AsubsOff },
                                { "playersOn", AsubsOn },
                                { "swapsOff", ApswapsOff },
                                { "swapsOn", ApswapsOn },
                                { "instChanges", res.instChanges },
                                { "preInstEs", engineInfo["preInstEs"] },
                                { "preInstEsi", engineInfo["preInstEsi"] },
                                { "lineUp", B_lineUp }
                            };
                            nextEngineStateInfo = newESI;
                        }
                    }
                    // Nothing more to do: play resumes in the saved state with its saved info.
                    if (!instChangesMade)
                    {
                        nextEngineState = (int)engineInfo["preInstEs"];
                        nextEngineStateInfo = (Dictionary<string, object>)engineInfo["preInstEsi"];
                    }
                    break;
            }

            v3d ppos = match.ball.getPosition(0);

            // Except under 212, both sides re-form round the ball at every step.
            if (preInstructionState != 212)
            {
                cFormationOptions optionsA = new cFormationOptions()
                {
                    speed = 4f,
                };

                match.teams["home"].formationToBallPos(ppos, match.teamInPlay, optionsA);
                match.teams["away"].formationToBallPos(ppos, match.teamInPlay, optionsA);
            }

            match.nextEngineState = nextEngineState;
            match.nextEngineStateInfo = nextEngineStateInfo;
            match.nextStateTime = match.time + time;
            match.nextTeamInPlay = match.teamInPlay;
            match.nextPlayerOnBall = match.playerOnBall;
        }
    }


    /// <summary>
    /// Applies pending half-time changes at once. Each incoming player is reset, the squad applies
    /// the changes at the current time, and each sub is registered with the floored match time.
    /// subs[1] holds incoming and subs[0] outgoing numbers.
    /// </summary>
    public void halftimeInstructions(cSquad.cPendingRes tactics)
    {
        cMatch match = soccerEngine.match;
        float time = 0;

        int j = 0;

        cPlayer receiver = null;

        cSquad.cChanges c = null;
        float setTime = match.time + time;

        int l = 0;

        List<int>[] subs = tactics.subs;
        for (j = 0, l = subs[1].Count; j < l; j++)
        {
            receiver = this.playerCache[subs[1][j]];
            receiver.initState();
        }
        c = this.squad.doPendingInstructions(setTime);

        for (j = 0, l = subs[1].Count; j < l; j++)
        {
            match.matchStats.registerSub(this.homeAway, subs[1][j], subs[0][j], Mathf.Floor(match.time));
        }
    }


    /// <summary>
    /// Returns requestedPlayerNum when he is on the pitch. Otherwise it returns the outfielder
    /// whose formation spot, converted to metres about the centre, is nearest kickPos (flipped for
    /// negative directions), skipping ignoreNum. Returns 0 when nobody qualifies.
    /// </summary>
    public int getAvailableDeadBallTaker(int requestedPlayerNum, v3d kickPos, int ignoreNum)
    {
        float pitchX = 104f;
        float pitchY = 78f;
        float closestDist = float.PositiveInfinity;
        int retPlayerNum = 0;
        int pos = 0;

        if (requestedPlayerNum > 0 && this.players.ContainsKey(requestedPlayerNum))
        {
            retPlayerNum = requestedPlayerNum;
        }
        else
        {
            if (this.goalDirection < 0)
            {
                kickPos = this.flipCoords(kickPos, true);
            }

            List<int> pitchLineUp = this.getPlayersOnPitch();

            int l;

            l = pitchLineUp.Count;
            for (int i = 0; i < l; i++)
            { // pitch line up
                cPlayer p = this.players[pitchLineUp[i]];
                pos = p.teamPos;

                if (pos == 1)
                {
                    continue;
                }

                v2d vpos = formation[pos - 1];
                // Maps the percentage spot with (v - 50) / 100 times 78 for x and 104 for y.
                v3d floatPos = new v3d((vpos.x - 50) / 100 * pitchY, (vpos.y - 50) / 100 * pitchX, 0f);
                v3d dist = v3d.sub(floatPos, kickPos, true);
                float dfloat = v3d.length(dist);
                if (dfloat < closestDist && p.playerNum != ignoreNum)
                {
                    retPlayerNum = p.playerNum;
                    closestDist = dfloat;
                }
            }
        }
        return retPlayerNum;
    }

    /// <summary>
    /// Player in the instructed corner-taker slot if it is occupied, otherwise the outfielder with
    /// the nearest formation spot.
    /// </summary>
    public int getCornerTaker(v3d cornerPos)
    {
        int takerNum = 0;
        int setTaker = (int)inst.cornertaker;
        int ignorePlayerNum = 0;
        if (this.teamPos.ContainsKey(setTaker))
        {
            takerNum = this.teamPos[setTaker].playerNum;
        }
        int kickTaker = this.getAvailableDeadBallTaker(takerNum, cornerPos, ignorePlayerNum);
        return kickTaker;
    }


    /// <summary>
    /// "high" when crossPos.vy is above half of farCornerY, otherwise "low". Example: farCornerY 39
    /// splits at 19.5.
    /// </summary>
    public string getCornerYHighLow(v3d crossPos, float farCornerY)
    {
        string cornerYHighLow = "low";
        if (crossPos.vy > farCornerY / 2f)
        {
            cornerYHighLow = "high";
        }
        return cornerYHighLow;
    }


    /// <summary>
    /// Spot for each outfield slot except the taker, from the match setup's corner routine
    /// (cornerIdx from the state info, else 0). The entry is resolved by getPosFromRel, jittered by
    /// up to 3.5 m, and clamped to 50.5 m along the attack.
    /// </summary>
    public Dictionary<int, v3d> getCornerPreferredAttackingPositions(int takerNum, int cornerDetailsType, v3d ballPos, int goalDirection)
    {

        cMatch match = soccerEngine.match;

        int cornerIdx = 0;

        List<cMatchSetup.cCorner> corners = soccerEngine.matchSetup.corners;
        float maxSpotX = 50.5f;

        if (match.engineStateInfo.ContainsKey("cornerIdx"))
        {
            cornerIdx = (int)match.engineStateInfo["cornerIdx"];
        }
        List<cMatchSetup.cCornerPlayer> arr = corners[cornerIdx].players;
        Dictionary<int, v3d> ret = new Dictionary<int, v3d>();
        v3d pos = null;
        cMatchSetup.cCornerPos pl;
        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer p = pair.Value;

            if (p.playerNum == takerNum || p.teamPos == 1)
            {
                continue;
            }

            // Slot 2 uses entry 0 of the routine, hence teamPos - 2.
            pl = arr[p.teamPos - 2].pos[cornerDetailsType];
            pos = this.getPosFromRel(pl, ballPos, goalDirection);
            pos = v3d.add(pos, soccerEngine.rand.randXY(soccerEngine.rand.Float() * 3.5f), false);
            if (pos.vx * goalDirection > maxSpotX)
            {
                pos.vx = goalDirection * maxSpotX;
            }
            ret.Add(p.playerNum, pos);
        }
        return ret;
    }


    /// <summary>
    /// Resolves a corner position description against a reference point at the attacked end:
    /// penalty spot, front post, back post, or the centre spot by default. x is negated for
    /// positive directions. With the ball on the +y side, front and back posts swap, and y is
    /// negated by the plusYDir rule.
    /// </summary>
    public v3d getPosFromRel(cMatchSetup.cCornerPos posDetails, v3d ballPos, int goalDirection)
    {

        cPlaces places = soccerEngine.places;

        float posDetX = 0;
        float posDetY = 0;

        float x = posDetails.x;
        float y = posDetails.y;

        bool ballPostY = ballPos.vy > 0;
        string rel = posDetails.rel;
        if (goalDirection > 0)
        {
            x = -x;
        }
        if (ballPostY && rel == "frontPost")
        {
            rel = "backPost";
        }
        else if (ballPostY && rel == "backPost")
        {
            rel = "frontPost";
        }
        // Maps direction -1 to index 0 and 1 to index 1.
        int drip = (goalDirection + 1) / 2;
        v3d posRel = places.centreSpot;
        if (rel == "penaltySpot")
        {
            posRel = places.penaltySpot[drip];
        }
        else if (rel == "frontPost")
        {
            posRel = places.frontPost[drip];
        }
        else if (rel == "backPost")
        {
            posRel = places.backPost[drip];
        }
        posDetX = posRel.vx + x;
        string plusYDir = "awayFromBall";
        if (posDetails.plusYDir != string.Empty)
        {
            plusYDir = posDetails.plusYDir;
        }
        if (plusYDir == "awayFromBall" && ballPostY || plusYDir == "towardBall" && !ballPostY)
        {
            y = -y;
        }
        // The left and right rules use this side's goalDirection, not the parameter.
        if (plusYDir == "towardLeft" && this.goalDirection > 0 || plusYDir == "towardRight" && this.goalDirection < 0)
        {
            y = -y;
        }
        posDetY = posRel.vy + y;
        return new v3d(posDetX, posDetY, 0f);
    }

    /// <summary>
    /// Outfield player numbers ordered by ratePlayerForRole("aerial") ascending, lowest first. When
    /// not attacking, type-2 players' ratings are cut by 25 %.
    /// </summary>
    public List<int> getBestAerialPlayers(bool attacking)
    {
        Dictionary<int, float> ratings = new Dictionary<int, float>();
        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer p = pair.Value;
            if (p.teamPos == 1)
            {
                continue;
            }
            float rating = p.ratePlayerForRole("aerial");
            if (!attacking && p.type == 2)
            { // defending - prefer defenders
                rating *= 0.75f;
            }
            ratings.Add(p.playerNum, rating);
        }

        List<KeyValuePair<int, float>> ratingsOrd = ratings.ToList();
        ratingsOrd.Sort(delegate (KeyValuePair<int, float> pair1, KeyValuePair<int, float> pair2)
        {
            return pair1.Value.CompareTo(pair2.Value);
        });
        List<int> ret = new List<int>();
        for (int i = 0; i < ratingsOrd.Count; i++)
        {
            ret.Add(ratingsOrd[i].Key);
        }
        return ret;
    }



    /// <summary>
    /// Called on the defending side with the attackers' spots. defendingTeamCornerPositions holds
    /// the other side's players and attackingTeamCornerPositions this side's. Each attacker with a
    /// spot is matched by this side's next player, goal-side and jittered. Leftover players take
    /// cornerDefencePos entries. Except for type 2, spots too close to the ball move onto an arc.
    /// </summary>
    public Dictionary<int, v3d> getCornerPreferredDefendingPositions(int cornerDetailsType, string cornerYHighLow, Dictionary<int, v3d> preferredAttackingPositions, v3d ballPos, int goalDirection)
    {

        List<cMatchSetup.cCorner> corners = soccerEngine.matchSetup.corners;
        cMatchSetup.cDimensions dimensions = soccerEngine.matchSetup.dimensions;
        cPlaces places = soccerEngine.places;
        float maxSpotX = 50.5f;
        v3d pos = null;
        int pNum = 0;
        List<int> defendingTeamCornerPositions = this.getOtherTeam().getBestAerialPlayers(true);
        List<int> attackingTeamCornerPositions = this.getBestAerialPlayers(false);
        Dictionary<int, v3d> ret = new Dictionary<int, v3d>();
        int k = 0;
        float xOffset = -2f;
        float yOffset = -0.5f;
        // Offsets 2 m toward this side's own goal and 0.5 m in y, its sign set by high or low.
        if (cornerYHighLow == "high")
        {
            yOffset = -yOffset;
        }
        if (this.goalDirection < 0)
        {
            xOffset = -xOffset;
        }

        for (int i = 0; i < defendingTeamCornerPositions.Count; i++)
        { // corner positions
            if (attackingTeamCornerPositions.Count > i)
            {
                int o = attackingTeamCornerPositions[k];
                pNum = o;
                int e = defendingTeamCornerPositions[i];
                if (preferredAttackingPositions.ContainsKey(e))
                {
                    v3d positionPosition = preferredAttackingPositions[e];
                    pos = v3d.clone(positionPosition);
                    pos.vy += yOffset;
                    pos.vx += xOffset;
                    pos = v3d.add(pos, soccerEngine.rand.randXY(soccerEngine.rand.Float() * 2.5f), false);
                    if (pos.vx * goalDirection > maxSpotX)
                    {
                        pos.vx = goalDirection * maxSpotX;
                    }
                    ret.Add(pNum, pos);
                    k++;
                }
            }
        }
        if (k < attackingTeamCornerPositions.Count)
        {
            List<List<cMatchSetup.cCornerPos>> borderDefenderPositions = soccerEngine.matchSetup.cornerDefencePos;
            int borderDefendPos = 0;
            for (int i = k; i < attackingTeamCornerPositions.Count; i++)
            {
                cMatchSetup.cCornerPos edf = borderDefenderPositions[borderDefendPos][cornerDetailsType];
                pos = this.getPosFromRel(edf, ballPos, goalDirection);
                pNum = attackingTeamCornerPositions[i];
                ret.Add(pNum, pos);
                borderDefendPos++;
            }
        }
        if (cornerDetailsType != 2)
        {
            string cNorm = soccerEngine.match.getCorner(ballPos);
            float cornerwall = dimensions.cornerwall;
            if (cornerYHighLow == "high")
            {
                cornerwall = -cornerwall;
            }
            v3d vInitWallArc = new v3d(0f, cornerwall, 0f);
            v3d vWallArc = null;
            int n = 0;
            foreach (KeyValuePair<int, v3d> pair in ret)
            {
                v3d p = pair.Value;
                bool tooClose = this.tooCloseToDeadBall(dimensions.cornerwall, ballPos, p);
                if (tooClose)
                {
                    // Players are spread along the arc in steps of π / numStarting / 2. Example:
                    // 11 starters give about 0.143 rad, roughly 8 degrees.
                    float wallPosRadRot = 3.1415927f / (float)numStarting / 2f * (float)n;
                    if (cNorm == "topLeft" || cNorm == "bottomRight")
                    {
                        wallPosRadRot = -wallPosRadRot;
                    }
                    vWallArc = v3d.rotateXY(vInitWallArc, wallPosRadRot, true);
                    v3d wallCheck = v3d.add(ballPos, vWallArc, true);
                    p.vx = wallCheck.vx;
                    p.vy = wallCheck.vy;
                    n++;
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// True when strictly nearer than minDist - 0.1, compared on squared distance. Example: minDist
    /// 10 and a player 9.95 m away give 99.0 against 98.01, so he is not too close.
    /// </summary>
    public bool tooCloseToDeadBall(float minDist, v3d ballPos, v3d playerPos)
    {
        float minD = 0.1f;
        minDist -= minD;
        if (v3d.distSquared(playerPos, ballPos) < minDist * minDist)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// One step of corner preparation, returning the taker's run time. The state picks the taker's
    /// move. Every step then places attackers and defenders from the corner routine. For detail
    /// types 0 and 1 it sends the opposing keeper 0.5 m off his line. It stretches runs to the
    /// longer of taker and team times and stops slot 1.
    /// </summary>
    public float prepareCorner(Dictionary<string, object> engineStateInfo)
    {

        cMatch match = soccerEngine.match;
        int engineState = match.engineState;
        cBall ball = match.ball;
        cPlaces places = soccerEngine.places;
        v3d crossPos = (v3d)engineStateInfo["pPos"];

        float time = 0f;
        float aTime = 0f;
        SeFixtureInfo.SeFixtureInfoData fixtureInfo = match.fixtureInfo;

        int boxX = 104;

        cTeam oTeam = this.getOtherTeam();
        v3d[] fixieArr = this.getCornerKickBallAndKickerPos((int[])engineStateInfo["boundaryInfo"], (v3d)engineStateInfo["pPos"]);
        string cornerYHighLow = this.getCornerYHighLow(crossPos, places.corner.vy);
        int takerNum = this.getCornerTaker(fixieArr[0]);
        cPlayer taker = this.players[takerNum];


        float rTime = 0.1f;
        int cornerDetailsType = this.getCornerDetailsType(match.engineState);
        // 104 replays the ball's motion and sends the taker jogging to intercept it, or to where
        // it is at 10 s.
        if (engineState == 104)
        { // actual kick
            v3d curBallPos = match.ball.getPosition(0);
            v3d curBallVel = match.ball.getVelocity(0);

            p3d bBall = new p3d(curBallPos, curBallVel);
            match.ball.kick(bBall, true, true);
            float maxTime = 10f;
            v3d intPos = null;


            v3d[] bPoints = bBall.genPoints(match.ball, 2f, 0.0333333f, true);

            List<int> bTimingIdxList = p3d.prunePoints(bPoints, ball.posListLength, true);

            float bInt2 = taker.interceptPointList(bTimingIdxList, bPoints, bTimingIdxList.Count - 1, 0.0333333f, 0f, this.mov.jogSpeed);

            if (bInt2 >= 0)
            {
                int bClose = bTimingIdxList[(int)bInt2];
                maxTime = (float)bClose * 0.0333333f;
                intPos = match.ball.getPosition(maxTime);
            }
            else
            {
                intPos = match.ball.getPosition(maxTime);
            }
            rTime = taker.move(intPos, (int)cPlayer.runType.INSTRUCTION, this.mov.jogSpeed);
        }
        else if (engineState == 110)
        {
            // 110 attaches the ball to the taker and carries it to the arc spot.
            ball.player = taker;
            ball.playerZPos0 = ball.getPosition(0f).vz;
            ball.playerZPos1 = 1.2f;
            taker.move(new v3d(fixieArr[1].vx, fixieArr[1].vy, 0f), (int)cPlayer.runType.INSTRUCTION, this.mov.randSpeed("jog"), 0f, 9f);
            rTime = taker.run.stop;
        }
        else if (engineState == 111)
        {
            ball.player = null;
            ball.move(new v3d(fixieArr[1].vx, fixieArr[1].vy, 0f));
            v3d vMove = v3d.clone(fixieArr[0]);
            // x is scaled by 1.05 and then 1.02, about 1.071 overall. From the corner at 52 the
            // taker backs off to about 55.7.
            vMove.vx *= 1.05f;
            vMove.vx *= 1.02f;
            rTime = taker.move(vMove, (int)cPlayer.runType.INSTRUCTION, this.mov.randSpeed("jog"), 0f, 0f);
        }
        else if (engineState == 204)
        {
            // 204 sends the taker sprinting to the corner.
            rTime = taker.move(fixieArr[0], (int)cPlayer.runType.INSTRUCTION, this.mov.randSpeed("sprint"));
        }
        else if (engineState == 9)
        {
            v3d vMove = v3d.clone(fixieArr[0]);
            // 0.85 × 0.7 = 0.595, so from x = 52 the run-up target is about 30.9; stopAtEnd is
            // called with 9.
            vMove.vx *= 0.85f;
            vMove.vx *= 0.7f;
            rTime = taker.move(vMove, (int)cPlayer.runType.INSTRUCTION, 6f);
            cRun.stopAtEnd(taker.run, 9);
        }
        Dictionary<int, v3d> attackingPos = this.getCornerPreferredAttackingPositions(takerNum, cornerDetailsType, fixieArr[1], this.goalDirection);
        Dictionary<int, v3d> defencingPos = oTeam.getCornerPreferredDefendingPositions(cornerDetailsType, cornerYHighLow, attackingPos, fixieArr[1], this.goalDirection);
        time = this.moveMulti(attackingPos);
        aTime = Mathf.Max(time, aTime);
        time = oTeam.moveMulti(defencingPos);
        aTime = Mathf.Max(time, aTime);
        if (cornerDetailsType == 0 || cornerDetailsType == 1)
        {
            cPlayer keeper = oTeam.teamPos[1];
            // 0.5 m off the goal line that the opposing keeper defends.
            float keeperX = (0.5f - 104f / 2f) * (float)oTeam.goalDirection;
            time = keeper.move(new v3d(keeperX, 0f, 0f), (int)cPlayer.runType.INSTRUCTION, this.mov.randSpeed("jog"));
            aTime = Mathf.Max(time, aTime);
            keeper.runFromFormation = true;
            // The keeper's run is stretched to end with the others.
            cRun.scale(keeper.run, aTime / keeper.run.stop);
        }
        if (rTime > aTime)
        {
            match.adjustRunSpeeds(rTime);
        }
        else
        {
            match.adjustRunSpeeds(aTime);
        }
        // This side's slot 1 is made to stand still after all the moves.
        this.teamPos[1].standStill();
        return rTime;
    }

    /// <summary>
    /// Same placement as the shared part of prepareCorner, for a wide free kick at crossPos taken
    /// by the ball player. Returns the team time rather than the taker's.
    /// </summary>
    public float wideFreeKickPositioning(v3d crossPos)
    {
        cMatch match = soccerEngine.match;
        int engineState = match.engineState;
        cBall ball = match.ball;
        cPlaces places = soccerEngine.places;
        float time = 0f;
        float aTime = 0f;
        SeFixtureInfo.SeFixtureInfoData fixtureInfo = match.fixtureInfo;

        int boxX = 104;

        cTeam oTeam = this.getOtherTeam();
        int takerNum = match.playerOnBall;
        float rTime = 0.1f;
        string cornerYHighLow = this.getCornerYHighLow(crossPos, places.corner.vy);
        int cornerDetailsType = this.getCornerDetailsType(match.engineState);
        Dictionary<int, v3d> attackingPos = this.getCornerPreferredAttackingPositions(takerNum, cornerDetailsType, crossPos, this.goalDirection);
        Dictionary<int, v3d> defencingPos = oTeam.getCornerPreferredDefendingPositions(cornerDetailsType, cornerYHighLow, attackingPos, crossPos, this.goalDirection);
        time = this.moveMulti(attackingPos);
        aTime = Mathf.Max(time, aTime);
        time = oTeam.moveMulti(defencingPos);
        aTime = Mathf.Max(time, aTime);
        if (cornerDetailsType == 0 || cornerDetailsType == 1)
        {
            cPlayer keeper = oTeam.teamPos[1];
            float keeperX = (0.5f - 104f / 2f) * (float)oTeam.goalDirection;
            time = keeper.move(new v3d(keeperX, 0f, 0f), (int)cPlayer.runType.INSTRUCTION, this.mov.randSpeed("jog"));
            aTime = Mathf.Max(time, aTime);
            cRun.scale(keeper.run, aTime / keeper.run.stop);
        }
        if (rTime > aTime)
        {
            match.adjustRunSpeeds(rTime);
        }
        else
        {
            match.adjustRunSpeeds(aTime);
        }
        this.teamPos[1].standStill();
        return aTime;
    }

    /// <summary>
    /// Maps a state to a routine column: 104, 105 and 111 to 0; 110, 65 and 204 to 1; 9 and 10 to
    /// 2; anything else to 0.
    /// </summary>
    public int getCornerDetailsType(int engineState)
    {

        int cornerDetailsType = 0;
        switch (engineState)
        {
            case 104:
            case 105:
            case 111:
                cornerDetailsType = 0;
                break;

            case 110:
            case 65:
            case 204:
                cornerDetailsType = 1;
                break;

            case 9:
            case 10:
                cornerDetailsType = 2;
                break;

            default:
                cornerDetailsType = 0;
                break;

        }
        return cornerDetailsType;

    }


    /// <summary>
    /// Jogs each listed player to his spot unless he has already moved, marks the run as
    /// formation-driven, and returns the longest time. Every key must be a player number in
    /// players, or the lookup throws.
    /// </summary>
    public float moveMulti(Dictionary<int, v3d> positions, float decelerate = 0)
    {

        v3d pos = null;
        float tDist = 0f;
        float rTime = 0f;

        foreach (KeyValuePair<int, v3d> pair in positions)
        {
            int playerNum = pair.Key;
            cPlayer p = this.players[playerNum];
            pos = pair.Value;
            if (p.playerMoved == false)
            {
                tDist = p.move(pos, (int)cPlayer.runType.INSTRUCTION, this.mov.randSpeed("jog"), 0f, decelerate);
                p.runFromFormation = true;
            }
            if (tDist > rTime)
            {
                rTime = tDist;
            }
        }
        return rTime;
    }



    /// <summary>
    /// Keeper distribution for the side in play. 60 picks a target y from the attacking style and
    /// walks the keeper 5 m toward it, clamped into the area, over a delay. 61 runs him there at
    /// sprint speed. 12 aims at the teammate nearest the target, kicks long, and has the opposition
    /// block that receiver.
    /// </summary>
    public void processKeeperKick()
    {
        float t = 39f;
        float jTime = 0.01f;
        cMatch match = soccerEngine.match;

        cPlayer k = this.teamPos[1];
        int dir = k.team.goalDirection;

        cTactics kickTactics = soccerEngine.match.getTeamTactics(match.teamInPlay);
        cInstructions kickInst = kickTactics.inst;
        int attackingStyle = kickInst.attackingstyle;

        v3d target = null;

        Dictionary<string, object> engineInfo = match.engineStateInfo;
        if (match.teamInPlay == this.homeAway)
        {
            if (match.engineState == 60)
            {
                // The ball's carry height is set to its upper value for the walk.
                match.ball.playerZPos0 = match.ball.playerZPos1;

                target = new v3d(0, 0, 0);
                switch (attackingStyle)
                {
                    case 2: // side both
                        // For Float between 0 and 1: two wings 15 to 25 m on either side, left -25
                        // to -15, right 15 to 25, middle within 7.5 m, mixed within 31.2 m.
                        target.vy = 20f + (soccerEngine.rand.Float() - 0.5f) * 10f;
                        if (soccerEngine.rand.Float() > 0.5f)
                        {
                            target.vy *= -1f;
                        }
                        break;
                    case 3: // left
                        target.vy = -20f + (soccerEngine.rand.Float() - 0.5f) * 10f;
                        break;
                    case 4: // right
                        target.vy = 20f + (soccerEngine.rand.Float() - 0.5f) * 10f;
                        break;
                    case 5: // middle
                        target.vy = (soccerEngine.rand.Float() - 0.5f) * 15f;
                        break;
                    default: // mix
                        target.vy = (soccerEngine.rand.Float() - 0.5f) * t * 1.6f;
                        break;
                }

                Dictionary<string, object> eInfo = new Dictionary<string, object>() {
                { "type", "keeperKick" },
                { "targetPos", target },
            };

                // stretch out ball to clamp to area bounds
                v3d bpos = v3d.pitchPos(dir, k.getPosition(0f));
                v3d toBall = v3d.sub(target, bpos, true);
                toBall = v3d.scale(v3d.normalize(toBall, false), 5f, false);
                v3d.add(bpos, toBall, false);

                k.clampToPenaltyArea(bpos, 9f);
                k.removeRun();
                // Delay of 3 + 4 × (1 - urgency) + up to 2 s. Example: urgency 0.5 and a draw of
                // 0.5 give 6 s.
                jTime = 3f + (1f - this.getUrgency()) * 4f + soccerEngine.rand.Float() * 2f;
                k.move(v3d.pitchPos(dir, bpos), 2, soccerEngine.movement.walkSpeed, jTime, 0f);

                match.nextEngineState = 61;
                match.nextStateTime = match.time + jTime;
                match.nextTeamInPlay = match.teamInPlay;
                match.action = 0;
                match.nextPlayerOnBall = k.playerNum;
                match.nextEngineStateInfo = eInfo;
            }
            else if (match.engineState == 61)
            {
                match.ball.playerZPos1 = 0.5f;
                target = (v3d)engineInfo["targetPos"];

                v3d bpos = v3d.pitchPos(dir, k.getPosition(0f));
                v3d toBall = v3d.sub(target, bpos, true);
                toBall = v3d.scale(v3d.normalize(toBall, false), 5f, false);
                v3d.add(bpos, toBall, false);
                k.clampToPenaltyArea(bpos, 0.5f);
                k.removeRun();
                jTime = k.move(v3d.pitchPos(dir, bpos), (int)cPlayer.runType.INSTRUCTION, soccerEngine.movement.sprintSpeed);
                match.nextEngineState = 12;
                match.nextStateTime = match.time + jTime;
                match.nextTeamInPlay = match.teamInPlay;
                match.action = 0;
                match.nextPlayerOnBall = k.playerNum;
                match.nextEngineStateInfo = engineInfo;
            }
            else if (match.engineState == 12)
            {
                target = (v3d)engineInfo["targetPos"];
                if (this.goalDirection < 0)
                {
                    // The stored target is negated for negative directions before use as a world
                    // point.
                    v3d.scale(target, -1f, false);
                }
                // Nearest teammate other than number 1; the kick aims at his current position.
                int bNum = this.getClosePlayer(target, 0f, new List<int> { 1 });
                cPlayer cp = this.players[bNum];
                target = cp.getPosition(0f);

                cPlayResult tPlayer = k.longKick(target, 0.5235988f, 2f, "both", new List<cPlayer>{
                k
            }, false);
                jTime = tPlayer.t;
                this.getOtherTeam().block(cp, jTime);
                match.nextEngineState = tPlayer.engineState;
                match.nextEngineStateInfo = tPlayer.engineStateInfo;
                match.nextStateTime = match.time + jTime;
                match.nextTeamInPlay = tPlayer.teamInPlay;
                match.action = tPlayer.action;
                match.nextPlayerOnBall = tPlayer.playerOnBall;
            }
            // Both sides re-form toward target over jTime with no bias.
            this.formationsToBallPos(jTime, target, false, 0, 0);
        }
    }

    /// <summary>
    /// Goal-kick state machine for the side in play, with slot 1 as taker. 103 fetches the ball and
    /// moves to 108. 108 returns it, repeating until placed, then 109; a cancelled fetch goes back
    /// to 103. 109 places ball and keeper, 202 runs him at the ball, and 8 kicks long. Only 109,
    /// 202 and 8 reach the re-forming at the end.
    /// </summary>
    public void processGoalKick()
    {
        cMatch match = soccerEngine.match;
        cBall ball = match.ball;
        float time = 0f;
        float t = 39f;
        v3d target = new v3d(0, 0, 0);
        cPlayer k = this.teamPos[1];
        cPlayer kk = k;
        float atime = 0;
        float btime = 0;
        if (match.teamInPlay == this.homeAway)
        {
            // Target starts at y ±50, with the sign of pPos; the fetching steps use it as their
            // formation anchor.
            target.vy = 50f;
            if (match.engineStateInfo != null)
            {
                v3d space = (v3d)match.engineStateInfo["pPos"];
                if (space.vy < 0)
                {
                    target.vy *= -1;
                }
            }
            if (match.engineState == 103)
            {
                Dictionary<string, object> dict = this.getGoalKickBallAndKickerPos();
                v3d kickPos = new v3d((float)dict["xBallPos"], (float)dict["yBallPos"], 0f);
                cDeadballPlayerNum deadballInfo = this.deadballPlayerSelect(k, kickPos, target);
                match.engineStateInfo["takerNum"] = k.playerNum;
                match.ball.kick(match.ball.movement, false, true);
                match.nextEngineState = 108;
                match.nextEngineStateInfo = match.engineStateInfo;
                match.nextStateTime = match.time + deadballInfo.time;
                match.nextTeamInPlay = match.teamInPlay;
                match.action = 0;
                match.nextPlayerOnBall = deadballInfo.playerNum;
                return;
            }
            else if (match.engineState == 108)
            {
                Dictionary<string, object> dict = this.getGoalKickBallAndKickerPos();
                v3d kickPos = new v3d((float)dict["xBallPos"], (float)dict["yBallPos"], 0f);
                float jTime = 0.1f;
                int nextEngineState = 108;
                int outPlayer = 1;
                cDeadballPlayerNum deadballInfo = this.deadballReturn(kickPos, target);
                if (deadballInfo != null)
                {
                    jTime = deadballInfo.time;
                    outPlayer = deadballInfo.playerNum;
                    if (deadballInfo.state == 1)
                    {
                        nextEngineState = 109;
                    }
                }
                else
                {
                    nextEngineState = 103; // Cancelled kick - back to taker choice
                }

                match.nextEngineState = nextEngineState;
                match.nextEngineStateInfo = match.engineStateInfo;
                match.nextStateTime = match.time + jTime;
                match.nextTeamInPlay = match.teamInPlay;
                match.action = 0;
                match.nextPlayerOnBall = outPlayer;
                return;
            }
            else if (match.engineState == 109)
            {
                Dictionary<string, object> dict;
                v3d pos;
                match.ball.player = null;
                dict = this.getGoalKickBallAndKickerPos();
                ball.move(new v3d((float)dict["xBallPos"], (float)dict["yBallPos"], 0f));
                pos = new v3d((float)dict["xPos"], (float)dict["yPos"], 0f);
                // The keeper jogs to the kicker spot and decelerates with 9.
                kk.move(pos, (int)cPlayer.runType.INSTRUCTION, this.mov.jogSpeed, 0, 9);

                time = kk.run.stop;

                match.nextEngineState = 202;
                match.timeTaken = time;
                match.nextStateTime = match.time + time;
                match.nextTeamInPlay = match.teamInPlay;
                match.action = 0;
                match.nextPlayerOnBall = k.playerNum;
            }
            else if (match.engineState == 202)
            {
                kk.move(ball.getPosition(0f), (int)cPlayer.runType.INSTRUCTION, this.mov.randSpeed("sprint"), 0f, 0f);
                time = kk.run.stop;
                match.nextEngineState = 8;
                match.timeTaken = time;
                match.nextStateTime = match.time + time;
                match.nextTeamInPlay = match.teamInPlay;
                match.action = 0;
                match.nextPlayerOnBall = k.playerNum;
            }
            else if (match.engineState == 8)
            {

                cTactics kickTactics = soccerEngine.match.getTeamTactics(soccerEngine.match.teamInPlay);

                cInstructions kickInst = kickTactics.inst;
                int passingStyle = kickInst.passingstyleid;
                int attackingStyle = kickInst.attackingstyle;

                v3d tPlayerv3d = new v3d(0, 0, 0);


                // short = 1, normal, long

                float CLOSE_CHANCE = 0f;
                // CLOSE_CHANCE is the chance that the target x is 20 m up the pitch rather than 25
                // m back, each ±2.5 m. Short style gives 0.25, normal 0.5, long 0.75 and others
                // 0.85.
                switch (passingStyle)
                {
                    case 1:
                        CLOSE_CHANCE = 0.25f;
                        break;
                    case 2:
                        CLOSE_CHANCE = 0.5f;
                        break;
                    case 3:
                        CLOSE_CHANCE = 0.75f;
                        break;
                    default:
                        CLOSE_CHANCE = 0.85f;
                        break;
                }

                if (soccerEngine.rand.Float() > CLOSE_CHANCE)
                {
                    tPlayerv3d.vx = -25f + (soccerEngine.rand.Float() - 0.5f) * 5;
                }
                else
                {
                    tPlayerv3d.vx = 20f + (soccerEngine.rand.Float() - 0.5f) * 5;
                }


                //	goalkick aimed randomly on one side
                switch (attackingStyle)
                { // 1 = mixed, 2 = side both, 3 = left, 4 = right, 5 = middle
                    // Two wings 25 to 35 m on either side, left -35 to -25, right 25 to 35, middle
                    // within 7.5 m, mixed within 31.2 m.
                    case 2:
                        tPlayerv3d.vy = 30f + (soccerEngine.rand.Float() - 0.5f) * 10f;
                        if (soccerEngine.rand.Float() > 0.5)
                        {
                            tPlayerv3d.vy *= -1f;
                        }
                        break;
                    case 3:
                        tPlayerv3d.vy = -30f + (soccerEngine.rand.Float() - 0.5f) * 10f;
                        break;
                    case 4:
                        tPlayerv3d.vy = 30f + (soccerEngine.rand.Float() - 0.5f) * 10f;
                        break;
                    case 5:
                        tPlayerv3d.vy = (soccerEngine.rand.Float() - 0.5f) * 15f;
                        break;
                    default:
                        tPlayerv3d.vy = (soccerEngine.rand.Float() - 0.5f) * t * 1.6f;
                        break;
                }


                int playerNum = 0;

                if (goalDirection < 0)
                {
                    v3d.scale(tPlayerv3d, -1f, false);
                }

                if (playerNum == 0)
                {
                    playerNum = this.getClosePlayer(tPlayerv3d, 0f, new List<int> { 1 });
                }

                // The kick aims at the chosen teammate's current position, not at the random
                // target.
                cPlayer tPlayer = this.players[playerNum];
                tPlayerv3d = tPlayer.getPosition(0f);

                cPlayResult tPlayer0 = kk.longKick(tPlayerv3d, -1f, 2f, string.Empty, new List<cPlayer>{ kk });
                time = tPlayer0.t;
                target = tPlayerv3d;
                this.getOtherTeam().block(tPlayer, time);
                match.nextEngineState = tPlayer0.engineState;
                match.nextEngineStateInfo = tPlayer0.engineStateInfo;
                match.nextStateTime = match.time + time;
                match.nextTeamInPlay = tPlayer0.teamInPlay;
                match.action = tPlayer0.action;
                match.nextPlayerOnBall = tPlayer0.playerOnBall;
            }

            // The receiving side forms ignoring its ball player, the other side with nobody
            // ignored, and all runs are stretched to the longest time.
            cFormationOptions optionsB = new cFormationOptions()
            {
                speed = 4f,
                playersToIgnore = new List<int> {
                match.nextPlayerOnBall
            }
            };

            btime = match.teams[match.nextTeamInPlay].formationToBallPos(target, this.homeAway, optionsB);
            atime = Mathf.Max(time, btime);

            optionsB.playersToIgnore = null;

            btime = match.teams[soccerEngine.otherTeam(match.nextTeamInPlay)].formationToBallPos(target, this.homeAway, optionsB);

            atime = Mathf.Max(atime, btime);

            match.adjustRunSpeeds(atime);
        }
    }

    /// <summary>
    /// Throw-in state machine for the side in play. 107 sends the nearest player other than number
    /// 1 to fetch the ball and moves to 102. 102 returns the ball, repeating until held, then 7; a
    /// cancelled fetch goes back to 107. State 7 either waits and repeats, or throws.
    /// </summary>
    public void processThrowIn()
    {
        cMatch match = soccerEngine.match;
        cPlayer throwIn = null;
        int thisPlayer = 0;
        cPlayer receiver = null;
        v3d pos = (v3d)match.engineStateInfo["pPos"];
        // pos is the object stored in the info, so zeroing vz changes the stored point as well.
        pos.vz = 0;
        float currentTimeTakenInThrowProcess = 0;
        // waitTime accumulates over repeated state-7 steps.
        if (match.engineStateInfo.ContainsKey("waitTime"))
        {
            currentTimeTakenInThrowProcess = (float)match.engineStateInfo["waitTime"];
        }
        cPlayResult ender = null;

        cFormationOptions optionsB = null;

        if (match.teamInPlay == this.homeAway)
        {
            if (match.engineState == 107)
            {
                int nclose = this.getClosePlayer(pos, 0f, new List<int> { 1 });
                cPlayer keeper = this.players[nclose];
                cDeadballPlayerNum deadballInfo = this.deadballPlayerSelect(keeper, pos, pos, "throwin");
                match.engineStateInfo["takerNum"] = nclose;
                float time = this.scaleThrowFormations(pos, this.homeAway, nclose, deadballInfo.time, false);
                match.nextEngineState = 102;
                match.nextEngineStateInfo = match.engineStateInfo;
                match.nextStateTime = match.time + time;
                match.nextTeamInPlay = match.teamInPlay;
                match.action = 0;
                match.nextPlayerOnBall = deadballInfo.playerNum;
            }
            else if (match.engineState == 102)
            {
                float sTime = 0.1f;
                int nStateToSet = 102;
                int nStatePNum = 1;
                cDeadballPlayerNum deadballInfo = this.deadballReturn(pos, pos, "throwin");
                if (deadballInfo != null)
                {
                    nStatePNum = deadballInfo.playerNum;
                    if (deadballInfo.state == 1)
                    {
                        nStateToSet = 7;
                    }
                    sTime = this.scaleThrowFormations(pos, this.homeAway, deadballInfo.playerNum, deadballInfo.time, true);
                }
                else
                {
                    nStateToSet = 107;
                }
                match.nextEngineState = nStateToSet;
                match.nextEngineStateInfo = match.engineStateInfo;
                match.nextStateTime = match.time + sTime;
                match.nextTeamInPlay = match.teamInPlay;
                match.action = 0;
                match.nextPlayerOnBall = nStatePNum;
            }
            else if (match.engineState == 7)
            {
                float retrieveTime = 0f;
                v3d retrieveToPlayerPos = null;
                thisPlayer = match.playerOnBall;
                throwIn = this.players[thisPlayer];
                cPlayerPos closePlayerPos = throwIn.getBestThrowScore();
                // No target found: wait 0.5 s while less than 7 s has been spent. After that,
                // throw to the nearest player other than number 1 and the thrower, aiming at his
                // position 0.5 s ahead.
                if (closePlayerPos == null)
                {
                    if (currentTimeTakenInThrowProcess < 7f)
                    {
                        retrieveTime = 0.5f;
                    }
                    else
                    {
                        retrieveTime = 0f;
                        int[] nearbyPlayerNums = this.getClosestPlayers(pos, new List<int>{
                        1,
                        thisPlayer
                    });
                        receiver = this.players[nearbyPlayerNums[0]];
                        retrieveToPlayerPos = receiver.getPosition(0.5f);
                    }
                }
                else
                {
                    receiver = closePlayerPos.player;
                    retrieveToPlayerPos = closePlayerPos.pos;
                    // A target off the pitch costs a 0.5 s wait; a draw above urgency costs 0.5 to
                    // 1 s.
                    if (!receiver.isOnPitch(receiver.getPosition(0f)))
                    {
                        retrieveTime = 0.5f;
                    }
                    float urgency = this.getUrgency();
                    if (soccerEngine.rand.Float() > urgency)
                    {
                        retrieveTime = 0.5f + soccerEngine.rand.Float() * 0.5f;
                    }
                }
                if (retrieveTime > 0f)
                {
                    // While waiting, the thrower stands and state 7 repeats with the teams
                    // re-formed.
                    throwIn.standStill();
                    match.engineStateInfo["waitTime"] = currentTimeTakenInThrowProcess + retrieveTime;
                    match.nextEngineState = 7;
                    match.nextEngineStateInfo = match.engineStateInfo;
                    match.nextStateTime = match.time + retrieveTime;
                    match.nextTeamInPlay = match.teamInPlay;
                    match.action = 0;
                    match.nextPlayerOnBall = match.playerOnBall;
                    this.scaleThrowFormations(pos, this.homeAway, match.playerOnBall, retrieveTime, true);
                }
                else
                {
                    float distToRetrievePos = v3d.dist(pos, retrieveToPlayerPos);
                    // Thrown as a long kick at π/4 (45 degrees), with the third argument a tenth
                    // of the distance, for example 0.8 for 8 m.
                    ender = throwIn.longKick(retrieveToPlayerPos, 0.7853982f, distToRetrievePos * 0.1f, string.Empty, new List<cPlayer> { throwIn }, true, 1000f, true);
                    match.nextEngineState = ender.engineState;
                    match.nextEngineStateInfo = ender.engineStateInfo;
                    match.nextStateTime = match.time + ender.t;
                    match.nextTeamInPlay = ender.teamInPlay;
                    match.action = ender.action;
                    match.nextPlayerOnBall = ender.playerOnBall;
                    pos = receiver.getPosition(ender.t);
                    throwIn.startVelocity = new v3d(0, 0, 0);


                    optionsB = new cFormationOptions
                    {
                        playersToIgnore = new List<int> { match.nextPlayerOnBall },
                        maxTime = ender.t
                    };

                    match.teams[match.nextTeamInPlay].formationToBallPos(pos, this.homeAway, optionsB);
                    match.teams[soccerEngine.otherTeam(match.nextTeamInPlay)].formationToBallPos(pos, this.homeAway, null);
                }
            }
        }
    }

    /// <summary>
    /// Two kick-off steps. 101 sends both sides to kick-off spots and the side in play's nearest
    /// player sprints to the ball on the centre, leading to 6. In 6 the side in play snaps both
    /// sides into place, plays an indirect free kick from the centre, re-forms both, and hands over
    /// to the kick result.
    /// </summary>
    public void processKickOff()
    {
        cMatch match = soccerEngine.match;
        cBall ball = match.ball;
        v3d pos = new v3d(0, 0, 0);
        int receiver = 0;
        int intaker = 0;
        float tTime = 3f;
        // Speed code 1 (walk), or 0 when a half is starting.
        int halfStart = 1;
        Dictionary<string, object> nextState = new Dictionary<string, object>() {
            { "type", "kickOff" }
        };
        if (match.engineState == 101)
        {
            if (match.halfStart)
            {
                halfStart = 0;
                tTime = 3f;
            }
            // Runs for both sides, since it sits outside the team-in-play check.
            int[] nearest = this.returnPlayersToKickOffPositions(halfStart, match.teamInPlay);
            receiver = nearest[0];
            intaker = nearest[1];
            if (match.teamInPlay == this.homeAway)
            {
                tTime = Mathf.Max(this.players[receiver].move(pos, (int)cPlayer.runType.INSTRUCTION, this.mov.randSpeed("sprint")), tTime);
                ball.player = null;
                ball.move(pos);
                match.nextEngineState = 6;
                nextState["taker"] = receiver;
                nextState["receiver"] = intaker;
                match.nextStateTime = match.time + tTime;
                match.nextTeamInPlay = match.teamInPlay;
                match.action = 0;
                match.nextPlayerOnBall = receiver;
                match.nextEngineStateInfo = nextState;
            }
        }
        else if (match.engineState == 6 && match.teamInPlay == this.homeAway)
        {
            float[] rtime = new float[]{ 0 };

            // In state 6 both sides are placed from the kicking side's call, with speed code 0 and
            // not marked as moved.
            this.getOtherTeam().returnPlayersToKickOffPositions(0, match.teamInPlay, rtime, true);
            int[] nearest = this.returnPlayersToKickOffPositions(0, match.teamInPlay, rtime, true);

            receiver = nearest[0];
            intaker = nearest[1];
            v3d ballPos = new v3d(0, 0, 0);
            cPlayer kickTaker = this.players[receiver];
            cPlayResult kickPlayer = kickTaker.freeKick("freeKickIndirect");

            cFormationOptions optionsB = new cFormationOptions()
            {
                maxTime = kickPlayer.t
            };

            this.formationToBallPos(ballPos, this.homeAway, optionsB);
            this.getOtherTeam().formationToBallPos(ballPos, this.homeAway, optionsB);

            if (match.halfStart)
            {
                // Records the half's start time in entry 2 of the current period.
                match.periods[match.currentPeriod][2] = match.time;
                match.halfStart = false;
            }
            match.nextEngineState = kickPlayer.engineState;
            match.nextEngineStateInfo = kickPlayer.engineStateInfo;
            match.nextStateTime = match.time + kickPlayer.t;
            match.nextTeamInPlay = kickPlayer.teamInPlay;
            match.action = kickPlayer.action;
            match.nextPlayerOnBall = kickPlayer.playerOnBall;


            // A debug match script can send play straight to state 600 instead.
            if (match.debugMatchScript != null && match.debugMatchScript.shootout == true)
            {
                match.nextEngineState = 600;
            }
        }
    }

    /// <summary>
    /// Walks one player from 1.5 m beside the tunnel to (-2 × direction, -21), then into his place
    /// in the line, count × 1.5 m along and 3 m up, with 0.3 m jitter. It returns his run's end
    /// time. A missing slot returns 0.1 s.
    /// </summary>
    private float lineupPlayer(cTeam team, int playerIdx, int count, float delay)
    {
        float diffTime = 0.1f;
        float walkAccel = 4f;
        v3d vPosStart = new v3d(-2 * team.goalDirection, -21f, 0);
        v3d vPos = v3d.clone(vPosStart);
        vPos.vx += -1.5f * team.goalDirection * count;
        vPos.vy += 3;
        vPos = v3d.add(vPos, soccerEngine.rand.randXY(0.3f), false);
        if (team.teamPos.ContainsKey(playerIdx))
        {
            cPlayer p = team.teamPos[playerIdx];
            p.startPosition = v3d.clone(soccerEngine.matchSetup.dimensions.tunnel);
            p.startPosition.vx += -1.5f * team.goalDirection;
            cRun movementA = new cRun(p.startPosition, new v3d(0, 0, 0), delay);
            movementA = cMovement.append(movementA, vPosStart, walkAccel, 10f);
            movementA = cMovement.append(movementA, vPos, walkAccel, 10f);
            movementA = cRun.combine(new List<cRun>{
                movementA,
                new cRun(vPos, new v3d(0, 0, 0))
            });
            p.run = movementA;
            diffTime = p.run.stop;
        }
        return diffTime;
    }


    /// <summary>
    /// The given side's player walks from startPosition to (0, -19) and on to (-20, -19), then runs
    /// with acceleration 12 to the negated own-half spot from this side's formation. It returns the
    /// time he reaches (-20, -19), not the end of the run.
    /// </summary>
    private float shakeHands(cTeam team, int playerIdx, int count, float delay)
    {
        v2d[] posFormation = this.formationToOwnHalf(this.formationMetres);
        float diffTime = 0.1f;
        float walkAccel = 4f;
        if (team.teamPos.ContainsKey(playerIdx))
        {
            cPlayer p = team.teamPos[playerIdx];
            v3d vPosArrive = new v3d(-20, -19, 0f);
            v3d vPosHalfway = new v3d(0, -19, 0f);
            v3d vPosFormation = new v3d(-posFormation[p.teamPos - 1].x, -posFormation[p.teamPos - 1].y, 0);
            cRun movementB = new cRun(p.startPosition, new v3d(0, 0, 0), delay);
            movementB = cMovement.append(movementB, vPosHalfway, walkAccel, 10f);
            movementB = cMovement.append(movementB, vPosArrive, walkAccel, 10f);
            diffTime = movementB.stop;
            movementB = cMovement.append(movementB, vPosFormation, 12, 10f);
            movementB = cRun.combine(new List<cRun>{
                movementB,
                new cRun(vPosFormation, new v3d(0, 0, 0))
            });
            p.run = movementB;
        }
        return diffTime;
    }

    /// <summary>
    /// Pre-match sequence run by the side in play. 250 lines both sides up from the tunnel, captain
    /// first then slots 1 to 11, with gaps, and waits for the slowest plus 2 s before 251. 251
    /// walks one side past and into position, then 252. 252 sends both sides sprinting to kick-off
    /// spots, then 101.
    /// </summary>
    public void processLineup()
    {
        cMatch match = soccerEngine.match;
        cBall ball = match.ball;
        v3d pos = new v3d(0, 0, 0);
        int receiver = 0;
        int intaker = 0;
        float tTime = 3f;
        int halfStart = 1;
        float longDiffTime = 0.1f;
        if (match.teamInPlay == this.homeAway)
        {
            if (match.engineState == 250)
            {
                foreach (string code in new List<string>{ "home", "away" })
                {
                    cTeam team = match.teams[code];
                    cTactics tactics = soccerEngine.match.getTeamTactics(code);
                    int captain = tactics.inst.captain;
                    float delay = 0f;
                    int count = 1;
                    tTime = lineupPlayer(team, captain, count++, delay);
                    // Each next player starts 0.5 to 1 s after the previous one.
                    delay += 0.5f + soccerEngine.rand.Float() * 0.5f;
                    longDiffTime = Mathf.Max(longDiffTime, tTime);
                    for (int i = 1; i < 12; i++)
                    {
                        if (i != captain)
                        {
                            tTime = lineupPlayer(team, i, count++, delay);
                            delay += 0.5f + soccerEngine.rand.Float() * 0.5f;
                            longDiffTime = Mathf.Max(longDiffTime, tTime);
                        }
                    }
                }

                match.nextEngineState = 251;
                match.nextStateTime = match.time + longDiffTime + 2;
                match.nextTeamInPlay = match.teamInPlay;
                match.nextPlayerOnBall = match.playerOnBall;
            }
            else if (match.engineState == 251)
            {
                cTeam shakeTeam = this;
                // The side whose goalDirection is not 1 does the walk past.
                if (this.goalDirection == 1)
                {
                    shakeTeam = this.getOtherTeam();
                }
                cTactics tactics = soccerEngine.match.getTeamTactics(shakeTeam.homeAway);
                int captain = tactics.inst.captain;
                float delay = 0f;
                int count = 1;
                tTime = shakeHands(shakeTeam, captain, count++, delay);
                delay += soccerEngine.rand.Float() * 0.5f;
                longDiffTime = Mathf.Max(longDiffTime, tTime);
                for (int i = 1; i < 12; i++)
                {
                    if (i != captain)
                    {
                        tTime = shakeHands(shakeTeam, i, count++, delay);
                        delay += soccerEngine.rand.Float() * 0.5f;
                        longDiffTime = Mathf.Max(longDiffTime, tTime);
                    }
                }

                match.nextEngineState = 252;
                match.nextStateTime = match.time + longDiffTime;
                match.nextTeamInPlay = match.teamInPlay;
                match.nextPlayerOnBall = match.playerOnBall;
            }
            else if (match.engineState == 252)
            {
                float[] arrTI = new float[2];

                this.getOtherTeam().returnPlayersToKickOffPositions(3, match.teamInPlay, arrTI, true);
                int[] nearest = this.returnPlayersToKickOffPositions(3, match.teamInPlay, arrTI, true);

                longDiffTime = Mathf.Max(arrTI[0], arrTI[1]);

                match.nextEngineState = 101;
                match.nextStateTime = match.time + longDiffTime;
                match.nextTeamInPlay = match.teamInPlay;
                match.nextPlayerOnBall = match.playerOnBall;
            }
        }
    }


    /// <summary>
    /// Sends this side's players to a celebration point and returns the step length, at least 5 s.
    /// The point comes from a shootout rule or a random pick between the bench, either corner flag
    /// of the attacked end, and a spot about 27 m up. Without a named scorer the result is exactly
    /// 5 s.
    /// </summary>
    public float celebrateGoal(Dictionary<string, object> esi, int shootoutDir = 0)
    {

        float offsideLine = 52f;
        float midX = 39f;
        float sprinter = this.mov.randSpeed("sprint");
        float jogger = this.mov.randSpeed("jog");
        float runSpeed = sprinter;

        v3d vTo = null;
        float celeX = 5f;
        celebTypes celebrateType = celebTypes.DEFAULT;
        int goalDirection = (int)esi["goalDirection"];
        int celebratorIdx = 0;
        cPlayer celebrator = null;
        if (esi.ContainsKey("celebrator"))
        {
            celebratorIdx = (int)esi["celebrator"];
            if (this.players.ContainsKey(celebratorIdx))
            {
                celebrator = this.players[celebratorIdx];
            }
        }
        celebrateType = celebTypes.DEFAULT;
        esi["celebType"] = celebrateType;
        esi["celebCount"] = 0;

        if ((int)celebrateType == 0)
        {
            // Floor of Float × 10: 1–2 pick the bench, 3–4 the corner at +39, 5–6 the corner at
            // -39, and the rest a point 27 ± 7.5 m up with ±10 m spread.
            int celeBracaton = (int)Mathf.Floor(soccerEngine.rand.Float() * 10);

            if (esi.ContainsKey("shootout"))
            {
                // In a shootout, 25 m up the given direction with ±2.5 m spread.
                vTo = new v3d(goalDirection * 25, (soccerEngine.rand.Float() - 0.5f) * 5, 0);
            }
            else
            {
                switch (celeBracaton)
                {
                    case 1:
                    case 2:
                        vTo = soccerEngine.places.bench[0];
                        break;
                    case 3:
                    case 4:
                        vTo = new v3d(goalDirection * offsideLine, midX, 0);
                        break;
                    case 5:
                    case 6:
                        vTo = new v3d(goalDirection * offsideLine, -midX, 0f);
                        break;
                    case 7:
                    case 8:
                    case 9:
                    default:
                        vTo = new v3d(goalDirection * (offsideLine - 25 - (soccerEngine.rand.Float() - 0.5f) * 15), (soccerEngine.rand.Float() - 0.5f) * 20, 0);
                        break;
                }
            }



            if (celebrator != null)
            {
                // The scorer runs 1 m/s faster than the sprint speed.
                celeX = celebrator.move(vTo, (int)cPlayer.runType.INSTRUCTION, runSpeed + 1, 0f, 9f);
            }

            // Slots from 5 join (from 1 in a shootout); the scorer is left out here.
            int start = 5;

            if (esi.ContainsKey("shootout"))
            {
                start = 1;
            }

            List<int> celebPlayers = new List<int>();
            foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
            {
                int n = pair.Key;
                if (n >= start && pair.Value.playerNum != celebratorIdx)
                {
                    celebPlayers.Add(n);
                }
            }

            int q = celebPlayers.Count;
            for (int i = 0; i < q; i++)
            {
                cPlayer p = teamPos[celebPlayers[i]];

                int pNum = p.playerNum;
                // pNum is the player number, not the slot: numbers above 7 jog.
                if (pNum > 7)
                {
                    runSpeed = jogger;
                }
                else
                {
                    runSpeed = sprinter;
                }

                if (p != null)
                {
                    v3d vMT = v3d.add(soccerEngine.rand.randXY(soccerEngine.rand.Float() * 1.5f), vTo, false);
                    p.move(vMT, (int)cPlayer.runType.INSTRUCTION, runSpeed);
                    float time = p.run.stop;
                    // A run shorter than the scorer's is stretched to end 0.5 s after his.
                    if (celebratorIdx > 0 && time < celeX)
                    {
                        cRun.scale(p.run, (celeX + 0.5f) / time);
                    }
                    else
                    {
                        celeX = Mathf.Min(celeX, time);
                    }
                    /* Cut run short so we don't do long run off before ball gets back to centre */
                    cRun.stopAtEnd(p.run, 9f);
                }
            }

            // Example: a scorer's 3.2 s run still returns 5.
            celeX = Mathf.Max(5f, celeX);

        }
        return celeX;
    }


    /// <summary>
    /// Negates x and y and keeps z, in a new vector; returnVector does not change the result.
    /// </summary>
    public v3d flipCoords(v3d coord, bool returnVector)
    {
        if (returnVector)
        {
            return new v3d(-coord.vx, -coord.vy, coord.vz);
        }
        else
        {
            return new v3d(-coord.vx, -coord.vy, coord.vz);
        }
    }


    /// <summary>
    /// Loads the grid data for the id, converts it to percent and then metres, and clears the
    /// charge, because charge rules list the formations they apply to.
    /// </summary>
    public void setFormation(int formationID)
    {
        this.formationID = formationID;
        FormationData.FormationDataFor2DPitch fdata = FormationData.GetFormation(formationID);
        this.formationGridToPercentage(fdata);
        this.formationMetres = this.formationToMetres(this.formation);

        this.clearCharge();
    }

    /// <summary>
    /// For negative directions returns a new 11-entry array with x and y negated; otherwise returns
    /// the same array. Expects 11 entries.
    /// </summary>
    public v2d[] formationFlip(v2d[] formation)
    {
        if (this.goalDirection < 0)
        {
            v2d[] tFormation = new v2d[11];
            for (int i = 0; i < 11; i++)
            {
                tFormation[i] = new v2d(-formation[i].x, -formation[i].y);
            }
            return tFormation;
        }
        return formation;
    }

    /// <summary>
    /// Box for formationCompress, in metres from the pitch corner, for a ball at vPos in the pitch
    /// frame: left x, right x, low y, high y and depth bias. The bias is 0.6, plus 0.2 per
    /// mentality step above 3 of the side in play, plus biasMod.
    /// </summary>
    public float[] getFormationEdges(v3d vPos, string teamInPlay = "", float biasMod = 0f)
    {
        cMatch match = soccerEngine.match;
        float pitchX = 104f;
        float pitchY = 78f;
        float mPitchX = pitchX / 2;
        float mPitchY = pitchY / 2;
        cMatchSetup.cDimensions dimensions = soccerEngine.matchSetup.dimensions;
        float penAreaX = dimensions.penaltyarea.x;
        float areaX = penAreaX + 4;
        float areaXMin = 0f;
        cTactics attackingTactics = soccerEngine.match.getTeamTactics(match.teamInPlay);
        cInstructions inst = attackingTactics.inst;
        int mentality = inst.mentality;
        float mentalityDepth = 0.6f;
        float maximumStretchWhenAttacking = 25;
        float maxStretchWin = 5f;

        mentalityDepth += (mentality - 3) * 0.2f;
        mentalityDepth += biasMod;

        v3d shiftVec = v3d.flattenZ(vPos);
        shiftVec.vx += mPitchX;
        shiftVec.vy += mPitchY;

        if (teamInPlay == this.homeAway)
        { // attack, not real team in play
            // Attacking: right edge 25 m beyond the ball (capped at 104), left edge at 70 % of
            // ball x (capped at 53). Example: ball at halfway gives 77 and 36.4.
            areaXMin = shiftVec.vx + maximumStretchWhenAttacking;
            if (areaXMin > pitchX)
            {
                areaXMin = pitchX;
            }
            areaX = shiftVec.vx * 0.7f;
            if (areaX > 53)
            {
                areaX = 53;
            }
        }
        else
        {
            // Defending: right edge 5 m beyond the ball, lifted to 39 with bias 0.1 when short;
            // left edge 60 % of ball x plus 2. Example: ball at halfway gives 57 and 33.2.
            areaXMin = shiftVec.vx + maxStretchWin;
            if (areaXMin < mPitchY)
            { // center
                mentalityDepth = 0.1f;
                areaXMin = mPitchY;
            }
            areaX = shiftVec.vx * 0.6f + 2;
        }

        // The right edge is never left short of halfway (52).
        if (areaXMin < mPitchX)
        {
            areaXMin = mPitchX;
        }


        float limitYHalf = 12;
        // y spans 54 m, shifted with the ball's offset from the middle, clamped to ±12: low edge 0
        // to 24, high edge 54 to 78.
        float spreadY = shiftVec.vy - mPitchY;

        if (spreadY < -limitYHalf)
        {
            spreadY = -limitYHalf;
        }
        else if (spreadY > limitYHalf)
        {
            spreadY = limitYHalf;
        }


        float areaXMax = spreadY + limitYHalf;

        float areaXMin2 = spreadY + pitchY - limitYHalf;

        float[] ret = new float[]{
            areaX, // leftEdge
            areaXMin, // rightEdge
            areaXMax, // top 
            areaXMin2, // bottom edge
            mentalityDepth // mentalityDepth
        };

        return ret;
    }


    /// <summary>
    /// Formation spots round a ball point: edges from getFormationEdges go into formationCompress,
    /// attacking when teamInPlay is this side. An empty teamInPlay means the match's. The output is
    /// centred on the pitch in this side's frame.
    /// </summary>
    public v2d[] formationToPos(v3d vPos, string teamInPlay = "", float biasMod = 0f)
    {
        if (teamInPlay == string.Empty)
        {
            teamInPlay = soccerEngine.match.teamInPlay;
        }
        float[] dim = this.getFormationEdges(vPos, teamInPlay, biasMod);
        v2d[] tp = this.formationCompress(this.formationMetres, dim[0], dim[1], dim[2], dim[3], teamInPlay == this.homeAway, teamInPlay, dim[4]);
        return tp;
    }

    /// <summary>
    /// Jogs every slot player to his spot, flipping the formation into world coordinates for
    /// negative directions, and returns the longest time.
    /// </summary>
    public float moveToFormation(v2d[] formation)
    {
        float time = 0f;
        if (this.goalDirection < 0)
        {
            formation = this.formationFlip(formation);
        }
        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer p = pair.Value;
            v2d posFormation = formation[p.teamPos - 1];
            v3d tPos = new v3d(posFormation.x, posFormation.y, 0);
            time = Mathf.Max(time, p.move(tPos, (int)cPlayer.runType.INSTRUCTION, this.mov.randSpeed("jog")));
        }
        return time;
    }

    /// <summary>
    /// Outfield slot player, idle or on a formation run, with the lowest intercept time to vPoint
    /// plus 0.5 per metre of current distance. Returns null and 10000 if none.
    /// </summary>
    public cNearest firstToMark(v3d vPoint)
    {
        cPlayer retPlayer = null;
        float time = 10000;
        float DIST_MOD = 0.5f; // how much extra time is spent to reach a position that is far away
        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer p = pair.Value;
            if (p.teamPos == 1)
            {
                continue;
            }
            if (p.hasRun() && !p.runFromFormation)
            {
                continue;
            }
            float t = p.getInterceptPointTime(vPoint);
            float playerDist = v3d.dist(p.getPosition(0f), vPoint);
            t += playerDist * DIST_MOD;
            if (t < time)
            {
                time = t;
                retPlayer = p;
            }
        }
        return new cNearest(retPlayer, time);
    }

    /// <summary>
    /// Candidate markers sorted by intercept time to vPoint plus 0.5 × distance to the attacker.
    /// While more than two remain, those above furthestMarker are dropped from the worst end.
    /// Example: 3, 6, 12 and 15 keep 3 and 6, while 3, 12 and 15 keep 3 and 12.
    /// </summary>
    public List<cNearest> getMarkers(cPlayer attacker, v3d vPoint, bool freekick)
    {
        List<cNearest> retArr = new List<cNearest>();
        float furthestMarker = 10f; // prevent someone,standing stationary near ball when ball moving away from attacker
        if (freekick)
        {
            furthestMarker = 100;
        }
        float DIST_MOD = 0.5f; // how much extra time is spent to reach a position that is far away
        v3d attackPos = attacker.getPosition(0f);
        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            cPlayer p = pair.Value;
            if (p.teamPos == 1)
            {
                continue;
            }
            if (p.hasRun() && !p.runFromFormation)
            { // mark only if running to formation or idle
                continue;
            }
            float t = p.getInterceptPointTime(vPoint);
            float playerDist = v3d.dist(p.getPosition(0f), attackPos);
            t += playerDist * DIST_MOD;
            retArr.Add(new cNearest(p, t));
        }

        retArr.Sort(delegate (cNearest x, cNearest y)
        {
            return x.dist.CompareTo(y.dist);
        });

        while (retArr.Count > 2)
        {
            if (retArr[retArr.Count - 1].dist > furthestMarker)
            {
                retArr.RemoveAt(retArr.Count - 1);
            }
            else
            {
                break;
            }
        }
        return retArr;
    }


    /// <summary>
    /// Marking by this side against opponents no more than 10 m past halfway toward the goal this
    /// side attacks. Opponents are scored on closeness to this side's goal, being unblocked,
    /// carrying the ball and closeness to the carrier; those above 1.2 are marked, highest first.
    /// Each gets the best marker, who runs to him and is stretched to time.
    /// </summary>
    public void markPlayers(float time, bool freekick = false)
    {

        float[] aArray = new float[]{
            0f,1f,
            5f,1f,
            10f,0.8f,
            20f,0.5f,
            100f,0f
        };

        float[] bArray = new float[]{
            0f,1f,
            15f,1f,
            20f,0.8f,
            30f,0.4f,
            100f,0f
        };

        cMatchSetup.cDimensions dimensions = soccerEngine.matchSetup.dimensions;

        float precision = 0.8f;
        float skillDifmod = 1.2f;
        float centreDiffMod = 10f;

        cMatch match = soccerEngine.match;
        string nextTIP = match.nextTeamInPlay;

        cTeam tByp = this.getOtherTeam();

        Dictionary<int, float> bestScorers = new Dictionary<int, float>();

        // 1 m behind this side's own goal line.
        v3d centre = new v3d(-53 * this.goalDirection, 0f, 0f);
        cPlayer attacker = match.teams[match.nextTeamInPlay].players[match.nextPlayerOnBall];
        v3d attackPos = attacker.getPosition(time);
        v3d attackPosPitch = v3d.pitchPos(this.goalDirection, attackPos, true);

        v2d[] formationPositions = this.formationToPos(attackPosPitch, nextTIP);

        foreach (KeyValuePair<int, cPlayer> pair in tByp.teamPos)
        {
            cPlayer p = pair.Value;
            if (p.teamPos == 1)
            {
                continue;
            }
            if (freekick && p == attacker)
            {
                continue;
            }

            v3d tPos = p.getPosition(time);
            if (tPos.vx * goalDirection > centreDiffMod)
            {
                continue;
            }
            float markScore = 0;

            v3d diff = v3d.sub(centre, tPos, true);
            float dist = v3d.length(diff);
            markScore += cGameutil.scoreFromArray(dist, aArray);

            if (p.blockerNum == 0)
            {
                markScore += 0.5f;
            }
            if (p == attacker)
            {
                markScore += 1f;
            }
            if (tByp.homeAway == nextTIP)
            {
                v3d diffB = v3d.sub(attackPos, tPos, true);
                float distB = v3d.length(diffB);
                markScore += cGameutil.scoreFromArray(distB, bArray);
            }

            if (markScore > skillDifmod)
            {
                bestScorers.Add(p.playerNum, markScore);
            }

        }

        // Sorted ascending and walked from the end, so the highest score is handled first.
        List<KeyValuePair<int, float>> ordScore = bestScorers.OrderBy(kv => kv.Value).ToList();

        int found = ordScore.Count - 1;

        for (int i = found; i >= 0; i--)
        {
            cPlayer p = tByp.players[ordScore[i].Key];

            if (p != null)
            {
                p.debugMarkSort = found - i + 1;
                // find who is marking p
                v3d vel = p.getVelocity(time);
                // The marker is sent to the opponent's position at time; futurePos only steers the
                // marker search.
                v3d pos = p.getPosition(time);
                v3d futurePos = v3d.add(pos, v3d.scale(vel, 0.5f, true), false);
                List<cNearest> nearestTwo = this.getMarkers(p, futurePos, freekick);

                if (nearestTwo.Count > 0)
                { // should always be someone to mark
                    cPlayer bestMarker = nearestTwo[0].player;
                    if (bestMarker != null)
                    {
                        if (bestMarker.type == 2 && !freekick)
                        {
                            // Defenders (type 2) keep the opponent's y but take their own
                            // formation x.
                            pos.vx = formationPositions[bestMarker.teamPos - 1].x * goalDirection;
                        }
                        // At free kicks, a spot within the wall distance of the kicker is pushed
                        // out to exactly that distance.
                        if (freekick && this.tooCloseToDeadBall(dimensions.wall, attackPos, pos))
                        {
                            v3d moveUnit = v3d.normalize(v3d.sub(pos, attackPos, true), false);
                            pos = v3d.add(attackPos, v3d.scale(moveUnit, dimensions.wall, false), false);
                        }
                        float speed = bestMarker.maxSpeed();
                        // Speed scales from 80 % to 100 % of max by marking skill. Example: 0.5
                        // gives 90 %.
                        speed *= (precision + (bestMarker.attributes.marking * (1 - precision)));
                        bestMarker.removeRun();
                        float arriveTime = bestMarker.move(pos, (int)cPlayer.runType.INSTRUCTION, speed);
                        /* Shorten run so we stop waiting for a thrown/kicking ball just befor it arrives */
                        if (arriveTime < time)
                        {
                            // Runs shorter than time are stretched so the marker arrives as the
                            // ball does.
                            cRun.scale(bestMarker.run, time / arriveTime);
                        }
                        bestMarker.debugMarkee = p.playerNum;
                    }
                }
            }
        }
    }

    /// <summary>
    /// For each opponent within 20 m of the throw spot other than the thrower, the quickest
    /// available player of this side runs at speed 6 to the opponent's position at time, stretched
    /// to time.
    /// </summary>
    public void markThrowin(float time, v3d pos, int throwerNum)
    {
        cMatch match = soccerEngine.match;
        cTeam oteam = match.teams[soccerEngine.otherTeam(this.homeAway)];
        foreach (KeyValuePair<int, cPlayer> pair in oteam.players)
        {
            cPlayer op = pair.Value;
            v3d opPos = op.getPosition(time);
            float distToThrow = v3d.dist(pos, opPos);
            if (distToThrow < 20f && op.playerNum != throwerNum)
            {
                v3d vel = op.getVelocity(time);
                v3d futurePos = v3d.add(opPos, v3d.scale(vel, 0.5f, true), false);
                v3d dToBall = v3d.normalize(v3d.sub(opPos, pos, true), false);
                v3d.add(opPos, v3d.scale(dToBall, 1f, false), false);

                cNearest closestOponents = this.firstToMark(opPos);
                cPlayer closestOponent = closestOponents.player;

                if (closestOponent != null)
                {
                    // mark with precision
                    int mSpeed = 6;
                    closestOponent.removeRun();
                    float arriveTime = closestOponent.move(opPos, (int)cPlayer.runType.INSTRUCTION, mSpeed);
                    /* Shorten run so we stop waiting for a thrown/kicking ball just before it arrives */
                    if (arriveTime < time)
                    {
                        cRun.scale(closestOponent.run, time / arriveTime);
                    }
                }
            }
        }
    }
    /// <summary>
    /// When the ball is in the own half and in front of the line, sets a trap line 1.5 m above the
    /// current line if a defender behind it is within 30 m of the ball. It only ever raises the
    /// stored value.
    /// </summary>
    public void offsideTrap()
    {
        cMatch match = soccerEngine.match;
        // Reads the tactics of the side in play, not necessarily this side's.
        cTactics attackingTactics = match.getTeamTactics(match.teamInPlay);
        cInstructions inst = attackingTactics.inst;
        int goalDirection = this.goalDirection;
        if (inst.playoffside)
        {

            cTeam thisTeam = match.teams[match.nextTeamInPlay];
            if (thisTeam != this)
            {
                v3d pos = v3d.pitchPos(goalDirection, match.ball.getPosition(0f));
                if (pos.vx < 0)
                {
                    // Negating findOffsideLine brings the line back into this side's frame.
                    float offsideLine = -this.findOffsideLine();
                    offsideLine += 1.5f;
                    if (pos.vx > offsideLine + 3)
                    { // when ball has actually kicked .. and is in front of the trap
                        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
                        {
                            cPlayer thisPlayer = pair.Value;
                            v3d playerPos = v3d.pitchPos(goalDirection, thisPlayer.getPosition(0f));
                            if (playerPos.vx < offsideLine)
                            {
                                float distToBall = v3d.distSquared(pos, playerPos);
                                if (distToBall < 900f && this.offsideTrapLine < offsideLine)
                                {
                                    this.offsideTrapLine = offsideLine;
                                    return; // found
                                }
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Halts every slot player without a run along his velocity. The stop distance is v² / (2 ×
    /// secondsBeforeStop) plus randDist, clamped with margin -2. Example: 6 m/s stops in 36 / 6 = 6
    /// m. Returns the longest stop time, at least 0.1 s.
    /// </summary>
    public float standstill(List<int> playersToIgnore = null, float randDist = 0)
    {
        float minT = 0.1f;
        float maxT = minT;
        cMatch match = soccerEngine.match;
        int il = totalPlayers;

        float secondsBeforeStop = 3f;

        cPlayer p = null;
        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            p = pair.Value;

            if (playersToIgnore != null && playersToIgnore.IndexOf(p.playerNum) != -1)
            {
                continue;
            }

            if (p.hasRun())
            {
                continue;
            }

            v3d velocity = p.getVelocity(0);
            float velocityMag = v3d.length(velocity);
            float distance = velocityMag * velocityMag / (2 * secondsBeforeStop) + randDist;
            v3d pos = v3d.add(p.getPosition(0f), v3d.scale(velocity, velocityMag > 0 ? distance / velocityMag : 0, false), false);
            match.clampToPitch(pos, -2f);
            minT = p.move(pos, cTransition.EXACT_SPEED, 0f, 0f, 0f);
            p.runFromFormation = true;
            if (minT > maxT)
            {
                maxT = minT;
            }
        }
        return maxT;
    }


    /// <summary>
    /// Re-forms both sides after a play. The side next in play sets its trap and forms; the other
    /// sets its trap, marks and forms; then the attackers mark, and both update work done. Each
    /// offsideTrap must run just before its own side's formationToBallPos, which uses
    /// offsideTrapLine and then resets it.
    /// </summary>
    public void formationsToBallPos(float time, v3d ballPos, bool backpass = false, float attackBiasMod = 0f, float defenceBiasMod = 0f)
    {
        cMatch match = soccerEngine.match;

        cTeam atk = match.teams[match.nextTeamInPlay];
        cTeam deff = match.teams[soccerEngine.otherTeam(atk.homeAway)];

        /* OFFSIDE TRAP */
        atk.offsideTrap();

        /* FORMATIONS */
        cFormationOptions options = new cFormationOptions
        {
            maxTime = time,
            biasMod = attackBiasMod,
            destOffside = true,
        };
        // maxTime stretches every formation run to at least time.
        atk.formationToBallPos(ballPos, this.homeAway, options);

        /* OFFSIDE TRAP */
        deff.offsideTrap();

        /* MARKING */
        deff.markPlayers(time);

        /* FORMATIONS */
        options.biasMod = defenceBiasMod;
        deff.formationToBallPos(ballPos, this.homeAway, options);

        /* MARKING */
        atk.markPlayers(time);

        atk.updateWorkdone(time);
        deff.updateWorkdone(time);
    }

    /// <summary>
    /// Passes time on to each slot player's updateWorkdone.
    /// </summary>
    public void updateWorkdone(float time)
    {
        cPlayer tP = null;
        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            tP = pair.Value;
            tP.updateWorkdone(time);
        }
    }



    /// <summary>
    /// Sends each idle slot player of this side to his spot for a ball at vBallLocation and returns
    /// the longest run, at least 0.1 s. The keeper is placed from ball geometry. Outfielders take
    /// formationToPos spots, jittered, then charge-shifted or pulled toward the ball. All spots are
    /// held behind the offside edge and inside the lines, then converted to world coordinates.
    /// </summary>
    public float formationToBallPos(v3d vBallLocation, string teamInPlay, cFormationOptions options = null)
    {

        if (options == null)
        {
            options = new cFormationOptions();
        }

        cMatch match = soccerEngine.match;
        int direction = this.goalDirection;
        float pitchX = 104f;
        float pitchY = 78f;
        float mPitchX = pitchX / 2;
        float mPitchY = pitchY / 2;
        cMatchSetup.cDimensions dimensions = soccerEngine.matchSetup.dimensions;
        float penAreaX = dimensions.penaltyarea.x;
        float moveTime = 0.1f;
        float returnMax = 0.1f;
        int playerTeamPos = 0;

        cTeam oTeam = match.teams[soccerEngine.otherTeam(this.homeAway)];

        bool isChargeMove = false;
        v3d vPos = new v3d(0, 0, 0);
        float edge = 0f;

        // HACKY just to fix the awful direction and ball flickering 
        // that happens at this point - when prev ball pos is low
        v3d vBallLocationCopy = v3d.flattenZ(vBallLocation);
        if (teamInPlay == homeAway && match.nextTeamInPlay == homeAway)
        {
            float xFacing = vBallLocation.vx * direction;
            float xPrev = match.prevBallPos.vx * direction;
            // For the side in play now and next: if the ball moved back toward this side's goal
            // from deeper than -15, the previous x is used. Example: -20 to -22 keeps -20.
            if (xFacing < xPrev && xPrev < -15)
            {
                vBallLocationCopy.vx = match.prevBallPos.vx;
            }
        }

        v3d ballPitchPositionFormula = v3d.pitchPos(direction, vBallLocationCopy, true);

        if (options.destOffside)
        { // use destination offsideline not current offsideline
            // Builds the opponents' formation for this ball in their frame and finds their line
            // from it; the result comes back in this side's frame, less 4 m.
            v3d ballPitchPositionFormulaOtherway = v3d.pitchPos(-1, ballPitchPositionFormula, true);
            v2d[] formationOtherway = oTeam.formationToPos(ballPitchPositionFormulaOtherway, teamInPlay);
            edge = oTeam.findDestOffsideLine(formationOtherway, ballPitchPositionFormulaOtherway) - 4f;
        }
        else
        {
            edge = oTeam.findOffsideLine() - 4f;
        }

        float maxTime = options.maxTime;


        // ballX runs from 0 at this side's goal line to 1 at the far one, and ballY from -0.5 to
        // 0.5. Example: halfway gives 0.5.
        float ballX = (ballPitchPositionFormula.vx + mPitchX) / pitchX;
        float ballY = (ballPitchPositionFormula.vy) / pitchY;
        v2d[] formationPitchDefinitions = this.formationToPos(ballPitchPositionFormula, teamInPlay, options.biasMod);
        cPlayer p = null;
        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            p = pair.Value;
            int playerTeamPosU = p.teamPos;
            float speed = options.speed;

            p = this.teamPos[playerTeamPosU];
            if (p == null)
            {
                continue;
            }

            if (options.playersToIgnore != null && options.playersToIgnore.IndexOf(p.playerNum) != -1)
            {
                continue;
            }
            if (p.hasRun())
            { // instructed or waiting
                continue;
            }

            playerTeamPos = p.teamPos;
            // Slots outside 1..11 are skipped.
            if (playerTeamPos < 1 || playerTeamPos > 11)
            {
                continue;
            }
            if (playerTeamPos == 1)
            { // keeper's position
                bool keeperPlaced = false;
                float distFromGoalLine = ballPitchPositionFormula.vx + mPitchX;
                float ballAbsY = Mathf.Abs(ballPitchPositionFormula.vy);
                float postY = dimensions.goal.vy / 2f + 0.5f;
                // Ball within 20 m of the middle and 25 m of this side's goal line.
                if (ballAbsY < 20f && distFromGoalLine < 25f)
                {
                    float angle = Mathf.Atan2(ballAbsY, distFromGoalLine) * 0.85f;
                    // Inside the area width, outside the post, with angle over 0.96 rad (55
                    // degrees): the keeper stands on the line from the goal centre to the ball,
                    // level with the near post.
                    if (ballAbsY < dimensions.penaltyarea.y * 0.5f && ballAbsY > postY && angle > 0.95993114f)
                    {
                        vPos.vy = postY;
                        if (ballPitchPositionFormula.vy < 0f)
                        {
                            vPos.vy *= -1f;
                        }
                        vPos.vx = distFromGoalLine * postY / ballAbsY - mPitchX;
                    }
                    else
                    {
                        // Otherwise he stands 6 m from 2 m behind the line, in the direction of
                        // the ball measured from 4 m behind it.
                        vPos = new v3d(distFromGoalLine + 4f, ballPitchPositionFormula.vy, 0f);
                        v3d.normalize(vPos, false);
                        v3d.scale(vPos, 6f, false);
                        vPos.vx -= mPitchX + 2f;
                    }
                    keeperPlaced = true;
                    v3d keeperPos = p.getPosition(0f);
                    keeperPos.vx -= -direction * mPitchX;
                    // A keeper within 7 m of his goal centre (49 = 7²) uses speed 5.
                    if (v3d.lengthSquared(keeperPos) < 49f)
                    {
                        speed = 5f;
                    }
                }

                if (!keeperPlaced)
                {
                    // Away from goal: x is ballX × area depth, capped at the penalty-spot
                    // distance; y is ballY × goal width. Example: halfway with a 16.5 m area gives
                    // 8.25 m.
                    vPos.vx = ballX * penAreaX;
                    if (vPos.vx > dimensions.penaltyspot)
                    {
                        vPos.vx = dimensions.penaltyspot; // always off areaX
                    }
                    vPos.vx -= mPitchX;
                    vPos.vy = ballY * dimensions.goal.vy;
                }
            }
            else if (playerTeamPosU > 1)
            { // ball position but jigglez

                vPos.vx = formationPitchDefinitions[playerTeamPos - 1].x;
                vPos.vy = formationPitchDefinitions[playerTeamPos - 1].y;
                // jiggleDist 0 jiggles everyone; otherwise only spots nearer the ball than
                // jiggleDist, by up to ±3 m in x and ±2 m in y.
                if (options.jiggleDist == 0 || v3d.dist(ballPitchPositionFormula, vPos) < options.jiggleDist)
                {
                    vPos.vx += soccerEngine.rand.minMax(-3, 3);
                    vPos.vy += soccerEngine.rand.minMax(-2, 2);
                }

                // Adds the active charge's offset in place; charged players skip the pull and the
                // trap line.
                isChargeMove = this.getChargePos(p, vPos);

                if (!isChargeMove)
                {
                    // FIT THEM IN
                    /* ADVANCE */
                    if (ballPitchPositionFormula.vx < 0)
                    {
                        // In the own half, y is scaled by (x + 57) / 52. Example: x = -26 keeps
                        // 31/52, about 0.6, of its width.
                        vPos.vy *= (vPos.vx + mPitchX + 5) / mPitchX;
                    }
                    v3d vectorPull = v3d.sub(vPos, ballPitchPositionFormula, false);
                    float playerDistance = v3d.length(vectorPull);

                    // Multiplier 1 + (pullDist - 1) × pullScale. Example: 18 m away becomes 9 m
                    // with scale 1 and 13.5 m with 0.5.
                    float multiplier = (cGameutil.scoreFromArray(playerDistance, pullDist) - 1) * options.pullScale + 1;

                    v3d.setLengthXY(vectorPull, playerDistance * multiplier, false);
                    vPos = v3d.add(vectorPull, ballPitchPositionFormula, false);

                    // Outfield spots do not go deeper than the trap line.
                    if (vPos.vx < offsideTrapLine)
                    {
                        vPos.vx = offsideTrapLine;
                    }
                }
            }

            if (vPos.vx > edge)
            {
                vPos.vx = edge;
            }
            if (vPos.vx < -mPitchX)
            {
                vPos.vx = -mPitchX;
            }

            if (vPos.vy < 2 - mPitchY)
            {
                vPos.vy = 2 - mPitchY;
            }
            else if (vPos.vy > mPitchY - 2)
            {
                vPos.vy = mPitchY - 2;
            }

            // SET WORLD POSITION
            vPos = v3d.pitchPos(direction, vPos, false);
            float arriveTime = 0f;
            if (speed == 0)
            {
                float minSpeed = 2f;
                arriveTime = p.maxSpeed();
                v3d dist = v3d.sub(vBallLocationCopy, vPos, true);
                dist.vx *= 0.5f;

                float len = v3d.length(dist);
                if (len > 25)
                {
                    arriveTime = Mathf.Max(minSpeed, arriveTime - (len - 25) / 15f * (arriveTime - minSpeed));
                }
            }
            else
            {
                float actualDist = v3d.dist(p.getPosition(0f), vPos);
                arriveTime = 4 + (actualDist - 15) / 50f * 4f;
                arriveTime = Mathf.Max(4, Mathf.Min(8, arriveTime));
            }
            moveTime = p.move(vPos, (int)cPlayer.runType.INSTRUCTION, arriveTime);

            /* SCALE RUN TO MAX TIME */
            if (maxTime > 0 && moveTime > 0 && moveTime < maxTime && p.run.stop > 0.0001f)
            {
                cRun.scale(p.run, maxTime / p.run.stop);
            }


            cRun.checkNaN(p.run);
            /* Retry to avoid some players not moving */
            if (p.run.stop == 0)
            {
                p.playerMoved = false;
                moveTime = p.move(vPos, (int)cPlayer.runType.INSTRUCTION, arriveTime);
            }
            p.runFromFormation = true;
            if (moveTime > returnMax)
            {
                returnMax = moveTime;
            }
        }

        offsideTrapLine = -mPitchX;
        return returnMax;
    }


    public bool getChargePos(cPlayer player, v3d newPos)
    {
        if (this.charge > -1)
        {
            cChargeRule chargeRule = this.chargeRules[this.charge];

            switch (chargeRule.type)
            {
                case (int)chargeType.BALL_POS:
                    int pNum = player.playerNum;
                    if (chargeRule.relPlayers != null && chargeRule.relPlayers.ContainsKey(pNum))
                    { // see if we have charged this player
                        v2d relPos = chargeRule.relPlayers[pNum];
                        newPos.vx += relPos.x;
                        newPos.vy += relPos.y;
                        return true;
                    }
                    break;
            }
        }
        return false;
    }

    public void checkCharge()
    {
        cMatch match = soccerEngine.match;
        int playeronballnum = match.playerOnBall;
        int teamode = 1;
        if (match.teamInPlay != this.homeAway)
        {
            teamode = 2;
            playeronballnum += 100;
        }

        v3d bpos = v3d.pitchPos(this.goalDirection, match.ball.getPosition(0f));
        float fLength = 52f;
        float widthDiv2 = 39;
        if (Mathf.Abs(bpos.vx) >= fLength - 0.001 || Mathf.Abs(bpos.vy) >= widthDiv2 - 0.001)
        {
            this.clearCharge();
        }
        else
        {
            if (this.charge > -1)
            {
                this.clearCharge();
            }

            float idxX = Mathf.Floor((bpos.vx + fLength) / (fLength * 2) * 10);
            float idxY = Mathf.Floor((bpos.vy + widthDiv2) / (widthDiv2 * 2) * 8);
            float idx = idxX * 8 + idxY;

            if (idx >= 0 && idx <= match.pitchSectors.Length)
            {
                List<int> rarr = match.pitchSectors[(int)idx];

                int nungo = rarr.Count;
                for (int i = 0; i < nungo; i++)
                {
                    int n = rarr[i];
                    cChargeRule chargeRule = this.chargeRules[n];
                    if (chargeRule.form != null)
                    {
                        if (!chargeRule.form.Contains(this.formationID))
                            continue; //not found
                    }
                    if ((chargeRule.possession & teamode) == 0)
                    { // wrong team possession
                        continue;
                    }
                    this.charge = n;
                    break;
                }
            }
        }
    }

    public void clearCharge()
    {
        this.charge = -1;
    }

    public float scaleFormations(v3d pos, string teamInPlay, cFormationOptions options1, cFormationOptions options2, float maxTime)
    {

        cMatch match = soccerEngine.match;
        float time = this.formationToBallPos(pos, teamInPlay, options1);
        maxTime = Mathf.Max(maxTime, time);
        time = this.getOtherTeam().formationToBallPos(pos, teamInPlay, options2);
        maxTime = Mathf.Max(maxTime, time);
        match.adjustRunSpeeds(maxTime);
        return maxTime;
    }


    public float scaleThrowFormations(v3d pos, string teamInPlay, int throwerNum, float maxTime, bool mark)
    {
        cMatch match = soccerEngine.match;

        cFormationOptions optionsA = new cFormationOptions()
        {
            speed = 4f,
            pullScale = 1f,
            jiggleDist = 30f
        };

        /* New formation positions ready for when thrower lets go */
        this.formationToBallPos(pos, teamInPlay, optionsA);

        /* MARKING  - maxTime would be wrong because it is instant time, so do them before thrower kicks */
        if (mark)
        {
            getOtherTeam().markThrowin(maxTime, pos, throwerNum);
        }

        cFormationOptions optionsB = new cFormationOptions()
        {
            speed = 4f,
            pullScale = 0.5f,
            jiggleDist = 1f
        };

        this.getOtherTeam().formationToBallPos(pos, teamInPlay, optionsB);
        /* Get max time */
        match.adjustRunSpeeds(maxTime);
        return maxTime;
    }

    public void adjustRunSpeeds(float timeTaken)
    {
        cPlayer p = null;
        foreach (KeyValuePair<int, cPlayer> pair in this.teamPos)
        {
            p = pair.Value;
            if (p.runFromFormation)
            {
                if (p.run.stop < timeTaken)
                {
                    /* scaling from 0 is impossible so set to min */
                    if (p.run.stop == 0)
                    {
                        p.run.stop = 0.1f;
                    }
                    cRun.scale(p.run, timeTaken / p.run.stop);

                }
                cRun.checkNaN(p.run);
            }
        }
    }

    public v2d[] formationToOwnHalf(v2d[] formation)
    {
        cMatch match = soccerEngine.match;
        float pitchX = 104f;
        float pitchY = 78f;
        cMatchSetup.cDimensions dimensions = soccerEngine.matchSetup.dimensions;
        float areaX = dimensions.penaltyarea.x + 4;
        float areaXMin = pitchX / 2;
        float areaY = pitchY - 2;
        float areaYMin = 2f;
        return this.formationCompress(formation, areaX, areaXMin, areaYMin, areaY, false, string.Empty);
    }

    public v2d convertCoord(v2d coord, string from, string to)
    {
        if (from == "percent" && to == "metres")
        {
            return new v2d((coord.x / 100) * 104, (coord.y / 100) * 78);
        }
        return null;
    }

    public v2d[] formationToMetres(v2d[] formation)
    {
        v2d[] arr = new v2d[11];
        for (int i = 0, l = formation.Length; i < l; i++)
        {
            arr[i] = convertCoord(formation[i], "percent", "metres");
        }
        return arr;
    }

    public v2d[] formationCompress(v2d[] formation, float fromX, float toX, float fromY, float toY, bool thisTeamAttacking = false, string teamInPlay = "", float bias = 0.5f)
    {
        cTactics attackingTactics = soccerEngine.match.getTeamTactics(this.homeAway);
        cInstructions inst = attackingTactics.inst;
        int mentality = inst.mentality;
        float pitchX = 104f;
        float pitchY = 78f;
        float hPitchX = pitchX / 2;
        float hPitchY = pitchY / 2;
        float rX = toX - fromX;
        float rY = toY - fromY;
        float mulY = rY / pitchY;
        float biasMin = bias;
        biasMin = fromX + biasMin * rX;
        v2d[] retArr = new v2d[formation.Length];
        for (int i = 0; i < this.numStarting; i++)
        {
            if (formation[i] != null)
            {
                if (i == 0)
                { // goalie do not process
                    retArr[i] = new v2d(
                        formation[i].x - hPitchX,
                        formation[i].y - hPitchY
                    );
                }
                else
                {

                    float playerTightFormationMod = 1f;
                    float mentaliyOffset = 0f;

                    switch (mentality)
                    {
                        case 1:
                            mentaliyOffset = -0.075f;
                            break;

                        case 2:
                            mentaliyOffset = -0.05f;
                            break;

                        default:
                        case 3:
                            mentaliyOffset = 0f;
                            break;

                        case 4:
                            mentaliyOffset = 0.025f;
                            break;

                        case 5:
                            mentaliyOffset = 0.05f;
                            break;
                    }

                    if (thisTeamAttacking)
                    {
                        if (formation[i].x < 20)
                        {
                            playerTightFormationMod += 0.025f;
                        }
                        else if (formation[i].x < 40)
                        {
                            playerTightFormationMod += 0.1f;
                        }
                        else if (formation[i].x < 80)
                        {
                            playerTightFormationMod += 0.15f;
                        }
                        if (((formation[i].y > 50 || formation[i].y < 28) && formation[i].x < 40))
                        {
                            playerTightFormationMod += 0.05f;
                        }
                        else if (((formation[i].y > 50 || formation[i].y < 28) && formation[i].x < 80))
                        {
                            playerTightFormationMod += 0.15f;
                        }
                    }

                    playerTightFormationMod += mentaliyOffset;


                    float t = formation[i].x / pitchX;
                    float tMin = 1 - t;
                    retArr[i] = new v2d(
                        tMin * tMin * fromX + 2 * tMin * t * biasMin + t * t * toX - hPitchX,
                        formation[i].y * mulY + fromY - hPitchY
                    );
                }
            }
        }
        return retArr;
    }

    public bool allPlayersOffPitch()
    {
        cPlayer p = null;
        foreach (KeyValuePair<int, cPlayer> pair in this.players)
        {
            p = pair.Value;
            if (p.isOnPitch(p.getPosition(0f)))
            {
                return false;
            }
        }
        return true;
    }


}
