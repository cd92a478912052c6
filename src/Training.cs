using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Weekly training of the managed club on the drills chosen in TrainingDrills
/// (Game.instance.g_SelectedDrills), and the injuries it can cause.
/// </summary>
public class Training
{
	const int DAYS_BETWEEN_SESSIONS = 7;

	// The tier 4 boost facility of each drill type (TrainingDrills.GetDrillType).
	static Dictionary<int, int> drillTypeBoostFacility = new Dictionary<int, int>{
		{TrainingDrills.ATTACKING_DRILL, 7},
		{TrainingDrills.DEFENSIVE_DRILL, 13},
		{TrainingDrills.PHYSICAL_DRILL, Constants.CONST_FACILITY_TRAINING_GROUND_PHYSICAL_BOOST}
	};

	public static bool CanTrainingBeRun()
	{
		DateTime lastRun = Game.instance.g_LastTrainingReport.lastTrainingRun;
		return Game.instance.debugUnlimitedTraining || lastRun == DateTime.MinValue || (Game.instance.CurrentDate - lastRun).TotalDays >= DAYS_BETWEEN_SESSIONS;
	}

	/// <summary>
	/// The empty drill slots while a session is due, else 0.
	/// </summary>
	public static int GetNumTraingingBlobs()
	{
		if (!CanTrainingBeRun())
			return 0;
		return Game.instance.g_SelectedDrills.Count - TrainingDrills.getNumDrillsSet();
	}

	/// <summary>
	/// Runs the session when one is due and a drill is chosen. Every fit player trains the unlocked
	/// drills that suit him (keepers the goalkeeping and physical drills, the others all but the
	/// goalkeeping ones); each attribute of a drill gains 1 to its facility level (1 for basic drills,
	/// plus the level of the drill type's boost facility), scaled by how far the player is below his
	/// potential (full at 10 or more) and by 5% with the Perfect Coach trait. Fractions are kept in
	/// g_PlayerData_ManagedAttributes; the whole points go to the player's attributeAlterations and
	/// to the training report.
	/// </summary>
	public static void Process()
	{
		Game game = Game.instance;
		if (!CanTrainingBeRun() || TrainingDrills.getNumDrillsSet() == 0)
			return;

		List<int> drills = new List<int>();
		for (int slot = 1; slot <= game.g_SelectedDrills.Count; slot++)
		{
			int drill = TrainingDrills.getSlotDrill(slot);
			if (drill != -1 && TrainingDrills.isDrillUnlocked(drill))
				drills.Add(drill);
		}

		LastTrainingReport report = new LastTrainingReport();
		report.lastTrainingRun = game.CurrentDate;
		report.lastTrainingDrills = drills.ToArray();
		float coachFactor = ManagerTraits.isTraitActive(ManagerTraitData.PERFECT_COACH) ? 1.05f : 1f;

		foreach (int playerID in Club.GetPlayers(game.ManagedClub[game.g_currUser].ClubID))
		{
			if (Player.IsInjured(playerID, game.CurrentDate))
				continue;
			float growth = Mathf.Clamp01((Player.GetPotential(playerID) - Player.GetRating(playerID)) / 10f) * coachFactor;
			if (growth <= 0f)
				continue;

			bool isKeeper = PlayerData.IsGoalKeeper(playerID);
			Dictionary<int, double> changes = new Dictionary<int, double>();
			foreach (int drill in drills)
			{
				int drillType = TrainingDrills.GetDrillType(drill);
				if (TrainingDrills.IsGoalKeeperDrill(drill) ? !isKeeper : (isKeeper && drillType != TrainingDrills.PHYSICAL_DRILL))
					continue;
				int level = TrainingDrills.IsBasicDrill(drill) ? 1 : Facilities.GetFacilityLevel(TrainingDrills.Drill2FacilityID(drill));
				level += Facilities.GetFacilityLevel(drillTypeBoostFacility[drillType]);
				foreach (int attributeId in TrainingDrills.drillAttributes[drill])
				{
					double change = game.Random.GetRand(1, level) * growth;
					changes[attributeId] = changes.ContainsKey(attributeId) ? changes[attributeId] + change : change;
				}
			}
			if (changes.Count == 0)
				continue;

			if (!game.g_PlayerData_ManagedAttributes.ContainsKey(playerID))
				game.g_PlayerData_ManagedAttributes.Add(playerID, new ManagedAttributesList());
			ManagedAttributesList history = game.g_PlayerData_ManagedAttributes[playerID];
			TrainingPlayer trainingPlayer = GetTrainingPlayer(playerID);
			ManagedAttributes session = new ManagedAttributes();
			session.timestamp = game.CurrentDate;
			PlayerTrainingAttributeReportList playerReport = new PlayerTrainingAttributeReportList();

			foreach (KeyValuePair<int, double> change in changes)
			{
				double total = 0;
				for (int i = 0; i < history.Count(); i++)
				{
					foreach (ManagedAttributeChange past in history[i].attributes)
					{
						if (past.attrid == change.Key)
							total += past.change;
					}
				}
				int fullChange = (int)Math.Floor(total - Math.Floor(total) + change.Value);
				session.attributes.Add(new ManagedAttributeChange { attrid = change.Key, change = change.Value });
				if (fullChange > 0)
				{
					trainingPlayer.attributeAlterations[change.Key] += fullChange;
					playerReport.list.Add(new PlayerTrainingAttributeReport { playerId = playerID, attributeId = change.Key, fullAttributeChange = fullChange });
				}
			}
			history.Add(session);
			if (playerReport.list.Count > 0)
				report.lastAttributeChanges.Add(playerID, playerReport);
		}
		game.g_LastTrainingReport = report;
	}

	/// <summary>
	/// A new club starts with empty drill slots and no training report.
	/// </summary>
	public static void ResetTraining()
	{
		List<int> slots = new List<int>(Game.instance.g_SelectedDrills.Keys);
		foreach (int slot in slots)
			TrainingDrills.deselectDrill(slot);
		Game.instance.g_LastTrainingReport = new LastTrainingReport();
	}

	/// <summary>
	/// On a training day each chosen drill gives a 1 in 100 chance that one fit player of the managed
	/// club picks up a 1 to 14 day injury from InjuriesData, recorded like a match injury and told to
	/// the user with the injury message (the club in place of an opponent).
	/// </summary>
	public static void randomlyInjuryPlayerTraining()
	{
		Game game = Game.instance;
		int numDrills = TrainingDrills.getNumDrillsSet();
		if (numDrills == 0 || game.Random.GetRand(99) >= numDrills)
			return;

		int clubID = game.ManagedClub[game.g_currUser].ClubID;
		List<int> fitPlayers = new List<int>();
		foreach (int playerID in Club.GetPlayers(clubID))
		{
			if (!Player.IsInjured(playerID, game.CurrentDate))
				fitPlayers.Add(playerID);
		}
		if (fitPlayers.Count == 0)
			return;

		int injuredID = fitPlayers[game.Random.GetRand(fitPlayers.Count - 1)];
		int length = game.Random.GetRand(1, 14);
		List<int> injuryTypes = InjuriesData.GetInjuryIDsFromLength(length);
		int injuryType = injuryTypes[game.Random.GetRand(injuryTypes.Count - 1)];
		DateTime endDate = game.CurrentDate.AddDays(length);

		InjuredPlayers injured = game.g_injuredPlayers;
		if (!injured.InjuryStart.ContainsKey(injuredID))
		{
			injured.InjuryStart.Add(injuredID, new ListDate());
			injured.InjuryEnd.Add(injuredID, new ListDate());
			injured.InjuryType.Add(injuredID, new ListInt());
		}
		injured.InjuryStart[injuredID].Add(game.CurrentDate);
		injured.InjuryEnd[injuredID].Add(endDate);
		injured.InjuryType[injuredID].Add(injuryType);

		Messages.Add(105, new object[] { injuredID, clubID, length, endDate, injuryType });
	}

	/// <summary>
	/// The player's training record, created with zeroed arrays when missing.
	/// </summary>
	public static TrainingPlayer GetTrainingPlayer(int playerID)
	{
		TrainingPlayer trainingPlayer;
		if (!Game.instance.g_TrainingPlayer.TryGetValue(playerID, out trainingPlayer))
		{
			trainingPlayer = new TrainingPlayer();
			Game.instance.g_TrainingPlayer.Add(playerID, trainingPlayer);
		}
		if (trainingPlayer.attributeAlterations == null)
			trainingPlayer.attributeAlterations = new int[AttributesFunctions.NUM_ATTRIBUTES];
		if (trainingPlayer.youthAcademyBoosts == null)
			trainingPlayer.youthAcademyBoosts = new int[AttributesFunctions.NUM_ATTRIBUTES];
		return trainingPlayer;
	}
}
