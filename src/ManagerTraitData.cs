/*
 * Static table of the manager traits: 25 integer IDs from 0 to 24, a list of all of them, and a
 * display name and description for each. The static constructor fills all three collections before
 * any member is first used, and the two lookups return "UNKNOWN" for an ID with no entry. Code
 * that picks traits can use a position in AllManagerTraits as the trait ID, because the list holds
 * the IDs in order 0 to 24.
 */
using System.Collections.Generic;
using System;

public static class ManagerTraitData 
{
	/// <summary>
	/// The trait IDs are consecutive from 0, and they are the keys of both text dictionaries and
	/// the values in AllManagerTraits.
	/// </summary>
	public const int SALESMAN=0;
	public const int NEGOTIATOR=1;
	public const int GENGEN_PRESS=2;
	public const int LEADER_OF_MEN=3;
	public const int BLAME_GAME=4;
	public const int LOST_IN_TRANSLATION=5;
	public const int BACKING_OF_FANS=6;
	public const int SHOULDER_LEAN_ON=7;
	public const int PACKED_RAFTERS=8;
	public const int ANGEL_WINGS=9;

	public const int SAVING_GRACE=10;
	public const int CONVINCING=11;
	public const int PERFECT_COACH=12;
	public const int INTUITION=13;
	public const int FLEXIBILITY=14;
	public const int GREAT_ORATOR=15;
	public const int UP_AND_COMING=16;
	public const int TRACKSUIT_MANAGER=17;
	public const int CAPTAIN_FANTASTIC=18;
	public const int TEAM_SPIRIT=19;
	public const int LOYALTY=20;
	public const int HOME_GROWN=21;
	public const int TELLY_ADDICT=22;
	public const int SMALL_CLUB_MENTALITY=23;
	public const int NETWORKING=24;

	/// <summary>
	/// All 25 IDs in ascending order, so AllManagerTraits[i] equals i. The list is public and
	/// mutable; changing its order would break that match.
	/// </summary>
	public static List<int> AllManagerTraits ;

	/// <summary>
	/// Display names and descriptions keyed by trait ID. The descriptions are returned as written,
	/// with their (x) and &lt;x&gt; markers left in place.
	/// </summary>
	private static Dictionary<int, string> ManagerTraitsNames;
	private static Dictionary<int, string> ManagerTraitsDescs;
		
	

	/// <summary>
	/// A missing ID makes the dictionary indexer throw; the exception is swallowed and the default
	/// "UNKNOWN" is returned instead, for example for ID 25 or -1.
	/// </summary>
	public static string getName(int ID) {
		string name = "UNKNOWN";
		try {
			name = ManagerTraitsNames[ID];
		} catch (Exception) {
		}
		return name;
	}

	/// <summary>
	/// Same fallback as getName, for the description text.
	/// </summary>
	public static string getDescription(int ID) {
		string desc = "UNKNOWN";
		try {
			desc = ManagerTraitsDescs[ID];
		} catch (Exception) {
		}
		return desc;
	}


	/// <summary>
	/// Runs once before the first access to any static member, so the collections are never seen
	/// unfilled.
	/// </summary>
	static ManagerTraitData ()
	{
		AllManagerTraits =  new List<int>() { 
			SALESMAN, NEGOTIATOR, GENGEN_PRESS, LEADER_OF_MEN, BLAME_GAME, 
			LOST_IN_TRANSLATION, BACKING_OF_FANS, SHOULDER_LEAN_ON, PACKED_RAFTERS, ANGEL_WINGS,
			SAVING_GRACE, CONVINCING, PERFECT_COACH, INTUITION, FLEXIBILITY, 
			GREAT_ORATOR, UP_AND_COMING, TRACKSUIT_MANAGER, CAPTAIN_FANTASTIC, TEAM_SPIRIT, 
			LOYALTY, HOME_GROWN, TELLY_ADDICT, SMALL_CLUB_MENTALITY, NETWORKING };
		
		ManagerTraitsNames = new Dictionary<int, string>() {
			{SALESMAN, "Salesman"},
			{NEGOTIATOR, "Negotiator"},
			{GENGEN_PRESS, "Gengen press"},
			{LEADER_OF_MEN, "Leader Of Men"},
			{BLAME_GAME, "Blame Game"},
			{LOST_IN_TRANSLATION, "Lost in Translation"},
			{BACKING_OF_FANS, "Backing of the fans"},
			{SHOULDER_LEAN_ON, "Shoulder to Lean On"},
			{PACKED_RAFTERS, "Packed Rafters"},
			{ANGEL_WINGS, "Angel Wings"},

			{SAVING_GRACE, "Saving Grace"},
			{CONVINCING, "Gift of Convincing"},
			{PERFECT_COACH, "Perfect Coach"},
			{INTUITION, "Intuition"},
			{FLEXIBILITY, "Flexibility"},
			{GREAT_ORATOR, "Great Orator"},
			{UP_AND_COMING, "Up and Coming"},
			{TRACKSUIT_MANAGER, "Tracksuit Manager"},
			{CAPTAIN_FANTASTIC, "Captain Fantastic"},
			{TEAM_SPIRIT, "Team Spirit"},
			{LOYALTY, "Loyalty"},
			{HOME_GROWN, "Home Grown"},
			{TELLY_ADDICT, "Telly addict"},
			{SMALL_CLUB_MENTALITY, "Small Club mentality"},
			{NETWORKING, "Networking"}
		};
		// Every ID in AllManagerTraits has both a name and a description, so the "UNKNOWN"
		// fallback only applies to other IDs.
		ManagerTraitsDescs = new Dictionary<int, string>() {
			{SALESMAN, "(x)% extra chance a higher counter-offer is accepted."},
			{NEGOTIATOR, "Effect on contracts"},
			{GENGEN_PRESS, "Reduce stamina loss"},
			{LEADER_OF_MEN, "Boosts morale against opposition with team rating <x> amount higher than yours"},
			{BLAME_GAME, "Lower chance of your players getting booked / sent off"},
			{LOST_IN_TRANSLATION, "Higher chance of getting players from your club’s country"},
			{BACKING_OF_FANS, "Increase approval ratings per win. OR decrease per loss"},
			{SHOULDER_LEAN_ON, "Less morale hit for losses or own goals"},
			{PACKED_RAFTERS, "Adds 1,000 capacity to your stadium"},
			{ANGEL_WINGS, "Wingers receive a fitness boost "},

			{SAVING_GRACE, "Goalkeepers have a higher percentage chance of stopping difficult shots"},
			{CONVINCING, "Have a retiring player to stick with the team for one more year"},
			{PERFECT_COACH, "5% better increase in stats for player in the Training Facility"},
			{INTUITION, "(x)% chance the Next Fixture scout report will be completed for free."},
			{FLEXIBILITY, "Improved performance of players playing out of position."},
			{GREAT_ORATOR, "Press conferences have a chance of intimidating opposition(decrease morale) and increase approval ratings."},
			{UP_AND_COMING, "(x)% chance of attracting better young players to the club"},
			{TRACKSUIT_MANAGER, "Improve the coaching for training."},
			{CAPTAIN_FANTASTIC, "Increases chosen captains happiness / morale / work rate in matches."},
			{TEAM_SPIRIT, "Players at the club longer than a year (and happy) improve quicker / decline slower"},
			{LOYALTY, "Players have less chance of becoming unhappy and leaving."},
			{HOME_GROWN, "Players with the same nationality as the club improve slightly quicker."},
			{TELLY_ADDICT, "The chance for your game to be featured on telly meaning more revenue for your club."},
			{SMALL_CLUB_MENTALITY, "Improved team chemistry / performance / morale with < 25 players in whole team"},
			{NETWORKING, "Allows the use of SCOUT PLAYER 8 times per season for free"}
		};
	}

}
