/*
 * Simulates a football match without play-by-play. PlayFixture turns the two teams in
 * Game.instance.g_tm into a random score weighted by the summed matchday ratings of their starting
 * elevens. It then spreads substitutions, cards, injuries, goals and assists over minutes 1 to 90
 * and writes them into the Fixture, along with per-player ratings, possession, shots and corners.
 * Per-player match stats live in Game.instance.g_eq_tmstats, indexed by team (0 or 1) and lineup
 * slot: PlayFixture resets them, the event steps read them through IsPlyOnPitch, and FindMoM reads
 * the finished ratings. The scorer, assist and own-goal pickers return lineup slot indices, not
 * player ids, and the continental helpers decide whether a drawn cup tie goes to a shoot-out.
 */
using System.Collections.Generic;
using UnityEngine;

public class EngineQuick
{
	/// <summary>
	/// Result of IsContinentalSecondLeg. A new instance is returned on every call, with every flag
	/// false and firstLegFix null unless the cup checks set them.
	/// </summary>
	public class ContinentalSecondLegDetails
	{
		public bool isSecondLeg;

		/// <summary>
		/// The earlier fixture whose home club is this fixture's second club. It is null when no
		/// such fixture was found.
		/// </summary>
		public Fixture firstLegFix;

		public bool penaltiesRequired;

		/// <summary>
		/// Set when the aggregate is level but the two sides' away goals differ. It does not say
		/// which side goes through.
		/// </summary>
		public bool awayGoalWin;
	}

	/// <summary>
	/// A continental fixture counts as the final when its cup has exactly two clubs left in it. A
	/// null competition or cup gives false.
	/// </summary>
	public static bool IsContinentalFinal(Fixture fixture)
	{
		bool result = false;
		ContinentalComp continentalComp = Game.instance.g_continentalCompetitions[fixture.competitionid];
		if (continentalComp != null && continentalComp.cup != null && continentalComp.cup.InCup.Count == 2)
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Reads knockout turns in pairs: an even index is a first leg and the following odd index the
	/// second leg. Only competitions in the cup stage or awaiting a cup draw are examined; any
	/// other status returns the default result.
	/// </summary>
	public static ContinentalSecondLegDetails IsContinentalSecondLeg(Fixture fixture)
	{
		bool isSecondLeg = false;
		Fixture firstLeg = null;
		bool penaltiesRequired = false;
		bool awayGoalWin = false;
		ContinentalComp continentalComp = Game.instance.g_continentalCompetitions[fixture.competitionid];
		if (continentalComp != null && (continentalComp.Status == ContinentalCompStatus.CupStage || continentalComp.Status == ContinentalCompStatus.AwaitingCupDraw))
		{
			// With two clubs left the tie is a one-off final, so only this match's score matters.
			bool isFinal = continentalComp.cup != null && continentalComp.cup.InCup.Count == 2;
			if (!isFinal)
			{
				List<Turn> turns = continentalComp.cup.Turn;
				int turnIndex = 0;
				bool found = false;
				// Searches from the latest turn backwards, so the most recent fixture with the
				// same two clubs in the same order is used. If none matches, turnIndex stays 0 and
				// the tie is treated as a first leg.
				for (int t = turns.Count - 1; t >= 0; t--)
				{
					Turn searchedTurn = turns[t];
					int numFixtures = searchedTurn.NumFixtures;
					for (int i = 0; i < numFixtures; i++)
					{
						Fixture candidate = searchedTurn.Fixture[i];
						if (candidate.clubid[0] == fixture.clubid[0] && candidate.clubid[1] == fixture.clubid[1])
						{
							turnIndex = t;
							found = true;
							break;
						}
					}
					if (found)
					{
						break;
					}
				}
				// An odd index means the turn before it holds the first leg.
				if (turnIndex % 2 == 1)
				{
					Turn firstLegTurn = turns[turnIndex - 1];
					isSecondLeg = true;
					for (int j = 0; j < firstLegTurn.Fixture.Count; j++)
					{
						Fixture firstLegCandidate = firstLegTurn.Fixture[j];
						// The first leg is the first fixture in that turn where this match's
						// second club played at home.
						if (firstLegCandidate.clubid[0] == fixture.clubid[1])
						{
							firstLeg = firstLegCandidate;
							break;
						}
					}
					if (firstLeg != null)
					{
						int[] firstLegScore = firstLeg.score;
						// Each club's aggregate adds its goals here to its goals in the first leg,
						// where the sides were swapped. Example: a first leg of 2-1 and this match
						// 1-0 give 1+1 = 2 against 0+2 = 2.
						int homeAggregate = fixture.score[0] + firstLegScore[1];
						int awayAggregate = fixture.score[1] + firstLegScore[0];
						if (homeAggregate == awayAggregate)
						{
							// On a level aggregate, equal away goals (first-leg score[1] against
							// this match's score[1]) mean a shoot-out, and otherwise away goals
							// settle it. In the 2-1 then 1-0 example the away goals are 1 and 0,
							// so awayGoalWin is set.
							if (firstLegScore[1] == fixture.score[1])
							{
								penaltiesRequired = true;
							}
							else
							{
								awayGoalWin = true;
							}
						}
					}
				}
			}
			else
			{
				// In the final, a draw on the day goes straight to penalties.
				int homeGoals = fixture.score[0];
				int awayGoals = fixture.score[1];
				if (homeGoals == awayGoals)
				{
					penaltiesRequired = true;
				}
			}
		}
		return new ContinentalSecondLegDetails
		{
			isSecondLeg = isSecondLeg,
			firstLegFix = firstLeg,
			penaltiesRequired = penaltiesRequired,
			awayGoalWin = awayGoalWin
		};
	}

	/// <summary>
	/// PlayFixture uses this to reject a minute for a new event. Every non-zero mask returns true
	/// whatever eventtype is, so a minute holding any earlier event counts as used, and only an
	/// empty minute (mask 0) is free.
	/// </summary>
	public static bool IsTimeUsed(int eq_event_type, int eventtype)
	{
		if (eq_event_type == 0)
		{
			return false;
		}
		if ((eq_event_type & 1) != 0 || (eq_event_type & 2) != 0)
		{
			if (eventtype == 8)
			{
				return true;
			}
			return true;
		}
		return true;
	}

	/// <summary>
	/// A slot whose timestart is -1 never took the field. Any other player counts as on the pitch
	/// from timestart to timefinnish inclusive, so a player sent off, injured or replaced at minute
	/// 60 still counts at minute 60.
	/// </summary>
	public static bool IsPlyOnPitch(int teamix, int plyix, int time)
	{
		List<EngineQuick_TmStats> g_eq_tmstats = Game.instance.g_eq_tmstats;
		if (g_eq_tmstats[teamix].timestart[plyix] == -1)
		{
			return false;
		}
		if (time >= g_eq_tmstats[teamix].timestart[plyix] && time <= g_eq_tmstats[teamix].timefinnish[plyix])
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns a lineup slot index for a goal scorer. Slots are listed by position group: 0xE000
	/// first, then 0x1FF0, 0xE and 1. A slot matching several groups is listed several times, and
	/// the list stops at 18 entries.
	/// </summary>
	public static int GetGoalScorer(Team tm)
	{
		int[] candidateSlots = new int[18];
		int candidateCount = 0;
		int lineupLength = tm.lineup.Length;
		for (int i = 0; i < lineupLength; i++)
		{
			if ((PlayerData.GetPosition(tm.lineup[i]) & 0xE000) != 0 && candidateCount < candidateSlots.Length)
			{
				candidateSlots[candidateCount++] = i;
			}
		}
		for (int j = 0; j < lineupLength; j++)
		{
			if ((PlayerData.GetPosition(tm.lineup[j]) & 0x1FF0) != 0 && candidateCount < candidateSlots.Length)
			{
				candidateSlots[candidateCount++] = j;
			}
		}
		for (int k = 0; k < lineupLength; k++)
		{
			if ((PlayerData.GetPosition(tm.lineup[k]) & 0xE) != 0 && candidateCount < candidateSlots.Length)
			{
				candidateSlots[candidateCount++] = k;
			}
		}
		for (int l = 0; l < lineupLength; l++)
		{
			if ((PlayerData.GetPosition(tm.lineup[l]) & 1) != 0 && candidateCount < candidateSlots.Length)
			{
				candidateSlots[candidateCount++] = l;
			}
		}
		int pick = 0;
		try
		{
			// Taking the first roll modulo a second random value skews picks toward the front of
			// the list, so the first group scores most often. Example: with 18 slots, if the
			// second roll % 18 is 4, the pick is the first roll % 5, one of entries 0 to 4.
			// Entries past candidateCount were never filled and hold 0, so such picks give slot 0;
			// the caller redraws until the slot is on the pitch.
			pick = Game.instance.Random.GetRand() % (Game.instance.Random.GetRand() % lineupLength + 1);
			return candidateSlots[pick];
		}
		catch (System.Exception)
		{
			// Any exception in the draw, such as an index past the 18-entry array, gives slot 0.
			return 0;
		}
	}

	/// <summary>
	/// Same candidate list but in reverse group order, so the 0xE000 group is the least likely.
	/// keeperCount counts the mask-1 players listed first.
	/// </summary>
	public static int GetGoalAssist(Team tm, int scorer)
	{
		int keeperCount = 0;
		int[] candidateSlots = new int[18];
		int candidateCount = 0;
		int lineupLength = tm.lineup.Length;
		for (int i = 0; i < lineupLength; i++)
		{
			if ((PlayerData.GetPosition(tm.lineup[i]) & 1) != 0 && candidateCount < candidateSlots.Length)
			{
				candidateSlots[candidateCount++] = i;
				keeperCount++;
			}
		}
		for (int j = 0; j < lineupLength; j++)
		{
			if ((PlayerData.GetPosition(tm.lineup[j]) & 0xE) != 0 && candidateCount < candidateSlots.Length)
			{
				candidateSlots[candidateCount++] = j;
			}
		}
		for (int k = 0; k < lineupLength; k++)
		{
			if ((PlayerData.GetPosition(tm.lineup[k]) & 0x1FF0) != 0 && candidateCount < candidateSlots.Length)
			{
				candidateSlots[candidateCount++] = k;
			}
		}
		for (int l = 0; l < lineupLength; l++)
		{
			if ((PlayerData.GetPosition(tm.lineup[l]) & 0xE000) != 0 && candidateCount < candidateSlots.Length)
			{
				candidateSlots[candidateCount++] = l;
			}
		}
		// maxPick is the lineup length less keeperCount; for example, 18 slots with one keeper
		// give GetRand(1, 17). As in GetGoalScorer, unfilled entries hold slot 0, and the caller
		// redraws until the slot is on the pitch and is not the scorer.
		int maxPick = lineupLength - keeperCount;
		int pick = 0;
		try
		{
			pick = Game.instance.Random.GetRand(1, maxPick);
			return candidateSlots[pick];
		}
		catch (System.Exception)
		{
			// On an exception the index is logged and the first list entry is returned. That entry
			// is a mask-1 slot whenever keeperCount is above 0.
			Debug.LogError("EngineQuick::GetGoalAssist failed (index: " + pick + ")");
			return candidateSlots[0];
		}
	}

	/// <summary>
	/// Uses the same list and skewed draw as GetGoalScorer but with the groups in the opposite
	/// order, so mask-1 slots are the most likely own-goal scorers, followed by the 0xE group.
	/// </summary>
	public static int GetOwnGoalScorer(Team tm)
	{
		int[] candidateSlots = new int[18];
		int candidateCount = 0;
		int lineupLength = tm.lineup.Length;
		for (int i = 0; i < lineupLength; i++)
		{
			if ((PlayerData.GetPosition(tm.lineup[i]) & 1) != 0 && candidateCount < candidateSlots.Length)
			{
				candidateSlots[candidateCount++] = i;
			}
		}
		for (int j = 0; j < lineupLength; j++)
		{
			if ((PlayerData.GetPosition(tm.lineup[j]) & 0xE) != 0 && candidateCount < candidateSlots.Length)
			{
				candidateSlots[candidateCount++] = j;
			}
		}
		for (int k = 0; k < lineupLength; k++)
		{
			if ((PlayerData.GetPosition(tm.lineup[k]) & 0x1FF0) != 0 && candidateCount < candidateSlots.Length)
			{
				candidateSlots[candidateCount++] = k;
			}
		}
		for (int l = 0; l < lineupLength; l++)
		{
			if ((PlayerData.GetPosition(tm.lineup[l]) & 0xE000) != 0 && candidateCount < candidateSlots.Length)
			{
				candidateSlots[candidateCount++] = l;
			}
		}
		int pick = Game.instance.Random.GetRand() % (Game.instance.Random.GetRand() % lineupLength + 1);
		return candidateSlots[pick];
	}

	/// <summary>
	/// Picks the man of the match from both teams' 18 slots: the highest performance among players
	/// with at least 45 minutes. Ties go to more goals, then to the slot found first, with team 0
	/// ahead of team 1. Since performance must beat the starting 0, team 0 slot 0 is chosen when
	/// nobody qualifies.
	/// </summary>
	public static int FindMoM()
	{
		List<EngineQuick_TmStats> g_eq_tmstats = Game.instance.g_eq_tmstats;
		int lineupSize = 18;
		int bestSlot = 0;
		int bestTeam = 0;
		int bestPerformance = 0;
		int bestGoals = 0;
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < lineupSize; j++)
			{
				int timeStarted = g_eq_tmstats[i].timestart[j];
				int timeFinished = g_eq_tmstats[i].timefinnish[j];
				// Unused bench slots run from -1 to -1, zero minutes, so they never qualify.
				// Example: a substitute on at 30 plays 60 minutes and qualifies, while a starter
				// replaced at 40 does not.
				int minutesPlayed = timeFinished - timeStarted;
				if (g_eq_tmstats[i].performance[j] > bestPerformance && minutesPlayed >= 45)
				{
					bestSlot = j;
					bestTeam = i;
					bestPerformance = g_eq_tmstats[i].performance[j];
					bestGoals = g_eq_tmstats[i].goal[j];
				}
				else if (g_eq_tmstats[i].performance[j] == bestPerformance && minutesPlayed >= 45 && g_eq_tmstats[i].goal[j] > bestGoals)
				{
					bestSlot = j;
					bestTeam = i;
					bestPerformance = g_eq_tmstats[i].performance[j];
					bestGoals = g_eq_tmstats[i].goal[j];
				}
			}
		}
		// Flags the winner in the shared stats and returns the player id from that team's lineup,
		// not the slot index.
		g_eq_tmstats[bestTeam].ismon[bestSlot] = 1;
		return Game.instance.g_tm[bestTeam].lineup[bestSlot];
	}

	/// <summary>
	/// Works in a fixed order: reset stats, score, shoot-out, then for each team substitutions, red
	/// cards, yellow cards, injuries and goals, then ratings, possession and shots, man of the
	/// match and messages. Each step reads the time ranges that earlier steps wrote, so reordering
	/// changes which players can be picked.
	/// </summary>
	public static void PlayFixture(Fixture fixture, System.DateTime fixturetime)
	{
		Game.instance.g_fixtureTime = fixturetime;
		List<EngineQuick_TmStats> g_eq_tmstats = Game.instance.g_eq_tmstats;
		// minuteEvents holds the event-type bit mask per minute (1 red, 2 yellow, 4 injury, 8
		// goal, 16 own goal, 32 substitution). goalTypeByMinute holds the goal type and
		// assistTypeByMinute the assist type for the goal in that minute.
		int[] minuteEvents = new int[91];
		int[] goalTypeByMinute = new int[91];
		int[] assistTypeByMinute = new int[91];
		Team[] g_tm = Game.instance.g_tm;
		int lineupSize = 18;
		// Possession is non-zero once a fixture has been simulated, and the 50/50 fallback at the
		// end guarantees this. A second call on the same fixture therefore returns here without
		// simulating again.
		if (fixture.possession[0] > 0 || fixture.possession[1] > 0)
		{
			return;
		}
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < lineupSize; j++)
			{
				g_eq_tmstats[i].performance[j] = 0;
				g_eq_tmstats[i].goal[j] = 0;
				g_eq_tmstats[i].assist[j] = 0;
				g_eq_tmstats[i].owngoal[j] = 0;
				g_eq_tmstats[i].red[j] = 0;
				g_eq_tmstats[i].yellow[j] = 0;
				g_eq_tmstats[i].injury[j] = 0;
				g_eq_tmstats[i].ismon[j] = 0;
				// Slots 0 to 10 start and play to 90 unless an event cuts them short. Slots 11 to
				// 17 are the bench, marked -1 as not yet used.
				if (j < 11)
				{
					g_eq_tmstats[i].timestart[j] = 0;
					g_eq_tmstats[i].timefinnish[j] = 90;
				}
				else
				{
					g_eq_tmstats[i].timestart[j] = -1;
					g_eq_tmstats[i].timefinnish[j] = -1;
				}
			}
		}
		for (int k = 0; k < 91; k++)
		{
			minuteEvents[k] = 0;
		}
		int[] teamStrength = new int[2];
		// A null lineup for either team skips the simulation, and the else branch at the end
		// leaves a 0-0.
		if (g_tm[0].lineup != null && g_tm[1].lineup != null)
		{
			teamStrength[0] = 0;
			teamStrength[1] = 0;
			for (int l = 0; l < 2; l++)
			{
				fixture.formation[l] = new Formation();
				fixture.formation[l].formationid = g_tm[l].formationid;
				fixture.formation[l].clubid = g_tm[l].clubid;
				fixture.formation[l].time = 0;
				List<int> players = ClubPlayer.GetPlayers(g_tm[l].clubid);
				int[] matchdayRatings = null;
				try
				{
					matchdayRatings = Game.instance.g_ClubPlayer[g_tm[l].clubid].matchdayratings;
				}
				catch (System.Exception ex)
				{
					Debug.LogError("EngineQuick Playfixture error:" + ex.Message);
				}
				int numPlys = Game.instance.g_ClubPlayer[g_tm[l].clubid].NumPlys;
				// Team strength is the sum of matchday ratings for the starting eleven. Players
				// are matched by id against the club's player list, and the ratings array is read
				// in the same order as that list.
				for (int m = 0; m < 11; m++)
				{
					for (int n = 0; n < numPlys; n++)
					{
						if (g_tm[l].lineup[m] == players[n])
						{
							teamStrength[l] += matchdayRatings[n];
						}
					}
				}
			}
			fixture.score[0] = 0;
			fixture.score[1] = 0;
			// The stronger team gets (roll % 100) * 7 / 130 and the weaker (roll % 100) * 3 / 130,
			// with integer division. Example: rolls of 99 give 693/130 = 5 and 297/130 = 2, and
			// rolls of 50 give 2 and 1. Level strengths give both teams one shared value from * 5
			// / 130, a draw of 0 to 3.
			if (teamStrength[0] > teamStrength[1])
			{
				fixture.score[0] = Game.instance.Random.GetRand() % 100 * 7 / 130;
				fixture.score[1] = Game.instance.Random.GetRand() % 100 * 3 / 130;
			}
			else if (teamStrength[1] > teamStrength[0])
			{
				fixture.score[1] = Game.instance.Random.GetRand() % 100 * 7 / 130;
				fixture.score[0] = Game.instance.Random.GetRand() % 100 * 3 / 130;
			}
			else
			{
				fixture.score[0] = Game.instance.Random.GetRand() % 100 * 5 / 130;
				fixture.score[1] = fixture.score[0];
			}
			// Draws go to a shoot-out in competition type 3, and in type 4 only when the fixture
			// is the continental final.
			bool penaltiesRequired = false;
			if (fixture.score[0] == fixture.score[1])
			{
				if (fixture.competitiontype == 3)
				{
					penaltiesRequired = true;
				}
				else if (fixture.competitiontype == 4)
				{
					penaltiesRequired = IsContinentalFinal(fixture);
				}
			}
			// A type 4 tie not already sent to penalties is checked as a second leg, which can ask
			// for a shoot-out on a level aggregate.
			if (fixture.competitiontype == 4 && !penaltiesRequired)
			{
				ContinentalSecondLegDetails continentalSecondLegDetails = IsContinentalSecondLeg(fixture);
				penaltiesRequired = continentalSecondLegDetails.penaltiesRequired;
			}
			if (penaltiesRequired)
			{
				// The shoot-out score is stored apart from the score, so the win/draw result below
				// still treats the tie as a draw.
				int[] penScore = Helpers.GetPenScore(Game.instance.Random.GetRand() % 100, Game.instance.Random.GetRand() % 2 == 0);
				fixture.pen[0] = penScore[0];
				fixture.pen[1] = penScore[1];
			}
			// The result code is 0 for a team 0 win, 1 for a team 1 win and 2 for a draw, from the
			// score alone.
			int result;
			if (fixture.score[0] > fixture.score[1])
			{
				result = 0;
			}
			else if (fixture.score[0] < fixture.score[1])
			{
				result = 1;
			}
			else
			{
				result = 2;
			}
			int oneSided;
			// The game is one-sided when the margin is at least 3 plus a 0-or-1 roll, so a margin
			// of 4 or more always counts. Example: 4-1 is one-sided only if roll % 2 is 0.
			if (fixture.score[0] >= fixture.score[1] + 3 + Game.instance.Random.GetRand() % 2 || fixture.score[1] >= fixture.score[0] + 3 + Game.instance.Random.GetRand() % 2)
			{
				oneSided = 1;
			}
			else
			{
				oneSided = 0;
			}
			int moreCards = 0;
			int redsafe;
			int fixsafe;
			int penmiss;
			int assist_out;
			int corntaker;
			int time;
			int matchplyoff;
			int matchplyon = 0;
			int matchplyon1;
			int subix = 0;
			int evix = 0;
			int yelix = 0;
			int injix = 0;
			int goalix = 0;
			int assix = 0;
			// Everything below runs once per team: side is the team whose events are made, and 1 -
			// side is its opponent.
			for (int side = 0; side < 2; side++)
			{
				// redsafe and fixsafe are the 1-in-N odds per try for a red card and a yellow
				// card. With moreCards at 0, the defaults of 160 and 6 apply.
				if (moreCards == 1 && Game.instance.Random.GetRand() % 4 == 0)
				{
					redsafe = 80;
					fixsafe = 3;
				}
				else
				{
					redsafe = 160;
					fixsafe = 6;
				}
				// Tackling style 3 is neutral: each step above it makes cards likelier and each
				// step below makes them rarer. Example: style 5 gives redsafe 160 - 40 = 120 and
				// fixsafe 6 - 4 = 2, a 1-in-2 yellow chance per try.
				if (g_tm[side].tacklingstyle > 3)
				{
					int styleStep = g_tm[side].tacklingstyle - 3;
					redsafe -= 20 * styleStep;
					fixsafe -= 2 * styleStep;
				}
				if (g_tm[side].tacklingstyle < 3)
				{
					int styleStep = 3 - g_tm[side].tacklingstyle;
					redsafe += 20 * styleStep;
					fixsafe += 2 * styleStep;
				}
				// penmiss, assist_out and corntaker are 1-in-N odds used in the goal step: a
				// penalty-taker goal, a dead-ball-taker goal and a dead-ball-taker assist. Each
				// moves by one per step of the opponent's tackling style away from 3.
				penmiss = 25;
				assist_out = 10;
				corntaker = 10;
				if (g_tm[1 - side].tacklingstyle > 3)
				{
					int opponentStyleStep = g_tm[1 - side].tacklingstyle - 3;
					penmiss -= opponentStyleStep;
					assist_out -= opponentStyleStep;
					corntaker -= opponentStyleStep;
				}
				if (g_tm[1 - side].tacklingstyle < 3)
				{
					int opponentStyleStep = 3 - g_tm[1 - side].tacklingstyle;
					penmiss += opponentStyleStep;
					assist_out += opponentStyleStep;
					corntaker += opponentStyleStep;
				}
				// Up to three substitutions, each with a 1-in-6 chance, at minutes 30 to 80.
				for (int subTry = 0; subTry < 3; subTry++)
				{
					if (Game.instance.Random.GetRand() % 6 == 0)
					{
						time = Game.instance.Random.GetRand() % 51 + 30;
						// Retries until the minute holds no event of any kind.
						while (IsTimeUsed(minuteEvents[time], 32))
						{
							time = Game.instance.Random.GetRand() % 51 + 30;
						}
						// Only starter slots 1 to 10 can go off, and only while still due to
						// finish at 90, so no player is replaced twice.
						matchplyoff = Game.instance.Random.GetRand() % 10 + 1;
						while (g_eq_tmstats[side].timefinnish[matchplyoff] < 90)
						{
							matchplyoff = Game.instance.Random.GetRand() % 10 + 1;
						}
						// lineMask is the outgoing player's position group, tested from 0xE
						// onwards. It stays 0 when none of the three groups matches, and then no
						// bench player can match it.
						int lineMask = 0;
						if ((PlayerData.GetPosition(g_tm[side].lineup[matchplyoff]) & 0xE) != 0)
						{
							lineMask = 14;
						}
						else if ((PlayerData.GetPosition(g_tm[side].lineup[matchplyoff]) & 0x1FF0) != 0)
						{
							lineMask = 8176;
						}
						else if ((PlayerData.GetPosition(g_tm[side].lineup[matchplyoff]) & 0xE000) != 0)
						{
							lineMask = 57344;
						}
						int benchFound = 0;
						// Takes the first bench slot, 11 to 17, that holds a known non-zero
						// player, is not in the mask-1 group, shares the outgoing group and has
						// not been used.
						for (int benchSlot = 11; benchSlot < 18; benchSlot++)
						{
							matchplyon = benchSlot;
							if (!PlayerData.PlayerExists(g_tm[side].lineup[matchplyon]) || g_tm[side].lineup[matchplyon] == 0)
							{
								Debug.LogError("*** player data undefined - ic1: " + side + " plyon: " + matchplyon + " lineup count:" + g_tm[side].lineup.Length + " lineup-pid: " + g_tm[side].lineup[matchplyon] + " ***");
								continue;
							}
							if ((PlayerData.GetPosition(g_tm[side].lineup[matchplyon]) & 1) != 0)
							{
								continue;
							}
							if ((PlayerData.GetPosition(g_tm[side].lineup[matchplyon]) & lineMask) != 0 && g_eq_tmstats[side].timestart[matchplyon] == -1)
							{
								benchFound = 1;
								break;
							}
						}
						// With no like-for-like player, a random slot from 11 to 13 is tried
						// instead. If slots 0 to 13 hold no unused player whose position is other
						// than exactly 1, the break ends this team's substitutions.
						if (benchFound == 0)
						{
							matchplyon = Game.instance.Random.GetRand() % 3 + 11;
							bool unusedBenchLeft = false;
							for (int slot = 0; slot < 14; slot++)
							{
								if (g_eq_tmstats[side].timestart[slot] == -1 && PlayerData.GetPosition(g_tm[side].lineup[slot]) != 1)
								{
									unusedBenchLeft = true;
								}
							}
							if (!unusedBenchLeft)
							{
								break;
							}
							while (g_eq_tmstats[side].timestart[matchplyon] != -1 || (PlayerData.GetPosition(g_tm[side].lineup[matchplyon]) & 1) != 0)
							{
								matchplyon = Game.instance.Random.GetRand() % 3 + 11;
							}
						}
						// Records the change and cuts the outgoing player's range at the minute
						// the incoming player starts; the incoming player plays on to 90.
						fixture.sub.Add(new Sub());
						subix = fixture.sub.Count - 1;
						fixture.sub[subix].playeroffid = g_tm[side].lineup[matchplyoff];
						fixture.sub[subix].playeronid = g_tm[side].lineup[matchplyon];
						fixture.sub[subix].time = time;
						subix++;
						g_eq_tmstats[side].timefinnish[matchplyoff] = time;
						g_eq_tmstats[side].timestart[matchplyon] = time;
						g_eq_tmstats[side].timefinnish[matchplyon] = 90;
						minuteEvents[time] |= 32;
					}
				}
				// Six red-card tries at 1 in redsafe each, over minutes 1 to 90, on slots 1 to 17
				// that are on the pitch at that minute; slot 0 is never chosen. The player's range
				// ends at the card's minute.
				for (int redTry = 0; redTry < 6; redTry++)
				{
					if (Game.instance.Random.GetRand() % redsafe == 0)
					{
						time = Game.instance.Random.GetRand() % 90 + 1;
						while (IsTimeUsed(minuteEvents[time], 1))
						{
							time = Game.instance.Random.GetRand() % 90 + 1;
						}
						matchplyon = Game.instance.Random.GetRand() % (lineupSize - 1) + 1;
						while (!IsPlyOnPitch(side, matchplyon, time))
						{
							matchplyon = Game.instance.Random.GetRand() % (lineupSize - 1) + 1;
						}
						fixture.red.Add(new GameEvent());
						evix = fixture.red.Count - 1;
						fixture.red[evix].playerid = g_tm[side].lineup[matchplyon];
						fixture.red[evix].time = time;
						evix++;
						g_eq_tmstats[side].red[matchplyon] = 1;
						g_eq_tmstats[side].timefinnish[matchplyon] = time;
						minuteEvents[time] |= 1;
					}
				}
				// Six yellow-card tries at 1 in fixsafe each, with minute and player picked the
				// same way as red cards.
				for (int yellowTry = 0; yellowTry < 6; yellowTry++)
				{
					if (Game.instance.Random.GetRand() % fixsafe == 0)
					{
						time = Game.instance.Random.GetRand() % 90 + 1;
						while (IsTimeUsed(minuteEvents[time], 2))
						{
							time = Game.instance.Random.GetRand() % 90 + 1;
						}
						matchplyon = Game.instance.Random.GetRand() % (lineupSize - 1) + 1;
						while (!IsPlyOnPitch(side, matchplyon, time))
						{
							matchplyon = Game.instance.Random.GetRand() % (lineupSize - 1) + 1;
						}
						// A player sent off at a later minute still passes the on-pitch test for
						// this earlier minute, so this check skips anyone already shown red.
						if (g_eq_tmstats[side].red[matchplyon] > 0)
						{
							continue;
						}
						if (g_eq_tmstats[side].yellow[matchplyon] == 0)
						{
							fixture.yellow.Add(new GameEvent());
							yelix = fixture.yellow.Count - 1;
							fixture.yellow[yelix].playerid = g_tm[side].lineup[matchplyon];
							fixture.yellow[yelix].time = time;
							yelix++;
							g_eq_tmstats[side].yellow[matchplyon] = 1;
							minuteEvents[time] |= 2;
						}
						else
						{
							// A second yellow adds both a yellow and a red at the same minute and
							// ends the player's range there.
							fixture.yellow.Add(new GameEvent());
							yelix = fixture.yellow.Count - 1;
							fixture.yellow[yelix].playerid = g_tm[side].lineup[matchplyon];
							fixture.yellow[yelix].time = time;
							yelix++;
							g_eq_tmstats[side].yellow[matchplyon]++;
							minuteEvents[time] |= 2;
							fixture.red.Add(new GameEvent());
							evix = fixture.red.Count - 1;
							fixture.red[evix].playerid = g_tm[side].lineup[matchplyon];
							fixture.red[evix].time = time;
							evix++;
							g_eq_tmstats[side].red[matchplyon] = 1;
							g_eq_tmstats[side].timefinnish[matchplyon] = time;
							minuteEvents[time] |= 1;
						}
					}
				}
				// Injuries are off in competition type 4. They are also off when a user club is
				// set and either club is outside that club's association.
				bool injuriesAllowed = true;
				if (fixture.competitiontype == 4)
				{
					injuriesAllowed = false;
				}
				else
				{
					int currentUserClubID = Game.GetCurrentUserClubID();
					if (currentUserClubID != 0)
					{
						int associationID = Club.GetAssociationID(currentUserClubID);
						if (Club.GetAssociationID(fixture.clubid[0]) != associationID || Club.GetAssociationID(fixture.clubid[1]) != associationID)
						{
							injuriesAllowed = false;
						}
					}
				}
				if (injuriesAllowed)
				{
					// Six tries at 1 in 24 each, picked the same way as cards; the injury ends the
					// player's range.
					for (int injuryTry = 0; injuryTry < 6; injuryTry++)
					{
						if (Game.instance.Random.GetRand() % 24 == 0)
						{
							time = Game.instance.Random.GetRand() % 90 + 1;
							while (IsTimeUsed(minuteEvents[time], 4))
							{
								time = Game.instance.Random.GetRand() % 90 + 1;
							}
							matchplyon = Game.instance.Random.GetRand() % (lineupSize - 1) + 1;
							while (!IsPlyOnPitch(side, matchplyon, time))
							{
								matchplyon = Game.instance.Random.GetRand() % (lineupSize - 1) + 1;
							}
							fixture.injury.Add(new Injury());
							injix = fixture.injury.Count - 1;
							fixture.injury[injix].playerid = g_tm[side].lineup[matchplyon];
							fixture.injury[injix].time = time;
							// For non-negative rolls, the nested remainders give 2 to 84 days,
							// skewed toward 2. Example: an inner roll % 83 of 9 makes the divisor
							// 10, a middle roll % 10 of 3 makes it 4, and the outer roll % 4 plus
							// 2 gives 2 to 5.
							fixture.injury[injix].length = Game.instance.Random.GetRand() % (Game.instance.Random.GetRand() % (Game.instance.Random.GetRand() % 83 + 1) + 1) + 2;
							// The type is a random injury listed for that exact length, or 0 when
							// none is.
							List<int> injuryIDsFromLength = InjuriesData.GetInjuryIDsFromLength(fixture.injury[injix].length);
							if (injuryIDsFromLength.Count > 0)
							{
								fixture.injury[injix].type = injuryIDsFromLength[Game.instance.Random.GetRand() % injuryIDsFromLength.Count];
							}
							else
							{
								fixture.injury[injix].type = 0;
							}
							injix++;
							g_eq_tmstats[side].injury[matchplyon] = 1;
							g_eq_tmstats[side].timefinnish[matchplyon] = time;
							minuteEvents[time] |= 4;
						}
					}
				}
				// One event per goal in this team's score, so own goals count toward that score.
				for (int goalNumber = 0; goalNumber < fixture.score[side]; goalNumber++)
				{
					// A 1-in-240 chance makes the goal an own goal, type 4 with no assist, by an
					// opponent on the pitch at that minute. It is stored under the opponent's
					// player id and counted in that player's owngoal stat.
					if (Game.instance.Random.GetRand() % 240 == 0)
					{
						time = Game.instance.Random.GetRand() % 90 + 1;
						while (IsTimeUsed(minuteEvents[time], 16))
						{
							time = Game.instance.Random.GetRand() % 90 + 1;
						}
						matchplyon = GetOwnGoalScorer(g_tm[1 - side]);
						while (!IsPlyOnPitch(1 - side, matchplyon, time))
						{
							matchplyon = GetOwnGoalScorer(g_tm[1 - side]);
						}
						minuteEvents[time] |= 0x10;
						goalTypeByMinute[time] = 4;
						assistTypeByMinute[time] = 0;
						fixture.goal.Add(new Goal());
						goalix = fixture.goal.Count - 1;
						fixture.goal[goalix].playerid = g_tm[1 - side].lineup[matchplyon];
						fixture.goal[goalix].time = time;
						fixture.goal[goalix].type = goalTypeByMinute[time];
						g_eq_tmstats[1 - side].owngoal[matchplyon]++;
					}
					else
					{
						time = Game.instance.Random.GetRand() % 90 + 1;
						while (IsTimeUsed(minuteEvents[time], 8))
						{
							time = Game.instance.Random.GetRand() % 90 + 1;
						}
						// penaltytaker, deadballtaker and cornertaker are used as lineup slot
						// indices. Each branch applies only if its taker is on the pitch;
						// otherwise the next one is rolled. Goal types are 1 penalty (1 in
						// penmiss), 2 dead ball (1 in assist_out), 3 corner taker (1 in 4000) and
						// 0 open play.
						minuteEvents[time] |= 8;
						if (Game.instance.Random.GetRand() % penmiss == 0 && IsPlyOnPitch(side, g_tm[side].penaltytaker, time))
						{
							matchplyon = g_tm[side].penaltytaker;
							goalTypeByMinute[time] = 1;
							assistTypeByMinute[time] = 0;
						}
						else if (Game.instance.Random.GetRand() % assist_out == 0 && IsPlyOnPitch(side, g_tm[side].deadballtaker, time))
						{
							matchplyon = g_tm[side].deadballtaker;
							goalTypeByMinute[time] = 2;
							assistTypeByMinute[time] = 0;
						}
						else if (Game.instance.Random.GetRand() % 4000 == 0 && IsPlyOnPitch(side, g_tm[side].cornertaker, time))
						{
							matchplyon = g_tm[side].cornertaker;
							goalTypeByMinute[time] = 3;
							assistTypeByMinute[time] = 0;
						}
						else
						{
							// Open-play goals are the only ones given an assist.
							matchplyon = GetGoalScorer(g_tm[side]);
							while (!IsPlyOnPitch(side, matchplyon, time))
							{
								matchplyon = GetGoalScorer(g_tm[side]);
							}
							goalTypeByMinute[time] = 0;
							// The assist goes to the dead-ball taker (type 1, 1 in corntaker) or
							// the corner taker (type 2, 1 in 25) if on the pitch and not the
							// scorer. Otherwise it goes to a GetGoalAssist pick (type 0), redrawn
							// until on the pitch and not the scorer.
							if (Game.instance.Random.GetRand() % corntaker == 0 && IsPlyOnPitch(side, g_tm[side].deadballtaker, time) && g_tm[side].deadballtaker != matchplyon)
							{
								matchplyon1 = g_tm[side].deadballtaker;
								assistTypeByMinute[time] = 1;
							}
							else if (Game.instance.Random.GetRand() % 25 == 0 && IsPlyOnPitch(side, g_tm[side].cornertaker, time) && g_tm[side].cornertaker != matchplyon)
							{
								matchplyon1 = g_tm[side].cornertaker;
								assistTypeByMinute[time] = 2;
							}
							else
							{
								matchplyon1 = GetGoalAssist(g_tm[side], matchplyon);
								while (!IsPlyOnPitch(side, matchplyon1, time) || matchplyon1 == matchplyon)
								{
									matchplyon1 = GetGoalAssist(g_tm[side], matchplyon);
								}
								assistTypeByMinute[time] = 0;
							}
							fixture.assist.Add(new Assist());
							assix = fixture.assist.Count - 1;
							fixture.assist[assix].playerid = g_tm[side].lineup[matchplyon1];
							fixture.assist[assix].time = time;
							fixture.assist[assix].type = assistTypeByMinute[time];
							g_eq_tmstats[side].assist[matchplyon1]++;
							assix++;
						}
						fixture.goal.Add(new Goal());
						goalix = fixture.goal.Count - 1;
						fixture.goal[goalix].playerid = g_tm[side].lineup[matchplyon];
						fixture.goal[goalix].time = time;
						fixture.goal[goalix].type = goalTypeByMinute[time];
						g_eq_tmstats[side].goal[matchplyon]++;
					}
					goalix++;
				}
			}
			// Copies team 0's lineup and time ranges onto the fixture and rates each player who
			// took the field. Unused slots get 0, and these ratings are what FindMoM reads.
			for (int slot = 0; slot < g_tm[0].lineup.Length; slot++)
			{
				fixture.tm1_playerid[slot] = g_tm[0].lineup[slot];
				fixture.tm1_timestarted[slot] = g_eq_tmstats[0].timestart[slot];
				fixture.tm1_timefinished[slot] = g_eq_tmstats[0].timefinnish[slot];
				int playerRating;
				if (fixture.tm1_timestarted[slot] >= 0)
				{
					// For non-negative rolls the base rating is 6 to 10 for winners, 5 to 8 for
					// losers and 5 to 9 for a draw.
					if (result == 0)
					{
						playerRating = 6 + (Game.instance.Random.GetRand() % 3 + Game.instance.Random.GetRand() % 3);
					}
					else if (result == 1)
					{
						playerRating = 5 + (Game.instance.Random.GetRand() % 2 + Game.instance.Random.GetRand() % 3);
					}
					else
					{
						playerRating = 5 + (Game.instance.Random.GetRand() % 3 + Game.instance.Random.GetRand() % 3);
					}
					// A one-sided game adds 0 or 1 for both teams, capped at 10.
					if (oneSided == 1)
					{
						playerRating += Game.instance.Random.GetRand() % 2;
						if (playerRating > 10)
						{
							playerRating = 10;
						}
					}
					if (g_eq_tmstats[0].owngoal[slot] > 0)
					{
						playerRating--;
					}
					// A red card sets -2, which the floor of 3 raises to 3, so only goals lift a
					// dismissed player. Example: a winner's base of 8 drops to 7 with a yellow and
					// rises to 8 with one goal, while a red with two goals gives 3, then 4.
					if (g_eq_tmstats[0].red[slot] > 0)
					{
						playerRating = -2;
					}
					else if (g_eq_tmstats[0].yellow[slot] > 0)
					{
						playerRating--;
					}
					if (playerRating < 3)
					{
						playerRating = 3;
					}
					if (g_eq_tmstats[0].goal[slot] > 0)
					{
						playerRating++;
					}
					// Three or more goals add one more point on top of the first, before the cap
					// of 10.
					if (g_eq_tmstats[0].goal[slot] >= 3)
					{
						playerRating++;
					}
					if (playerRating > 10)
					{
						playerRating = 10;
					}
				}
				else
				{
					playerRating = 0;
				}
				g_eq_tmstats[0].performance[slot] = playerRating;
				fixture.tm1_performance[slot] = playerRating;
			}
			int awayLineupLength = g_tm[1].lineup.Length;
			// Same steps as the team 0 loop, with result 1 counting as this team's win.
			for (int slot = 0; slot < awayLineupLength; slot++)
			{
				fixture.tm2_playerid[slot] = g_tm[1].lineup[slot];
				fixture.tm2_timestarted[slot] = g_eq_tmstats[1].timestart[slot];
				fixture.tm2_timefinished[slot] = g_eq_tmstats[1].timefinnish[slot];
				int playerRating;
				if (fixture.tm2_timestarted[slot] >= 0)
				{
					if (result == 1)
					{
						playerRating = 6 + (Game.instance.Random.GetRand() % 3 + Game.instance.Random.GetRand() % 3);
					}
					else if (result == 0)
					{
						playerRating = 5 + (Game.instance.Random.GetRand() % 2 + Game.instance.Random.GetRand() % 3);
					}
					else
					{
						playerRating = 5 + (Game.instance.Random.GetRand() % 3 + Game.instance.Random.GetRand() % 3);
					}
					if (oneSided == 1)
					{
						playerRating += Game.instance.Random.GetRand() % 2;
						if (playerRating > 10)
						{
							playerRating = 10;
						}
					}
					if (g_eq_tmstats[1].owngoal[slot] > 0)
					{
						playerRating--;
					}
					if (g_eq_tmstats[1].red[slot] > 0)
					{
						playerRating = -2;
					}
					else if (g_eq_tmstats[1].yellow[slot] > 0)
					{
						playerRating--;
					}
					if (playerRating < 3)
					{
						playerRating = 3;
					}
					if (g_eq_tmstats[1].goal[slot] > 0)
					{
						playerRating++;
					}
					if (g_eq_tmstats[1].goal[slot] >= 3)
					{
						playerRating++;
					}
					if (playerRating > 10)
					{
						playerRating = 10;
					}
				}
				else
				{
					playerRating = 0;
				}
				g_eq_tmstats[1].performance[slot] = playerRating;
				fixture.tm2_performance[slot] = playerRating;
			}
			// Possession and shots follow the result. A one-sided winner gets 70 less a skewed
			// roll (46 to 70) and 12 to 20 shots, and any other winner gets 46 to 65 and 9 to 17
			// shots. The loser takes the rest of 100 and 4 to 14 shots.
			if (result == 0)
			{
				if (oneSided == 1)
				{
					fixture.possession[0] = 70 - Game.instance.Random.GetRand() % (Game.instance.Random.GetRand() % 25 + 1);
					fixture.shotsongoal[0] = 12 + (Game.instance.Random.GetRand() % 5 + Game.instance.Random.GetRand() % 5);
				}
				else
				{
					fixture.possession[0] = 65 - Game.instance.Random.GetRand() % (Game.instance.Random.GetRand() % 20 + 1);
					fixture.shotsongoal[0] = 9 + (Game.instance.Random.GetRand() % 5 + Game.instance.Random.GetRand() % 5);
				}
				fixture.possession[1] = 100 - fixture.possession[0];
				fixture.shotsongoal[1] = 4 + (Game.instance.Random.GetRand() % 6 + Game.instance.Random.GetRand() % 6);
			}
			else if (result == 1)
			{
				if (oneSided == 1)
				{
					fixture.possession[1] = 70 - Game.instance.Random.GetRand() % (Game.instance.Random.GetRand() % 25 + 1);
					fixture.shotsongoal[1] = 12 + (Game.instance.Random.GetRand() % 5 + Game.instance.Random.GetRand() % 5);
				}
				else
				{
					fixture.possession[1] = 65 - Game.instance.Random.GetRand() % (Game.instance.Random.GetRand() % 20 + 1);
					fixture.shotsongoal[1] = 9 + (Game.instance.Random.GetRand() % 5 + Game.instance.Random.GetRand() % 5);
				}
				fixture.possession[0] = 100 - fixture.possession[1];
				fixture.shotsongoal[0] = 4 + (Game.instance.Random.GetRand() % 6 + Game.instance.Random.GetRand() % 6);
			}
			else
			{
				// A draw gives team 0 possession of 40 to 59, team 1 the rest, and 7 to 15 shots
				// each.
				fixture.possession[0] = 40 + Game.instance.Random.GetRand() % 20;
				fixture.possession[1] = 100 - fixture.possession[0];
				fixture.shotsongoal[0] = 7 + (Game.instance.Random.GetRand() % 5 + Game.instance.Random.GetRand() % 5);
				fixture.shotsongoal[1] = 7 + (Game.instance.Random.GetRand() % 5 + Game.instance.Random.GetRand() % 5);
			}
			// Shots on target are the shot count minus 1 to that count, so from 0 up to one below
			// it. Both figures are then raised to at least the team's goals; for example, 9 shots
			// with 0 on target and 3 goals end with 3 on target.
			fixture.shotsontarget[0] = fixture.shotsongoal[0] - (Game.instance.Random.GetRand() % fixture.shotsongoal[0] + 1);
			fixture.shotsontarget[1] = fixture.shotsongoal[1] - (Game.instance.Random.GetRand() % fixture.shotsongoal[1] + 1);
			if (fixture.shotsongoal[0] < fixture.score[0])
			{
				fixture.shotsongoal[0] = fixture.score[0];
			}
			if (fixture.shotsongoal[1] < fixture.score[1])
			{
				fixture.shotsongoal[1] = fixture.score[1];
			}
			if (fixture.shotsontarget[0] < fixture.score[0])
			{
				fixture.shotsontarget[0] = fixture.score[0];
			}
			if (fixture.shotsontarget[1] < fixture.score[1])
			{
				fixture.shotsontarget[1] = fixture.score[1];
			}
			// Runs after the ratings are stored, since it reads performance.
			fixture.manofmatch = FindMoM();
			fixture.managerid[0] = Club.GetManagerID(fixture.clubid[0]);
			fixture.managerid[1] = Club.GetManagerID(fixture.clubid[1]);
			for (int side = 0; side < 2; side++)
			{
				// Each team gets 3 to 8 corners.
				fixture.corners[side] = 3 + Game.instance.Random.GetRand() % 6;
			}
			// Club messages are added only when one side is the current user's managed club.
			if (fixture.clubid[0] == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID || fixture.clubid[1] == Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)
			{
				Matchday.AddFixtureClubMessages(fixture, fixturetime);
			}
		}
		else
		{
			Debug.LogError("ENGINEQUICK_playfixture - ERROR - one of the teams could not field a side - setting score to 0-0 for now");
			fixture.score[0] = 0;
			fixture.score[1] = 0;
		}
		// Catches the unplayed 0-0 case; setting 50/50 also makes the check at the top return on
		// any later call.
		if (fixture.possession[0] == 0 || fixture.possession[1] == 0)
		{
			Debug.LogError("ENGINEQUICK_playfixture() - ERROR - possession was: " + fixture.possession[0] + "/" + fixture.possession[1] + " - setting to 50/50");
			fixture.possession[0] = 50;
			fixture.possession[1] = 50;
		}
		// Debug override for fixtures involving ManagedClub[0]: WIN makes the score 5-0 to that
		// club, LOSE makes it 0-5, and any other value leaves it unchanged. Only the score
		// changes; the goals, cards, ratings and stats above keep the simulated match.
		if (Game.instance.debugForceResults != 0)
		{
			int clubID = Game.instance.ManagedClub[0].ClubID;
			if (fixture.clubid[0] == clubID || fixture.clubid[1] == clubID)
			{
				int managedSide = (fixture.clubid[0] == clubID) ? 0 : 1;
				int otherSide;
				if (managedSide == 0)
				{
					otherSide = 1;
				}
				else
				{
					otherSide = 0;
				}
				switch (Game.instance.debugForceResults)
				{
				case Game.DebugForceResults.WIN:
					fixture.score[managedSide] = 5;
					fixture.score[otherSide] = 0;
					break;
				case Game.DebugForceResults.LOSE:
					fixture.score[managedSide] = 0;
					fixture.score[otherSide] = 5;
					break;
				}
			}
		}
	}
}
