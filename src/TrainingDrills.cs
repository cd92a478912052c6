using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

/// <summary>
/// Data structure for Player training.
/// </summary>
public class TrainingDrills
{
	#region old drill types

	public const int DEFENSIVE_DRILL = 0;
	public const int ATTACKING_DRILL = 1;
	public const int PHYSICAL_DRILL = 2;
	#endregion

	#region drill ids ------------------------------------------------------------------------------------------------
	#region attacking drills
	public const int BASIC_ATTACKING = 0;
	public const int SET_PIECES = 1;
	public const int TECHNICAL_TRAINING = 2;
	public const int SHOOTING = 3;
	public const int PASSING = 4;
	public const int DRIBBLING = 5;
	#endregion

	#region defence drills
	public const int BASIC_DEFENDING = 6;
	public const int BASIC_GOALKEEPING = 7;
	public const int POSITIONING = 8;
	public const int TACKLING = 9;
	public const int ART_OF_DEFENDING = 10;
	public const int DEFENDING_CHARACTERISTICS = 11;
	public const int ADVANCED_GOALKEEPING = 12;
	#endregion

	#region physical drills
	public const int BASIC_PHYSICAL = 13;
	public const int LAPS_OF_THE_PITCH = 14;
	public const int BLEEP_TEST = 15;
	public const int WEIGHTS = 16;
	public const int JUMPING = 17;
	public const int SHUTTLE_RUNS = 18; 
	#endregion
	#endregion
	#region drill id lists
	/// <summary>
	/// Defines the basic set of drills, which are available from start of the game
	/// </summary>
	public static int[] basicDrills = new int[]{BASIC_ATTACKING,BASIC_DEFENDING,BASIC_GOALKEEPING,BASIC_PHYSICAL};

	/// <summary>
	/// Defines the basic set of drills, which are available for goal keepers
	/// </summary>
	public static int[] goalKeeperDrills = new int[]{BASIC_GOALKEEPING, ADVANCED_GOALKEEPING};

	/// <summary>
	/// Contains unlockable drills, which correspond to certain facility codes
	/// </summary>
	public static Dictionary<int, int> unlockableDrills = new Dictionary<int, int>{{SET_PIECES,  2},
																{TECHNICAL_TRAINING, 3},
																{SHOOTING, 4},
																{PASSING, 5},
																{DRIBBLING, 6},
																{POSITIONING, 8},
																{TACKLING, 9},
		                                                        {ART_OF_DEFENDING, 10},
		                                                        {DEFENDING_CHARACTERISTICS, 11},
		                                                        {ADVANCED_GOALKEEPING, 12},
		                                                        {LAPS_OF_THE_PITCH, 14},
		                                                        {BLEEP_TEST, 15},
		                                                        {WEIGHTS, 16},
		                                                        {JUMPING, 17},
		                                                        {SHUTTLE_RUNS, 18}};

	/// <summary>
	/// List of attributes, which may be improved by this training drill
	/// </summary>
	public static Dictionary<int, int[]> drillAttributes = new Dictionary<int, int[]> {{SET_PIECES, new int[]{24, 23, 22}},
                                                            {TECHNICAL_TRAINING, new int[]{19, 13}},
                                                            {SHOOTING, new int[]{15, 17, 1}}, 
                                                            {PASSING, new int[]{18, 21, 20}}, 
                                                            {DRIBBLING, new int[]{14, 16, 7, 4}},
                                                            {POSITIONING, new int[]{12}},
                                                            {TACKLING, new int[]{11, 0}},
                                                            {ART_OF_DEFENDING, new int[]{10, 1, 2}},
                                                            {DEFENDING_CHARACTERISTICS, new int[]{12, 6, 5}},
                                                            {ADVANCED_GOALKEEPING, new int[]{10, 13, 11, 14}},
                                                            {LAPS_OF_THE_PITCH, new int[]{25}},
                                                            {BLEEP_TEST, new int[]{27}},
                                                            {WEIGHTS, new int[]{5}},
                                                            {JUMPING, new int[]{6}},
                                                            {SHUTTLE_RUNS, new int[]{4}},
                                                            {BASIC_ATTACKING, new int[]{14, 15, 16, 17, 18, 19, 20, 21, 13, 1, 7}},
                                                            {BASIC_DEFENDING, new int[]{10, 11, 12, 0, 2}},
                                                            {BASIC_GOALKEEPING, new int[]{10, 11, 12, 13, 14, 15, 16, 1, 2, 6, 4, 5}},
	                                                        {BASIC_PHYSICAL, new int[]{6, 4, 25, 5, 27}}};
	#endregion

	#region drill type lists
	public static List<int> attackingDrills = new List<int>{BASIC_ATTACKING, SET_PIECES, TECHNICAL_TRAINING, SHOOTING, PASSING, DRIBBLING};
	public static List<int> defendingDrills = new List<int>{BASIC_DEFENDING, BASIC_GOALKEEPING, POSITIONING, TACKLING, ART_OF_DEFENDING, DEFENDING_CHARACTERISTICS, ADVANCED_GOALKEEPING};
	public static List<int> physicalDrills = new List<int>{BASIC_PHYSICAL, LAPS_OF_THE_PITCH, BLEEP_TEST, WEIGHTS, JUMPING, SHUTTLE_RUNS};
	#endregion

	#region training methods


	/// <summary>
	/// Returns the shared static dictionary itself, so changes made by a caller affect every
	/// lookup.
	/// </summary>
	public static Dictionary<int, int[]> getDrillAttributes()
	{
		return drillAttributes;
	}

	public static string getDrillName(int drillid) 
	{
		switch (drillid)
		{
		case BASIC_ATTACKING: return Translation.GetText("basic-attacking");
		case SET_PIECES: return Translation.GetText("set-pieces");
		case TECHNICAL_TRAINING: return Translation.GetText("technical-training");
		case SHOOTING: return Translation.GetText("shooting");
		case PASSING: return Translation.GetText("passing");
		case DRIBBLING: return Translation.GetText("dribbling");
		case BASIC_DEFENDING: return Translation.GetText("basic-defending");
		case BASIC_GOALKEEPING: return Translation.GetText("basic-goalkeeping");
		case POSITIONING: return Translation.GetText("positioning");
		case TACKLING: return Translation.GetText("tackling");
		case ART_OF_DEFENDING: return Translation.GetText("art-of-defending");
		case DEFENDING_CHARACTERISTICS: return Translation.GetText("defending-characteristics");
		case ADVANCED_GOALKEEPING: return Translation.GetText("advanced-goalkeeping");
		case BASIC_PHYSICAL: return Translation.GetText("basic-physical");
		case LAPS_OF_THE_PITCH: return Translation.GetText("laps-of-the-pitch");
		case BLEEP_TEST: return Translation.GetText("bleep-test");
		case WEIGHTS: return Translation.GetText("weights"); 
		case JUMPING: return Translation.GetText("jumping");
		case SHUTTLE_RUNS: return Translation.GetText("shuttle-runs");
		}
		// Unknown ids give an empty name rather than throwing.
		return string.Empty;
	}


	public static Sprite GetDrillSprite(int drillid)
	{
		switch (drillid)
		{
		case BASIC_ATTACKING: return Resources.Load<Sprite>("Drillimages/basicattackingdrill");
		case SET_PIECES: return  Resources.Load<Sprite>("Drillimages/setpiecedrill");
		case TECHNICAL_TRAINING: return Resources.Load<Sprite>("Drillimages/technicaltrainingdrill");
		case SHOOTING: return Resources.Load<Sprite>("Drillimages/shootingdrill");
		case PASSING: return Resources.Load<Sprite>("Drillimages/passingdrill");
		case DRIBBLING: return Resources.Load<Sprite>("Drillimages/dribblingdrill");
		case BASIC_DEFENDING: return Resources.Load<Sprite>("Drillimages/basicdefending");
		case BASIC_GOALKEEPING: return Resources.Load<Sprite>("Drillimages/basicgoalkeeping");
		case POSITIONING: return Resources.Load<Sprite>("Drillimages/positioning");
		case TACKLING: return Resources.Load<Sprite>("Drillimages/tackling");
		case ART_OF_DEFENDING: return Resources.Load<Sprite>("Drillimages/artofdefending");
		case DEFENDING_CHARACTERISTICS: return Resources.Load<Sprite>("Drillimages/defendingcharacteristics");
		case ADVANCED_GOALKEEPING: return Resources.Load<Sprite>("Drillimages/advancedgoalkeeping");
		case BASIC_PHYSICAL: return Resources.Load<Sprite>("Drillimages/basicphysical");
		case LAPS_OF_THE_PITCH: return Resources.Load<Sprite>("Drillimages/lapsofpitch");
		case BLEEP_TEST: return Resources.Load<Sprite>("Drillimages/bleeptest");
		case WEIGHTS: return Resources.Load<Sprite>("Drillimages/weights"); 
		case JUMPING: return Resources.Load<Sprite>("Drillimages/jumping");
		case SHUTTLE_RUNS: return Resources.Load<Sprite>("Drillimages/shuttleruns");
		}
		// Unknown ids give a new empty Sprite instead of null. Resources.Load returns null if the
		// asset path is absent.
		return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
	}

	/// <summary>
	/// Returns the <see cref="TrainingDrills"/> type.
	/// </summary>
	/// <returns>The <see cref="System.Int32"/>.</returns>
	/// <param name="drillid">Key id</param>
	public static int GetDrillType(int drillid)
	{
		int res = -1;

		// drillTypes and drillIds are parallel arrays; index i of one must match index i of the
		// other.
		int[] drillTypes = new int[]{DEFENSIVE_DRILL,ATTACKING_DRILL, PHYSICAL_DRILL};
		List<int>[] drillIds = new List<int>[]{defendingDrills,attackingDrills,physicalDrills};

		for (int i=0; i < drillIds.Length; i++)
		{
			// Defending is checked first, so an id in more than one list takes the defensive type.
			// Ids in no list fall through to -1.
			if (drillIds[i].IndexOf(drillid) != -1) return drillTypes[i];
		}

		return res;
	}


	/// <summary>
	/// <see cref="FacilitiesFunctions"/> id, which corresponds to <see cref="TrainingDrills"/> id
	/// </summary>
	/// <returns>The drill2facility.</returns>
	public static int Drill2FacilityID(int drillId)
	{
		// Drills that are not unlockable, such as the basic drills, map to -1.
		return unlockableDrills.ContainsKey(drillId) ? unlockableDrills[drillId] : -1;
	}

	/// <summary>
	/// Determines whether this <see cref="TrainingDrills"/> is basic training drill.
	/// </summary>
	/// <returns><c>true</c> if this drill is a basic drill; otherwise, <c>false</c>.</returns>
	/// <param name="drillid">Drillid.</param>
	public static bool IsBasicDrill(int drillid)
	{
		return Array.IndexOf(basicDrills, drillid) > -1;

	}

	/// <summary>
	/// Determines whether this <see cref="TrainingDrills"/> is a goal keeper drill.
	/// </summary>
	/// <returns><c>true</c> if this instance is a goal keeper drill; otherwise, <c>false</c>.</returns>
	/// <param name="drillid">Drillid.</param>
	public static bool IsGoalKeeperDrill (int drillid)
	{
		return Array.IndexOf(goalKeeperDrills, drillid) > -1;
	}

	/// <summary>
	/// Gets the basic training drills array
	/// </summary>
	/// <returns>The basic drills.</returns>
	public static int[] getBasicDrills()
	{
		// Returns the static array itself; writing to it changes which drills AutoPickBasicDrills
		// assigns.
		return basicDrills;
	}

	/// <summary>
	/// Gets the unlockable training drills map
	/// </summary>
	/// <returns>The unlockable drills.</returns>
	public static Dictionary<int, int> getUnlockableDrills()
	{
		return unlockableDrills;
	}


	/// <summary>
	/// Determines whether this instance is training drill facility already bought.
	/// </summary>
	/// <returns><c>true</c> if this instance is drill bought; otherwise, <c>false</c>.</returns>
	/// <param name="drillid">Drillid.</param>
	public static bool isDrillUnlocked(int drillid)
	{
		if (unlockableDrills.ContainsKey (drillid))
		{
			int code = unlockableDrills[drillid];
			// Unlocked as soon as the mapped facility has any level above zero; higher levels do
			// not change the result.
			if (Facilities.GetFacilityLevel(code) > 0) 
			{ 
				return true;
			}
			else
				return false;
		}
		else return true;
	}

	/// <summary>
	/// Gets the selected drills. Slot position in the trainig window to training drill Id map
	/// </summary>
	/// <returns>The selected drills.</returns>
	public static Dictionary<int,int> getSelectedDrills()
	{
		return Game.instance.g_SelectedDrills;
	}

	/// <summary>
	/// Gets the slot drill. 
	/// </summary>
	/// <returns>The slot drill.</returns>
	/// <param name="slotid">Slotid.</param>
	public static int getSlotDrill(int slotid)
	{
		return Game.instance.g_SelectedDrills[slotid];
	}

	/// <summary>
	/// Selects the drill.
	/// </summary>
	/// <param name="slotid">Slotid.</param>
	/// <param name="drillid">Drillid.</param>
	public static void selectDrill(int slotid, int drillid)
	{
		// The dictionary indexer adds the slot if it is missing. The drill is not checked against
		// isDrillUnlocked here.
		Game.instance.g_SelectedDrills[slotid] = drillid;
	}



	/// <summary>
	/// Deselects the drill.
	/// </summary>
	/// <param name="slotid">Slotid.</param>
	public static void deselectDrill(int slotid)
	{
		// -1 marks an empty slot for the counters and for AutoPickRandomDrills.
		Game.instance.g_SelectedDrills[slotid] = -1;
	}

	/// <summary>
	/// Gets the number of attcking drills attached to the slots.
	/// </summary>
	/// <returns>The number atcking drills set.</returns>
	public static int getNumAttackDrillsSet()
	{
		int count = 0;
		// Slot keys are assumed to run 1..Count without gaps; getSlotDrill throws on any missing
		// key. Empty slots hold -1, which is in no category list.
		for (int i=0; i < Game.instance.g_SelectedDrills.Count; i++)
		{
			int drillId = getSlotDrill(i+1);
			if(attackingDrills.Contains(drillId)) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Gets the number of defending drills attached to the slots.
	/// </summary>
	/// <returns>The number defending drills set.</returns>
	public static int getNumDefendingDrillsSet()
	{
		int count = 0;
		for (int i=0; i < Game.instance.g_SelectedDrills.Count; i++)
		{
			int drillId = getSlotDrill(i+1);
			if(defendingDrills.Contains(drillId)) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Gets the number of physical drills attached to the slots.
	/// </summary>
	/// <returns>The number physical drills set.</returns>
	public static int getNumPhysicalDrillsSet()
	{
		int count = 0;
		for (int i=0; i < Game.instance.g_SelectedDrills.Count; i++)
		{
			int drillId = getSlotDrill(i+1);
			if(physicalDrills.Contains(drillId)) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Gets the number drills in the slots
	/// </summary>
	/// <returns>The number attack drills set.</returns>
	public static int getNumDrillsSet()
	{
		// Counts every slot holding a drill id of 0 or above, so -1 is the only empty marker.
		int count = 0;
		for (int i=0; i < Game.instance.g_SelectedDrills.Count; i++)
		{
			int drillId = getSlotDrill(i+1);
			if(drillId > -1) {
				count++;
			}
		}
		return count;
	}
	
	/// <summary>
	/// Automatically assign basic training drills to the slots
	/// </summary>
	public static void AutoPickBasicDrills()
	{
				// Fills slots 1..n in basicDrills order and overwrites anything already there;
				// slots beyond basicDrills.Length keep their current drill.
				for (int i=0; i < Game.instance.g_SelectedDrills.Count && i < basicDrills.Length; i++) 
		{
			int slotid = i + 1;
			int drillid = basicDrills [i];
			selectDrill (slotid, drillid); 

		}
		UI.GetInstance().trainingScreen.RedrawSelectedTrainingDrills();
	}

	/// <summary>
	/// Automatically assign training drills to the slots.
	/// </summary>
	public static void AutoPickRandomDrills()
	{
		// These locals hide the static fields of the same names but point to the same objects.
		int[] basicDrills = getBasicDrills ();
		Dictionary<int, int> unlockableDrills = getUnlockableDrills ();
		List<int> availableDrills = new List<int> ();

		//selecting all available not empty drills from the trainig window
		List<int> selectedDrills = Game.instance.g_SelectedDrills.Select (i => i.Value).Where (i => i != -1).ToList ();
		//listing all unlocked drills from other sources
		availableDrills.AddRange (unlockableDrills.Keys.Where(isDrillUnlocked));
		availableDrills.AddRange (basicDrills);

		//shuffling and filling empty drill slots
		availableDrills.Shuffle ();
		int j = 0;
		// Slots are keyed from 1 to Count, so the loop maps index i to key i + 1; a missing key
		// makes the dictionary indexer throw.
		for (int i=0; i < Game.instance.g_SelectedDrills.Count; i++) 
		{
			int key = i + 1;
			if (Game.instance.g_SelectedDrills [key] == -1) 
			{
				// j is shared across all empty slots, so each shuffled candidate is tried at most
				// once; once the list is exhausted, later empty slots stay at -1. The
				// post-increment means the candidate under test is availableDrills[j-1].
				while (j++ < availableDrills.Count) 
				{
					// Only drills that were already in a slot before this call are excluded, so a
					// drill can fill two empty slots if it appears twice in availableDrills, for
					// example a basic drill that is also a key in unlockableDrills.
					if (selectedDrills.IndexOf (availableDrills[j-1]) == -1) 
					{
						selectDrill (key, availableDrills [j-1]);
						break;
					}
				}
			}
		}
		// The slot data is changed first and the screen is redrawn afterwards so it shows the new
		// picks.
		UI.GetInstance().trainingScreen.RedrawSelectedTrainingDrills();

	#endregion
	}
}
