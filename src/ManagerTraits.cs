/*
 * Keeps shared static state for trait selection: a list of randomly drawn available traits and a
 * list of activated ones.
 */
using System.Collections.Generic;

class ManagerTraits {
	private static List<int> activeManagerTraits = new List<int>();

	private const int numAvailableTraits = 15;

	private static List<int> availableTraits = new List<int>();

	private static List<int> activeTraits = new List<int>();
	
	public static void fillLevelManagerTraits() {
		var allTraits = ManagerTraitData.AllManagerTraits;
		var length = allTraits.Count;
		HashSet<int> picked = new HashSet<int>();
		System.Random rnd = new System.Random();
		// Draws 15 distinct positions in AllManagerTraits, retrying on repeats, and stores each as
		// a trait ID. A second call appends 15 more.
		for (int i=0; i<numAvailableTraits; i++) {
			int id = rnd.Next(0,length);
			while (picked.Contains(id)) {
				id = rnd.Next(0,length);
			}
			picked.Add(id);
			availableTraits.Add(id);
		}
	}

	public static bool isTraitActive(int id) {
		return activeTraits.Contains(id);
	}

	public static void activateTrait(int id) {
		activeTraits.Add(id);
	}

	public static List<int> getAvailableTraits() {
		return availableTraits;
	}
}
