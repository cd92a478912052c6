/// <summary>
/// Names of the attribute IDs used by PlayerAttributes and the training drills.
/// </summary>
public class AttributesFunctions
{
	// Translation keys "attr-<name>" by attribute ID; slots 10 to 16 differ for keepers. IDs the
	// game never names are empty.
	static string[] outfieldNames = new string[]{"aggression", "composure", "concentration", "", "pace", "strength", "aerialAbility", "flair", "leadership", "",
		"marking", "tackling", "positioning", "creativity", "movement", "finishing", "dribbling", "longshots", "crossing", "control",
		"longPassing", "passing", "corners", "freekicks", "penalties", "stamina", "", "workrate"};
	static string[] keeperNames = new string[]{"commandOfArea", "distribution", "handling", "oneOnOnes", "shotStopping", "positioning", "savingPenalties"};

	public const int NUM_ATTRIBUTES = 28;

	public static string GetAttributeName(int attributeId, bool isKeeper)
	{
		if (attributeId < 0 || attributeId >= outfieldNames.Length)
			return string.Empty;
		string name = (isKeeper && attributeId >= 10 && attributeId <= 16) ? keeperNames[attributeId - 10] : outfieldNames[attributeId];
		return name.Length == 0 ? string.Empty : Translation.GetText("attr-" + name);
	}
}
