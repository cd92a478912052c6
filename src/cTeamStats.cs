/*
 * Collects one side's match tallies: score, possession, shots, corners, shootout count, named
 * event counters, timed substitutions, and per-player goal, card and injury records. Every list
 * and dictionary starts empty; only playerStats is sized, by the constructor.
 */
using System.Collections.Generic;

// One side's match record. Player numbers index teamInfo.players (1-based, playerStats[0] unused).
// scorerIDs/ycIDs/rcIDs/injIDs list each player once; the Info dictionaries hold their events.
public class cTeamStats {
	public class cSub {
		public int playerOn;
		public int playerOff;
		public float time;

		public cSub(int playerOn, int playerOff, float time) {
			this.playerOn = playerOn;
			this.playerOff = playerOff;
			this.time = time;
		}
	}

	public int score;
	public float poss;
	public int shot;
	public int shotot;
	public int corner;
	public int shootout;
	public Dictionary<string, int> events = new Dictionary<string, int>();
	public List<cSub> sub = new List<cSub>();
	public List<int> scorerIDs = new List<int>();
	public Dictionary<int, List<cScorerInfo>> scorerInfo = new Dictionary<int, List<cScorerInfo>>();
	public List<int> ycIDs = new List<int>();
	public Dictionary<int, List<float>> ycInfo = new Dictionary<int, List<float>>();
	public List<int> rcIDs = new List<int>();
	/// <summary>
	/// Maps each player to a single time, where the yellow-card entries keep a list per player.
	/// </summary>
	public Dictionary<int, float> rcInfo = new Dictionary<int, float>();
	public List<int> injIDs = new List<int>();
	public Dictionary<int, List<cInjInfo>> injInfo = new Dictionary<int, List<cInjInfo>>();
	public cPlayerStats[] playerStats;

	public cTeamStats(int numPlayers) {
		// Elements start null; because slot 0 is unused, numPlayers must be one more than the
		// highest player number.
		playerStats = new cPlayerStats[numPlayers];
	}
}
