using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The facilities overview screen (UI screen 45); the tutorial points at its parts by name. It also
/// draws a facility's tech tree for the training, stadium, scouting and youth screens.
/// </summary>
public class FacilitiesOverviewScreen : MonoBehaviour
{
	// The facilities and their screens, in the order of the overview's facilities box.
	static readonly Facilities.FacilitiesTypeId[] facilities = { Facilities.FacilitiesTypeId.Training, Facilities.FacilitiesTypeId.Scout, Facilities.FacilitiesTypeId.Stadium, Facilities.FacilitiesTypeId.Academy };
	static readonly Screens[] facilityScreens = { Screens.TrainingFacilities, Screens.ScoutingFacilities, Screens.Stadium, Screens.YouthFacilities };

	/// <summary>
	/// The club points to spend ("Container/ManagerHeading/ClubPoints") and one row per facility,
	/// cloned from the hidden "Container/Facilities/FacilityRow": its name, the levels bought of
	/// all the levels of its tree and a bar of them, as the overview's facilities box shows them; a
	/// row opens the facility's screen.
	/// </summary>
	public void DrawFacilitiesOverview()
	{
		Dictionary<string, string> points = new Dictionary<string, string> { { "Number", Game.instance.ClubPoints.ToString() } };
		transform.Find("Container/ManagerHeading/ClubPoints").GetComponent<Text>().text = Translation.TemplateReplace(Translation.GetText("number-of-club-points"), points);
		Transform list = transform.Find("Container/Facilities");
		GameObject template = ScoutScreen.ClearRows(list, "FacilityRow");
		for (int i = 0; i < facilities.Length; i++)
		{
			int facilityID = (int)facilities[i];
			int screenID = (int)facilityScreens[i];
			int upgraded = Facilities.GetFacilityLevelsUpgraded(facilityID);
			int total = Facilities.GetFacilityTotalLevels(facilityID);
			GameObject row = ScoutScreen.AddRow(template, list, facilities[i].ToString());
			row.transform.Find("Title").GetComponent<Text>().text = Facilities.GetFaciityName(facilityID);
			row.transform.Find("Pointstotal").GetComponent<Text>().text = upgraded + " / " + total;
			ProgressBar progress = row.transform.Find("Progress").GetComponent<ProgressBar>();
			progress.maxAmount = total;
			progress.currentAmount = upgraded;
			row.GetComponent<Button>().onClick.AddListener(delegate { UI.GetInstance().ChangeScreen(screenID); });
		}
	}

	// One "BranchRow" per branch of the tree (Constants.CONST_FACILITY_TECH_TREES), holding one
	// "UnlockableBtn" per unlockable with its level; a tier beyond the next one to unlock is
	// locked. The buttons carry their FacilityUnlockable and open the upgrade modal.
	public static void DrawTechTree(Transform panel, int treeID)
	{
		Transform content = panel.Find("ScrollView/Content");
		GameObject branchTemplate = content.Find("BranchRow").gameObject;
		branchTemplate.SetActive(false);
		foreach (Transform child in content)
		{
			if (child.gameObject != branchTemplate)
				Destroy(child.gameObject);
		}
		foreach (FacilityBranch branch in Constants.CONST_FACILITY_TECH_TREES[treeID].Branches)
		{
			GameObject branchRow = Instantiate(branchTemplate, content, false);
			branchRow.transform.localScale = branchTemplate.transform.localScale;
			branchRow.name = branch.Name;
			branchRow.transform.Find("Name").GetComponent<Text>().text = Translation.GetText(branch.Name);
			GameObject buttonTemplate = branchRow.transform.Find("Unlockables/UnlockableBtn").gameObject;
			int highestTier = Facilities.GetHighestFullyUnlockedFacilityTier(treeID, branch.Name);
			foreach (FacilityUnlockable facility in branch.Unlockables)
			{
				GameObject button = Instantiate(buttonTemplate, buttonTemplate.transform.parent, false);
				button.transform.localScale = buttonTemplate.transform.localScale;
				button.name = facility.Name;
				FacilityUnlockable carried = button.GetComponent<FacilityUnlockable>();
				carried.ID = facility.ID;
				carried.Tier = facility.Tier;
				carried.Name = facility.Name;
				carried.Description = facility.Description;
				carried.Cost = facility.Cost;
				carried.Benefits = facility.Benefits;
				carried.image = facility.image;
				button.transform.Find("Name").GetComponent<Text>().text = Translation.GetText(facility.Name);
				button.transform.Find("Level").GetComponent<Text>().text = Facilities.GetFacilityLevel(facility.ID) + "/" + Facilities.GetFacilityNumLevels(facility.ID);
				button.transform.Find("Locked").gameObject.SetActive(facility.Tier > highestTier + 1);
				if (facility.image != null)
					button.transform.Find("Image").GetComponent<Image>().sprite = facility.image;
				button.GetComponent<Button>().onClick.AddListener(delegate { ModalController.Instance().ShowFacilityUpgradeModal(button); });
				button.SetActive(true);
			}
			buttonTemplate.SetActive(false);
			branchRow.SetActive(true);
		}
	}
}
