using System;
using System.Collections.Generic;

/// <summary>
/// One side of a match (Game.g_tm[0] home, [1] away) and the AI that sets it up. lineup holds 18
/// player ids: slots 0-10 the starters in the order of FormationData.g_formations[formationid]
/// (0 the keeper), 11-17 the bench, 0 an empty slot. The role fields (captain ... targetman) are
/// starter slots. Styles use the Tactics ranges: tackling, mentality and attacking style 1-5,
/// passing 1-4, tempo and pressing 1-3. aim 1 picks the strongest side; 0 lets fitness count in
/// full.
/// </summary>
public class Team
{
	const int NumStarters = 11;
	const int LineupSize = 18;
	const int MaxSubs = 3;
	const int GK = 1, DEF = 0xE, MID = 0x1FF0, FWD = 0xE000, OUTFIELD = 0xFFFE;
	const int WIDE_MID = 0x16D0, CENTRAL_MID = 0x920;
	static readonly int[] Groups = { GK, DEF, MID, FWD };
	static readonly int[] BenchPositions = { GK, DEF, MID, FWD, OUTFIELD, OUTFIELD, OUTFIELD };

	public int aim;
	public int clubid;
	public int[] lineup = new int[LineupSize];
	public int formationid;
	public int tacklingstyle = 3;
	public int mentality = 3;
	public int passingstyleid = 2;
	public int attackingstyle = 1;
	public int tempoid = 2;
	public int pressingid = 2;
	public bool counterattack;
	public bool menbehindball;
	public bool tightmarking;
	public bool playoffside;
	public bool useplaymaker;
	public bool usetargetman;
	public int captain;
	public int penaltytaker;
	public int deadballtaker;
	public int cornertaker;
	public int playmaker;
	public int targetman;
	public int[] plyrinst = new int[LineupSize];

	/// <summary>
	/// The managed club plays its stored choices (unavailable players replaced); any other club
	/// gets an AI side. tactic: 0 balanced, 1 underdog, 2 favourite; teamInst 1 adds the team
	/// instructions that go with the tactic.
	/// </summary>
	public static void LoadTeam(Team tm, int side, int clubid, DateTime fixturetime, bool isAIgame, int tactic, int teamInst, int competitiontype, int competitionid)
	{
		tm.clubid = clubid;
		ManagedClub mc = Game.instance.ManagedClub[Game.instance.g_currUser];
		if (isAIgame || clubid != mc.ClubID)
		{
			tm.aim = competitiontype == (int)Constants.CompetitionType.Friendly ? 0 : 1;
			PickTeam(tm, PickFormation(clubid), fixturetime, 0, competitiontype, competitionid);
			PickTactics(tm, tactic, teamInst == 1, fixturetime);
			return;
		}

		tm.aim = 1;
		tm.formationid = mc.FormationID;
		for (int slot = 0; slot < LineupSize; slot++)
		{
			int playerId = mc.Lineup[slot];
			bool valid = playerId != 0 && Player.GetClubID(playerId) == clubid && Array.IndexOf(mc.Lineup, playerId) == slot && IsAvailable(playerId, fixturetime, competitiontype, competitionid);
			tm.lineup[slot] = valid ? playerId : 0;
		}
		FillLineup(tm, fixturetime, 0, competitiontype, competitionid, false);

		PickTactics(tm, 0, false, fixturetime);
		Array.Copy(mc.PlyrInst, tm.plyrinst, LineupSize);
		tm.tacklingstyle = mc.TacklingStyle;
		tm.mentality = mc.Mentality;
		tm.passingstyleid = mc.PassingStyleID;
		tm.attackingstyle = mc.AttackingStyle;
		tm.tempoid = mc.TempoID;
		tm.pressingid = mc.PressingID;
		tm.counterattack = mc.CounterAttack;
		tm.menbehindball = mc.MenBehindBall;
		tm.tightmarking = mc.TightMarking;
		tm.playoffside = mc.PlayOffside;
		tm.useplaymaker = mc.UsePlaymaker;
		tm.usetargetman = mc.UseTargetMan;
		tm.captain = GetStarterSlot(tm, mc.CaptainID, tm.captain);
		tm.penaltytaker = GetStarterSlot(tm, mc.PenaltyTakerID, tm.penaltytaker);
		tm.deadballtaker = GetStarterSlot(tm, mc.DeadballTakerID, tm.deadballtaker);
		tm.cornertaker = GetStarterSlot(tm, mc.CornerTakerID, tm.cornertaker);
		tm.playmaker = GetStarterSlot(tm, mc.PlaymakerID, tm.playmaker);
		tm.targetman = GetStarterSlot(tm, mc.TargetManID, tm.targetman);
	}

	/// <summary>
	/// Picks the whole line-up for the formation from the club's players who are fit, not injured
	/// and not banned for the competition (-1: league bans), with at least minFitness and, when
	/// firstTeamOnly, in the first-team squad; empty places then take whoever is left.
	/// </summary>
	public static void PickTeam(Team tm, int formationid, DateTime thedate, int minFitness, int competitiontype = -1, int competitionid = -1, bool firstTeamOnly = false)
	{
		tm.formationid = formationid;
		tm.lineup = new int[LineupSize];
		FillLineup(tm, thedate, minFitness, competitiontype, competitionid, firstTeamOnly);
	}

	// Fills the empty slots: first from the players who pass every filter, then from the available
	// ones, then from the rest of the squad.
	static void FillLineup(Team tm, DateTime thedate, int minFitness, int competitiontype, int competitionid, bool firstTeamOnly)
	{
		List<int> preferred = new List<int>(), available = new List<int>(), others = new List<int>();
		foreach (int playerId in ClubPlayer.GetPlayers(tm.clubid))
		{
			if (!IsAvailable(playerId, thedate, competitiontype, competitionid))
				others.Add(playerId);
			else if (Player.GetFitness(playerId, thedate) >= minFitness && (!firstTeamOnly || Player.GetFirstTeam(playerId)))
				preferred.Add(playerId);
			else
				available.Add(playerId);
		}
		Dictionary<int, float> strength = GetStrengths(tm, thedate);
		int[][] positions = FormationData.g_formations[tm.formationid];
		foreach (List<int> candidates in new List<int>[] { preferred, available, others })
		{
			FillStarters(tm, positions, candidates, strength);
			for (int slot = NumStarters; slot < LineupSize; slot++)
				if (tm.lineup[slot] == 0)
					tm.lineup[slot] = GetBest(tm, candidates, strength, BenchPositions[slot - NumStarters]);
		}
	}

	// Greedy: the best player-for-slot pair of the empty starter slots is placed first, until no
	// candidate or slot is left. A player's value in a slot is his strength less the out-of-position
	// cost in percent.
	static float FillStarters(Team tm, int[][] positions, List<int> candidates, Dictionary<int, float> strength)
	{
		float[,] value = new float[NumStarters, candidates.Count];
		bool[] used = new bool[candidates.Count];
		for (int i = 0; i < candidates.Count; i++)
		{
			used[i] = Array.IndexOf(tm.lineup, candidates[i]) != -1;
			for (int slot = 0; slot < NumStarters; slot++)
				value[slot, i] = strength[candidates[i]] * (100 - GetPositionCost(Player.GetPosition(candidates[i]), positions[slot])) / 100f;
		}
		float total = 0f;
		while (true)
		{
			int bestSlot = -1, best = -1;
			float bestValue = -1f;
			for (int slot = 0; slot < NumStarters; slot++)
			{
				if (tm.lineup[slot] != 0)
					continue;
				for (int i = 0; i < candidates.Count; i++)
				{
					if (!used[i] && value[slot, i] > bestValue)
					{
						bestValue = value[slot, i];
						bestSlot = slot;
						best = i;
					}
				}
			}
			if (bestSlot == -1)
				return total;
			tm.lineup[bestSlot] = candidates[best];
			used[best] = true;
			total += bestValue;
		}
	}

	// The strongest candidate not yet in the line-up playing in positionMask, else the strongest of
	// any position; 0 when none is left.
	static int GetBest(Team tm, List<int> candidates, Dictionary<int, float> strength, int positionMask)
	{
		int best = 0, bestAny = 0;
		foreach (int playerId in candidates)
		{
			if (Array.IndexOf(tm.lineup, playerId) != -1)
				continue;
			if ((Player.GetPosition(playerId) & positionMask) != 0 && (best == 0 || strength[playerId] > strength[best]))
				best = playerId;
			if (bestAny == 0 || strength[playerId] > strength[bestAny])
				bestAny = playerId;
		}
		return best != 0 ? best : bestAny;
	}

	// Match-day rating scaled by fitness: fully when aim is 0, by a quarter when aim is 1.
	static Dictionary<int, float> GetStrengths(Team tm, DateTime thedate)
	{
		Dictionary<int, float> strength = new Dictionary<int, float>();
		foreach (int playerId in ClubPlayer.GetPlayers(tm.clubid))
		{
			float fitness = Player.GetFitness(playerId, thedate) / 100f;
			strength[playerId] = Player.GetMatchDayRating(playerId, thedate) * (tm.aim == 1 ? 0.75f + fitness / 4f : fitness);
		}
		return strength;
	}

	// 0 in a natural position, else the lowest Grid_outtapos_multi cost of the player's position
	// bits at the grid point {x, y} (100 with no bit), as the tactics screen rates it.
	static int GetPositionCost(int position, int[] gridPos)
	{
		int x = gridPos[0], y = gridPos[1];
		if ((position & FormationData.g_black_gridpos[y, x]) != 0)
			return 0;
		int lowest = 100;
		for (int bit = 0; bit < 16; bit++)
			if ((position & (1 << bit)) != 0 && FormationData.Grid_outtapos_multi[bit, y, x] < lowest)
				lowest = FormationData.Grid_outtapos_multi[bit, y, x];
		return lowest;
	}

	static bool IsAvailable(int playerId, DateTime thedate, int competitiontype, int competitionid)
	{
		return PlayerData.PlayerExists(playerId) && !Player.IsInjured(playerId, thedate)
			&& !Player.IsSuspended(playerId, Player.GetAssociationID(playerId), competitiontype, competitionid);
	}

	/// <summary>
	/// The club's own formation from its data when it names one, else the formation in which the
	/// club's available players add up to the most.
	/// </summary>
	public static int PickFormation(int clubid)
	{
		int[][][] formations = FormationData.g_formations;
		int own = Game.instance.g_ClubData[clubid].TeamFormation;
		if (own > 0 && own < formations.Length && formations[own].Length >= NumStarters)
			return own;
		Team tm = new Team();
		tm.clubid = clubid;
		tm.aim = 1;
		DateTime thedate = Game.instance.CurrentDate;
		List<int> candidates = new List<int>();
		foreach (int playerId in ClubPlayer.GetPlayers(clubid))
			if (IsAvailable(playerId, thedate, -1, -1))
				candidates.Add(playerId);
		Dictionary<int, float> strength = GetStrengths(tm, thedate);
		int best = 0;
		float bestTotal = -1f;
		for (int id = 0; id < formations.Length; id++)
		{
			if (formations[id].Length < NumStarters)
				continue;
			tm.lineup = new int[LineupSize];
			float total = FillStarters(tm, formations[id], candidates, strength);
			if (total > bestTotal)
			{
				bestTotal = total;
				best = id;
			}
		}
		return best;
	}

	/// <summary>
	/// Styles from the club's data (defaults where it sets none), moved by the tactic: an underdog
	/// (1) sits deeper, tackles harder, plays longer and presses less; a favourite (2) attacks,
	/// presses and speeds up. With instructions the matching team instructions are set. Roles go
	/// to the starters: captain the most experienced, penalties the best forward, dead balls the
	/// best midfielder, corners the best wide player, playmaker the best central midfielder, target
	/// man the tallest forward.
	/// </summary>
	public static void PickTactics(Team tm, int tactic, bool instructions, DateTime thedate)
	{
		Club club = Game.instance.g_ClubData[tm.clubid];
		tm.tacklingstyle = GetStyle(club.TacklingStyle, 5, 3);
		tm.mentality = GetStyle(club.Mentality, 5, 3);
		tm.passingstyleid = GetStyle(club.PassingStyleID, 4, 2);
		tm.attackingstyle = GetStyle(club.AttackingStyle, 5, 1);
		tm.tempoid = GetStyle(club.TempoID, 3, 2);
		tm.pressingid = GetStyle(club.PressingID, 3, 2);
		if (tactic == 1)
		{
			tm.mentality = Math.Max(1, tm.mentality - 1);
			tm.tacklingstyle = Math.Min(5, tm.tacklingstyle + 1);
			tm.passingstyleid = 3;
			tm.pressingid = 1;
		}
		else if (tactic == 2)
		{
			tm.mentality = Math.Min(5, tm.mentality + 1);
			tm.pressingid = 3;
			tm.tempoid = Math.Min(3, tm.tempoid + 1);
		}
		tm.counterattack = instructions && tactic == 1;
		tm.menbehindball = instructions && tactic == 1;
		tm.tightmarking = instructions && tactic != 2;
		tm.useplaymaker = instructions && tactic != 1;
		tm.usetargetman = instructions && tactic == 2;
		tm.playoffside = instructions && tactic == 2;
		tm.plyrinst = new int[LineupSize];

		tm.captain = GetRoleSlot(tm, OUTFIELD | GK, id => Player.GetMatchDayRating(id, thedate) + Player.GetApproxAge(id, thedate));
		tm.penaltytaker = GetRoleSlot(tm, FWD, id => Player.GetMatchDayRating(id, thedate));
		tm.deadballtaker = GetRoleSlot(tm, MID, id => Player.GetMatchDayRating(id, thedate));
		tm.cornertaker = GetRoleSlot(tm, WIDE_MID, id => Player.GetMatchDayRating(id, thedate));
		tm.playmaker = GetRoleSlot(tm, CENTRAL_MID, id => Player.GetMatchDayRating(id, thedate));
		tm.targetman = GetRoleSlot(tm, FWD, id => PlayerData.GetHeight(id));
	}

	static int GetStyle(int value, int max, int fallback)
	{
		return value >= 1 && value <= max ? value : fallback;
	}

	// The starter slot with the highest score among those playing in mask, else among the outfield
	// starters, else slot 0.
	static int GetRoleSlot(Team tm, int mask, Func<int, int> score)
	{
		foreach (int tryMask in new int[] { mask, OUTFIELD })
		{
			int best = -1;
			for (int slot = 0; slot < NumStarters; slot++)
				if (tm.lineup[slot] != 0 && (Player.GetPosition(tm.lineup[slot]) & tryMask) != 0 && (best == -1 || score(tm.lineup[slot]) > score(tm.lineup[best])))
					best = slot;
			if (best != -1)
				return best;
		}
		return 0;
	}

	static int GetStarterSlot(Team tm, int playerId, int fallback)
	{
		int slot = Array.IndexOf(tm.lineup, playerId);
		return playerId != 0 && slot >= 0 && slot < NumStarters ? slot : fallback;
	}

	/// <summary>
	/// Sum of the club's eleven best match-day ratings.
	/// </summary>
	public static int GetStrength(int clubid)
	{
		List<int> ratings = new List<int>();
		if (Game.instance.g_ClubPlayer.ContainsKey(clubid))
		{
			ClubPlayer cp = Game.instance.g_ClubPlayer[clubid];
			for (int i = 0; i < cp.NumPlys; i++)
				ratings.Add(cp.matchdayratings[i]);
		}
		ratings.Sort();
		int strength = 0;
		for (int i = ratings.Count - 1; i >= 0 && i >= ratings.Count - NumStarters; i--)
			strength += ratings[i];
		return strength;
	}

	/// <summary>
	/// Live match AI for g_tm[away], from the tactics in Game.g_tacticinfo into Game.g_tacticaction
	/// (plyix[n]: slot of player n): injured starters go off for a bench player of their group;
	/// behind from the 60th minute it attacks more, and from the 70th a defender makes way for a
	/// forward; ahead from the 75th, or a man down without losing, it holds back. Returns 0 for no
	/// change, else bit 1 substitutions and bit 2 instructions.
	/// </summary>
	public static int ChangeTactics(int time, int myScore, int theirScore, int away)
	{
		TacticInfo info = Game.instance.g_tacticinfo;
		TacticAction action = Game.instance.g_tacticaction;
		Team tm = Game.instance.g_tm[away];
		action.formationid = info.formationid;
		action.captain = info.captain;
		action.penaltytaker = info.penaltytaker;
		action.deadballtaker = info.deadballtaker;
		action.cornertaker = info.cornertaker;
		action.passingstyleid = info.passingstyleid;
		action.mentality = info.mentality;
		action.tacklingstyle = info.tacklingstyle;
		action.targetman = info.targetman;
		action.playmaker = info.playmaker;
		action.pressingid = info.pressingid;
		action.tempoid = info.tempoid;
		action.attackingstyle = info.attackingstyle;
		action.counterattack = info.counterattack;
		action.menbehindball = info.menbehindball;
		action.tightmarking = info.tightmarking;
		action.playoffside = info.playoffside;
		action.useplaymaker = info.useplaymaker;
		action.usetargetman = info.usetargetman;
		Array.Copy(info.plyix, action.plyix, action.plyix.Length);
		Array.Copy(info.plyrinst, action.plyrinst, action.plyrinst.Length);

		int change = 0;
		int subs = info.numsubsmade;
		for (int i = 0; i < info.numinj && subs < MaxSubs; i++)
		{
			int player = info.injinfo[i].plyoff;
			if (action.plyix[player] < NumStarters && Substitute(tm, action, player, GetGroup(Player.GetPosition(tm.lineup[player]))))
			{
				subs++;
				change |= 1;
			}
		}
		if (time >= 60 && myScore < theirScore && action.mentality < 5)
		{
			action.mentality++;
			action.menbehindball = false;
			change |= 2;
		}
		else if (((time >= 75 && myScore > theirScore) || (info.numreds > info.numreds_opp && myScore >= theirScore)) && !action.menbehindball)
		{
			action.mentality = Math.Max(1, action.mentality - 1);
			action.menbehindball = true;
			change |= 2;
		}
		if (time >= 70 && myScore < theirScore && subs < MaxSubs)
		{
			for (int player = 0; player < LineupSize; player++)
			{
				if (action.plyix[player] > 0 && action.plyix[player] < NumStarters && (Player.GetPosition(tm.lineup[player]) & DEF) != 0 && Substitute(tm, action, player, FWD))
				{
					change |= 1;
					break;
				}
			}
		}
		info.changedesc = change;
		return change;
	}

	// Swaps player off for the best-rated unused bench player (listed on the bench and still there)
	// of the wanted group, or of any outfield position; false when none is left.
	static bool Substitute(Team tm, TacticAction action, int player, int group)
	{
		int best = -1;
		foreach (int mask in new int[] { group, OUTFIELD })
		{
			for (int bench = NumStarters; bench < LineupSize && best == -1; bench++)
				if (tm.lineup[bench] != 0 && action.plyix[bench] >= NumStarters && (Player.GetPosition(tm.lineup[bench]) & mask) != 0)
					best = bench;
			for (int bench = best + 1; best != -1 && bench < LineupSize; bench++)
				if (tm.lineup[bench] != 0 && action.plyix[bench] >= NumStarters && (Player.GetPosition(tm.lineup[bench]) & mask) != 0
					&& Player.GetMatchDayRating(tm.lineup[bench]) > Player.GetMatchDayRating(tm.lineup[best]))
					best = bench;
			if (best != -1)
				break;
		}
		if (best == -1)
			return false;
		int slot = action.plyix[player];
		action.plyix[player] = action.plyix[best];
		action.plyix[best] = slot;
		return true;
	}

	static int GetGroup(int position)
	{
		int group = 0;
		foreach (int mask in Groups)
			if ((position & mask) != 0)
				group |= mask;
		return group;
	}

	/// <summary>
	/// The best available player of the managed club, not among its starters, to take the place of
	/// playerID: same position first, then same position group, then by match-day rating; 0 when
	/// nobody is left.
	/// </summary>
	public static int PickBestReplacementPlayer(int playerID)
	{
		return FindReplacement(Player.GetPosition(playerID), playerID, NumStarters);
	}

	// Skips exclude and whoever holds one of the first takenSlots slots of the managed line-up.
	static int FindReplacement(int position, int exclude, int takenSlots)
	{
		ManagedClub mc = Game.instance.ManagedClub[Game.instance.g_currUser];
		DateTime thedate = Game.instance.CurrentDate;
		int best = 0, bestScore = -1;
		foreach (int playerId in ClubPlayer.GetPlayers(mc.ClubID))
		{
			int slot = Array.IndexOf(mc.Lineup, playerId);
			if (playerId == exclude || (slot >= 0 && slot < takenSlots) || !IsAvailable(playerId, thedate, -1, -1))
				continue;
			int playerPosition = Player.GetPosition(playerId);
			int score = Player.GetMatchDayRating(playerId, thedate) + ((playerPosition & position) != 0 ? 200 : ((GetGroup(playerPosition) & GetGroup(position)) != 0 ? 100 : 0));
			if (score > bestScore)
			{
				bestScore = score;
				best = playerId;
			}
		}
		return best;
	}

	/// <summary>
	/// After playerID moved into the managed club's starting eleven, his bench place goes to the
	/// best player left out.
	/// </summary>
	public static void replaceSubstitutePlayer(int playerID)
	{
		int[] clubLineup = Game.instance.ManagedClub[Game.instance.g_currUser].Lineup;
		for (int slot = NumStarters; slot < LineupSize; slot++)
			if (clubLineup[slot] == playerID)
				clubLineup[slot] = FindReplacement(Player.GetPosition(playerID), playerID, LineupSize);
	}

	/// <summary>
	/// Every place of the managed line-up holding playerID after its first one (every place when
	/// playerID is 0 or less: the empty ones) goes to the best player left out, for a starter
	/// suited to the formation position.
	/// </summary>
	public static void ReplaceDuplicate(int playerID)
	{
		ManagedClub mc = Game.instance.ManagedClub[Game.instance.g_currUser];
		int[][] positions = FormationData.g_formations[mc.FormationID];
		bool seen = false;
		for (int slot = 0; slot < LineupSize; slot++)
		{
			if (mc.Lineup[slot] != Math.Max(playerID, 0))
				continue;
			if (playerID > 0 && !seen)
			{
				seen = true;
				continue;
			}
			int position = slot < NumStarters ? FormationData.g_black_gridpos[positions[slot][1], positions[slot][0]] : Player.GetPosition(playerID);
			mc.Lineup[slot] = FindReplacement(position, playerID, LineupSize);
		}
	}
}
