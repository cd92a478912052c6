/*
 * Snapshot of the match engine held as plain public fields: clock, period and seed, the current
 * engine state with its info dictionary, team and player on the ball, the same set for the next
 * scheduled and the previous state, and nested saved states per team, ball, referee, physio and
 * medics.
 */
using System.Collections.Generic;

// One saved engine state: what cMatch.saveState writes and loadState reads back.
public class cState {
	public const int PLAY_ON = 1;
	public const int TACKLE = 13;
	public const int SAVE_ATTEMPT = 62;

	public int stateCount;
	public float time;
	public int currentPeriod;
	public int seed;
	public int engineState;
	public Dictionary<string, object> engineStateInfo;
	public string teamInPlay;
	public int playerOnBall;
	public int action;
	public float nextStateTime;
	public int nextEngineState;
	public Dictionary<string, object> nextEngineStateInfo;
	public string nextTeamInPlay;
	public int nextPlayerOnBall;
	public float prevStateTime;
	public int prevEngineState;
	public Dictionary<string, object> prevEngineStateInfo;
	public string prevTeamInPlay;
	public int prevPlayerOnBall;
	public int prevAction;
	public Dictionary<string, cTeamState> teams;
	public cBall.cBallState ball;
	public cReferee.cRefereeState referee;
	public cPhysio.cPhysioState physio;
	public cMedic.cMedicState medics;
}
