// One live match: the engine's parts and the match they run. SeController builds one per match.
public class cSoccerEngine {
	public enum chargeType { BALL_POS }
	// Read as int beside cShotType, so PEN keeps cShotType.PENALTY's value.
	public enum specialShotTypes { PEN = cShotType.PENALTY }
	public enum celebTypes { DEFAULT }

	public cRand rand = new cRand();
	public cMatch match;
	public cMatchSetup matchSetup;
	public cPlaces places;
	public cMovement movement;
	public cInjuries injuries;
	public cMatchStats matchStats;
	public SeController seController;

	// Game.instance.g_fixInfo must hold the fixture (Game.LoadFixtureToSE); cMatch.init seeds rand
	// again from its seed.
	public cSoccerEngine(SeController seController, int seed) {
		this.seController = seController;
		rand.setSeed(seed);
		matchSetup = new cMatchSetup();
		places = new cPlaces(matchSetup);
		movement = new cMovement(this);
		injuries = new cInjuries();
		injuries.soccerEngine = this;
		matchStats = new cMatchStats();
		// The players' first states read match.time, so match is set before init.
		match = new cMatch();
		match.init(matchSetup, this);
	}

	public string otherTeam(string homeAway) {
		return homeAway == "home" ? "away" : "home";
	}

	// Whether pos lies in the penalty area that a side with this goal direction attacks.
	public bool inPenaltyArea(v3d pos, int goalDirection) {
		cRect box = places.penaltyArea[cGameutil.convertGoalDir(goalDirection, 1, 0)];
		return pos.vx >= box.topLeft.vx && pos.vx <= box.bottomRight.vx && pos.vy >= box.topLeft.vy && pos.vy <= box.bottomRight.vy;
	}
}
