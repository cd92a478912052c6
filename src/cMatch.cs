/*
 * Runs one football match as a chain of timed states. Each cState records the engine state, who
 * holds the ball, the random seed, and snapshots of teams, ball and officials, and it is valid
 * from its time until its nextStateTime. update calls generateStatesToTime, which calls
 * generateState repeatedly (loadState if needed, then prepareNextState, runState, saveState) until
 * the history reaches aheadTime seconds past the requested time; it then loads whichever saved
 * state covers that time. runState dispatches on engineState to processOutOfPlay,
 * processEndOfHalf, processShootout, processHittingPost or triggerInstructionState, which fill the
 * next* fields that the following prepareNextState makes current. doLiveUpdates feeds each saved
 * state once into statistics, commentary and the possession bar, checkMinorityReport marks
 * highlight windows, and the squish methods pack a single state into hex text for debug disc save
 * and load.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Match fields come in three parallel sets: current, next* and prev*. runState and its handlers
/// write next*, prepareNextState copies current into prev* and next* into current, and saveState
/// and loadState copy all three to and from a cState.
/// </summary>
public class cMatch {
	/// <summary>
	/// When set, the next update call trims the history back to the requested time, drops both
	/// squads' changes planned after it, and clears this flag.
	/// </summary>
	public bool rollback = false;
	/// <summary>
	/// Makes subAllowed return true in any engine state; runState clears it each time it goes on to
	/// look for pending instructions.
	/// </summary>
	public bool forceSub = false;
	public debugMatch debugMatchScript;
	public float debugStopTime;
	public float debugTime;
	public int stateCount;
	/// <summary>
	/// Per-side tallies, index 0 for home and 1 for away. Of these, the shown code increments
	/// debugThrows and debugPost, and through debugGoal it increments debugOwnGoals and
	/// debugPensOT.
	/// </summary>
	public int[] debugPens = new int[2];
	public int[] debugOwnGoals = new int[2];
	public int[] debugPensOT = new int[2];
	public int[] debugThrows = new int[2];
	public int[] debugCatches = new int[2];
	public int[] debugSaves = new int[2];
	public int[] debugPost = new int[2];
	public int[] debugCepts = new int[2];
	public float debugPos = 0;
	public v3d debugFreekickPos;
	/// <summary>
	/// Ball position at time 0 of the state just generated, refreshed by generateState after each
	/// save.
	/// </summary>
	public v3d prevBallPos = new v3d(0,0,0); 
	public List<string> randList = new List<string>();

	public cCommentary commentary;
	public bool commentaryEnabled;
	public string debugAction = string.Empty;

	/// <summary>
	/// Seconds of simulation kept ahead of the requested time. With 15 and a request at 100 s,
	/// generation continues until the last state ends at or after 115 s.
	/// </summary>
	public float aheadTime = 15;
	public List<string> debugPrint = new List<string>();
	/// <summary>
	/// Pending highlight window (startTime, endTime, hasChanges, enabled). setMinorityReport widens
	/// it and checkHighlightTime consumes it.
	/// </summary>
	public cMinorityReport minorityReport = new cMinorityReport();
	/// <summary>
	/// Reason string that doLiveUpdates sets (halfTime, extraTime, extraHalfTime, injury,
	/// sendingOff). Callers read it through isTacticsChangeSuggested and reset it with
	/// clearSuggestedTacticsChange.
	/// </summary>
	public string tacticsChangeSuggested = string.Empty;
	/// <summary>
	/// 80 lists of charge-rule indices, one per cell of a 10 by 8 grid over the pitch, filled by
	/// initPitchSectors.
	/// </summary>
	public List<int>[] pitchSectors;
	cMatchSetup seSetup;
	public float speedUpFactor = 1.0f;
	public SeFixtureInfo.SeFixtureInfoData fixtureInfo;
	public float timeTaken;

	/// <summary>
	/// One of NORMAL_PLAY, IN_HIGHLIGHT or IN_REPLAY. checkMinorityReport reads it to decide which
	/// events get highlight windows and how likely shots are to get one.
	/// </summary>
	public int highlightMode = NORMAL_PLAY;
	public const int NORMAL_PLAY = 0;
	public const int IN_HIGHLIGHT = 1;
	public const int IN_REPLAY = 2;
	public int highlightState;

	public cMatchStats matchStats;
	/// <summary>
	/// Away and home bars of the possession display. initDomBar looks them up once and setDomBar
	/// resizes them.
	/// </summary>
	RectTransform rt,rtH;
	public float getBallTime = 0.0f;
	public float ballTimeCount = 0.0f;
	public float[] ballTime;
	public bool halfTimeRun;
	public float kickTime;

	public Dictionary<string,cSquad> squads;
	public float time;
	public int currentPeriod;
	public int playerOnBall;
	/// <summary>
	/// Current engine state code. This class compares it against fixed codes, among them 2 for a
	/// goal, 100 for the ball going dead, 101 for kick-off preparation, 210, 211 and 212 for match
	/// end, period end and the half-time wait, and 600 to 607 for the shootout.
	/// </summary>
	public int engineState = 101;
	public string teamInPlay = "home";
	public Dictionary<string,cTeam> teams;
	public string managedTeam;
	public cBall ball;
	public cReferee referee;
	public cPhysio physio;
	public cMedic medics;
	public Dictionary<string,object> engineStateInfo;
	public int action;
	/// <summary>
	/// Absolute simulation time at which the current state ends; the handlers set it to the current
	/// time plus their chosen duration.
	/// </summary>
	public float nextStateTime = 0;
	public int nextEngineState = 6;
	public Dictionary<string,object> nextEngineStateInfo;
	public string nextTeamInPlay = "home";
	public int nextPlayerOnBall;
	public int prevEngineState;
	public Dictionary<string,object> prevEngineStateInfo;
	public string prevTeamInPlay = "home";
	public int prevPlayerOnBall;
	public int prevAction;
	public float prevStateTime;
	public string kickoffTeam = "home";
	public bool halfStart;
	/// <summary>
	/// Time of the last state checked for goals during non-live generation. It starts at -1 so the
	/// very first state qualifies, and it only moves forward, so no state is counted twice.
	/// </summary>
	public float lookAheadStateTime = -1;
	public bool isLive = false;
	public int domBarCounter = 0;
	/// <summary>
	/// Set to 1 by doLiveUpdates when a live state reaches engine state 210.
	/// </summary>
	public int finished = 0;
	/// <summary>
	/// stateCount of the last state handled live. doLiveUpdates skips states whose count is at or
	/// below it, so each state's events register once even when history is revisited.
	/// </summary>
	public int liveMatchStateCount = -1;
	/// <summary>
	/// Latest time returned by update while live. setMinorityReport and checkHighlightTime never
	/// start a highlight window before it.
	/// </summary>
	public float liveMatchTime = 0;
	public cState currentState;
	/// <summary>
	/// Saved states in time order. Only the first historyLength entries are valid; later entries
	/// are spare objects that saveState overwrites in place.
	/// </summary>
	public List<cState> stateHistory;
	public List<cState> UIstateHistory;
	public List<cState> debugStateHistory;
	public bool debugReplay;
	/// <summary>
	/// Ring of reusable cState objects served by getDefaultState.
	/// </summary>
	public cState[] stateHistoryCache;
	public int stateHistoryCacheIndex = 0;
	public int stateHistoryCacheLength = 300;
	/// <summary>
	/// Count of valid entries in stateHistory; the last valid entry is where generation continues
	/// from.
	/// </summary>
	public int historyLength = 0;
	public cSoccerEngine soccerEngine;
	public int homeScore;
	public int awayScore;
	/// <summary>
	/// Five rows, one per period (two halves, two extra-time halves, shootout). Each row holds
	/// match start, match end, simulation start, simulation end and the time the end was marked, as
	/// built in initTiming.
	/// </summary>
	public float[][] periods;
	public GameObject commBar;
	/// <summary>
	/// Hex text buffer that the squish methods append to and the unsquish methods read from
	/// squishIdx onward.
	/// </summary>
	public string squishArray = string.Empty;
	public int squishIdx;
	/// <summary>
	/// File used by the single-state disc save and load helpers.
	/// </summary>
	public const string debugLoadFile = @"C:\Users\devuser\Downloads\testdl.txt";
	/// <summary>
	/// Fills the ring with stateHistoryCacheLength fresh cState objects and rewinds the cursor; it
	/// must run before getDefaultState.
	/// </summary>
	public void initStateHistoryCache () {
		stateHistoryCache = new cState[stateHistoryCacheLength];
		for (var i = 0; i < stateHistoryCacheLength; i++) {
			var state = new cState();
			stateHistoryCache[i] = state;
		}
		stateHistoryCacheIndex = 0;
	}

	/// <summary>
	/// Hands out cache entries round-robin without clearing them, so after 300 calls the first
	/// object comes back holding whatever it held before. With the index at 299 it returns entry
	/// 299 and wraps the index to 0.
	/// </summary>
	public cState getDefaultState () {
		var i = stateHistoryCacheIndex;
		var ret = stateHistoryCache[i];
		stateHistoryCacheIndex++;
		if (stateHistoryCacheIndex > stateHistoryCacheLength - 1) {
			stateHistoryCacheIndex = 0;
		}
		return ret;
	}

	/// <summary>
	/// Order matters. The generator is seeded from the fixture before squads, teams and _initState
	/// draw from it, so one fixture seed always yields the same kick-off side, goal directions and
	/// simulation. Teams need their squads, initPitchSectors needs the home team's charge rules,
	/// and _initState needs ball, officials and teams already built.
	/// </summary>
	public void init (cMatchSetup setup, cSoccerEngine soccerEngine) {
		this.soccerEngine = soccerEngine;
		var debugMatchText = GameObject.Find("debugMatchText");
		if (debugMatchText != null) {
			debugMatchScript = debugMatchText.GetComponent<debugMatch>();
		}

		commentary = new cCommentary(soccerEngine);

		seSetup = setup;
		var fixInfo = new SeFixtureInfo ();
		// Without a running Game instance, a default SeFixtureInfo supplies the fixture.
		if (Game.instance != null ) {
			fixInfo = Game.instance.g_fixInfo;
		}
		fixtureInfo = fixInfo.fixtureInfo;

		soccerEngine.rand.setSeed(fixtureInfo.seed);

		// Each squad is created and initialised with the setup before the team that wraps it.
		squads = new Dictionary<string, cSquad>();
		squads.Add("home", new cSquad("home", fixtureInfo.home, soccerEngine));
		squads["home"].init(setup);
		squads.Add("away", new cSquad("away", fixtureInfo.away, soccerEngine));
		squads["away"].init(setup);

		initDomBar();
		teams = new Dictionary<string, cTeam>();
		teams.Add("home", new cTeam("home", fixtureInfo.home, squads["home"], soccerEngine));
		teams.Add("away", new cTeam("away", fixtureInfo.away, squads["away"], soccerEngine));
		// The user manages home unless home is AI-controlled, in which case away is managed.
		if (fixtureInfo.home.isAI) {
			managedTeam = "away";
		}
		else {
			managedTeam = "home";
		}

		ball = new cBall(soccerEngine);
		referee = new cReferee(soccerEngine);
		physio = new cPhysio(soccerEngine);
		medics = new cMedic(soccerEngine);

		finished = 0;
		liveMatchStateCount = -1;
		liveMatchTime = 0;

		lookAheadStateTime = -1;

		// Histories start empty and historyLength at zero; _initState below writes the first
		// entry.
		stateHistory = new List<cState>();
		UIstateHistory = new List<cState>();
		debugStateHistory = new List<cState>();
		historyLength = 0;
		currentState = null;
		isLive = false;

		matchStats = soccerEngine.matchStats;
		matchStats.init(soccerEngine);
		initEngineStats();

		initTiming();

		minorityReport.hasChanges = false;
		minorityReport.startTime = 0;
		minorityReport.endTime = 0;

		// _initState saves the first state and runs live updates on it, so history, stats, timing
		// and the highlight window must be reset before this call.
		_initState();

		initPitchSectors();
		if(!commBar) {
			commBar = GameObject.Find("CommentryBox");
		}
	}
	
	/// <summary>
	/// Divides a pitch spanning -52..52 by -39..39 into 10 columns of 10.4 m and 8 rows of 9.75 m,
	/// with cell index column*8+row. Each charge rule from index 1 onward that has a ballBox is
	/// added to every cell its box overlaps. A box from (0,0) to (10,10) covers columns
	/// floor(52/10.4)=5 up to floor(62/10.4)+1=6 exclusive and rows 4 up to 6 exclusive, so it
	/// lands in cells 44 and 45.
	/// </summary>
	public void initPitchSectors(){
		var fW = 52f;
		var fH = 39f;
		pitchSectors = new List<int>[80];
		for (int j=0; j<80; j++ ) {
			pitchSectors[j] = new List<int>();
		}
		var count = teams["home"].chargeRules.Count;
		for (int i = 1; i < count; i++){
			var rule = teams["home"].chargeRules[i];
			if (rule.ballBox!=null){
				var box = rule.ballBox;
				float[][] box2d = { 
					new float[2],
					new float[2] };
				var boxW = fW * 2.0f/10.0f;
				var boxH = fH  * 2.0f/8.0f;

				// Scaling by fW/52 and fH/39 equals 1, so each line offsets a coordinate into
				// 0..104 or 0..78 and divides by the cell size. The upper corners get +1 because
				// the loops below treat them as exclusive bounds.
				box2d[0 ][0]= Mathf.Floor(((Mathf.Min(box[0].x,box[1].x)* fW/52)+fW)/boxW);
				box2d[0 ][1]= Mathf.Floor(((Mathf.Min(box[0].y,box[1].y)* fH/39)+fH)/boxH);
				box2d[1 ][0]= Mathf.Floor(((Mathf.Max(box[0].x,box[1].x)* fW/52)+fW)/boxW)+1;
				box2d[1 ][1]= Mathf.Floor(((Mathf.Max(box[0].y,box[1].y)* fH/39)+fH)/boxH)+1;
				for (int y=(int)box2d[0][1]; y<(int)box2d[1][1]; y++){
					for (int x=(int)box2d[0][0]; x<(int)box2d[1][0]; x++){
						pitchSectors[(x)*8 + ((int)(y))].Add(i);
					}
				}
			}
		}
	}


	/// <summary>
	/// Puts the match at time 0 in kick-off preparation (250), with a random kick-off team and a
	/// random goal direction for home; away always attacks the opposite way. All four team-in-play
	/// fields get the same side, so prepareNextState starts from a consistent possession. The first
	/// history entry is then saved, live updates run on it, and a highlight window from 0 to 4 s is
	/// opened.
	/// </summary>
	public void _initState () {
		time = 0;
		currentPeriod = 0;
		engineState = 250;
		halfStart = true;
		prevEngineState = 0;
		engineStateInfo = new Dictionary<string, object>() {
			{ "type", "kickOffPrepare" },
			{ "phase", 0 }
		};
		ball.initState();
		referee.initState();
		physio.initState();
		medics.initState();
		kickoffTeam =
		teamInPlay =
		nextTeamInPlay =
		prevTeamInPlay = soccerEngine.rand.list(new List<string>() {"home", "away"});
		var homeGoalDirection = soccerEngine.rand.list(new List<int>() { -1, 1 });
		teams["home"].initState(homeGoalDirection);
		teams["away"].initState(-homeGoalDirection);
		nextEngineState = 250;
		// The first generated state begins 0.1 s in.
		nextStateTime = 0.1f; 
		saveState();
		doLiveUpdates(historyLength-1);
		setMinorityReport(0.0f,4.0f);
	}

	/// <summary>
	/// Returns null for null input and an empty dictionary when there is no type key; otherwise it
	/// returns the same dictionary object. Since that object is not copied, later writes through it
	/// appear in every saved state that holds it, such as the shootout goals array incremented in
	/// place or doLiveUpdates setting goalType.
	/// </summary>
	public Dictionary<string,object> engineStateInfoSerialize(Dictionary<string,object> engineStateInfo = null) {
		if (engineStateInfo == null) {
			return null;
		}
		if (!engineStateInfo.ContainsKey("type")) {
			return new Dictionary<string, object>();
		}
		return engineStateInfo;
	}

	/// <summary>
	/// Identity: loaded states hand their dictionaries straight back to the match fields.
	/// </summary>
	public Dictionary<string,object> engineStateInfoDeserialize(Dictionary<string,object> data) {
		return data;
	}

	/// <summary>
	/// Sums every player's start x and y into one number, so two runs can be compared cheaply.
	/// Different layouts with equal sums give the same value.
	/// </summary>
	public float debugPlayerPos(cTeam team) {
		var tot = 0f;
		foreach (var pair in team.players) {
			var p = pair.Value;
			tot += p.startPosition.vx;
			tot += p.startPosition.vy;
		}
		return tot;
	}

	// Save state at the current time in the state history.
	// If the history was previously rolled back (state.time <= time of last state)
	// then the rest of the history may contain invalid states - forward/back etc will be wrong.
	// It's up to the client of the engine to either free these after the state has been
	// called with a rollback, or always do the match update loop before processing states.
	public cState saveState () {
		// Get the state at the correct index
		var state = historyLength < stateHistory.Count ? (cState)stateHistory[historyLength] : null;
		// Entries past historyLength are reused rather than reallocated; a new cState is appended
		// only when the list is exactly full.
		if (state == null) {
			state = new cState();
			stateHistory.Add(state);
		}

		// stateCount grows on every save, including re-saves after a rollback, so it orders states
		// by when they were written and not by match time.
		stateCount++;

		state.stateCount = stateCount;
		
		// Serialize stuff that won't persist in floats or an array
		state.time = this.time;
		state.currentPeriod = this.currentPeriod;
		state.engineState = this.engineState;
		state.nextStateTime = this.nextStateTime;
		state.nextEngineState = this.nextEngineState;
		state.teamInPlay = this.teamInPlay;
		state.nextTeamInPlay = this.nextTeamInPlay;
		// The generator seed at the moment of saving. prepareNextState and loadState reseed from
		// it, so continuing from this state repeats the same random draws.
		state.seed = soccerEngine.rand.seed;
		state.playerOnBall = this.playerOnBall;
		state.nextPlayerOnBall = this.nextPlayerOnBall;
		state.engineStateInfo = engineStateInfoSerialize(this.engineStateInfo);
		state.nextEngineStateInfo =engineStateInfoSerialize(this.nextEngineStateInfo);
		state.action = this.action;
		state.prevPlayerOnBall = this.prevPlayerOnBall;
		state.prevTeamInPlay = this.prevTeamInPlay;
		state.prevAction = this.prevAction;
		state.prevStateTime = this.prevStateTime;
		state.prevEngineState = this.prevEngineState;
		state.prevEngineStateInfo =  engineStateInfoSerialize(this.prevEngineStateInfo);

		// Get states of balls, teams etc.
		if (state.teams != null) {
			// A reused entry passes its component snapshots in to be overwritten; a fresh entry
			// gets new ones.
			state.teams["home"] = teams["home"].saveState(state.teams["home"]);
			state.teams["away"] = teams["away"].saveState(state.teams["away"]);
			state.referee = referee.saveState(state.referee);
			state.physio = physio.saveState(state.physio);
			state.medics = medics.saveState(state.medics);
			state.ball = ball.saveState(state.ball);
		} else {
			state.teams = new Dictionary<string,cTeamState>();
			state.teams["home"] = teams["home"].saveState(null);
			state.teams["away"] = teams["away"].saveState(null);
			state.referee = referee.saveState(null);
			state.physio = physio.saveState(null);
			state.medics = medics.saveState(null);
			state.ball = ball.saveState(null);

		}

		// This entry becomes the last valid one and the starting point for the next generateState.
		historyLength++;
		currentState = state;
		return state;
	}

	/// <summary>
	/// Takes the same snapshot as saveState, but always appends a new cState to debugStateHistory
	/// and leaves stateCount, historyLength and currentState unchanged. The debug replay and disc
	/// helpers read that list.
	/// </summary>
	public cState debugSaveState () {
		var state = new cState();
		debugStateHistory.Add(state);

		state.stateCount = stateCount;

		// Serialize stuff that won't persist in floats or an array
		state.time = this.time;
		state.currentPeriod = this.currentPeriod;
		state.engineState = this.engineState;
		state.nextStateTime = this.nextStateTime;
		state.nextEngineState = this.nextEngineState;
		state.teamInPlay = this.teamInPlay;
		state.nextTeamInPlay = this.nextTeamInPlay;
		state.seed = soccerEngine.rand.seed;
		state.playerOnBall = this.playerOnBall;
		state.nextPlayerOnBall = this.nextPlayerOnBall;
		state.engineStateInfo = engineStateInfoSerialize(this.engineStateInfo);
		state.nextEngineStateInfo =engineStateInfoSerialize(this.nextEngineStateInfo);
		state.action = this.action;
		state.prevPlayerOnBall = this.prevPlayerOnBall;
		state.prevTeamInPlay = this.prevTeamInPlay;
		state.prevAction = this.prevAction;
		state.prevStateTime = this.prevStateTime;
		state.prevEngineState = this.prevEngineState;
		state.prevEngineStateInfo =  engineStateInfoSerialize(this.prevEngineStateInfo);

		// Get states of balls, teams etc.
		if (state.teams != null) {
			state.teams["home"] = teams["home"].saveState(state.teams["home"]);
			state.teams["away"] = teams["away"].saveState(state.teams["away"]);
			state.referee = referee.saveState(state.referee);
			state.physio = physio.saveState(state.physio);
			state.medics = medics.saveState(state.medics);
			state.ball = ball.saveState(state.ball);
		} else {
			state.teams = new Dictionary<string,cTeamState>();
			state.teams["home"] = teams["home"].saveState(null);
			state.teams["away"] = teams["away"].saveState(null);
			state.referee = referee.saveState(null);
			state.physio = physio.saveState(null);
			state.medics = medics.saveState(null);
			state.ball = ball.saveState(null);

		}

		return state;
	}

	/// <summary>
	/// Removes index 1 so that entry 0, the match's first state, stays, and shrinks historyLength
	/// to match. generateStatesToTime calls doLiveUpdates(1) just before this, so the removed state
	/// has already been reported. List.RemoveAt throws if there are fewer than two entries.
	/// </summary>
	public void freeOneState() {
		// Get rid of oldest state that is still in the match's state history cache
		var firstState = stateHistory[1];
		stateHistory.RemoveAt(1); // we don't want to remove the first one
		historyLength--;
	}

	/// <summary>
	/// Moves the oldest UI state to the end of stateHistory, at or beyond historyLength, where
	/// saveState can reuse it.
	/// </summary>
	public void freeOneUIState() {
		var firstState = UIstateHistory[0];
		UIstateHistory.RemoveAt(0);

		stateHistory.Add(firstState);
	}


	/// <summary>
	/// Restores every match field from a state and makes it currentState. Squads are brought to the
	/// state's time before the teams load their snapshots. setSeed puts the generator back to the
	/// seed stored at save time, so simulation from here repeats exactly.
	/// </summary>
	public void loadState (cState state) {
		currentState = state;
		stateCount = state.stateCount;
		time = state.time;
		currentPeriod = state.currentPeriod;
		squads["home"].update(time);
		squads["away"].update(time);
		engineState = state.engineState;
		nextStateTime  = state.nextStateTime;
		nextEngineState = state.nextEngineState;
		teamInPlay = state.teamInPlay;
		nextTeamInPlay = state.nextTeamInPlay;
		teams["home"].loadState(state.teams["home"]);
		teams["away"].loadState(state.teams["away"]);
		ball.loadState(state.ball);
		setSeed(state.seed);
		referee.loadState(state.referee);
		physio.loadState(state.physio);
		medics.loadState(state.medics);
		playerOnBall = state.playerOnBall;
		nextPlayerOnBall = state.nextPlayerOnBall;

		engineStateInfo = engineStateInfoDeserialize(state.engineStateInfo);
		nextEngineStateInfo = engineStateInfoDeserialize(state.nextEngineStateInfo);
		action = state.action;
		prevPlayerOnBall = state.prevPlayerOnBall;
		prevTeamInPlay = state.prevTeamInPlay;
		prevAction = state.prevAction;
		prevStateTime = state.prevStateTime;
		prevEngineState = state.prevEngineState;
		prevEngineStateInfo = engineStateInfoDeserialize(state.prevEngineStateInfo);
	}

	/// <summary>
	/// Advances from currentState to the state it scheduled. Teams, ball and officials step forward
	/// by the state's duration, current fields take the next* values, prev* fields take the old
	/// current ones, and next* are cleared for runState to refill. For a state running from 10.0 to
	/// 12.5, prevTime is 2.5 and time ends at 12.5.
	/// </summary>
	public void prepareNextState () {
		var prevTime = nextStateTime - time;
		var state = currentState;

		squads["home"].update(nextStateTime);
		teams["home"].prepareNextState(prevTime);
		squads["away"].update(nextStateTime);
		teams["away"].prepareNextState(prevTime);
		ball.prepareNextState(prevTime);
		referee.prepareNextState(prevTime);
		physio.prepareNextState(prevTime);
		medics.prepareNextState(prevTime);
		time = state.nextStateTime;
		currentPeriod = state.currentPeriod;
		engineState = state.nextEngineState;
		engineStateInfo = engineStateInfoDeserialize(state.nextEngineStateInfo);
		// Reseeds from the saved state so the coming runState draws the same numbers, however many
		// draws happened after the save.
		setSeed(state.seed);
		teamInPlay = state.nextTeamInPlay;
		playerOnBall = state.nextPlayerOnBall;
		nextStateTime = 0;
		nextEngineState = 0;
		nextEngineStateInfo = null;
		nextTeamInPlay = null;
		nextPlayerOnBall = 0;
		action = 0;
		// We may have changed who has the ball - might have changed over twice in the last state, so carry it over
		var n = prevPlayerOnBall;
		prevPlayerOnBall = state.playerOnBall;

		// If the same team kept the ball with the same player and the next state is 1, the older
		// prevPlayerOnBall is kept instead of the player who just held it. This keeps the last
		// real change of possession across the step.
		if (prevTeamInPlay == state.teamInPlay && state.playerOnBall == state.nextPlayerOnBall && state.nextEngineState == 1) {
			prevPlayerOnBall = n;
		}
		prevTeamInPlay = state.teamInPlay;
		prevAction = state.action;
		prevStateTime = state.time;
		prevEngineState = state.engineState;
		prevEngineStateInfo = engineStateInfoDeserialize(state.engineStateInfo);
	}

	/// <summary>
	/// Decides what the current state leads to. Match time is the period's match start plus the
	/// time since its simulation start. For example, with the second half starting at match 2700 s
	/// and simulation 2900 s, time 3000 gives 2800. Charge checks run first. Then exactly one path
	/// runs: repeating match end, the shootout, or normal play, where the period whistle and
	/// substitutions are considered before a state handler. Handlers return a cPlayResult that is
	/// copied into next*, or set next* themselves.
	/// </summary>
	public void runState () {
		cPlayResult playResult = null;
		float[] period = this.periods[this.currentPeriod];
		float matchTime = period[0] + (this.time - period[2]);
		float halfDuration = period[1];
		float periodEnd = period[4];


		// Charge stuff
		this.teams["home"].checkCharge();
		this.teams["away"].checkCharge();

		// After the match-over state, the ball is held where it is and 210 repeats every 5 s.
		if (prevEngineState == 210) {
			this.ball.kick(new p3d(this.ball.getPosition(0),this.ball.getVelocity(0)), false, false);
			nextEngineState = 210;
			nextEngineStateInfo = this.engineStateInfo;
			nextStateTime = time + 5;
			nextTeamInPlay = this.teamInPlay;
			nextPlayerOnBall = this.playerOnBall;
		} else if (this.engineState >= 600) {
			processShootout();
		} else {
			if (matchTime >= halfDuration) {
				// The whistle needs all of these: the period not yet marked ended, match time past
				// half length plus the referee's stoppage minutes, and open play
				// (goodTimeToBlowWhistle). Otherwise play runs on into stoppage time.
				float stoppageTime = referee.getStoppageMinutes (time, currentPeriod)*60f;
				if (periodEnd == 0 && matchTime >= halfDuration + stoppageTime && this.engineState != 210) {
					if (goodTimeToBlowWhistle()) {
						triggerPeriodEndState();
					}
				}
			} else if (subAllowed(this.engineState) && periodEnd == 0 && !isSubState(prevEngineState)) {
				// Before half length, pending squad instructions become a substitution or
				// instruction state only from a restart state that subAllowed accepts, and never
				// straight after another substitution state.
				forceSub = false;
				if (squads["home"].hasPendingInstructions() || squads["away"].hasPendingInstructions()) {
					triggerInstructionState();
				}
			}

			// These checks read engineState after triggerPeriodEndState or triggerInstructionState
			// above may have rewritten it.
			if (this.endOfHalf()) {
				playResult = this.processEndOfHalf();
			} else if (this.ballOutOfPlay()) {
				playResult = this.processOutOfPlay();
			} else if (this.engineState == 3) {
				playResult = this.processHittingPost();
			} else {
				// Both teams need running after we've run the other stuff
				this.teams["home"].runState();
				this.teams["away"].runState();
			}

			if (playResult != null) {
				nextEngineState = playResult.engineState;
				nextEngineStateInfo = playResult.engineStateInfo;
				nextStateTime = time + playResult.t;
				nextTeamInPlay = playResult.teamInPlay;
				nextPlayerOnBall = playResult.playerOnBall;
			}


			referee.runState();
			physio.runState();
			medics.runState();
			// Timing events use the whole second of simulation time: code 1 for state 6, and code
			// 3 for states 52 and 210. States 52 and 210 also push the shootout order and goals to
			// the stats when present.
			if (engineState == 6) {
				matchStats.registerTimingEvent(Mathf.Floor(time), 1);
			}
			else if (engineState == 52 || engineState == 210){
				if (engineStateInfo != null
				&& engineStateInfo.ContainsKey("order")
				&& engineStateInfo.ContainsKey("goals")
				) {
					matchStats.updateShootout((string[])engineStateInfo["order"], (int[])engineStateInfo["goals"]);
				}
				matchStats.registerTimingEvent(Mathf.Floor(time), 3);
			}
		}
	}

	public void setSeed(int seed) {
		soccerEngine.rand.setSeed(seed);
	}
	
	/// <summary>
	/// True when the loaded state covers the time. Each state is treated as the half-open interval
	/// from its time up to, but not including, its nextStateTime.
	/// </summary>
	public bool stateLoadedForTime(float time) {
		return currentState != null && time >= currentState.time && time < currentState.nextStateTime;
	}

	/// <summary>
	/// Linear search of the valid history for the state covering the time. When none does, for
	/// example a time beyond the generated history, it returns false and loads nothing.
	/// </summary>
	public bool loadStateFromHistory (float time) {
		cState state = null;
		for (var i = 0; i < this.historyLength; i++) {
			state = (cState)stateHistory[i];
			if (time >= state.time && time < state.nextStateTime) {
				loadState(state);
				return true;
			}
		}
		//could not find state
		return false;
	}

	/// <summary>
	/// Lowers historyLength so the state covering the time becomes the last valid one; later
	/// entries stay in the list for saveState to overwrite. The search runs over the whole list,
	/// not just the valid part, and leaves historyLength unchanged if no entry covers the time.
	/// </summary>
	public void chopHistory(float time) {
		cState state = null;
		for (var i = 0; i < stateHistory.Count; i++) {
			state = (cState)stateHistory[i];
			if (time >= state.time && time < state.nextStateTime) {
				historyLength = i + 1;
				return;
			}
		}
	}

	/// <summary>
	/// On a miss it still loads the last state examined, which is the final debug entry, and
	/// returns false.
	/// </summary>
	public bool loadStateFromDebugHistory (float time) {
		cState state = null;
		for (var i = 0; i < this.debugStateHistory.Count; i++) {
			state = (cState)debugStateHistory[i];
			if (time >= state.time && time < state.nextStateTime) {
				loadState(state);
				return true;
			}
		}
		//could not find state
		loadState(state);
		return false;
	}

	/// <summary>
	/// Deletes the debug state covering the time and every later one. It then keeps only entry 0 of
	/// the main history and saves the current match fields as entry 1.
	/// </summary>
	public void chopDebugHistory(float time) {
		cState state = null;
		for (var i = 0; i < debugStateHistory.Count; i++) {
			state = (cState)debugStateHistory[i];
			if (time >= state.time && time < state.nextStateTime) {
				while (i < debugStateHistory.Count) {
					debugStateHistory.RemoveAt(i);
				}
				historyLength = 1;
				saveState();
				return;
			}
		}
	}

	/// <summary>
	/// Generation stops once the last state ends at or beyond time plus aheadTime, or on reaching
	/// the half-time wait 212 while halfTimeRun is false. After each new state, states ending
	/// before keepHistoryTime get their live updates and are dropped from index 1. With time 100
	/// and a last state ending at 120, keepHistoryTime is min(99.9, 95) = 95. Finally, every valid
	/// state that started before time gets live updates; doLiveUpdates skips states already
	/// handled.
	/// </summary>
	public float generateStatesToTime(float time) {
		cState state = stateHistory[historyLength - 1];

		// Time is passed into the update loop, async to actual frame rate,
		// and this loop runs the match simulation up until that point.
		time = checkHighlightTime(time);
		while (state.nextStateTime < (time + aheadTime) && (state.engineState != 212 || halfTimeRun)) {
			state = generateState (state);
			// A highlight window opened by the new state can pull time back, which also shortens
			// how far ahead generation runs.
			time = checkHighlightTime(time);
			var keepHistoryTime = Mathf.Min(time - 0.1f, state.nextStateTime - aheadTime - 10.0f);
			while (stateHistory[1] != null && stateHistory[1].nextStateTime < keepHistoryTime) {
				doLiveUpdates(1);
				freeOneState();
			}
		}
		for (var i = 1; i < historyLength && stateHistory[i].time < time; i++) {
			doLiveUpdates(i);
		}

		return time;
	}

	/// <summary>
	/// If a highlight window is marked and time has passed its start, time is pulled back. It goes
	/// to just after the window start when that is not before the live time, otherwise to just
	/// after liveMatchTime. With window start 50, live time 45 and a request for 53, the result is
	/// 50.01. The flag is cleared, so each window is applied once.
	/// </summary>
	public float checkHighlightTime(float time){
		if (minorityReport.hasChanges && time > minorityReport.startTime) {
			if (minorityReport.startTime >= liveMatchTime) { 
				time = minorityReport.startTime + 0.01f; // cut the current state short to replan on next write
			}
			else {
				time = liveMatchTime + 0.06667f; //we are missing the start of the highlight
			}
			minorityReport.hasChanges = false; 
		}
		return time;
	}
	/// <summary>
	/// Compares time and nextStateTime rather than references, so a re-saved entry with the same
	/// span also counts as loaded.
	/// </summary>
	public bool stateLoaded(cState state) {
		return this.currentState != null &&
		(this.currentState.time == state.time && this.currentState.nextStateTime == state.nextStateTime);
	}
	/// <summary>
	/// Loads prevState only if it is not already current, which avoids rewinding teams and the
	/// generator between consecutive states. checkMinorityReport runs after saveState, so any
	/// random draw it makes is undone by the reseed in the following prepareNextState.
	/// </summary>
	public cState generateState(cState prevState) {
		if (!stateLoaded(prevState)) {
			this.loadState(prevState);
		}

		prepareNextState();

		runState();

		cState ret;
		ret = saveState();
		prevBallPos = ball.getPosition(0);
		checkMinorityReport();
		return ret;
	}

	/// <summary>
	/// Exact float match on a state's start time among valid entries; null when absent.
	/// </summary>
	public cState findStateInHistory (float time) {
		cState state = null;
		for (var i = 0; i < this.historyLength; i++) {
			state = (cState)stateHistory[i];
			if (state.time == time) {
				return state;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns 0, the index of the first state, when no start time matches exactly.
	/// </summary>
	public int findStateIndexInHistory (float time) {
		cState state = null;
		for (var i = 0; i < this.historyLength; i++) {
			state = (cState)stateHistory[i];
			if (state.time == time) {
				return i;
			}
		}
		return 0;
	}

	public float getNextStateTime () {
		return nextStateTime;
	}

	public void initEngineStats () {
		homeScore = 0;
		awayScore = 0;
	}

	/// <summary>
	/// Builds a cTactics from the squad's current line-up and instructions, or from its pending
	/// changes when ignorePending is false and pending changes exist; pending is true only in that
	/// case. Slots 1 to totalPlayers are copied, so the array stays 1-indexed with slot 0 unused.
	/// </summary>
	public cTactics getTeamTactics(string homeAway, bool ignorePending = true) {
		var team = teams[homeAway];
		var squad = team.squad;
		var seTeamInfo = squad.teamInfo;
		var seTeamInfoPlayers = seTeamInfo.players;
		var totalPlayers = teams[homeAway].totalPlayers;
		var lineUp = squad.currentLineUp;
		var formLineUp = new int[totalPlayers + 1];  // formationLineup from squad uses a 1 indexed array
		var inst = squad.getCurrentInstStringKeys();
		var pending = false;

		var pChanges = squad.getPendingChangesStringKeys();
		if (pChanges != null && !ignorePending) {
			pending = true;
			if (pChanges.lineUp != null) {
				lineUp = pChanges.lineUp;
			}
			if (pChanges.inst != null) {
				inst = pChanges.inst;
			}
		}
		for(var i = 1; i <= totalPlayers; i++) {
			formLineUp[i] = lineUp[i];
		}
		return new cTactics(0f, inst, formLineUp, pending) {lineUp = formLineUp, inst = inst, pending = pending};
	}

	/// <summary>
	/// An empty homeAway means the managed team. A non-zero captain marks instructions that are
	/// converted to the string-keyed form before the squad's requestChanges is called at
	/// liveMatchTime; the squad's result is returned as is.
	/// </summary>
	public cSquad.cChanges setTeamTactics(cTactics tactics, string homeAway = "") {
		if (homeAway == String.Empty) { homeAway = managedTeam; }
		var squad = teams[homeAway].squad;
		if (tactics.inst.captain != 0) {
			tactics.inst = squad.instructionDataToStringKeys(tactics.inst);
		}

		var changes = squad.requestChanges(tactics, liveMatchTime, false);
		return changes;
	}

	/// <summary>
	/// Builds the period table from matchSetup. Without extra time, both extra-time boundaries
	/// equal full time, so periods 2 and 3 start and end at full time and last zero seconds. The
	/// shootout row allows 3600 s after the last boundary. Simulation start and end begin equal to
	/// match start and end, and endCurrentPeriod moves them later.
	/// </summary>
	public void initTiming () {
		var periods = soccerEngine.matchSetup.periods;

		var et1 = periods.etHalfTime;
		var et2 = periods.etFullTime;
		if (!fixtureInfo.extraTime) {
			et1 = periods.fullTime;
			et2 = periods.fullTime;
		}

		// match time at start, match time at end, sim time at start, sim time at end, end of period
		this.periods = new float[5][];
		this.periods[0] = new float[] {0, periods.halfTime, 0, periods.halfTime, 0};
		
		this.periods[1] = new float[] {periods.halfTime, periods.fullTime, periods.halfTime, periods.fullTime, 0};

		this.periods[2] = new float[] {periods.fullTime,  et1, periods.fullTime, et1, 0};
		
		this.periods[3] = new float[]{et1, et2, et1, et2, 0};
		
		this.periods[4] = new float[] {et2, et2 + 3600, et2, et2 + 3600, 0};

		currentPeriod = 0;
		speedUpFactor = 1f;
	}

	/// <summary>
	/// A non-zero fifth entry stops runState from blowing the whistle again in this period and
	/// stops update from chopping history on rollback.
	/// </summary>
	public void markCurrentPeriodAsEnded(float t) {
		var period = periods[currentPeriod];
		period[4] = t;
	}

	/// <summary>
	/// Closes the current period at simulation time t and opens the next one at t. A normal end
	/// advances one period and swaps both teams' ends; a shootout jumps straight to period 4
	/// without swapping. A timing event is registered for the new period: 2 on entering period 1, 4
	/// on entering 3, and 5 on entering 4.
	/// </summary>
	public void endCurrentPeriod (float t, bool shootout = false) {
		var period = periods[currentPeriod];
		period[3] = t;
		if (shootout) {
			currentPeriod = 4;
		} else {
			currentPeriod++;
			teams["home"].changeEnds();
			teams["away"].changeEnds();   
		}
		var newPeriod = periods[currentPeriod];
		if (newPeriod != null) {
			newPeriod[2] = t;
		}
		switch (currentPeriod) {
		case 1:
			matchStats.registerTimingEvent (Mathf.Floor (time), 2);   
			break;
		case 3:
			matchStats.registerTimingEvent (Mathf.Floor (time), 4);  
			break;
		case 4:
			matchStats.registerTimingEvent (Mathf.Floor (time), 5);  
			break;
		case 5:
			matchStats.registerTimingEvent (Mathf.Floor (time), 6);  
			break;
		}

	}

	//This translates the actual time number of seconds (elapsed simulation time) to the match time (elapsed match time) that should
	//be shown against DOMS
	public float simTimeToMatchTime(float t) {
		// Walks the periods up to the current one and stops at the first whose simulation end is
		// after t, or at the current period, raising t to that period's simulation start if t is
		// earlier. The result is the period's match start plus simulation time into the period,
		// times speedUpFactor. With the second half at match 2700 s and simulation 2900 s, t of
		// 3000 gives 2800. Only matchTime is returned.
		float[] periodLocal = null;
		bool foundStart = false;
		
		float matchTime = 0f;
		float timeTaken = 0f;
		float matchStartTime = 0f;
		float stoppageTime = 0f;

		for (var i = 0; i <= this.currentPeriod; i++) {
			periodLocal = this.periods[i];
			if (periodLocal != null) {
				if (t < periodLocal[2]) {
					t = periodLocal[2];
				}
				if (t < periodLocal[3] || i == this.currentPeriod) {
					foundStart = true;
					break;
				}
			}
		}


		if (foundStart) {
			var usedSimEnd = (t - periodLocal[2]);// sim time in period

			matchTime = periodLocal[0] + usedSimEnd;
			timeTaken = t - periodLocal[2];
			var localstartTime = periodLocal[1] - periodLocal[0];
			matchStartTime = periodLocal[0] + (t - periodLocal[2]);

			matchStartTime = cGameutil.limitRange(matchStartTime, periodLocal[0], periodLocal[1]);
						
			stoppageTime = 0f;

			if (usedSimEnd > localstartTime) {
				stoppageTime = timeTaken - localstartTime;
			}
		}

		matchTime *= speedUpFactor;
		matchStartTime *= speedUpFactor;
		stoppageTime *= speedUpFactor;

		return matchTime;
	}

	/// <summary>
	/// Classifies a free kick from the position given by v3d.pitchPos for kickDirection, mirrored
	/// so y is non-negative. With y under 25 and x under 44, the kick is direct when x exceeds 52
	/// minus a threshold of 25 to 30 m, scaled by the mean of the taker's long-shot and free-kick
	/// attributes; otherwise it is indirect. Any other position with x beyond 32 is wide. For
	/// example, attributes 0.6 and 0.8 give threshold 28.5, so x above 23.5 is direct.
	/// </summary>
	public string getFreeKickType(v3d pos, cPlayer iAttrSelector, int kickDirection) {	
		var aiDefines = cMatchSetup.aiDefines;

		var flippXPos = v3d.pitchPos(kickDirection, pos, true);
		if (flippXPos.vy < 0){
			flippXPos.vy = -flippXPos.vy;
		}

		var freekickType = "indirect";

		var fPitchWidth = 52f;
		
		//these means players wont attempting shots 30 yards and out
		var minDistance = 25;
		var maxDistance = 30;

		if (flippXPos.vy < 25 && flippXPos.vx < fPitchWidth - 8) {
			var lower = minDistance;
			var upper = maxDistance;
			//distance threshold based on their shooting attributes
			var longShots = iAttrSelector.attributes.longshots;
			var freeKicks = iAttrSelector.attributes.freekicks;
			var averageShootingAttr = (longShots+freeKicks)*0.5f;
			var threshold = lower + ((upper-lower)*averageShootingAttr);

			if (flippXPos.vx > (fPitchWidth - threshold)) {
				freekickType = "direct";
			}
		} else if (flippXPos.vx > fPitchWidth - 20) {			
			freekickType = "wide";
		}
		return freekickType;
	}

	public v3d getKickerPos(v3d vKickPos, int goalDirection, cPlayer iAttrSelector, float maxRunLength) {
		// Places the run-up start behind the ball. The distance is a random value between half and
		// all of maxRunLength, along the line pointing away from the goal chosen by goalDirection,
		// rotated by a random 5 to 10 degrees, with the angle negated for a left-footed kicker. A
		// two-footed kicker first picks a foot at random, which takes one more draw from the
		// shared generator.
		var runLength = soccerEngine.rand.minMax(maxRunLength/2f, maxRunLength); 
		var rand = soccerEngine.rand.minMax(5 * (float)Math.PI / 180, 10 * (float)Math.PI / 180);
		var goalTarget = cGameutil.convertGoalDir(goalDirection, 1, 0);

		var vGoalPos = this.soccerEngine.places.goal[goalTarget];
		var toGoal = v3d.normalize(v3d.sub(vGoalPos, vKickPos, true), true);
		
		v3d.scale(toGoal, runLength, false);
		var away = v3d.negate(toGoal, true);
		
		// Angle the run-up to suit the kicker's foot
		var foot = iAttrSelector.attributes.foot;
		if(foot == "b") {
			foot = soccerEngine.rand.list(new List<string>() {"r", "l"});
		}
		if (foot == "l") {
			rand = -rand;
		}

		
		v3d.rotateXY(away, rand, false);
		return v3d.add(vKickPos, away, true);	
	}

	/// <summary>
	/// Walks back from the state starting at the current time for as long as each state begins
	/// exactly where the previous one ended, remembering the earliest goal state (2) it meets. The
	/// replay starts at the beginning of that unbroken run, but no earlier than goal time minus
	/// replayMaxTime. With a run starting at 100, a goal at 180 and a limit of 20, the start is
	/// 160.
	/// </summary>
	public float getReplayStartTime () {
		var idx = findStateIndexInHistory(time);

		var sTime = (cState)this.stateHistory[0];

		var maxReplayTime = soccerEngine.matchSetup.timings.replayMaxTime;
		var added = 0f;
		var firstTouchTime = time;
		for (var i = idx; i >= 0; i--) {
			sTime = (cState)this.stateHistory[i];
			if (sTime.engineState == 2) {
				firstTouchTime = this.stateHistory[i].time;
			}
			// stop at the first break in the chain of consecutive states
			if (i < 1 || this.stateHistory[i].time != this.stateHistory[i-1].nextStateTime) {
				break;
			}
		}
		var startTime = sTime.time;

		added = firstTouchTime - maxReplayTime;
		if (time - startTime > time - added) {
			startTime = added;
		}
		
		return startTime;
	}

	/// <summary>
	/// The nextStateTime of the latest goal state among valid history, or -1 when there is none.
	/// </summary>
	public float getReplayEndTime () {
		var historyLen = historyLength;
		var log = false;
		cState state = (cState)this.stateHistory[0];
		
		for (var i = historyLen - 1; i >= 0; i--) {
			state = (cState)this.stateHistory[i];
			if (state.engineState == 2) {
				log = true;
				break;
			}
		}
		if (log) {
			return state.nextStateTime;
		}

		return -1f;
	}

	/// <summary>
	/// In a second leg, each side's aggregate adds the other side's first-leg score, so home here
	/// is credited with leg1AwayScore. A level aggregate is broken on away goals: this match's
	/// awayScore against leg1AwayScore. Example: first leg 2-1 and second leg 1-0 give an aggregate
	/// of 2-2, and away goals of 0 against 1, so home wins with extra set to awayGoals. A second
	/// leg level on both counts, or any draw outside a second leg, is tied.
	/// </summary>
	public Dictionary<string, object> scoresTied (int homeScore, int awayScore, bool isLeg2, int leg1HomeScore, int leg1AwayScore) {
		var winner = string.Empty;
		var tied = false;
		var extra = string.Empty;

		var actHome = homeScore;
		var actAway = awayScore;
		if (isLeg2) {
			actHome += leg1AwayScore;
			actAway += leg1HomeScore;
			
		}
		
		if (actHome == actAway) {
			if (isLeg2) {
				if (awayScore == leg1AwayScore) {
					tied = true;
				}
				else if (awayScore > leg1AwayScore) {
					winner = "away";
					extra = "awayGoals";
				}
				else if (leg1AwayScore > awayScore) {
					winner = "home";
					extra = "awayGoals";
				}

			} else {
				tied = true;
			}
		}
		else if (actHome > actAway) {
			winner = "home";
		}
		else {
			winner = "away";
		}
		
		return new Dictionary<string, object>() { { "tied", tied }, { "winner", winner }, {"extra", extra } };
	}
	
	/// <summary>
	/// Only the ends of periods 1 and 3 can finish a match, and a decided result ends it. A tie
	/// after period 1 gives et when the fixture has extra time; without extra time it gives pens if
	/// penalties are on, otherwise it ends. A tie after period 3 with extra time gives pens or
	/// ends. Returns ends, reason (empty, notEndHalf, et or pens) and the tie details.
	/// </summary>
	public Dictionary<string,object> gameEndsInThisHalf () {
		var ends = false;
		string reason = string.Empty;
		var scores = new Dictionary<string, object>() { };

		var homeScore = matchStats.teams["home"].score;
		var awayScore = matchStats.teams["away"].score;

		if (this.currentPeriod != 1 && this.currentPeriod != 3) {
			reason = "notEndHalf";
		} else {
			scores = scoresTied(homeScore, awayScore, fixtureInfo.isLeg2, fixtureInfo.leg1HomeScore, fixtureInfo.leg1AwayScore);
			if (!((bool)scores["tied"])) {
				if (this.currentPeriod == 1 || this.currentPeriod == 3) {
					ends = true;
				}
			} else {
				if (fixtureInfo.extraTime) {
					if (this.currentPeriod == 1) {
						reason = "et";
					} else if (this.currentPeriod == 3 ) {
						if (fixtureInfo.penalties) {
							reason = "pens";
						} else {
							ends = true;
						}
					}
				} else {
					if (this.currentPeriod == 1) {
						if (fixtureInfo.penalties) {
							reason = "pens";
						} else {
							ends = true;
						}
					}
				}
			}
		}

		return new Dictionary<string, object>() {
			{"ends", ends},
			{"reason", reason},
			{"tiedResult", scores}
		};   
	}

	/// <summary>
	/// Only open play (cState.PLAY_ON) lets the referee end a period.
	/// </summary>
	public bool goodTimeToBlowWhistle () {
		return (this.engineState == cState.PLAY_ON);
	}
	
	/// <summary>
	/// Applies one saved state's consequences to scores, statistics, tactics suggestions,
	/// commentary and the possession bar; the state after it, if any, is passed to the commentary
	/// as well.
	/// </summary>
	public void doLiveUpdates (int idx) {
		// Do the handling of match events in here. Goals, scoring, extra time, that sort of thing
		// Using the pre-generated event time gives (in theory) the same experience when scrubbing through the match
		// as during playback.
		cState state = (cState)stateHistory[idx];
		cState nextState = null;
		if (idx + 1 < stateHistory.Count) {
			nextState = (cState)stateHistory[idx + 1];
		}
		var stateTime = state.time;
		var matchStats = this.matchStats;
		string homeAway;
		var goalType = 1;
		v3d ballPos = null;

		// Outside live play, goals are tallied into homeScore and awayScore as generation runs
		// ahead. The goal goes to home when the ball's x has the same sign as home's goal
		// direction, otherwise to away.
		if (!isLive && state.time > lookAheadStateTime) {
			// Keeps score in the run ahead
			var eS = state.engineState;
			if (eS == 2) {
				var dG = state.teams["home"].goalDirection;
				ballPos = ball.posFromMatchState(state);
				if (ballPos.vx * dG > 0) {
					++homeScore;
				} else {
					++awayScore;
				}
			}
			lookAheadStateTime = stateTime;
		}
		
		// Live handling runs once per state, gated by liveMatchStateCount. It writes the state's
		// engine state into the match's own engineState field. Timing events here use the match's
		// current time, not the state's time.
		if (isLive){
			if (state.stateCount > liveMatchStateCount) {
				engineState = state.engineState;
				var teamInPlay = state.teamInPlay;
				var playerOnBall = state.playerOnBall;
				var actionType = state.action;
				var goalDirection = state.teams["home"].goalDirection;

				if (engineState == 6) {
					matchStats.registerTimingEvent (Mathf.Floor (time), 1);
				} else if (engineState == 52 || engineState == 210) {
					matchStats.registerTimingEvent (Mathf.Floor (time), 3);
				}

				var statePrevTeam = state.prevTeamInPlay;
				var statePrevPlayer = state.prevPlayerOnBall;
				var statePrevAction = state.prevAction;
				var eventPlayer = 0;
				var info = state.engineStateInfo;

				if (engineState == 210) {
					finished = 1;
				} else if (engineState == 212) {
					// The suggestion depends on minutes of simulation time: over 103 gives
					// extraHalfTime, over 89 gives extraTime, otherwise halfTime. Nothing is
					// suggested while halfTimeRun is true.
					var minutes = time / 60f;
					if (minutes > 103f) {
						if (!halfTimeRun) {
							tacticsChangeSuggested = "extraHalfTime";
						}
					} else if (minutes > 89f) {
						if (!halfTimeRun) {
							tacticsChangeSuggested = "extraTime";
						}
					} else if (!halfTimeRun) {
						tacticsChangeSuggested = "halfTime";
					}
				} else if (engineState == 2) {
					// The side credited is home unless the ball's x and home's goal direction have
					// opposite signs. When the recorded scorer is on the other side and is player
					// 1, the assister becomes scorer, and the type becomes 300 if the assister is
					// also on the other side. For any other scorer on the other side, the type
					// becomes 300 when the assister is also on the other side; otherwise the
					// assister becomes scorer. The corrected players and goalType are written back
					// into the state's info.
					var goalPlayers = (cPlayerID[])info["players"];
					var scorerNum = goalPlayers[0].playerNum;
					var scorerTeam = goalPlayers[0].team;
					var assistNum = goalPlayers[1].playerNum;
					var assistTeam = goalPlayers[1].team;
					homeAway = "home";
					ballPos = ball.posFromMatchState(state);
					if (ballPos.vx * goalDirection < 0) {
						homeAway = "away";
					}
					if (info.ContainsKey("shotInfo")) {
						goalType = (int)info["shotInfo"];
					}
					if (homeAway != scorerTeam) {
						if (scorerNum == 1) {
							scorerNum = assistNum;
							scorerTeam = assistTeam;
							assistNum = 0;
							assistTeam = string.Empty;
							if (scorerTeam != homeAway) {
								goalType = 300;
							}
						} else if (assistTeam != homeAway) {
							goalType = 300;
						} else {
							scorerNum = assistNum;
							scorerTeam = assistTeam;
							assistNum = 0;
							assistTeam = string.Empty;
						}
					}
					matchStats.registerGoal(homeAway, scorerTeam, scorerNum, goalType, Mathf.Floor(time), assistTeam, assistNum, statePrevAction);
					goalPlayers[0].playerNum = scorerNum;
					goalPlayers[0].team = scorerTeam;
					goalPlayers[1].playerNum = assistNum;
					goalPlayers[1].team = assistTeam;
					info["goalType"] = goalType;
				} else if (engineState == 605) {
					// Shootout results reach the stats only when the resolved kick state is 2.
					if ((int)info["state"] == 2){
						matchStats.updateShootout((string[])info["order"] , (int[])info["goals"]);
					}
				} else if (engineState == 9) {
					ballPos = ball.posFromMatchState(state);
					if (ballPos.vx * goalDirection > 0) {
						homeAway = "home";
					} else {
						homeAway = "away";
					}
					matchStats.registerEvent(homeAway, playerOnBall, "corner");
				} else {
					// The previous action is scored here. A pass (1) counts as completed when
					// possession stayed with the same team; otherwise it counts as a pass plus an
					// interception for the receiver during open play. A shot (5) counts only when
					// countAsShot is set, and is split by shotOnTarget.
					string eventType = String.Empty;
					eventPlayer = statePrevPlayer;
					var eventTeam = statePrevTeam;
					switch (statePrevAction) {
					case 1:
						if (statePrevTeam == teamInPlay) {
							eventType = "cpass";
						} else {
							eventType = "pass";
							if (engineState == cState.PLAY_ON) { matchStats.registerEvent(teamInPlay, playerOnBall, "inter"); }
						}
						break;
					case 5:
						var shotInfo = state.engineStateInfo;
						if (shotInfo != null && shotInfo.ContainsKey("countAsShot") && (bool)shotInfo["countAsShot"]) {
							if ((bool)shotInfo["shotOnTarget"]) {
								eventType = "shotot";
							} else {
								eventType = "shot";
							}
						}
						break;
					}

					// Injury states register the injury and clear that squad's pending changes;
					// for a user-managed squad, an injury suggestion is also raised.
					if (soccerEngine.injuries.isInjuryRecordState(engineState)) {
						var squad = squads[(string)info["team"]];
						matchStats.registerInjury((string)info["team"], 
							(int)info["playerNum"], 
							(int)info["injID"], 
							(int)info["injLen"], 
							Mathf.Floor(time)
							);
						squad.clearPendingChanges();
						var injuredPart = soccerEngine.injuries.data[(int)info["injID"]];
						var fullMatchRecover = soccerEngine.injuries.isMatchEnding(injuredPart);
						if (!squad.isAI) {
							tacticsChangeSuggested  = "injury";
						}
					}

					// State 303 lets the team opposite the managed one adjust its AI tactics.
					// State 405 does the same for the team in play when it is not the managed one.
					switch (engineState) {
					case 303:
						var oTean__ = soccerEngine.otherTeam(managedTeam);
						this.teams[oTean__].manageAITactics(oTean__, engineState);
						break;
					case 405:
						if (teamInPlay != managedTeam) {
							this.teams[teamInPlay].manageAITactics(teamInPlay, engineState);
						}
						break;
					}

					// States 301 and 307 record yellow cards and 302 a red card for the player
					// named in info. State 303 clears the pending changes of the team not in play,
					// and suggests a change when that team is user-managed.
					if (engineState == 301) { matchStats.registerCard((string)info["team"], (int)info["playerNum"], "yc", Mathf.Floor(time)); }
					if (engineState == 307) { matchStats.registerCard((string)info["team"], (int)info["playerNum"], "yc", Mathf.Floor(time)); }
					if (engineState == 302) { matchStats.registerCard((string)info["team"], (int)info["playerNum"], "rc", Mathf.Floor(time)); }
					if (engineState == 303) { 
						var otherTeamW = soccerEngine.otherTeam(teamInPlay);
						if (!squads[otherTeamW].isAI) {
							tacticsChangeSuggested = "sendingOff";
						}
						squads[otherTeamW].clearPendingChanges(); 
					}


					// State 505 registers one substitution per pair, matching playersOn[i] with
					// playersOff[i]; the two lists must be the same length or longer for off.
					if(engineState == 505) {
						var on = (List<int>) info["playersOn"];
						var off = (List<int>) info["playersOff"];
						for(int i=0;i<on.Count;i++){
							matchStats.registerSub((string)info["team"], on[i], off[i], Mathf.Floor(time));
						}
					}
						

					if (eventType != string.Empty) {
						matchStats.registerEvent(eventTeam, eventPlayer, eventType);
					}

					// Duels come from the current action (4 interception, 3 and 9 tackle kinds)
					// and are credited to the player on the ball.
					string duelType = String.Empty;
					switch (actionType) {
					case 4:
						duelType = "inter";
						break;
					case 3:
						duelType = "wtackle";
						break;
					case 9:
						duelType = "tackle";
						break;
					}
					if (duelType != string.Empty) {
						matchStats.registerEvent(teamInPlay, playerOnBall, duelType);
					}
				}
				
				// Possession time goes to the team in play for states below 101 other than 60, 52
				// and 210. The state's duration counts double when the ball's start x lies toward
				// the goal that team attacks, so 2 s there adds 4.
				switch (engineState) {
				case 52:
				case 210:
					break;
				default :
					if (engineState < 101 && engineState != 60) {
						var t__ = state.nextStateTime - state.time;
						if ((ball.startPosition.vx * this.teams[teamInPlay].goalDirection) > 0) {
							t__ *= 2;
						}
						matchStats.updatePossession(teamInPlay, t__);
					}
					break;
				}
				
				var teams = this.teams;
				// Form is sampled for shirt numbers 1 to 18 wherever a team has that number.
				for (var i = 1; i <= 18; i++) {
					if (teams["home"].players.ContainsKey(i)) {
						var player = teams["home"].players[i];
						matchStats.updatePerf("home", i, player.getForm(stateTime));
					}
					if (teams["away"].players.ContainsKey(i)) {
						var player = teams["away"].players[i];
						matchStats.updatePerf("away", i, player.getForm(stateTime));
					}
				}
				commentary.gt = goalType;
				commentary.setSoundData(this, state, nextState);
				// Recording the count marks this state as handled.
				liveMatchStateCount = state.stateCount;

				updateDominationBar(matchStats);
			}

			ballPos = ball.posFromMatchState(state);
		}
		// seController.liveUpdate receives every state passed in, live or not.
		soccerEngine.seController.liveUpdate(state);
	}


	/// <summary>
	/// Redraws only on every sixth call: the counter returns early while it reads 0 to 4 and resets
	/// on the sixth call. The home share is the rounded percentage of domination time marked home,
	/// or 50 until there are more than five entries. For example, 30 s home out of 50 s gives 60.
	/// </summary>
	public void updateDominationBar(cMatchStats matchStats) {
		if(domBarCounter++ < 5) { return; }
		domBarCounter = 0;

		double totosHome = 0;
		double totos = 0;
		double domin = 50;
		List<cDomination> doms = matchStats.domination;
		var len = doms.Count; 
		 cDomination dom = null;
		 
		if(len > 5) {
			for(int i = 0; i < len; i++) {
				dom = (cDomination)doms[i];
				totos += dom.time;
				if(dom.homeAway == "home") {
					totosHome += dom.time;
				}
			}
			domin  = (int)Math.Round( totosHome / totos * 100.0);
		}
		setDomBar(domin);
		if(!commBar) {
			commBar = GameObject.Find("CommentryBox");
		}
	}

	
	/// <summary>
	/// Looks up the possession container and its Away and Home children by name and keeps their
	/// RectTransforms. The results are used without null checks, so these objects must exist in the
	/// scene.
	/// </summary>
	public void initDomBar(){
		domBarCounter = 0;
		var commentaryTickerContainer = GameObject.Find("Last5Possesion");
		
           var rtTranformeroni = commentaryTickerContainer.transform.Find("Away");
           GameObject goingAway = rtTranformeroni.gameObject;
           rt = goingAway.GetComponent<RectTransform>();
		   var rtTranformeroniH = commentaryTickerContainer.transform.Find("Home");
           GameObject goingAwayH = rtTranformeroniH.gameObject;
           rtH = goingAwayH.GetComponent<RectTransform>();

	}

	/// <summary>
	/// Splits the canvas width, minus the container width plus 40, between the two bars. A canvas
	/// of 1000 and a container of 200 leave 760; a home share of 60 then gives the away bar 304 and
	/// the home bar 456.
	/// </summary>
	public void setDomBar(double homeDom){
		var rectTransform = GameObject.Find("MatchOverlay").GetComponent<RectTransform>(); // actual canvas

		double widthOfObject = Mathf.Abs(GameObject.Find("Last5Possesion").GetComponent<RectTransform>().sizeDelta.x)+40f;

		float myMax = (float)(rectTransform.rect.width-widthOfObject);
		var intermediateAwayCalc = (myMax * (1-homeDom/100));

		rt.sizeDelta = new Vector2((float)intermediateAwayCalc,rt.sizeDelta.y);

		var rightOfTheCalc = myMax - intermediateAwayCalc;
		rtH.sizeDelta = new Vector2((float)rightOfTheCalc,rtH.sizeDelta.y);
	}


	public void enableCommentary(bool trueFalse) {
		commentaryEnabled = trueFalse;
	}

	public void clearPendingTactics(string homeAway) {
		var squad = teams[homeAway].squad;
		squad.clearPendingChanges();
	}

	public string isTacticsChangeSuggested() {
		return tacticsChangeSuggested;
	}

	public void clearSuggestedTacticsChange() {
		tacticsChangeSuggested = String.Empty;
	}

	/// <summary>
	/// Called with the requested time. A pending rollback trims history to that time unless the
	/// current period is already marked ended, and drops squad changes planned after it. In debug
	/// replay, the debug history is loaded and the time returned unchanged. Otherwise states are
	/// generated, liveMatchTime follows the result when live, and the state covering it is loaded.
	/// The returned time can be earlier than requested when a highlight window pulls it back.
	/// </summary>
	public float update (float time, bool live) {
		isLive = live;

		if (rollback) {
			rollback = false;
			var period = periods[currentPeriod];
			var matchTime = period[0] + (time - period[2]);
			var halfDuration = period[1];
			var periodEnd = period[4];
			if (periodEnd == 0) {
				// Validity of the state history is dependent on the period end, so we can only chop it down and reset
				// this until the end has been marked.
				chopHistory(time);
			}
			teams["home"].squad.invalidateFuture(time);
			teams["away"].squad.invalidateFuture(time);
		}

		if (debugReplay) {
			// reset time to a valid state 
			loadStateFromDebugHistory(time);
			return time;
		}

		time = generateStatesToTime(time);

		if (isLive) {
			liveMatchTime = time;
		}
		if (!stateLoadedForTime(time)) {
			loadStateFromHistory(time);
		}
		return time;
	}

	/// <summary>
	/// Marks a window from time+start to time+end. While the existing window still ends after
	/// liveMatchTime, the two are merged, and the start is never before liveMatchTime. Example:
	/// time 100, live time 98, existing window 95 to 103, call (-5, 5). The start becomes
	/// max(min(95, 95), 98) = 98 and the end 105.
	/// </summary>
	public void setMinorityReport(float start, float end) {
		var st2 = time + start;
		var et2 = time + end;
		if (minorityReport.endTime > liveMatchTime) {
			st2 = Mathf.Max(Mathf.Min(minorityReport.startTime, st2), liveMatchTime);
			et2 = Mathf.Max(minorityReport.endTime, et2);

		}
		minorityReport.startTime = st2;
		minorityReport.endTime = et2;
		minorityReport.hasChanges = true;
	}

	/// <summary>
	/// Runs after each generated state and does nothing unless minorityReport is enabled. It opens
	/// windows for notable states: kick-offs at the start of a half, goals, period and match ends,
	/// cards, shootout kicks and results, each with its own seconds before and after. In replay
	/// mode biasAnimness drops to 0.5, so shots leading to states 3 or 62 get a window more often.
	/// In normal play, shots, corners, substitutions and an outfield player on the ball near goal
	/// also get windows.
	/// </summary>
	public void checkMinorityReport() {
		var eS = engineState;
		var eSi = engineStateInfo;
		var nES = nextEngineState;
		var act = action;
		var act2 = prevAction;
		var fullAnim = false;
		var vote4BiasAnim = false;
		var biasAnimness = 0.7f;
		if (highlightMode == IN_REPLAY ) {
			vote4BiasAnim = true;
			biasAnimness = 0.5f;
		}
		if (highlightMode == NORMAL_PLAY) {
			fullAnim = true;
		}

		if (minorityReport.enabled) {
			if (eS == 250) {
				if (halfStart) {
				setMinorityReport(-2f,8f);
				}
			} else if (eS == 101 && halfStart) { 
				setMinorityReport(-2f,8f);
			}
			
			if (eS == 2) {
				setMinorityReport(-6f,10f);
			}
			
			if (eS == 504) {
				// State 504 uses the meeting times in its info, starting one second earlier and
				// ending three later.
				setMinorityReport((float)engineStateInfo["meetTimeMin"]-1,(float)engineStateInfo["meetTimeMax"]+3);
			} else {
				// This chain opens at most one window. Its last branch draws a random number only
				// for a shot that none of the earlier conditions matched.
				if (nES == 211) { 
					setMinorityReport(-5,5);
				}
				else if (nES == 210 && eS != 210) { 
					setMinorityReport(-5,5);
				}
				else if (nES == 106) { 
					setMinorityReport(-15,8);
				}
				else if (eS == 11) { 
					setMinorityReport(-6,4);
				}
				else if (act == 5 && soccerEngine.rand.Float() > biasAnimness) {
					if (nES == 3 || nES == 62) {
						setMinorityReport(-5,5);
					}
				}
			}
			if (eS == 302) {
				setMinorityReport(-9.8f,6);
			}
			else if (eS == 307) {
				setMinorityReport(-9.8f,6);
			}
			else if (eS == 305) {
				if (nES == 301 && teams[teamInPlay].squad.isAI) {
					setMinorityReport(-7,8);
				}
			}
			else if (eS == 604) {
				setMinorityReport(-5,5);
			}
			else if (eS == 607) {
				setMinorityReport(-5,5);
			}

			// In replay mode, a free kick (state 10) that getFreeKickType classifies as direct
			// gets a window starting 9.8 s before.
			if (vote4BiasAnim && engineState == 10 ) {
				var bPos = ball.getPosition(0);

				var activeTeam = teams[teamInPlay];
				var attacker = activeTeam.players[playerOnBall];
				var freeKickMinorReportType = getFreeKickType(bPos, attacker, activeTeam.goalDirection);	
				if (freeKickMinorReportType == "direct") {
					setMinorityReport(-9.8f,3);
				}
			}
			if (fullAnim) {
					if (act == 5) {
						setMinorityReport(-5, 5);
					} else if (eS == 9) {
						setMinorityReport(-5, 5);
					} else if (eS == 505) {
						setMinorityReport(-5, 5);
					} else if (eS == 401) {
						setMinorityReport(-6, 8);
					} else if (eS == 402 ||
						eS == 404 ||
						eS == 406 ||
						eS == 405) {
						setMinorityReport(-4,8);
					}
					else if (eS < 600) {
						// bPos.vx becomes the distance from the nearer end line, so dist is the
						// squared distance to the centre of that line. Under 169, that is 13 m
						// squared, with a player other than teamPos 1 on the ball, a window opens.
						// A ball at (45, 5) gives 7 and 5, so 74.
						var bPos = ball.getPosition(0);

					var team = teams[teamInPlay];
					if (team.players.ContainsKey(playerOnBall)) {
						var player = team.players[playerOnBall];
						if (player.teamPos != 1) {
							var halfPitchWidth = 52f;
							bPos.vx = halfPitchWidth - Mathf.Abs(bPos.vx);
							var dist = v3d.lengthSquared(bPos);
							if (dist < 169) {
								setMinorityReport(-4, 4);
							}
						}
					}
				}
			}
		}
	}

	public void adjustRunSpeeds(float timeTaken) {
		teams["home"].adjustRunSpeeds(timeTaken);
		teams["away"].adjustRunSpeeds(timeTaken);
	}

	/// <summary>
	/// The slower of the two teams' standstill times, so both teams have stopped when it elapses.
	/// </summary>
	public float formationsToStandstill(List<int> playersToIgnore = null, float randDist = 0f) {
		var attackingTeam = this.teams[teamInPlay];
		var defendingTeam = this.teams[soccerEngine.otherTeam(attackingTeam.homeAway)];

		float timeTaken;
		timeTaken = attackingTeam.standstill(playersToIgnore, randDist);
		timeTaken = Mathf.Max(defendingTeam.standstill(playersToIgnore, randDist), timeTaken);
		return timeTaken;
	}

	/// <summary>
	/// Called from runState when the whistle goes. It overwrites the current engineState with the
	/// period's end code (53 to 56) and moves the old info into nextEngineStateInfo. The next state
	/// is 211 by default, 210 when gameEndsInThisHalf says the match is over, or 600 when penalties
	/// follow. In the penalties case the period is also closed at time+0.1 so the shootout period
	/// begins. The state lasts until both teams have stopped.
	/// </summary>
	public void triggerPeriodEndState () {
		var nextEngState = 211;
		Dictionary<string, object> spareData = null;
		Dictionary<string, object> endState = null;
		var delay = 3.0f;


		var homeScore = matchStats.teams["home"].score;
		var awayScore = matchStats.teams["away"].score;

		spareData = engineStateInfo;
		engineStateInfo = new Dictionary<string, object>();

		if (currentPeriod == 0) {
			engineState = 53;
		} else if (currentPeriod == 1) {
			engineState = 54;
			// The kick-off team for extra time is redrawn at the end of period 1.
			kickoffTeam = soccerEngine.rand.list(new List<string>() { "home", "away"});
			endState = gameEndsInThisHalf();
		} else if (currentPeriod == 2) {
			engineState = 55;
		} else if (currentPeriod == 3) {
			engineState = 56;
			endState = gameEndsInThisHalf();
		}
		if (endState != null && endState.ContainsKey("ends") && (bool)endState["ends"])
		{
			ball.kick(new p3d(ball.getPosition(0),ball.getVelocity(0)), false, false); // kill state
			nextEngState = 210;
		} else if (endState != null && (string)endState["reason"] == "pens") {
		
			endCurrentPeriod(time + 0.1f, true);
			nextEngState = 600;
		}

		// Marking the end stops runState from triggering this again for the rest of the period.
		markCurrentPeriodAsEnded(time);

		delay = formationsToStandstill(null, 10f);

		nextEngineState = nextEngState;
		nextEngineStateInfo = spareData;
		nextStateTime = time + delay;
		nextTeamInPlay = teamInPlay;
		nextPlayerOnBall = playerOnBall;
	}

	/// <summary>
	/// Restart states from which pending instructions may be applied, plus any state while forceSub
	/// is set.
	/// </summary>
	public bool subAllowed (int engineState) {
		return forceSub || engineState == 101 ||
		engineState == 102 ||
		engineState == 107 ||
		engineState == 103 ||
		engineState == 108 ||
		engineState == 104 ||
		engineState == 205 ||
		engineState == 106;
	}

	/// <summary>
	/// States 501 to 509; runState will not start another instruction state directly after one of
	/// these.
	/// </summary>
	public bool isSubState (int engineState) {
		return engineState == 501 ||
			engineState == 502 ||
				engineState == 503 ||
				engineState == 504 ||
				engineState == 505 ||
				engineState == 506 ||
				engineState == 507 ||
				engineState == 508 ||
				engineState == 509;
	}


	/// <summary>
	/// Disabling also clears any pending window, so checkHighlightTime stops pulling time back.
	/// </summary>
	public void enableMinorityReport(bool trueFalse) {
		if (!trueFalse) {
			minorityReport.hasChanges = false;
			minorityReport.startTime = 0;
			minorityReport.endTime = 0;
		}
		minorityReport.enabled = trueFalse;
	}

	/// <summary>
	/// The states that processEndOfHalf handles.
	/// </summary>
	public bool endOfHalf () {
		return this.engineState == 52 || this.engineState == 210 || this.engineState == 211 || this.engineState == 212;
	}

	/// <summary>
	/// The states that processOutOfPlay handles.
	/// </summary>
	public bool ballOutOfPlay () {
		return this.engineState == 100 || this.engineState == 2 || this.engineState == 200 || this.engineState == 201 || this.engineState == 224;
	}

	/// <summary>
	/// Boundary 1 maps to the team whose goalDirection is positive and boundary 0 to the team whose
	/// goalDirection is negative; any other value gives null.
	/// </summary>
	public string whoseGoal(int boundary) {
		if (boundary == 1) {
			if (teams["home"].goalDirection > 0) {
				return "home";
			} else {
				return "away";
			}
		} else if (boundary == 0) {
			if (teams["home"].goalDirection < 0) {
				return "home";
			} else {
				return "away";
			}
		}
		return null;
	}

	/// <summary>
	/// Tests each squad's pending instructions and discards any that fail or change nothing. One of
	/// the remaining teams is picked at random, with the seed saved and restored so the pick does
	/// not shift later draws. At the start of a half, every tested team's instructions apply at
	/// once with no state change. Otherwise the chosen team's subs and swaps go into a new 501
	/// state that remembers the interrupted state. After 2 s it leads to 504 for subs or swaps, 508
	/// for instruction-only changes, or 502 otherwise.
	/// </summary>
	public void triggerInstructionState () {
		var origState = engineState;
		var origStateInfo = engineStateInfo;
		var newState = 504;
		Dictionary<string, object> newStateInfo = null;
		var prevState = 0;
		Dictionary<string, object> prevStateInfo = null;
		var testedPendingInstructions = new Dictionary<string, cSquad.cPendingRes>();
		var startTeam = "home";
		var rndStartTeams = new List<string>();
		var pOff = new List<int>();
		var pOn = new List<int>();
		var swOff = new List<int>();
		var swOn = new List<int>();
		var delay = 2.0f;
		int i = 0;

		// check wants pending pitch changes
		prevState = origState;
		prevStateInfo = origStateInfo;
		for (var j = 0; j < 2; j++) {
			
			var team = new List<string>() { "home", "away"}[j];
			var squad = squads[team];
			if (squad.hasPendingInstructions()) {
				
				var pendingInstructions = squad.testPendingInstructions();
				if (!pendingInstructions.success || !pendingInstructions.hasChanges) {
					if (squad.isAI) {
						squad.clearPendingChanges();
					} else {
						squad.clearPendingChanges();
					}
				}
				else {
					rndStartTeams.Add(team);
					testedPendingInstructions[team] = pendingInstructions;
				}
			}
		}

		// The list draw is wrapped in getSeed and setSeed, so the generator ends up exactly where
		// it was.
		var seedValue = soccerEngine.rand.getSeed();
		startTeam = soccerEngine.rand.list(rndStartTeams);
		soccerEngine.rand.setSeed(seedValue);

		// get first team in order of changes needed
		if (startTeam != null && testedPendingInstructions.ContainsKey(startTeam)) {
			var settings = testedPendingInstructions[startTeam];

			// halfStart is set by _initState and before kick-off preparation in processEndOfHalf.
			if (halfStart) {
				// do immediate
				for (var j = 0; j < 2; j++) {
					var teams = new List<string>() { "home", "away" };
					var team = teams[j];
					if (testedPendingInstructions.ContainsKey(team)) {
						var seTeams = this.teams[team];

						seTeams.halftimeInstructions(testedPendingInstructions[team]);
					}

				}
			} else {
				if (settings.subs[0].Count > 0) {
					for (i = 0; i < settings.subs[0].Count; i++) {
						pOff.Add(settings.subs[0][i]);
						pOn.Add(settings.subs[1][i]);
					}
				}
				if (settings.swaps[0].Count > 0) {
					for (i = 0; i < settings.swaps[0].Count; i++) {
						swOff.Add(settings.swaps[0][i]);
						swOn.Add(settings.swaps[1][i]);
					}
				}

				ball.stop();

				engineState = 501;
				engineStateInfo = new Dictionary<string, object>()
				{
					{ "type", "inst" },
					{ "team", startTeam },
					{ "doneTeam", startTeam },
					{ "playersOff", pOff },
					{ "playersOn", pOn },
					{ "swapsOff", swOff },
					{ "swapsOn", swOn },
					{ "instChanges", settings.instChanges },
					{ "preInstEs", prevState },
					{ "preInstEsi", prevStateInfo },
					{ "lineUp", settings.lineUp }
				};
				if (pOff.Count > 0 || swOff.Count > 0) {
					newState = 504;
				}
				else if (settings.instChanges > -1) {
					newState = 508;
				}
				else {
					newState = 502;
				}
				newStateInfo = engineStateInfo;

				// From kick-off preparation (101), players just stop where they are; in any other
				// state both sides jog at speed 4 into formation around the ball.
				var bPos = ball.getPosition(0);
				// small run to execute changes
				if (prevState == 101) {
					var formation = teams["home"].getPlayersOnPitch();
					var len = formation.Count;
					for (var k = 0; k < len; k++) {
						var player = teams["home"].players[formation[k]];
						player.removeRun();
						player.standStill();
					}
					formation = teams["away"].getPlayersOnPitch();
					len = formation.Count;
					for (var k = 0; k < len; k++) {
						var player = teams["away"].players[formation[k]];
						player.removeRun();
						player.standStill();
					}

				}
				else {
					var opt = new cFormationOptions();
					opt.speed = 4f;
					teams["home"].formationToBallPos(bPos, null, opt);
					teams["away"].formationToBallPos(bPos, null, opt);
				}
				nextEngineState = newState;
				nextEngineStateInfo = newStateInfo;
				nextStateTime = time + delay;
				nextTeamInPlay = teamInPlay;
				nextPlayerOnBall = playerOnBall;


			}
		}
	}

	/// <summary>
	/// Handles the four end-of-half states. 52 becomes 210 after 0.1 s. 211 sends both teams to the
	/// tunnel, waits at least 15 s, closes the period and moves to 212. 212 repeats every 0.5 s
	/// until halfTimeRun is true, then kick-off preparation begins with the side opposite
	/// kickoffTeam in play. 210 repeats with the tunnel walk, for at least 1 s each time. Every
	/// case ends by kicking the ball from its current position and velocity.
	/// </summary>
	public cPlayResult processEndOfHalf () {
		var playResult = new cPlayResult();
		float timeTaken = 0f;
		float timeTaken2;

		if (engineState == 52) {
			timeTaken = 0.1f;
			playResult.t = timeTaken;
			playResult.engineState = 210;
			playResult.engineStateInfo = new Dictionary<string, object>() { { "type", string.Empty } };
			playResult.teamInPlay = this.teamInPlay;
			playResult.action = 0;
			playResult.playerOnBall = this.playerOnBall;
		} else if (engineState == 211) {
			// Cleared here so the following 212 waits until halfTimeRun is set again.
			this.halfTimeRun = false;

			var delay = 15.0f;
			timeTaken2 = teams[teamInPlay].returnPlayersToTunnel(1);
			delay = Mathf.Max(timeTaken2, delay);
			timeTaken2 = teams[soccerEngine.otherTeam(teamInPlay)].returnPlayersToTunnel(1);
			delay = Mathf.Max(timeTaken2, delay);

			endCurrentPeriod(time + delay + 0.1f, false);

			playResult.t = delay + 0.1f;
			playResult.engineState = 212;
			playResult.teamInPlay = teamInPlay;
			playResult.action = 0;
			playResult.playerOnBall = playerOnBall;
			
		} else if (engineState == 212) {
			if (!halfTimeRun) {
				playResult.t = 0.5f;
				playResult.engineState = 212;
				playResult.teamInPlay = this.teamInPlay;
				playResult.action = 0;
				playResult.playerOnBall = this.playerOnBall;
			} else {
				
				halfStart = true;
				
				playResult.t = 0.1f;
				playResult.engineState = 101;
				playResult.engineStateInfo = new Dictionary<string, object>() {
					{ "type", "kickOffPrepare" },
					{ "phase", currentPeriod}
				};
				playResult.teamInPlay = soccerEngine.otherTeam(kickoffTeam);
				playResult.action = 0;
				playResult.playerOnBall = this.playerOnBall;
			}
		} else if (engineState == 210) {
			var delay = 1.0f;
			timeTaken2 = teams[teamInPlay].returnPlayersToTunnel(1);
			delay = Mathf.Max(timeTaken2, delay);
			timeTaken2 = teams[soccerEngine.otherTeam(teamInPlay)].returnPlayersToTunnel(1);
			delay = Mathf.Max(timeTaken2, delay);

			playResult.t = delay + 0.1f;
			playResult.engineState = 210;
			playResult.engineStateInfo = new Dictionary<string, object>() { { "type", string.Empty } };
			playResult.teamInPlay = this.teamInPlay;
			playResult.action = 0;
			playResult.playerOnBall = playerOnBall;
		}

		ball.kick(new p3d(ball.getPosition(0),ball.getVelocity(0)), false, false);

		return playResult;
	}

	/// <summary>
	/// Handles restarts after a goal or after the ball leaves play. Each branch picks the next
	/// state, its duration, the team to restart and the player on the ball. It moves players into
	/// place and, where it waits for them, uses the longest of their travel times.
	/// </summary>
	public cPlayResult processOutOfPlay () {
		string oppoTeam = null;

		var playResult = new cPlayResult();
		var newState = 0;
		var otherTeam = soccerEngine.otherTeam(teamInPlay);
		var mSetup = soccerEngine.matchSetup;
		var timings = mSetup.timings;
		float timeTaken2 = 0f;
		Dictionary<string, object> spareInfo;
		var spareData = new Dictionary<string, object>() { { "type", string.Empty } };
		spareInfo = spareData;
		var playerOnBall = 1;
		float timeTaken = 0.1f;
		var returnTimes = new float[1];
		int celebrator = 0;
		ball.player = null;
		var detH = mSetup.dimensions;

		Dictionary<string,object> engineStateInfo = this.engineStateInfo;
		if (engineState == 2) {
			ball.player = null;
			v3d pVel = null;
			v3d pPos = null;
			p3d kick = null;
			var celebratorData = (cPlayerID[])engineStateInfo["players"];
			celebrator = celebratorData[0].playerNum;
			var homeAway = celebratorData[0].team;
			// The team credited is the one whose goal direction matches the sign of the ball's x,
			// overriding the recorded scorer's team.
			if (ball.getPosition(0).vx * teams["home"].goalDirection > 0) {
				homeAway = "home";
			} else {
				homeAway = "away";
			}
			var theOtherTeam = soccerEngine.otherTeam(homeAway);

			var oTeam = teams[theOtherTeam];
			// A deadBall goal kicks the ball again from the stored position and velocity.
			if ((string)engineStateInfo["type"] == "deadBall") {
				pPos = v3d.clone((v3d)engineStateInfo["pPos"]);
				pVel = v3d.clone((v3d)engineStateInfo["pVel"]);
				kick = new p3d(pPos, pVel);
				ball.kick(kick, true, false);
			}
			// celebrator stays 0 when the recorded scorer's side is not the side credited.
			var missed = 0;
			if (homeAway == celebratorData[0].team) {
				missed = celebrator;
			}
			spareInfo["celebrator"] = missed;
			spareInfo["goalDirection"] = teams[homeAway].goalDirection;
			spareInfo["type"] = "celebrate";
			spareInfo["team"] = homeAway;
			spareInfo["players"] = engineStateInfo["players"];


			// The celebration runs unless the credited side's goal difference is -2 or lower. In
			// that case both teams simply return to kick-off positions and the delay is fixed at 1
			// s.
			var homeLOSE = (teams[homeAway].getGoalDifference() > -2);
			if (homeLOSE) {
				timeTaken = teams[homeAway].celebrateGoal(spareInfo, 0);
				teams[homeAway].returnPlayersToKickOffPositions(1, theOtherTeam, null, false);
				teams[theOtherTeam].returnPlayersToKickOffPositions(1, theOtherTeam, null, false);
				adjustRunSpeeds(timeTaken);

			} else {
				teams[homeAway].returnPlayersToKickOffPositions(2, theOtherTeam, returnTimes, false);
				timeTaken = System.Math.Max(0.1f, returnTimes[0]);
				teams[theOtherTeam].returnPlayersToKickOffPositions(3, theOtherTeam, returnTimes, false);
				timeTaken = System.Math.Max(timeTaken, returnTimes[0]);
				timeTaken = 1;
			}

			var ballTarget = ball.getPosition(timeTaken);

			// The conceding side's teamPos 1 player jogs to where the ball will be, or, after a
			// celebration, the conceding player closest to it does. If that player is also the
			// kick-off taker, the next state goes straight to 224 instead of 201.
			var chaserNum = oTeam.teamPos[1].playerNum;
			if (homeLOSE) {
				chaserNum = oTeam.getClosePlayer(ballTarget, 0, null);
			}
			var attacker = oTeam.players[chaserNum];
			attacker.removeRun();
			attacker.move(ballTarget, cTransition.EXACT_SPEED, soccerEngine.movement.jogSpeed, 0, 0);
			cRun.stopAtEnd(attacker.run, 9);

			// Goal stoppage is added from the end of this state, in the current period.
			referee.recordStoppage(time + timeTaken, soccerEngine.matchSetup.timings.goalStoppageTime, currentPeriod);

			cPlayer kickoffPlayer = oTeam.getKickoffTaker();

			if (kickoffPlayer == attacker) {
				newState = 224;
			} else {
				newState = 201;
			}

			playResult.t = timeTaken;
			playResult.engineState = newState;
			playResult.engineStateInfo = spareInfo;
			playResult.teamInPlay = homeAway;
			playResult.action = 0;
			playResult.playerOnBall = celebratorData[0].playerNum;

			// updateFormAddons is called with 1 for the scorer and 3 for the opposing teamPos 1
			// player when the scorer's side is credited, and with 3 for the scorer otherwise. An
			// assister on the credited side gets 1.
			var scorer = teams[celebratorData[0].team].playerCache[celebratorData[0].playerNum];
			if (homeAway == celebratorData[0].team) {
				scorer.updateFormAddons(1);

				var def = teams[theOtherTeam].teamPos[1];
				def.updateFormAddons(3);
			} else {
				scorer.updateFormAddons(3);
			}
			if (homeAway == celebratorData[1].team) {
				var assster = teams[homeAway].playerCache[celebratorData[1].playerNum];
				assster.updateFormAddons(1);
			}
		}
		else if (engineState == 201) {
			// State 201: the kick-off taker of the team not in play heads to the centre spot via
			// kickerIntercept while both teams return; next comes 224.
			cTeam oTeam = teams[soccerEngine.otherTeam(teamInPlay)];

			float dl = 0.01f;
			v3d dest = new v3d(0f, 0f, 0f);
			var taker = oTeam.getKickoffTaker();
			dl = oTeam.kickerIntercept(taker, dest, dl);
			teams[teamInPlay].returnPlayersToKickOffPositions(3, otherTeam, null, false);
			teams[otherTeam].returnPlayersToKickOffPositions(3, otherTeam, null, false);


			playResult.t = dl;
			playResult.engineState = 224;
			playResult.engineStateInfo = spareInfo;
			playResult.teamInPlay = teamInPlay;
			playResult.action = 0;
			playResult.playerOnBall = taker.playerNum;
		} else if (engineState == 224) {
			// State 224: the player of the team not in play whose own-half formation slot is
			// nearest the centre spot takes the ball and jogs there. The state lasts until that
			// run and both teams' returns finish. Kick-off preparation (101, phase 4) then follows
			// with that team in play.
			float ret = 0f;
			cTeam oTeam = this.teams[soccerEngine.otherTeam(teamInPlay)];
			v3d dest = new v3d(0f, 0f, 0f);
			v2d[] formation = oTeam.formationToOwnHalf(oTeam.formationMetres);
			var mDist = 1000f;

			cPlayer closestPlayer = null;

			var onPitch = oTeam.getPlayersOnPitch(null);
			var len = onPitch.Count;
			for (var i = 0; i < len; i++) {
				cPlayer sA = oTeam.players[onPitch[i]];
				var pos = sA.teamPos;
				v3d form = new v3d((formation[pos - 1]).x, formation[pos - 1].y, 0f);
				var dist = v3d.dist(form, dest);
				if (dist < mDist) {
					mDist = dist;
					closestPlayer = sA;
				}
			}
			
			ball.player = closestPlayer;
			ball.playerZPos0 = 0;
			ball.playerZPos1 = 1.2f;
			closestPlayer.move(dest, cTransition.EXACT_SPEED, soccerEngine.movement.jogSpeed, 0, 0);
			cRun.stopAtEnd(closestPlayer.run, 9);
			ret = closestPlayer.run.stop;

			teams[teamInPlay].returnPlayersToKickOffPositions(3, otherTeam, returnTimes, false);
			ret = Mathf.Max(returnTimes[0], ret);
			teams[otherTeam].returnPlayersToKickOffPositions(3, otherTeam, returnTimes, false);
			ret = Mathf.Max(returnTimes[0], ret);
			adjustRunSpeeds(ret);
			playResult.t = ret;
			playResult.engineState = 101;
			playResult.engineStateInfo = new Dictionary<string, object>() {
				{ "type", "kickOffPrepare" },
				{ "phase", 4 }
			};
			playResult.teamInPlay = otherTeam;
			playResult.action = 0;
			playResult.playerOnBall = 1;

		}
		else if (engineState == 100) {
			// Anything other than a deadBall restart falls through with state 1, 0.1 s and no team
			// or taker chosen.
			newState = 1;
			if ((string)engineStateInfo["type"] == "deadBall") {
				// boundaryInfo[0] of 0 leads to a corner or goal kick and 1 to a throw-in;
				// boundaryInfo[1] chooses the end, through whoseGoal.
				var boundary = (int[])engineStateInfo["boundaryInfo"];
				if (boundary[0] == 0) {
					var hOrA = whoseGoal(boundary[1]);
					// When the team in play differs from the team that whoseGoal returns, the
					// other side gets a corner (104); otherwise it gets a goal kick (103). Either
					// wait is a base time plus a random share of the range in timings.
					if (teamInPlay != hOrA) {
						// corner
						newState = 104;
						timeTaken2 = soccerEngine.rand.Float() * timings.cornerReturn[1];
						timeTaken = timings.cornerReturn[0] + timeTaken2;
						oppoTeam = otherTeam;
						spareInfo = engineStateInfo;
						var team = teams[oppoTeam];
						var opposition = team.getOtherTeam();
						otherTeam = opposition.homeAway;
						var doPos = this.soccerEngine.places.penaltySpot[1 - team.dirIndex];

						var playerId = team.getCornerTaker((v3d)engineStateInfo["pPos"]);
						playerOnBall = playerId;

						var opt = new cFormationOptions();
						opt.speed = 4f;

						team.formationToBallPos(doPos, oppoTeam, opt);
						opposition.formationToBallPos(doPos, oppoTeam, opt);
					} else {
						// GK kick
						newState = 103;
						timeTaken2 = soccerEngine.rand.Float() * timings.goalKickReturn[1];
						timeTaken = timings.goalKickReturn[0] + timeTaken2;
						oppoTeam = otherTeam;
						playerOnBall = 1;
						v3d dest = new v3d(0f, 0f, 0f);
						var opt = new cFormationOptions();
						opt.speed = 4f;
						opt.destOffside = true;
						timeTaken = Mathf.Max(timeTaken, teams[teamInPlay].formationToBallPos(dest, oppoTeam, opt));
						timeTaken = Mathf.Max(timeTaken, teams[otherTeam].formationToBallPos(dest, oppoTeam, opt));
						adjustRunSpeeds(timeTaken);
					}
					
					// outX is true when the ball crossed the line wider than half the goal width
					// from the centre.
					var outX = Mathf.Abs(((v3d)engineStateInfo["pPos"]).vy) > detH.goal.vy / 2;
					ball.kick(new p3d((v3d)engineStateInfo["pPos"], (v3d)engineStateInfo["pVel"]), outX == true, true);
					spareInfo = engineStateInfo;
					// cornerIdx is drawn for goal kicks as well as corners, so both take the same
					// number of random draws.
					spareInfo["cornerIdx"] = soccerEngine.rand.Int(2);
				} else if (boundary[0] == 1) {
					newState = 107;
					timeTaken2 = soccerEngine.rand.Float() * timings.throwInReturn[1];
					timeTaken = timings.throwInReturn[0] + timeTaken2;
					oppoTeam = otherTeam;
					
					if (oppoTeam == "home") {
						debugThrows[0]++;
					} else {
						debugThrows[1]++;
					}
					v3d dest = (v3d)engineStateInfo["pPos"];
					var team = teams[oppoTeam];
					
					// The taker is the first entry that getClosestPlayers returns for the ball's
					// position.
					playerOnBall = team.getClosestPlayers(dest, new List<int>() {1}, null, null)[0];
					var opt = new cFormationOptions();
					opt.speed = 4f;
					opt.pullScale = 1f;
					timeTaken = Mathf.Max(timeTaken, teams[teamInPlay].formationToBallPos(dest, oppoTeam, opt));
					timeTaken = Mathf.Max(timeTaken, teams[otherTeam].formationToBallPos(dest, oppoTeam, opt));
					adjustRunSpeeds(timeTaken);
					spareInfo = engineStateInfo;
					ball.kick(new p3d((v3d)engineStateInfo["pPos"], (v3d)engineStateInfo["pVel"]), false, true);
				}
			}

			playResult.t = timeTaken;
			playResult.engineState = newState;
			playResult.engineStateInfo = spareInfo;
			playResult.teamInPlay = oppoTeam;
			playResult.action = 0;
			playResult.playerOnBall = playerOnBall;

		}

		return playResult;
	}

	
	/// <summary>
	/// Runs the shootout as a cycle of states. 600 sets it up, 601 brings the ball to the spot
	/// until deadballReturn reports ready, and 602 sends the taker back to a run-up point. 603
	/// makes the run and resets the keeper, 604 shoots, 605 resolves the kick and checks for a
	/// winner, 606 picks the next taker and loops to 601, and 607 ends in 52. Progress lives in
	/// engineStateInfo: the team order, leg (0 or 1 within a round), completed rounds, goals per
	/// side and the forced-miss settings. The result is written into soccerEngine.match's next*
	/// fields.
	/// </summary>
	public void processShootout () {
		var match = soccerEngine.match;
		
		float sTime = 0f;
		float fTime = 0f;
		var engineStateInfo = match.engineStateInfo;
		var engineStateInfoOut = engineStateInfo;
		v3d startPos = null, attackerPos = null;
		cPlayer attacker = null, receiver = null;
		cPlayResult shortResult = null;
		v3d detached = null;

		var playerOnBall = match.playerOnBall;
		var teamInPlay = match.teamInPlay;
		var team1 = this.teams["home"];
		var team2 = this.teams["away"];
		cTeam takingTeam = null;
		var goalDirection = 1;
		var nextEngineState = 0;
		var keepers = true;
		cTeam keepingTeam = null;
		// State 600 draws the end and the kicking order, each fifty-fifty, and starts count, leg
		// and goals at zero.
		if (match.engineState == 600) {
			keepers = false;
			if (this.soccerEngine.rand.Float() > 0.5f) {
				goalDirection = -1;
			}
			var order = new string[] { "home", "away" };
			if (this.soccerEngine.rand.Float() > 0.5f) {
				order = new string[] { "away", "home" };
			}

			takingTeam = teams[order[0]];
			var kTN = takingTeam.getShootoutTakerNum(0);
			attacker = takingTeam.players[kTN];
			keepingTeam = takingTeam.getOtherTeam();
			receiver = keepingTeam.teamPos[1];

			var ballStuff = takingTeam.getPenaltyBallAndKickerPos(attacker, goalDirection);
			startPos = ballStuff[1];
			detached = startPos;

			var selection = takingTeam.deadballPlayerSelect(attacker, startPos, detached, "shootout");
			fTime = selection.time;
			playerOnBall = selection.playerNum;
			teamInPlay = order[0];
			nextEngineState = 601;


			engineStateInfoOut = new Dictionary<string, object>() {
				{ "type", "shootout" },
				{ "goalDir", goalDirection },
				{ "order", order },
				{ "count", 0 },
				{ "leg", 0 },
				{ "goals", new int[] {0, 0} },
				{ "takerNum", kTN },
				{ "maxShots", 5 + this.soccerEngine.rand.Int(2) },
				{ "toss", this.soccerEngine.rand.Int(2) }
			};
		}
		else {
			string[] order = ((string[])engineStateInfo["order"]);
			var teamIdx = (int)(engineStateInfo["leg"]);
			takingTeam = teams[order[teamIdx]];
			teamInPlay = takingTeam.homeAway;
			goalDirection = (int)(engineStateInfo["goalDir"]);
			var count = (int)engineStateInfo["count"];
			var kTN = takingTeam.getShootoutTakerNum(count);
			attacker = takingTeam.players[kTN];
			keepingTeam = (takingTeam.getOtherTeam());
			receiver = keepingTeam.teamPos[1];

			var ballStuff = takingTeam.getPenaltyBallAndKickerPos(attacker, goalDirection);
			startPos = ballStuff[1];
			detached = startPos;
			if (engineStateInfo.ContainsKey("state")) {
				engineStateInfo["prevState"] = engineStateInfo["state"];
			}

			// State 601 repeats until deadballReturn's state is no longer 0.
			if (match.engineState == 601) {
				//run ball to correct spot
				keepers = false;
				
				var deadball = takingTeam.deadballReturn(startPos, detached, "shootout");
				
				if (deadball.state == 0) {
					nextEngineState = 601;
				} else {
					nextEngineState = 602;
				}
				fTime = deadball.time;
				playerOnBall = deadball.playerNum;
				engineStateInfoOut = engineStateInfo;
			}
			else if (match.engineState == 602) {
				//attacker walks back to start the run up
				match.ball.player = null;
				// The ball is placed on the spot and the taker walks to a point up to 5 m back.
				// The walk time is replaced by a random 2 to 5 s, which the repositioning below
				// can extend because keepers stays true here.
				match.ball.move(startPos);
				attackerPos = getKickerPos(startPos, goalDirection, attacker, 5f);
				fTime = attacker.move(attackerPos, cTransition.EXACT_SPEED, soccerEngine.movement.walkSpeed, 0, 0);

				fTime = 2 + 3 * soccerEngine.rand.Float(); // some random time to make it more natural
				nextEngineState = 603;
			}
			else if (match.engineState == 603) {
				keepers = false;
				attacker.startVelocity = new v3d(0, 0, 0);
				fTime = attacker.move(startPos, cTransition.EXACT_SPEED, takingTeam.mov.randSpeed("sprint"), 0, 0);
				receiver.startVelocity = new v3d(0, 0, 0);
				receiver.move(receiver.startPosition, cTransition.EXACT_SPEED, takingTeam.mov.randSpeed("sprint"), 0, 0);
				nextEngineState = 604;
				
			}
			
			else if (match.engineState == 604) {
				keepers = false;
				var doKeep = false;
				// Once count exceeds maxShots, the kick whose leg equals toss is forced to miss.
				if (count > (int)engineStateInfo["maxShots"]) {
					if ((int)(engineStateInfo["leg"]) == (int)engineStateInfo["toss"]) { doKeep = true; }
				}

				var specData = new Dictionary<string, object>() {
					{"specialType", cSoccerEngine.specialShotTypes.PEN},
					{"goalDirection", goalDirection },
					{"shootout", true },
					{"forceMiss", doKeep }
				};
				shortResult = attacker.shoot(specData);
				engineStateInfo["state"] = shortResult.engineState;
				if (shortResult.engineStateInfo.ContainsKey("pPos")) {
					engineStateInfo["pPos"] = shortResult.engineStateInfo["pPos"];
				}
				if (shortResult.engineStateInfo.ContainsKey("pVel")) {
					engineStateInfo["pVel"] = shortResult.engineStateInfo["pVel"];
				}
				if (shortResult.engineStateInfo.ContainsKey("boundaryInfo")) {
					engineStateInfo["boundaryInfo"] = shortResult.engineStateInfo["boundaryInfo"];
				}
				fTime = shortResult.t;
				nextEngineState = 605;

			}
			else if (match.engineState == 605) {
				fTime = 0.5f;
				nextEngineState = 606;
				var state = (int)engineStateInfo["state"];
				// A goal adds one to the kicking side's entry, goals[leg]. keepers stays true here
				// and for a kick out of play, so the state also waits for the repositioning below.
				if (state == 2) {
					ball.kick(new p3d((v3d)engineStateInfo["pPos"], (v3d)engineStateInfo["pVel"]), true, false);
					var goas = (int[])engineStateInfo["goals"];
					goas[(int)engineStateInfo["leg"]]++;
					engineStateInfo["goals"] = goas;
					fTime = receiver.move(receiver.getPosition(0), cTransition.EXACT_SPEED, takingTeam.mov.jogSpeed, 0, 0);
					cRun.stopAtEnd(receiver.run, 9);
				}
				else if (state == 100) {
					var outX = false;
					if (Mathf.Abs(((v3d)engineStateInfo["pPos"]).vy) > 3.66f) {
						outX = true;
					}
					ball.kick(new p3d((v3d)engineStateInfo["pPos"], (v3d)engineStateInfo["pVel"]), outX, true);
					fTime = receiver.move(receiver.getPosition(0), cTransition.EXACT_SPEED, takingTeam.mov.jogSpeed, 0, 0);
					cRun.stopAtEnd(receiver.run, 9);


				}
				else if (state == 62) {
					shortResult = receiver.processKeeperMakingSave(true, -goalDirection);
					engineStateInfo["state"] = shortResult.engineState;

					if (shortResult.engineStateInfo.ContainsKey("pPos")) {
						engineStateInfo["pPos"] = shortResult.engineStateInfo["pPos"];
					}
					if (shortResult.engineStateInfo.ContainsKey("pVel")) {
						engineStateInfo["pVel"] = shortResult.engineStateInfo["pVel"];
					}
					if (shortResult.engineStateInfo.ContainsKey("boundaryInfo")) {
						engineStateInfo["boundaryInfo"] = shortResult.engineStateInfo["boundaryInfo"];
					}

					keepers = false;
					fTime = shortResult.t;
					nextEngineState = 605;
				} else {
					var ballVel = ball.getVelocity(0);
					if (engineStateInfo.ContainsKey("pVel")) {
						ballVel = (v3d)engineStateInfo["pVel"];
					}
					var newV = attacker.calcFreeBall(ballVel);
					ball.kick(newV, false, false);
					shortResult = receiver.interceptFreeBallNew(newV, 0.0333333f, string.Empty, true, true, null, false);
					var pl = teams[shortResult.teamInPlay].players[shortResult.playerOnBall];
					pl.removeRun();

					shortResult.action = 5;
					engineStateInfo["state"] = shortResult.engineState;

					if (shortResult.engineStateInfo.ContainsKey("pPos")) {
						engineStateInfo["pPos"] = shortResult.engineStateInfo["pPos"];
					}
					if (shortResult.engineStateInfo.ContainsKey("pVel")) {
						engineStateInfo["pVel"] = shortResult.engineStateInfo["pVel"];
					}
					if (shortResult.engineStateInfo.ContainsKey("boundaryInfo")) {
						engineStateInfo["boundaryInfo"] = shortResult.engineStateInfo["boundaryInfo"];
					}

					keepers = false;
					fTime = shortResult.t;
					if (state == 3) {
						nextEngineState = 605;
					}
				}
				// The win check runs after a decided kick; the post (3) and a save (62) go back to
				// 605 instead. In the first five rounds, rem is the number of later rounds. Side 0
				// wins if its lead exceeds what side 1 can still score, which includes this
				// round's second kick when leg is 0; side 1 wins if its lead exceeds rem. Example:
				// count 2, leg 1, goals 3-0 gives rem 2, and 3 > 0+2+1-1 = 2, so side 0 wins. From
				// the sixth round on, any lead after the second kick decides.
				if (state != 3 && state != 62) {
					var win = -1;
					var stoos = (int[])engineStateInfo["goals"];
					if (((int)engineStateInfo["count"]) < 5) {
						var rem = 4 - (int)engineStateInfo["count"];
						if (stoos[0] > stoos[1] + rem + 1 - (int)engineStateInfo["leg"]) {
							win = 0;
						} else if (stoos[1] > stoos[0] + rem) {
							win = 1;
						}
					}
					// The round count advances after the second side's kick, and leg then
					// alternates between 0 and 1.
					if ((int)engineStateInfo["leg"] == 1) {
						if((int)engineStateInfo["count"] >= 5) {
							if (stoos[0] > stoos[1]) {
								win = 0;
							} else if (stoos[1] > stoos[0]) {
								win = 1;
							}
						}
						engineStateInfo["count"] = (int)engineStateInfo["count"] + 1;
					}

					engineStateInfo["leg"] = (int)engineStateInfo["leg"] ^ 1;

					// The winning side celebrates for 10 s. The celebrator is the taker when the
					// winners were kicking, otherwise the keeping side's teamPos 1 player.
					if (win > -1) {
						nextEngineState = 607;
						var taker = teams[((string[])engineStateInfo["order"])[win]];
						var tN = attacker.playerNum;
						if (taker != takingTeam) {
							tN = receiver.playerNum;
						}
						receiver.removeRun();
						engineStateInfo["celebrator"] = tN;
						engineStateInfo["goalDirection"] = goalDirection;
						engineStateInfo["shootout"] = true;
						taker.celebrateGoal(engineStateInfo, goalDirection);
						fTime = 10; // 10 seconds of celebration
						engineStateInfo["winners"] = taker.homeAway;
					}
				}

			}
			else if (match.engineState == 606) {
				// set up the next taker
				keepers = false;
				var nextOrder = (string[])engineStateInfo["order"];
				var nextIdx = (int)(engineStateInfo["leg"]);
				takingTeam = teams[nextOrder[nextIdx]];
				var nextKTN = takingTeam.getShootoutTakerNum((int)engineStateInfo["count"]);
				engineStateInfo["takerNum"] = nextKTN;
				attacker = takingTeam.players[nextKTN];
				var nextBallStuff = takingTeam.getPenaltyBallAndKickerPos(attacker, goalDirection);
				startPos = nextBallStuff[1];
				detached = startPos;
				var selection = takingTeam.deadballPlayerSelect(attacker, startPos, detached, "shootout");
				fTime = selection.time;
				playerOnBall = selection.playerNum;
				nextEngineState = 601;
			}
			else if (match.engineState == 607) {
				keepers = false;
				nextEngineState = 52;
				fTime = 0.1f;
			}
		}

		// If not already moving, the keeper goes back to the goal line at x 52 times
		// goalDirection, and both teams move to their shootout positions. The state's length waits
		// for these moves only while keepers is true.
		var keeperPos = new v3d(52f * goalDirection, 0, 0); //put keeper back

		if (!receiver.hasRun()) {
			sTime = receiver.move(keeperPos, cTransition.EXACT_SPEED, takingTeam.mov.jogSpeed, 0, 0);
			cRun.stopAtEnd(receiver.run, 9);
			sTime = receiver.run.stop;
			if (keepers) {
				fTime = Mathf.Max(sTime, fTime);
			}
		}

		var recPosn = team1.getShootoutPositions(goalDirection);
		sTime = team1.moveMulti(recPosn, 9);
		if (keepers) {
			fTime = Mathf.Max(sTime, fTime);
		}

		recPosn = team2.getShootoutPositions(goalDirection);
		sTime = team2.moveMulti(recPosn, 9);
		if (keepers) {
			fTime = Mathf.Max(sTime, fTime);
		}

		match.nextEngineState = nextEngineState;
		match.nextStateTime = match.time + fTime;
		match.nextTeamInPlay = teamInPlay;
		match.action = 0;
		match.nextPlayerOnBall = playerOnBall;
		match.nextEngineStateInfo = engineStateInfoOut;
	}

	/// <summary>
	/// Rebounds the ball off the post using the last player on the ball and returns whoever
	/// intercepts the free ball, after both teams shift toward the rebound point. The post count
	/// goes to that player's team.
	/// </summary>
	public cPlayResult processHittingPost()
	{
		var match = this;
		var engineStateInfo = match.engineStateInfo;
		var ballVel = (v3d)engineStateInfo["pVel"];
		var postTeam = match.teams[match.prevTeamInPlay];
		var playerLookedAtGoal = postTeam.players[match.prevPlayerOnBall];

		// Rebound the ball off the post and let players chase it
		var ballPos = match.ball.getPosition(0);
		var kick = playerLookedAtGoal.calcFreeBall(ballVel);

		match.ball.kick(kick, false, false);
		var data = playerLookedAtGoal.interceptFreeBallNew(kick, 0.0333333f, String.Empty, true, true, null, false);
		teams["home"].formationToBallPos(ballPos, match.teamInPlay, null);
		teams["away"].formationToBallPos(ballPos, match.teamInPlay, null);

		if (postTeam.homeAway == "home")
		{
			debugPost[0]++;
		}
		else
		{
			debugPost[1]++;
		}
		return data;
	}

	/// <summary>
	/// Names the quadrant of a position. Non-positive x and y is topLeft, so (0, 0) is topLeft and
	/// (-10, 5) is bottomLeft.
	/// </summary>
	public string getCorner(v3d pos) {
		var corner = "topLeft";
		if (pos.vx <= 0f && pos.vy > 0) {
			corner = "bottomLeft";
		} else if (pos.vx > 0f && pos.vy <= 0f) {
			corner = "topRight";
		} else if (pos.vx > 0f && pos.vy > 0) {
			corner = "bottomRight";
		}
		return corner;
	}

	/// <summary>
	/// Clamps the vector in place to -52..52 by -39..39.
	/// </summary>
	public void clampToPitch (v3d pos, float delta) {
		var halfPitchWidth = 52;
		var halfPitchHeight = 39;
		if (pos.vx < -halfPitchWidth) {
			pos.vx = -halfPitchWidth;
		} else if (pos.vx > halfPitchWidth) {
			pos.vx = halfPitchWidth;
		}
		if (pos.vy < -halfPitchHeight) {
			pos.vy = -halfPitchHeight;
		} else if (pos.vy > halfPitchHeight) {
			pos.vy = halfPitchHeight;
		}
	}
	
	public void print (String str) {
		debugPrint.Add(str);
	}

	public bool allPlayersOffPitch() {
		return teams["home"].allPlayersOffPitch() && teams["away"].allPlayersOffPitch();
	}

	/// <summary>
	/// Tallies goal type 300 in debugOwnGoals and type 2 in debugPensOT for the given side.
	/// </summary>
	public void debugGoal(string homeAway, int goalType) {
		var idx = 0;
		if (homeAway == "away") {
			idx = 1;
		}
		if (goalType == 300) {
			debugOwnGoals[idx]++;
		}
		
		if (goalType == 2) {
			debugPensOT[idx]++;
		}
		
	}


	/// <summary>
	/// Appends two lowercase hex digits, low nibble first, keeping only the low 8 bits. For
	/// example, 171 appends b and then a.
	/// </summary>
	public void squishByte(int num) {
		var hexTests = new List<char>() {
			'0','1','2','3','4','5','6','7','8','9','a','b','c','d','e','f'
		};
		squishArray += hexTests[num & 0xf];
		squishArray += hexTests[(num / 16) & 0xf];
	}

	/// <summary>
	/// Writes a 16-bit value as the high byte and then the low byte, so values 0 to 65535
	/// round-trip through unsquish. For example, 300 is written as bytes 1 and 44.
	/// </summary>
	public void squish(int num) {
		squishByte((int)(num / 256));
		squishByte(num & 255);
	}

	public void squishHomeAway(string homeAway) {
		if (homeAway == "home") {
			squishByte(0);
		} else {
			squishByte(1);
		}
	}
	
	/// <summary>
	/// Stores hundredths, so 12.345 is written as 1234 and reads back as 12.34; values from 0 to
	/// 655.35 round-trip.
	/// </summary>
	public void squishFloat(float num) {
		squish((int)(num * 100));
	}
	
	/// <summary>
	/// The integer part of num+64 is doubled and stored as one byte. unsquishCoord halves it and
	/// subtracts 64, so 1.7 is written as 130 and reads back as 1.
	/// </summary>
	public void squishCoord(float num) {
		squishByte((int)(num + 64) * 2);
	}

	/// <summary>
	/// Writes x and y offset by 128 as three bytes. The first byte holds the top four fraction bits
	/// of x in its high nibble and those of y in its low nibble; the integer parts follow. An x of
	/// 1.5 becomes 129.5, giving high nibble 8 and integer byte 129, which unsquishV2d turns back
	/// into 129 + 8/16 - 128 = 1.5. z is not written.
	/// </summary>
	public void squishV2d(v3d vec) {
		var x = vec.vx + 128f;
		var y = vec.vy + 128f;

		var xHi = ((int)(x * 256)) & 0xf0;
		var yHi = ((int)(y * 16)) & 0x0f;

		squishByte(xHi + yHi);
		squishByte((int)x);
		squishByte((int)y);
	}

	public void squishV3d(v3d vec) {
		squishV2d(vec);
		squishCoord(vec.vz);
	}

	/// <summary>
	/// Writes t, velocity and acceleration only; unsquishSection recomputes the position from the
	/// run.
	/// </summary>
	public void squishSection(cRunSection section) {
		squishFloat(section.t);
		squishV2d(section.vel);
		squishV2d(section.acc);
	}

	/// <summary>
	/// The field order here must match unsquishPlayer: number, blocker, markee, mark sort,
	/// freshness, section count, stop time, the first section's position, then each section.
	/// </summary>
	public void squishPlayer(cPlayer player) {
		squishByte(player.playerNum);
		squishByte(player.blockerNum);
		squish(player.debugMarkee);
		squishByte(player.debugMarkSort);
		squishFloat(player.freshness);
		var run = player.run;
		squishByte(run.numSections);
		squishFloat(run.stop);

		squishV2d(run.sections[0].pos);
		for (var i = 0; i < run.numSections; i++) {
			squishSection(run.sections[i]);
		}
	}

	/// <summary>
	/// Serialises the loaded match state into squishArray: three times, a flag field, the seed,
	/// eight single-byte state fields, and eleven players per side, interleaved home then away by
	/// teamPos. The ball with its holder and curve sections comes last. unsquishState must read in
	/// exactly this order. Single-byte fields keep only their low 8 bits.
	/// </summary>
	public void squishState () {
		var squashMatch = soccerEngine.match;
		// Serialize state.
		squishArray = string.Empty;

		// Pack booleans with bitwise operators
		//  current period (0/1)
		//  home in play (0/1)
		//  next home in play (0/1)
		//  prev home in play (0/1)
		var currentPeriodBit = 1 << 0;
		var homeInPlayBit = 1 << 1;
		var nextHomeInPlayBit = 1 << 2;
		var prevHomeInPlayBit = 1 << 3;
		var ht = squashMatch.teams["home"];
		var at = squashMatch.teams["away"];

		squishFloat(squashMatch.time);
		squishFloat(squashMatch.nextStateTime);
		squishFloat(squashMatch.prevStateTime);
		
		var bools = 0;
		// currentPeriod is reduced to one bit: period 1 sets it and every other period leaves it
		// clear.
		if (squashMatch.currentPeriod == 1) { bools |= currentPeriodBit; }
		if (squashMatch.teamInPlay == "away")  { bools |= homeInPlayBit; }
		if (squashMatch.nextTeamInPlay == "away")  { bools |= nextHomeInPlayBit; }
		if (squashMatch.prevTeamInPlay == "away")  { bools |= prevHomeInPlayBit; }

		squish(bools);

		// The seed goes through squish, so only its low 16 bits are stored.
		squish(soccerEngine.rand.seed);

		squishByte(squashMatch.engineState);
		squishByte(squashMatch.nextEngineState);
		squishByte(squashMatch.prevEngineState);
		squishByte(squashMatch.playerOnBall);
		squishByte(squashMatch.nextPlayerOnBall);
		squishByte(squashMatch.prevPlayerOnBall);
		squishByte(squashMatch.action);
		squishByte(squashMatch.prevAction);

		for (var i = 0; i < 11; i++) {
			squishPlayer(ht.teamPos[i + 1]);
			squishPlayer(at.teamPos[i + 1]);
		}
		
		var ball = squashMatch.ball;

		// A byte of 0 means no holder; otherwise the holder's team and both holding heights
		// follow.
		if (ball.player != null) {
			squishByte(ball.player.playerNum);
			squishHomeAway(ball.player.team.homeAway);
			squishCoord(ball.playerZPos0);
			squishCoord(ball.playerZPos1);
		} else {
			squishByte(0);
		}
		
		squishV3d(ball.startPosition);
		squishV3d(ball.startVelocity);

		squishByte(ball.movement.numSections);
		squishFloat(ball.movement.friction);
		squishFloat(ball.movement.airFriction);

		for (var i = 0; i < ball.movement.numSections; ++i) {
			var section = ball.movement.curveSections[i];
			squishFloat(section.t);
			squishV3d(section.pos);
			
			squishV3d(section.vel);
			squishV3d(section.force);
		}
	}

	/// <summary>
	/// Reads two hex digits from squishIdx, low nibble first, and advances the index by two.
	/// </summary>
	public int unsquishByte() {
		var hexTests = new List<char>() {
			'0','1','2','3','4','5','6','7','8','9','a','b','c','d','e','f'
		};
		var num = hexTests.IndexOf(squishArray[squishIdx++]);
		num += hexTests.IndexOf(squishArray[squishIdx++]) * 16;
		return num;
	}

	/// <summary>
	/// Reads the high byte first, mirroring squish.
	/// </summary>
	public int unsquish() {
		var num = unsquishByte() * 256;
		num += unsquishByte();
		return num;
	}

	public string unsquishHomeAway() {
		var ha = unsquishByte();
		if (ha == 0) {
			return "home";
		}
		return "away";
	}

	public float unsquishFloat() {
		return unsquish() * 0.01f;
	}

	public float unsquishCoord() {
		return unsquishByte() * 0.5f - 64f;
	}

	/// <summary>
	/// Reads a 16-bit value as hundredths offset by 100, a different layout from the one
	/// squishCoord writes.
	/// </summary>
	public float oldUnsquishCoord() {
		return unsquish() * 0.01f - 100;
	}

	/// <summary>
	/// The position is taken from the run at time t rather than read from the buffer.
	/// </summary>
	public void unsquishSection(cRunSection section, cRun run) {
		section.t = unsquishFloat();
		section.pos = cRun.position(run, section.t);
		section.vel = unsquishV2d();
		section.acc = unsquishV2d();
	}

	public v3d unsquishV2d() {
		var x_ = unsquishByte();
		var x = unsquishByte() + ((x_ / 16) / 16f);
		var y = unsquishByte() + ((x_ & 15) / 16f);
		
		var ret = new v3d(x - 128,y - 128,0);
		return ret;
	}

	public v3d unsquishV3d() {
		var ret = unsquishV2d();
		ret.vz = unsquishCoord();
		return ret;
	}

	/// <summary>
	/// Reads one player in squishPlayer's order and installs the cached player object under its
	/// number and at the given teamPos. Only the first section's position is read; each later
	/// section starts where the run built so far places the player at that section's time. Start
	/// position and velocity are then taken from the rebuilt run at time 0.
	/// </summary>
	public void unsquishPlayer(cTeam team, int teamPos) {
		var playerNum = unsquishByte();
		var player = team.playerCache[playerNum];

		player.blockerNum = unsquishByte();
		player.debugMarkee = unsquish();
		player.debugMarkSort = unsquishByte();
		player.freshness = unsquishFloat();

		team.players[player.playerNum] = player;
		
		team.teamPos[teamPos] = player;
		player.teamPos = teamPos;
		player.playerMoved = false;
		var run = player.run;
		
		run.numSections = 0;
		
		var sz = unsquishByte();

		run.stop = unsquishFloat();
		
		run.sections = new List<cRunSection>();
		
		v3d pos = unsquishV2d();
		
		for (var i = 0; i < sz; ++i) {
			var time = unsquishFloat();
			if (i > 0) {
				pos = cRun.position(run, time);
			}
			var vel = unsquishV2d();
			var acc = unsquishV2d();
			run.sections.Add(
				new cRunSection(
					time, 
					pos, 
					vel, 
					acc
					)
				);
			run.numSections++;
		}
		
		player.startPosition = player.getPosition(0);
		player.startVelocity = player.getVelocity(0);
	}

	/// <summary>
	/// Resets squishIdx and reads back, in squishState's order, into the given match. Both teams'
	/// players and teamPos maps are replaced, so afterwards only the eleven players read per side
	/// are in them. The ball's curve starts from the restored position and velocity.
	/// </summary>
	public void unsquishState (cMatch match) {
		squishIdx = 0;
		// Pack booleans with bitwise operators
		var currentPeriodBit = 1 << 0;
		var homeInPlayBit = 1 << 1;
		var nextHomeInPlayBit = 1 << 2;
		var prevHomeInPlayBit = 1 << 3;

		var squashMatch = match;

		var ht = squashMatch.teams["home"];
		var at = squashMatch.teams["away"];
		
		squashMatch.time = unsquishFloat();
		squashMatch.nextStateTime = unsquishFloat();
		squashMatch.prevStateTime = unsquishFloat();
		
		var bools = unsquish();

		// Only periods 0 and 1 can be restored.
		squashMatch.currentPeriod = (bools & currentPeriodBit) == 0 ? 0 : 1;
		squashMatch.teamInPlay = (bools & homeInPlayBit) == 0 ? "home" : "away";
		squashMatch.nextTeamInPlay = ((bools & nextHomeInPlayBit) == 0 ? "home" : "away");
		squashMatch.prevTeamInPlay = ((bools & prevHomeInPlayBit) == 0 ? "home" : "away");
		soccerEngine.rand.seed = unsquish();
		squashMatch.engineState = unsquishByte();
		squashMatch.nextEngineState = unsquishByte();
		squashMatch.prevEngineState = unsquishByte();

		squashMatch.playerOnBall = unsquishByte();

		squashMatch.nextPlayerOnBall = unsquishByte();

		squashMatch.prevPlayerOnBall = unsquishByte();
		squashMatch.action = unsquishByte();

		squashMatch.prevAction = unsquishByte();
		ht.players = new Dictionary<int, cPlayer>();
		ht.teamPos = new Dictionary<int, cPlayer>();
		at.players = new Dictionary<int, cPlayer>();
		at.teamPos = new Dictionary<int, cPlayer>();

		for (var i = 0; i < 11; i++) {
			unsquishPlayer(ht, i + 1);
			unsquishPlayer(at, i + 1);
		}
		
		var ball = squashMatch.ball;

		var playerNum = unsquishByte();
		if (playerNum != 0) {
			var homeAway = unsquishHomeAway();
			ball.player = match.teams[homeAway].playerCache[playerNum];
			ball.playerZPos0 = unsquishCoord();
			ball.playerZPos1 = unsquishCoord();
		} else {
			ball.player = null;
		}
		
		ball.startPosition = unsquishV3d();
		ball.startVelocity = unsquishV3d();
		
		ball.movement.numSections = unsquishByte();
		
		ball.movement.friction = unsquishFloat();
		ball.movement.airFriction = unsquishFloat();
		ball.movement.vInitPosition = ball.startPosition;
		ball.movement.vInitVelocity = ball.startVelocity;
		ball.movement.curveSections = new List<cCurveSection>();
		for (var i = 0; i < ball.movement.numSections; ++i) {
			// C# evaluates constructor arguments left to right, so the reads follow the t, pos,
			// vel, force order that squishState writes.
			var section = new cCurveSection(
				unsquishFloat(),
				unsquishV3d(),
				unsquishV3d(),
				unsquishV3d()
			);
			ball.movement.curveSections.Add(section);
		}
	}


	/// <summary>
	/// Loads the debug state interval seconds back, or the last debug state if none covers that
	/// time. It then restarts the main history with that state as its only entry.
	/// </summary>
	public void debugBack(float interval) {
		var debugJump = time - interval;
		loadStateFromDebugHistory(debugJump);
		historyLength = 0;
		saveState();
		debugTime = currentState.time;

	}

	/// <summary>
	/// Does nothing when the file is absent. Otherwise it restores the squished state and makes it
	/// the only history entry.
	/// </summary>
	public void loadStateFromDisc() {
		if (File.Exists(debugLoadFile)) {
			squishArray = File.ReadAllText(debugLoadFile);
			unsquishState(this);
			//trim history 
			historyLength = 0;
			saveState();
			debugTime = currentState.time;
		}
	}

	/// <summary>
	/// Replaces the file's contents with the current state's hex text.
	/// </summary>
	public void saveStatetoDisc() {
		squishState();
		var val = debugLoadFile;
		
		File.Delete(val);
		File.AppendAllText(val, squishArray);
	}

	public void deleteLoadFile() {
		if (File.Exists(debugLoadFile)) {
			File.Delete(debugLoadFile);
		}
	}

	/// <summary>
	/// Writes every debug state in turn to a replay file, each prefixed with its length as four hex
	/// digits from squish. Because each state is loaded before it is written, the match is left on
	/// the last debug state.
	/// </summary>
	public void saveMatchToDisc() {
		var path = @"C:\Users\devuser\Downloads\replayMatch.txt";
        File.Delete(path);
		var count = debugStateHistory.Count;
		
		for (var i = 0; i < count; i++) {
			var state = debugStateHistory[i];
			loadState(state);
			squishState();
			var arr = squishArray;
			squishArray = string.Empty;
			squish(arr.Length);
			File.AppendAllText(path, squishArray);
			File.AppendAllText(path, arr);
		}
	}

	/// <summary>
	/// Reads the same single-state file as loadStateFromDisc and behaves identically.
	/// </summary>
	public void loadMatchFromDisc() {
		if (File.Exists(debugLoadFile)) {
			squishArray = File.ReadAllText(debugLoadFile);
			unsquishState(this);
			//trim history 
			historyLength = 0;
			saveState();
			debugTime = currentState.time;
		}
	}


	/// <summary>
	/// Bit masks for a packed flag field; the first four equal the masks that squishState and
	/// unsquishState build locally.
	/// </summary>
	public class squishBits
        {
            public const int currentPeriod = 1 << 0;
            public const int teamInPlay = 1 << 1;
            public const int nextTeamInPlay = 1 << 2;
            public const int prevTeamInPlay = 1 << 3;
            public const int resetTimers = 1 << 4;
            public const int slowHome = 1 << 5;
            public const int slowAway = 1 << 6;
            public const int truncated = 1 << 7;
            public const int passAction = 1 << 8;
            public const int playerNums = 1 << 9;
            public const int abilityUsed = 1 << 10;
            public const int abilityUsed2 = 1 << 11;
            public const int visionRunner = 1 << 12;
        }
}
