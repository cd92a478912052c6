/*
 * Holds fixed stadium data in static dictionaries and answers lookups against it. A static
 * constructor fills three maps once: building layouts keyed by an int, each with eight
 * per-position levels and eight roof values, plus two tables that turn a level from 0 to 8 into
 * seat counts and construction days for three piece kinds. The per-piece getters turn a position
 * index into a piece kind through pos % 4 and pos % 2, then read the row for the given level;
 * build days are then cut by a facility level. GetFallbackStadium searches the layout table for
 * the entry whose linked club stadium size is nearest a given club's.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only static members are declared here, so instances hold no state. All data lives in the static
/// dictionaries, and the static constructor fills them before any of them or any static method is
/// first used.
/// </summary>
public class StadiumStaticData
{
	/// <summary>
	/// Layout record for one ALL_STADIUMS entry. It holds two arrays indexed by the same position.
	/// In the getters below, the index decides the piece kind: 0 and 4 are one kind, 2 and 6
	/// another, and the odd indices are corners. The class does no checking, so its constructor
	/// accepts arrays of any length, or null. Only the table entries, all written as new int[8],
	/// guarantee eight slots.
	/// </summary>
	public class StadiumBuilding
	{
		/// <summary>
		/// Level per position. In the table these run from 0 to 7, so each is a key of
		/// STADIUM_PIECE_CAPACITIES and STADIUM_PIECE_CONSTRUCT_DAYS, and level 0 gives 0 seats and
		/// 0 days. Example, entry 9 is {2,0,4,0,2,0,3,0}. Passing each level with its index to
		/// GetStadiumPieceCapacity gives 2000, 0, 4000, 0, 2000, 0, 2000, 0, which adds up to
		/// 10000. Passing them to the build-day table gives base days 56, 0, 98, 0, 56, 0, 70, 0.
		/// </summary>
		public int[] stands;

		/// <summary>
		/// One value per position, parallel to stands and indexed the same way. A table entry
		/// written as a bare new int[8], with no initializer, gets all eight values as 0.
		/// </summary>
		public int[] roof;

		/// <summary>
		/// Stores the given array references as they are, without copying. Every holder of the same
		/// array sees later edits to it, including the shared instances kept in ALL_STADIUMS and
		/// returned by GetFallbackStadium.
		/// </summary>
		public StadiumBuilding(int[] s, int[] r)
		{
			stands = s;
			roof = r;
		}
	}

	/// <summary>
	/// Seat counts for one level, one field per piece kind. GetStadiumPieceCapacity picks among the
	/// three fields from the position index; the level only picks the row.
	/// </summary>
	public class StadiumCapacities
	{
		/// <summary>
		/// Read for odd position indices 1, 3, 5 and 7. In the table it is 0 at levels 0 and 1.
		/// From level 2 on it is half of goalAmount, e.g. 1000 against 2000 at level 3.
		/// </summary>
		public int cornerAmount;

		/// <summary>
		/// Read for indices 2 and 6, which are even but not multiples of 4. In the table it is half
		/// of standAmount at every level, e.g. 4000 against 8000 at level 4.
		/// </summary>
		public int goalAmount;

		/// <summary>
		/// Read for indices 0 and 4, the multiples of 4. It is the largest of the three at every
		/// level from 1 up. It doubles from 1000 at level 1 to 16000 at level 5, then grows in
		/// smaller steps to 32000 at level 8.
		/// </summary>
		public int standAmount;

		/// <summary>
		/// Arguments run corner, goal, stand, smallest first in every table row. So (500, 1000,
		/// 2000) sets corner 500, goal 1000, stand 2000. Passing them in another order when adding
		/// a level gives the wrong kind the wrong count with no error.
		/// </summary>
		public StadiumCapacities(int corner, int goal, int stand)
		{
			cornerAmount = corner;
			goalAmount = goal;
			standAmount = stand;
		}
	}

	/// <summary>
	/// Base construction days for one level, one field per piece kind. These are the values before
	/// GetStadiumPieceBuildDays applies its facility reduction. The constructor takes the same
	/// corner, goal, stand argument order as StadiumCapacities.
	/// </summary>
	public class StadiumBuildTimes
	{
		/// <summary>
		/// Read for odd indices. It is 0 at levels 0 and 1, so those corners stay at 0 days
		/// whatever the facility reduction is.
		/// </summary>
		public int cornerDays;

		/// <summary>
		/// Read for indices 2 and 6. At each level from 2 to 8 it lies strictly between cornerDays
		/// and standDays, e.g. 56, 70, 84 at level 3.
		/// </summary>
		public int goalDays;

		/// <summary>
		/// Read for indices 0 and 4, and never below the other two fields at the same level. Every
		/// base value in the table is a multiple of 7, from 35 at level 1 up to 224 at level 8 for
		/// stands.
		/// </summary>
		public int standDays;

		/// <summary>
		/// Same order as the StadiumCapacities constructor: (42, 49, 56) at level 2 sets corner 42,
		/// goal 49 and stand 56.
		/// </summary>
		public StadiumBuildTimes(int corner, int goal, int stand)
		{
			cornerDays = corner;
			goalDays = goal;
			standDays = stand;
		}
	}

	/// <summary>
	/// Layout per int key. GetFallbackStadium looks each key up in the map from
	/// Club.GetClubInGameAndWikiIDs and uses the mapped value as a club ID. Keys are not sorted in
	/// the initializer. Dictionary enumeration order is not a documented guarantee, and the
	/// fallback search keeps the first best match it meets. These are plain public static fields,
	/// so any code can replace the dictionary or edit the shared arrays after the constructor has
	/// run.
	/// </summary>
	public static Dictionary<int, StadiumBuilding> ALL_STADIUMS;
	/// <summary>
	/// Maps a level from 0 to 8 to seat counts. Any other level passed to GetStadiumPieceCapacity
	/// makes the dictionary indexer throw KeyNotFoundException. The same happens if this field is
	/// replaced by a map that lacks that key.
	/// </summary>
	public static Dictionary<int, StadiumCapacities> STADIUM_PIECE_CAPACITIES;
	/// <summary>
	/// Maps a level from 0 to 8 to base days. For any level outside that range,
	/// GetStadiumPieceBuildDays throws KeyNotFoundException before it reaches the facility
	/// reduction.
	/// </summary>
	public static Dictionary<int, StadiumBuildTimes> STADIUM_PIECE_CONSTRUCT_DAYS;

	/// <summary>
	/// Runs once, before the first use of any static member, and fills the maps in order: layouts,
	/// then capacities, then build days. If anything here throws, such as a duplicate key in the
	/// collection initializer or in an Add call, the type fails to initialize. Every later access
	/// to this class then throws TypeInitializationException.
	/// </summary>
	static StadiumStaticData()
	{
		// Each entry is a key, then stands, then roof. Both arrays have exactly eight values,
		// because new int[8] with an initializer must list eight. A bare new int[8] as roof means
		// all zeros. A stand value of 0 at an index is level 0, which maps to 0 seats and 0 build
		// days. The collection initializer calls Add for every entry, so reusing an existing key
		// throws ArgumentException inside the static constructor.
		ALL_STADIUMS = new Dictionary<int, StadiumBuilding>
		{
			{ 1, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 12, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 9, new StadiumBuilding(new int[8] { 2, 0, 4, 0, 2, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 15, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 3, 0, 5, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 21, new StadiumBuilding(new int[8]
			{
				5, 4, 4, 4, 4, 4, 5, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 27, new StadiumBuilding(new int[8] { 4, 0, 5, 0, 4, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 31, new StadiumBuilding(new int[8] { 6, 0, 4, 4, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 36, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 41, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 44, new StadiumBuilding(new int[8] { 7, 3, 3, 3, 5, 3, 4, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 47, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 49, new StadiumBuilding(new int[8]
			{
				6, 6, 6, 5, 5, 5, 6, 6
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 52, new StadiumBuilding(new int[8]
			{
				6, 6, 6, 3, 3, 3, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 72, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 75, new StadiumBuilding(new int[8] { 4, 4, 4, 4, 4, 4, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 77, new StadiumBuilding(new int[8] { 4, 4, 4, 4, 3, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 80, new StadiumBuilding(new int[8]
			{
				6, 6, 6, 6, 6, 6, 6, 6
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 83, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 5, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 84, new StadiumBuilding(new int[8] { 3, 3, 5, 4, 4, 4, 4, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 85, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2, new StadiumBuilding(new int[8] { 4, 0, 7, 0, 5, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 3, new StadiumBuilding(new int[8] { 3, 0, 4, 0, 4, 0, 5, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 7, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 11, new StadiumBuilding(new int[8] { 4, 0, 1, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 13, new StadiumBuilding(new int[8] { 4, 4, 5, 3, 3, 3, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 736, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 61, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 4, new StadiumBuilding(new int[8] { 4, 4, 4, 0, 3, 0, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 18, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 29, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 32, new StadiumBuilding(new int[8] { 3, 0, 5, 0, 4, 5, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 37, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 38, new StadiumBuilding(new int[8] { 4, 0, 5, 0, 4, 0, 5, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 40, new StadiumBuilding(new int[8]
			{
				5, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 50, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 51, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 54, new StadiumBuilding(new int[8] { 4, 4, 4, 3, 3, 3, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 55, new StadiumBuilding(new int[8] { 4, 4, 4, 0, 4, 0, 5, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 64, new StadiumBuilding(new int[8] { 3, 0, 4, 0, 3, 3, 4, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 65, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 70, new StadiumBuilding(new int[8] { 4, 4, 4, 4, 4, 4, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 71, new StadiumBuilding(new int[8] { 4, 0, 6, 4, 4, 4, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 76, new StadiumBuilding(new int[8] { 5, 5, 5, 5, 4, 4, 4, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 88, new StadiumBuilding(new int[8] { 4, 0, 6, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 138, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 139, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 140, new StadiumBuilding(new int[8]
			{
				7, 7, 7, 7, 7, 7, 7, 7
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 2085, new StadiumBuilding(new int[8] { 3, 0, 2, 2, 2, 2, 2, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 141, new StadiumBuilding(new int[8] { 5, 0, 4, 4, 4, 4, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 135, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 149, new StadiumBuilding(new int[8] { 3, 2, 3, 2, 3, 2, 3, 2 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1313, new StadiumBuilding(new int[8] { 3, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 151, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 154, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 145, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 148, new StadiumBuilding(new int[8] { 4, 4, 5, 4, 4, 4, 5, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 162, new StadiumBuilding(new int[8] { 6, 0, 3, 0, 6, 6, 6, 6 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 163, new StadiumBuilding(new int[8]
			{
				6, 6, 6, 6, 6, 6, 6, 6
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 165, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 146, new StadiumBuilding(new int[8] { 2, 0, 3, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 168, new StadiumBuilding(new int[8] { 6, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 789, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 4, 4, 4, 4
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 172, new StadiumBuilding(new int[8]
			{
				4, 4, 5, 5, 5, 5, 5, 4
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 174, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 5, 5, 5
			}, new int[8] { 1, 0, 0, 0, 1, 0, 1, 0 }) },
			{ 385, new StadiumBuilding(new int[8] { 5, 0, 5, 0, 5, 0, 5, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 399, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 390, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 391, new StadiumBuilding(new int[8]
			{
				6, 6, 6, 6, 6, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 392, new StadiumBuilding(new int[8]
			{
				6, 6, 6, 6, 6, 6, 6, 6
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 393, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 395, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 750, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 398, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 401, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 402, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 404, new StadiumBuilding(new int[8] { 6, 6, 6, 6, 6, 6, 6, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1657, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 5, 5, 5, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 411, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 5, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 793, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 417, new StadiumBuilding(new int[8] { 5, 5, 5, 5, 5, 5, 5, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 419, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 414, new StadiumBuilding(new int[8] { 5, 5, 4, 4, 4, 4, 4, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 115, new StadiumBuilding(new int[8]
			{
				6, 6, 6, 6, 6, 6, 6, 6
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 109, new StadiumBuilding(new int[8]
			{
				6, 6, 6, 6, 6, 6, 6, 6
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 107, new StadiumBuilding(new int[8] { 4, 0, 5, 5, 5, 5, 5, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 123, new StadiumBuilding(new int[8] { 6, 6, 6, 5, 5, 5, 6, 6 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 111, new StadiumBuilding(new int[8] { 6, 6, 6, 5, 5, 5, 6, 6 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 96, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1465, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 98, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 100, new StadiumBuilding(new int[8] { 3, 3, 4, 0, 4, 0, 3, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 104, new StadiumBuilding(new int[8]
			{
				5, 5, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 105, new StadiumBuilding(new int[8] { 2, 0, 3, 0, 1, 0, 4, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 108, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 5, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 125, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 5, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 133, new StadiumBuilding(new int[8]
			{
				5, 5, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 110, new StadiumBuilding(new int[8]
			{
				5, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 862, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 4, 0, 4, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1467, new StadiumBuilding(new int[8] { 3, 0, 4, 0, 3, 0, 2, 0 }, new int[8] { 1, 0, 1, 0, 0, 0, 0, 0 }) },
			{ 746, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 131, new StadiumBuilding(new int[8] { 3, 0, 5, 5, 5, 5, 5, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 309, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 310, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 332, new StadiumBuilding(new int[8] { 4, 2, 2, 2, 4, 2, 2, 2 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 341, new StadiumBuilding(new int[8]
			{
				5, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 319, new StadiumBuilding(new int[8] { 3, 0, 4, 0, 3, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 322, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 346, new StadiumBuilding(new int[8] { 4, 4, 4, 0, 3, 0, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 331, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 3, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 335, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 313, new StadiumBuilding(new int[8] { 5, 5, 4, 4, 4, 4, 4, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 432, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 333, new StadiumBuilding(new int[8] { 3, 3, 3, 3, 6, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 336, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 329, new StadiumBuilding(new int[8] { 5, 5, 5, 5, 5, 4, 4, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 330, new StadiumBuilding(new int[8] { 6, 4, 6, 4, 6, 4, 6, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 338, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 344, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 315, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 340, new StadiumBuilding(new int[8] { 4, 4, 5, 3, 3, 3, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 345, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 177, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 180, new StadiumBuilding(new int[8] { 5, 5, 5, 5, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 179, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 187, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 188, new StadiumBuilding(new int[8] { 4, 4, 4, 3, 3, 3, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 189, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 192, new StadiumBuilding(new int[8] { 4, 4, 4, 5, 5, 5, 5, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 197, new StadiumBuilding(new int[8] { 2, 2, 2, 2, 2, 2, 2, 2 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 199, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 191, new StadiumBuilding(new int[8] { 3, 2, 2, 2, 3, 2, 2, 2 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 201, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 204, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 184, new StadiumBuilding(new int[8] { 1, 0, 2, 0, 1, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 205, new StadiumBuilding(new int[8] { 3, 3, 4, 4, 4, 4, 4, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 206, new StadiumBuilding(new int[8]
			{
				3, 2, 2, 2, 2, 2, 2, 2
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 209, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 210, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 212, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 219, new StadiumBuilding(new int[8] { 4, 0, 5, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 225, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2107, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 0, 0, 2, 2 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 217, new StadiumBuilding(new int[8] { 4, 4, 4, 4, 4, 2, 2, 2 }, new int[8] { 1, 1, 1, 1, 1, 0, 0, 0 }) },
			{ 232, new StadiumBuilding(new int[8] { 3, 0, 2, 2, 2, 2, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 0, 0, 0 }) },
			{ 220, new StadiumBuilding(new int[8] { 3, 3, 3, 3, 3, 0, 0, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 224, new StadiumBuilding(new int[8] { 6, 3, 3, 3, 6, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 221, new StadiumBuilding(new int[8] { 3, 3, 2, 2, 2, 2, 2, 2 }, new int[8] { 1, 1, 0, 0, 0, 0, 0, 0 }) },
			{ 222, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 3, 0, 0, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 233, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 3, 0, 2, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 238, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 2, 0, 2, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 240, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 2, 0, 2, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 223, new StadiumBuilding(new int[8] { 3, 0, 4, 0, 3, 0, 0, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 218, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 246, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 243, new StadiumBuilding(new int[8] { 5, 0, 0, 0, 5, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 250, new StadiumBuilding(new int[8] { 4, 4, 4, 4, 4, 0, 5, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 251, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1248, new StadiumBuilding(new int[8] { 6, 0, 3, 3, 3, 3, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 253, new StadiumBuilding(new int[8] { 3, 3, 3, 0, 4, 0, 3, 3 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1284, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2607, new StadiumBuilding(new int[8] { 3, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 254, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 255, new StadiumBuilding(new int[8] { 4, 0, 2, 0, 4, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1673, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 3275, new StadiumBuilding(new int[8] { 1, 0, 1, 0, 1, 0, 1, 0 }, new int[8]) },
			{ 259, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 258, new StadiumBuilding(new int[8] { 4, 3, 4, 3, 4, 3, 4, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 260, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2057, new StadiumBuilding(new int[8] { 3, 2, 3, 2, 3, 2, 3, 2 }, new int[8]) },
			{ 263, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1285, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 265, new StadiumBuilding(new int[8] { 6, 5, 5, 5, 5, 5, 5, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 420, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 3, 0, 5, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 421, new StadiumBuilding(new int[8]
			{
				6, 6, 6, 4, 4, 4, 6, 6
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 644, new StadiumBuilding(new int[8] { 3, 0, 4, 0, 2, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 640, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 0, 0, 0, 0 }, new int[8] { 1, 0, 1, 0, 0, 0, 0, 0 }) },
			{ 424, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 3, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 425, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 4, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 426, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 428, new StadiumBuilding(new int[8] { 2, 0, 4, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 761, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 429, new StadiumBuilding(new int[8] { 5, 3, 5, 3, 5, 3, 5, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 641, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 639, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 535, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 382, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1730, new StadiumBuilding(new int[8] { 4, 2, 2, 2, 3, 0, 0, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 751, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 752, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 4, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 538, new StadiumBuilding(new int[8] { 3, 3, 3, 0, 4, 0, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 537, new StadiumBuilding(new int[8] { 2, 2, 2, 2, 2, 2, 2, 2 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 383, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 384, new StadiumBuilding(new int[8] { 4, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1731, new StadiumBuilding(new int[8] { 3, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1859, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 4, 0, 2, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 2978, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 795, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 349, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 797, new StadiumBuilding(new int[8] { 5, 4, 5, 4, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 350, new StadiumBuilding(new int[8] { 5, 5, 5, 5, 4, 4, 4, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 351, new StadiumBuilding(new int[8] { 5, 5, 5, 4, 4, 4, 5, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 510, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1849, new StadiumBuilding(new int[8] { 5, 5, 5, 4, 4, 4, 5, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1226, new StadiumBuilding(new int[8]
			{
				6, 6, 6, 6, 6, 6, 6, 6
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1606, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 3, 3, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1449, new StadiumBuilding(new int[8] { 4, 4, 4, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 490, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 801, new StadiumBuilding(new int[8] { 4, 4, 3, 3, 3, 3, 3, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 653, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 803, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 352, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 2529, new StadiumBuilding(new int[8] { 3, 2, 2, 2, 3, 2, 2, 2 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 636, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 0, 0, 0, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 359, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 539, new StadiumBuilding(new int[8] { 3, 0, 4, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1156, new StadiumBuilding(new int[8]
			{
				4, 4, 3, 3, 3, 3, 0, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 805, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 357, new StadiumBuilding(new int[8]
			{
				4, 4, 3, 4, 4, 4, 3, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 358, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1771, new StadiumBuilding(new int[8] { 2, 2, 2, 2, 2, 2, 2, 2 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 635, new StadiumBuilding(new int[8] { 4, 0, 2, 0, 3, 0, 3, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1835, new StadiumBuilding(new int[8] { 4, 0, 0, 0, 1, 0, 0, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 767, new StadiumBuilding(new int[8] { 1, 0, 1, 0, 3, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 779, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 0, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 422, new StadiumBuilding(new int[8] { 4, 0, 3, 2, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 423, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 2, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 503, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 1, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 763, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 502, new StadiumBuilding(new int[8] { 2, 0, 3, 0, 1, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 427, new StadiumBuilding(new int[8] { 3, 0, 2, 2, 2, 2, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 645, new StadiumBuilding(new int[8] { 2, 0, 3, 0, 3, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 638, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 643, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 4, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 780, new StadiumBuilding(new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 773, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 776, new StadiumBuilding(new int[8] { 1, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 774, new StadiumBuilding(new int[8] { 2, 0, 0, 0, 0, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 772, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 781, new StadiumBuilding(new int[8] { 5, 5, 5, 4, 4, 4, 5, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 769, new StadiumBuilding(new int[8] { 2, 0, 4, 0, 1, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 771, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 1, 0, 2, 2 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1320, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 777, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 642, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 765, new StadiumBuilding(new int[8] { 1, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 4583, new StadiumBuilding(new int[8] { 4, 0, 2, 0, 2, 0, 4, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 4, 0 }) },
			{ 783, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 778, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 1, 0, 0, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 770, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 775, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 1, 0, 1, 0 }, new int[8] { 1, 0, 1, 0, 0, 0, 0, 0 }) },
			{ 766, new StadiumBuilding(new int[8] { 2, 0, 0, 0, 2, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 496, new StadiumBuilding(new int[8] { 4, 0, 2, 0, 4, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 372, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2062, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 2217, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 3, 3, 3 }, new int[8] { 0, 0, 1, 0, 1, 0, 0, 0 }) },
			{ 1227, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 2, 0, 2, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 1, 0 }) },
			{ 575, new StadiumBuilding(new int[8] { 2, 2, 2, 2, 2, 2, 2, 2 }, new int[8]) },
			{ 581, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 0, 0, 0, 0, 0, 0, 1, 0 }) },
			{ 373, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 759, new StadiumBuilding(new int[8] { 1, 0, 1, 0, 1, 0, 1, 0 }, new int[8]) },
			{ 374, new StadiumBuilding(new int[8] { 3, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1717, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 3, 0, 0, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 495, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 491, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1446, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 2, 0, 2, 2 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 3385, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 2, 2, 0 }, new int[8]) },
			{ 493, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 354, new StadiumBuilding(new int[8] { 4, 0, 4, 4, 4, 4, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 520, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1471, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 355, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 499, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 4, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1281, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1188, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1737, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1560, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 3, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 592, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 353, new StadiumBuilding(new int[8] { 4, 3, 4, 3, 4, 3, 4, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 594, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 588, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 356, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 595, new StadiumBuilding(new int[8] { 2, 0, 3, 0, 4, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 556, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 0, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1445, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 1, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 5, new StadiumBuilding(new int[8] { 3, 0, 5, 0, 5, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 6, new StadiumBuilding(new int[8] { 3, 0, 3, 3, 4, 3, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 10, new StadiumBuilding(new int[8] { 4, 4, 4, 0, 4, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 14, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 4, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 16, new StadiumBuilding(new int[8] { 3, 3, 3, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 20, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 30, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1604, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 1, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 33, new StadiumBuilding(new int[8] { 2, 0, 4, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 87, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 53, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 57, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 3, 2 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 58, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 3, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 59, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 60, new StadiumBuilding(new int[8]
			{
				4, 4, 3, 0, 3, 0, 3, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 62, new StadiumBuilding(new int[8] { 3, 0, 4, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 66, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 67, new StadiumBuilding(new int[8]
			{
				2, 2, 3, 3, 3, 3, 3, 2
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 69, new StadiumBuilding(new int[8]
			{
				2, 2, 2, 2, 2, 2, 2, 2
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 487, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 73, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 82, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 3, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 86, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 557, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 1, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 614, new StadiumBuilding(new int[8] { 1, 0, 1, 0, 3, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 17, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 19, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 22, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 23, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 24, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 25, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 838, new StadiumBuilding(new int[8] { 2, 2, 1, 0, 1, 0, 2, 2 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 26, new StadiumBuilding(new int[8] { 4, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 840, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 2, 0, 3, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 841, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 34, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 2, 2, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 43, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 45, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 1, 0, 4, 2 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 48, new StadiumBuilding(new int[8] { 4, 0, 2, 0, 1, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 844, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 1, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1057, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 3, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 56, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 3, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 63, new StadiumBuilding(new int[8]
			{
				4, 0, 4, 0, 3, 3, 3, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 849, new StadiumBuilding(new int[8] { 1, 0, 3, 0, 3, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 78, new StadiumBuilding(new int[8] { 4, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 90, new StadiumBuilding(new int[8] { 4, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 91, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 3220, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 755, new StadiumBuilding(new int[8] { 2, 0, 3, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 1326, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 }) },
			{ 2876, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 }) },
			{ 480, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 839, new StadiumBuilding(new int[8] { 2, 0, 3, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 3084, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 3030, new StadiumBuilding(new int[8] { 1, 0, 2, 0, 1, 0, 1, 0 }, new int[8] { 0, 0, 1, 0, 0, 0, 0, 0 }) },
			{ 842, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 843, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 1, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1541, new StadiumBuilding(new int[8] { 3, 2, 2, 2, 3, 1, 1, 1 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 2211, new StadiumBuilding(new int[8] { 1, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 35, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 42, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 46, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 1, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 3892, new StadiumBuilding(new int[8] { 1, 0, 2, 0, 1, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 3224, new StadiumBuilding(new int[8] { 1, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 0, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 2976, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 3, 0, 2, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 79, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 81, new StadiumBuilding(new int[8] { 2, 0, 4, 0, 4, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 852, new StadiumBuilding(new int[8] { 1, 0, 3, 0, 2, 0, 2, 0 }, new int[8] { 0, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 89, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 103, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 0, 3, 0, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 119, new StadiumBuilding(new int[8] { 4, 0, 5, 0, 4, 0, 4, 0 }, new int[8] { 0, 0, 1, 0, 0, 0, 0, 0 }) },
			{ 868, new StadiumBuilding(new int[8] { 2, 0, 0, 0, 1, 0, 2, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 2, 0 }) },
			{ 95, new StadiumBuilding(new int[8] { 2, 4, 4, 4, 2, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 99, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1861, new StadiumBuilding(new int[8] { 3, 3, 4, 3, 3, 3, 4, 4 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 106, new StadiumBuilding(new int[8] { 4, 0, 4, 2, 3, 2, 4, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 97, new StadiumBuilding(new int[8] { 5, 5, 4, 5, 5, 5, 4, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 866, new StadiumBuilding(new int[8] { 4, 0, 5, 0, 4, 0, 4, 0 }, new int[8] { 0, 0, 1, 0, 0, 0, 0, 0 }) },
			{ 858, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 2, 0, 4, 0 }, new int[8]) },
			{ 871, new StadiumBuilding(new int[8] { 4, 2, 2, 3, 3, 3, 2, 2 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 118, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 4, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 120, new StadiumBuilding(new int[8] { 3, 3, 4, 4, 4, 4, 3, 3 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1874, new StadiumBuilding(new int[8] { 3, 0, 2, 2, 2, 2, 2, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 788, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 2, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 127, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8]) },
			{ 477, new StadiumBuilding(new int[8] { 4, 4, 4, 3, 3, 3, 4, 4 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 479, new StadiumBuilding(new int[8] { 3, 3, 4, 4, 4, 3, 3, 3 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 117, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 124, new StadiumBuilding(new int[8] { 5, 0, 5, 0, 4, 0, 4, 0 }, new int[8]) },
			{ 132, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 3, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 2189, new StadiumBuilding(new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1513, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 405, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 0, 4, 0, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 386, new StadiumBuilding(new int[8] { 5, 5, 4, 4, 4, 4, 5, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 792, new StadiumBuilding(new int[8]
			{
				4, 0, 3, 3, 3, 3, 3, 0
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 389, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 0, 4, 0, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 394, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 482, new StadiumBuilding(new int[8]
			{
				4, 4, 3, 3, 3, 3, 3, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 397, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 4, 0, 0, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1287, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1109, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 5, 0, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 481, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 4, 4, 4, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 400, new StadiumBuilding(new int[8] { 3, 0, 4, 0, 3, 0, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1512, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 1437, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 4, 0, 3, 0 }, new int[8] { 0, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 408, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1751, new StadiumBuilding(new int[8] { 5, 3, 3, 0, 3, 0, 3, 3 }, new int[8] { 1, 1, 1, 1, 0, 1, 1, 1 }) },
			{ 1435, new StadiumBuilding(new int[8]
			{
				3, 0, 3, 0, 3, 0, 3, 0
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 418, new StadiumBuilding(new int[8] { 4, 0, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1616, new StadiumBuilding(new int[8] { 1, 0, 2, 0, 2, 0, 1, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 136, new StadiumBuilding(new int[8]
			{
				4, 2, 2, 2, 3, 2, 2, 2
			}, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 157, new StadiumBuilding(new int[8]
			{
				2, 2, 2, 2, 5, 2, 2, 2
			}, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 143, new StadiumBuilding(new int[8]
			{
				3, 0, 3, 3, 5, 3, 3, 0
			}, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1681, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 156, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 170, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1973, new StadiumBuilding(new int[8] { 3, 1, 1, 1, 1, 1, 1, 1 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 144, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 4, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1656, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 150, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 0, 0, 0, 0, 0, 1 }) },
			{ 142, new StadiumBuilding(new int[8] { 4, 4, 3, 3, 3, 3, 3, 4 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 2768, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1298, new StadiumBuilding(new int[8] { 4, 0, 0, 0, 4, 0, 2, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 153, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 4, 3, 3, 3
			}, new int[8] { 0, 0, 0, 0, 1, 1, 1, 1 }) },
			{ 1612, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 169, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 173, new StadiumBuilding(new int[8] { 4, 4, 4, 4, 4, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 0, 0, 0 }) },
			{ 176, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1334, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 2168, new StadiumBuilding(new int[8] { 4, 2, 2, 2, 3, 2, 2, 2 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 137, new StadiumBuilding(new int[8]
			{
				4, 4, 3, 3, 3, 3, 3, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 308, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 311, new StadiumBuilding(new int[8] { 4, 0, 5, 0, 3, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 334, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2805, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 337, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 4, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 317, new StadiumBuilding(new int[8] { 4, 0, 2, 0, 1, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 328, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 3, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 343, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1958, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 2, 0, 3, 3 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 316, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 4, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 325, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 4, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1290, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 4, 0, 3, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1692, new StadiumBuilding(new int[8]
			{
				5, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 327, new StadiumBuilding(new int[8] { 4, 0, 5, 0, 5, 0, 5, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 314, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 4, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 339, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 4, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 742, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1881, new StadiumBuilding(new int[8] { 2, 0, 0, 0, 4, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1889, new StadiumBuilding(new int[8] { 1, 0, 0, 0, 2, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 434, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 4, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 809, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 753, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 0, 3, 0, 3, 3
			}, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1186, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 1, 0, 1, 0 }, new int[8] { 1, 0, 1, 0, 0, 0, 0, 0 }) },
			{ 1679, new StadiumBuilding(new int[8] { 4, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 804, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 0, 2, 0, 2, 3
			}, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 811, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 812, new StadiumBuilding(new int[8] { 1, 0, 1, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 367, new StadiumBuilding(new int[8]
			{
				4, 0, 1, 0, 4, 3, 3, 3
			}, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 1822, new StadiumBuilding(new int[8]
			{
				3, 0, 2, 2, 2, 2, 2, 0
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 739, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 816, new StadiumBuilding(new int[8] { 3, 0, 4, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 }) },
			{ 368, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 504, new StadiumBuilding(new int[8] { 2, 0, 4, 0, 2, 2, 2, 2 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 369, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 817, new StadiumBuilding(new int[8] { 2, 2, 2, 0, 4, 0, 2, 2 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1825, new StadiumBuilding(new int[8] { 2, 0, 0, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 365, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 5, 0, 2, 0 }, new int[8]) },
			{ 366, new StadiumBuilding(new int[8] { 5, 2, 2, 2, 5, 3, 3, 3 }, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 944, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 4, 0, 0, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 941, new StadiumBuilding(new int[8] { 2, 2, 3, 0, 2, 0, 3, 2 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1198, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 0, 0, 0, 0 }, new int[8]) },
			{ 728, new StadiumBuilding(new int[8] { 2, 2, 2, 2, 3, 2, 2, 2 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1548, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 5, 0, 2, 0 }, new int[8]) },
			{ 943, new StadiumBuilding(new int[8] { 5, 2, 2, 2, 2, 2, 2, 2 }, new int[8]) },
			{ 2533, new StadiumBuilding(new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 942, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 0, 0, 1, 0 }, new int[8]) },
			{ 952, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 1, 0 }, new int[8]) },
			{ 380, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 4, 4, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 3402, new StadiumBuilding(new int[8] { 1, 0, 0, 0, 3, 0, 0, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1243, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 3, 0, 1, 0 }, new int[8]) },
			{ 1295, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 0, 0 }, new int[8]) },
			{ 3404, new StadiumBuilding(new int[8] { 3, 2, 2, 0, 2, 0, 0, 0 }, new int[8]) },
			{ 1294, new StadiumBuilding(new int[8]
			{
				2, 2, 2, 2, 3, 2, 2, 2
			}, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 381, new StadiumBuilding(new int[8] { 4, 4, 4, 4, 4, 4, 4, 4 }, new int[8]) },
			{ 1297, new StadiumBuilding(new int[8] { 0, 0, 0, 0, 4, 0, 0, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 2628, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 0, 0, 1, 0 }, new int[8]) },
			{ 947, new StadiumBuilding(new int[8]
			{
				3, 2, 2, 2, 3, 3, 3, 3
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 951, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 953, new StadiumBuilding(new int[8] { 3, 3, 3, 3, 3, 3, 0, 3 }, new int[8]) },
			{ 1197, new StadiumBuilding(new int[8] { 4, 0, 0, 0, 4, 0, 0, 0 }, new int[8]) },
			{ 1936, new StadiumBuilding(new int[8] { 2, 0, 2, 2, 3, 2, 2, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1611, new StadiumBuilding(new int[8] { 2, 2, 2, 4, 4, 0, 0, 0 }, new int[8]) },
			{ 1153, new StadiumBuilding(new int[8]
			{
				6, 5, 5, 5, 6, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1152, new StadiumBuilding(new int[8] { 5, 3, 3, 3, 5, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 2031, new StadiumBuilding(new int[8] { 4, 2, 2, 2, 4, 2, 2, 2 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1521, new StadiumBuilding(new int[8]
			{
				5, 5, 4, 5, 5, 5, 4, 5
			}, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 }) },
			{ 1344, new StadiumBuilding(new int[8] { 4, 4, 0, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 2772, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 4, 4, 4, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 3047, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1516, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1519, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1677, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 4, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1068, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1066, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2288, new StadiumBuilding(new int[8]
			{
				6, 5, 5, 4, 4, 4, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2072, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1069, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 5, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2618, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 0, 0, 0, 0, 0, 1 }) },
			{ 4369, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2400, new StadiumBuilding(new int[8]
			{
				5, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1517, new StadiumBuilding(new int[8] { 4, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 4283, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1892, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1520, new StadiumBuilding(new int[8]
			{
				5, 5, 0, 5, 5, 5, 0, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 3912, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 2, 0, 2, 0 }, new int[8]) },
			{ 3443, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 3048, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1897, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1905, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2778, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1154, new StadiumBuilding(new int[8]
			{
				4, 4, 5, 4, 4, 4, 4, 4
			}, new int[8]) },
			{ 2730, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 4769, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2073, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 441, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 442, new StadiumBuilding(new int[8] { 3, 0, 4, 4, 4, 4, 4, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 444, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 439, new StadiumBuilding(new int[8]
			{
				7, 7, 7, 7, 7, 7, 7, 7
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1421, new StadiumBuilding(new int[8] { 4, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 904, new StadiumBuilding(new int[8]
			{
				5, 5, 4, 4, 4, 4, 4, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1563, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8]) },
			{ 443, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8]) },
			{ 451, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 4, 4, 4, 4
			}, new int[8] { 1, 0, 0, 0, 1, 1, 1, 1 }) },
			{ 446, new StadiumBuilding(new int[8] { 5, 3, 3, 3, 5, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 445, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 4, 4, 4, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 667, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 3, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 447, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1180, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 453, new StadiumBuilding(new int[8] { 6, 6, 5, 5, 5, 5, 5, 6 }, new int[8]) },
			{ 449, new StadiumBuilding(new int[8] { 4, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 454, new StadiumBuilding(new int[8] { 4, 4, 4, 4, 4, 4, 4, 4 }, new int[8]) },
			{ 450, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8]) },
			{ 997, new StadiumBuilding(new int[8] { 1, 0, 1, 0, 2, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 213, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 2, 2, 2, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 185, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 186, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 182, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 183, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 207, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 190, new StadiumBuilding(new int[8] { 1, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 193, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 194, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 196, new StadiumBuilding(new int[8] { 2, 0, 0, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 198, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 200, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 2, 2, 2, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 203, new StadiumBuilding(new int[8]
			{
				2, 2, 2, 2, 2, 2, 2, 2
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 181, new StadiumBuilding(new int[8] { 4, 0, 2, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 208, new StadiumBuilding(new int[8] { 1, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 }) },
			{ 531, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1184, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 0, 2, 0, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 690, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 370, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 3597, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 1, 0 }, new int[8]) },
			{ 371, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 5, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 689, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 2, 2, 2, 2, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 525, new StadiumBuilding(new int[8]
			{
				3, 2, 2, 2, 2, 2, 2, 2
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1902, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1185, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 4, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 508, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 732, new StadiumBuilding(new int[8]
			{
				3, 2, 2, 2, 3, 2, 2, 2
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 533, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1315, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 }) },
			{ 3163, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 3, 0, 1, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 }) },
			{ 663, new StadiumBuilding(new int[8]
			{
				5, 4, 4, 4, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 673, new StadiumBuilding(new int[8]
			{
				2, 2, 2, 2, 2, 2, 2, 2
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 470, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1268, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 2, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 472, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 670, new StadiumBuilding(new int[8] { 4, 4, 1, 0, 3, 0, 2, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 542, new StadiumBuilding(new int[8] { 4, 0, 2, 0, 4, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 471, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1208, new StadiumBuilding(new int[8] { 3, 4, 4, 4, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2995, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 3, 0, 1, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1723, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 664, new StadiumBuilding(new int[8]
			{
				3, 2, 2, 2, 3, 2, 2, 2
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 473, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 4, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 686, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 4, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2636, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 3, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 558, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 4, 0, 3, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 566, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 4, 4, 4, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 561, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 0, 0, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1589, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 565, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 562, new StadiumBuilding(new int[8] { 5, 0, 1, 0, 5, 0, 1, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 560, new StadiumBuilding(new int[8] { 5, 0, 3, 0, 2, 0, 2, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 559, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 563, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2058, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1148, new StadiumBuilding(new int[8]
			{
				3, 0, 2, 2, 2, 2, 2, 0
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1595, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 2461, new StadiumBuilding(new int[8]
			{
				1, 1, 1, 1, 1, 1, 1, 1
			}, new int[8]) },
			{ 693, new StadiumBuilding(new int[8] { 3, 2, 2, 2, 3, 2, 2, 2 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 697, new StadiumBuilding(new int[8] { 3, 2, 2, 2, 3, 2, 2, 2 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 695, new StadiumBuilding(new int[8] { 3, 0, 3, 3, 3, 3, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 466, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 4, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 696, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 1667, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 3, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 489, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1666, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 694, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 2, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 0, 1, 1, 1 }) },
			{ 932, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 698, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 468, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 469, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1074, new StadiumBuilding(new int[8]
			{
				3, 2, 2, 2, 3, 2, 2, 2
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1909, new StadiumBuilding(new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }, new int[8] { 0, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1075, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1255, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 4, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1070, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 650, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 918, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1302, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 651, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1301, new StadiumBuilding(new int[8]
			{
				3, 2, 2, 2, 2, 2, 2, 2
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1077, new StadiumBuilding(new int[8]
			{
				3, 4, 4, 4, 3, 0, 0, 0
			}, new int[8]) },
			{ 1913, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1303, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 649, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 652, new StadiumBuilding(new int[8]
			{
				3, 2, 2, 2, 3, 2, 2, 2
			}, new int[8]) },
			{ 1060, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 828, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1556, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 730, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 3, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 0, 1 }) },
			{ 1942, new StadiumBuilding(new int[8] { 0, 0, 0, 0, 3, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2883, new StadiumBuilding(new int[8]
			{
				4, 3, 4, 3, 4, 3, 4, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 829, new StadiumBuilding(new int[8]
			{
				3, 2, 2, 2, 3, 2, 2, 2
			}, new int[8]) },
			{ 377, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 5, 5, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1916, new StadiumBuilding(new int[8] { 3, 2, 2, 2, 3, 2, 2, 2 }, new int[8]) },
			{ 3633, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8]) },
			{ 1300, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 3, 0, 3, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 4199, new StadiumBuilding(new int[8] { 1, 0, 0, 0, 2, 0, 0, 0 }, new int[8] { 0, 1, 1, 1, 0, 1, 1, 1 }) },
			{ 4550, new StadiumBuilding(new int[8] { 2, 1, 1, 1, 2, 1, 1, 1 }, new int[8]) },
			{ 379, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 5, 5, 5 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1806, new StadiumBuilding(new int[8] { 0, 0, 0, 0, 3, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 522, new StadiumBuilding(new int[8] { 6, 5, 5, 5, 6, 5, 5, 5 }, new int[8]) },
			{ 1387, new StadiumBuilding(new int[8] { 4, 4, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 1, 0, 0, 0, 0, 0, 0 }) },
			{ 1623, new StadiumBuilding(new int[8] { 6, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 4468, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 2285, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 3, 3, 3, 4
			}, new int[8]) },
			{ 2286, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8]) },
			{ 1633, new StadiumBuilding(new int[8] { 6, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1386, new StadiumBuilding(new int[8]
			{
				3, 2, 2, 2, 2, 2, 2, 2
			}, new int[8]) },
			{ 1012, new StadiumBuilding(new int[8] { 5, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1388, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8]) },
			{ 1009, new StadiumBuilding(new int[8] { 4, 2, 2, 2, 4, 2, 2, 2 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1231, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8]) },
			{ 1878, new StadiumBuilding(new int[8] { 3, 2, 2, 2, 2, 2, 2, 2 }, new int[8]) },
			{ 1385, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8]) },
			{ 1949, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8]) },
			{ 2235, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8]) },
			{ 1863, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 521, new StadiumBuilding(new int[8] { 6, 6, 6, 6, 5, 5, 5, 6 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 435, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 347, new StadiumBuilding(new int[8] { 6, 6, 5, 5, 5, 5, 5, 6 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 505, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 3, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1748, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1029, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2916, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 0, 0 }, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 348, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 4, 4, 4, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 3321, new StadiumBuilding(new int[8] { 2, 0, 0, 0, 0, 0, 0, 0 }, new int[8] { 0, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 4526, new StadiumBuilding(new int[8]
			{
				3, 4, 4, 4, 3, 3, 3, 3
			}, new int[8]) },
			{ 1100, new StadiumBuilding(new int[8]
			{
				4, 4, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 2005, new StadiumBuilding(new int[8] { 3, 0, 3, 3, 3, 3, 3, 0 }, new int[8]) },
			{ 1099, new StadiumBuilding(new int[8]
			{
				4, 4, 3, 3, 3, 3, 3, 4
			}, new int[8]) },
			{ 2313, new StadiumBuilding(new int[8] { 3, 2, 2, 2, 3, 2, 2, 2 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1815, new StadiumBuilding(new int[8] { 3, 2, 2, 2, 3, 2, 2, 2 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 3144, new StadiumBuilding(new int[8] { 1, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2690, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1710, new StadiumBuilding(new int[8] { 3, 2, 2, 2, 3, 0, 0, 0 }, new int[8] { 1, 0, 0, 0, 1, 1, 1, 1 }) },
			{ 798, new StadiumBuilding(new int[8] { 3, 2, 2, 2, 2, 2, 2, 2 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 799, new StadiumBuilding(new int[8] { 2, 2, 2, 4, 4, 4, 2, 2 }, new int[8] { 0, 0, 0, 1, 1, 1, 0, 0 }) },
			{ 1850, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 2, 2, 2
			}, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 4579, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1277, new StadiumBuilding(new int[8] { 4, 2, 2, 3, 3, 3, 2, 2 }, new int[8] { 0, 0, 0, 1, 1, 1, 0, 0 }) },
			{ 2012, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 796, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1933, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 3, 3, 3, 3 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 3148, new StadiumBuilding(new int[8]
			{
				3, 0, 0, 0, 0, 0, 0, 0
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 794, new StadiumBuilding(new int[8]
			{
				3, 3, 4, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 511, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 512, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 3342, new StadiumBuilding(new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 3910, new StadiumBuilding(new int[8] { 6, 0, 6, 0, 6, 0, 3, 0 }, new int[8]) },
			{ 455, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 0, 2, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 457, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 458, new StadiumBuilding(new int[8] { 4, 2, 2, 2, 4, 3, 3, 3 }, new int[8]) },
			{ 438, new StadiumBuilding(new int[8]
			{
				5, 4, 4, 4, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 459, new StadiumBuilding(new int[8] { 4, 0, 2, 0, 4, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 464, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 461, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 1, 1, 1, 1 }) },
			{ 2121, new StadiumBuilding(new int[8] { 4, 0, 0, 0, 2, 0, 1, 4 }, new int[8]) },
			{ 1790, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 0, 3, 0 }, new int[8] { 0, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 463, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8]) },
			{ 3210, new StadiumBuilding(new int[8]
			{
				5, 5, 4, 4, 4, 4, 4, 5
			}, new int[8]) },
			{ 462, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2116, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 0, 1, 0, 1, 0, 1, 0 }) },
			{ 1572, new StadiumBuilding(new int[8] { 4, 2, 2, 2, 4, 2, 2, 2 }, new int[8] { 1, 0, 1, 0, 1, 0, 0, 0 }) },
			{ 1654, new StadiumBuilding(new int[8] { 4, 4, 4, 4, 3, 2, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 465, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1212, new StadiumBuilding(new int[8]
			{
				5, 4, 4, 4, 5, 4, 4, 4
			}, new int[8]) },
			{ 1336, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 460, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 758, new StadiumBuilding(new int[8] { 5, 0, 2, 0, 4, 3, 3, 3 }, new int[8] { 1, 1, 0, 1, 1, 1, 1, 1 }) },
			{ 1619, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1852, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 3, 0 }, new int[8]) },
			{ 1240, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8]) },
			{ 1241, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 2, 0 }, new int[8]) },
			{ 1239, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 3, 0 }, new int[8]) },
			{ 1856, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 2, 0, 2, 0 }, new int[8]) },
			{ 623, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 4, 0, 3, 0 }, new int[8]) },
			{ 624, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8]) },
			{ 1711, new StadiumBuilding(new int[8] { 2, 0, 1, 0, 2, 0, 0, 0 }, new int[8]) },
			{ 920, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 2, 0 }, new int[8]) },
			{ 921, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 3, 0, 3, 0 }, new int[8]) },
			{ 375, new StadiumBuilding(new int[8] { 3, 3, 3, 0, 5, 0, 3, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 376, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8]) },
			{ 1425, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 3, 0, 1, 0 }, new int[8]) },
			{ 1095, new StadiumBuilding(new int[8] { 0, 0, 0, 0, 3, 3, 3, 0 }, new int[8]) },
			{ 1011, new StadiumBuilding(new int[8] { 2, 0, 2, 0, 2, 0, 2, 0 }, new int[8]) },
			{ 1854, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 2, 0, 0, 0 }, new int[8]) },
			{ 969, new StadiumBuilding(new int[8]
			{
				3, 2, 2, 2, 3, 2, 2, 2
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 974, new StadiumBuilding(new int[8]
			{
				4, 4, 3, 3, 3, 3, 3, 4
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 975, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 3, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 976, new StadiumBuilding(new int[8] { 3, 2, 2, 2, 3, 2, 2, 2 }, new int[8]) },
			{ 362, new StadiumBuilding(new int[8]
			{
				5, 5, 4, 4, 4, 4, 4, 5
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1428, new StadiumBuilding(new int[8]
			{
				3, 3, 0, 0, 0, 0, 0, 3
			}, new int[8]) },
			{ 973, new StadiumBuilding(new int[8]
			{
				4, 4, 3, 3, 3, 3, 3, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1427, new StadiumBuilding(new int[8]
			{
				3, 3, 2, 2, 2, 2, 2, 3
			}, new int[8] { 1, 1, 0, 0, 0, 0, 0, 1 }) },
			{ 1845, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 967, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1599, new StadiumBuilding(new int[8]
			{
				2, 2, 2, 2, 2, 2, 2, 2
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 971, new StadiumBuilding(new int[8] { 4, 4, 3, 3, 3, 3, 3, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 978, new StadiumBuilding(new int[8]
			{
				4, 0, 3, 3, 3, 3, 3, 0
			}, new int[8]) },
			{ 363, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 364, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 4, 4, 4, 4, 5
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 972, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2233, new StadiumBuilding(new int[8] { 4, 0, 0, 0, 3, 0, 0, 0 }, new int[8]) },
			{ 620, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 905, new StadiumBuilding(new int[8] { 5, 3, 3, 3, 3, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 855, new StadiumBuilding(new int[8] { 4, 2, 2, 2, 4, 2, 2, 2 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 912, new StadiumBuilding(new int[8] { 5, 5, 4, 4, 4, 4, 4, 5 }, new int[8]) },
			{ 1027, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 3, 0, 0, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 2439, new StadiumBuilding(new int[8]
			{
				4, 3, 0, 3, 3, 3, 0, 3
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 917, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 906, new StadiumBuilding(new int[8] { 5, 5, 3, 5, 5, 5, 3, 5 }, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 }) },
			{ 909, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 910, new StadiumBuilding(new int[8]
			{
				0, 0, 0, 4, 4, 4, 0, 0
			}, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 911, new StadiumBuilding(new int[8]
			{
				5, 5, 4, 4, 4, 4, 4, 5
			}, new int[8]) },
			{ 916, new StadiumBuilding(new int[8]
			{
				5, 5, 4, 4, 4, 4, 4, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2523, new StadiumBuilding(new int[8] { 0, 0, 0, 0, 4, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 853, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 4, 4, 4, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 618, new StadiumBuilding(new int[8]
			{
				5, 5, 4, 4, 4, 4, 4, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 619, new StadiumBuilding(new int[8]
			{
				5, 5, 4, 4, 4, 4, 4, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2191, new StadiumBuilding(new int[8]
			{
				4, 2, 2, 2, 3, 3, 3, 4
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 1 }) },
			{ 1767, new StadiumBuilding(new int[8] { 4, 0, 0, 0, 4, 0, 0, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 2525, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 2, 0, 1, 0 }, new int[8]) },
			{ 530, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 554, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 0, 1, 1, 1, 1, 0 }) },
			{ 528, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 516, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1348, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 534, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 4, 4, 4, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 518, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 5, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1078, new StadiumBuilding(new int[8]
			{
				4, 0, 3, 3, 3, 3, 3, 0
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 527, new StadiumBuilding(new int[8]
			{
				5, 0, 3, 3, 3, 3, 3, 0
			}, new int[8] { 0, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 550, new StadiumBuilding(new int[8] { 3, 0, 4, 0, 3, 0, 4, 0 }, new int[8]) },
			{ 1804, new StadiumBuilding(new int[8] { 5, 0, 3, 0, 4, 0, 3, 0 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 555, new StadiumBuilding(new int[8]
			{
				6, 3, 3, 3, 6, 3, 3, 3
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 523, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 517, new StadiumBuilding(new int[8] { 6, 4, 4, 4, 6, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1591, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 551, new StadiumBuilding(new int[8] { 4, 2, 2, 2, 4, 2, 2, 2 }, new int[8]) },
			{ 1079, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 506, new StadiumBuilding(new int[8]
			{
				6, 5, 5, 5, 6, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1082, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 }) },
			{ 677, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 }) },
			{ 1514, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1664, new StadiumBuilding(new int[8] { 6, 3, 3, 3, 6, 3, 3, 3 }, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 }) },
			{ 1083, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1085, new StadiumBuilding(new int[8] { 6, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 680, new StadiumBuilding(new int[8] { 5, 0, 4, 0, 5, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 678, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1059, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 682, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8]) },
			{ 676, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 681, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 267, new StadiumBuilding(new int[8] { 5, 0, 0, 0, 4, 0, 2, 0 }, new int[8]) },
			{ 1689, new StadiumBuilding(new int[8] { 4, 0, 5, 0, 3, 0, 2, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 269, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 270, new StadiumBuilding(new int[8]
			{
				3, 0, 6, 6, 6, 6, 6, 0
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1497, new StadiumBuilding(new int[8]
			{
				4, 4, 3, 3, 3, 3, 3, 4
			}, new int[8]) },
			{ 2362, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 4, 0, 3, 0 }, new int[8]) },
			{ 279, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 4, 0, 3, 0 }, new int[8]) },
			{ 271, new StadiumBuilding(new int[8]
			{
				5, 5, 3, 3, 3, 3, 3, 5
			}, new int[8]) },
			{ 1573, new StadiumBuilding(new int[8] { 2, 0, 4, 0, 2, 0, 2, 0 }, new int[8]) },
			{ 272, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 4, 4, 4, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 600, new StadiumBuilding(new int[8] { 4, 3, 3, 3, 4, 3, 3, 3 }, new int[8]) },
			{ 926, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 275, new StadiumBuilding(new int[8] { 5, 0, 5, 0, 5, 0, 5, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 277, new StadiumBuilding(new int[8]
			{
				5, 4, 4, 4, 4, 5, 5, 5
			}, new int[8] { 1, 0, 0, 0, 0, 1, 1, 1 }) },
			{ 278, new StadiumBuilding(new int[8]
			{
				6, 3, 5, 3, 3, 3, 3, 3
			}, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 281, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 282, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8]) },
			{ 283, new StadiumBuilding(new int[8] { 5, 5, 4, 4, 4, 4, 4, 5 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 284, new StadiumBuilding(new int[8] { 5, 5, 4, 4, 4, 4, 4, 5 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 285, new StadiumBuilding(new int[8] { 6, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 214, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2610, new StadiumBuilding(new int[8] { 3, 0, 3, 3, 3, 3, 3, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 234, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 2, 0, 0, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 242, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8]) },
			{ 2969, new StadiumBuilding(new int[8] { 2, 0, 0, 0, 2, 0, 0, 0 }, new int[8]) },
			{ 1636, new StadiumBuilding(new int[8] { 1, 0, 1, 0, 1, 0, 1, 0 }, new int[8] { 1, 0, 1, 0, 1, 0, 0, 0 }) },
			{ 1871, new StadiumBuilding(new int[8] { 3, 0, 2, 0, 2, 0, 2, 0 }, new int[8]) },
			{ 239, new StadiumBuilding(new int[8] { 3, 0, 1, 0, 2, 0, 1, 0 }, new int[8] { 0, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 1455, new StadiumBuilding(new int[8] { 2, 0, 0, 0, 2, 0, 0, 0 }, new int[8]) },
			{ 227, new StadiumBuilding(new int[8] { 3, 0, 3, 0, 2, 0, 2, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 229, new StadiumBuilding(new int[8] { 4, 0, 0, 0, 3, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 4237, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 0, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 244, new StadiumBuilding(new int[8] { 3, 0, 0, 0, 0, 0, 0, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1456, new StadiumBuilding(new int[8] { 2, 2, 2, 0, 0, 0, 0, 0 }, new int[8]) },
			{ 248, new StadiumBuilding(new int[8] { 4, 0, 0, 0, 0, 0, 0, 0 }, new int[8]) },
			{ 249, new StadiumBuilding(new int[8] { 2, 0, 4, 0, 2, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 0, 1, 1, 1 }) },
			{ 1581, new StadiumBuilding(new int[8]
			{
				5, 5, 4, 5, 5, 5, 4, 5
			}, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 }) },
			{ 286, new StadiumBuilding(new int[8] { 4, 0, 0, 0, 4, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 287, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1414, new StadiumBuilding(new int[8] { 4, 2, 2, 2, 4, 2, 2, 2 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 288, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2379, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 4, 0, 4, 0 }, new int[8]) },
			{ 290, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 291, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 4, 4, 4, 4 }, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 292, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1473, new StadiumBuilding(new int[8]
			{
				5, 5, 4, 5, 5, 5, 4, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1237, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 0, 0, 0, 5, 5
			}, new int[8]) },
			{ 294, new StadiumBuilding(new int[8]
			{
				6, 6, 6, 6, 6, 6, 6, 6
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 295, new StadiumBuilding(new int[8]
			{
				6, 6, 6, 6, 6, 6, 6, 6
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 602, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 300, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 303, new StadiumBuilding(new int[8]
			{
				4, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 304, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 306, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8]) },
			{ 923, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 4, 4, 4
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 307, new StadiumBuilding(new int[8]
			{
				4, 4, 4, 4, 4, 0, 0, 0
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1785, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 4, 0, 3, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1614, new StadiumBuilding(new int[8] { 4, 0, 4, 0, 4, 0, 4, 0 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1896, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 2478, new StadiumBuilding(new int[8] { 4, 0, 3, 3, 3, 3, 3, 0 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 1458, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1772, new StadiumBuilding(new int[8]
			{
				3, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 293, new StadiumBuilding(new int[8]
			{
				4, 2, 2, 2, 4, 2, 3, 2
			}, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 297, new StadiumBuilding(new int[8] { 5, 5, 4, 5, 5, 5, 4, 5 }, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 }) },
			{ 1515, new StadiumBuilding(new int[8]
			{
				5, 3, 3, 3, 3, 3, 3, 3
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 299, new StadiumBuilding(new int[8]
			{
				5, 3, 3, 3, 4, 3, 3, 3
			}, new int[8] { 1, 0, 0, 0, 1, 0, 0, 0 }) },
			{ 2881, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 0, 0, 0 }, new int[8]) },
			{ 2494, new StadiumBuilding(new int[8] { 4, 0, 0, 0, 0, 0, 0, 4 }, new int[8]) },
			{ 922, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 2174, new StadiumBuilding(new int[8] { 4, 0, 3, 0, 3, 0, 3, 0 }, new int[8]) },
			{ 301, new StadiumBuilding(new int[8] { 4, 4, 4, 3, 3, 0, 0, 4 }, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 302, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 603, new StadiumBuilding(new int[8]
			{
				5, 5, 5, 5, 5, 5, 5, 5
			}, new int[8] { 1, 0, 0, 0, 0, 0, 0, 0 }) },
			{ 298, new StadiumBuilding(new int[8] { 5, 4, 4, 4, 5, 4, 4, 4 }, new int[8] { 1, 1, 1, 1, 1, 1, 1, 1 }) },
			{ 1457, new StadiumBuilding(new int[8]
			{
				5, 5, 4, 5, 5, 5, 4, 5
			}, new int[8] { 1, 1, 0, 1, 1, 1, 0, 1 })
			}
		};
		// Capacity rows are filled into a local map and assigned to the static field after the
		// last Add.
		Dictionary<int, StadiumCapacities> capacities = new Dictionary<int, StadiumCapacities>();
		// Level 0 row is all zeros, so any index whose level is 0 in ALL_STADIUMS yields no seats
		// whichever piece kind it maps to.
		capacities.Add(0, new StadiumCapacities(0, 0, 0));
		// Level 1 has goal and stand seats but no corner seats, so odd indices at level 1 return
		// 0.
		capacities.Add(1, new StadiumCapacities(0, 500, 1000));
		// From level 2 up, each row keeps the ratio corner : goal : stand at 1 : 2 : 4. Here that
		// is 500, 1000, 2000.
		capacities.Add(2, new StadiumCapacities(500, 1000, 2000));
		capacities.Add(3, new StadiumCapacities(1000, 2000, 4000));
		capacities.Add(4, new StadiumCapacities(2000, 4000, 8000));
		// Level 5 ends the doubling run. Stand seats for levels 1 to 5 are 1000, 2000, 4000, 8000,
		// 16000, each twice the one before.
		capacities.Add(5, new StadiumCapacities(4000, 8000, 16000));
		// After level 5 the growth slows: stand seats go up by 4000, 8000 and 4000 for levels 6, 7
		// and 8. Goal and corner seats keep their half and quarter shares.
		capacities.Add(6, new StadiumCapacities(5000, 10000, 20000));
		capacities.Add(7, new StadiumCapacities(7000, 14000, 28000));
		// Level 8 is the highest key, while the highest stand level written in ALL_STADIUMS is 7.
		// No table entry uses this row, but a caller may still pass level 8 directly.
		capacities.Add(8, new StadiumCapacities(8000, 16000, 32000));
		// GetStadiumPieceCapacity reads this map by level on every call.
		STADIUM_PIECE_CAPACITIES = capacities;
		// Build-day rows have the same shape as the capacity rows and the same levels 0 to 8, so
		// any level valid for one map is valid for the other.
		Dictionary<int, StadiumBuildTimes> buildTimes = new Dictionary<int, StadiumBuildTimes>();
		// Level 0 takes 0 days for every kind. The percentage cut in GetStadiumPieceBuildDays
		// keeps 0 at 0.
		buildTimes.Add(0, new StadiumBuildTimes(0, 0, 0));
		// Level 1 gives goal and stand the same 35 days and corners 0. This matches the level 1
		// capacity row, which also has no corner seats.
		buildTimes.Add(1, new StadiumBuildTimes(0, 35, 35));
		// From level 2 on, corners take the fewest days and stands the most: 42, 49, 56 here.
		buildTimes.Add(2, new StadiumBuildTimes(42, 49, 56));
		buildTimes.Add(3, new StadiumBuildTimes(56, 70, 84));
		buildTimes.Add(4, new StadiumBuildTimes(84, 98, 112));
		// Level 5 stand days jump by 28, from 112 to 140, while corner and goal days rise by 14
		// each over level 4.
		buildTimes.Add(5, new StadiumBuildTimes(98, 112, 140));
		buildTimes.Add(6, new StadiumBuildTimes(126, 140, 168));
		buildTimes.Add(7, new StadiumBuildTimes(140, 168, 196));
		// Top row: 168, 196 and 224 base days. With facility 61 at level 3, a level-8 stand takes
		// 224 - 0.3 * 224 = 156.8 days, rounded to 157.
		buildTimes.Add(8, new StadiumBuildTimes(168, 196, 224));
		// GetStadiumPieceBuildDays reads this map by level on every call, before the facility
		// reduction.
		STADIUM_PIECE_CONSTRUCT_DAYS = buildTimes;
	}

	/// <summary>
	/// Returns the seat count for one piece: the position picks the field, the level picks the row.
	/// The test order matters. Every multiple of 4 is also even, so checking pos % 2 first would
	/// send indices 0 and 4 to the goal branch. Example at level 3: pos 0 or 4 gives 4000, pos 2 or
	/// 6 gives 2000, and pos 1, 3, 5 or 7 gives 1000. Nothing bounds pos, so 8 acts like 0 and 10
	/// like 2.
	/// </summary>
	public static int GetStadiumPieceCapacity(int level, int pos)
	{
		// Multiples of 4: indices 0 and 4 of an eight-slot layout. In C#, -4 % 4 is also 0, so
		// negative multiples of 4 land here too.
		if (pos % 4 == 0)
		{
			// Throws KeyNotFoundException when level is not a key of the capacity map, i.e.
			// outside 0 to 8.
			return STADIUM_PIECE_CAPACITIES[level].standAmount;
		}
		// Even but not a multiple of 4: indices 2 and 6. For a negative value such as -2, -2 % 4
		// is -2 but -2 % 2 is 0, so it also lands here.
		if (pos % 2 == 0)
		{
			return STADIUM_PIECE_CAPACITIES[level].goalAmount;
		}
		// Everything left is odd: indices 1, 3, 5 and 7. A negative odd pos gives a remainder of
		// -1 in C#, fails both tests and also reaches this line.
		return STADIUM_PIECE_CAPACITIES[level].cornerAmount;
	}

	/// <summary>
	/// Picks base days the same way GetStadiumPieceCapacity picks seats, then subtracts 10 percent
	/// per level of facility 61 and rounds to an int. Example: level 4 at pos 0 has 112 base days.
	/// At facility level 2 the cut is 20%, so 112 - 22.4 = 89.6, which is returned as 90. A level
	/// outside 0 to 8 throws KeyNotFoundException before the facility is read.
	/// </summary>
	public static int GetStadiumPieceBuildDays(int level, int pos)
	{
		int days = 7;
		// Same classification and the same test order as GetStadiumPieceCapacity: indices 0 and 4
		// take standDays, 2 and 6 take goalDays, and odd indices take cornerDays.
		if (pos % 4 == 0)
		{
			days = STADIUM_PIECE_CONSTRUCT_DAYS[level].standDays;
		}
		else if (pos % 2 == 0)
		{
			// Example: level 3 at index 2 or 6 gives 70 base days here.
			days = STADIUM_PIECE_CONSTRUCT_DAYS[level].goalDays;
		}
		else
		{
			// Level 0 and level 1 corners give 0 here, so the reduction below leaves them at 0.
			days = STADIUM_PIECE_CONSTRUCT_DAYS[level].cornerDays;
		}
		// Facility level times 10 is used as a percentage: level 0 gives 0%, level 3 gives 30%. It
		// is read on every call, so two calls with the same level and pos can differ if the
		// facility level changes between them. At facility level 10 the cut is 100% and every
		// piece comes out at 0 days.
		float reductionPercent = Facilities.GetFacilityLevel(61) * 10;
		// Holds the base days as a float, so the fraction and the product below are worked out in
		// floating point, not integer arithmetic.
		float baseDays = days;
		// Subtracts the percentage share of the base and rounds to the nearest int with
		// Mathf.RoundToInt. Examples: 56 base days at facility level 1 gives 56 - 5.6 = 50.4,
		// returned as 50. 84 base days at facility level 5 gives 84 - 42 = 42.
		days = Mathf.RoundToInt(baseDays - reductionPercent / 100f * baseDays);
		return days;
	}

	/// <summary>
	/// Chooses a layout for a club by stadium size. It resolves every table key it can to a club
	/// and reads that club's stadium size. It returns the first entry whose size equals the given
	/// club's, or else the one with the smallest absolute gap. Example: own size 20000, candidates
	/// met as 18000, 25000, 21000 give gaps 2000, 5000, 1000, so the 21000 entry wins. A later
	/// 19000, also gap 1000, would not replace it. The result is the shared table instance, not a
	/// copy.
	/// </summary>
	public static StadiumBuilding GetFallbackStadium(int clubID)
	{
		// The club's own stadium size is the target every candidate's size is compared with.
		int stadiumDataID = Club.GetStadiumDataID(clubID);
		int size = StadiumData.GetSize(stadiumDataID);
		// Keys of this map are matched against ALL_STADIUMS keys, and its values are passed to
		// Club.GetStadiumDataID as club IDs. It is fetched once, before the loop, and read on each
		// iteration.
		Dictionary<int, int> clubInGameAndWikiIDs = Club.GetClubInGameAndWikiIDs();
		int clubDataID = Club.GetClubDataID(clubID);
		// -1 means no candidate yet; no table key is -1. If the loop never sets bestKey, the final
		// lookup throws KeyNotFoundException. That happens when no table key appears in the map
		// and no exact match returned early.
		int bestKey = -1;
		int bestSize = -1;
		// The 0 is only a placeholder. The bestKey == -1 branch overwrites it with the first real
		// gap before any comparison uses it, so it never wrongly blocks a candidate.
		int bestDifference = 0;
		int difference = 0;
		int candidateSize = 0;
		string stadiumName = string.Empty;
		// Walks entries in the dictionary's enumeration order. Both the early exact-match return
		// and the rule that ties keep the earlier entry depend on that order.
		foreach (KeyValuePair<int, StadiumBuilding> entry in ALL_STADIUMS)
		{
			// An entry whose key has no mapping cannot be resolved to a club, so it is not a
			// candidate and cannot become the result.
			if (!clubInGameAndWikiIDs.ContainsKey(entry.Key))
			{
				continue;
			}
			// Resolves the table key to a club ID, then to a stadium data ID, the same way the
			// given club's size was found at the top.
			int candidateStadiumDataID = Club.GetStadiumDataID(clubInGameAndWikiIDs[entry.Key]);
			stadiumName = StadiumData.GetName(candidateStadiumDataID);
			// Candidate size is read with the same call as the target size, so both sides use one
			// measure.
			candidateSize = StadiumData.GetSize(candidateStadiumDataID);
			// An exact size match returns at once and skips all remaining entries. If several
			// entries share that size, the first one in enumeration order wins.
			if (candidateSize == size)
			{
				return entry.Value;
			}
			// The absolute gap is computed by branch so it is never negative. 15000 against 20000
			// and 25000 against 20000 both give 5000, so smaller and larger stadiums compete
			// equally.
			if (candidateSize < size)
			{
				difference = size - candidateSize;
			}
			else
			{
				difference = candidateSize - size;
			}
			// The first candidate is accepted unconditionally, so later ones have a real gap to
			// beat.
			if (bestKey == -1)
			{
				bestKey = entry.Key;
				bestDifference = difference;
				bestSize = candidateSize;
			}
			else if (difference < bestDifference)
			{
				// Only a strictly smaller gap replaces the best; an equal gap keeps the entry met
				// earlier.
				bestKey = entry.Key;
				bestDifference = difference;
				bestSize = candidateSize;
			}
		}
		// Reached only when no exact size match exists. It returns the closest entry. That object
		// is shared with the table, so editing its arrays edits ALL_STADIUMS for every later
		// caller.
		return ALL_STADIUMS[bestKey];
	}
}
