using System.Collections.Generic;

/// <summary>
/// One facility tech tree (Constants.CONST_FACILITY_TECH_TREES, keyed by Facilities.FacilitiesTypeId).
/// </summary>
public class FacilityTree
{
	public List<FacilityBranch> Branches;

	public FacilityTree(List<FacilityBranch> branches)
	{
		Branches = branches;
	}
}
