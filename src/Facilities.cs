using System;
using System.Collections.Generic;

/// <summary>
/// The managed club's facilities: the tech trees of Constants.CONST_FACILITY_TECH_TREES and the
/// level bought of each unlockable, kept in Game.instance.FacilityLevels by unlockable ID.
/// </summary>
public static class Facilities
{
	/// <summary>
	/// Tree keys of CONST_FACILITY_TECH_TREES.
	/// </summary>
	public enum FacilitiesTypeId
	{
		Stadium = 0,
		Academy = 1,
		Training = 2,
		Scout = 4
	}

	public static string GetFaciityName(int facilityTypeId)
	{
		switch ((FacilitiesTypeId)facilityTypeId)
		{
		case FacilitiesTypeId.Stadium: return Translation.GetText("stadium");
		case FacilitiesTypeId.Academy: return Translation.GetText("youth-academy");
		case FacilitiesTypeId.Training: return Translation.GetText("training");
		case FacilitiesTypeId.Scout: return Translation.GetText("scouting");
		}
		return string.Empty;
	}

	/// <summary>
	/// The facilities tab shows the sum of its training, scouting and youth blobs.
	/// </summary>
	public static int GetFacilitiesBlobCount()
	{
		return Training.GetNumTraingingBlobs() + Scouting.GetNumScoutingBlobs() + YouthAcademy.GetNumUnviewedYouthPlayers();
	}

	public static int GetFacilityLevel(int id)
	{
		int level;
		return Game.instance.FacilityLevels.TryGetValue(id, out level) ? level : 0;
	}

	public static int GetFacilityNumLevels(int id)
	{
		FacilityUnlockable facility = GetFacilityUnlockable(id);
		return facility == null ? 0 : facility.NumLevels;
	}

	/// <summary>
	/// 1 plus the facility's first per-level increase (a percentage) times its level; 1 when nothing
	/// is unlocked. E.g. "build-time" 10 at level 2 gives 1.2.
	/// </summary>
	public static float GetFacilityBoost(int id)
	{
		int level = GetFacilityLevel(id);
		FacilityUnlockable facility = GetFacilityUnlockable(id);
		if (level <= 0 || facility == null || facility.Benefits == null)
			return 1f;
		foreach (FacilityBenefit benefit in facility.Benefits)
		{
			if (benefit.Increase != 0)
				return (100f + level * benefit.Increase) / 100f;
		}
		return 1f;
	}

	public static FacilityUnlockable GetFacilityUnlockable(int id)
	{
		foreach (FacilityTree tree in Constants.CONST_FACILITY_TECH_TREES.Values)
		{
			FacilityUnlockable facility = GetFacilityUnlockable(id, tree);
			if (facility != null)
				return facility;
		}
		return null;
	}

	public static FacilityUnlockable GetFacilityUnlockable(int id, FacilityTree tree)
	{
		foreach (FacilityBranch branch in tree.Branches)
		{
			foreach (FacilityUnlockable facility in branch.Unlockables)
			{
				if (facility.ID == id)
					return facility;
			}
		}
		return null;
	}

	/// <summary>
	/// The tree key holding the unlockable, or -1.
	/// </summary>
	public static int GetFacilityTree(int id)
	{
		foreach (KeyValuePair<int, FacilityTree> tree in Constants.CONST_FACILITY_TECH_TREES)
		{
			if (GetFacilityUnlockable(id, tree.Value) != null)
				return tree.Key;
		}
		return -1;
	}

	/// <summary>
	/// The name of the branch holding the unlockable, or an empty string.
	/// </summary>
	public static string GetFacilityBranch(int id)
	{
		foreach (FacilityTree tree in Constants.CONST_FACILITY_TECH_TREES.Values)
		{
			foreach (FacilityBranch branch in tree.Branches)
			{
				foreach (FacilityUnlockable facility in branch.Unlockables)
				{
					if (facility.ID == id)
						return branch.Name;
				}
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// The highest tier T of the branch such that every unlockable of tiers 1 to T has at least one
	/// level bought; 0 when tier 1 is not complete.
	/// </summary>
	public static int GetHighestFullyUnlockedFacilityTier(int tree, string branchName)
	{
		FacilityBranch branch = null;
		foreach (FacilityBranch b in Constants.CONST_FACILITY_TECH_TREES[tree].Branches)
		{
			if (b.Name == branchName)
				branch = b;
		}
		if (branch == null)
			return 0;
		int highestTier = 0;
		foreach (FacilityUnlockable facility in branch.Unlockables)
			highestTier = Math.Max(highestTier, facility.Tier);
		for (int tier = 1; tier <= highestTier; tier++)
		{
			foreach (FacilityUnlockable facility in branch.Unlockables)
			{
				if (facility.Tier == tier && GetFacilityLevel(facility.ID) <= 0)
					return tier - 1;
			}
		}
		return highestTier;
	}

	public static int GetFacilityLevelsUpgraded(int facilityTypeId)
	{
		int levels = 0;
		foreach (FacilityBranch branch in Constants.CONST_FACILITY_TECH_TREES[facilityTypeId].Branches)
		{
			foreach (FacilityUnlockable facility in branch.Unlockables)
				levels += Math.Min(GetFacilityLevel(facility.ID), facility.NumLevels);
		}
		return levels;
	}

	public static int GetFacilityTotalLevels(int facilityTypeId)
	{
		int levels = 0;
		foreach (FacilityBranch branch in Constants.CONST_FACILITY_TECH_TREES[facilityTypeId].Branches)
		{
			foreach (FacilityUnlockable facility in branch.Unlockables)
				levels += facility.NumLevels;
		}
		return levels;
	}

	/// <summary>
	/// One translated line per benefit for the given level (a locked facility shows level 1), or for
	/// the level after it when nextLevel is set. Drill benefits read "+1" up to "+1-level", as in the
	/// training drill modal; the others read their increase times the level.
	/// </summary>
	public static string GetFacilityBenefitsString(FacilityUnlockable facility, int level, bool nextLevel)
	{
		string benefits = string.Empty;
		if (facility.Benefits == null)
			return benefits;
		int shownLevel = nextLevel ? Math.Min(level + 1, facility.NumLevels) : Math.Max(level, 1);
		foreach (FacilityBenefit benefit in facility.Benefits)
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			if (benefit.Beneficiary != null)
			{
				values.Add("Beneficiary", Translation.GetText(benefit.Beneficiary));
				values.Add("Increase", "+" + 1 + (shownLevel > 1 ? "-" + shownLevel : string.Empty));
			}
			else
			{
				values.Add("Increase", "+" + (benefit.Increase * shownLevel));
			}
			benefits += Translation.TemplateReplace(Translation.GetText(benefit.TemplateText), values);
			benefits += Environment.NewLine;
		}
		return benefits;
	}

	/// <summary>
	/// The unlockable's next level can be bought when its tier is open (at most one above the highest
	/// fully unlocked tier of its branch, as the upgrade modal's lock shows), it has a level left and
	/// the club has its cost in club points.
	/// </summary>
	public static bool CanBuyFacilityLevel(int id)
	{
		FacilityUnlockable facility = GetFacilityUnlockable(id);
		return facility.Tier <= GetHighestFullyUnlockedFacilityTier(GetFacilityTree(id), GetFacilityBranch(id)) + 1
			&& GetFacilityLevel(id) < facility.NumLevels && Game.instance.ClubPoints >= facility.Cost;
	}

	/// <summary>
	/// Spends the unlockable's cost in club points on its next level, which counts at once.
	/// </summary>
	public static void BuyFacilityLevel(int id)
	{
		Game.instance.SetClubPoints(Game.instance.ClubPoints - GetFacilityUnlockable(id).Cost);
		Game.instance.FacilityLevels[id] = GetFacilityLevel(id) + 1;
	}

	/// <summary>
	/// Clears every level bought and every upgrade in progress (a new club starts with none).
	/// </summary>
	public static void ResetFacilities()
	{
		Game.instance.FacilityLevels.Clear();
		Game.instance.g_FacilityUpgrades.Clear();
	}
}
