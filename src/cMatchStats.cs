using System.Collections.Generic;

// The match record that Game.SaveFixtureFromSE copies into the Fixture. Times are sim seconds.
public class cMatchStats {
	// Possession weight kept in the domination list (the "last five minutes" bar).
	public const float DOMINATION_WINDOW = 300f;

	public cSoccerEngine soccerEngine;
	public Dictionary<string, cTeamStats> teams;
	public List<cDomination> domination;
	public Dictionary<int, float> timings;

	public void init(cSoccerEngine soccerEngine) {
		this.soccerEngine = soccerEngine;
		SeFixtureInfo.SeFixtureInfoData fixtureInfo = soccerEngine.match.fixtureInfo;
		teams = new Dictionary<string, cTeamStats>();
		teams["home"] = new cTeamStats(fixtureInfo.home.players.Length);
		teams["away"] = new cTeamStats(fixtureInfo.away.players.Length);
		domination = new List<cDomination>();
		timings = new Dictionary<int, float>();
	}

	cPlayerStats getPlayerStats(string homeAway, int playerNum) {
		cPlayerStats[] stats = teams[homeAway].playerStats;
		if (playerNum < 1 || playerNum >= stats.Length) {
			return null;
		}
		if (stats[playerNum] == null) {
			stats[playerNum] = new cPlayerStats();
		}
		return stats[playerNum];
	}

	// The score goes to homeAway; the scorer is filed under his own side (an own goal, type 300,
	// under the conceding side). A shot that scored was never registered as an event, so it is
	// counted here.
	public void registerGoal(string homeAway, string scorerTeam, int scorerNum, int goalType, float time, string assistTeam, int assistNum, int prevAction) {
		teams[homeAway].score++;
		if (prevAction == cAction.SHOOT) {
			registerEvent(homeAway, scorerNum, "shotot");
		}
		if (scorerNum > 0 && teams.ContainsKey(scorerTeam)) {
			cTeamStats stats = teams[scorerTeam];
			if (!stats.scorerInfo.ContainsKey(scorerNum)) {
				stats.scorerIDs.Add(scorerNum);
				stats.scorerInfo[scorerNum] = new List<cScorerInfo>();
			}
			stats.scorerInfo[scorerNum].Add(new cScorerInfo(time, goalType, assistTeam == scorerTeam && assistNum != scorerNum ? assistNum : 0));
		}
	}

	// A second yellow is also a red.
	public void registerCard(string homeAway, int playerNum, string type, float time) {
		cTeamStats stats = teams[homeAway];
		if (type == "yc") {
			if (!stats.ycInfo.ContainsKey(playerNum)) {
				stats.ycIDs.Add(playerNum);
				stats.ycInfo[playerNum] = new List<float>();
			}
			stats.ycInfo[playerNum].Add(time);
			if (stats.ycInfo[playerNum].Count < 2) {
				return;
			}
		}
		if (!stats.rcInfo.ContainsKey(playerNum)) {
			stats.rcIDs.Add(playerNum);
			stats.rcInfo[playerNum] = time;
		}
	}

	public void registerSub(string homeAway, int playerOn, int playerOff, float time) {
		teams[homeAway].sub.Add(new cTeamStats.cSub(playerOn, playerOff, time));
	}

	public void registerInjury(string homeAway, int playerNum, int injID, int injLen, float time) {
		cTeamStats stats = teams[homeAway];
		if (!stats.injInfo.ContainsKey(playerNum)) {
			stats.injIDs.Add(playerNum);
			stats.injInfo[playerNum] = new List<cInjInfo>();
		}
		stats.injInfo[playerNum].Add(new cInjInfo(time, injID, injLen));
	}

	// "shotot" is a shot on target and also counts as a shot.
	public void registerEvent(string homeAway, int playerNum, string type) {
		cTeamStats stats = teams[homeAway];
		int count;
		stats.events.TryGetValue(type, out count);
		stats.events[type] = count + 1;
		switch (type) {
		case "shotot":
			stats.shotot++;
			stats.shot++;
			break;
		case "shot":
			stats.shot++;
			break;
		case "corner":
			stats.corner++;
			break;
		}
	}

	// Types are the cMatchSetup.CONST_TIMING_* markers; the first time each one is seen is kept.
	public void registerTimingEvent(float time, int type) {
		if (!timings.ContainsKey(type)) {
			timings[type] = time;
		}
	}

	public void updatePossession(string homeAway, float t) {
		teams[homeAway].poss += t;
		domination.Add(new cDomination(homeAway, t));
		float total = 0;
		for (int i = 0; i < domination.Count; i++) {
			total += domination[i].time;
		}
		while (domination.Count > 1 && total - domination[0].time >= DOMINATION_WINDOW) {
			total -= domination[0].time;
			domination.RemoveAt(0);
		}
	}

	public void updatePerf(string homeAway, int playerNum, float perf) {
		cPlayerStats stats = getPlayerStats(homeAway, playerNum);
		if (stats != null) {
			stats.perf = perf;
		}
	}

	public void updateFitness(string homeAway, int playerNum, float fitness) {
		cPlayerStats stats = getPlayerStats(homeAway, playerNum);
		if (stats != null) {
			stats.fitness = fitness;
		}
	}

	// goals[i] is the tally of the side that kicks in leg i, order[i].
	public void updateShootout(string[] order, int[] goals) {
		for (int i = 0; i < order.Length; i++) {
			teams[order[i]].shootout = goals[i];
		}
	}
}
