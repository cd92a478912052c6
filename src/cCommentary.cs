/*
 * Turns the soccer engine's current match state into one line of on-screen commentary text, plus
 * the colour pair to show it in. updateCommentary is the entry point. It acts once for each new
 * match time. It picks a translation key from the engine state, the previous state, the next state
 * and the current action. For shots, saves, misses, goals, fouls and passes it builds a bit mask
 * with one of the get*Flags methods and hands it to getComment, which picks among the matching
 * entries of a cActionCommentary table. It then fills the Player, Goalkeeper and Team placeholders
 * from the fixture's squads and stores the result in the shared comRes object. setSoundData
 * separately copies a state snapshot into soundData and raises soundChanges for whatever reads it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cCommentary
{

    /// <summary>
    /// Shot traits collected by getShotFlags. Like the other flag enums, each value is a single bit
    /// starting at 1 &lt;&lt; 1, and the combined int is matched against the mask and flags of
    /// cNewComm entries.
    /// </summary>
    [Flags]
    enum shotFlags
    {
        Header    = 1 << 1,
        LongRange = 1 << 2,
        ShortRange = 1 << 3,
        NarrowAngle = 1 << 4,
        ChestDown = 1 << 5,
        FirstTouch = 1 << 6,
        GoalCorner = 1 << 7,
        GoalTop = 1 << 8,
        Penalty = 1 << 9,
    };


    /// <summary>
    /// Pass traits collected by getPassFlags. Exactly one of forward, backward and square is set
    /// for any pass.
    /// </summary>
    [Flags]
    enum passFlags
    {
        high = 1 << 1,
        toWing = 1 << 2,
        toSpace = 1 << 3,
        header = 1 << 4,
        counterAttack = 1 << 5,
        longPass = 1 << 6,
        forward = 1 << 7,
        backward = 1 << 8,
        square = 1 << 9,
        movingForward = 1 << 10,
        intoPenArea = 1 << 11,
        throughBall = 1 << 12,
        infield = 1<<13,
        crossfield = 1<<14,
        onWing = 1<<15,
        underPressure = 1<<16,
        marked = 1<<17,
        oneTwo = 1<<18,
        bothInBox = 1<<19,
        toRunner = 1<<20,
        wonChallenge = 1<<22,


    }

    /// <summary>
    /// Save traits collected by getSaveFlags. Post and Bar are only tested when the next engine
    /// state is 100.
    /// </summary>
    [Flags]
    enum saveFlags
    {
        Dive = 1 << 1,
        Catch = 1 << 2,
        Bar = 1 << 3,
        Post = 1 << 4,
        High = 1 << 5,
        Corner = 1 << 6,

    };


    /// <summary>
    /// Foul position traits from getFoulFlags. InArea and BoxEdge are never set together.
    /// </summary>
    [Flags]
    enum foulFlags
    {
        InArea =  1 << 1,
        BoxEdge = 1 << 2,
    };

    /// <summary>
    /// Goal traits from getGoalFlags. OffPost and OffBar come from the previous state's post value.
    /// </summary>
    [Flags]
    enum goalFlags
    {
        OffPost =   1 << 1,
        OffBar =    1 << 2,
        OverKeeper =  1 << 3,
        Dived =     1 << 4,
        Touched =   1 << 5,
        Corner =    1 << 6,
        Top =       1 << 7,
        Fast =      1 << 8,

    };

    /// <summary>
    /// Miss traits from getMissFlags. Wide and OverBar are exclusive, and NearPost and NearBar only
    /// accompany them.
    /// </summary>
    [Flags]
    enum missFlags
    {
        OverBar =   1 << 1,
        Wide =      1 << 2,
        HitPost =   1 << 3,
        HitBar =    1 << 4,
        NearPost =  1 << 5,
        NearBar =   1 << 6,
        Dived =     1 << 7,
        WrongWay = 1 << 8,
        Fast = 1 << 9,
    }

    public cSoundData soundData = new cSoundData();

    /// <summary>
    /// Snapshot filled by setSoundData. It holds the current, previous and next possession data,
    /// ball start and end positions flattened to zero height, and the state's time window.
    /// </summary>
    public class cSoundData
    {
        public int engineState;
        public int prevEngineState;
        public int action;
        public int prevAction;
        public string teamInPlay;
        public string prevTeamInPlay;
        public string nextTeamInPlay;
        public int playerOnBall;
        public int prevPlayerOnBall;
        public int nextPlayerOnBall;
        public v3d ballStartPos;
        public v3d ballEndPos;
        public v3d ballVel;
        /// <summary>
        /// Whether the ball moves toward the goal of the team in play. It stays true when ballVel
        /// is null.
        /// </summary>
        public bool forward;
        public Dictionary<string, object> engineStateInfo;


        public float startTime;
        public float endTime;
        public int gt = 0;

        /// <summary>
        /// Copied from the previous state's info only when the previous engine state is 3.
        /// </summary>
        public int postIdx;

    }

    /// <summary>
    /// Match time of the last state that produced commentary. updateCommentary does nothing more
    /// while match.time still equals it.
    /// </summary>
    public float lastMatchTime = 0;

    public cSoccerEngine soccerEngine;

    /// <summary>
    /// One result object is reused. Every productive call to updateCommentary overwrites its text,
    /// colours and flashing and returns the same instance.
    /// </summary>
    public cCommentaryRes comRes = new cCommentaryRes();

    public bool showingCommentary = false;

    /// <summary>
    /// Keyed by "home" and "away". Each array holds a primary colour and a second colour.
    /// </summary>
    public Dictionary<string, Color32[]> teamColours = new Dictionary<string, Color32[]>();

    public Color32[] ycColours = new Color32[2];

    public Color32[] rcColours = new Color32[2];

    public SeFixtureInfo fixInfo;

    public bool hasChanges = false;

    public int gt = 0;
    public bool enabled = true;

    public bool soundChanges = false;

    public cCommentary(cSoccerEngine soccerEngine)
    {
        // The fixture and kit lookups need Game.instance. Without it, colours come from an
        // unconfigured FixtureKitHelper.
        this.soccerEngine = soccerEngine;
        // A default fixture is used when no game instance exists. The kit lookup below is skipped
        // in that case.
        fixInfo = new SeFixtureInfo();  
        if (Game.instance != null)
        {
            fixInfo = Game.instance.g_fixInfo;
        }


        FixtureKitHelper fHelp = new FixtureKitHelper();
        if (Game.instance != null)
        {
            // The helper receives the home club's home kit and the away club's home and away kits.
            // The pairs it reports become the team colours.
            fHelp.SetFixtureKits(Game.instance.g_ClubData[fixInfo.fixtureInfo.home.clubDataID].HomeColour1, Game.instance.g_ClubData[fixInfo.fixtureInfo.home.clubDataID].HomeColour2, Game.instance.g_ClubData[fixInfo.fixtureInfo.away.clubDataID].HomeColour1, Game.instance.g_ClubData[fixInfo.fixtureInfo.away.clubDataID].HomeColour2, Game.instance.g_ClubData[fixInfo.fixtureInfo.away.clubDataID].AwayColour1, Game.instance.g_ClubData[fixInfo.fixtureInfo.away.clubDataID].AwayColour2);
        }

       
        Color32 htc1 = fHelp.homeColour1;
        Color32 htc2 = fHelp.homeColour2;
        Color32 atc1 = fHelp.awayColour1;
        Color32 atc2 = fHelp.awayColour2;
       
        teamColours["home"] = new Color32[] { htc1, htc2 };
        teamColours["away"] = new Color32[] { atc1, atc2 };
        // Until the first commentary, the result shows the home pair.
        comRes.colours = teamColours["home"];

        // Card states use these fixed pairs in place of team colours: yellow with black for state
        // 301, and red with white for states 302 and 307.
        ycColours[0] = Helpers.HexToColour("ffff00");
        ycColours[1] = Helpers.HexToColour("000000");


        rcColours[0] = Helpers.HexToColour("ff0000");
        rcColours[1] = Helpers.HexToColour("ffffff");
    }

    public void setCommentary(cMatch match, cState state, int goalType)
    {

    }

    /// <summary>
    /// Copies the state into soundData and sets soundChanges. state2, when given, supplies the
    /// ball's end position.
    /// </summary>
    public void setSoundData(cMatch match, cState state, cState state2)
    {
      
        cSoundData sd = soundData;

        sd.engineState = state.engineState;
        sd.prevEngineState = state.prevEngineState;
        sd.action = state.action;
        sd.prevAction = state.prevAction;
        sd.teamInPlay = state.teamInPlay;
        sd.prevTeamInPlay = state.prevTeamInPlay;
        sd.nextTeamInPlay = state.nextTeamInPlay;
        sd.playerOnBall = state.playerOnBall;
        sd.prevPlayerOnBall = state.prevPlayerOnBall;
        sd.nextPlayerOnBall = state.nextPlayerOnBall;
       
        if (state.ball != null)
        {
            sd.ballStartPos = state.ball.movement.vInitPosition;
            // Heights are zeroed so start and end are compared on the ground plane.
            sd.ballStartPos.vz = 0;
            sd.ballEndPos = sd.ballStartPos;
            if (state2 != null)
            {
                // state2 is assumed to carry a ball when it is not null.
                sd.ballEndPos = state2.ball.movement.vInitPosition;
            }
            sd.ballEndPos.vz = 0;
        }
        // The home goal direction is flipped when the away team is in play. Example: home
        // direction 1 and away in play gives -1, so a ball velocity vx of -5 counts as forward.
        int goalDir = state.teams["home"].goalDirection;
        if (state.teamInPlay == "away")
        {
            goalDir = -goalDir;
        }
        sd.forward = true;
        if(sd.ballVel != null)
        {
            sd.forward = goalDir * sd.ballVel.vx > 0;
        }
       
        sd.engineStateInfo = state.engineStateInfo;
        if (state.prevEngineState == 3)
        {
            // The post value is read only after state 3, and a "post" entry must then exist in
            // prevEngineStateInfo.
            sd.postIdx = (int)state.prevEngineStateInfo["post"];
        }


        sd.startTime = state.time;
        sd.endTime = state.nextStateTime;
        soundChanges = true;
    }

    /// <summary>
    /// Returns null when no player is on the ball or when match.time has not changed since the last
    /// result. Otherwise it builds and returns comRes. Keys are chosen by a chain of else-ifs, so
    /// the first matching branch wins.
    /// </summary>
    public cCommentaryRes updateCommentary(float time)
    {


        cMatch match = soccerEngine.match;

        if(match.playerOnBall == 0)
        {
            return null;
        }

        // Random picks made here must not disturb the engine's own random sequence. The seed is
        // restored just before the result is returned.
        int savedSeed = soccerEngine.rand.seed;

        string comm = string.Empty;

        string team = match.teamInPlay;
        // team and otherteam decide which squad each placeholder name comes from. Several branches
        // below reassign them to credit the right side.
        string otherteam = match.teams[team].getOtherTeam().homeAway;

        int playerNum = match.playerOnBall;
        int playerNum2 = 0;
        int playerNum3 = 0;
        int gkNum = 0;
        // When true, Player1 is looked up in otherteam and Player2 in team. This reverses the
        // usual lookup for fouls.
        bool playerNum2OtherTeam = false;



        if (lastMatchTime != match.time)
        {
            lastMatchTime = match.time;

            string altTeam = match.teamInPlay;

            Dictionary<string, object> eInfo = match.engineStateInfo;
            if(match.engineState == 2)
            {
                // In state 2 the colours follow the team of the first listed player rather than
                // the team in play.
                cPlayerID[] pids = (cPlayerID[])(eInfo["players"]);
                altTeam = pids[0].team;
            }


            Color32[] cols = teamColours[altTeam];

            string text = string.Empty;



            cBall ball = match.ball;
            v3d pos = ball.getPosition(0);


            string key = string.Empty;



            // Reset on every new time so only the branches that want flashing turn it on.
            comRes.flashing = false;

         
            if (match.engineState == 2)
            {
                key = "comm-g-a-1";

                // With gt at 300, state 2 is shown in the other team's colours.
                if (gt == 300)
                {
                    cols = teamColours[soccerEngine.otherTeam(altTeam)];
                }

                comRes.flashing = true;
            }
            else   if (match.prevEngineState == 2)
            {
                Dictionary<string, object> prevEngineStateInfo = match.prevEngineStateInfo;


                if (prevEngineStateInfo != null)
                {
                    // Commentary from the goal table is given only when the previous state's info
                    // counted as a shot or recorded a post, and it also lists the players.
                    // Otherwise key stays empty and no text is shown.
                    if (prevEngineStateInfo.ContainsKey("countAsShot") && (bool)prevEngineStateInfo["countAsShot"] || prevEngineStateInfo.ContainsKey("post"))
                    {
                        if (prevEngineStateInfo.ContainsKey("players"))
                        {
                            cPlayerID[] pids = (cPlayerID[])(prevEngineStateInfo["players"]);
                            playerNum = pids[0].playerNum;
                            // Setting gkNum makes the Goalkeeper Name placeholder resolve from
                            // otherteam.
                            gkNum = (int)prevEngineStateInfo["keeper"];

                            int gflags = getGoalFlags(match);
                            key = getComment(gflags, cActionCommentary.Goal);
                        }
                    }
                }
            }
            else  if (match.engineState == 6)
            {
                key = "comm-ko-a-1";
            }else if(match.engineState == 52 || match.engineState == 210)
            {
                key = "comm-ft-a-1";
            }else
            
            if (match.prevEngineState <= 13 && (match.engineState == 401 || match.engineState == 305 || match.engineState == 106 || match.engineState == 205))
            {
                if ((string)match.engineStateInfo["type"] == "offside")
                {

                    var lst = new List<string>() { "mrbar-offside","offsidec-1","offsidec-4","offsidec-6" };
                    // The player who was on the ball before the stoppage is named, and credited to
                    // the side not in play now.
                    team = otherteam;
                    playerNum = match.prevPlayerOnBall;
                    key = soccerEngine.rand.list(lst);
                }


            }
            else if(match.engineState <= 13 && (match.nextEngineState == 401 || match.nextEngineState == 305 || match.nextEngineState == 106 || match.nextEngineState == 205))
            {
                if ((string)match.nextEngineStateInfo["type"] != "offside")
                {
                    v3d foulPos = (v3d)match.nextEngineStateInfo["foulPos"];

                    if (match.engineStateInfo != null && match.engineStateInfo.ContainsKey("fouledTeam"))
                    {
                        cTeam foulTeam = match.teams[(string)match.engineStateInfo["fouledTeam"]];
                        // A foul inside the fouled team's penalty area gets a fixed flashing key
                        // in that team's colours. Fouls outside it name both players and use the
                        // foul table.
                        if (soccerEngine.inPenaltyArea(foulPos, foulTeam.goalDirection))
                        {
                            key = "comm-20-1";

                            comRes.flashing = true;
                            team = foulTeam.homeAway;

                            cols = teamColours[team];


                        }
                        else
                        {
                            playerNum = (int)match.engineStateInfo["foulTackler"];
                            playerNum2 = (int)match.engineStateInfo["foulTackled"];
                            // team is the fouled side. Combined with playerNum2OtherTeam, the
                            // tackler's name comes from the opposing squad and the tackled
                            // player's name from this one.
                            team = foulTeam.homeAway;


                            otherteam = soccerEngine.otherTeam(team);

                            cols = teamColours[team];

                            int fflags = getFoulFlags(match);

                            key = getComment(fflags, cActionCommentary.Foul);

                            playerNum2OtherTeam = true;
                        }
                    }
                } 

            }
            else if (match.engineState == 305)
            {
                team = (string)match.engineStateInfo["team"];
                playerNum = (int)match.engineStateInfo["playerNum"];
               
                key = "comm-carddecision-a-1";
                
            }
            else if (match.engineState == 306)
            {

                team = (string)match.engineStateInfo["team"];
                playerNum = (int)match.engineStateInfo["playerNum"];
           
                key = "comm-cardwarning-a-1";
            }
            else if (match.engineState == 301)
            {

                var ls = new List<string> { "foulc-4-0", "foulc-4-1", "foulc-4-2", "foulc-4-3" };
                team = (string)match.engineStateInfo["team"];
                playerNum = (int)match.engineStateInfo["playerNum"];
                

                key = soccerEngine.rand.list(ls);
                cols = ycColours;
            }
            else if (match.engineState == 302)
            {

                var ls = new List<string> { "foulc-6-0", "foulc-6-1", "foulc-6-2", "foulc-6-3", "foulc-6-4", "foulc-6-5" };
                team = (string)match.engineStateInfo["team"];
                playerNum = (int)match.engineStateInfo["playerNum"];

                key = soccerEngine.rand.list(ls);
                cols = rcColours;
            }
            else if (match.engineState == 307)
            {

                var ls = new List<string> { "foulc-5-0", "foulc-5-1", "foulc-5-2", "foulc-5-3" };
                team = (string)match.engineStateInfo["team"];
                playerNum = (int)match.engineStateInfo["playerNum"];

                key = soccerEngine.rand.list(ls);
                cols = rcColours;
            }
            else if (match.engineState == 105)
            {
                // team already equals match.teamInPlay at this point.
                if(team != match.teamInPlay)
                {
                    team = match.teamInPlay;
                }
                key = "comm-fkp-a-1";

            }
            else if (match.engineState == 106)
            {
                var ls = new List<string> { "comm-20-0", "comm-20-2", "comm-20-3", "comm-20-4", "comm-20-5", "comm-20-6" };
                key = soccerEngine.rand.list(ls);
            }
            else if (match.engineState == 101)
            {
                // Phases 0 to 4 each map to their own kick-off key. Any other phase leaves no
                // text.
                if ((int)eInfo["phase"] == 4)
                {
                    key = "comm-kop-restart";
                }
                else if ((int)eInfo["phase"] == 0)
                {
                    key = "comm-kop-a-1";
                }
                else if ((int)eInfo["phase"] == 1)
                {
                    key = "comm-kop-half";
                }
                else if ((int)eInfo["phase"] == 2)
                {
                    key = "comm-kop-et";
                }
                else if ((int)eInfo["phase"] == 3)
                {
                    key = "comm-kop-ethalf";
                }
            }
            else if (match.engineState == 102)
            {
                key = "comm-throwp-a-1";
            }
            else if (match.engineState == 104)
            {
                key = "comm-cornerp-a-1";
            }
            else if (match.engineState == 103)
            {
                key = "comm-goalkickp-a-1";
            }
            else if (match.engineState == 401)
            {
                playerNum = (int)eInfo["playerNum"];
                team = (string)eInfo["team"];

                key = "comm-inj-assess";
            }
            else if (match.engineState == 402)
            {
                playerNum = (int)eInfo["playerNum"];
                team = (string)eInfo["team"];

                key = "comm-inj-assess-physio";
            }
            else if (match.engineState == 403)
            {
                playerNum = (int)eInfo["playerNum"];
                team = (string)eInfo["team"];

                key = "comm-inj-assess-medics";
            }
            else if (match.engineState == 404 || match.engineState == 406)
            {
                playerNum = (int)eInfo["playerNum"];
                team = (string)eInfo["team"];
                key = "comm-inj-no-withdrawal";
            }
            else if (match.engineState == 405)
            {
                playerNum = (int)eInfo["playerNum"];
                team = (string)eInfo["team"];
                key = "comm-inj-withdrawal";
            }
            else if (match.engineState == 501)
            {
                cols = teamColours[(string)eInfo["team"]];
                key = "comm-sub-intro-1";
            }
            else if (match.engineState == 504 || match.engineState == 505)
            {

                var playersOff = (List<int>)eInfo["playersOff"];
                var playersOn = (List<int>)eInfo["playersOn"];




                // This counts playersOn, and the same count is used for both the 504 and 505 keys.
                int off = playersOn.Count;
                int swaps = ((List<int>)eInfo["swapsOn"]).Count;







                cols = teamColours[(string)eInfo["team"]];
                team = (string)eInfo["team"];

                if (off > 0)
                {

                    string prefix = "";
                    
                    if (match.engineState == 504)
                    {
                        prefix = "off";
                        playerNum = playersOff[0];
                        if(playersOff.Count > 1){
                            playerNum2 = playersOff[1];
                            // Pointing otherteam at the same team makes the Player2 lookup below
                            // use the substituting squad.
                            otherteam = team;
                        }
                        if (playersOff.Count > 2)
                        {
                            playerNum3 = playersOff[2];

                        }

                    }
                    else if (match.engineState == 505)
                    {
                        prefix = "on";
                        playerNum = playersOn[0];
                        if(playersOn.Count > 1){
                            playerNum2 = playersOn[1];
                            otherteam = team;
                        }
                        if (playersOn.Count > 2)
                        {
                            playerNum3 = playersOn[2];

                        }
                    }
                    
                   
                    int teamIdx = 1;
                    // The key's team index is 2 when doneTeam is "home" and 1 otherwise.
                    if ((string)eInfo["doneTeam"] == "home")
                    {
                        teamIdx = 2;
                    }

                    // Only keys for one to three players are built. Example: state 505, two
                    // players coming on, doneTeam "away" gives "comm-sub-on-1-2".
                    if (off > 3)
                    {
                        off = 3;
                    }
                    key = "comm-sub-" + prefix +"-" + teamIdx + "-" + off;

                }
                else if (swaps > 0 && match.engineState == 504)
                {
                    key = "comm-swap";
                }

           
            }
            else if (match.engineState == 508)
            {
                cols = teamColours[(string)eInfo["team"]];
                team = (string)eInfo["team"];

                int insts = (int)eInfo["instChanges"];
                if (insts != -1)
                {
                    key = "comm-f";
                }
                else
                {
                    key = "comm-inst";
                }


            }else if (match.engineState == 9)
            {
                key = "comm-corner-a-1";
            }
            else if (match.engineState == 8)
            {
                key = "comm-goalkick-a-1";
            }
            else if (match.engineState == 7)
            {
                key = "comm-throw-a-1";
            }
            else if (match.engineState == 53)
            {
                key = "comm-ht-a-1";
            }
            else if (match.engineState == 54)
            {
                key = "comm-ft-a-1";

            }
            else if (match.engineState == 55)
            {
                key = "comm-et-ht-a-1";

            }else if(match.engineState == 56)
            {
                key = "comm-et-ft-a-1";
            }
            else if (match.engineState == 3)
            {

                string prefix = string.Empty;
                // Example: state 3 reached from a save attempt with post 2 gives
                // "comm-savebar-a-1". Any other post value gives the post key.
                if (match.prevEngineState == cState.SAVE_ATTEMPT)
                {
                    prefix = "save";
                }
                int post = (int)eInfo["post"];

                if (post == 2)
                {
                    key = "comm-" + prefix+ "bar-a-1";
                }
                else
                {
                    key = "comm-" + prefix + "post-a-1";
                }


            }
            else if(match.engineState == 100)
            {
                if (match.prevEngineState == 3)
                {
                    // Here the post is read from the current state's info, not the previous one.
                    int post = (int)match.engineStateInfo["post"];

                    if (post == 2)
                    {
                        key = "comm-barmiss-a-1";
                    }
                    else
                    {
                        key = "comm-postmiss-a-1";
                    }

                    
                }else if (match.prevAction == 5)
                {

                    team = match.prevTeamInPlay;
                    otherteam = match.teams[team].getOtherTeam().homeAway;

                    playerNum = match.prevPlayerOnBall;
                    // The keeper is whoever holds teamPos[1] in the team that did not take the
                    // shot.
                    gkNum = match.teams[otherteam].teamPos[1].playerNum; //Keeper num

                    int msFlags = getMissFlags(match);

                    key = getComment(msFlags, cActionCommentary.Miss);

                    // When no miss table entry matches, the key falls back to the ball's position.
                    // Below goal height it gives a side key. Above it, the key is topside when |y|
                    // is more than half the goal's y dimension plus 1, and top otherwise.
                    if(key == string.Empty)
                    {
                        string prefix = "miss";
                        if (match.prevEngineState == cState.SAVE_ATTEMPT)
                        {
                            prefix = "save";
                        }
                        if (pos.vz < soccerEngine.matchSetup.dimensions.goal.vz)
                        {
                            key = "comm-" + prefix + "side-a-1";
                        }
                        else
                        {
                            int diff = 1;
                            if (Mathf.Abs(pos.vy) > soccerEngine.matchSetup.dimensions.goal.vy / 2 + diff)
                            {
                                key = "comm-" + prefix + "topside-a-1";
                            }
                            else
                            {
                                key = "comm-" + prefix + "top-a-1";
                            }
                        }
                    }
                }else if (match.prevAction == 7 || match.prevAction == 2)
                {
                    team = match.prevTeamInPlay;

                    playerNum = match.prevPlayerOnBall;

                    key = "comm-runout-a-1";
                }else
                {
                    string prefix = "miss";
                    if (match.prevEngineState == cState.SAVE_ATTEMPT)
                    {
                        prefix = "save";
                    }
                    // Same position fallback as for misses, used when the previous action was
                    // neither 5, 7 nor 2.
                    if (pos.vz < soccerEngine.matchSetup.dimensions.goal.vz)
                    {
                        key = "comm-" + prefix + "side-a-1";
                    }
                    else
                    {
                        int diff = 1;
                        if (Mathf.Abs(pos.vy) > soccerEngine.matchSetup.dimensions.goal.vy / 2 + diff)
                        {
                            key = "comm-" + prefix + "topside-a-1";
                        }
                        else
                        {
                            key = "comm-" + prefix + "top-a-1";
                        }
                    }
                }

            }else if (match.engineState == 11)
            {
                // getShotFlags always adds Penalty in state 11.
                int shotFlags = getShotFlags(match);

                key = getComment(shotFlags, cActionCommentary.Shot);
               
            }
            else if (match.engineState == cState.SAVE_ATTEMPT)
            {
              
                // The shooter comes from the previous possession and the keeper from the current
                // one. otherteam becomes the keeper's side so Goalkeeper Name resolves there.
                playerNum = match.prevPlayerOnBall;
                gkNum = match.playerOnBall;

                otherteam = match.teamInPlay;
                team = match.prevTeamInPlay;

                int sFlags = getSaveFlags(match);

                key = getComment(sFlags, cActionCommentary.Save);

                if(key == string.Empty)
                {
                    key = "comm-save-a-1";
                }

            }
            else
            {
                switch (match.action)
                {
                    case 10:
                        {
                            // A pass gets commentary only when the next possession stays with the
                            // same team. Player1 is the receiver, Player2 the passer, and both
                            // come from the same squad.
                            if (match.nextTeamInPlay == match.teamInPlay)
                            {
                                playerNum = match.nextPlayerOnBall;
                                playerNum2 = match.playerOnBall;
                                otherteam = team;

                                int pFlags = getPassFlags(match);

                                key = getComment(pFlags, cActionCommentary.Pass);
                                
                            }
                        }
                        break;
                    case 1:
                        {
                            if (match.nextTeamInPlay == match.teamInPlay)
                            {
                                playerNum = match.nextPlayerOnBall;
                                playerNum2 = match.playerOnBall;
                                otherteam = team;

                                int pFlags = getPassFlags(match);

                                key = getComment(pFlags, cActionCommentary.Pass);

                                if (key != string.Empty)
                                {
                                    // A pass table match leaves the switch early. Otherwise a
                                    // generic key is chosen from the ball's velocity.
                                    break;
                                }
                            }

                            v3d vel = ball.getVelocity(0);
                            // Sideways means no x movement, or y speed more than twice x speed.
                            // Example: velocity (3, 9) gives a ratio of 3, so sideways. Velocity
                            // (5, 2) with goal direction 1 gives the forward key.
                            bool sideways = vel.vx == 0 || Mathf.Abs(vel.vy / vel.vx) > 2;

                            if (sideways)
                            {
                                key = "comm-p-s-1";
                            }
                            else if (vel.vx * match.teams[altTeam].goalDirection > 0)
                            {
                                key = "comm-p-f-1";
                            }
                            else
                            {
                                key = "comm-p-b-1";
                            }
                        }
                        break;
                    case 5:

                        int msFlags = getShotFlags(match);

                        key = getComment(msFlags, cActionCommentary.Shot);
                        break;
                    case 2:
                        if (match.prevEngineState == 3)
                        {
                            key = "comm-col-a-1";
                        }
                        else
                        {
                            if (match.teamInPlay != match.prevTeamInPlay)
                            {
                                

                                // After a change of possession, player number 1 gains a different
                                // key from every other player.
                                if (match.playerOnBall == 1)
                                {
                                    key = "comm-on-a-1";
                                }
                                else
                                {
                                    key = "comm-int-a-1";
                                }


                            }
                            else
                            {
                                key = "comm-d-a-1";
                            }
                        }
                        
                        break;
                }
            }

            // An empty key leaves text empty, so nothing is shown and showingCommentary turns
            // false.
            if (key != string.Empty)
            {
                text = 
                    Translation.GetText("string-" + key);
            }


            string player1 = getPlayerName(team, playerNum);
            if (playerNum2OtherTeam)
            {
                player1 = getPlayerName(otherteam, playerNum);
            }
            string teamName = getTeamName(team);
            // Several placeholder spellings map to the same names, so translated templates may use
            // any of them.
            Dictionary<string, string> dict = new Dictionary<string, string>
                {
                        {"Player1", player1},
                   {"Player Name 1", player1 },
                   {"Player Name", player1 },
                    {"Team1",teamName},
                    {"Club Name", teamName}
                };
            if (gkNum > 0)
            {
                string player2 = getPlayerName(otherteam, gkNum);

                dict["Player2"] = player2;
               
                dict["Goalkeeper Name"] = player2;
            }
            // When both a keeper and a second player are set, the second player wins the Player2
            // placeholder.
            if (playerNum2 > 0)
            {
                string player2 = getPlayerName(otherteam, playerNum2);
                if (playerNum2OtherTeam)
                {
                    player2 = getPlayerName(team, playerNum2);
                }
                dict["Player2"] = player2;

                dict["Player Name 2"] = player2;
                
            }
            if (playerNum3 > 0) {
                // A third player is always taken from team.
                string player3 = getPlayerName(team, playerNum3);
                dict["Player3"] = player3;

                dict["Player Name 3"] = player3;
            }
            text = Translation.TemplateReplace(text,dict);

            
            if (text != string.Empty)
            {
                comm = text;
                showingCommentary = true;
            }
            else
            {
                
                comm = string.Empty;
                showingCommentary = false;
            }




            // Restoring the seed last undoes every random draw made in this call, including those
            // in getComment.
            hasChanges = false;
            comRes.colours = cols;
            comRes.text = comm;
            
            soccerEngine.rand.seed = savedSeed;

            return comRes;
        }


        return null;
    }


    /// <summary>
    /// Numbers above 100 are shifted down by 100 before indexing the squad. Example: 107 reads
    /// players[7]. Any team other than "away" reads the home squad.
    /// </summary>
    public string getPlayerName(string team, int playerNum)
    {

        if(playerNum > 100)
        {
            playerNum -= 100;
        }

        var mft = fixInfo.fixtureInfo.home;
        if (team == "away")
        {
            mft = fixInfo.fixtureInfo.away;
        }
        return mft.players[playerNum].surName;
    }

    /// <summary>
    /// Any string other than "away" returns the home team's name.
    /// </summary>
    public string getTeamName(string team)
    {

       

        var mft = fixInfo.fixtureInfo.home;
        if (team == "away")
        {
            mft = fixInfo.fixtureInfo.away;
        }
        return mft.name;
    }

    /// <summary>
    /// Flags are measured over the ball's flight from its initial position to where it will be at
    /// the next state time. Directions are scaled by the passing team's goalDirection, so positive
    /// x progress always means toward the opponent's goal.
    /// </summary>
    public int getPassFlags(cMatch match)
    {
        cTeam team = match.teams[match.teamInPlay];
        cBall ball = match.ball;
        int flags = 0;

        float eTime = match.nextStateTime - match.time;

        float ballHeight = ball.movement.maxHeight();

        if(ballHeight > 2f)
        {
            flags |= (int)(passFlags.high);
        }

        v3d startP = ball.movement.vInitPosition;
        v3d endP = ball.movement.position(eTime);


        if (soccerEngine.inPenaltyArea(endP, team.goalDirection))
        {

            flags |= (int)(passFlags.intoPenArea);
        }



        if (startP.vz > 1.5f)
        {
            flags |= (int)(passFlags.header);
        }

        if (v3d.dist(startP, endP) > 15)
        {
            flags |= (int)(passFlags.longPass);
        }

        float absStartY = Mathf.Abs(startP.vy);
        float absEndY = Mathf.Abs(endP.vy);

        float dirStartx = startP.vx * team.goalDirection;
        float dirEndx = endP.vx * team.goalDirection;
        // Lateral bands use |y|. Wide starts are beyond 28, central ends are under 15, and a wing
        // target is over 28 from a start under 18.
        if (absStartY > 28 && absEndY < 15)
        {
            flags |= (int)(passFlags.infield);
        }
        if (absStartY < 18 && absEndY > 28)
        {
            flags |= (int)(passFlags.toWing);
        }
        if(absStartY > 28)
        {
            flags |= (int)(passFlags.onWing);
        }
        // Crossfield also requires start and end on opposite sides, meaning y values with opposite
        // signs.
        if (absStartY > 15 && absEndY < 15 && (startP.vy * endP.vy) < 0)
        {
            flags |= (int)(passFlags.crossfield);
        }
        float absDiff = Mathf.Abs(absStartY - absEndY);
        // Forward or backward progress must exceed the change in lateral distance, or the pass
        // counts as square. Example: start (10, 20), end (25, 5), goal direction 1 gives progress
        // 15 against a change of 15, so square.
        if (dirEndx - dirStartx  > absDiff)
        {
            flags |= (int)passFlags.forward;
        }else if(dirStartx - dirEndx > absDiff)
        {
            flags |= (int)passFlags.backward;
        }
        else
        {
            flags |= (int)passFlags.square;
        }


        return flags;



    }


    /// <summary>
    /// Dive needs saveMethod 3, Catch needs the ball to be held, and High needs the ball above 1.5
    /// now. Post, Bar and Corner depend on the ball's position at the next state time when the next
    /// state is 100.
    /// </summary>
    public int getSaveFlags(cMatch match)
    {
        cTeam team = match.teams[match.teamInPlay];
        cBall ball = match.ball;

        int flags = 0;

        float eTime = match.nextStateTime - match.time;


        if (match.engineStateInfo.ContainsKey("saveMethod") && (int)match.engineStateInfo["saveMethod"] == 3)
        {

            flags |= (int)(saveFlags.Dive);
        }



        if (ball.player != null)
        {
            flags |= (int)saveFlags.Catch;
        }
        if(ball.getPosition(0).vz > 1.5f)
        {
            flags |= (int)saveFlags.High;

        }
        if (match.nextEngineState == 100)
        {
            v3d p = ball.getPosition(eTime);

            // Beyond 3.66 on y the save counts as Post. Otherwise a height above 2.44 counts as
            // Bar.
            if(Mathf.Abs(p.vy) > 3.66f)
            {
                flags |= (int)(saveFlags.Post);
            }else if(p.vz > 2.44f)
            {
                flags |= (int)(saveFlags.Bar);
            }
            // Corner is set when possession passes to the other team in the next state.
            if(match.nextTeamInPlay != match.teamInPlay)
            {
                flags |= (int)(saveFlags.Corner);
            }
        }


        return flags;


    }


    /// <summary>
    /// Uses the ball's position and speed at this moment, plus the post recorded by a preceding
    /// state 3.
    /// </summary>
    public int getMissFlags(cMatch match)
    {
        cTeam team = match.teams[match.teamInPlay];
        cBall ball = match.ball;
        int flags = 0;

        if (match.engineStateInfo.ContainsKey("saveMethod") && (int)match.engineStateInfo["saveMethod"] == 3)
        {
            flags |= (int)(missFlags.Dived);
        }

     
        {
            v3d end = ball.getPosition(0);
            
                if(Mathf.Abs(end.vy) > 3.66f)
                {
                flags |= (int)missFlags.Wide;
                // NearPost is a band from 3.66 up to 6.16 on |y|. Example: y = -5 is Wide and
                // NearPost, while y = 7 is only Wide.
                if(Mathf.Abs(end.vy) < 3.66f + 2.5f)
                {
                    flags |= (int)missFlags.NearPost;
                }
                }else if(end.vz > 2.44f)
                {
                flags |= (int)missFlags.OverBar;
                // NearBar covers heights from 2.44 up to 4.44, and is tested only when the ball is
                // not wide.
                if(end.vz < 2.44f + 2)
                {
                    flags |= (int)missFlags.NearBar;
                }
                }

            v3d vel = ball.getVelocity(0);
            // Speed above 20 in the ball's velocity units counts as Fast.
            if(v3d.length(vel) > 20)
            {
                flags |= (int)missFlags.Fast;
            }
            
            if (match.prevEngineState == 3 && match.prevEngineStateInfo.ContainsKey("post"))
            {
                int post = (int)match.prevEngineStateInfo["post"];
                // A post value of -1 or lower adds neither flag. A value of 2 means the bar, and
                // any other value the post.
                if (post > -1)
                {
                    if (post == 2)
                    {
                        flags |= (int)(missFlags.HitBar);
                    }
                    else
                    {
                        flags |= (int)(missFlags.HitPost);
                    }
                }
            }
            
        }
     
        return flags;
    }

    /// <summary>
    /// Expects a "fouledTeam" entry in engineStateInfo and a "foulPos" entry in
    /// nextEngineStateInfo. The foul branch of updateCommentary calls it only after checking for
    /// "fouledTeam".
    /// </summary>
    public int getFoulFlags(cMatch match)
    {
        cTeam foulTeam = match.teams[(string)match.engineStateInfo["fouledTeam"]];

        v3d foulPos = (v3d)match.nextEngineStateInfo["foulPos"];

        int flags = 0;
        bool inPenArea = soccerEngine.inPenaltyArea(foulPos, foulTeam.goalDirection);

        if (inPenArea)
        {
            flags |= (int)foulFlags.InArea;
        }
        else
        {
            cRect box = soccerEngine.places.penaltyArea[1];

            // Converted with v3d.pitchPos for the fouled team's goal direction before being
            // compared with penaltyArea[1].
            v3d numPos = v3d.pitchPos(foulTeam.goalDirection, foulPos, true);
            // The box is widened by 8 past its topLeft x, its topLeft y and its bottomRight y, but
            // not past its bottomRight x.
            if (numPos.vx < box.bottomRight.vx && numPos.vx > box.topLeft.vx - 8 && numPos.vy < box.bottomRight.vy + 8 && numPos.vy > box.topLeft.vy - 8)
            {
                flags |= (int)foulFlags.BoxEdge;
            }
        }
    
        return flags;
    }

    /// <summary>
    /// Reads prevEngineStateInfo without a null check. Its caller in updateCommentary tests that
    /// first.
    /// </summary>
    public int getGoalFlags(cMatch match)
    {
        cBall ball = match.ball;
        int flags = 0;

        if (match.prevEngineStateInfo.ContainsKey("saveMethod") && (int)match.prevEngineStateInfo["saveMethod"] == 3)
        {
            flags |= (int)(goalFlags.Dived);
        }

        v3d dest = ball.getPosition(0);
        // The ball's current position decides Corner (|y| above 2.16) and Top (height above 1.44).
        if(Mathf.Abs(dest.vy) > 2.16f)
        {
            flags |= (int)goalFlags.Corner;
        }
        if(dest.vz > 1.44f)
        {
            flags |= (int)goalFlags.Top;
        }
        v3d vel = ball.getVelocity(0);
        if(v3d.length(vel) > 20)
        {
            flags |= (int)goalFlags.Fast;
        }

            if (match.prevEngineStateInfo.ContainsKey("post"))
        {
            int post = (int)match.prevEngineStateInfo["post"];
            if (post > -1)
            {
                if (post == 2)
                {
                    flags |= (int)(goalFlags.OffBar);
                }
                else
                {
                    flags |= (int)(goalFlags.OffPost);
                }
            }
        }

        return flags;
    }

    /// <summary>
    /// Measures the shot from ball.startPosition to the ball's position at the next state time.
    /// </summary>
    public int getShotFlags(cMatch match)
    {
        int flags = 0;
        cBall ball = match.ball;

        float eTime = match.nextStateTime - match.time;

        v3d end = ball.getPosition(eTime);


        v3d vd = v3d.sub(end, ball.startPosition, true);
        float shotDist = v3d.length(vd);

        // Over 18 counts as LongRange and under 5 as ShortRange. Distances in between add neither
        // flag.
        if(shotDist > 18)
        {
            flags |= (int)shotFlags.LongRange;
        }else if(shotDist < 5)
        {
            flags |= (int)shotFlags.ShortRange;
        }


        // Narrow when x movement is under a quarter of y movement. Example: vd (2, 10) gives 0.2,
        // which is narrow. A vy of zero skips the test and avoids a division by zero.
        if(vd.vy != 0 && (Mathf.Abs(vd.vx /vd.vy) < 0.25f))
        {
            flags |= (int)shotFlags.NarrowAngle;
        }

        // Any change of player or team from the previous possession counts as a first-time shot.
        if(match.prevPlayerOnBall != match.playerOnBall || match.teamInPlay != match.prevTeamInPlay)
        {
            flags |= (int)shotFlags.FirstTouch;
        }

        if (match.engineStateInfo != null && match.engineStateInfo.ContainsKey("shotType") && (int)match.engineStateInfo["shotType"] == 4)
        {
            flags |= (int)shotFlags.Header;
        }

        if (match.engineState == 11)
        {
            flags |= (int)shotFlags.Penalty;
            
        }

        float absY = Mathf.Abs(end.vy);
        // GoalCorner needs the projected |y| between 2.16 and 3.66, and GoalTop a height above
        // 1.5.
        if (absY < 3.66f && absY > 2.16f)
        {
            flags |= (int)shotFlags.GoalCorner;
        }

        
        if(Mathf.Abs(end.vz) > 1.5f)
        {
            flags |= (int)shotFlags.GoalTop;
        }

        return flags;
    }

    

    /// <summary>
    /// An entry matches when flags, masked by its mask, equal its flags exactly. Bits outside the
    /// mask are ignored. Example: mask Header|Penalty with flags Header matches any header that is
    /// not a penalty.
    /// </summary>
    public string getComment(int flags,cNewComm[] comments)
    {
        List<cNewComm> comCnt = new List<cNewComm>();

        int count = 0;
        for(int j=0, k=comments.Length;j < k; j++)
        {
            cNewComm comment = comments[j];
            
            if ((flags & comment.mask) == comment.flags )
            {
                comCnt.Add(comment);
                // Every key of every matching entry gets the same chance, so entries with more
                // keys are picked more often.
                count += comment.keys.Count;
            }
        }
        //handle which comment to use
        if (count > 0)
        {
            // The random index is walked through the matching entries' key counts. Example: counts
            // 2 and 3 with rd 3 skips the first entry, leaving rd 1, and returns the second
            // entry's keys[1].
            int rd = soccerEngine.rand.Int(count);
            int j = 0;
            while (true)
            {
                cNewComm comment = comCnt[j];
                if(comment.keys.Count > rd)
                {
                    return comment.keys[rd];
                }
                j++;
                rd -= comment.keys.Count;
            }
        }

        

        // No match gives an empty key, and callers then fall back or show nothing.
        return string.Empty;
    }

    /// <summary>
    /// Replaces both team pairs. A primary colour with a grayscale of 0.7 or more gets black as its
    /// second colour, and otherwise white. comRes picks up the new pairs on the next commentary.
    /// </summary>
    public void SetupHomeAwayColours(Color home, Color away)
    {

        Color blk = new Color(1, 1, 1);
        Color wte = new Color(1, 1, 1);

        if (home.grayscale >= 0.7)
        {
            blk = new Color(0, 0, 0);
        }
        if (away.grayscale >= 0.7)
        {
            wte = new Color(0, 0, 0);
        }

        

        teamColours["home"] = new Color32[] { home, blk };
        teamColours["away"] = new Color32[] { away, wte };
    }
}
