using System.Collections.Generic;

/// <summary>
/// A named branch of a tech tree; its unlockables are listed by tier, lowest first.
/// </summary>
public class FacilityBranch
{
	public string Name;
	public List<FacilityUnlockable> Unlockables;

	public FacilityBranch(string name, List<FacilityUnlockable> unlockables)
	{
		Name = name;
		Unlockables = unlockables;
	}
}
