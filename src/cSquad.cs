using System.Collections.Generic;

// One side's time-stamped line-up and instruction log. A line-up is 1-based by player number:
// lineUp[playerNum] = teamPos, where teamPos 1..numStarting is on the pitch and the rest is the
// bench. Instructions are held in string-key form (see cInstructions).
public class cSquad {
	public class cChanges {
		public float time;
		public int[] lineUp;
		public cInstructions inst;
	}

	// lineUp lists player numbers by slot: lineUp[teamPos - 1].
	public class cPendingRes {
		public bool success;
		public bool hasChanges;
		public List<int>[] subs = new List<int>[] { new List<int>(), new List<int>() };
		public List<int>[] swaps = new List<int>[] { new List<int>(), new List<int>() };
		public int instChanges = -1;
		public List<int> lineUp = new List<int>();
	}

	public string homeAway;
	public SeFixtureInfo.SeFixtureInfoTeamData teamInfo;
	public cSoccerEngine soccerEngine;
	public bool isAI;
	public int numStarting;
	public int totalPlayers;
	public int subsPermitted;
	public int subsMade;
	public float currentTime;
	public int[] currentLineUp;
	public cInstructions currentInst;
	public List<cChanges> log;
	public cChanges pending;
	public Dictionary<int, List<float>> ycTimes;
	public Dictionary<int, float> sentOff;
	public Dictionary<int, float> injuredOff;
	public bool[] subbedOff;

	public cSquad(string homeAway, SeFixtureInfo.SeFixtureInfoTeamData teamInfo, cSoccerEngine soccerEngine) {
		this.homeAway = homeAway;
		this.teamInfo = teamInfo;
		this.soccerEngine = soccerEngine;
		isAI = teamInfo.isAI;
	}

	// The starting line-up is the squad order: player n starts in slot n.
	public void init(cMatchSetup setup) {
		numStarting = setup.playerSetup.starting;
		totalPlayers = numStarting + setup.playerSetup.subs;
		subsPermitted = setup.playerSetup.subsPermitted;
		cChanges start = new cChanges();
		start.lineUp = new int[totalPlayers + 1];
		for (int i = 1; i <= totalPlayers; i++) {
			start.lineUp[i] = i;
		}
		start.inst = instructionDataToStringKeys(teamInfo.inst != null ? teamInfo.inst : new cInstructions());
		log = new List<cChanges>() { start };
		pending = null;
		ycTimes = new Dictionary<int, List<float>>();
		sentOff = new Dictionary<int, float>();
		injuredOff = new Dictionary<int, float>();
		update(0);
	}

	// Takes the log entry in force at time t and works out who has been substituted by then.
	public void update(float t) {
		currentTime = t;
		subsMade = 0;
		subbedOff = new bool[totalPlayers + 1];
		cChanges entry = log[0];
		for (int i = 1; i < log.Count && log[i].time <= t; i++) {
			for (int p = 1; p <= totalPlayers; p++) {
				bool wasOn = entry.lineUp[p] <= numStarting;
				bool isOn = log[i].lineUp[p] <= numStarting;
				if (!wasOn && isOn) {
					subsMade++;
				} else if (wasOn && !isOn) {
					subbedOff[p] = true;
				}
			}
			entry = log[i];
		}
		currentLineUp = entry.lineUp;
		currentInst = entry.inst;
	}

	// Drops every change, card, dismissal and injury recorded after t (a rollback).
	public void invalidateFuture(float t) {
		for (int i = log.Count - 1; i > 0; i--) {
			if (log[i].time > t) {
				log.RemoveAt(i);
			}
		}
		foreach (KeyValuePair<int, List<float>> pair in ycTimes) {
			pair.Value.RemoveAll(x => x > t);
		}
		removeAfter(sentOff, t);
		removeAfter(injuredOff, t);
		update(currentTime < t ? currentTime : t);
	}

	void removeAfter(Dictionary<int, float> times, float t) {
		List<int> late = new List<int>();
		foreach (KeyValuePair<int, float> pair in times) {
			if (pair.Value > t) {
				late.Add(pair.Key);
			}
		}
		foreach (int p in late) {
			times.Remove(p);
		}
	}

	bool happened(Dictionary<int, float> times, int playerNum) {
		float t;
		return times.TryGetValue(playerNum, out t) && t <= currentTime;
	}

	// Not sent off, not carried off injured and not already substituted.
	public bool isAvailable(int playerNum) {
		return !happened(sentOff, playerNum) && !happened(injuredOff, playerNum) && !subbedOff[playerNum];
	}

	public List<int> getPlayersOnPitch() {
		List<int> list = new List<int>();
		for (int p = 1; p <= totalPlayers; p++) {
			if (currentLineUp[p] <= numStarting && isAvailable(p)) {
				list.Add(p);
			}
		}
		return list;
	}

	public float getFitness(int playerNum) {
		cPlayerStats[] stats = soccerEngine.matchStats.teams[homeAway].playerStats;
		if (playerNum < stats.Length && stats[playerNum] != null) {
			return stats[playerNum].fitness;
		}
		return teamInfo.players[playerNum].fitness;
	}

	public List<float> getYCs(int playerNum) {
		List<float> list = new List<float>();
		if (ycTimes.ContainsKey(playerNum)) {
			foreach (float t in ycTimes[playerNum]) {
				if (t <= currentTime) {
					list.Add(t);
				}
			}
		}
		return list;
	}

	// A second booking sends the player off.
	public void giveYC(int playerNum, float time) {
		if (!ycTimes.ContainsKey(playerNum)) {
			ycTimes[playerNum] = new List<float>();
		}
		ycTimes[playerNum].Add(time);
		if (ycTimes[playerNum].Count >= 2) {
			sendOff(playerNum, time);
		}
	}

	public void sendOff(int playerNum, float time) {
		if (!sentOff.ContainsKey(playerNum)) {
			sentOff[playerNum] = time;
			coverGoal(playerNum, time);
		}
	}

	// Only a match-ending injury takes the player off; he can then be replaced.
	public void injure(int playerNum, float time, int injID, int injLen) {
		cInjuries injuries = soccerEngine.injuries;
		if (injuries.isMatchEnding(injuries.data[injID]) && !injuredOff.ContainsKey(playerNum)) {
			injuredOff[playerNum] = time;
			coverGoal(playerNum, time);
		}
	}

	// The keeper's slot (the engine's teamPos[1]) is never left empty: when its holder leaves the
	// pitch, the outfield player in the last starting slot still on it takes his place in goal.
	void coverGoal(int playerNum, float time) {
		if (currentLineUp[playerNum] != 1) {
			return;
		}
		for (int slot = numStarting; slot > 1; slot--) {
			int p = System.Array.IndexOf(currentLineUp, slot);
			if (p > 0 && isAvailable(p)) {
				cChanges cover = new cChanges();
				cover.time = time;
				cover.lineUp = (int[])currentLineUp.Clone();
				cover.lineUp[p] = 1;
				cover.lineUp[playerNum] = slot;
				cover.inst = currentInst;
				insertLog(cover);
				return;
			}
		}
	}

	// Queues a change of line-up and instructions; it is applied at the next dead ball (or at once
	// when immediate).
	public cChanges requestChanges(cTactics tactics, float time, bool immediate) {
		cChanges changes = new cChanges();
		changes.time = time;
		changes.lineUp = (int[])(tactics.lineUp != null ? tactics.lineUp : currentLineUp).Clone();
		changes.inst = copyInst(tactics.inst != null ? tactics.inst : currentInst);
		pending = changes;
		if (immediate) {
			return doPendingInstructions(time);
		}
		return changes;
	}

	public bool hasPendingInstructions() {
		return pending != null;
	}

	public void clearPendingChanges() {
		pending = null;
	}

	// Checks the pending change against the current line-up: who comes on for whom, who changes
	// slot, whether instructions change. It fails for a line-up that is not a permutation, for an
	// unavailable player coming on, for a sent-off player being replaced, or past the sub limit.
	public cPendingRes testPendingInstructions() {
		cPendingRes res = new cPendingRes();
		if (pending == null) {
			return res;
		}
		int[] lineUp = pending.lineUp;
		int[] oldBySlot = new int[totalPlayers + 1];
		int[] newBySlot = new int[totalPlayers + 1];
		for (int p = 1; p <= totalPlayers; p++) {
			oldBySlot[currentLineUp[p]] = p;
			if (lineUp[p] < 1 || lineUp[p] > totalPlayers || newBySlot[lineUp[p]] != 0) {
				return res;
			}
			newBySlot[lineUp[p]] = p;
		}
		List<int> ons = new List<int>();
		List<int> offs = new List<int>();
		for (int slot = 1; slot <= totalPlayers; slot++) {
			int p = newBySlot[slot];
			res.lineUp.Add(p);
			bool wasOn = currentLineUp[p] <= numStarting;
			bool isOn = slot <= numStarting;
			if (!wasOn && isOn) {
				if (!isAvailable(p)) {
					return res;
				}
				ons.Add(p);
			} else if (wasOn && !isOn) {
				if (happened(sentOff, p)) {
					return res;
				}
				offs.Add(p);
			} else if (wasOn && currentLineUp[p] != slot && isAvailable(p)) {
				res.swaps[0].Add(p);
				res.swaps[1].Add(oldBySlot[slot]);
			}
		}
		if (ons.Count > subsPermitted - subsMade) {
			return res;
		}
		// Each incoming player replaces the one who held his new slot, else the next one leaving.
		foreach (int on in ons) {
			int off = oldBySlot[lineUp[on]];
			if (!offs.Contains(off)) {
				off = offs[0];
			}
			offs.Remove(off);
			res.subs[0].Add(off);
			res.subs[1].Add(on);
		}
		if (!sameInst(pending.inst, currentInst)) {
			res.instChanges = pending.inst.formationid;
		}
		res.success = true;
		res.hasChanges = res.subs[0].Count > 0 || res.swaps[0].Count > 0 || res.instChanges > -1;
		return res;
	}

	// Logs the pending change as in force from time (which may lie ahead of the current state).
	public cChanges doPendingInstructions(float time) {
		if (pending == null) {
			return null;
		}
		cChanges changes = pending;
		pending = null;
		changes.time = time;
		insertLog(changes);
		return changes;
	}

	void insertLog(cChanges changes) {
		int i = log.Count;
		while (i > 1 && log[i - 1].time > changes.time) {
			i--;
		}
		log.Insert(i, changes);
		update(currentTime);
	}

	public cInstructions getCurrentInst() {
		return currentInst;
	}

	public cInstructions getCurrentInstStringKeys() {
		return copyInst(currentInst);
	}

	public cChanges getPendingChangesStringKeys() {
		if (pending == null) {
			return null;
		}
		cChanges changes = new cChanges();
		changes.time = pending.time;
		changes.lineUp = (int[])pending.lineUp.Clone();
		changes.inst = copyInst(pending.inst);
		return changes;
	}

	// Data form of the current instructions, to be filled and handed back through setTeamTactics.
	public cInstructions createInstructionData() {
		cInstructions inst = copyInst(currentInst);
		inst.plyrinst = new int[numStarting + 1];
		for (int i = 0; i < numStarting; i++) {
			inst.plyrinst[i + 1] = currentInst.plyrinst[i];
		}
		return inst;
	}

	public cInstructions instructionDataToStringKeys(cInstructions data) {
		cInstructions inst = copyInst(data);
		inst.plyrinst = new int[numStarting];
		for (int i = 0; data.plyrinst != null && i < numStarting && i + 1 < data.plyrinst.Length; i++) {
			inst.plyrinst[i] = data.plyrinst[i + 1];
		}
		return inst;
	}

	cInstructions copyInst(cInstructions src) {
		cInstructions inst = src.copy();
		if (inst.plyrinst == null) {
			inst.plyrinst = new int[numStarting];
		}
		return inst;
	}

	bool sameInst(cInstructions a, cInstructions b) {
		if (a.formationid != b.formationid || a.captain != b.captain || a.penaltytaker != b.penaltytaker
			|| a.deadballtaker != b.deadballtaker || a.cornertaker != b.cornertaker || a.passingstyleid != b.passingstyleid
			|| a.mentality != b.mentality || a.tacklingstyle != b.tacklingstyle || a.targetman != b.targetman
			|| a.playmaker != b.playmaker || a.pressingid != b.pressingid || a.tempoid != b.tempoid
			|| a.attackingstyle != b.attackingstyle || a.counterattack != b.counterattack || a.menbehindball != b.menbehindball
			|| a.tightmarking != b.tightmarking || a.playoffside != b.playoffside || a.useplaymaker != b.useplaymaker
			|| a.usetargetman != b.usetargetman) {
			return false;
		}
		for (int i = 0; i < numStarting; i++) {
			if (a.plyrinst[i] != b.plyrinst[i]) {
				return false;
			}
		}
		return true;
	}
}
