/*
 * Models one footballer in a match simulation. It turns skewed attributes and fatigue into speed
 * and acceleration limits, predicts where and when a player can reach a moving ball, scores the
 * possible actions for the player on the ball and then carries out the one chosen. Control starts
 * in orchestrate, which settles pending fouls or offsides and then asks selectAction for the best
 * options dictionary; the get...Score methods append to a shared decisionScores list and raise a
 * one-element highScore array. The action methods kick the shared match ball, plan runs through
 * move and setRun, and resolve who reaches the ball through interceptFreeBallNew and
 * interceptPointGen, returning a cPlayResult that describes the next engine state. Each state
 * allows one planned run per player: prepareNextState starts a fresh run, setRun accepts only the
 * first, and removeRun brings back the previous one so a caller can re-plan, while saveState and
 * loadState copy the per-state fields.
 */
using System;
using System.Collections.Generic;

public class cPlayer
{
	/// <summary>
	/// Its only member takes its value from cTransition.EXACT_SPEED.
	/// </summary>
	public enum runType { INSTRUCTION = cTransition.EXACT_SPEED }
	/// <summary>
	/// Result of interceptPointGen. player0 reaches the ball first and player1 is an opponent
	/// contesting the same point; index0 is the ball sample where player0 gets there and index1 the
	/// sample where the search stopped. When nobody reaches the ball player0 is null, and collInfo
	/// holds the collision that ended the flight if there was one.
	/// </summary>
	public class cInterceptPointGenResult
	{
		/// <summary>
		/// Sample indices where the ball was low enough to be played, filled from the front; slots
		/// past the used count keep their default of 0.
		/// </summary>
		public int[] idxList;
		public cPlayer player0;
		public cPlayer player1;
		public int index0;
		public int index1;
		/// <summary>
		/// This is the ball's own posList array, so the next path generated on the ball writes over
		/// it.
		/// </summary>
		public v3d[] ballPoints;
		/// <summary>
		/// Set only on the path where the ball left the box without anyone reaching it first.
		/// </summary>
		public cCollisionInfo collInfo;

		public cInterceptPointGenResult()
		{
		}
	}

	/// <summary>
	/// One candidate action: score ranks it in selectAction and options is the dictionary passed to
	/// the matching action method; every options dictionary built in this class carries an "action"
	/// key.
	/// </summary>
	public class cDecisionScore
	{
		public float score;
		public Dictionary<string, object> options;

		public cDecisionScore(float score, Dictionary<string, object> options)
		{
			this.score = score;
			this.options = options;
		}
	}

	/// <summary>
	/// Opponent entry used by findBestDribble; angle, measured from the player's sideways normal,
	/// is the sort key for the gap search.
	/// </summary>
	public class cOpponent
	{
		public v3d pos;
		public float angle;
		public int playerNum;

		public cOpponent(v3d pos, float angle, int playerNum)
		{
			this.pos = pos;
			this.angle = angle;
			this.playerNum = playerNum;
		}
	}

	/// <summary>
	/// Outcome of tackle: winner is the player who ends up with the ball, loser the other
	/// challenger.
	/// </summary>
	public class cTackleRes
	{
		public cPlayer winner;
		public cPlayer loser;

		public cTackleRes()
		{
		}
	}

	/// <summary>
	/// Aim chosen by selectShotAim: pos is the target after the skill-scaled error rotation, aimPos
	/// the intended point before it, both in pitch coordinates; errorH and errorV are the rotation
	/// angles actually applied.
	/// </summary>
	public class cShotAimRes
	{
		public v3d pos;
		public float speed;
		public int shotType;
		public v3d aimPos;
		public float errorH;
		public float errorV;
		public float shotError;

		public cShotAimRes()
		{
		}
	}

	/// <summary>
	/// Per-state marking and blocking bookkeeping: copied by saveState and loadState and reset to 0
	/// by prepareNextState.
	/// </summary>
	public int debugMarkee;
	public int debugMarkSort;
	public int blockerNum;
	/// <summary>
	/// Positional type from getPlayerType; updateForm only counts events whose type equals it, so
	/// each player's form reflects the events of his own role.
	/// </summary>
	public int type;
	/// <summary>
	/// Fatigue multiplier: set from fitness in initState and recomputed by calcFreshness, where it
	/// is floored at 0.2; it scales top speed, acceleration and the dribble figures.
	/// </summary>
	public float freshness;
	/// <summary>
	/// Accumulated exertion, grown by updateWorkdone and injuryFreshness and capped at 1 when
	/// calcFreshness reads it.
	/// </summary>
	public float workDone;
	public SeFixtureInfo.SeFixtureInfoTeamData teamInfo;
	public cTeam team;
	public int playerNum;
	public int teamPos;
	public float deadTime;
	public cRun run;
	public cRun oldRun;
	public bool runFromFormation;
	/// <summary>
	/// Where the current state's run begins; move plans from here together with startVelocity, and
	/// prepareNextState advances both to the next state.
	/// </summary>
	public v3d startPosition;
	public v3d startVelocity;
	/// <summary>
	/// True once a run has been set in this state; while true, setRun and move ignore further
	/// requests until removeRun or prepareNextState clears it.
	/// </summary>
	public bool playerMoved;
	/// <summary>
	/// Gait speeds come from cMatchSetup.movements; walkRange and jogRange store the differences
	/// between consecutive gaits.
	/// </summary>
	public float walkSpeed;
	public float jogSpeed;
	public float sprintSpeed;
	public float walkRange;
	public float jogRange;
	public float startTime;
	/// <summary>
	/// Running success and attempt counts for getForm, seeded at 1.5 and 2.5 so the starting ratio
	/// 0.6 gives the neutral form value 6.
	/// </summary>
	public float formSuccess;
	public float formTries;
	/// <summary>
	/// Whole-step adjustment added to form after the ratio, changed only by updateFormAddons.
	/// </summary>
	public float formAddons;
	/// <summary>
	/// Speed of the last planned run as a fraction of maxSpeed, capped at 1; updateWorkdone charges
	/// it and resets it to 0.
	/// </summary>
	public float effort;
	public bool showNameOverride;
	public bool subStarted;
	public SeFixtureInfo.SePlayerInfo playerSetup;
	public SeFixtureInfo.SePlayerInfo attributes;
	public cSoccerEngine soccerEngine;
	/// <summary>
	/// Distance curves for getBestPassScore, indexed by pass length in metres and read through
	/// cGameutil.scoreFromArray; each array alternates breakpoint and value with breakpoints
	/// ascending. The short and mixed curves are -1 at 0 m, 0 at 3 m and 1 from 10 m to 15 or 20 m;
	/// the direct curve stays at 1 from 15 m to 40 m.
	/// </summary>
	public float[] passDistShort;

	public float[] passDistMixed;

	public float[] passDistDirect;

	/// <summary>
	/// Width curves indexed by the receiver's y as a 0 to 1 fraction across the pitch in the
	/// goalDirection frame: both flanks favour the two ends, middle the 0.35 to 0.65 band, and each
	/// single-flank curve one end.
	/// </summary>
	public float[] passSideBothFlanks;

	public float[] passSideMiddle;

	public float[] passSideRightFlank;

	public float[] passSideLeftFlank;

	/// <summary>
	/// Weights for forward and backward pass gain, indexed by the passer's x as a 0 to 1 fraction
	/// of the pitch length. For a backward pass getBestPassScore negates gain × weight, so a 10 m
	/// back pass with weight -2 at fraction 0 costs 20 points while weight 0 between 0.35 and 0.8
	/// costs nothing.
	/// </summary>
	public float[] upfieldShort;

	public float[] downfieldShort;

	public float[] upfieldMixed;

	public float[] downfieldMixed;

	/// <summary>
	/// Back-pass length curve: -1 at 0 m, 0 at 5 m and 1 from 10 m upward.
	/// </summary>
	private float[] backpassDist;

	private List<float> shotDist;

	/// <summary>
	/// Stores references to the team, engine and this player's setup entry; attributes stay empty
	/// until initState fills them, and type starts at 2 until prepareNextState recomputes it.
	/// </summary>
	public cPlayer(cTeam team, SeFixtureInfo.SeFixtureInfoTeamData teamInfo, int playerNum, cSoccerEngine soccerEngine)
	{
		type = 2;
		freshness = 1;
		formSuccess = 1.5f;
		formTries = 2.5f;
		passDistShort = new float[]{0, -1, 3, 0, 10, 1, 15, 1, 25, 0, 100, 0};
		passDistMixed = new float[]{0, -1, 3, 0, 10, 1, 20, 1, 30, 0, 100, 0};
		passDistDirect = new float[]{0, -1, 5, 0, 15, 1, 40, 1, 100, 0};
		passSideBothFlanks = new float[]{0, 1, 0.25f, 0.5f, 0.35f, 0, 0.65f, 0, 0.75f, 0.5f, 100, 1};
		passSideMiddle = new float[]{0, 0, 0.25f, 0, 0.35f, 1, 0.65f, 1, 0.75f, 0, 100, 0};
		passSideRightFlank = new float[]{0, 0, 0.6f, 0, 0.7f, 1, 100, 1};
		passSideLeftFlank = new float[]{0, 1, 0.3f, 1, 0.4f, 0, 100, 0};
		upfieldShort = new float[]{0, 2, 0.25f, 1, 1, 1};
		downfieldShort = new float[]{0, -2, 0.35f, 0, 0.8f, 0, 1, -1};
		upfieldMixed = new float[]{0, 2, 0.25f, 1, 1, 1};
		downfieldMixed = new float[]{0, -2, 0.35f, 0, 0.8f, 0, 1, -1};
		backpassDist = new float[]{0, -1, 5, 0, 10, 1, 100, 1};
		shotDist = new List<float>{0, 1, 18, 0.2f, 28, 0};
		this.soccerEngine = soccerEngine;
		freshness = 1.0f;
		workDone = 0;
		this.teamInfo = teamInfo;
		playerSetup = teamInfo.players[playerNum];
		attributes = new SeFixtureInfo.SePlayerInfo();
		this.team = team;
		this.playerNum = playerNum;
		teamPos = playerNum;
		deadTime = 0;
		// A zero run at the origin so position and velocity queries work before the first state is
		// prepared.
		run = new cRun(new v3d(0, 0, 0), new v3d(0, 0, 0), 0, null);
		oldRun = null;
		runFromFormation = false;
		startPosition = new v3d(0, 0, 0);
		playerMoved = false;
		// The dictionary keys "walk", "jog" and "sprint" must exist in cMatchSetup.movements or
		// construction throws.
		walkSpeed = cMatchSetup.movements["walk"];
		jogSpeed = cMatchSetup.movements["jog"];
		sprintSpeed = cMatchSetup.movements["sprint"];
		walkRange = jogSpeed - walkSpeed;
		jogRange = sprintSpeed - jogSpeed;
		startTime = 0;
		formSuccess = 1.5f;
		formTries = 2.5f;
		formAddons = 0;
		effort = 0;
	}

	/// <summary>
	/// Resets movement state for a kick-off and rebuilds attributes from the setup: every skill
	/// goes through skewAttribute with skew 1.5, so a rating of 10 becomes 0.5^1.5 ≈ 0.354 and 20
	/// becomes 1. Must run before maxSpeed, maxAccel or any decision code, which all read these
	/// 0-to-1 attribute values.
	/// </summary>
	public void initState()
	{
		run = new cRun(new v3d(0, 0, 0), new v3d(0, 0, 0), 0, null);
		startPosition = new v3d(0, 0, 0);
		startVelocity = new v3d(0, 0, 0);
		playerMoved = false;
		// Form blending in getForm counts time from this moment.
		startTime = soccerEngine.match.time;
		SeFixtureInfo.SePlayerInfo info = playerSetup;
		float skew = 1.5f;
		attributes.aerialAbility = skewAttribute(info.aerialAbility, skew);
		attributes.pace = skewAttribute(info.pace, skew);
		attributes.strength = skewAttribute(info.strength, skew);
		attributes.aggression = skewAttribute(info.aggression, skew);
		attributes.composure = skewAttribute(info.composure, skew);
		attributes.concentration = skewAttribute(info.concentration, skew);
		attributes.creativity = skewAttribute(info.creativity, skew);
		attributes.leadership = skewAttribute(info.leadership, skew);
		attributes.movement = skewAttribute(info.movement, skew);
		attributes.positioning = skewAttribute(info.positioning, skew);
		attributes.workRate = skewAttribute(info.workRate, skew);
		attributes.commandOfArea = skewAttribute(info.commandOfArea, skew);
		attributes.distribution = skewAttribute(info.distribution, skew);
		attributes.handling = skewAttribute(info.handling, skew);
		attributes.oneOnOnes = skewAttribute(info.oneOnOnes, skew);
		attributes.shotStopping = skewAttribute(info.shotStopping, skew);
		attributes.flair = skewAttribute(info.flair, skew);
		attributes.marking = skewAttribute(info.marking, skew);
		attributes.tackling = skewAttribute(info.tackling, skew);
		attributes.finishing = skewAttribute(info.finishing, skew);
		attributes.dribbling = skewAttribute(info.dribbling, skew);
		attributes.longshots = skewAttribute(info.longshots, skew);
		attributes.crossing = skewAttribute(info.crossing, skew);
		attributes.control = skewAttribute(info.control, skew);
		attributes.longPassing = skewAttribute(info.longPassing, skew);
		attributes.passing = skewAttribute(info.passing, skew);
		attributes.corners = skewAttribute(info.corners, skew);
		attributes.freekicks = skewAttribute(info.freekicks, skew);
		attributes.penalties = skewAttribute(info.penalties, skew);
		attributes.stamina = skewAttribute(info.stamina, skew);
		attributes.volleying = skewAttribute(info.volleying, skew);
		attributes.savingPenalties = skewAttribute(info.savingPenalties, skew);
		// Fitness keeps its raw scale because fitnessToFreshness takes breakpoints up to 100 and
		// calcFreshness divides it by 100.
		attributes.fitness = info.fitness;
		freshness = fitnessToFreshness(attributes.fitness);
		float df = 0.5f;
		// Reports the starting fitness, converted back from freshness, to the match stats.
		soccerEngine.matchStats.updateFitness(team.homeAway, playerNum, getFitness());
	}

	/// <summary>
	/// Pulls attr toward 0.5 by the factor bias: attr 0.9 with bias 0.5 gives 0.7, and bias 1
	/// returns attr unchanged.
	/// </summary>
	public float equalise(float attr, float bias = 0.5f, float origin = 0.5f)
	{
		float adjAttr = 0.5f + (attr - 0.5f) * bias;
		return adjAttr;
	}

	/// <summary>
	/// Classifies the player by teamPos and the x of his formation slot (index teamPos - 1):
	/// teamPos 1 gives 1, x under 20 gives 2, x under 80 gives 3 and anything else 4. A teamPos
	/// beyond the formation array gives 3.
	/// </summary>
	public int getPlayerType()
	{
		if (teamPos - 1 >= team.formationMetres.Length)
		{
			return 3;
		}
		float x = team.formationMetres[teamPos - 1].x;
		int playerType = 4;
		if (teamPos == 1)
		{
			playerType = 1;
		}
		else if (x < 20)
		{
			playerType = 2;
		}
		else if (x < 80)
		{
			playerType = 3;
		}
		return playerType;
	}

	/// <summary>
	/// Blends the success ratio (formSuccess / formTries × 10) in from the neutral 6 as time passes
	/// since startTime, fully after 3000 time units because 3000 × 0.02 / 60 = 1, then adds
	/// formAddons and clamps to 3..10. Example: 4 successes in 5 tries give a ratio value of 8, and
	/// with factor 0.5 the form is 6 + 2 × 0.5 = 7.
	/// </summary>
	public float getForm(float time)
	{
		float meanForm = 6;
		if (formTries > 0)
		{
			float result = formSuccess / formTries * 10;
			float factor = System.Math.Min((time - startTime) * 0.02f / 60.0f, 1);
			meanForm = 6 + (result - 6) * factor;
		}
		// The clamp keeps form between 3 and 10 however large formAddons grows.
		meanForm = System.Math.Max(System.Math.Min(meanForm + formAddons, 10), 3);
		return meanForm;
	}

	/// <summary>
	/// Counts an attempt, and a success when asked, only when the event type matches this player's
	/// type; the callers in this class pass 1 for keeper catches and deflections, 2 for dribble
	/// challenges, 3 for passes and long balls and 4 for shots.
	/// </summary>
	public void updateForm(int type, bool success)
	{
		if (this.type == type)
		{
			formTries++;
			if (success)
			{
				formSuccess++;
			}
		}
	}

	public int getPlayerNum()
	{
		return playerNum;
	}

	/// <summary>
	/// Type 1 always adds 1; types 2, 3 and 4 subtract 1, 1 and 2 when rand.Float() exceeds 0.8,
	/// 0.5 and 0.9 respectively; any other type changes nothing.
	/// </summary>
	public void updateFormAddons(int type)
	{
		if (type == 1)
		{
			formAddons++;
		}
		else if (type == 2)
		{
			if (soccerEngine.rand.Float() > 0.8f)
			{
				formAddons--;
			}
		}
		else if (type == 3)
		{
			if (soccerEngine.rand.Float() > 0.5f)
			{
				formAddons--;
			}
		}
		else if (type == 4)
		{
			if (soccerEngine.rand.Float() > 0.9f)
			{
				formAddons -= 2;
			}
		}
	}

	/// <summary>
	/// Walks idxList up to and including position first and returns the list position (not the
	/// sample index) of the first ball point this player can reach, using the same
	/// accelerate-then-cruise model as interceptPoint with time idx × timeStep and a tolerance of
	/// tolerance per sample. If no point qualifies it returns the negated horizontal distance to
	/// the last point tried, which is never positive, so callers test for a result of at least 0.
	/// </summary>
	public float interceptPointList(List<int> idxList, v3d[] posList, int first, float timeStep, float tolerance, float speed = 0)
	{
		float accel = maxAccel();
		v3d position = getPosition();
		v3d velocity = run.vel(0);
		float distance = 0;
		// A speed of 0 means use this player's maxSpeed.
		float pSpeed = speed;
		if (pSpeed == 0)
		{
			pSpeed = maxSpeed();
		}

		for (int i = 0; i <= first; i++)
		{
			int idx = idxList[i];
			v3d vMoveTo = v3d.sub(posList[idx], position, true);
			vMoveTo.vz = 0;
			distance = v3d.length(vMoveTo);
			if (distance == 0)
			{
				return i;
			}
			// Sample time comes from the sample index, so idxList must hold indices into posList
			// taken at timeStep spacing from the launch.
			float t = idx * timeStep;
			// Points that could not be reached even at top speed for the whole time are skipped
			// before the finer kinematic test.
			if (pSpeed * t >= distance)
			{
				float pathLength = 0;
				float speedAlong = 0;
				// Component of the current velocity toward the point, capped at top speed; ts is
				// the time needed to accelerate from it to top speed.
				float dotProd = v3d.dot(vMoveTo, velocity) / distance;
				if (dotProd > pSpeed)
				{
					dotProd = pSpeed;
				}
				float ts = (pSpeed - dotProd) / accel;
				// If top speed is not reached by t the player accelerates the whole time;
				// otherwise he accelerates for ts and then cruises at dotProd + accel × ts.
				if (ts >= t)
				{
					pathLength = dotProd * t + 0.5f * accel * t * t;
				}
				else
				{
					pathLength = dotProd * ts + 0.5f * accel * ts * ts + (t - ts) * (dotProd + accel * ts);
				}
				// The tolerance grows with the sample index, so later points are accepted with
				// more slack.
				if (pathLength + tolerance * idx > distance)
				{
					// speedAlong is the distance along the line covered while braking at full
					// acceleration, computed only when dotProd is negative and otherwise 0; the
					// point counts when distance exceeds it.
					if (dotProd < 0)
					{
						ts = (pSpeed + dotProd) / accel;
						if (ts >= t)
						{
							speedAlong = dotProd * t - 0.5f * accel * t * t;
						}
						else
						{
							speedAlong = dotProd * ts - 0.5f * accel * ts * ts + (t - ts) * (dotProd - accel * ts);
						}
					}
					if (distance > speedAlong)
					{
						return i;
					}
				}
			}
		}
		// Only reached when no listed point is reachable; distance then holds the value from the
		// last point examined.
		return -distance;
	}

	/// <summary>
	/// Decides whether this player can stand on ballPos (horizontal distance only) at time t. The
	/// point must lie within the forward reach pathLength + tolerance and, when the player already
	/// runs toward it, not inside the braking reach speedAlong - tolerance, so points he would run
	/// past even while braking at full acceleration are rejected. Example with accel 9, top speed
	/// 9.75, standing still and t = 1: ts ≈ 1.08 is not below t, so pathLength = 0.5 × 9 × 1 = 4.5,
	/// making a point 4 m away reachable and one 6 m away not.
	/// </summary>
	public bool interceptPoint(v3d ballPos, float t, float tolerance)
	{
		float accel = maxAccel();
		float v = maxSpeed();
		v3d position = getPosition();
		v3d velocity = run.vel(0);
		v3d vMoveTo = v3d.sub(ballPos, position, true);
		vMoveTo.vz = 0;
		float distance = v3d.length(vMoveTo);
		if (distance == 0)
		{
			return true;
		}
		// Quick rejection: even running at top speed for all of t would not cover the distance.
		if (v * t >= distance)
		{
			float speedAlong = 0;
			float pathLength = 0;
			float dotProd = v3d.dot(vMoveTo, velocity) / distance;
			if (dotProd > v)
			{
				dotProd = v;
			}
			float ts = (v - dotProd) / accel;
			if (ts >= t)
			{
				pathLength = dotProd * t + 0.5f * accel * t * t;
			}
			else
			{
				pathLength = dotProd * ts + 0.5f * accel * ts * ts + (t - ts) * (dotProd + accel * ts);
			}
			// Forward reach test, widened by tolerance.
			if (pathLength + tolerance > distance)
			{
				// Braking reach only matters when the player already moves toward the point;
				// otherwise speedAlong stays 0 and the last test always passes.
				if (dotProd > 0)
				{
					ts = (v + dotProd) / accel;
					if (ts >= t)
					{
						speedAlong = dotProd * t - 0.5f * accel * t * t;
					}
					else
					{
						speedAlong = dotProd * ts - 0.5f * accel * ts * ts + (t - ts) * (dotProd - accel * ts);
					}
				}
				// A point closer than the minimum travel while braking would be overrun.
				if (speedAlong - tolerance < distance)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Like interceptPoint but without the top-speed pre-check and with the braking check always
	/// applied. Instead of a bool it returns (distance - midpoint of braking and forward reach) /
	/// t, 0 when the keeper already stands on the point and -1 when it is out of reach; shoot keeps
	/// the smallest non-negative value to choose the dive sample.
	/// </summary>
	public float interceptPointDive(v3d ballPos, float t, float tolerance)
	{
		float accel = maxAccel();
		float v = maxSpeed();
		v3d position = getPosition();
		v3d velocity = run.vel(0);
		v3d vMoveTo = v3d.sub(ballPos, position, true);
		vMoveTo.vz = 0;
		float distance = v3d.length(vMoveTo);
		if (distance == 0)
		{
			return 0;
		}
		float speedAlong = 0;
		float pathLength = 0;
		float dotProd = v3d.dot(vMoveTo, velocity) / distance;
		if (dotProd > v)
		{
			dotProd = v;
		}
		float ts = (v - dotProd) / accel;
		if (ts >= t)
		{
			pathLength = dotProd * t + 0.5f * accel * t * t;
		}
		else
		{
			pathLength = dotProd * ts + 0.5f * accel * ts * ts + (t - ts) * (dotProd + accel * ts);
		}
		if (pathLength + tolerance > distance)
		{
			// The braking reach is taken whatever the sign of dotProd here, unlike interceptPoint.
			ts = (v + dotProd) / accel;
			if (ts >= t)
			{
				speedAlong = dotProd * t - 0.5f * accel * t * t;
			}
			else
			{
				speedAlong = dotProd * ts - 0.5f * accel * ts * ts + (t - ts) * (dotProd - accel * ts);
			}
			if (speedAlong - tolerance < distance)
			{
				// Offset from the middle of the reachable band, per second of available time.
				return (distance - (pathLength + speedAlong) / 2) / t;
			}
		}
		return -1;
	}

	/// <summary>
	/// Steps the projectile forward by timeStep, writing each position into the ball's posList, and
	/// stops at the first of: a boundary collision as the ball leaves the 52 × 39 box, a player
	/// from players able to reach a point below 2.5 m, or step 599. The first player found becomes
	/// player0, later entries in players may replace him with a nearer teammate and supply player1,
	/// the nearest reaching opponent. Tolerance passed on is tolerance × idx, so later points are
	/// easier to reach.
	/// </summary>
	public cInterceptPointGenResult interceptPointGen(p3d projectile, List<cPlayer> players, float timeStep, float tolerance, string pruneUp = "")
	{
		cMatch match = soccerEngine.match;
		// At most one index is stored per step and the loop returns by step 599, so 6000 slots are
		// more than enough.
		int[] idxList = new int[6000];
		int idxListCount = 0;
		v3d vPos = v3d.clone(projectile.vInitPosition);
		// Slot 0 of the shared buffer gets the launch point; each step writes slot idx.
		v3d[] ballPoints = match.ball.posList;
		v3d.copy(vPos, ballPoints[0]);

		cInterceptPointGenResult result = new cInterceptPointGenResult();
		cPlayer player0 = null;
		int index0 = 0;
		cPlayer player1 = null;
		bool meatHit = false;
		int numTeamPlayers = players.Count;
		float maxXyFirstPoint = 52;
		float maxXyOtherPoints = 39;
		float minZValue = 2.5f;
		bool hitFirstPoint = false;

		// When the launch point is already outside the box, the boundary check is skipped for step
		// 1 only, because hitFirstPoint is cleared after every step.
		if (System.Math.Abs(vPos.vx) > maxXyFirstPoint || System.Math.Abs(vPos.vy) > maxXyOtherPoints)
		{
			hitFirstPoint = true;
		}
		int idx = 1;
		float tracker = timeStep;
		while (true)
		{
			meatHit = false;
			vPos = projectile.position(tracker);
            // Cap on the search: returns with no player and no collision information.
            if(idx > 598)
            {
                result.player0 = null;
                result.collInfo = null;
                result.idxList = idxList;
                result.ballPoints = ballPoints;
                return result;
            }
			v3d.copy(vPos, ballPoints[idx]);

			// While pruneUp is set and the ball is still rising, the team named by pruneUp is
			// ignored and "both" ignores everybody; the first step with non-positive vertical
			// velocity clears it for the rest of the flight.
			if (pruneUp != string.Empty)
			{
				v3d vel = projectile.velocity(tracker);
				if (vel.vz <= 0)
				{
					pruneUp = string.Empty;
				}
			}
			// Out-of-play box: |x| over 52 or |y| over 39.
			if (System.Math.Abs(vPos.vx) > maxXyFirstPoint || System.Math.Abs(vPos.vy) > maxXyOtherPoints)
			{
				if (!hitFirstPoint)
				{
					v3d[] bpTemp = {ballPoints[idx - 1], vPos};
					// Only the segment from the previous sample to this one is tested for a
					// collision, with its start time set to tracker - timeStep.
					cCollisionInfo collInfo = p3d.collidePoints(bpTemp, match.ball, 2, true, timeStep, tracker - timeStep);
					if (collInfo != null)
					{
						// A player who already reached an earlier point takes precedence over the
						// collision, and index1 marks this step.
						if (player0 != null)
						{
							result.player0 = player0;
							result.player1 = player1;
							result.index0 = index0;
							result.index1 = idx;
							result.idxList = idxList;
							result.ballPoints = ballPoints;
						}
						else
						{
							result.player0 = null;
							result.collInfo = collInfo;
							result.idxList = idxList;
							result.ballPoints = ballPoints;
						}
						return result;
					}
				}
			}
			// From here on any later exit from the box is checked for a collision.
			hitFirstPoint = false;
			// Only low points count as playable, and none while pruneUp is "both".
			if (vPos.vz < minZValue && pruneUp != "both")
			{
				idxList[idxListCount++] = idx;
				for (int j = 0; j < numTeamPlayers; j++)
				{
					cPlayer captain = players[j];
					// Once player0 is chosen, his teammates are skipped so only player0 himself or
					// opponents are tested.
					if (player0 != null && captain != player0 && player0.team == captain.team)
					{
						continue;
					}
					// Skips the team named by pruneUp while the ball is still rising.
					if (captain.team.homeAway == pruneUp)
					{
						continue;
					}
					if (captain.interceptPoint(vPos, tracker, tolerance * idx))
					{
						// A keeper (teamPos 1) only counts where inPenaltyArea accepts the point
						// for -goalDirection of his team.
						if (captain.teamPos != 1 || soccerEngine.inPenaltyArea(vPos, -captain.team.goalDirection))
						{
							if (player0 == null)
							{
								index0 = idx;
								meatHit = true;
								player0 = captain;
								// The keeper's distance is reduced by 3 so nearby outfield
								// teammates must be clearly closer to take the ball from him.
								float distToBall = v3d.dist(vPos, captain.getPosition());
								if (captain.teamPos == 1)
								{
									distToBall -= 3;
								}
								// One pass over the remaining players: a teammate nearer the ball
								// who can also reach it takes over player0, and the nearest
								// reaching opponent becomes player1.
								float player1Dist = 10000;
								for (int k = j + 1; k < numTeamPlayers; k++)
								{
									cPlayer follower = players[k];
									float followerDist = v3d.dist(vPos, follower.getPosition());
									if (player0.team == follower.team)
									{
										if (followerDist < distToBall && follower.interceptPoint(vPos, tracker, tolerance * idx))
										{
											distToBall = followerDist;
											player0 = follower;
										}
									}
									else if (followerDist < player1Dist && follower.interceptPoint(vPos, tracker, tolerance * idx))
									{
										player1Dist = followerDist;
										player1 = follower;
									}
								}
								// An opponent who reaches the same first point ends the player
								// loop at once.
								if (player1 != null)
								{
									break;
								}
							}
							else if (captain == player0)
							{
								meatHit = true;
							}
							else
							{
								// An opponent who only reaches the ball at a later step ends the
								// search here, but the check below clears player1 because idx is
								// past index0.
								player1 = captain;
								break;
							}
						}
					}
				}
			}
			// Stop when an opponent contests, when player0 no longer reaches the current point, or
			// after step 400; index1 then marks where player0's reachable window ended.
			if (player1 != null || player0 != null && (!meatHit || idx > 400))
			{
				// player1 is kept only when found on the same step as index0.
				if (idx > index0)
				{
					player1 = null;
				}
				result.player0 = player0;
				result.player1 = player1;
				result.index0 = index0;
				result.index1 = idx;
				result.idxList = idxList;
				result.ballPoints = ballPoints;
				return result;
			}
			tracker += timeStep;
			idx++;
		}
	}

	/// <summary>
	/// Single-player version returning a dictionary: "hit" tells whether this player reaches a
	/// point below 2.5 m before the ball leaves the box, "idxList" lists the low sample indices
	/// seen and "ballPoints" is the shared posList. It does not test for a collision; leaving the
	/// box simply ends it with hit false.
	/// </summary>
	public Dictionary<string, object> interceptPointGenSingle(p3d projectile, float timeStep, float tolerance = 0, bool pruneUp = false)
	{
		List<int> idxList = new List<int>();
		v3d vPos = v3d.clone(projectile.vInitPosition);
		v3d[] ballPoints = soccerEngine.match.ball.posList;
		v3d.copy(vPos, ballPoints[0]);

		float maxXyFirstPoint = 52;
		float maxXyOtherPoints = 39;
		float maxZValue = 2.5f;
		bool hitFirstPoint = false;

		if (System.Math.Abs(vPos.vx) > maxXyFirstPoint || System.Math.Abs(vPos.vy) > maxXyOtherPoints)
		{
			hitFirstPoint = true;
		}

		int idx = 1;
		float tracker = timeStep;
		while (true)
		{
			vPos = projectile.position(tracker);
			v3d.copy(vPos, ballPoints[idx]);

			// Here pruneUp only holds back the reach test while the ball is still rising.
			if (pruneUp)
			{
				v3d vel = projectile.velocity(tracker);
				if (vel.vz <= 0)
				{
					pruneUp = false;
				}
			}
			if (System.Math.Abs(vPos.vx) > maxXyFirstPoint || System.Math.Abs(vPos.vy) > maxXyOtherPoints)
			{
				if (!hitFirstPoint)
				{
					Dictionary<string, object> result = new Dictionary<string, object>();
					result.Add("hit", false);
					result.Add("idxList", idxList);
					result.Add("ballPoints", ballPoints);
					return result;
				}
			}
			else
			{
				// hitFirstPoint is cleared only once the ball is inside the box, so a ball
				// launched from outside is ignored until it comes in.
				hitFirstPoint = false;
			}
			// Every low sample is recorded even when the player cannot reach it, because
			// checkInterception scans the same list for opponents.
			if (vPos.vz < maxZValue && !pruneUp)
			{
				idxList.Add(idx);
				if (interceptPoint(vPos, tracker, tolerance * idx))
				{
					Dictionary<string, object> result = new Dictionary<string, object>();
					result.Add("hit", true);
					result.Add("idxList", idxList);
					result.Add("ballPoints", ballPoints);
					return result;
				}
			}
			tracker += timeStep;
			idx++;
		}
	}

	/// <summary>
	/// Time for this player to reach vPoint (3D distance), starting from his current speed toward
	/// it: accelerate to top speed and then cruise, or solve the quadratic when the point comes
	/// first. Example: standing, accel 9, top speed 9.75 gives ts ≈ 1.083 and modSpeed ≈ 5.28, so
	/// 20 m takes 1.083 + 14.72 / 9.75 ≈ 2.59 s while 4 m takes √72 / 9 ≈ 0.94 s.
	/// </summary>
	public float getInterceptPointTime(v3d vPoint)
	{
		float accel = maxAccel();
		float maxSpeed_ = maxSpeed();
		v3d vMoveTo = v3d.sub(vPoint, getPosition(), true);
		float distance = v3d.length(vMoveTo);
		if (distance == 0)
		{
			return 0;
		}
		// After scaling, vMoveTo is a unit vector, so dotProd is the speed already directed at the
		// point.
		v3d.scale(vMoveTo, 1 / distance, false);
		float dotProd = v3d.dot(getVelocity(0), vMoveTo);
		float ts = (maxSpeed_ - dotProd) / accel;
		// When the player is faster than top speed ts is negative; flipping ts and accel models
		// slowing down to top speed.
		if (ts < 0)
		{
			ts *= -1;
			accel *= -1;
		}
		float modSpeed = ts * dotProd + 0.5f * accel * ts * ts;
		float t = 0;
		// modSpeed is the distance covered by the end of the speed change; points farther away add
		// a cruise at top speed.
		if (modSpeed < distance)
		{
			t = ts + (distance - modSpeed) / maxSpeed_;
		}
		else
		{
			t = (-dotProd + (float) System.Math.Sqrt(dotProd * dotProd + 2 * accel * distance)) / accel;
		}
		return t;
	}

	/// <summary>
	/// Finds where this player's current run will be when a kick from ballPos arrives, by three
	/// rounds of fixed-point iteration. Each round takes the run position at time t, sets the kick
	/// speed from its distance (minSpeed at 0 m rising linearly to maxSpeed at 60 m), and solves d
	/// = speed × (1 - e^(-w t)) / w for t with w = 0.06 / ball mass.
	/// </summary>
	public v3d receiveBall(v3d ballPos, float minSpeed, float maxSpeed)
	{
		float t = 0;
		v3d vPosition = null;
		for (int n = 0; n < 3; n++)
		{
			vPosition = cRun.position(run, t);
			v3d vMoveTo = v3d.sub(ballPos, vPosition, true);
			float distance = v3d.getLengthXY(vMoveTo);
			// Same speed rule as calcKick, so the predicted arrival matches the kick that pass and
			// the pass scorers later build.
			float testKickSpeed = minSpeed + distance / 60 * (maxSpeed - minSpeed);
			float airFriction = 0.06f;
			float w = airFriction / soccerEngine.match.ball.movement.mass;
			float i = 1 - distance * w / testKickSpeed;
			if (i <= 0.1f)
			{
				i = 0.1f;
			}
			// The floor of 0.1 on the log argument keeps t finite (at most ln 10 / w) when drag
			// would stop the ball before it reaches the player.
			t = -(float) System.Math.Log(i) / w;
		}
		return vPosition;
	}

	/// <summary>
	/// Maps an attribute index to its field name. The shared table is tried first, so 0 always
	/// gives aggression; the keeper and outfield tables reuse indices 10 to 16 for different
	/// attributes, and an unknown index gives string.Empty.
	/// </summary>
	public string indexToName(int index, bool isKeeper)
	{
		Dictionary<int, string> DICT_ATTRIBS = new Dictionary<int, string>()
		{
			{0, "aggression"},
			{1, "composure"},
			{2, "concentration"},
			{4, "pace"},
			{5, "strength"},
			{6, "aerialAbility"},
			{8, "leadership"}
		};

		Dictionary<int, string> DICT_ATTRIBS_OUTFIELD = new Dictionary<int, string>()
		{
			{0, "aggression"},
			{7, "flair"},
			{10, "marking"},
			{11, "tackling"},
			{12, "positioning"},
			{13, "creativity"},
			{14, "movement"},
			{15, "finishing"},
			{16, "dribbling"},
			{17, "longshots"},
			{18, "crossing"},
			{19, "control"},
			{20, "longPassing"},
			{21, "passing"},
			{22, "corners"},
			{23, "freekicks"},
			{24, "penalties"},
			{25, "stamina"},
			{27, "workrate"}
		};

		Dictionary<int, string> DICT_ATTRIBS_KEEPER = new Dictionary<int, string>()
		{
			{10, "commandOfArea"},
			{11, "distribution"},
			{12, "handling"},
			{13, "oneOnOnes"},
			{14, "shotStopping"},
			{15, "positioning"},
			{16, "savingPenalties"}
		};

		if (DICT_ATTRIBS.ContainsKey(index))
		{
			return DICT_ATTRIBS[index];
		}
		Dictionary<int, string> dict = DICT_ATTRIBS_OUTFIELD;
		if (isKeeper)
		{
			dict = DICT_ATTRIBS_KEEPER;
		}
		if (dict.ContainsKey(index))
		{
			return dict[index];
		}
		return string.Empty;
	}

	/// <summary>
	/// Divides a 0-to-20 rating by 20 and raises it to skew; with skew 1.5 a rating of 10 gives
	/// 0.5^1.5 ≈ 0.354, pulling middling ratings toward 0.
	/// </summary>
	public float skewAttribute(float attr, float skew)
	{
		attr /= 20;
		return (float) System.Math.Pow(attr, skew);
	}

	/// <summary>
	/// Recomputes freshness from scratch as fitness / 100 - (1 - staminaMod) × workDone, floored at
	/// 0.2, and reports the converted fitness to the match stats. Example: fitness 90, stamina 1
	/// (staminaMod 0.85) and workDone 0.5 give 0.9 - 0.15 × 0.5 = 0.825.
	/// </summary>
	public void calcFreshness()
	{
		// staminaMod runs from 0.82 to 0.85 with the skewed stamina and is fixed at 0.96 for
		// teamPos 1, so that player tires at most about a quarter as fast.
		float staminaMod = 0.82f + 0.03000003f * attributes.stamina;
		if (teamPos == 1)
		{
			staminaMod = 0.96f;
		}
		if (workDone > 1)
		{
			workDone = 1;
		}
		// Capping workDone at 1 above bounds the fatigue loss at 1 - staminaMod.
		freshness = attributes.fitness / 100 - (1 - staminaMod) * workDone;
		if (freshness < 0.2f)
		{
			freshness = 0.2f;
		}
		soccerEngine.matchStats.updateFitness(team.homeAway, playerNum, getFitness());
	}

	/// <summary>
	/// Adds timeTaken / 5000 × effort⁴, so exertion rises very steeply with speed: 100 time units
	/// at full effort add 0.02, at half effort only 0.00125.
	/// </summary>
	public void updateWorkdone(float timeTaken)
	{
		float lowerLimit = 5000;
		workDone += timeTaken / lowerLimit * (float) System.Math.Pow(effort, 4.0);
		// effort is cleared so the same planned run is not charged again.
		effort = 0;
	}

	/// <summary>
	/// Adds amount / (1 - staminaMod) to workDone, so the next calcFreshness drops freshness by
	/// about amount, unless the workDone cap cuts it short. Example: staminaMod 0.85 and amount
	/// 0.075 add 0.5 to workDone, costing 0.075 freshness.
	/// </summary>
	public void injuryFreshness(float amount)
	{
		float staminaMod = 0.82f + 0.03000003f * attributes.stamina;
		workDone += amount / (1 - staminaMod);
	}

	/// <summary>
	/// Fitness to freshness through breakpoints 0→0, 78.5→0.85, 85→0.92 and 100→1.
	/// </summary>
	public float fitnessToFreshness(float fitness)
	{
		float[] fitnessCurve = new float[]{0, 0, 78.5f, 0.85f, 85, 0.92f, 100, 1};
		float val = cGameutil.scoreFromArray(fitness, fitnessCurve);
		return val;
	}

	/// <summary>
	/// Same breakpoint pairs swapped, mapping freshness back onto the fitness scale for the match
	/// stats.
	/// </summary>
	public float getFitness()
	{
		float[] fitnessCurve = new float[]{0, 0, 0.85f, 78.5f, 0.92f, 85, 1, 100};
		float val = cGameutil.scoreFromArray(freshness, fitnessCurve);
		return val;
	}

	/// <summary>
	/// Acceleration between 8 and 10 from an equal mix of pace and strength, then scaled by 0.4 +
	/// 0.6 × freshness. Example: pace and strength 0.5 give 9, which at freshness 0.4 becomes 9 ×
	/// 0.64 = 5.76.
	/// </summary>
	public float maxAccel()
	{
		float accelPaceLow = 8;
		float accelPaceHigh = 10;
		float accelPaceWeight = 0.5f;
		float accelFreshLow = 0.4f;
		float maxAccel = accelPaceLow + (accelPaceHigh - accelPaceLow) * (attributes.pace * accelPaceWeight + attributes.strength * (1 - accelPaceWeight));
		maxAccel *= accelFreshLow + (1 - accelFreshLow) * freshness;
		return maxAccel;
	}

	/// <summary>
	/// Top speed from 8.5 to 11 by pace, scaled by 0.6 + 0.4 × freshness: pace 0.5 gives 9.75 fresh
	/// and 7.8 at freshness 0.5.
	/// </summary>
	public float maxSpeed()
	{
		float speedPaceLow = 8.5f;
		float speedPaceHigh = 11;
		float speedFreshLow = 0.6f;
		float maxSpeed = speedPaceLow + (speedPaceHigh - speedPaceLow) * attributes.pace;
		maxSpeed *= speedFreshLow + (1 - speedFreshLow) * freshness;
		return maxSpeed;
	}

	/// <summary>
	/// maxSpeed, which already includes freshness, times 0.8 to 0.9 by dribbling and times
	/// freshness again: pace 0.5, dribbling 0.5 and freshness 1 give 9.75 × 0.85 ≈ 8.29.
	/// </summary>
	public float dribbleSpeed()
	{
		float low = 0.8f;
		float high = 0.9f;
		return maxSpeed() * (low + (high - low) * attributes.dribbling) * freshness;
	}

	/// <summary>
	/// How far ahead of his forward speed the ball is pushed: 2 m when dribbling × freshness is 0,
	/// down to 0.5 m when it is 1.
	/// </summary>
	public float dribbleKickLength()
	{
		float low = 0.5f;
		float high = 2;
		return high - (high - low) * attributes.dribbling * freshness;
	}

	/// <summary>
	/// Largest random offset of a dribble touch: 3 m down to 1.2 m as dribbling × freshness rises;
	/// dribble also caps it at the kick length.
	/// </summary>
	public float dribbleError()
	{
		float low = 1.2f;
		float high = 3;
		return high - (high - low) * attributes.dribbling * freshness;
	}

	/// <summary>
	/// Writes the per-state fields into oldState, reusing it and passing its run as the copy target
	/// when given, or into new objects otherwise; attributes and teamInfo are not part of the
	/// snapshot.
	/// </summary>
	public cPlayerState saveState(cPlayerState oldState)
	{
		cPlayerState state = oldState;
		if (state == null)
		{
			state = new cPlayerState();
		}
		state.playerNum = playerNum;
		state.teamPos = teamPos;
		if (oldState != null)
		{
			state.run = cRun.copy(run, state.run);
		}
		else
		{
			state.run = cRun.copy(run, null);
		}
		state.deadTime = deadTime;
		state.freshness = freshness;
		state.startTime = startTime;
		state.formSuccess = formSuccess;
		state.formTries = formTries;
		state.formAddons = formAddons;
		state.workDone = workDone;
		state.blockerNum = blockerNum;
		state.debugMarkee = debugMarkee;
		state.debugMarkSort = debugMarkSort;
		return state;
	}

	/// <summary>
	/// Restores a saveState snapshot, taking a cRun.copy of its run, deriving startPosition and
	/// startVelocity from that run at time 0, and clearing playerMoved so a new run can be set.
	/// </summary>
	public void loadState(cPlayerState state)
	{
		playerNum = state.playerNum;
		teamPos = state.teamPos;
		run = cRun.copy(state.run, null);
		startPosition = cRun.position(run, 0);
		startVelocity = cRun.velocity(run, 0, false);

		deadTime = state.deadTime;
		freshness = state.freshness;
		playerMoved = false;
		startTime = state.startTime;
		formSuccess = state.formSuccess;
		formTries = state.formTries;
		formAddons = state.formAddons;
		workDone = state.workDone;
		blockerNum = state.blockerNum;
		debugMarkee = state.debugMarkee;
		debugMarkSort = state.debugMarkSort;
	}

	/// <summary>
	/// Moves the player to where the current run is after nextStateInterval, starts a fresh run
	/// from that position and velocity, clears playerMoved and the per-state debug fields, and
	/// refreshes teamPos and the positional type. It must run between states or move and setRun
	/// keep refusing new runs.
	/// </summary>
	public void prepareNextState(float nextStateInterval, int teamPos)
	{
		// Both are read from the old run before it is replaced on the next lines.
		startPosition = cRun.position(run, nextStateInterval);
		startVelocity = cRun.vel(run, nextStateInterval);
		run = new cRun(startPosition, startVelocity, 0, null);
		playerMoved = false;
		debugMarkSort = 0;
		debugMarkee = 0;
		blockerNum = 0;
		this.teamPos = teamPos;
		type = getPlayerType();
	}

	public v3d getPosition(float interval = 0)
	{
		return cRun.position(run, interval);
	}

	public v3d getStartPosition()
	{
		return startPosition;
	}

	public v3d getVelocity(float interval)
	{
		return cRun.vel(run, interval);
	}

	public void setStartPosition(v3d vStart)
	{
		startPosition = vStart;
	}

	public void setTeamPos(int teamPos)
	{
		this.teamPos = teamPos;
	}

	/// <summary>
	/// Accepts only the first run of a state: the previous run is kept in oldRun for removeRun, and
	/// later calls are ignored while playerMoved is true.
	/// </summary>
	public void setRun(cRun run)
	{
		if (!playerMoved)
		{
			oldRun = this.run;
			this.run = run;
			playerMoved = true;
			runFromFormation = false;
		}
	}

	/// <summary>
	/// Reinstates oldRun and clears playerMoved so the next move or setRun can replace this state's
	/// plan; keeperDive, shoot and interceptFreeBallNew call it before re-planning. Nothing happens
	/// while oldRun is still null, which is only before the first setRun.
	/// </summary>
	public void removeRun()
	{
		if (oldRun != null)
		{
			run = oldRun;
			playerMoved = false;
			runFromFormation = false;
		}
	}

	public bool hasRun()
	{
		return playerMoved;
	}

	/// <summary>
	/// Plans a run from startPosition to v on the ground and returns its duration, at least 0.1;
	/// returns 0 and does nothing if a run is already set. INSTANTANEOUS teleports with a
	/// zero-velocity run, EXACT_SPEED uses cMovement.moveBySpeed at exactSpeed, and every other
	/// transition above INSTANTANEOUS uses moveByTime with time.
	/// </summary>
	public float move(v3d v, int transition = cTransition.INSTANTANEOUS, float exactSpeed = 9, float time = 0, float stopAtEnd = 0)
	{
		v3d vp0 = startPosition;
		v3d vp1 = v3d.flattenZ(v, true);
		float moveTime = time;
		cRun run = null;
		if (!playerMoved)
		{
			// Transition values are compared with >, so INSTANTANEOUS must be the lowest value.
			if (transition > cTransition.INSTANTANEOUS)
			{
				if (transition == cTransition.EXACT_SPEED)
				{
					run = cMovement.moveBySpeed(vp0, vp1, exactSpeed, startVelocity, maxAccel());
				}
				else
				{
					run = cMovement.moveByTime(vp0, vp1, time, startVelocity, maxAccel());
					// For timed runs the speed used for effort is the length of the final
					// section's velocity.
					exactSpeed = v3d.length(run.sections[run.numSections - 1].vel);
				}
				// effort feeds updateWorkdone; capping at 1 keeps faster-than-top-speed plans from
				// costing more than a sprint.
				effort = exactSpeed / maxSpeed();
				if (effort > 1)
				{
					effort = 1;
				}
			}
			else
			{
				// The teleport writes into startPosition itself, so the new run starts exactly at
				// v's x and y.
				v3d.set(startPosition, v.vx, v.vy, 0);
				run = new cRun(startPosition, new v3d(0, 0, 0), 0, null);
			}
			setRun(run);
			// stopAtEnd is applied to this.run, which after setRun is the run built above.
			if (stopAtEnd > 0)
			{
				cRun.stopAtEnd(this.run, stopAtEnd);
			}
			moveTime = run.stop;
			// A zero-length run still reports 0.1 so callers never get a zero time from a
			// successful move.
			if (moveTime == 0)
			{
				moveTime = 0.1f;
			}
			return moveTime;
		}
		return 0;
	}

	/// <summary>
	/// Moves at exactSpeed and, when the run is shorter than minTime, stretches it by minTime /
	/// retTime: a 0.5 s run with minTime 1 is scaled by 2. A 0 return (player already moved) passes
	/// through unchanged.
	/// </summary>
	public float moveScaled(v3d v, float exactSpeed, float minTime)
	{
		float retTime = move(v, cTransition.EXACT_SPEED, exactSpeed, 0, 0);
		if (retTime > 0 && retTime < minTime)
		{
			cRun.scale(run, minTime / retTime);
			retTime = minTime;
		}
		return retTime;
	}

	public float getRunEndTime()
	{
		float endTime = 0;
		if (run != null)
		{
			endTime = run.stop;
		}
		return endTime;
	}

	/// <summary>
	/// A 0.1 s run holding startPosition; like any setRun it is ignored if the player already has a
	/// run this state.
	/// </summary>
	public float standStill()
	{
		float moveTime = 0.1f;
		cRun run = cMovement.standStill(startPosition, moveTime);
		setRun(run);
		return moveTime;
	}

	/// <summary>
	/// Jogs to the tunnel, or to this team's bench or substitution entrance chosen by
	/// team.dirIndex, passing transition value 1 to move.
	/// </summary>
	public float leavePitch(string type)
	{
		float time = 0;
		v3d target = null;
		int dirIndex = team.dirIndex;
		float speed = jogSpeed;
		if (type == "tunnel")
		{
			target = soccerEngine.places.tunnel;
		}
		else if (type == "bench")
		{
			target = soccerEngine.places.bench[dirIndex];
		}
		else if (type == "subEntrance")
		{
			target = soccerEngine.places.subEntrance[dirIndex];
		}
		time = move(target, 1, speed, 0, 0);
		return time;
	}

	/// <summary>
	/// Strict bounds test, |x| &lt; 52 and |y| &lt; 39, so a point on a line counts as off the
	/// pitch.
	/// </summary>
	public bool isOnPitch(v3d pos)
	{
		float maxXy = 52;
		float maxY = 39;
		return pos.vx > -maxXy && pos.vy > -maxY && pos.vx < maxXy && pos.vy < maxY;
	}

	/// <summary>
	/// Only "aerial" is rated: (2 × aerialAbility + strength + 4 × cGameutil.limitRange(height,
	/// 1.5, 2, 0, 1)) / 7, so if all three terms are 1 the result is 7 / 7 = 1; every other role
	/// returns 0.5.
	/// </summary>
	public float ratePlayerForRole(string role)
	{
		float result = 0.5f;
		switch (role)
		{
			case "aerial":
				result = attributes.aerialAbility * 2 + attributes.strength;
				result = (result + cGameutil.limitRange(attributes.height, 1.5f, 2, 0, 1) * 4) / 7;
				break;
			case "pacePullAway":
				break;
			case "winGroundChallenge":
				break;
			case "resistGroundChallenge":
				break;
			default:
				break;
		}
		return result;
	}

	/// <summary>
	/// Adopts a cRun.copy of another run through setRun, so it is ignored when this player already
	/// has a run.
	/// </summary>
	public void followMovement(cRun run)
	{
		cRun newRun = cRun.copy(run, null);
		setRun(newRun);
	}

	/// <summary>
	/// Plays a set-piece kick by type: "freeKickIndirect" scores pass, back-pass and long-ball
	/// options through selectAction with DIRECT_FREE_KICK, "freeKickWide" crosses, and
	/// "freeKickDirect" shoots. When the first two produce no pass, long ball or cross, a
	/// place-kick pass along the ground goes to the nearest teammate. Any other type returns null.
	/// </summary>
	public cPlayResult freeKick(string type, Dictionary<string, object> options = null)
	{
		cPlayResult result = null;
		if (options == null)
		{
			options = new Dictionary<string, object>();
		}
		List<int> ignorePlayers = null;
		if (options.ContainsKey("ignorePlayers"))
		{
			ignorePlayers = (List<int>) options["ignorePlayers"];
		}
		Dictionary<string, object> kickOptions = null;

		if (type == "freeKickIndirect")
		{
			kickOptions = selectAction(cShotType.DIRECT_FREE_KICK, ignorePlayers);
			// The "freeKick" key makes pass skip its random placement error.
			kickOptions.Add("freeKick", true);
			if ((int) kickOptions["action"] == cAction.PASS)
			{
				result = pass(kickOptions);
			}
			else if ((int) kickOptions["action"] == cAction.LONG_BALL)
			{
				result = longBall(kickOptions);
			}
			else
			{
				// Fallback: the nearest teammate other than this player receives a ground pass at
				// the place-kick speed range.
				v3d vToGale = getPosition();
				int playerNum = team.getClosePlayer(vToGale, 0, new List<int>(new int[]{this.playerNum}));
				cPlayer captain = team.players[playerNum];
				kickOptions = new Dictionary<string, object>{
					{"action", cAction.PASS},
					{"kickReceiver", captain},
					{"kickType", soccerEngine.matchSetup.kick.place},
					{"alongGround", true},
					{"minVelocity", false},
					{"success", true}
				};
				result = pass(kickOptions);
			}
		}
		else if (type == "freeKickWide")
		{
			// crossBall returns null when no teammate is in the box, which leads to the fallback
			// pass below.
			kickOptions = crossBall();
			if (kickOptions != null)
			{
				kickOptions.Add("freeKick", true);
				result = longBall(kickOptions);
			}
			else
			{
				v3d vToGale = getPosition();
				int playerNum = team.getClosePlayer(vToGale, 0, new List<int>(new int[]{this.playerNum}));
				cPlayer captain = team.players[playerNum];
				kickOptions = new Dictionary<string, object>{
					{"action", cAction.PASS},
					{"kickReceiver", captain},
					{"kickType", soccerEngine.matchSetup.kick.place},
					{"alongGround", true},
					{"minVelocity", false},
					{"success", true}
				};
				result = pass(kickOptions);
			}
		}
		else if (type == "freeKickDirect")
		{
			// ignorePlayers is passed on so the chosen players cannot intercept the shot.
			kickOptions = new Dictionary<string, object>{
				{"specialType", cShotType.DIRECT_FREE_KICK},
				{"ignorePlayers", ignorePlayers}
			};
			result = shoot(kickOptions);
		}
		return result;
	}

	/// <summary>
	/// Vector from the ball, not the player, to the centre of the goal line at x = 52 ×
	/// goalDirection.
	/// </summary>
	public v3d getVecToGoal()
	{
		cTeam team = this.team;
		int goalDirection = team.goalDirection;
		float halfPitchLength = 52;
		v3d goal = new v3d(halfPitchLength * goalDirection, 0, 0);
		v3d position = soccerEngine.match.ball.getPosition();
		v3d v_to_goal = v3d.sub(goal, position, true);
		return v_to_goal;
	}

	/// <summary>
	/// Scores the candidate actions and returns the winner's options dictionary. For free kicks
	/// only back pass, pass and long ball are scored. In open play an accepted hold-ball option
	/// suppresses everything else; otherwise pass, long ball, dribble, shot, standoff and keeper
	/// catch are scored, then space ball and back pass are added depending on the interim leader.
	/// Every positive score gets random noise and the highest wins; with no positive score the
	/// player dribbles along findBestDribble.
	/// </summary>
	public Dictionary<string, object> selectAction(int specialShotType, List<int> ignore = null)
	{
		cMatch match = soccerEngine.match;
		v3d v_to_goal = getVecToGoal();
		v3d position = match.ball.getPosition();
		bool shootBall = false;
		cTeam otherTeam = team.getOtherTeam();
		List<cDecisionScore> decisionScores = new List<cDecisionScore>();
		// One-element array so each scorer can raise the running best that later scorers read, as
		// getHoldBallScore, getStandoffScore, getDribbleScore and getSpaceBallScore do.
		float[] highScore = new float[]{0};

		// Outfield players in open play may first lose control of the incoming ball; a returned
		// CONTROL option skips all scoring.
		if (specialShotType != cShotType.DIRECT_FREE_KICK && teamPos != 1)
		{
			Dictionary<string, object> options = checkBallControl();
			if (options != null)
			{
				return options;
			}
		}

		if (specialShotType == cShotType.DIRECT_FREE_KICK)
		{
			getBackPassScore(decisionScores, highScore);
			getBestPassScore(decisionScores, highScore);
			// At a direct free kick the long ball is also scored unless engineState is 6 and a
			// pass or back pass was already found.
			if (match.engineState != 6 || decisionScores.Count == 0)
			{
				getLongBallScore(decisionScores, specialShotType, highScore);
			}
		}
		else if (!shootBall)
		{
			// A successful hold option returns true, and then no other action is scored.
			if (!getHoldBallScore(decisionScores, highScore))
			{
				bool inRange = inShootingRange(position, v_to_goal);

				getBestPassScore(decisionScores, highScore);
				getLongBallScore(decisionScores, specialShotType, highScore);

				// getDribbleScore returns true only for a dribble with no opponents close; shots
				// are then still scored when the ball is within 15 m of the goal point or within 8
				// m of the other team's teamPos 1 player.
				bool hasDribbled = getDribbleScore(decisionScores, inRange, v_to_goal, highScore);

				v3d opponentNetPos = otherTeam.teamPos[1].getPosition();
				float opponentNetDistance = v3d.dist(position, opponentNetPos);

				if (!hasDribbled || v3d.length(v_to_goal) < 15 || opponentNetDistance < 8)
				{
					getShotScore(decisionScores, inRange, specialShotType, highScore);
				}
				getStandoffScore(decisionScores, highScore);

				if (teamPos == 1) // Goalkeeper.
				{
					getCatchBallScore(decisionScores);
				}

				// Interim sort so the leader decides whether space ball and back pass are scored;
				// for outfield players getDribbleScore always adds an entry, so index 0 exists.
				decisionScores.Sort(delegate(cDecisionScore x, cDecisionScore y) {
					return y.score.CompareTo(x.score);
				});

				if ((int) decisionScores[0].options["action"] != cAction.SHOOT)
				{
					getSpaceBallScore(decisionScores, highScore);
				}
				if ((int) decisionScores[0].options["action"] != cAction.HOLD_BALL)
				{
					getBackPassScore(decisionScores, highScore);
				}
			}
		}
		decisionScores.Sort(delegate(cDecisionScore x, cDecisionScore y) {
			return y.score.CompareTo(x.score);
		});
		// The noise range is 3 × (1 - concentration): concentration 0.5 allows up to 1.5, which
		// only reorders scores that are nearly equal.
		float lowerRandomScore = 0;
		float upperRandomScore = 3;
		float randomScore = upperRandomScore - (upperRandomScore - lowerRandomScore) * attributes.concentration;
		int len = decisionScores.Count;
		float maxScore = 0;
		int maxIndex = -1;
		// Entries with scores of 0 or less are never chosen, whatever the noise.
		for (int i = 0; i < len; i++)
		{
			float score = decisionScores[i].score;
			if (score > 0)
			{
				score += soccerEngine.rand.Float() * randomScore;
				if (score > maxScore)
				{
					maxScore = score;
					maxIndex = i;
				}
			}
		}

		if (maxScore > 0)
		{
			Dictionary<string, object> options = decisionScores[maxIndex].options;
			if (options != null)
			{
				return options;
			}
		}
		else
		{
			// No positive option: fall back to dribbling in the best open direction.
			v3d direction = findBestDribble();
			return new Dictionary<string, object>{
				{"action", cAction.DRIBBLE},
				{"direction", direction}
			};
		}
		return null;
	}

	/// <summary>
	/// Chooses a dribble direction in the frame given by v3d.pitchPos and goalDirection, converting
	/// back at the end. Opponents of the team not in play within 15 m (5 m when within 18 m of x =
	/// 52) that are level or ahead and inside the half-plane between normal and invNormal have
	/// their angles from normal sorted, and the widest gap between neighbours, or up to invNormal,
	/// is found. A gap of at least 60 degrees (twice 0.5235988 rad) sends the player through its
	/// middle; otherwise he goes along normal or invNormal with vy flipped.
	/// </summary>
	public v3d findBestDribble()
	{
		cMatch match = soccerEngine.match;
		float pitchLength = 104;
		float pitchWidth = 78;
		float halfPitchLength = pitchLength / 2;
		float halfPitchWidth = pitchWidth / 2;
		int goalDirection = team.goalDirection;
		v3d position = v3d.pitchPos(goalDirection, getPosition());
		float lookForOpponentRadius = 15;
		float maxRunningError = 0.5235988f;
		// Close to x = 52 only very near opponents matter.
		if (halfPitchLength - position.vx < 18)
		{
			lookForOpponentRadius = 5;
		}

		v3d direction = new v3d(1, 0, 0); // Just straight ahead.
		v3d bestDirection = direction;
		// normal and invNormal are the two sideways directions; together they bound the forward
		// half-plane searched for opponents.
		v3d normal = v3d.rotateXY(direction, (float) System.Math.PI / 2, true);
		v3d invNormal = v3d.rotateXY(direction, -(float) System.Math.PI / 2, true);

		// This compares x with halfPitchWidth - 15, which is 24.
		if (position.vx > halfPitchWidth - 15)
		{ // If near goal, look towards the goal.
			bestDirection = v3d.normalize(v3d.sub(new v3d(halfPitchLength, 0, 0), position, false), false);
		}

		// Opponents are taken relative to match.teamInPlay, not to this player's team.
		cTeam opponents = match.teams[soccerEngine.otherTeam(match.teamInPlay)];
		List<int> opponentsInRadius = opponents.getPlayersInCircle(getPosition(), lookForOpponentRadius, new List<int>());
		List<cOpponent> opponentAngles = new List<cOpponent>();
		for (int j = 0, n = opponentsInRadius.Count; j < n; j++)
		{
			int idx = opponentsInRadius[j];
			v3d oppponetPos = v3d.pitchPos(goalDirection, opponents.players[idx].getPosition());
			// Opponents behind the player are ignored.
			if (oppponetPos.vx >= position.vx)
			{
				v3d v_to_opponent = v3d.sub(position, oppponetPos, true);
				if (v3d.xyDirectionTo(normal, v_to_opponent) >= 0 && v3d.xyDirectionTo(invNormal, v_to_opponent) <= 0)
				{
					opponentAngles.Add(new cOpponent(v_to_opponent, v3d.angleTo(normal, v_to_opponent), idx));
				}
			}
		}

		if (opponentAngles.Count > 0)
		{
			float maxGap = 0;
			float winningRAngle = 0;
			float lastRAngle = 0;
			opponentAngles.Sort(delegate(cOpponent x, cOpponent y) {
				return x.angle.CompareTo(y.angle);
			});
			float rAngle = 0;
			float lastAngle = opponentAngles[0].angle;
			// Gaps are measured between consecutive sorted angles, with lastRAngle starting at 0
			// so the first gap runs from normal to the first opponent.
			for (int j = 0; j < opponentAngles.Count; j++)
			{
				rAngle = opponentAngles[j].angle - lastRAngle;
				if (rAngle > maxGap)
				{
					maxGap = rAngle;
					winningRAngle = lastRAngle;
				}
				lastRAngle = opponentAngles[j].angle;
			}
			// The last gap runs from the last opponent to invNormal.
			rAngle = v3d.angleTo(opponentAngles[opponentAngles.Count - 1].pos, invNormal);
			float opp90 = rAngle;
			if (rAngle > maxGap)
			{
				maxGap = rAngle;
				winningRAngle = opponentAngles[opponentAngles.Count - 1].angle;
			}
			// A gap narrower than 60 degrees is treated as closed.
			if (maxGap >= maxRunningError * 2)
			{
				float gpa90 = winningRAngle + maxGap / 2;
				bestDirection = v3d.rotateXY(normal, 2 * (float) System.Math.PI - gpa90, true);
				bestDirection.vy = -bestDirection.vy;
			}
			else
			{
				// With no wide gap the player turns toward normal or invNormal by comparing the
				// final gap with the first opponent's angle.
				if (opp90 > lastAngle)
				{
					bestDirection = invNormal;
				}
				else
				{
					bestDirection = normal;
				}
				bestDirection.vy *= -1;
			}
		}
		// Converts the chosen direction back from the goalDirection frame.
		bestDirection = v3d.pitchPos(goalDirection, bestDirection);
		return bestDirection;
	}

	/// <summary>
	/// Chooses the first-touch direction away from pressure. In the goalDirection frame every
	/// opponent of the team not in play within 11 m (5 m within 18 m of x = 52) becomes an angle in
	/// 0..2π via atan2 + π; after sorting, the middle of the largest gap, including the wrap-around
	/// from the last angle back to the first, is chosen. With no opponents it points from the
	/// player toward (52, 0). Example: angles 1 and 4 rad give gaps 1, 3 and 2π - 4 + 1 ≈ 3.28, so
	/// the direction is 4 + 1.64 ≈ 5.64 rad.
	/// </summary>
	public v3d findBestControl()
	{
		cMatch match = soccerEngine.match;
		float pitchLength = 104;
		float halfPitchLength = pitchLength / 2;
		int goalDirection = team.goalDirection;
		v3d position = v3d.pitchPos(goalDirection, getPosition());
		float lookForOpponentRadius = 11;
		if (halfPitchLength - position.vx < 18)
		{
			lookForOpponentRadius = 5;
		}

		v3d direction = v3d.normalize(v3d.sub(new v3d(halfPitchLength, 0, 0), position, false), false);

		cTeam opponents = match.teams[soccerEngine.otherTeam(match.teamInPlay)];
		List<int> opponentsInRadius = opponents.getPlayersInCircle(getPosition(), lookForOpponentRadius, new List<int>());
		List<float> opponentAngles = new List<float>();
		for (int j = 0, n = opponentsInRadius.Count; j < n; j++)
		{
			int idx = opponentsInRadius[j];
			v3d oppponetPos = v3d.pitchPos(goalDirection, opponents.players[idx].getPosition());
			v3d vToOpponent = v3d.sub(position, oppponetPos, true);
			// Adding π moves the atan2 range from -π..π to 0..2π so a plain sort orders the angles
			// around the full circle.
			opponentAngles.Add((float) System.Math.Atan2(vToOpponent.vy, vToOpponent.vx) + (float) System.Math.PI);
		}

		if (opponentAngles.Count > 0)
		{
			float maxGap = 0;
			float winningRAngle = 0;
			float lastRAngle = 0;
			opponentAngles.Sort();

			float rAngle = 0;
			float lastAngle = opponentAngles[0];
			for (int j = 0; j < opponentAngles.Count; j++)
			{
				rAngle = opponentAngles[j] - lastRAngle;
				if (rAngle > maxGap)
				{
					maxGap = rAngle;
					winningRAngle = lastRAngle;
				}
				lastRAngle = opponentAngles[j];
			}
			// Wrap-around gap from the last angle through 2π back to the first.
			rAngle = (float) System.Math.PI * 2 - opponentAngles[opponentAngles.Count - 1] + lastAngle;
			if (rAngle > maxGap)
			{
				maxGap = rAngle;
				winningRAngle = opponentAngles[opponentAngles.Count - 1];
			}
			float gpa90 = winningRAngle + maxGap / 2;
			direction = new v3d((float) System.Math.Cos(gpa90), (float) System.Math.Sin(gpa90), 0);
		}
		direction = v3d.pitchPos(goalDirection, direction);
		return direction;
	}

	public float getMaxPassSpeed()
	{
		return soccerEngine.matchSetup.kick.place.max;
	}

	/// <summary>
	/// Builds a projectile from the ball toward vPoint at ground level. Speed is linear in
	/// horizontal distance, speedRange.min at 0 m to speedRange.max at 60 m (30 m with range 10..20
	/// gives 15, and beyond 60 m it exceeds max); the direction is tilted up by launchAngle, and
	/// friction and air friction are set only when positive.
	/// </summary>
	public p3d calcKick(v3d vPoint, cRange speedRange, float launchAngle = 0.5235988f, float friction = 0, float airFriction = 0)
	{
		cMatch match = soccerEngine.match;
		cBall ball = match.ball;
		// A held ball is first placed at its holder and released, so the kick starts from the
		// holder's position.
		if (ball.player != null)
		{
			ball.move(ball.player.getPosition());
			ball.player = null;
		}
		v3d vPosition = ball.getPosition();
		// A target within 0.001 of the ball is nudged by 0.01 so the direction vector never has
		// zero length when normalised.
		if (System.Math.Abs(vPoint.vx - vPosition.vx) < 0.001f && System.Math.Abs(vPoint.vy - vPosition.vy) < 0.001f)
		{
			vPoint.vx += 0.01f;
			vPoint.vy += 0.01f;
		}
		v3d target = new v3d(vPoint.vx, vPoint.vy, 0);
		v3d position = v3d.clone(ball.getPosition());
		v3d vMoveTo = v3d.sub(target, position, true);
		vMoveTo.vz = 0;
		float distance = v3d.length(vMoveTo);
		float speed = speedRange.min + distance / 60 * (speedRange.max - speedRange.min);

		v3d.normalize(vMoveTo, false);
		v3d.scale(vMoveTo, speed, false);
		if (launchAngle > 0)
		{
			v3d.rotateZ(vMoveTo, launchAngle, false);
		}
		p3d result = new p3d(position, vMoveTo);
		if (friction > 0)
		{
			result.setFriction(friction, 0);
		}
		if (airFriction > 0)
		{
			result.setAirFriction(airFriction);
		}
		// Sections are precomputed so later position and velocity queries on the projectile are
		// ready.
		result.preCalcSections(false, false);
		return result;
	}

	/// <summary>
	/// Lob at a fixed elevation from start to end. The vacuum range d = v² sin 2θ / g gives v =
	/// √(4.905 d / (sin θ cos θ)); the vertical part v sin θ sets the flight time 2 v sin θ / 9.81,
	/// and the horizontal speed is raised so that exponential drag 0.25 still covers d in that
	/// time. Example: θ = π/6 and d = 40 give v ≈ 21.3, vertical ≈ 10.6, flight ≈ 2.17 s, drag
	/// factor ≈ 1.675 and horizontal speed ≈ 23.9. The kick itself starts from the ball's current
	/// position.
	/// </summary>
	public p3d calcKickFromAngle(float angle, v3d start, v3d end)
	{
		v3d vMoveTo = v3d.sub(end, start, true);
		vMoveTo.vz = 0;
		float distance = v3d.length(vMoveTo);
		float sine = (float) System.Math.Sin(angle);
		float cos = (float) System.Math.Cos(angle);
		float velocity = (float) System.Math.Sqrt(4.905f * distance / (sine * cos));
		float speed = velocity * sine;
		float airTime = speed * 2 / 9.81f;
		float friction = 0.25f;
		// (1 - e^(-k T)) / k is the distance covered per unit starting speed under drag k over
		// time T.
		float distToGo = (1 - (float) System.Math.Pow( (float) System.Math.Exp(1), -friction * airTime)) / friction;
		float newVelocity = distance / distToGo;
		v3d finalVelocity = v3d.scale(vMoveTo, newVelocity / distance, true);
		finalVelocity.vz = speed;
		return calcFreeBall(finalVelocity);
	}

	/// <summary>
	/// Projectile from the ball's current position with the given velocity; it also clears
	/// ball.player, which is why getBestThrowScore sets the holder again afterwards.
	/// </summary>
	public p3d calcFreeBall(v3d velocity)
	{
		cMatch match = soccerEngine.match;
		cBall ball = match.ball;
		v3d position = v3d.clone(ball.getPosition());
		p3d result = new p3d(position, velocity);
		result.preCalcSections(false, false);
		ball.player = null;
		return result;
	}

	/// <summary>
	/// Scores passes to teammates within 25 m. Each receiver's meeting point comes from
	/// receiveBall; the score is the passing style's distance curve plus an up-field term, plus, in
	/// the middle band of the pitch, 30 times the attacking style's width curve. Only candidates
	/// that tie or beat the best so far are checked for interception and kept when no opponent
	/// intercepts; when 52 - position.vx exceeds 25 the opponents' space figure is subtracted at
	/// 0.25 per unit. The best is added at 20 times its score.
	/// </summary>
	public void getBestPassScore(List<cDecisionScore> decisionScores, float[] highScore)
	{
		float upfieldMixedWeight = 10;
		float downfieldMixedWeight = -10;
		float upfieldLongWeight = 10;
		float downfieldLongWeight = -10;
		float distWeight = 1;
		float sideMod = 30;
		float hgFactor = 0.25f;
		cMatch match = soccerEngine.match;
		float maxRadius = 25;
		cTeam team = this.team;
		cTeam otherTeam = team.getOtherTeam();
		v3d position = getPosition();
		float highestScore = 0;
		float breakEvenScore = 0;
		cPlayer bestPlayer = null;
		v3d receivePos = null;
		cRange place = soccerEngine.matchSetup.kick.place;
		cTactics tactics = soccerEngine.match.getTeamTactics(team.homeAway, true);
		cInstructions inst = tactics.inst;
		int passingStyle = inst.passingstyleid;
		int attackingStyle = inst.attackingstyle;
		float halfPitchLength = 52;
		float halfPitchWidth = 39;
		int goalDirection = team.goalDirection;
		// positionXFixed maps the passer's frame x from -52..52 onto 0..1 for the up-field weight
		// curves.
		v3d positionInverted = v3d.pitchPos(goalDirection, position, true);
		float positionXFixed = (positionInverted.vx + halfPitchLength) / (halfPitchLength * 2);
		List<cPlayer> teamMates = team.GetPlayersInCircle(position, maxRadius);
		int n = teamMates.Count;
		float hgInterval = 0.0666666f;
		// Set when leading by more than 4, or by more than 1 once match.time passes 5100; the
		// up-field gain is then zeroed unless the passer is at or behind x = -25 in the
		// goalDirection frame.
		bool hammerTime = false;
		int teamGoalDifference = team.getGoalDifference();
		if (teamGoalDifference > 4 || (match.time > 5100 && teamGoalDifference > 1))
		{
			hammerTime = true;
		}
		v3d receive = null;
		for (int i = 0; i < n; i++)
		{
			cPlayer captain = teamMates[i];
			if (captain == null || captain.playerNum == playerNum)
			{
				continue;
			}
			receive = captain.receiveBall(position, place.min, place.max);
			breakEvenScore = 0;
			float distOfPass = v3d.dist(receive, position);
			v3d receivePosInverted = v3d.pitchPos(goalDirection, receive, true);
			float passTypePoints = 0;
			float upFieldBiasPoints = 0;
			float xPassDiff = receivePosInverted.vx - positionInverted.vx;
			if (hammerTime && positionInverted.vx > -25)
			{
				xPassDiff = 0;
			}
			// Example with SHORT: a 12 m pass lies between the 10 m and 15 m breakpoints, both
			// valued 1; a 10 m forward gain at weight 1 adds 10 more.
			switch (passingStyle)
			{
				case cPassingStyle.SHORT:
					passTypePoints = cGameutil.scoreFromArray(distOfPass, passDistShort);
					if (xPassDiff > 0)
					{
						upFieldBiasPoints = xPassDiff * cGameutil.scoreFromArray(positionXFixed, upfieldShort);
					}
					else
					{
						upFieldBiasPoints = -(xPassDiff * cGameutil.scoreFromArray(positionXFixed, downfieldShort));
					}
					break;
				case cPassingStyle.MIXED:
					passTypePoints = cGameutil.scoreFromArray(distOfPass, passDistMixed);
					if (xPassDiff > 0)
					{
						upFieldBiasPoints = xPassDiff * cGameutil.scoreFromArray(positionXFixed, upfieldMixed);
					}
					else
					{
						upFieldBiasPoints = -(xPassDiff * cGameutil.scoreFromArray(positionXFixed, downfieldMixed));
					}
					break;
				case cPassingStyle.DIRECT:
					passTypePoints = cGameutil.scoreFromArray(distOfPass, passDistDirect);
					if (xPassDiff > 0)
					{
						upFieldBiasPoints = xPassDiff * upfieldLongWeight;
					}
					else
					{
						upFieldBiasPoints = -(xPassDiff * downfieldLongWeight);
					}
					break;
				case cPassingStyle.POSSESSION:
				default:
					passTypePoints = cGameutil.scoreFromArray(distOfPass, passDistDirect);
					if (xPassDiff > 0)
					{
						upFieldBiasPoints = xPassDiff * upfieldMixedWeight;
					}
					else
					{
						upFieldBiasPoints = -(xPassDiff * downfieldMixedWeight);
					}
					break;
			}
			breakEvenScore += (passTypePoints + upFieldBiasPoints) * distWeight;
			float sideBiasPoints = 0;
			// The width bias only applies between x = -37 and x = 32 in the goalDirection frame.
			if (positionInverted.vx > -halfPitchLength + 15 && positionInverted.vx < halfPitchLength - 20)
			{ // bias to width.
				float receiveYFixed = (receivePosInverted.vy + halfPitchWidth) / (halfPitchWidth * 2);
				switch (attackingStyle)
				{
					case cAttackingStyle.BOTH_FLANKS:
						sideBiasPoints = cGameutil.scoreFromArray(receiveYFixed, passSideBothFlanks);
						break;
					case cAttackingStyle.LEFT_FLANK:
						sideBiasPoints = cGameutil.scoreFromArray(receiveYFixed, passSideLeftFlank);
						break;
					case cAttackingStyle.RIGHT_FLANK:
						sideBiasPoints = cGameutil.scoreFromArray(receiveYFixed, passSideRightFlank);
						break;
					case cAttackingStyle.MIDDLE:
						sideBiasPoints = cGameutil.scoreFromArray(receiveYFixed, passSideMiddle);
						break;
					case cAttackingStyle.NONE:
					default:
						break;
				}
				breakEvenScore += sideBiasPoints * sideMod;
			}
			// The path simulation and interception test run only for candidates that could become
			// the new best.
			if (breakEvenScore >= highestScore)
			{
				p3d kick = calcKick(receive, place, 0, 0.2f, 0);
				// The receiver's run fills the ball path and the list of low samples that
				// checkInterception scans for opponents at 0.0666666 s spacing.
				Dictionary<string, object> passInfo = captain.interceptPointGenSingle(kick, hgInterval);
				v3d[] ballPoints_ = (v3d[]) passInfo["ballPoints"];
				List<int> idxList = (List<int>) passInfo["idxList"];
				int totalIndex = idxList.Count - 1;
				cInterception check = otherTeam.checkInterception(ballPoints_, idxList, hgInterval, totalIndex, 0.15f);
				if (check.index < 0 || breakEvenScore == 100000)
				{
					// This test uses the raw x, not the goalDirection frame.
					if (halfPitchLength - position.vx > 25)
					{
						breakEvenScore -= check.space * hgFactor;
					}
					highestScore = breakEvenScore;
					bestPlayer = captain;
					receivePos = receive;
				}
			}
		}
		if (bestPlayer != null)
		{
			Dictionary<string, object> options = new Dictionary<string, object>{
				{"action", cAction.PASS},
				{"kickReceiver", bestPlayer},
				{"passPos", receivePos},
				{"kickType", place},
				{"alongGround", true},
				{"success", true}
			};
			// highScore[0] is set to this pass score directly.
			float score = highestScore * 20;
			decisionScores.Add(new cDecisionScore(score, options));
			highScore[0] = highestScore * 20;
		}
	}

	public void getBackPassScore(List<cDecisionScore> decisionScores, float[] highScore)
	{
		float distWeight = 1;
		cMatch match = soccerEngine.match;
		float maxRadius = 40;
		cTeam team = this.team;
		cTeam otherTeam = team.getOtherTeam();
		v3d position = getPosition();
		float score = 0;
		float highestScore = 0;
		cPlayer bestPlayer = null;
		v3d receivePos = null;
		cMatchSetup.cKick matchKick = soccerEngine.matchSetup.kick;
		cRange place = matchKick.place;
		int goalDirection = team.goalDirection;
		v3d positionInverted = v3d.pitchPos(goalDirection, position, true);
		float hgInterval = 0.0666666f;
		if (positionInverted.vx > -3 || positionInverted.vx < -30)
		{
			return;
		}

		cTeam opposingTeam = match.teams[soccerEngine.otherTeam(match.teamInPlay)];
		// Too many opponents behind the passer's line means no back pass at all.
		List<cPlayer> opponents = opposingTeam.GetPlayersBehindLine(positionInverted.vx - 7, goalDirection);
		if (opponents.Count > 2)
		{
			return;
		}
		opponents = opposingTeam.GetPlayersBehindLine(-25, goalDirection);
		if (opponents.Count > 0)
		{
			return;
		}

		List<cPlayer> teamMates = team.GetPlayersInCircle(position, maxRadius);
		int n = teamMates.Count;
		for (int i = 0; i < n; i++)
		{
			cPlayer captain = teamMates[i];
			if (captain == null || captain.playerNum == playerNum)
			{
				continue;
			}
			v3d receive = captain.receiveBall(position, place.min, place.max);
			p3d kick = calcKick(receive, place, 0, 0.2f, 0);
			Dictionary<string, object> passInfo = captain.interceptPointGenSingle(kick, hgInterval);
			v3d[] ballPoints_ = (v3d[]) passInfo["ballPoints"];
			List<int> idxList = (List<int>) passInfo["idxList"];
			int totalIndex = idxList.Count - 1;
			cInterception check = otherTeam.checkInterception(ballPoints_, idxList, hgInterval, totalIndex, 0.05f);
			if (check.index < 0)
			{
				score = 0;
				float passDist = v3d.dist(receive, position);
				float distScore = 0;
				distScore = cGameutil.scoreFromArray(passDist, backpassDist);
				// The small noise breaks ties between receivers at similar distances.
				score += distScore * distWeight + soccerEngine.rand.Float() * 0.1f;
				if (captain.teamPos == 1)
				{
					score *= 0.5f;
				}
				if (score >= highestScore)
				{
					highestScore = score;
					bestPlayer = captain;
					receivePos = receive;
				}
			}
		}
		if (bestPlayer != null)
		{
			Dictionary<string, object> options = new Dictionary<string, object>{
				{"action", cAction.PASS},
				{"kickReceiver", bestPlayer},
				{"passPos", receivePos},
				{"kickType", matchKick.place},
				{"alongGround", true},
				{"minVelocity", false},
				{"success", true},
				{"backpass", true}
			};
			// Example: a back pass valued 1 scores 2300; when leading by more than 4 after time
			// 5100 it becomes 2300 × 5 × 2 = 23000, and when trailing after 5100 it drops to 230.
			score = highestScore * 2300;
			int goalDifference = team.getGoalDifference();
			if (goalDifference > 4)
			{
				score *= 5;
			}
			if (match.time > 5100)
			{
				if (goalDifference > 0)
				{
					score *= 2;
				}
				else if (goalDifference < 0)
				{
					score *= 0.1f;
				}
			}
			decisionScores.Add(new cDecisionScore(score, options));
			if (score >= highScore[0])
			{
				highScore[0] = score;
			}
		}
	}

	/// <summary>
	/// Chooses the throw-in receiver. For each teammate within 25 m it lobs at (d - 15) / 40 × π/6
	/// clamped to 15..30 degrees, keeps receivers who reach the ball with no interception and picks
	/// the shortest throw under the 1000 starting bound. Returns null when nobody qualifies.
	/// </summary>
	public cPlayerPos getBestThrowScore()
	{
		cMatch match = soccerEngine.match;
		cBall ball = match.ball;
		cMatchSetup.cKick matchKick = soccerEngine.matchSetup.kick;
		float maxRadius = 25;
		cTeam team = this.team;
		cTeam otherTeam = team.getOtherTeam();
		v3d position = getPosition();
		cPlayer bestPlayer = null;
		v3d receivePos = null;
		cRange place = matchKick.place;
        float highestScore = 1000;
        float hgInterval = 0.0333333f;
		List<cPlayer> teamMates = team.GetPlayersInCircle(position, maxRadius);
		int n = teamMates.Count;
		for (int i = 0; i < n; i++)
		{
			cPlayer captain = teamMates[i];
			if (captain == null || captain.playerNum == playerNum)
			{
				continue;
			}
            v3d receive = captain.receiveBall(position, place.min, place.max);
            float distanceToReceive = v3d.dist(position, receive);
            // Example: 25 m gives 7.5 degrees and is raised to 15, 35 m gives exactly 15, 55 m
            // gives 30.
            float angleToReceive = (distanceToReceive - 15.0f) / (40.0f) * (float)System.Math.PI / 6;
            if(angleToReceive < v3d.degToRad(15.0f))
            {
                angleToReceive = v3d.degToRad(15.0f);
            }
            else if(angleToReceive > 0.5235988f)
            {
                angleToReceive = 0.5235988f;
            }
            p3d kick = calcKickFromAngle(angleToReceive, position, receive);
			Dictionary<string, object> passInfo = captain.interceptPointGenSingle(kick, hgInterval);
            // Receivers who cannot reach any low point of the throw are skipped before the
            // interception test.
            if((bool) passInfo["hit"])
            {
                v3d[] ballPoints_ = (v3d[])passInfo["ballPoints"];
                List<int> idxList = (List<int>)passInfo["idxList"];
                int totalIndex = idxList.Count - 1;
                cInterception check = otherTeam.checkInterception(ballPoints_, idxList, hgInterval, totalIndex, 0.05f);
                if (check.index < 0 && distanceToReceive < highestScore)
                {
                    highestScore = distanceToReceive;
                    bestPlayer = captain;
                    receivePos = receive;
                }
            }
        }
		// calcKickFromAngle released the ball through calcFreeBall, so the thrower is set as
		// holder again at height 1.2.
		ball.player = this;
		ball.playerZPos0 = 1.2f;
		ball.playerZPos1 = 1.2f;
		if (bestPlayer != null)
		{
			return new cPlayerPos(bestPlayer, receivePos);
		}
		return null;
	}

	/// <summary>
	/// Returns this player's own teammates whose goalDirection-frame position lies strictly inside
	/// the rectangle given by the offsets added to pos.
	/// </summary>
	public List<cPlayer> getPlayersInRect(int goalDirection, v3d pos, float lowX, float highX, float lowY, float highY)
	{
		List<cPlayer> result = new List<cPlayer>();
		lowX += pos.vx;
		highX += pos.vx;
		lowY += pos.vy;
		highY += pos.vy;
		foreach (KeyValuePair<int, cPlayer> kv in team.players)
		{
			cPlayer captain = kv.Value;
			v3d captainPos = v3d.pitchPos(goalDirection, captain.getPosition(), true);
			if (captainPos.vx > lowX && captainPos.vx < highX && captainPos.vy > lowY && captainPos.vy < highY)
			{
				result.Add(captain);
			}
		}
		return result;
	}

	/// <summary>
	/// Builds a cross to the teammate nearest (52 - xoffset, 0) among those inside x 32..52 and |y|
	/// &lt; 15 in the goalDirection frame, using positions 0.1 s ahead. The target is pushed 4 m
	/// past that player along the line from the crosser; returns null when nobody is in the box.
	/// </summary>
	public Dictionary<string, object> crossBall(float xoffset = 13)
	{
		float minError = 3;
		float maxError = 8;
		cTeam team = this.team;
		int goalDirection = team.goalDirection;
		float halfPitchLength = 52;
		v3d position = getPosition();
		v3d positionInv = v3d.pitchPos(goalDirection, position, true);

		List<cPlayer> players = getPlayersInRect(goalDirection, new v3d(0, 0, 0), halfPitchLength - 20, halfPitchLength, -15, 15);
		int n = players.Count;
		if (n > 0)
		{
			v3d vGoal = new v3d(halfPitchLength - xoffset, 0, 0);
			float closestDist = 100000;
			v3d closestPlayer = new v3d(0, 0, 0);
			for (int i = 0; i < n; i++)
			{
				cPlayer captain = players[i];
				v3d capPos = v3d.pitchPos(goalDirection, captain.getPosition(0.1f));
				// Squared distances are compared, which picks the same player as true distances
				// would.
				float dist = v3d.distSquared(capPos, vGoal);
				if (dist < closestDist)
				{
					closestDist = dist;
					closestPlayer = capPos;
				}
			}
			float dist2 = v3d.dist(positionInv, closestPlayer);
			// Error radius (8 - 5 × crossing) × distance × 0.1: crossing 0.5 over 30 m gives 5.5 ×
			// 3 = 16.5.
			float xyError = (maxError - (maxError - minError) * attributes.crossing) * dist2 * 0.1f;

			v3d vCross = v3d.normalize(v3d.sub(closestPlayer, positionInv, true), false);
			// Aiming 4 m beyond the receiver lets him attack the ball.
			closestPlayer = v3d.@add(closestPlayer, v3d.scale(vCross, 4, false), false);

			Dictionary<string, object> result = new Dictionary<string, object>{
				{"action", cAction.LONG_BALL},
				{"passPos", v3d.pitchPos(goalDirection, closestPlayer)},
				{"radius", xyError},
				{"subAction", 15}
			};
			return result;
		}
		return null;
	}

	/// <summary>
	/// Adds a fixed 10000 option to kick toward y = ±50, past the touchline at 39, on the player's
	/// side and up to 10 m along x.
	/// </summary>
	public void kickIntoTouch(List<cDecisionScore> decisionScores)
	{
		v3d position = getPosition();
		v3d target = new v3d(position.vx + soccerEngine.rand.Float() * 10, 50, 0);
		if (position.vy < 0)
		{
			target.vy *= -1;
		}
		Dictionary<string, object> options = new Dictionary<string, object>{
			{"action", cAction.LONG_BALL},
			{"passPos", target},
			{"radius", 0f}
		};
		decisionScores.Add(new cDecisionScore(10000, options));
	}

	/// <summary>
	/// Adds up to three long-ball options: a cross scored 95 when advanced past x = 22 and wider
	/// than 19, which ends the method; a clearance when deeper than x = -22 and not at a direct
	/// free kick; and the team's longBallScore target when one exists.
	/// </summary>
	public void getLongBallScore(List<cDecisionScore> decisionScores, int shotType, float[] highScore)
	{
		cTeam team = this.team;
		cMatch match = soccerEngine.match;
		cTactics tactics = soccerEngine.match.getTeamTactics(team.homeAway, true);
		cInstructions inst = tactics.inst;
		int passingStyle = inst.passingstyleid;
		int goalDirection = team.goalDirection;
		float halfPitchLength = 52;
		float halfPitchWidth = 39;
		v3d position = getPosition();
		v3d positionInverted = v3d.pitchPos(goalDirection, position, true);

		if (positionInverted.vx > halfPitchLength - 30 && System.Math.Abs(position.vy) > halfPitchWidth - 20)
		{
			Dictionary<string, object> longBallOptions = crossBall();
			if (longBallOptions != null)
			{
				decisionScores.Add(new cDecisionScore(95, longBallOptions));
				if (95 >= highScore[0])
				{
					highScore[0] = 95;
				}
				return;
			}
		}

		// The clearance branch does not return, so a clearance and the team's long ball can both
		// be added.
		if (positionInverted.vx < -halfPitchLength + 30 && shotType != cShotType.DIRECT_FREE_KICK)
		{
			float kickForwardN = 565;
			cTeam opponents = team.getOtherTeam();
			v3d ballPos = match.ball.getPosition();
			int closePlayerIndex = opponents.getClosePlayer(ballPos, 0, null);
			cPlayer closePlayer = opponents.players[closePlayerIndex];
			// With an opponent within 2.5 m of the ball, 30% of the time a score-65 option (97.5
			// for teamPos 1) kicks to a random spot around x -40..-30, |y| 40..50 and returns.
			if (soccerEngine.rand.Float() < 0.3f && v3d.dist(ballPos, closePlayer.getPosition()) < 2.5f)
			{
				kickForwardN = 65;
				if (teamPos == 1)
				{
					kickForwardN *= 1.5f;
				}
				v3d target = new v3d(-40 + soccerEngine.rand.Float() * 10, 40 + soccerEngine.rand.Float() * 10, 0);
				if (position.vy * goalDirection < 0)
				{
					target.vy *= -1;
				}
				if (System.Math.Abs(position.vy) < 5 && positionInverted.vx > halfPitchLength - 4)
				{
					target.vx = -40 + soccerEngine.rand.Float() * 20;
				}
				v3d target2 = v3d.pitchPos(goalDirection, target);
				Dictionary<string, object> options = new Dictionary<string, object>{
					{"action", cAction.LONG_BALL},
					{"passPos", target2},
					{"radius", 10f}
				};
				decisionScores.Add(new cDecisionScore(kickForwardN, options));
				if (kickForwardN >= highScore[0])
				{
					highScore[0] = kickForwardN;
				}
				return;
			}
			// Otherwise the clearance scores 565, or 585 for DIRECT and POSSESSION passing styles.
			if (passingStyle == cPassingStyle.DIRECT || passingStyle == cPassingStyle.POSSESSION)
			{
				kickForwardN += 20;
			}
			// Direction is bell-curve noise times π and length 20 m plus bell-curve noise times
			// 15, relative to the passer in the goalDirection frame; pruneUp "both" stops anyone
			// intercepting while the ball rises.
			float kickDir = soccerEngine.rand.bellCurve(4) * (float) System.Math.PI;
			v3d tempP = new v3d((float) System.Math.Cos(kickDir), (float) System.Math.Sin(kickDir), 0);
			tempP = v3d.scale(tempP, 20 + soccerEngine.rand.bellCurve(4) * 15f, false);
			v3d.add(tempP, positionInverted, false);
			v3d target_ = v3d.pitchPos(goalDirection, tempP);
			Dictionary<string, object> options2 = new Dictionary<string, object>{
				{"action", cAction.LONG_BALL},
				{"passPos", target_},
				{"radius", 10f},
				{"pruneUp", "both"},
				{"debugClear", true}
			};
			decisionScores.Add(new cDecisionScore(kickForwardN, options2));
			if (kickForwardN >= highScore[0])
			{
				highScore[0] = kickForwardN;
			}
		}
		Dictionary<string, object> result = team.longBallScore(this, shotType);
		if (result != null)
		{
			// Aims 15% beyond where the chosen player will be after 0.6 s.
			v3d target = ((cPlayer) result["player"]).getPosition(0.6f);
			v3d pitchToTarget = v3d.sub(target, position, true);
			v3d.scale(pitchToTarget, 1.15f, false);
			target = v3d.@add(position, pitchToTarget, true);
			// desiredYards is the distance from the target to x = 52 × goalDirection; between 5
			// and 50 the target moves (desiredYards - 5) × 0.75 closer, at most 10: 15 gives 7.5,
			// 30 gives the cap of 10.
			float desiredYards = halfPitchLength - target.vx * goalDirection;
			if (desiredYards < 50 && desiredYards > 5)
			{
				float dif = (desiredYards - 5) * 0.75f;
				if (dif > 10)
				{
					dif = 10;
				}
				target.vx += dif * goalDirection;
			}
			Dictionary<string, object> options = new Dictionary<string, object>{
				{"action", cAction.LONG_BALL},
				{"passPos", target},
				{"radius", (float) result["errorRadius"]},
				{"distLimit", 55f}
			};
			float score = (float) result["score"];
			decisionScores.Add(new cDecisionScore(score, options));
			if (score >= highScore[0])
			{
				highScore[0] = score;
			}
		}
	}

	/// <summary>
	/// With chance √creativity (creativity 0.25 gives 50%), tries each team.spaceBallScore target
	/// whose score beats the running baseScore; it must be reached by its player with no
	/// interception, and each accepted target raises baseScore for those after it.
	/// </summary>
	public void getSpaceBallScore(List<cDecisionScore> decisionScores, float[] highScore)
	{
		// Starts from the best score so far, so a space ball must outscore every earlier option.
		float baseScore = highScore[0];
		cTeam team = this.team;
		float hgInterval = 0.0666666f;
		float creativityChance = (float) System.Math.Pow(attributes.creativity, 0.5);
		if (soccerEngine.rand.Float() < creativityChance)
		{
			List<Dictionary<string, object>> results = team.spaceBallScore(this, baseScore);
			for (int i = 0, n = results.Count; i < n; i++)
			{
				if ((float) results[i]["score"] > baseScore)
				{
					v3d target = (v3d) results[i]["target"];
					cTeam otherTeam = team.getOtherTeam();
					cRange place = soccerEngine.matchSetup.kick.place;
					p3d kick1 = calcKick(target, place);
					Dictionary<string, object> passInfo = ((cPlayer) results[i]["player"]).interceptPointGenSingle(kick1, hgInterval);
					if ((bool) passInfo["hit"])
					{
						v3d[] ballPoints_ = (v3d[]) passInfo["ballPoints"];
						List<int> idxList = (List<int>) passInfo["idxList"];
						int totalIndex = idxList.Count - 1;
						cInterception check = otherTeam.checkInterception(ballPoints_, idxList, hgInterval, totalIndex, 0.05f);
						if (check.index < 0)
						{
							baseScore = (float) results[i]["score"];
							Dictionary<string, object> options = new Dictionary<string, object>{
								{"action", cAction.SPACE_BALL},
								{"passPos", target},
								{"radius", (float) results[i]["error"]}
							};
							float score = (float) results[i]["score"];
							decisionScores.Add(new cDecisionScore(score, options));
							if (score >= highScore[0])
							{
								highScore[0] = score;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Offers to shield the ball by braking to a stop. It returns false when 200000 is below
	/// highScore[0], the ball is off the ground, the previous action was a hold, standoff or
	/// dribble, or the player is beyond |x| 35 in the goalDirection frame, and passes only with
	/// probability 0.9 (0.1 when tempoid is 3). Success adds 200000 and returns true, which makes
	/// selectAction skip every other option.
	/// </summary>
	public bool getHoldBallScore(List<cDecisionScore> decisionScores, float[] highScore)
	{
		cTactics tactics = soccerEngine.match.getTeamTactics(team.homeAway, true);
		cInstructions inst = tactics.inst;
		int tempoid = inst.tempoid;
		int goalDirection = team.goalDirection;

		cMatch _match = soccerEngine.match;
		cBall ball = _match.ball;
		v3d vBallPos = ball.getPosition();
		float holdBallScore = 10;

		// Can't hold balls in the air.
		if (holdBallScore * 20000 < highScore[0])
		{
			return false;
		}
		// Any positive ball height rules the hold out.
		if (vBallPos.vz > 0)
		{
			return false;
		}

		v3d halfPos = v3d.pitchPos(goalDirection, getPosition());
		// No hold straight after a hold, standoff or dribble.
		if (soccerEngine.match.prevAction == cAction.HOLD_BALL || soccerEngine.match.prevAction == cAction.STANDOFF || soccerEngine.match.prevAction == cAction.DRIBBLE)
		{
			return false;
		}
		if (halfPos.vx < -35 || halfPos.vx > 35)
		{
			return false;
		}

		float prob = 0.9f;
		if (tempoid == 1)
		{
			prob = 0.9f;
		}
		else if (tempoid == 3)
		{
			prob = 0.1f;
		}
		if (soccerEngine.rand.Float() > prob)
		{
			return false;
		}
		v3d vel = getVelocity(0);
		float accelSpeed = maxAccel();
		float len = v3d.length(vel);
		float tn = len / accelSpeed;
		// Stop point from braking at maxAccel: speed 6 with accel 9 stops in 0.67 s after 6 × 0.67
		// - 4.5 × 0.44 = 2 m.
		float distN = tn * len - 0.5f * accelSpeed * tn * tn;
		v3d pos = getPosition();
		if (len > 0)
		{
			pos = v3d.@add(pos, v3d.scale(vel, distN / len, false), true);
		}
		if (!isOnPitch(pos))
		{
			return false;
		}
		// An opponent able to block the stop point less than 0.25 s after the player arrives rules
		// the hold out.
		cClosestPlayer block = team.getOtherTeam().checkBlock(pos);
		if (block != null && block.time < tn + 0.25f)
		{
			return false;
		}
		Dictionary<string, object> options = new Dictionary<string, object>{
			{"action", cAction.HOLD_BALL},
			{"pos", pos},
			{"time", tn},
			{"block", block}
		};
		holdBallScore *= 20000;
		decisionScores.Add(new cDecisionScore(holdBallScore, options));
		if (holdBallScore >= highScore[0])
		{
			highScore[0] = holdBallScore;
		}
		return true;
	}

	/// <summary>
	/// Offers a standoff scored 15000: the ball must be on the ground, the previous action not a
	/// hold or standoff, a chance roll of 0.4 (0.7 for tempoid 1, 0.1 for tempoid 3) must pass, and
	/// x must lie between -15 and 28 in the goalDirection frame. The braking stop must be on the
	/// pitch, no opponent within 2.5 m, and at least one within 4.5 m of a point 4.5 m from halfPos
	/// toward (52 × goalDirection, 0); those opponents go into "defenders".
	/// </summary>
	public void getStandoffScore(List<cDecisionScore> decisionScores, float[] highScore)
	{
		cTactics tactics = soccerEngine.match.getTeamTactics(team.homeAway, true);
		cInstructions inst = tactics.inst;
		int tempoid = inst.tempoid;
		float halfPitchLength = 52;
		int goalDirection = team.goalDirection;
		cMatch match = soccerEngine.match;
		string otherTeam = soccerEngine.otherTeam(match.teamInPlay);
		cTeam opponents = match.teams[otherTeam];
		cBall ball = match.ball;
		v3d ballPos = ball.getPosition();
		float standoffScore = 10;

		// Can't hold balls in the air.
		if (standoffScore * 1500 < highScore[0])
		{
			return;
		}
		if (ballPos.vz > 0)
		{
			return;
		}
		if (soccerEngine.match.prevAction == cAction.HOLD_BALL || soccerEngine.match.prevAction == cAction.STANDOFF)
		{
			return;
		}

		float prob = 0.4f;
		if (tempoid == 1)
		{
			prob = 0.7f;
		}
		else if (tempoid == 3)
		{
			prob = 0.1f;
		}
		if (soccerEngine.rand.Float() > prob)
		{
			return;
		}
		v3d halfPos = v3d.pitchPos(goalDirection, getPosition());
		if (halfPos.vx < -15 || halfPos.vx > halfPitchLength - 24)
		{
			return;
		}
		v3d vel = getVelocity(0);
		float accelSpeed = maxAccel();
		float len = v3d.length(vel);
		float tn = len / accelSpeed;
		float distN = tn * len - 0.5f * accelSpeed * tn * tn;
		v3d pos = getPosition();
		if (len > 0)
		{
			pos = v3d.@add(pos, v3d.scale(vel, distN / len, false), true);
		}
		if (!isOnPitch(pos))
		{
			return;
		}
		v3d goal = new v3d(halfPitchLength * goalDirection, 0, 0);
		// An opponent already on top of the player rules out a standoff.
		List<cPlayer> defenders = opponents.GetPlayersInCircle(getPosition(), 2.5f);
		if (defenders.Count > 0)
		{
			return;
		}
		v3d vToGoal = v3d.sub(goal, halfPos, true);
		v3d.setLengthXY(vToGoal, 4.5f, false);
		v3d.@add(vToGoal, halfPos, false);
		// A standoff needs someone to stand off against.
		defenders = opponents.GetPlayersInCircle(vToGoal, 4.5f);
		if (defenders.Count == 0)
		{
			return;
		}
		Dictionary<string, object> options = new Dictionary<string, object>{
			{"action", cAction.STANDOFF},
			{"pos", pos},
			{"time", tn},
			{"defenders", defenders}
		};
		standoffScore *= 1500;
		decisionScores.Add(new cDecisionScore(standoffScore, options));
		if (standoffScore >= highScore[0])
		{
			highScore[0] = standoffScore;
		}
	}

	/// <summary>
	/// Lets the keeper gather the ball unless the previous possession was his own team's with
	/// prevPlayerOnBall other than 1, and only when he is more than 5 m inside the penalty-area
	/// lines in the goalDirection frame. The weighting of 1000000 beats hold, standoff and passes
	/// but not an unblocked shot, which scores at least 5500000.
	/// </summary>
	public void getCatchBallScore(List<cDecisionScore> decisionScores)
	{
		cMatch match = soccerEngine.match;
		if (match.prevTeamInPlay == team.homeAway && match.prevPlayerOnBall != 1)
		{
			return;
		}

		int goalDirection = team.goalDirection;
		cMatchSetup.cDimensions dims = soccerEngine.matchSetup.dimensions;
		float halfPitchLength = 52;
		v3d position = v3d.pitchPos(goalDirection, getPosition(), false);
		float withinX = dims.penaltyarea.x - halfPitchLength - 5;
		float withinY = dims.penaltyarea.y / 2 - 5;
		if (position.vx > withinX || System.Math.Abs(position.vy) > withinY)
		{
			return;
		}
		float weighting = 1000000;
		Dictionary<string, object> options = new Dictionary<string, object>{
			{"action", cAction.CATCH_BALL}
		};
		decisionScores.Add(new cDecisionScore(1 * weighting, options));
	}

	/// <summary>
	/// Turns a collision into the next engine state: 2 for the goal boundary, 100 for boundary
	/// entries 0 or 1, 3 for a collision that is not with a boundary, and 0 otherwise. The info
	/// records the ball's velocity, a copy of its position, the boundary and post, a keeper and the
	/// players involved.
	/// </summary>
	public Dictionary<string, object> createDeadBallEngineStateInfo(cCollisionInfo collInfo)
	{
		int status = 0;
		Dictionary<string, object> engineStateInfo = new Dictionary<string, object>();
		cMatch match = soccerEngine.match;
		if (collInfo.hitBoundary)
		{
			if (collInfo.boundaryInfo[0] == cPitchBoundaries.GOAL)
			{
				status = 2;
			}
			else if (collInfo.boundaryInfo[0] == 0 || collInfo.boundaryInfo[0] == 1)
			{
				status = 100;
			}
		}
		else
		{
			status = 3;
		}
		v3d vPos = v3d.clone(collInfo.pPos);

		engineStateInfo.Add("type", "deadBall");
		engineStateInfo.Add("pVel", collInfo.pVel);
		engineStateInfo.Add("pPos", vPos);
		engineStateInfo.Add("boundaryInfo", collInfo.boundaryInfo);
		engineStateInfo.Add("post", collInfo.postIndex);

		// The away keeper is recorded when the ball's x has the sign of the home goalDirection,
		// otherwise the home keeper.
		string whichNet = "home";
		if (vPos.vx * match.teams["home"].goalDirection > 0)
		{
			whichNet = "away";
		}
		engineStateInfo.Add("keeper", match.teams[whichNet].teamPos[1].playerNum);

		// During a save attempt or state 3 the involved players are carried over from the current
		// state info; otherwise they are the current and previous players on the ball.
		if (match.engineState == cState.SAVE_ATTEMPT || match.engineState == 3)
		{
			engineStateInfo.Add("players", match.engineStateInfo["players"]);
		}
		else {
			cPlayerID[] players = new cPlayerID[]{new cPlayerID(match.playerOnBall, match.teamInPlay), new cPlayerID(match.prevPlayerOnBall, match.prevTeamInPlay)};
			engineStateInfo.Add("players", players);
		}

		Dictionary<string, object> result = new Dictionary<string, object>{
			{"engineState", status},
			{"engineStateInfo", engineStateInfo}
		};
		return result;
	}

	/// <summary>
	/// Moves both teams into formation around pos and returns the largest of 0.1 and the two teams'
	/// formationToBallPos results.
	/// </summary>
	public float formationsToPos(v3d pos, string teamInPlay, cFormationOptions options)
	{
		cMatch match = soccerEngine.match;
		float minVel = 0.1f;
		minVel = System.Math.Max(minVel, match.teams[teamInPlay].formationToBallPos(pos, teamInPlay, options));
		minVel = System.Math.Max(minVel, match.teams[soccerEngine.otherTeam(teamInPlay)].formationToBallPos(pos, teamInPlay, options));
		return minVel;
	}

	/// <summary>
	/// Keeps a goalDirection-frame point delta inside the penalty area: x is only capped from above
	/// at penaltyarea.x - 52 - delta, while y is clamped on both sides at penaltyarea.y / 2 -
	/// delta.
	/// </summary>
	public void clampToPenaltyArea(v3d point, float delta)
	{
		cMatchSetup.cDimensions dims = soccerEngine.matchSetup.dimensions;
		float halfPitchLength = 52;
		float clampX = dims.penaltyarea.x - halfPitchLength - delta;
		float clampY = dims.penaltyarea.y / 2 - delta;
		if (point.vx > clampX)
		{
			point.vx = clampX;
		}
		if (point.vy > clampY)
		{
			point.vy = clampY;
		}
		else if (point.vy < -clampY)
		{
			point.vy = -clampY;
		}
	}

	/// <summary>
	/// The keeper takes the ball: he becomes the holder, steps 2 m along +x in the goalDirection
	/// frame clamped into the area at walking speed, and the ball's path is sampled every 1/30 s
	/// over that walk until it leaves the 52 × 39 box. If the path collides with anything the walk
	/// is undone and the ball is deflected; otherwise the result is engine state 60 with this
	/// keeper on the ball after the walk.
	/// </summary>
	public cPlayResult keeperCatchBall(int goalDir = 0)
	{
		float halfPitchLength = 52;
		float halfPitchWidth = 39;
		cPlayResult playResult = null;
		cMatch match = soccerEngine.match;
		cBall ball = match.ball;
		int goalDirection = goalDir;
		if (goalDir == 0)
		{
			goalDirection = team.goalDirection;
		}
		int playerAction = 0;
		int engineState = 60;
		Dictionary<string, object> engineStateInfo = new Dictionary<string, object>();
		string teamInPlay = team.homeAway;
		// The ball starts at its current height in the keeper's hands and is carried at 1.2.
		ball.player = this;
		ball.playerZPos0 = ball.getPosition().vz;
		ball.playerZPos1 = 1.2f;
		v3d newPos = v3d.pitchPos(goalDirection, getPosition(), false);
		newPos.vx += 2;
		clampToPenaltyArea(newPos, 1);
		float runTime = move(v3d.pitchPos(goalDirection, newPos), cTransition.EXACT_SPEED, soccerEngine.movement.walkSpeed);
		float checkTime = 0.0333333f;
		v3d[] ballPoints = new v3d[600];
		ballPoints[0] = ball.getPosition();
		int idx = 1;
		for (float t = checkTime; t <= runTime; t += checkTime)
		{
			v3d vPos = ball.getPosition(t);
			ballPoints[idx++] = vPos;
			if (System.Math.Abs(vPos.vx) > halfPitchLength || System.Math.Abs(vPos.vy) > halfPitchWidth)
			{
				break;
			}
		}
		// A collision along the sampled path means the catch cannot be completed.
		cCollisionInfo collInfo = p3d.collidePoints(ballPoints, ball, idx, false, checkTime, 0);
		if (collInfo != null)
		{
			removeRun();
			ball.player = null;
			playResult = keeperDeflectBall(0.1f);
		}
		else {
			// A completed catch counts as a keeper success for form.
			updateForm(1, true);
			playResult = new cPlayResult();
			playResult.t = runTime;
			playResult.engineState = engineState;
			playResult.engineStateInfo = engineStateInfo;
			playResult.teamInPlay = teamInPlay;
			playResult.action = playerAction;
			playResult.playerOnBall = playerNum;
		}
		return playResult;
	}

	/// <summary>
	/// Parries the ball: the bounce reverses the ball's velocity relative to the keeper, jittered
	/// by up to 0.7 and renormalised, scaled by 1 + randomFriction (controlTotal × 0.2, at most
	/// 0.5), plus 1.2 times the keeper's velocity across the ball's path. The ball is then kicked
	/// with this velocity and the loose ball is resolved by interceptFreeBallNew.
	/// </summary>
	public cPlayResult keeperDeflectBall(float controlTotal, int goalDir = 0)
	{
		cMatch match = soccerEngine.match;
		cBall ball = match.ball;
		int goalDirection = goalDir;
		if (goalDir == 0)
		{
			goalDirection = team.goalDirection;
		}
		v3d ballVel = v3d.pitchPos(goalDirection, ball.getVelocity(), false);
		v3d playerVel = v3d.pitchPos(goalDirection, getVelocity(0), false);
		v3d deltaVel = v3d.sub(ballVel, playerVel, true);
		float randomFriction = controlTotal * 0.2f;
		if (randomFriction > 0.5)
		{
			randomFriction = 0.5f;
		}
		// Horizontal direction opposite to the relative velocity.
		v3d newDir = new v3d(-deltaVel.vx, -deltaVel.vy, 0);
		v3d.normalize(newDir, false);
		v3d.@add(newDir, soccerEngine.rand.randXY(soccerEngine.rand.Float() * 0.7f), false);
		v3d.normalize(newDir, false);
		float along = v3d.dot(newDir, deltaVel);
		v3d bounceVel = v3d.scale(newDir, -along * (1 + randomFriction), false);
		v3d.@add(bounceVel, ballVel, false);
		// other is the part of the keeper's velocity perpendicular to the ball's path, which he
		// pushes into the rebound.
		v3d unitBallVel = v3d.normalize(ballVel, true);
		float dotProd = v3d.dot(unitBallVel, playerVel);
		v3d other = v3d.sub(playerVel, v3d.scale(unitBallVel, dotProd, false), true);
		v3d.@add(bounceVel, v3d.scale(other, 1.2f, false), false);
		// A rebound with negative x in the goalDirection frame is checked against the goal: where
		// its line meets x = -52 within 3.8 of y = 0, a ball above 1 m gets 8 m/s more lift and a
		// lower one 15 m/s more sideways speed with its x speed halved.
		if (bounceVel.vx < 0)
		{
			v3d ballPos = v3d.pitchPos(goalDirection, ball.getPosition(), false);
			float ratio = (-52 - ballPos.vx) * bounceVel.vy / bounceVel.vx;
			if (System.Math.Abs(ratio + ballPos.vy) < 3.8f)
			{
				if (ballPos.vz > 1)
				{
					if (bounceVel.vz < 0)
					{
						bounceVel.vz = 0;
					}
					bounceVel.vz += 8;
				}
				else {
					if (bounceVel.vy > 0)
					{
						bounceVel.vy += 15;
					}
					else {
						bounceVel.vy += -15;
					}
					bounceVel.vx *= 0.5f;
				}
			}
		}
		// Back from the goalDirection frame before kicking.
		bounceVel = v3d.pitchPos(goalDirection, bounceVel, false);
		p3d kick = calcFreeBall(bounceVel);
		match.ball.kick(kick, false, false);
		updateForm(1, false);
		cPlayResult playResult = interceptFreeBallNew(kick, 0.0333333f, string.Empty, true, true, null, false);
		return playResult;
	}

	/// <summary>
	/// Resolves a save when the keeper's team is in play or in a shootout, otherwise returns null.
	/// controlN = min(relative speed / 30, 1) × (1.5 - ball age capped at 0.5) × (0.8 + 1.5 × (1 -
	/// handling)) minus a random 0.6..2.1; zero or below is a catch and anything above is a
	/// deflection with that control value. Example: 30 m/s relative, age 0.5 s and handling 0.5
	/// give 1.55, caught when rand.Float() is at least 0.633.
	/// </summary>
	public cPlayResult processKeeperMakingSave(bool shootout, int goalDir = 0)
	{
		float handlingScale = 1.5f;
		cMatch match = soccerEngine.match;
		cBall ball = match.ball;
		Dictionary<string, object> engineStateInfo = match.engineStateInfo;
		int goalDirection = goalDir;
		if (goalDir == 0)
		{
			goalDirection = team.goalDirection;
		}
		cPlayResult playResult = null;
		if (team.homeAway == "home")
		{
			match.debugSaves[0]++;
		}
		else
		{
			match.debugSaves[1]++;
		}
		if (match.teamInPlay == team.homeAway || shootout)
		{
			v3d ballVel = v3d.pitchPos(goalDirection, ball.getVelocity(), false);
			v3d playerVel = v3d.pitchPos(goalDirection, getVelocity(0), false);
			v3d deltaVel = v3d.sub(ballVel, playerVel, true);
			float deltaSpeed = v3d.length(deltaVel);
			float deltaSpeedN = deltaSpeed / 30;
			if (deltaSpeedN > 1)
			{
				deltaSpeedN = 1;
			}
			float anti_h = 1 - attributes.handling;
			float totalTime = match.time - ball.getStartTime();
			if (totalTime > 0.5f)
			{
				totalTime = 0.5f;
			}
			float controlN = deltaSpeedN * (1.5f - totalTime);
			controlN = controlN * (0.8f + anti_h * handlingScale);
			controlN = controlN - (soccerEngine.rand.Float() * 1.5f + 0.6f);
			if (controlN <= 0)
			{
				playResult = keeperCatchBall(goalDirection);
				if (team.homeAway == "home")
				{
					match.debugCatches[0]++;
				}
				else
				{
					match.debugCatches[1]++;
				}
			}
			else {
				playResult = keeperDeflectBall(controlN);
			}
			// Outside shootouts both teams move toward formation around where the ball will be at
			// the result time.
			if (!shootout)
			{
				cFormationOptions opts = new cFormationOptions();
				opts.maxTime = playResult.t;
				formationsToPos(match.ball.getPosition(playResult.t), playResult.teamInPlay, opts);
			}
			if (playResult.engineStateInfo == null)
			{
				playResult.engineStateInfo = new Dictionary<string, object>();
			}
			Dictionary<string, object> info = playResult.engineStateInfo;
			// A shotInfo already present in the result is replaced with the value from the match
			// state.
			if (info.ContainsKey("shotInfo"))
			{
				info["shotInfo"] = match.engineStateInfo["shotInfo"];
			}
			if (engineStateInfo.ContainsKey("saveMethod"))
			{
				info["saveMethod"] = engineStateInfo["saveMethod"];
			}
			playResult.engineStateInfo = info;
			// The match state's keeper entry is set to this team's teamPos 1 player.
			engineStateInfo["keeper"] = match.teams[team.homeAway].teamPos[1].playerNum;
			return playResult;
		}
		return null;
	}

	/// <summary>
	/// Plans a dive for keeper toward target on the ground so he arrives about time. A normal
	/// top-speed run is made, sections starting after checkTime = max(0.01, time - 0.25) are
	/// dropped, and a 0.25 s push is added whose end speed is 2 × gap / 0.25 minus the speed
	/// already toward the target, clamped to 0..2 × maxSpeed, with acceleration capped at 10 + 10 ×
	/// shotStopping. A braking section is appended at stopTime and the run ends 0.3 s later.
	/// </summary>
	public void keeperDive(cPlayer keeper, v3d target, float time)
	{
		float savingNormalMax = 10;
		float savingNormalMin = 20;
		float maxSpeedBonus = 2;
		float minMoveTime = 0.25f;
		target.vz = 0;
		SeFixtureInfo.SePlayerInfo attributes = keeper.getCurrentAttributes();
		float ssAttribute = 0.5f;
		ssAttribute = attributes.shotStopping;
		float maxAccel = savingNormalMax + (savingNormalMin - savingNormalMax) * ssAttribute;
		float maxSpeed = keeper.maxSpeed();
		float speedBonus = maxSpeed * maxSpeedBonus;
		cRun run;
		v3d accel = null;
		// Any run already set this state is dropped so the dive plan can replace it.
		keeper.removeRun();
		keeper.move(target, cTransition.EXACT_SPEED, maxSpeed);
		run = keeper.run;
		float checkTime = System.Math.Max(0.01f, time - minMoveTime);
		float stopTime = checkTime + minMoveTime;
		// run.stop is set before the run is sampled at checkTime and set again after the section
		// is added.
		run.stop = 10;
		v3d checkPos = keeper.getPosition(checkTime);
		v3d checkVel = cRun.vel(run, checkTime);
		v3d vMoveTo = v3d.sub(target, checkPos, true);
		float distance = v3d.length(vMoveTo);
		if (distance > 0)
		{
			float dotProduct = v3d.dot(vMoveTo, checkVel) / distance;
			// End speed from the average-speed rule: covering gap in 0.25 s needs (start + end) /
			// 2 = gap / 0.25.
			float speedAtEnd = 2 * distance / minMoveTime - dotProduct;
			if (speedAtEnd < 0)
			{
				speedAtEnd = 0;
			}
			if (speedAtEnd > speedBonus)
			{
				speedAtEnd = speedBonus;
			}
			v3d vEnd = v3d.scale(vMoveTo, speedAtEnd, false);
			accel = v3d.sub(vEnd, checkVel, true);
			accel = v3d.scale(accel, 1 / minMoveTime, false);
			float len = v3d.length(accel);
			if (len > maxAccel)
			{
				accel = v3d.scale(accel, maxAccel / len, false);
			}
			// Sections starting after checkTime are removed so the added push section governs from
			// checkTime on.
			while (checkTime < run.sections[run.numSections - 1].t)
			{
				run.sections.RemoveAt(run.sections.Count - 1);
				run.numSections--;
			}
			cRun.addSection(run, checkTime, checkPos, checkVel, accel);
			run.stop = 10;
		}
		else {
			stopTime = run.stop;
		}
		checkPos = keeper.getPosition(stopTime);
		checkVel = cRun.vel(run, stopTime);
		// Braking at -3.33 times the velocity brings the dive to a stop over roughly 0.3 s.
		accel = v3d.scale(checkVel, -3.3333333f, true);
		cRun.addSection(run, stopTime, checkPos, checkVel, accel);
		run.stop = stopTime + 0.3f;
	}

	/// <summary>
	/// Scores a shot. A distance gate passes with probability 1 up to 15 m, 0.25 at 25 m and 0 from
	/// 35 m; then a shot is aimed with selectShotAim and its path sampled every 0.0666666 s for up
	/// to 6 s. If no opponent except the keeper can intercept it the score is 10000 × 550 =
	/// 5500000, four times that inside 12 m; a failed gate or an interception gives 0.
	/// </summary>
	public float checkShoot(int specialType)
	{
		cMatch match = soccerEngine.match;
		cBall ball = match.ball;
		v3d ballPos = ball.getPosition();
		v3d ballVel = ball.getVelocity();
		cPlaces places = soccerEngine.places;
		float goalDirection = team.goalDirection;
		float score = 0;
		string other = soccerEngine.otherTeam(team.homeAway);
		cTeam opp = soccerEngine.match.teams[other];
		v3d goal = places.goal[opp.dirIndex];
		v3d vToGoal = v3d.sub(goal, ballPos, true);
		float distToGoal = v3d.length(vToGoal);
		float[] distChart = new float[]{0, 1, 15, 1, 25, 0.25f, 35, 0};
		float probFromDistance = cGameutil.scoreFromArray(distToGoal, distChart);
		if (soccerEngine.rand.Float() > probFromDistance)
		{
			return 0;
		}

		float postHW = 3.66f;
		float halfCrossbar = 2.44f;
		float halfPitchLength = 52;
		v3d ballToRightPost = v3d.sub(new v3d(halfPitchLength * goalDirection, -postHW * goalDirection, 0), ballPos, false);
		v3d ballToLeftPost = v3d.sub(new v3d(halfPitchLength * goalDirection, postHW * goalDirection, 0), ballPos, false);
		float rAngle = (float) System.Math.Atan2(ballToLeftPost.vx, ballToLeftPost.vy);
		float lAngle = (float) System.Math.Atan2(ballToRightPost.vx, ballToRightPost.vy);
		float angleBetweenPosts = lAngle - rAngle;
		float verticalAngleAtGoal = (float) System.Math.Atan2(halfCrossbar, distToGoal);
		float approxAngleBetweenPosts = angleBetweenPosts * verticalAngleAtGoal;
		int shotType = selectShotType();

		cPlayer.cShotAimRes result = selectShotAim(ballPos, ballVel, team.goalDirection, vToGoal, distToGoal, shotType, specialType);
		float err = result.shotError;
		v3d target = result.aimPos;
		float speed = result.speed;
		v3d shotVec = v3d.sub(target, ballPos, true);
		float angle = getShotAngle(distToGoal, shotVec);
		p3d kickN = calcKick(target, new cRange(speed, speed), angle, 0.2f, 0);

		float probTime = 0.0666666f;
		v3d[] posList = kickN.genPoints(ball, 6, probTime, false);
		List<int> pruned = p3d.prunePoints(posList, ball.posListLength, false);
		float hgInterval = 0.0666666f;
		float distBonus = 0.15f;
		cTeam otherTeam = opp;
		v3d[] ballPoints_ = posList;
		List<int> idxList = pruned;
		float timeStep = hgInterval;
		int totalIndex = pruned.Count - 1;
		float dBonus = distBonus;
		// The opponents' teamPos 1 player is excluded, so the keeper never blocks the score here.
		cInterception checkT = otherTeam.checkInterception(
			ballPoints_, idxList, timeStep, totalIndex, dBonus, new List<int>(new int[]{opp.teamPos[1].playerNum}));
		if (checkT.index < 0)
		{
			score = 10000;
			score *= 550;
			if (distToGoal < 12)
			{
				score *= 4;
			}
		}
		return score;
	}

	/// <summary>
	/// Launch elevation. Within 15 m it is the direct elevation to the target, kept between 0.01
	/// and 0.55; farther it is (d - 15) / (45 - 2.5 × target height) × π/6, capped at π/6. Example:
	/// 30 m to a target 1 m high gives 15 / 42.5 × 0.524 ≈ 0.185 rad.
	/// </summary>
	public float getShotAngle(float distToGoal, v3d shotVec)
	{
		float result;
		if (distToGoal < 15)
		{
			result = (float) System.Math.Atan2(shotVec.vz, System.Math.Sqrt(shotVec.vx * shotVec.vx + shotVec.vy * shotVec.vy));
			if (result > 0.55f)
			{
				result = 0.55f;
			}
			else if (result <= 0)
			{
				result = 0.01f;
			}
		}
		else {
			float farAway = 45 - shotVec.vz * 2.5f;
			result = (distToGoal - 15) / farAway * (float) System.Math.PI / 6;
			if (result > 0.5235988f)
			{
				result = 0.5235988f;
			}
		}
		return result;
	}

	/// <summary>
	/// Takes a shot and settles its outcome in order: aim with selectShotAim (or force a miss),
	/// kick, sample the path every 1/30 s for a collision, test for an outfield interception, then
	/// for a keeper dive at the goal mouth, and finally fall back to the collision's dead-ball
	/// state or a loose-ball scramble. The result carries shotOnTarget and countAsShot, plus
	/// shotInfo 2 for penalties.
	/// </summary>
	public cPlayResult shoot(Dictionary<string, object> options)
	{
		float minBreathe = 0.1f;
		float maxBreathe = 0.7f;
		float modRating = 1;
		float trumpRating = 4;
		cPlayResult playResult = new cPlayResult();
		int goalDirection = team.goalDirection;
		if (options.ContainsKey("goalDirection"))
		{
			goalDirection = (int) options["goalDirection"];
		}
		bool forceMiss = false;
		if (options.ContainsKey("forceMiss"))
		{
			forceMiss = (bool) options["forceMiss"];
		}
		cMatch match = soccerEngine.match;
		cBall ball = match.ball;
		v3d ballPos = ball.getPosition();
		v3d ballVel = ball.getVelocity();
		Dictionary<string, object> engineStateInfo = new Dictionary<string, object>{
			{"type", "shot"}
		};
		Dictionary<string, object> engineStateInfoTemp = new Dictionary<string, object>{
			{"type", "shot"}
		};
		cPlaces places = soccerEngine.places;
		cMatchSetup.cDimensions dims = soccerEngine.matchSetup.dimensions;
		bool shotOnTarget = false;
		bool countAsShot = true;
		string other = soccerEngine.otherTeam(team.homeAway);
		cTeam opp = soccerEngine.match.teams[other];
		cPlayer keeper = opp.teamPos[1];
		SeFixtureInfo.SePlayerInfo keeperAttributes = keeper.getCurrentAttributes();
		int action = cAction.SHOOT;
		int nextState = 0;
		Dictionary<string, object> engineStateInfoTemp2 = null;
		float nextStateInterval = 0;
		int specialType = cShotType.NORMAL;
		if (options.ContainsKey("specialType"))
		{
			specialType = (int) options["specialType"];
		}
		float halfPitchLength = 52;
		v3d goal = new v3d(halfPitchLength * goalDirection, 0, 0);
		v3d vToGoal = v3d.sub(goal, ballPos, true);
		float distToGoal = v3d.length(vToGoal);
		List<int> ignorePlayers = new List<int>();
		if (options.ContainsKey("ignorePlayers"))
		{
			ignorePlayers = (List<int>) options["ignorePlayers"];
		}
		bool shootout = false;
		if (options.ContainsKey("shootout"))
		{
			shootout = (bool) options["shootout"];
		}
		int shotType = selectShotType();
		cPlayer.cShotAimRes result = selectShotAim(ballPos, ballVel, goalDirection, vToGoal, distToGoal, shotType, specialType, shootout);
		v3d target = result.pos;
		// A forced miss aims just over the bar (z 2.52..3.02) or just outside a post (|y|
		// 3.8..4.3), on a random side.
		if (forceMiss)
		{
			if (soccerEngine.rand.Float() > 0.5f)
			{
				target = new v3d(halfPitchLength * goalDirection, target.vy, 2.52f + soccerEngine.rand.Float() * 0.5f);
			}
			else {
				target = new v3d(halfPitchLength * goalDirection, 3.8f + soccerEngine.rand.Float() * 0.5f, soccerEngine.rand.Float() * 3);
			}
			if (soccerEngine.rand.Float() > 0.5f)
			{
				target.vy *= -1;
			}
		}
		float speed = result.speed;
		shotType = result.shotType;
		engineStateInfoTemp["aimPos"] = result.aimPos;
		engineStateInfoTemp["shotType"] = shotType;
		match.engineStateInfo = engineStateInfoTemp;
		v3d shotVec = v3d.sub(target, ballPos, true);
		float angle = getShotAngle(distToGoal, shotVec);
		String checkType = "team";
		p3d kick = calcKick(target, new cRange(speed, speed), angle, 0.2f, 0);
		match.ball.kick(kick, false, false);
		v3d[] posList = kick.genPoints(ball, 6, 0.0333333f, false);
		cCollisionInfo collInfo = p3d.collidePoints(posList, ball, ball.posListLength, true, 0.0333333f, 0);
		// A goal-boundary hit is on target; a post hit counts when the ball moves toward the goal
		// and, on post index 2, is coming down, or on the others is heading back toward y = 0.
		if (collInfo != null)
		{
			if (collInfo.hitBoundary && collInfo.boundaryInfo[0] == cPitchBoundaries.GOAL)
			{
				shotOnTarget = true;
			}
			if (collInfo.postIndex > -1 && collInfo.pVel.vx * goalDirection > 0)
			{
				if (collInfo.postIndex == 2)
				{
					if (collInfo.pVel.vz < 0)
					{
						shotOnTarget = true;
					}
				}
				else {
					if (collInfo.pVel.vy * collInfo.pPos.vy < 0)
					{
						shotOnTarget = true;
					}
				}
			}
		}
		nextState = cState.PLAY_ON;
		int player = playerNum;
		string teamInPlay = team.homeAway;
		// An on-target shot goes through updateForm twice.
		updateForm(4, shotOnTarget);
		if (shotOnTarget)
		{
			updateForm(4, true);
		}
		List<int> pruned = p3d.prunePoints(posList, ball.posListLength, false);
		cInterception checkT = null;
		if (checkType == "team")
		{
			checkT = opp.checkInterception(posList, pruned, 0.0333333f, pruned.Count - 1, 0.0f, ignorePlayers);
		}
		else if (checkType == "keeper")
		{
			float catchIndex = keeper.interceptPointList(pruned, posList, pruned.Count - 1, 0.0333333f, 0.1f, keeper.maxSpeed());
			if (catchIndex >= 0)
			{
				checkT = new cInterception(keeper, (int) catchIndex, 0);
			}
		}
		// A hit on a boundary other than the goal ends the shot before any interception.
		bool hitOutsideGoal = collInfo != null && collInfo.hitBoundary && !(collInfo.boundaryInfo[0] == cPitchBoundaries.GOAL);
		// An interception counts at a pruned index above 0 and only when the ball did not first
		// hit a boundary outside the goal.
		if (checkT.index > 0 && checkType != string.Empty && !hitOutsideGoal)
		{
			if (team.homeAway == "home")
			{
				match.debugCepts[0]++;
			}
			else
			{
				match.debugCepts[1]++;
			}
			cPlayer checkPlayer = checkT.player;
			int checkTime = pruned[checkT.index];
			// Blocks within 5 samples, or within 9 when shooting from beyond 23 m of the goal
			// line, do not count as shots.
			if (checkTime < 5 || halfPitchLength - ballPos.vx * goalDirection > 23 && checkTime < 9)
			{
				countAsShot = false;
			}
			nextStateInterval = checkTime * 0.0333333f;
			checkPlayer.removeRun();
			// The interceptor re-plans a run that reaches the ball point at the interception time.
			checkPlayer.move(posList[checkTime], cTransition.RUN_AT_POINT, checkPlayer.maxSpeed(), nextStateInterval);
			player = checkPlayer.playerNum;
			teamInPlay = opp.homeAway;
			// The keeper intercepting leads to a save attempt; anyone else to a tackle state.
			if (checkPlayer == keeper)
			{
				nextState = cState.SAVE_ATTEMPT;
				cPlayerID[] players = new cPlayerID[]{new cPlayerID(match.playerOnBall, match.teamInPlay), new cPlayerID(match.prevPlayerOnBall, match.prevTeamInPlay)};
				engineStateInfo.Add("players", players);
			}
			else {
				nextState = cState.TACKLE;
				engineStateInfo["type"] = "tackle";
				engineStateInfo["interceptVel"] = new v3d(0, 0, 0);
				engineStateInfo["interceptDist"] = 10;
			}
		}
		else {
			// With no interception, a collision inside the goal mouth, posts to bar with 0.5
			// padding, triggers a keeper dive.
			if (collInfo != null)
			{
				float postYDiff = dims.goal.vz;
				v3d pos = collInfo.pPos;
				int rightSide = 0;
				if (pos.vx > 0)
				{
					rightSide = 1;
				}
				v3d topPost = places.frontPost[rightSide];
				v3d botPost = places.backPost[rightSide];
				float padding = 0.5f;
				bool isVertical = cGameutil.inVerticalRectX(new v3d(pos.vy, 0, pos.vz), new cRect(new v3d(botPost.vy + padding, 0, 0), new v3d(topPost.vy - padding, 0, postYDiff + padding)));
				if (isVertical)
				{
					float maxTime = 10000;
					int saveCheckIndex = -1;
					int limit = pruned.Count;
					// For penalties the dive goes to the last pruned sample; otherwise the keeper
					// picks the sample under 3 m with the smallest non-negative interceptPointDive
					// value, using tolerance 6.
					if (specialType == cShotType.PENALTY)
					{
						saveCheckIndex = limit - 1;
					}
					else
					{
						limit = pruned[limit - 1];
						for (int k = 1; k < limit; k++)
						{
							float pointTime = k * 0.0333333f;
							if (posList[k].vz < 3)
							{
								float diveTime = keeper.interceptPointDive(posList[k], pointTime, 6);
								if (diveTime >= 0 && diveTime < maxTime)
								{
									maxTime = diveTime;
									saveCheckIndex = k;
								}
							}
						}
					}
					if (saveCheckIndex >= 0)
					{
						v3d value = v3d.clone(posList[saveCheckIndex]);
						if (specialType == cShotType.PENALTY)
						{
							value.vx = halfPitchLength * goalDirection;
						}
						// Penalty dive: with chance (penalties - savingPenalties + 1) × 0.5 mapped
						// into 0.1..0.7 (equal skills give 0.4) the keeper dives to the other
						// side, and his y is shifted by 1 + 3 × (1 - savingPenalties).
						if (specialType == cShotType.PENALTY)
						{
							float ss = keeperAttributes.savingPenalties;
							float trump = (attributes.penalties - ss + 1) * 0.5f;
							trump = trump * (maxBreathe - minBreathe) + minBreathe;
							if (trump > soccerEngine.rand.Float())
							{
								value.vy *= -1;
								engineStateInfo["wrongWay"] = true;
							}
							value.vy += modRating + (trumpRating - modRating) * (1 - ss);
						}
						nextStateInterval = saveCheckIndex * 0.0333333f;
						// The dive is planned on the keeper's own run.
						keeper.keeperDive(keeper, value, nextStateInterval);
						float minError = 0;
						float maxError = 1.2f;
						v3d handPos = keeper.getPosition(nextStateInterval);
						v3d.sub(handPos, posList[saveCheckIndex], false);
						handPos.vz = 0;
						float dist = v3d.length(handPos);
						// The save succeeds when the keeper's horizontal position at the dive time
						// is within positioning × 1.2 of the ball sample.
						float amnt = minError + (maxError - minError) * keeper.attributes.positioning;
						if (dist <= amnt)
						{
							player = keeper.playerNum;
							teamInPlay = opp.homeAway;
							nextState = cState.SAVE_ATTEMPT;
							cPlayerID[] players = new cPlayerID[]{new cPlayerID(match.playerOnBall, match.teamInPlay), new cPlayerID(match.prevPlayerOnBall, match.prevTeamInPlay)};
							engineStateInfo.Add("players", players);
							engineStateInfo.Add("saveMethod", 3);
						}
					}
				}
			}
			// Without a save, a collision gives its dead-ball state and no collision hands the
			// loose ball to interceptFreeBallNew.
			if (!engineStateInfo.ContainsKey("saveMethod") || (int) engineStateInfo["saveMethod"] != 3)
			{
				if (collInfo != null)
				{
					nextStateInterval = collInfo.t;
					engineStateInfoTemp2 = createDeadBallEngineStateInfo(collInfo);
					nextState = (int) engineStateInfoTemp2["engineState"];
					// A shot from beyond 22 m that ends more than 8 m wide is not counted as a
					// shot.
					if (halfPitchLength - ballPos.vx * goalDirection > 22 && System.Math.Abs(collInfo.pPos.vy) > 8)
					{
						countAsShot = false;
					}
					engineStateInfo = (Dictionary<string, object>) engineStateInfoTemp2["engineStateInfo"];
				}
				else {
					playResult = interceptFreeBallNew(kick, 0.0333333f, string.Empty, true, true, null, false);
					playResult.engineStateInfo.Add("shotOnTarget", shotOnTarget);
					playResult.engineStateInfo.Add("countAsShot", countAsShot);
					if (specialType == cShotType.PENALTY)
					{
						playResult.engineStateInfo["shotInfo"] = 2;
					}
					return playResult;
				}
			}
		}

		engineStateInfo.Add("shotOnTarget", shotOnTarget);
		engineStateInfo.Add("countAsShot", countAsShot);

		if (specialType == cShotType.PENALTY)
		{
			engineStateInfo["shotInfo"] = 2;
		}
		playResult.t = nextStateInterval;
		playResult.engineState = nextState;
		playResult.engineStateInfo = engineStateInfo;
		playResult.teamInPlay = teamInPlay;
		playResult.action = action;
		playResult.playerOnBall = player;
		return playResult;
	}

	/// <summary>
	/// Pushes the ball ahead and runs onto it. Moving against the direction, the touch is a 0.5 m
	/// step along the sum of the normalised velocity and the direction; otherwise the ball goes
	/// forward-speed plus dribbleKickLength metres with random error up to the smaller of that and
	/// dribbleError, clamped 1.5 m inside the pitch. The ball speed is chosen so drag brings it to
	/// the target as the player's run ends, and an intercepting opponent may win a duel.
	/// </summary>
	public cPlayResult dribble(Dictionary<string, object> info)
	{
		cPlayResult playResult = new cPlayResult();

		int action = (int) info["action"];
		v3d direction = (v3d) info["direction"];
		cMatch match = soccerEngine.match;
		cTeam otherTeam = team.getOtherTeam();
		float halfPitchLength = 52;
		float halfPitchWidth = 39;
		cBall ball = match.ball;
		int goalDirection = team.goalDirection;
		float checkTime = 0.0666666f;
		Dictionary<string, object> engineStateInfo = null;
		// With no direction it uses +x in the goalDirection frame, turning toward (52, 0) when x
		// exceeds 24.
		if (direction == null)
		{
			direction = new v3d(1, 0, 0);
			v3d position = v3d.pitchPos(goalDirection, getPosition());
			if (position.vx > halfPitchWidth - 15)
			{
				direction = v3d.normalize(v3d.sub(new v3d(halfPitchLength, 0, 0), position, false), false);
			}
			direction = v3d.pitchPos(goalDirection, direction);
		}
		int nextState = 1;
		v3d velocity = run.vel(0);
		float dotProd = v3d.dot(velocity, direction);
		v3d target = null;
		float totalErr = 0;
		if (dotProd < 0)
		{
			v3d.normalize(velocity, false);
			var vNew = v3d.add(velocity, direction, false);
			direction = v3d.normalize(vNew, true);
			target = v3d.scale(direction, 0.5f, true);
			totalErr = 0.5f;
		}
		else
		{
			// The kick length adds the current forward speed, so a faster player pushes the ball
			// farther.
			float kickLen = dotProd + dribbleKickLength();
			target = v3d.scale(direction, kickLen, true);
			totalErr = System.Math.Min(kickLen, dribbleError());
		}
		v3d.add(target, getPosition(), false);
		// Clamping happens before the random error is added, so the final target can still land
		// off the pitch.
		match.clampToPitch(target, 1.5f);
		v3d error = soccerEngine.rand.randXY(soccerEngine.rand.Float() * totalErr);
		v3d.add(target, error, false);
		move(target, cTransition.EXACT_SPEED, dribbleSpeed());
		v3d ballPos = ball.getPosition();
		// A ball above 0.05 m uses lighter drag 0.1 and a small lift of 0.039 rad.
		float mod = 0.5f;
		float startZ = 0;
		if (ballPos.vz > 0.05f)
		{
			mod = 0.1f;
			startZ = 0.03926991f;
		}
		// From d = v × (1 - e^(-k T)) / k, the kick speed is d × k / (1 - e^(-k T)) with T the run
		// time, floored at 0.1.
		float k = mod / match.ball.movement.mass;
		float distToGo = (1 - (float) System.Math.Pow((float) System.Math.Exp(1), -k * run.stop)) / k;
		v3d vD = v3d.sub(target, ballPos, true);
		vD.vz = 0;
		float dist = v3d.length(vD);
		float kickSpeed = dist / distToGo;
		if (kickSpeed < 0.1f)
		{
			kickSpeed = 0.1f;
		}
		p3d kick = calcKick(target, new cRange(kickSpeed, kickSpeed), startZ, mod, mod);
		float dribbleTime = run.stop;
		int player = playerNum;
		string teamInPlay = team.homeAway;
		ball.kick(kick, false, false);
		v3d[] posList = kick.genPoints(ball, dribbleTime, checkTime, false);
		List<int> pruned = p3d.prunePoints(posList, ball.posListLength, false);
		cInterception checkT = otherTeam.checkInterception(posList, pruned, checkTime, pruned.Count - 1, 0.05f);
		cPlayer checkPlayer = null;
		bool canTackle = false;
		bool didFoul = false;
		// If an opponent intercepts he runs to the point; within 2 m of the dribbler a duel
		// decides possession, farther away he simply takes the ball.
		if (checkT.index >= 0 && canTackle == false)
		{
			int checkTime2 = pruned[checkT.index];
			v3d checkPos = posList[checkTime2];
			checkPlayer = checkT.player;
			dribbleTime = checkTime2 * checkTime;
			checkPlayer.move(checkPos, cTransition.RUN_AT_POINT, checkPlayer.maxSpeed(), dribbleTime);
			cPlayer captain = checkPlayer;
			float distance = v3d.dist(checkPos, getPosition(dribbleTime));
			bool win = true;
			// Tackler win chance ((tackler mod - dribbler mod + 1) / 2)^0.25, mods being
			// tackling-style offsets plus tackling or dribbling; equal mods give 0.5^0.25 ≈ 0.84.
			// A teamPos 1 tackler uses 0.2 + oneOnOnes and cuts the dribbler's mod to 20%.
			if (distance < 2)
			{
				float[] mod2 = new float[6]{0, -0.13f, -0.07f, 0, 0.07f, 0.13f};
				cTactics tactics = soccerEngine.match.getTeamTactics(team.homeAway, true);
				cInstructions inst = tactics.inst;
				int tacklingStyle = inst.tacklingstyle;
				float instMod = mod2[tacklingStyle];
				tactics = soccerEngine.match.getTeamTactics(captain.team.homeAway, true);
				inst = tactics.inst;
				tacklingStyle = inst.tacklingstyle;
				// A tackler with yellow cards has his style lowered by 2 steps, to no less than
				// index 1.
				List<float> yCs = team.squad.getYCs(captain.playerNum);
				if (yCs.Count > 0)
				{
					tacklingStyle = System.Math.Max(1, tacklingStyle - 2);
				}
				float instMod2 = mod2[tacklingStyle];
				instMod += attributes.dribbling;
				if (captain.teamPos != 1)
				{
					instMod2 += captain.attributes.tackling;
				}
				else {
					instMod2 = 0.2f + captain.attributes.oneOnOnes;
					instMod *= 0.2f;
				}
				float diff = instMod2 - instMod;
				diff = (diff + 1) * 0.5f;
				diff = (float) System.Math.Pow(diff, 0.25f);
				if (soccerEngine.rand.Float() > diff)
				{
					win = false;
				}
			}
			if (win || didFoul)
			{
				player = captain.playerNum;
				teamInPlay = otherTeam.homeAway;
				nextState = cState.TACKLE;
				action = 4;
				engineStateInfo = new Dictionary<string, object>{
					{"type", "tackle"},
					{"interceptVel", new v3d(0, 0, 0)},
					{"interceptDist", 10},
					{"checkFoul", true},
					{"foulTackler", captain.playerNum},
					{"foulTackled", playerNum},
					{"fouledTeam", team.homeAway}
				};
			}
		}
		else {
			// With no interception, an opponent within 3 m of the target is noted for form, the
			// other team gets a block call, and a target off the pitch is checked for a boundary
			// collision that ends the play.
			cTeam opponents = team.getOtherTeam();
			List<int> playersNearTarget = opponents.getPlayersInCircle(target, 3, null);
			if (playersNearTarget.Count > 0)
			{
				checkPlayer = opponents.players[playersNearTarget[0]];
			}
			otherTeam.block(this, 0);
			if (!isOnPitch(target))
			{
				cCollisionInfo collInfo = p3d.collidePoints(posList, ball, ball.posListLength, true, checkTime);
				if (collInfo != null)
				{
					Dictionary<string, object> tempInfo = createDeadBallEngineStateInfo(collInfo);
					nextState = (int) tempInfo["engineState"];
					engineStateInfo = (Dictionary<string, object>) tempInfo["engineStateInfo"];
					dribbleTime = collInfo.t;
				}
			}
		}
		// Form type 2 is recorded for the opponent involved, a success when the play ends in a
		// tackle.
		if (checkPlayer != null)
		{
			checkPlayer.updateForm(2, nextState == cState.TACKLE);
		}
		playResult.t = dribbleTime;
		playResult.engineState = nextState;
		playResult.engineStateInfo = engineStateInfo;
		playResult.teamInPlay = teamInPlay;
		playResult.action = action;
		playResult.playerOnBall = player;
		return playResult;
	}

	/// <summary>
	/// Decides whether the incoming ball gets away from the receiver, returning a CONTROL option
	/// with the ball's new velocity or null when the touch is controlled. Only balls arriving after
	/// a shot, long ball, pass or action 4 are considered, and the outcome depends on relative
	/// speed, ball age, control, height and composure near either goal.
	/// </summary>
	public Dictionary<string, object> checkBallControl()
	{
		float breatheFactor = 0.5f;
		cMatch match = soccerEngine.match;
		cBall ball = match.ball;
		v3d vel = null;
		int goalDirection = team.goalDirection;
		float halfPitchLength = 52;
		float halfPitchWidth = 39;
		v3d goal = new v3d(halfPitchLength * -goalDirection, 0, 0);
		v3d ballPos = ball.getPosition();
		Dictionary<string, object> options = null;
		if (match.prevAction != cAction.SHOOT && match.prevAction != cAction.LONG_BALL && match.prevAction != 4 && match.prevAction != cAction.PASS)
		{
			return null;
		}
		Dictionary<string, object> engineStateInfo = match.engineStateInfo;
		if (engineStateInfo != null)
		{
			// With a foul pending, only a player within 2 m of the fouled player gets a random
			// spill of 8..23 m/s horizontally and up to 8 upward; otherwise null.
			if (engineStateInfo.ContainsKey("checkFoul"))
			{
				string fouledTeam = (string) engineStateInfo["fouledTeam"];
				int number = (int) engineStateInfo["foulTackled"];
				cPlayer captain = match.teams[fouledTeam].players[number];
				if (captain != null)
				{
					float dist = v3d.dist(getPosition(), captain.getPosition());
					if (dist < 2)
					{
						vel = soccerEngine.rand.randXY(8 + soccerEngine.rand.Float() * 15);
						vel.vz = soccerEngine.rand.Float() * 8;
						// Within 10 m of x = -52 × goalDirection, a spill heading toward that end
						// has its x reversed.
						if (halfPitchLength - ballPos.vx * -goalDirection < 10 && vel.vx * -goalDirection > 0)
						{
							vel.vx *= -1;
						}
						Dictionary<string, object> result = new Dictionary<string, object>{
							{"action", cAction.CONTROL},
							{"velocity", vel}
						};
						return result;
					}
				}
				return null;
			}
		}
		// Within 16 m of the goal point at -goalDirection the touch is controlled with chance
		// √composure; within 14 m of the one at +goalDirection with chance composure^2.5.
		float distToGoal = v3d.dist(ballPos, goal);
		if (distToGoal < 16 && System.Math.Pow(attributes.composure, 0.5) > soccerEngine.rand.Float())
		{
			return null;
		}

		distToGoal = v3d.dist(ballPos, new v3d(halfPitchLength * goalDirection, 0, 0));
		if (distToGoal < 14 && System.Math.Pow(attributes.composure, 2.5) > soccerEngine.rand.Float())
		{
			return null;
		}
		v3d ballVel = ball.getVelocity();
		v3d playerVel = getVelocity(0);
		v3d deltaVel = v3d.sub(ballVel, playerVel, true);
		float delta = v3d.length(deltaVel);
		float deltaN = delta / 20;
		if (deltaN > 1)
		{
			deltaN = 1;
		}
		float anti_ai_corner = 1 - attributes.control;
		// Ball age is counted as 1 after a pass and capped at 1, so a longer flight gives a lower
		// miscontrol term.
		float totalTime = match.time - ball.getStartTime();
		if (match.prevAction == cAction.PASS)
		{
			totalTime = 1;
		}
		if (totalTime > 1)
		{
			totalTime = 1;
		}
		// Ground ball: controlN = min(relative speed / 20, 1) × (1.5 - age) × (1 + 0.5 × (1 -
		// control)) - 0.7. Example: 20 m/s after a pass gives 0.625 - 0.7 < 0 with control 0.5
		// (controlled), but 0.75 - 0.7 = 0.05 with control 0.
		if (ballPos.vz < 0.9f)
		{
			float controlN = deltaN * (1.5f - totalTime) * (1 + anti_ai_corner * breatheFactor) - 0.7f;
			if (controlN <= 0)
			{
				return null;
			}
			else if (controlN > 0.5f)
			{
				controlN = 0.5f;
			}
			// Miscontrol strength is capped at 0.5 above.
			float oppositeImpact = controlN;
			// Small errors more than 10 m from the touchline follow findBestControl with jitter,
			// scaled by -delta × controlN × 3; larger ones give minus controlN times the
			// horizontal relative velocity, plus the player's velocity.
			if (controlN < 0.3f && halfPitchWidth - System.Math.Abs(ballPos.vy) > 10)
			{
				vel = findBestControl();
				v3d.add(vel, soccerEngine.rand.randXY(soccerEngine.rand.Float() * controlN), false);
				vel = v3d.scale(vel, -delta * oppositeImpact * 3, false);
				v3d.add(vel, playerVel, false);
			}
			else {
				v3d norm = new v3d(-deltaVel.vx, -deltaVel.vy, 0);
				v3d.normalize(norm, false);
				float along = v3d.dot(norm, deltaVel);
				vel = v3d.scale(norm, -along * oppositeImpact, false);
				v3d.add(vel, playerVel, false);
			}
		}
		else {
			// Players with teamPos 1 never miscontrol a high ball here.
			if (teamPos == 1)
			{
				return null;
			}
			// High ball: uses 2 - age and clamps controlN to 0..1, so oppositeImpact, 0.5 + 0.4 ×
			// controlN capped at 0.5, is always 0.5.
			float controlN = deltaN * (2 - totalTime) * (1 + anti_ai_corner * 0.5f) - 0.7f;
			if (controlN > 1)
			{
				controlN = 1;
			}
			if (controlN < 0)
			{
				controlN = 0;
			}

			float oppositeImpact = 0.5f + controlN * 0.4f;
			if (oppositeImpact > 0.5f)
			{
				oppositeImpact = 0.5f;
			}
			// The reflection path for high balls adds up to 0.5 of random direction before
			// renormalising.
			if (controlN < 0.3f && halfPitchWidth - System.Math.Abs(ballPos.vy) > 10)
			{
				vel = findBestControl();
				v3d.add(vel, soccerEngine.rand.randXY(soccerEngine.rand.Float() * controlN), false);
				vel = v3d.scale(vel, -delta * oppositeImpact, false);
				v3d.add(vel, playerVel, false);
			}
			else {
				v3d norm = new v3d(-deltaVel.vx, -deltaVel.vy, 0);
				v3d.normalize(norm, false);
				v3d.add(norm, soccerEngine.rand.randXY(soccerEngine.rand.Float() * 0.5f), false);
				v3d.normalize(norm, false);
				float along = v3d.dot(norm, deltaVel);
				vel = v3d.scale(norm, -along * oppositeImpact, false);
				v3d.add(vel, playerVel, false);
			}
		}

		distToGoal = v3d.dist(ballPos, new v3d(halfPitchLength * goalDirection, 0, 0));

		// Within 25 m of the +goalDirection goal point, 2D cross products of vel with the lines to
		// (-52 × goalDirection, ∓4.5 × goalDirection) are tested; when vel lies on the positive
		// side of the first and the negative side of the mirrored one, its x is reversed.
		if (distToGoal < 25)
		{
			v3d target = new v3d(-halfPitchLength * goalDirection, -4.5f * goalDirection, 0);
			v3d vCheck = v3d.sub(target, ballPos, true);
			if (vel.vx * vCheck.vy - vel.vy * vCheck.vx > 0)
			{
				target.vy *= -1;
				vCheck = v3d.sub(target, ballPos, true);
				if (vel.vx * vCheck.vy - vel.vy * vCheck.vx < 0)
				{
					vel.vx *= -1;
				}
			}
		}
		options = new Dictionary<string, object>{
			{"action", cAction.CONTROL},
			{"velocity", vel}
		};
		return options;
	}

	/// <summary>
	/// Plays the miscontrolled ball: releases it with the chosen velocity, resolves who gets it
	/// with samples every 0.0666666 s, and lets either team's offside check replace the result.
	/// </summary>
	public cPlayResult control(Dictionary<string, object> info)
	{
		p3d kick = calcFreeBall((v3d) info["velocity"]);
		soccerEngine.match.ball.kick(kick, false, false);
		cPlayResult playResult = interceptFreeBallNew(kick, 0.0666666f);
		playResult.action = cAction.CONTROL;
		cPlayResult offsidePlayResult = team.checkOffsideNew(this, playResult.playerOnBall, playResult.teamInPlay, playResult.t);
		if (offsidePlayResult != null)
		{
			return offsidePlayResult;
		}
		offsidePlayResult = team.getOtherTeam().checkOffsideNew(this, playResult.playerOnBall, playResult.teamInPlay, playResult.t);
		if (offsidePlayResult != null)
		{
			return offsidePlayResult;
		}
		return playResult;
	}

	/// <summary>
	/// Plays a pass to kickReceiver and resolves who gets it. Along the ground, speeds come from
	/// kickType; with no kickType they come from the strike range narrowed by 4 below and 2 above.
	/// Except for free kicks and back passes the meeting point is moved randomly, and lofted passes
	/// get a small target height. A pass that ends as a PASS to this team counts as a success and
	/// goes through the offside check.
	/// </summary>
	public cPlayResult pass(Dictionary<string, object> info)
	{
		float minBreathe = 1.5f;
		float maxBreathe = 6.5f;
		cTactics tactics = soccerEngine.match.getTeamTactics(team.homeAway, true);
		cInstructions inst = tactics.inst;
		int passingStyle = inst.passingstyleid;
		cPlayer kickReceiver = (cPlayer) info["kickReceiver"];
		cRange kickType = null;
		if (info.ContainsKey("kickType"))
		{
			kickType = (cRange) info["kickType"];
		}
		bool alongGround = false;
		if (info.ContainsKey("alongGround"))
		{
			alongGround = (bool) info["alongGround"];
		}
		float minSpeed = 0;
		bool isBackpass = false;
		if (info.ContainsKey("backpass"))
		{
			isBackpass = (bool) info["backpass"];
		}
		cMatch match = soccerEngine.match;
		cMatchSetup.cKick matchKicks = soccerEngine.matchSetup.kick;
		int receivingPlayerNum;
		string receivingTeamStr;
		v3d kickFrom = match.ball.getPosition();
		p3d finalKick = null;
		cPlayResult playResult = null;
		float minPassSpeed = 0;
		float maxPassSpeed = 0;
		if (kickType != null)
		{
			if (alongGround)
			{
				if (minSpeed < kickType.min)
				{
					minSpeed = kickType.min;
				}
				minPassSpeed = minSpeed;
				maxPassSpeed = kickType.max;
			}
		}
		else {
			minPassSpeed = matchKicks.strike.min + 4;
			maxPassSpeed = matchKicks.strike.max - 2;
		}
		// The receiver's meeting point uses the same speed rule as calcKick, then is kept 0.1
		// inside the pitch.
		v3d vPoint = kickReceiver.receiveBall(kickFrom, minPassSpeed, maxPassSpeed);
		match.clampToPitch(vPoint, 0.1f);
		v3d vdelta = v3d.sub(vPoint, kickFrom, true);
		float distance = v3d.length(vdelta);
		// Placement error up to (6.5 - 5 × passing) × distance × 0.1, 1.5 times more for DIRECT or
		// POSSESSION: passing 0.5 over 20 m allows 8 m, or 12 m.
		if (!info.ContainsKey("freeKick") && !info.ContainsKey("backpass"))
		{
			float breatheFactor = maxBreathe - (maxBreathe - minBreathe) * attributes.passing;
			float maxDist = breatheFactor * distance * 0.1f;
			if (passingStyle == cPassingStyle.DIRECT)
			{
				maxDist *= 1.5f;
			}
			if (passingStyle == cPassingStyle.POSSESSION)
			{
				maxDist *= 1.5f;
			}
			v3d dirVar = soccerEngine.rand.randXY(soccerEngine.rand.Float() * maxDist);
			v3d.add(vPoint, dirVar, false);
		}
		vdelta = v3d.sub(vPoint, kickFrom, true);
		distance = v3d.length(vdelta);
		// Passes not along the ground over 20, 30 and 40 m aim up to 0.2, 0.4 and 1 m high.
		if (alongGround == false)
		{
			if (distance > 40)
			{
				vPoint.vz = soccerEngine.rand.Float() * 1.0f;
			}
			else if (distance > 30)
			{
				vPoint.vz = soccerEngine.rand.Float() * 0.4f;
			}
			else if (distance > 20)
			{
				vPoint.vz = soccerEngine.rand.Float() * 0.2f;
			}
		}
		cRange kickType2 = new cRange(minPassSpeed, maxPassSpeed);
		if (kickType != null)
		{
			if (alongGround)
			{
				finalKick = calcKick(vPoint, kickType2, 0, 0.2f);
			}
			else {
				finalKick = calcKick(vPoint, kickType2, 0, 0, 0);
			}
		}
		else {
			finalKick = calcKick(vPoint, kickType2, 0, 0, 0);
		}
		match.ball.kick(finalKick, false, false);
		receivingPlayerNum = kickReceiver.playerNum;
		receivingTeamStr = team.homeAway;
		// Samples every 0.0666666 s to find who reaches the pass.
		playResult = interceptFreeBallNew(finalKick, 0.0666666f);
		bool success = false;
		if (playResult.action == cAction.PASS && playResult.teamInPlay == team.homeAway)
		{
			success = true;
		}
		updateForm(3, success);
		if (success)
		{
			cPlayResult offsidePlayResult = team.checkOffsideNew(this, playResult.playerOnBall, playResult.teamInPlay, playResult.t);
			if (offsidePlayResult != null)
			{
				return offsidePlayResult;
			}
		}
		// Only successful back passes are flagged on the result.
		if (success && isBackpass)
		{
			playResult.backpass = true;
		}
		return playResult;
	}

	/// <summary>
	/// Settles a 50-50 between interceptPlayer and opposingPlayer; opposingPlayer wins with
	/// probability (opposingMod - interceptMod + 1) / 2, and always when he has teamPos 1. Each mod
	/// starts from a tackling-style offset from team tactics, lowered two steps to at least index 1
	/// for a player with yellow cards, plus aerialAbility above 1.2 m or tackling below.
	/// </summary>
	public cTackleRes tackle(cPlayer interceptPlayer, cPlayer opposingPlayer, v3d tacklePos)
	{
		float breatheFactorMax = 1;
		float breatheFactorMin = 0.25f;
		float fromCentreCircle = 22;
		float halfPitchLength = 52;
		float heightBreathe = 1.2f;
		cTackleRes ret = new cTackleRes();
		ret.winner = interceptPlayer;
		ret.loser = opposingPlayer;
		float[] mod = new float[]{0, -0.13f, -0.07f, 0, 0.07f, 0.13f};
		cTactics tactics = soccerEngine.match.getTeamTactics(team.homeAway, true);
		cInstructions inst = tactics.inst;
		int tacklingStyle = inst.tacklingstyle;
		List<float> yCs = opposingPlayer.team.squad.getYCs(opposingPlayer.playerNum);
		if (yCs.Count > 0)
		{
			tacklingStyle = System.Math.Max(1, tacklingStyle - 2);
		}
		float opposingMod = mod[tacklingStyle];
		tactics = soccerEngine.match.getTeamTactics(interceptPlayer.team.homeAway, true);
		inst = tactics.inst;
		tacklingStyle = inst.tacklingstyle;
		yCs = interceptPlayer.team.squad.getYCs(interceptPlayer.playerNum);
		if (yCs.Count > 0)
		{
			tacklingStyle = System.Math.Max(1, tacklingStyle - 2);
		}
		float interceptMod = mod[tacklingStyle];
		bool gkWith = false;
		bool gkAgainst = false;
		// A teamPos 1 player instead gets 0.2 + oneOnOnes and cuts the other side's mod to 0.005
		// of itself.
		if (interceptPlayer.teamPos != 1)
		{
			v3d refPos = new v3d(halfPitchLength * -interceptPlayer.team.goalDirection, 0, 0);
			if (v3d.dist(tacklePos, refPos) < fromCentreCircle)
			{
				gkAgainst = true;
			}
			if (tacklePos.vz > heightBreathe)
			{
				interceptMod += interceptPlayer.attributes.aerialAbility;
			}
			else
			{
				interceptMod += interceptPlayer.attributes.tackling;
			}
		}
		else
		{
			interceptMod = 0.2f + interceptPlayer.attributes.oneOnOnes;
			gkWith = true;
		}
		if (opposingPlayer.teamPos != 1)
		{
			v3d refPos = new v3d(halfPitchLength * -opposingPlayer.team.goalDirection, 0, 0);
			if (v3d.dist(tacklePos, refPos) < fromCentreCircle)
			{
				// Within 22 m of the point at -goalDirection of a player's team, the other side's
				// mod is scaled by 1 - 0.75 × that player's tackling², so tackling 1 gives 0.25
				// and tackling 0 leaves it unchanged.
				float breatheFactor = breatheFactorMax + (breatheFactorMin - breatheFactorMax) * (float) System.Math.Pow(opposingPlayer.attributes.tackling, 2);
				interceptMod *= breatheFactor;
			}
			if (tacklePos.vz > heightBreathe)
			{
				opposingMod += opposingPlayer.attributes.aerialAbility;
			}
			else
			{
				opposingMod += opposingPlayer.attributes.tackling;
			}
		}
		else
		{
			opposingMod = 0.2f + opposingPlayer.attributes.oneOnOnes;
			interceptMod *= 0.005f;
		}
		if (gkWith)
		{
			opposingMod *= 0.005f;
		}
		if (gkAgainst)
		{
			float breatheFactor = breatheFactorMax + (breatheFactorMin - breatheFactorMax) * (float) System.Math.Pow(interceptPlayer.attributes.tackling, 2);
			opposingMod *= breatheFactor;
		}
		float diff = opposingMod - interceptMod;
		diff = (diff + 1) * 0.5f;
		// Example: equal mods give diff 0.5, an even chance.
		if (soccerEngine.rand.Float() < diff || opposingPlayer.teamPos == 1)
		{
			ret.winner = opposingPlayer;
			ret.loser = interceptPlayer;
		}
		return ret;
	}

	/// <summary>
	/// Resolves a loose ball: gathers teamPos 1..11 of both teams, minus ignore[0], and asks
	/// interceptPointGen who reaches it first. An outfield first player facing an opponent goes
	/// through tackle, an uncontested ball may be taken later in the reachable window, the winner
	/// re-plans a run to the point, and a block within 2 m can still lead to a tackle. Possession
	/// changing team gives action 4 with foul-check info; otherwise action 1.
	/// </summary>
	public cPlayResult interceptFreeBallNew(p3d projectile, float timeStep = 0.0333333f, string pruneUp = "", bool challenge = true, bool block = true, List <cPlayer> ignore = null, bool throwin = false)
	{
		cPlayResult playResult = new cPlayResult();
		cMatch match = soccerEngine.match;
		float halfPitchLength = 52;
		float halfPitchWidth = 39;
		int playerAction = 1;
		v3d position = null;
		cTeam team = this.team;
		cTeam otherTeam = team.getOtherTeam();
		List<cPlayer> getPlayerList = new List<cPlayer>();
		for (int i = 1; i < 12; i++)
		{
			if (team.teamPos.ContainsKey(i))
			{
				cPlayer captain = team.teamPos[i];
				// Only the first entry of ignore is honoured.
				if (ignore == null || captain != ignore[0])
				{
					getPlayerList.Add(captain);
				}
			}
			if (otherTeam.teamPos.ContainsKey(i))
			{
				cPlayer captain = otherTeam.teamPos[i];
				if (ignore == null || captain != ignore[0])
				{
					getPlayerList.Add(captain);
				}
			}
		}
		cPlayer.cInterceptPointGenResult check = interceptPointGen(projectile, getPlayerList, timeStep, 0, pruneUp);
		if (check.player0 != null)
		{
			cPlayer playerOnBall = check.player0;
			cPlayer opposition = check.player1;
			int idx = check.index0;
			v3d vPoint = check.ballPoints[idx];
			if (opposition != null)
			{
				if (playerOnBall.teamPos != 1)
				{
					cPlayer.cTackleRes tack = tackle(playerOnBall, opposition, vPoint);
					playerOnBall = tack.winner;
					opposition = tack.loser;
				}
			}
			else if (throwin || playerOnBall.team.goalDirection * projectile.vInitVelocity.vx > 0)
			{
				// An uncontested ball heading the way of the first player's goalDirection, or any
				// throw-in, is taken at the end of his reachable window, one sample earlier near
				// the lines.
				int newIdx = System.Math.Max(idx, check.index1 - 1);
				position = check.ballPoints[newIdx];
				if (System.Math.Abs(position.vx) > halfPitchLength - 1 || System.Math.Abs(position.vy) > halfPitchWidth - 1)
				{
					newIdx--;
				}
				idx = System.Math.Max(idx, newIdx);
			}
			Dictionary<string, object> engineStateInfo = new Dictionary<string, object>{
				{"type", "tackle"},
				{"interceptVel", new v3d(0, 0, 0)},
				{"interceptDist", 10}
			};
			position = check.ballPoints[idx];
			float nextStateInterval = idx * timeStep;
			// The winner's previous plan is dropped so he can run to the interception point.
			playerOnBall.removeRun();
			playerOnBall.move(position, cTransition.RUN_AT_POINT, playerOnBall.maxSpeed(), nextStateInterval);
			cTeam otherTeam2 = playerOnBall.team.getOtherTeam();
			// A blocker within 2 m at the interception time forces a tackle; only attempted when
			// nobody contested and the point lies on the side where x × goalDirection of the
			// winner's opponents is negative.
			if (block && opposition == null && position.vx * otherTeam2.goalDirection < 0)
			{
				cPlayer player = otherTeam2.block(playerOnBall, nextStateInterval);
				if (player != null)
				{
					float dist = v3d.dist(player.getPosition(nextStateInterval), position);
					if (dist < 2)
					{
						cPlayer.cTackleRes tack = tackle(playerOnBall, player, vPoint);
						playerOnBall = tack.winner;
					}
				}
			}
			string teamInPlay = playerOnBall.team.homeAway;
			// With challenge set, the loser also runs to the point.
			if (challenge && opposition != null)
			{
				opposition.removeRun();
				opposition.move(position, cTransition.RUN_AT_POINT, opposition.maxSpeed(), nextStateInterval);
			}
			// Possession changing team is recorded as action 4; when a contest took place, the
			// info asks orchestrate to check for a foul.
			if (teamInPlay != team.homeAway)
			{
				playerAction = 4;
				if (opposition != null)
				{
					engineStateInfo.Add("checkFoul", true);
					engineStateInfo.Add("foulTackler", playerOnBall.playerNum);
					engineStateInfo.Add("foulTackled", opposition.playerNum);
					engineStateInfo.Add("fouledTeam", opposition.team.homeAway);
				}
			}
			playResult.t = nextStateInterval;
			playResult.engineState = cState.PLAY_ON;
			playResult.engineStateInfo = engineStateInfo;
			playResult.teamInPlay = teamInPlay;
			playResult.action = playerAction;
			playResult.playerOnBall = playerOnBall.playerNum;
			return playResult;
		}
		else {
			// With nobody reaching it, the collision gives a dead-ball result with action 6.
			cCollisionInfo collInfo = check.collInfo;
			Dictionary<string, object> info = createDeadBallEngineStateInfo(collInfo);
			// A ball from a non-keeper entering the goal at -goalDirection is restarted from the
			// ball's position with velocity (0, 4, 0) and resolved again.
			if (collInfo.hitBoundary && collInfo.boundaryInfo[0] == cPitchBoundaries.GOAL && teamPos != 1 && team.goalDirection * collInfo.pPos.vx < 0)
			{
				v3d direction = new v3d(0, 4, 0);
				projectile = calcFreeBall(direction);
				match.ball.kick(projectile, false, false);
				playResult = interceptFreeBallNew(projectile, timeStep, pruneUp, challenge, block, ignore, throwin);
				return playResult;
			}
			playResult.t = collInfo.t;
			playResult.engineState = (int) info["engineState"];
			playResult.engineStateInfo = (Dictionary<string, object>) info["engineStateInfo"];
			playResult.teamInPlay = team.homeAway;
			playResult.action = 6;
			playResult.playerOnBall = playerNum;
			return playResult;
		}
	}

	/// <summary>
	/// Judges a challenge with cReferee.checkForFoul when the two players are within 2 m of each
	/// other, or when a debug free-kick position forces a foul between the two keepers; returns
	/// null when there is no foul.
	/// </summary>
	public cPlayResult checkFoul(cPlayer interceptPlayer, cPlayer tackledPlayer)
	{
		cMatch match = soccerEngine.match;
		float checkTime = 0;
		float dist = v3d.dist(tackledPlayer.getPosition(checkTime), interceptPlayer.getPosition(checkTime));
		if (dist > 2 && match.debugFreekickPos == null)
		{
			return null;
		}
		cPlayResult result = new cPlayResult();
		int kickState = 0;
		v3d vTacklePoint = interceptPlayer.getPosition(checkTime);
		cTeam fouledTeam = tackledPlayer.team;
		cSquad otherTeamSquad = interceptPlayer.team.squad;
		float timePassed = 2;
		cFoulResult foulInfo = cReferee.checkForFoul(soccerEngine, tackledPlayer, interceptPlayer, checkTime, otherTeamSquad.getYCs(interceptPlayer.playerNum));
		// The debug position is used once and cleared.
		if (match.debugFreekickPos != null)
		{
			foulInfo.isFoul = 1;
			vTacklePoint = match.debugFreekickPos;
			match.debugFreekickPos = null;
			interceptPlayer = match.teams["home"].teamPos[1];
			tackledPlayer = match.teams["away"].teamPos[1];
		}
		if (foulInfo.isFoul > 0)
		{
			result.t = 0.1f;
			result.engineState = cState.PLAY_ON;
			result.engineStateInfo = new Dictionary<string, object>{
				{"type", string.Empty}
			};
			result.teamInPlay = interceptPlayer.team.homeAway;
			result.action = 3;
			result.playerOnBall = interceptPlayer.playerNum;
			// The kick state is 106 where inPenaltyArea accepts the point for the fouled team's
			// goalDirection and 205 elsewhere.
			if (soccerEngine.inPenaltyArea(vTacklePoint, tackledPlayer.team.goalDirection))
			{
				kickState = 106;
			}
			else
			{
				kickState = 205;
			}
			result.teamInPlay = fouledTeam.homeAway;
			result.playerOnBall = match.prevPlayerOnBall;
			v3d tacklerVel = interceptPlayer.getVelocity(checkTime);
			v3d tackledPos = tackledPlayer.getPosition(checkTime);
			v3d tackledVel = tackledPlayer.getVelocity(checkTime);
			// The fallen player is sent toward a point 2 m along the combined velocities of both
			// players, over 3 s.
			float fallSpeed = v3d.length(tackledVel) * soccerEngine.rand.minMax(0.5f, 0.8f);
			v3d fallVel = v3d.add(tackledVel, tacklerVel, true);
			v3d.normalize(fallVel, false);
			v3d.scale(fallVel, fallSpeed, false);
			v3d fallDir = v3d.normalize(fallVel, true);
			v3d.scale(fallDir, 2, false);
			v3d fallTarget = v3d.add(tackledPos, fallDir, true);
			v3d drift = v3d.scale(tacklerVel, soccerEngine.rand.minMax(0.1f, 0.4f), false);
			v3d driftDir = v3d.normalize(drift, true);
			v3d.scale(driftDir, 1, false);
			v3d driftTarget = v3d.add(vTacklePoint, driftDir, true);
			timePassed = 3;
			// The ball carries on at 75% of its speed.
			p3d kick0 = new p3d(match.ball.getPosition(), v3d.scale(match.ball.getVelocity(checkTime), 0.75f, false));
			match.ball.kick(kick0, false, false);
			interceptPlayer.move(fallTarget, cTransition.EXACT_SPEED, v3d.length(fallVel), timePassed, 0);
			tackledPlayer.move(fallTarget, cTransition.EXACT_SPEED, v3d.length(fallVel), timePassed, 0);
			v3d ballPos = match.ball.getPosition(timePassed);
			List<int> ignorePlayers = new List<int>();
			ignorePlayers.Add(match.prevPlayerOnBall);
			// The fouled team's nearest player other than prevPlayerOnBall jogs to where the ball
			// will be; the result time is the longer of that run and 3 s.
			int closePlayerNum = fouledTeam.getClosePlayer(ballPos, 0, ignorePlayers);
			cPlayer closePlayer = fouledTeam.players[closePlayerNum];
			timePassed = System.Math.Max(timePassed, closePlayer.move(ballPos, cTransition.EXACT_SPEED, soccerEngine.movement.jogSpeed, 0, 0));
			cInjuryProps injAttrs = new cInjuryProps();
			injAttrs.playerNum = tackledPlayer.teamPos;
			injAttrs.playerHeight = tackledPlayer.attributes.height;
			injAttrs.height = 0.1f;
			injAttrs.danger = foulInfo.dangerLevel;
			int foulState = 0;
			Dictionary<string, object> cardInfo = new Dictionary<string, object>();
			// A non-zero refState turns the foul into state 305 with card information and sends
			// the referee to the foul position.
			if (foulInfo.refState != 0)
			{
				foulState = 305;
				cardInfo = new Dictionary<string, object>{
					{"type", "card"},
					{"t", match.time},
					{"foulPos", vTacklePoint},
					{"kickState", kickState},
					{"cardState", foulInfo.cardState},
					{"team", interceptPlayer.team.homeAway},
					{"playerNum", interceptPlayer.playerNum},
					{"fouledNum", tackledPlayer.playerNum}
				};
				match.referee.runToFoulPos(vTacklePoint, timePassed);
			}
			else {
				foulState = kickState;
				cardInfo.Add("type", "foul");
				cardInfo.Add("t", match.time);
				cardInfo.Add("foulPos", vTacklePoint);
			}
			// An injury wraps everything in state 401, with the foul state and card info nested
			// inside.
			Dictionary<string, object> injuryInfo = interceptPlayer.checkForInjury(injAttrs, tackledPlayer, interceptPlayer);
			if ((bool) injuryInfo["isInjured"])
			{
				tackledPlayer.injuryFreshness(0.05f + soccerEngine.rand.Float() * 0.05f);
				result.engineState = 401;
				result.engineStateInfo = new Dictionary<string, object>{
					{"type", "inj"},
					{"injID", (int) injuryInfo["injID"]},
					{"injLen", (int) injuryInfo["injLen"]},
					{"foulPos", vTacklePoint},
					{"team", fouledTeam.homeAway},
					{"playerNum", tackledPlayer.playerNum},
					{"foulEs", foulState},
					{"foulEsi", cardInfo}
				};
			}
			else {
				result.engineState = foulState;
				result.engineStateInfo = cardInfo;
			}
			// Both teams reform around the foul position at speed 4.
			cFormationOptions options = new cFormationOptions();
			options.speed = 4;
			interceptPlayer.formationsToPos(vTacklePoint, fouledTeam.homeAway, options);
			result.t = timePassed;
			result.action = 8;
			result.teamInPlay = fouledTeam.homeAway;
			result.playerOnBall = closePlayerNum;
			return result;
		}
		return null;
	}

	/// <summary>
	/// Returns the nearest player of each team to point, found by getClosePlayer2 with an index
	/// list holding 1, the nearer one first.
	/// </summary>
	public cPlayer[] findNearestPlayer(v3d point)
	{
		cMatch match = soccerEngine.match;
		List<int> getIndexList = new List<int>();
		getIndexList.Add( 1 );
		cNearest homeClosestPlayer = match.teams["home"].getClosePlayer2(point, 0, getIndexList );
		cNearest awayClosestPlayer = match.teams["away"].getClosePlayer2(point, 0, getIndexList );
		if (homeClosestPlayer.dist > awayClosestPlayer.dist)
		{
			cNearest tempPlayer = homeClosestPlayer;
			homeClosestPlayer = awayClosestPlayer;
			awayClosestPlayer = tempPlayer;
		}
		return new cPlayer[]{homeClosestPlayer.player, awayClosestPlayer.player};
	}

	/// <summary>
	/// Entry point for the player on the ball. A debug free-kick position or a pending foul is
	/// settled first, and an offside state gives the other team a free kick (state 205, action 16)
	/// with their teamPos 1 player on the ball. Otherwise selectAction's choice is dispatched to
	/// its action method, with the action name stored on the match.
	/// </summary>
	public cPlayResult orchestrate()
	{
		cMatch match = soccerEngine.match;
		Dictionary<string, object> engineStateInfo = match.engineStateInfo;
		cPlayResult playResult = new cPlayResult();
		if (match.debugFreekickPos != null)
		{
			cPlayer keeper1 = match.teams["home"].teamPos[1];
			cPlayer keeper2 = match.teams["away"].teamPos[1];
			cPlayResult foulResult = checkFoul(keeper1, keeper2);
			if (foulResult != null)
			{
				return foulResult;
			}
		}
		if (engineStateInfo != null)
		{
			if (engineStateInfo.ContainsKey("checkFoul"))
			{
				cTeam foulingTeam = match.teams[soccerEngine.otherTeam((string) engineStateInfo["fouledTeam"])];
				cPlayer interceptPlayer = foulingTeam.players[(int) engineStateInfo["foulTackler"]];
				cPlayer tackledPlayer = match.teams[(string) engineStateInfo["fouledTeam"]].players[(int) engineStateInfo["foulTackled"]];
				if (interceptPlayer != null && tackledPlayer != null)
				{
					cPlayResult foulResult = checkFoul(interceptPlayer, tackledPlayer);
					if (foulResult != null)
					{
						return foulResult;
					}
				}
			}
			else if (engineStateInfo.ContainsKey("type") && (string) engineStateInfo["type"] == "offside")
			{
				playResult.t = 0.01f;
				playResult.engineState = 205;
				playResult.engineStateInfo = engineStateInfo;
				playResult.teamInPlay = soccerEngine.otherTeam(team.homeAway);
				playResult.playerOnBall = team.getOtherTeam().teamPos[1].playerNum;
				playResult.action = 16;
				return playResult;
			}
		}
		Dictionary<string, object> options = selectAction(cShotType.NORMAL);
		int pAction = (int) options["action"];
		if (pAction == cAction.SHOOT)
		{
			match.debugStopTime = match.time - 1;
			match.debugAction = "SHOOT";
			playResult = shoot(new Dictionary<string, object>());
			return playResult;
		}
		else if (pAction == cAction.DRIBBLE) {
			match.debugAction = "DRIBBLE";
			return dribble(options);
		}
		else if (pAction == cAction.CONTROL) {
			match.debugAction = "CONTROL";
			return control(options);
		}
		else if (pAction == cAction.PASS) {
			match.debugAction = "PASS";
			return pass(options);
		}
		else if (pAction == cAction.LONG_BALL) {
			match.debugAction = "LONG_BALL";
			// Long balls default pruneUp to this team, so teammates cannot play the ball while it
			// rises.
			if (!options.ContainsKey("pruneUp"))
			{
				options.Add("pruneUp", team.homeAway);
			}
			return longBall(options);
		}
		else if (pAction == cAction.SPACE_BALL) {
			match.debugAction = "SPACE_BALL";
			options.Add("pruneUp", team.homeAway);
			return longBall(options);
		}
		else if (pAction == cAction.HOLD_BALL) {
			match.debugAction = "HOLD_BALL";
			return holdBall(options);
		}
		else if (pAction == cAction.STANDOFF) {
			match.debugAction = "STANDOFF";
			return standoff(options);
		}
		else if (pAction == cAction.CATCH_BALL) {
			match.debugAction = "CATCH_BALL";
			return keeperCatchBall();
		}
		return playResult;
	}

	/// <summary>
	/// Executes a LONG_BALL or SPACE_BALL option: passPos and radius are required, angle defaults
	/// to π/6 and distLimit to 1000. The result counts for type-3 form and goes through this team's
	/// offside check; subAction, 15 for crosses, replaces its action.
	/// </summary>
	public cPlayResult longBall(Dictionary<string, object> info)
	{
		float distLimit = 1000;
		if (info.ContainsKey("distLimit"))
		{
			distLimit = (float) info["distLimit"];
		}
		string pruneUp = string.Empty;
		if (info.ContainsKey("pruneUp"))
		{
			pruneUp = (String) info["pruneUp"];
		}
		float angle = 0.5235988f;
		if (info.ContainsKey("angle"))
		{
			angle = (float) info["angle"];
		}
		cPlayResult playResult = longKick((v3d) info["passPos"], angle, (float) info["radius"], pruneUp, null, false, distLimit, false);
		bool success = false;
		if (playResult.action == cAction.PASS && playResult.teamInPlay == team.homeAway)
		{
			success = true;
		}
		updateForm(3, success);
		cPlayResult offsidePlayResult = team.checkOffsideNew(this, playResult.playerOnBall, playResult.teamInPlay, playResult.t);
		if (offsidePlayResult != null)
		{
			return offsidePlayResult;
		}
		if (info.ContainsKey("subAction"))
		{
			playResult.action = (int) info["subAction"];
		}
		return playResult;
	}

	/// <summary>
	/// Kicks a lob toward vTarget after moving it randomly by up to radius. A negative angle is
	/// derived from distance as (d - 15) / 40 × π/6 clamped to 15..30 degrees, a target beyond
	/// distLimit is pulled back along the line (70 m with limit 55 lands 55 m away), and clampWidth
	/// sets |y| beyond 39 to 38.
	/// </summary>
	public cPlayResult longKick(v3d vTarget, float angle = -1, float radius = 0, string pruneUp = "", List <cPlayer> ignorePlayers = null, bool clampWidth = false, float distLimit = 1000, bool throwin = false)
	{
		cMatch match = soccerEngine.match;
		cBall ball = match.ball;
		v3d vPosition = ball.getPosition();
		cPlayResult playResult = null;
		v3d.add(vTarget, soccerEngine.rand.randXY(soccerEngine.rand.Float() * radius), false);
		if (clampWidth)
		{
			float halfPitchLength = 39;
			if (vTarget.vy > halfPitchLength)
			{
				vTarget.vy = halfPitchLength - 1;
			}
			else if (vTarget.vy < -halfPitchLength)
			{
				vTarget.vy = 1 - halfPitchLength;
			}
		}
		float distance = v3d.dist(vPosition, vTarget);
		// The angle is taken from the distance before the distLimit shortening.
		if (angle < 0)
		{
			angle = (distance - 15) / 40 * (float) System.Math.PI / 6;
			if (angle < v3d.degToRad(15))
			{
				angle = v3d.degToRad(15);
			}
			else if (angle > 0.5235988f)
			{
				angle = 0.5235988f;
			}
		}
		if (distance > distLimit)
		{
			vTarget = v3d.scale(v3d.sub(vTarget, vPosition, false), distLimit / distance, false);
			v3d.add(vTarget, vPosition, false);
		}
		// The lob starts from the ball, whose position is also the start of the distance.
		p3d kick = calcKickFromAngle(angle, vPosition, vTarget);
		ball.kick(kick, false, false);
		playResult = interceptFreeBallNew(kick, 0.0666666f, pruneUp, true, true, ignorePlayers, throwin);
		return playResult;
	}

	/// <summary>
	/// Executes HOLD_BALL: the player moves to the stop point and the ball is rolled there with
	/// drag 0.8 / mass so it arrives at the hold time, at least 0.1 s. A nearly stopped ball
	/// lengthens the hold by 0.5..1.5 s, and a blocking opponent runs to the point so the hold ends
	/// 0.2 s before his run ends, never below 0.1 s. A boundary collision during the hold gives its
	/// dead-ball state; otherwise play goes on with this player on the ball.
	/// </summary>
	public cPlayResult holdBall(Dictionary<string, object> info)
	{
		cPlayResult playResult = new cPlayResult();
		cMatch match = soccerEngine.match;
		cBall ball = match.ball;
		v3d pos = (v3d) info["pos"];
		float time = (float) info["time"];
		cClosestPlayer block = (cClosestPlayer) info["block"];
		move(pos, cTransition.EXACT_SPEED, 0);
		v3d ballPosition = ball.getPosition();
		float j = 0.8f;
		float checkTime = 0.0666666f;
		if (time < 0.1f)
		{
			time = 0.1f;
		}
		// Same drag rule as dribble: speed = distance × k / (1 - e^(-k t)), floored at 0.1.
		float k = j / ball.movement.mass;
		float distToGo = (1 - (float) System.Math.Pow((float) System.Math.Exp(1), -k * time)) / k;
		v3d vD = v3d.sub(pos, ballPosition, true);
		float length = v3d.length(vD);
		float speed = length / distToGo;
		if (speed < 0.1f)
		{
			speed = 0.1f;
		}
		p3d kick = calcKick(pos, new cRange(speed, speed), 0, j, j);
		ball.kick(kick, false, false);
		float ballVelo = v3d.length(ball.getVelocity(time));
		if (ballVelo < 1)
		{
			time += 0.5f + soccerEngine.rand.Float();
		}
		if (block != null)
		{
			cPlayer player = block.player;
			player.move(pos, cTransition.EXACT_SPEED, player.maxSpeed());
			if (player != null)
			{
				if (time > player.run.stop - 0.2f)
				{
					time = player.run.stop - 0.2f;
				}
				if (time < 0.1f)
				{
					time = 0.1f;
				}
			}
		}
		float holdBallTime = time;
		v3d[] posList = kick.genPoints(ball, holdBallTime, checkTime, false);
		cCollisionInfo collInfo = p3d.collidePoints(posList, ball, ball.posListLength, true, checkTime);
		if (collInfo != null)
		{
			Dictionary<string, object> pass = createDeadBallEngineStateInfo(collInfo);
			playResult.t = collInfo.t;
			playResult.engineState = (int) pass["engineState"];
			playResult.engineStateInfo = (Dictionary<string, object>) pass["engineStateInfo"];
			playResult.teamInPlay = team.homeAway;
			playResult.action = cAction.HOLD_BALL;
			playResult.playerOnBall = playerNum;
			return playResult;
		}
		else {
			playResult.t = time;
			playResult.engineState = cState.PLAY_ON;
			playResult.engineStateInfo = null;
			playResult.teamInPlay = team.homeAway;
			playResult.action = cAction.HOLD_BALL;
			playResult.playerOnBall = playerNum;
			return playResult;
		}
	}

	/// <summary>
	/// Like holdBall with the same drag, but a defender picked by standoffDefend lengthens a nearly
	/// stopped hold by 1.5..3.5 s, and the hold is cut to 0.2 s before the first other opponent
	/// reaches the point. The result is recorded as HOLD_BALL.
	/// </summary>
	public cPlayResult standoff(Dictionary<string, object> info)
	{
		cPlayResult playResult = new cPlayResult();
		cMatch match = soccerEngine.match;
		cBall ball = match.ball;
		float checkTime = 0.0666666f;
		int action = cAction.HOLD_BALL;
		float time = (float) info["time"];
		v3d pos = (v3d) info["pos"];
		move(pos, cTransition.EXACT_SPEED, 0);
		cTeam otherTeam = team.getOtherTeam();
		v3d vPosition = ball.getPosition();
		float k = 0.8f;
		if (vPosition.vz > 0.05f)
		{
			k = 0.8f;
		}
		if (time < 0.1f)
		{
			time = 0.1f;
		}
		float d = k / ball.movement.mass;
		float distToGo = (1 - (float) System.Math.Pow((float) System.Math.Exp(1), -d * time)) / d;
		v3d vD = v3d.sub(pos, vPosition, true);
		float length = v3d.length(vD);
		float speed = length / distToGo;
		if (speed < 0.1f)
		{
			speed = 0.1f;
		}
		p3d kick = calcKick(pos, new cRange(speed, speed), 0, k, k);
		ball.kick(kick, false, false);
		float len = v3d.length(ball.getVelocity(time));
		cPlayer defender = otherTeam.standoffDefend(pos, (List<cPlayer>) info["defenders"]);
		if (len < 1 && defender != null)
		{
			time += 1.5f + soccerEngine.rand.Float() * 2;
		}
		cTeam otherTeam2 = otherTeam;
		v3d pos2 = pos;
		List<int> ignoreDefenders = new List<int>();
		if (defender != null)
		{
			ignoreDefenders.Add(defender.playerNum);
		}
		// The defender already engaged is excluded so the cut-off comes from another opponent.
		cClosestPlayer check = otherTeam2.firstToPoint(pos2, ignoreDefenders);
		if (check != null)
		{
			if (time > check.time - 0.2f)
			{
				time = check.time - 0.2f;
			}
			if (time < 0.1f)
			{
				time = 0.1f;
			}
		}
		float holdBallTime = time;
		v3d[] posList = kick.genPoints(ball, holdBallTime, checkTime, false);
		cCollisionInfo collInfo = p3d.collidePoints(posList, ball, ball.posListLength, true, checkTime);
		if (collInfo != null)
		{
			Dictionary<string, object> pass = createDeadBallEngineStateInfo(collInfo);
			playResult.t = collInfo.t;
			playResult.engineState = (int) pass["engineState"];
			playResult.engineStateInfo = (Dictionary<string, object>) pass["engineStateInfo"];
			playResult.teamInPlay = team.homeAway;
			playResult.action = action;
			playResult.playerOnBall = playerNum;
			return playResult;
		}
		else {
			playResult.t = time;
			playResult.engineState = cState.PLAY_ON;
			playResult.engineStateInfo = null;
			playResult.teamInPlay = team.homeAway;
			playResult.action = action;
			playResult.playerOnBall = playerNum;
			return playResult;
		}
	}

	/// <summary>
	/// Picks the technique from ball height: KICK up to maxHeightKick, VOLLEY up to
	/// maxHeightVolley, HEADER below player height plus maxAboveHeadHeader, BICYCLE above that.
	/// </summary>
	public int selectShotType()
	{
		cBall ball = soccerEngine.match.ball;
		v3d ballPos = ball.getPosition();
		int shotType = cShotType.BICYCLE;
		SeFixtureInfo.SePlayerInfo attribs = getCurrentAttributes();
		float playerHeight = attribs.height;
		Dictionary<string, float> aiDefines = cMatchSetup.aiDefines;
		if (ballPos.vz <= aiDefines["maxHeightKick"])
		{
			shotType = cShotType.KICK;
		}
		else if (ballPos.vz <= aiDefines["maxHeightVolley"])
		{
			shotType = cShotType.VOLLEY;
		}
		else if (ballPos.vz < playerHeight + aiDefines["maxAboveHeadHeader"])
		{
			shotType = cShotType.HEADER;
		}
		return shotType;
	}

	/// <summary>
	/// True after a dribble or control; selectShotAim then adds a second to its settled-play term.
	/// </summary>
	public bool inControl()
	{
		if (soccerEngine.match.prevAction == cAction.DRIBBLE || soccerEngine.match.prevAction == cAction.CONTROL)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Chooses where to aim and how hard to strike. The side comes from opponents blocking the
	/// lines to the centre and posts, the height row from distance, and speed and shot type from
	/// tap-in, placed or driven rules, with headers using their own range. Error angles built from
	/// settled time, opponents at the ball, speed and randomness are multiplied by a skill-based
	/// breathe factor and applied by rotating the aim vector.
	/// </summary>
	public cPlayer.cShotAimRes selectShotAim(v3d ballPos, v3d ballVel, int goalDirection, v3d vToGoal, float distToGoal, int shotType, int specialType, bool shootout = false)
	{
		float breatheMin = 4.5f;
		float breatheMax = 4;
		float breatheMinShootout = 2;
		float breatheMaxShootout = 1.2f;
		float breatheMinPenalty = 1.5f;
		float breatheMaxPenalty = 0.9f;
		float minModLowVariation = 1.5f;
		float minModHighVariation = 0.7f;
		cMatch match = soccerEngine.match;
		cMatchSetup.cKick matchKicks = soccerEngine.matchSetup.kick;
		Dictionary<string, float> aiDefines = cMatchSetup.aiDefines;
		cTeam otherTeam = team.getOtherTeam();
		float speed = matchKicks.strike.min;
		// goalDirection -1 gives index 0 and +1 gives 1; the post references are swapped when
		// goalDirection is negative.
		int goalIdx = (int) System.Math.Floor((goalDirection + 1) * 0.5f);
		cMatchSetup.cDimensions dims = soccerEngine.matchSetup.dimensions;
		float goalW = dims.goal.vy;
		float goalH = dims.goal.vz;
		cPlaces places = soccerEngine.places;
		v3d goal = places.goal[goalIdx];
		bool inPost = false;
		v3d topPost = places.frontPost[goalIdx];
		v3d botPost = places.backPost[goalIdx];
		float heightRow = 1;
		float shotSide = 1;
		float errorScale = 0;
		float errorH = 0;
		float errorV = 0;
		float sideOffset = 0;
		float aimY = 0;
		float postDist = 0;
		float heightBreathe = 3.66f;
		if (goalDirection < 0)
		{
			v3d vPost2 = botPost;
			botPost = topPost;
			topPost = vPost2;
		}
		v3d target = null;
		List<cPlayer> opPlayers = new List<cPlayer>();
		// Opponents between the ball and x = 52.5 in the goalDirection frame, within a y band
		// spanning the ball and at least ±3.66, are the possible blockers.
		v3d vBall2 = v3d.pitchPos(goalDirection, ballPos, true);
		float endX = 52.5f;
		float iterX = vBall2.vx;
		float startY = System.Math.Min(vBall2.vy, -heightBreathe);
		float endY = System.Math.Max(vBall2.vy, heightBreathe);
		int teamLen = otherTeam.players.Count;
		int len = 0;
		foreach (KeyValuePair<int, cPlayer> kv in otherTeam.players)
		{
			cPlayer captain = kv.Value;
			v3d pos = v3d.pitchPos(goalDirection, captain.getPosition(), true);
			if (pos.vx > iterX && pos.vx < endX && pos.vy > startY && pos.vy < endY)
			{
				opPlayers.Add(captain);
				if (v3d.dist(vBall2, pos) < 1)
				{
					len++;
				}
			}
		}
		// len / 2 is integer division, so this is 0 for fewer than two opponents within 1 m of the
		// ball and 1 otherwise.
		float bonusEasyToHit = System.Math.Min(len / 2, 1);
		float notNewPlay = match.time - match.prevStateTime;
		if (inControl())
		{
			notNewPlay += 1;
		}
		cInterceptors oBlocks = otherTeam.getInterceptors(vBall2, v3d.pitchPos(goalDirection, goal, true), opPlayers, 1);
		cInterceptors lBlocks = otherTeam.getInterceptors(vBall2, v3d.pitchPos(goalDirection, topPost, true), opPlayers, 1);
		cInterceptors rBlocks = otherTeam.getInterceptors(vBall2, v3d.pitchPos(goalDirection, botPost, true), opPlayers, 1);
		// The three blocker sets feed selectShotSide.
		shotSide = selectShotSide(oBlocks, lBlocks, rBlocks);
		// Height row, a third of the goal height, for ground shots: the bottom row inside 4 m, a
		// random 0 or 1 inside 8 m, 0 to 2 inside 20 m and 0 or 2 beyond.
		if (shotType == cShotType.KICK || shotType == cShotType.VOLLEY)
		{
			if (distToGoal < 4)
			{
				heightRow = 0;
			}
			else if (distToGoal < 8)
			{
				heightRow = soccerEngine.rand.list(new List<int>(new int[]{0, 1}));
			}
			else if (distToGoal < 20)
			{
				heightRow = soccerEngine.rand.list(new List<int>(new int[]{0, 1, 2}));
			}
			else {
				heightRow = soccerEngine.rand.list(new List<int>(new int[]{0, 2}));
			}
			float xToGoal = System.Math.Abs(vToGoal.vx);
			float rand2 = soccerEngine.rand.bellCurve(4) + 0.5f;
			// Close tap-ins inside the posts, or outside by less than outPostTapIn, are placed,
			// aimed inPostAimTapIn inside the nearer post when the ball is nearer than that.
			if (xToGoal <= aiDefines["maxDistTapIn"])
			{
				float ptY = ballPos.vy;
				v3d frontPost = places.frontPost[goalIdx];
				v3d backPost = places.backPost[goalIdx];
				if (ballPos.vy < goal.vy)
				{
					postDist = ptY - frontPost.vy;
				}
				else {
					postDist = backPost.vy - ptY;
				}
				bool tapInAnyway = false;
				if (postDist < 0 && System.Math.Abs(postDist) < aiDefines["outPostTapIn"])
				{
					tapInAnyway = true;
				}
				if (postDist >= 0 || tapInAnyway)
				{
					inPost = true;
					if (postDist < aiDefines["inPostAimTapIn"])
					{
						if (ballPos.vy < goal.vy)
						{
							aimY = frontPost.vy + aiDefines["inPostAimTapIn"];
						}
						else {
							aimY = backPost.vy - aiDefines["inPostAimTapIn"];
						}
					}
					else {
						aimY = ballPos.vy;
					}
					shotType = cShotType.PLACE;
					speed = matchKicks.strike.min + rand2 * (matchKicks.strike.max - matchKicks.strike.min);
				}
			}
			// Otherwise the shot is placed within maxDistPlaced and driven beyond, with speed
			// spread by a bell-curve value.
			if (!inPost)
			{
				if (distToGoal <= aiDefines["maxDistPlaced"])
				{
					shotType = cShotType.PLACE;
					speed = matchKicks.strike.min + rand2 * (matchKicks.strike.max - matchKicks.strike.min);
				}
				else {
					shotType = cShotType.DRIVE;
					speed = matchKicks.drive.min + rand2 * (matchKicks.drive.max - matchKicks.drive.min);
				}
			}
			// The error scale sums weighted terms of 2, 2, 5, 2 and up to 3 and divides by 33.6,
			// then scales maxShotErrH and maxShotErrV.
			errorScale = cGameutil.limitRange(notNewPlay, 2, 0, 0, 1) * 2;
			errorScale += cGameutil.limitRange(bonusEasyToHit, 0, 1, 0, 1) * 2;
			errorScale += cGameutil.limitRange(speed, 15, 40, 0, 1) * 5;
			errorScale += cGameutil.limitRange(1, 1, 0, 0, 1) * 2;
			errorScale += soccerEngine.rand.Float() * 3;
			errorScale /= 33.600002f;
			errorH = aiDefines["maxShotErrH"] * errorScale;
			errorV = aiDefines["maxShotErrV"] * errorScale;
		}
		else if (shotType == cShotType.HEADER)
		{
			float headRand = soccerEngine.rand.Float();
			errorScale = cGameutil.limitRange(notNewPlay, 2, 0, 0, 1) * 2;
			errorScale += cGameutil.limitRange(bonusEasyToHit, 0, 1, 0, 1) * 2;
			errorScale += cGameutil.limitRange(1, 1, 0, 0, 1) * 2;
			errorScale += soccerEngine.rand.Float() * 2;
			// Headers divide by 8 and always aim at the top row.
			errorScale /= 8;
			heightRow = 2;
			speed = matchKicks.head.max - (matchKicks.head.max - matchKicks.head.min) * soccerEngine.rand.Float();
			errorH = aiDefines["maxShotErrH"] * errorScale;
			errorV = aiDefines["maxHeadedShotErrV"] * errorScale;
		}
		sideOffset = 0;
		// Side shots aim 0.5..1.5 m inside a post, the offset sign flipped for positive
		// goalDirection; a centre shot or an already set aimY is left alone.
		float sideRand = cGameutil.limitRange(soccerEngine.rand.Float(), 0, 1, 0.5f, 1.5f);
		if (aimY == 0)
		{
			if (shotSide == 0)
			{
				sideOffset = goalW / 2 - sideRand;
			}
			else if (shotSide == 2)
			{
				sideOffset = -(goalW / 2 - sideRand);
			}
			if (goalDirection > 0)
			{
				sideOffset = -sideOffset;
			}
			aimY = goal.vy + sideOffset;
		}
		// Height is a random point inside the chosen third of the goal.
		float segment = goalH / 3;
		float aimZ = segment * heightRow + soccerEngine.rand.minMax(0, segment);
		target = new v3d(goal.vx, aimY, aimZ);
		v3d aimPos = v3d.sub(target, ballPos, true);
		// The horizontal error goes left or right at random.
		if (soccerEngine.rand.Float() > 0.5f)
		{
			errorH = -errorH;
		}
		int headerWeight = 0;
		int longShotWeight = 0;
		int penaltyWeight = 0;
		int composureWeight = 0;
		int finishingWeight = 0;
		int freeKickWeight = 0;
		float breatheLow = breatheMin;
		float breatheHigh = breatheMax;
		// breathe runs from breatheLow at skill 0 to breatheHigh at skill 1: 4.5 to 4 in open
		// play, 1.5 to 0.9 for penalties, 2 to 1.2 in shootouts and 1.5 to 0.7 for direct free
		// kicks; penalties are struck 20% and free kicks 10% harder.
		if (specialType == cShotType.PENALTY)
		{
			penaltyWeight = 1;
			if (shootout)
			{
				breatheLow = breatheMinShootout;
				breatheHigh = breatheMaxShootout;
			}
			else {
				breatheLow = breatheMinPenalty;
				breatheHigh = breatheMaxPenalty;
			}
			speed *= 1.2f;
		}
		else if (specialType == cShotType.DIRECT_FREE_KICK)
		{
			freeKickWeight = 1;
			breatheLow = minModLowVariation;
			breatheHigh = minModHighVariation;
			speed *= 1.1f;
		}
		else {
			finishingWeight = 1;
			if (shotType == cShotType.HEADER)
			{
				headerWeight = 1;
			}
			else {
				if (distToGoal > 15)
				{
					longShotWeight = 1;
				}
				v3d v = match.ball.getPosition();
				int closeIdx = otherTeam.getClosePlayer(v, 0, null);
				cPlayer player = otherTeam.players[closeIdx];
				float closeDist = v3d.dist(ballPos, player.getPosition());
				if (closeDist < 2)
				{
					composureWeight = 1;
				}
			}
		}
		// Skill is the mean of the attributes that apply: finishing always in open play, plus
		// aerialAbility for headers, or longshots beyond 15 m and composure with an opponent
		// within 2 m. Example: finishing 0.8 and longshots 0.6 give 0.7 and breathe 4.5 - 0.5 ×
		// 0.7 = 4.15.
		float skill = finishingWeight * attributes.finishing + headerWeight * attributes.aerialAbility + longShotWeight * attributes.longshots + penaltyWeight * attributes.penalties + freeKickWeight * attributes.freekicks + composureWeight * attributes.composure;
		skill /= headerWeight + longShotWeight + penaltyWeight + composureWeight + finishingWeight + freeKickWeight;
		float breathe = breatheLow - (breatheLow - breatheHigh) * skill;
		// The error is applied as rotations of the ball-to-target vector, so the miss grows with
		// distance.
		target = v3d.rotateXY(aimPos, errorH * breathe, true);
		v3d.rotateXZ(target, errorV * breathe, false);
		v3d.add(target, ballPos, false);
		v3d.add(aimPos, ballPos, false);
		if (specialType == cShotType.PENALTY)
		{
			// Penalty targets are drawn 20% toward y = 0.
			target.vy *= 0.8f;
		}
		return new cPlayer.cShotAimRes(){pos = target, speed = speed, shotType = shotType, aimPos = aimPos, errorH = errorH * breathe, errorV = errorV * breathe};
	}

	/// <summary>
	/// Returns 1 for the centre and 0 or 2 for the sides named by lPostBlockers and rPostBlockers.
	/// A clear centre line wins, then a random choice between two clear posts, then the one clear
	/// post. With every line blocked, a post replaces the current best when its bestRatio is lower
	/// than the best's shifted by a random -0.1..0.1.
	/// </summary>
	public int selectShotSide(cInterceptors centreBlockers, cInterceptors lPostBlockers, cInterceptors rPostBlockers)
	{
		int result = 1;
		int lenO = centreBlockers.interceptors.Count;
		int lenL = lPostBlockers.interceptors.Count;
		int lenR = rPostBlockers.interceptors.Count;
		cInterceptors bestSide = null;
		if (lenO == 0 || lenL == 0 || lenR == 0)
		{
			if (lenO == 0)
			{
				result = 1;
			}
			else if (lenL == 0 && lenR == 0) {
				result = soccerEngine.rand.list(new List<int>(new int[]{0, 2}));
			}
			else if (lenL == 0) {
				result = 0;
			}
			else if (lenR == 0) {
				result = 2;
			}
		}
		else {
			bestSide = centreBlockers;
			result = 1;
			if (lPostBlockers.bestRatio < bestSide.bestRatio - 0.1f + soccerEngine.rand.Float() * 0.2f)
			{
				bestSide = lPostBlockers;
				result = 0;
			}
			if (rPostBlockers.bestRatio < bestSide.bestRatio - 0.1f + soccerEngine.rand.Float() * 0.2f)
			{
				bestSide = rPostBlockers;
				result = 2;
			}
		}
		return result;
	}

	public SeFixtureInfo.SePlayerInfo getCurrentAttributes()
	{
		return attributes;
	}

	/// <summary>
	/// Always adds a SHOOT entry with checkShoot's score, which may be 0; selectAction only picks
	/// positive scores.
	/// </summary>
	public void getShotScore(List<cDecisionScore> decisionScores, bool inRange, int specialShotType, float[] highScore)
	{
		float checkShotScore = checkShoot(specialShotType);
		Dictionary<string, object> options = new Dictionary<string, object>{
			{"action", cAction.SHOOT}
		};
		decisionScores.Add(new cDecisionScore(checkShotScore, options));
		if (checkShotScore >= highScore[0])
		{
			highScore[0] = checkShotScore;
		}
	}

	/// <summary>
	/// Scores carrying the ball for outfield players more than 16 m from the goal point at
	/// -goalDirection while highScore[0] is under 1800. It looks for opponents around where the
	/// player will be in 0.4 s, moved 1.5 m along goalDirection with radius 6.5, or 3 m toward goal
	/// with radius 3 when in shooting range. Returns true only when it scored a dribble with nobody
	/// close.
	/// </summary>
	public bool getDribbleScore(List<cDecisionScore> decisionScores, bool inRange, v3d vToGoal, float[] highScore)
	{
		cMatch match = soccerEngine.match;
		float halfPitchLength = 52;
		cTeam team = this.team;
		cTeam otherTeam = match.teams[soccerEngine.otherTeam(match.teamInPlay)];
		v3d position = getPosition();
		int goalDirection = team.goalDirection;
		v3d direction = null;
		if (this == team.teamPos[1])
		{
			return false;
		}
		float maxDribbleScore = 1800;
		v3d attackGoal = new v3d(halfPitchLength * -team.goalDirection, 0, 0);
		float distFromAttackGoal = v3d.dist(position, attackGoal);
		if (distFromAttackGoal > 16 && highScore[0] < maxDribbleScore)
		{
			v3d vPlayer = getPosition(0.4f);
			float checkRadius = 6.5f;
			if (!inRange)
			{
				v3d.add(vPlayer, new v3d(goalDirection * 1.5f, 0, 0), false);
			}
			else {
				v3d vBall = v3d.normalize(vToGoal, true);
				v3d.add(vPlayer, v3d.scale(vBall, 3, false), false);
				checkRadius = 3;
			}
			List<cPlayer> closePlayers = otherTeam.GetPlayersInCircle(vPlayer, checkRadius);
			float dribbleScore = 1;
			float dist1;
			// Beyond 45 m or with nobody close the base score is 1; with opponents near it is 0.05
			// + 0.25 × (nearest distance clamped to 2.5..4.5 - 2.5) / 2, so 3.5 m gives 0.175, or
			// 315 after the × 1800.
			if (distFromAttackGoal > 45 || closePlayers.Count == 0)
			{
				if (closePlayers.Count > 0)
				{
					int idx;
					int len = closePlayers.Count;
					float minDist = 100;
					dist1 = 0;
					for (idx = 0; idx < len; idx++)
					{
						dist1 = v3d.dist(position, closePlayers[idx].getPosition());
						if (dist1 < minDist)
						{
							minDist = dist1;
						}
					}
					dist1 = (System.Math.Max(2.5f, System.Math.Min(4.5f, minDist)) - 2.5f) / 2;
					dribbleScore = 0.05f + (0.25f * dist1);
				}
				// Players whose formation x is under 20 are scaled by 1 - (x × goalDirection + 1)
				// / 30, clamped to 0..1: at 14 that halves the score.
				if (team.formationMetres[teamPos - 1].x < 20)
				{
					float posX = position.vx * goalDirection;
					dribbleScore *= 1 - (posX + 1) / 30;
					dribbleScore = System.Math.Min(System.Math.Max(0, dribbleScore), 1);
				}
				direction = findBestDribble();
				Dictionary<string, object> options = new Dictionary<string, object>{
					{"action", cAction.DRIBBLE},
					{"direction", direction}
				};
				dribbleScore *= maxDribbleScore;
				int goalDifference = team.getGoalDifference();
				if (goalDifference > 4)
				{
					dribbleScore *= 2;
				}
				decisionScores.Add(new cDecisionScore(dribbleScore, options));
				if (dribbleScore >= highScore[0])
				{
					highScore[0] = dribbleScore;
				}
				if (closePlayers.Count > 0)
				{
					return false;
				}
				return true;
			}
		}
		// Fallback entry of score 1 straight along goalDirection, so every outfield call adds at
		// least one option.
		Dictionary<string, object> options2 = new Dictionary<string, object>{
			{"action", cAction.DRIBBLE},
			{"direction", new v3d(goalDirection, 0, 0)}
		};
		decisionScores.Add(new cDecisionScore(1, options2));
		return false;
	}

	/// <summary>
	/// Rolls for an injury from a foul. ssAttribute = 1 - r^(1 - danger / 100) for a random r, and
	/// severity counts how many of the thresholds 0.94, 0.96375, 0.96425, 0.9645 and 0.965 it meets
	/// in order: 0.95 gives 1, and a debug script setting it to 1 gives 5. A candidate injury is
	/// then drawn from those matching the contact zone, direction, cause and severity.
	/// </summary>
	public Dictionary<string, object> checkForInjury(cInjuryProps injAttrs, cPlayer tackledPlayer, cPlayer interceptPlayer)
	{
		cMatch match = soccerEngine.match;
		bool isInjured = false;
		int injID = 0;
		int injLen = 0;
		cInjuries.cInjuredPart injury = null;
		List<int> breatheFactor = new List<int>();
		float ssAttribute = soccerEngine.rand.Float();
		ssAttribute = 1 - (float) System.Math.Pow(ssAttribute, 1 - injAttrs.danger / 100);
		if (match.debugMatchScript != null && match.debugMatchScript.injuries)
		{
			ssAttribute = 1;
		}
		float[] list = new float[]{0.975f, 0.99875f, 0.99925f, 0.9995f, 1};
		int j;
		for (j = 0; j < 5; j++)
		{
			if (ssAttribute < list[j] - 0.035f)
			{
				break;
			}
		}
		int severity = j;
		List<int> injIDs = soccerEngine.matchStats.teams[tackledPlayer.team.homeAway].injIDs;
		// A team with more than one injury ID already gets severity 0, so no new injury.
		if (injIDs.Count > 1)
		{
			severity = 0;
		}
		int numInjBench = Club.GetCurrentInjuryCount( team.teamInfo.clubDataID );
		// Injuries need a player other than number 1 in injAttrs.playerNum, fewer than 5 injured
		// at the club and contact below the player's height.
		if (severity > 0 && injAttrs.playerNum != 1 && numInjBench < 5 && injAttrs.height < injAttrs.playerHeight)
		{
			Dictionary<string, int> directions = soccerEngine.injuries.direction;
			Dictionary<string, int> causes = soccerEngine.injuries.causes;
			int prevInj = directions["BACK"];
			int usingSeverity = severity;
			// Contact below half the player's height draws from injuries at most HIGHLEG; higher
			// contact from those above it. Direction must be BACK or ANY, cause CHALLENGE or ANY.
			if (injAttrs.height < injAttrs.playerHeight / 2)
			{
				foreach (var pair in soccerEngine.injuries.data)
				{
					injury = pair.Value;
					if (injury.height <= soccerEngine.injuries.height["HIGHLEG"])
					{
						if (injury.direction == prevInj || injury.direction == directions["ANY"])
						{
							if (injury.cause == causes["CHALLENGE"] || injury.cause == causes["ANY"])
							{
								if (injury.severity == usingSeverity)
								{
									breatheFactor.Add(pair.Key);
								}
							}
						}
					}
				}
				if (breatheFactor.Count == 0)
				{
					foreach (var pair in soccerEngine.injuries.data)
					{
						injury = pair.Value;
						if (injury.height <= soccerEngine.injuries.height["HIGHLEG"])
						{
							if (injury.direction == prevInj || injury.direction == directions["ANY"])
							{
								if (injury.cause == causes["CHALLENGE"] || injury.cause == causes["ANY"])
								{
									if (injury.severity == usingSeverity)
									{
										breatheFactor.Add(pair.Key);
									}
								}
							}
						}
					}
				}
			}
			else {
				foreach (var pair in soccerEngine.injuries.data)
				{
					injury = pair.Value;
					if (injury.height > soccerEngine.injuries.height["HIGHLEG"])
					{
						if (injury.direction == prevInj || injury.direction == directions["ANY"])
						{
							if (injury.cause == causes["CHALLENGE"] || injury.cause == causes["ANY"])
							{
								if (injury.severity == usingSeverity)
								{
									breatheFactor.Add(pair.Key);
								}
							}
						}
					}
				}
				if (breatheFactor.Count == 0)
				{
					foreach (var pair in soccerEngine.injuries.data)
					{
						injury = pair.Value;
						if (injury.height > soccerEngine.injuries.height["HIGHLEG"])
						{
							if (injury.direction == prevInj || injury.direction == directions["ANY"])
							{
								if (injury.cause == causes["CHALLENGE"] || injury.cause == causes["ANY"])
								{
									if (injury.severity == usingSeverity)
									{
										breatheFactor.Add(pair.Key);
									}
								}
							}
						}
					}
				}
			}
			if (breatheFactor.Count > 0)
			{
				injID = soccerEngine.rand.list(breatheFactor);
				// Only a drawn ID above 0 counts as an injury, with its duration from the injury
				// data.
				if (injID > 0)
				{
					injury = soccerEngine.injuries.data[injID];
					injLen = soccerEngine.injuries.getDuration(injury);
					isInjured = true;
				}
			}
		}
		return new Dictionary<string, object>{
			{"isInjured", isInjured},
			{"injID", injID},
			{"injLen", injLen}
		};
	}

	/// <summary>
	/// Decides whether a shot from vPos is allowed, given vGoal, the vector to the goal centre.
	/// </summary>
	public bool inShootingRange(v3d vPos, v3d vGoal)
	{
		cMatchSetup.cDimensions dims = soccerEngine.matchSetup.dimensions;
		Dictionary<string, float> aiDefines = cMatchSetup.aiDefines;
		float distFromGoal = v3d.length(vGoal);
		float maxDist = 0;
		float maxWidth = 0;
		float distFromXI = System.Math.Abs(vGoal.vx);
		float distFromYI = System.Math.Abs(vGoal.vy);
		bool canShoot = true;
		// Too close to the goal line and too wide rules a shot out: beyond narrowShotAllowedWidth
		// within narrowShotDist, or beyond half the goal width within neverShootNarrowDist.
		if (distFromXI <= aiDefines["narrowShotDist"] && distFromYI > aiDefines["narrowShotAllowedWidth"])
		{
			canShoot = false;
		}
		if (distFromXI <= aiDefines["neverShootNarrowDist"] && distFromYI > dims.goal.vy / 2)
		{
			canShoot = false;
		}
		if (canShoot)
		{
			// Above maxHeightVolley the header limits apply, otherwise the shot limits; exceeding
			// either the width or distance limit rules the shot out.
			if (vPos.vz > aiDefines["maxHeightVolley"])
			{
				maxDist = aiDefines["maxHeaderDist"];
				maxWidth = aiDefines["maxHeaderWidth"];
			}
			else
			{
				maxDist = aiDefines["maxShotDist"];
				maxWidth = aiDefines["maxShotWidth"];
			}
			if (distFromYI > maxWidth || distFromGoal > maxDist)
			{
				canShoot = false;
			}
		}
		return canShoot;
	}
}
