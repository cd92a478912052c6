/*
 * Rebuilds the whole training panel from TrainingDrills state each time
 * RedrawSelectedTrainingDrills runs, and the slot, remove and drill-row buttons call it again
 * after they change the selection. The only screen state is selectedSlot: a slot click sets it,
 * and a drill-row click puts its drill into it. BeginTraining runs Training.Process and turns the
 * resulting report into parallel lists for the report modal. ShowTab switches between the drills
 * container and the tech tree, and it rebinds both tab buttons on every call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The training screen (UI screen 13): the drill slots of the weekly session with the drill list
/// to fill them from ("TrainingDrillsContainer"), and the training ground's tech tree ("TechTree"),
/// one shown at a time under the "Tabs" bar.
/// </summary>
public class TrainingScreen : MonoBehaviour
{
	// The slot a drill picked from the list goes into.
	int selectedSlot = 1;

	// The attributes a drill trains, by name (keepers' names for the goalkeeping drills).
	public static string getDrillAttributesString(int drillId)
	{
		List<string> names = new List<string>();
		foreach (int attributeId in TrainingDrills.drillAttributes[drillId])
			names.Add(AttributesFunctions.GetAttributeName(attributeId, TrainingDrills.IsGoalKeeperDrill(drillId)));
		return string.Join(", ", names.ToArray());
	}

	public void RedrawSelectedTrainingDrills()
	{
		// Called first, so the drills tab is visible and both tab buttons are bound even when the
		// redraw comes from a slot or row click.
		ShowTab(0);
		Transform container = transform.Find("TrainingDrillsContainer");
		Dictionary<int, int> selected = TrainingDrills.getSelectedDrills();
		// Slots are read as selected[1] to selected[Count], so the slot keys must run from 1
		// without gaps; -1 marks an empty slot.
		for (int slot = 1; slot <= selected.Count; slot++)
		{
			// A for loop shares one variable across iterations, so each delegate captures its own
			// copy; without the copy, every slot button would act on slot Count + 1.
			int slotID = slot;
			int drillId = selected[slot];
			Transform slotRow = container.Find("Slots/Slot" + slot);
			slotRow.Find("Selected").gameObject.SetActive(slot == selectedSlot);
			slotRow.Find("Empty").gameObject.SetActive(drillId == -1);
			slotRow.Find("Drill").gameObject.SetActive(drillId != -1);
			if (drillId != -1)
				DrawDrill(slotRow.Find("Drill"), drillId);
			SetButton(slotRow, delegate { selectedSlot = slotID; RedrawSelectedTrainingDrills(); });
			SetButton(slotRow.Find("Drill/RemoveBtn"), delegate { TrainingDrills.deselectDrill(slotID); RedrawSelectedTrainingDrills(); });
		}

		Transform content = container.Find("Drills/ScrollView/Content");
		GameObject template = content.Find("DrillRow").gameObject;
		template.SetActive(false);
		// The hidden template is kept and every earlier clone is removed; Destroy takes effect at
		// the end of the frame, so deleting children while iterating over them skips none.
		foreach (Transform child in content)
		{
			if (child.gameObject != template)
				Destroy(child.gameObject);
		}
		List<int> drills = new List<int>(TrainingDrills.attackingDrills);
		drills.AddRange(TrainingDrills.defendingDrills);
		drills.AddRange(TrainingDrills.physicalDrills);
		foreach (int drillId in drills)
		{
			int id = drillId;
			bool unlocked = TrainingDrills.isDrillUnlocked(id);
			// ContainsValue checks every slot, so a drill already placed anywhere shows as InSlot
			// and its row can't be clicked, which keeps one drill out of two slots.
			bool inSlot = selected.ContainsValue(id);
			GameObject row = Instantiate(template, content, false);
			row.transform.localScale = template.transform.localScale;
			row.name = "Drill " + id;
			DrawDrill(row.transform, id);
			row.transform.Find("Locked").gameObject.SetActive(!unlocked);
			row.transform.Find("InSlot").gameObject.SetActive(inSlot);
			row.GetComponent<Button>().interactable = unlocked && !inSlot;
			// selectedSlot is read when the row is clicked, not when it is drawn, so the drill
			// goes into whichever slot was picked last.
			row.GetComponent<Button>().onClick.AddListener(delegate { TrainingDrills.selectDrill(selectedSlot, id); RedrawSelectedTrainingDrills(); });
			row.transform.Find("InfoBtn").GetComponent<Button>().onClick.AddListener(delegate { ModalController.Instance().ShowTrainingDrillModal(id); });
			row.SetActive(true);
		}

		Transform info = container.Find("SlotInfo");
		info.Find("Attacking").GetComponent<Text>().text = Translation.GetText("attacking") + ": " + TrainingDrills.getNumAttackDrillsSet();
		info.Find("Defending").GetComponent<Text>().text = Translation.GetText("defending") + ": " + TrainingDrills.getNumDefendingDrillsSet();
		info.Find("Physical").GetComponent<Text>().text = Translation.GetText("physical") + ": " + TrainingDrills.getNumPhysicalDrillsSet();
		System.DateTime lastRun = Game.instance.g_LastTrainingReport.lastTrainingRun;
		info.Find("LastTraining").GetComponent<Text>().text = lastRun == System.DateTime.MinValue ? string.Empty : lastRun.ToString("dd/MM/yyyy");
		// These are the same two conditions Training.Process checks before it runs, so the button
		// is live only when a click would train.
		info.Find("BeginTrainingBtn").GetComponent<Button>().interactable = Training.CanTrainingBeRun() && TrainingDrills.getNumDrillsSet() > 0;
		SetButton(info.Find("BeginTrainingBtn"), BeginTraining);
		SetButton(info.Find("AutoPickBasicBtn"), TrainingDrills.AutoPickBasicDrills);
		SetButton(info.Find("AutoPickRandomBtn"), TrainingDrills.AutoPickRandomDrills);
		UI.GetInstance().UpdateFacilitiesSideBarBlobs();
	}

	public void showTechTree()
	{
		ShowTab(1);
		FacilitiesOverviewScreen.DrawTechTree(transform.Find("TechTree"), (int)Facilities.FacilitiesTypeId.Training);
	}

	// Runs the due session now and shows what each player gained.
	void BeginTraining()
	{
		// When no session is due or no drill is set, Process returns without replacing
		// g_LastTrainingReport, and the modal below then shows the earlier report.
		Training.Process();
		List<int> playerIds = new List<int>();
		List<int[]> attributeIds = new List<int[]>();
		List<int[]> attributeChanges = new List<int[]>();
		// Each player becomes one index across the three lists; both arrays come from the same
		// report list, so attributeIds[i][j] and attributeChanges[i][j] describe one change.
		foreach (KeyValuePair<int, PlayerTrainingAttributeReportList> player in Game.instance.g_LastTrainingReport.lastAttributeChanges)
		{
			playerIds.Add(player.Key);
			attributeIds.Add(player.Value.list.ConvertAll(change => change.attributeId).ToArray());
			attributeChanges.Add(player.Value.list.ConvertAll(change => change.fullAttributeChange).ToArray());
		}
		RedrawSelectedTrainingDrills();
		GameObject modal = ModalController.Instance().ShowTrainingReportModal();
		if (modal != null)
			modal.GetComponent<TrainingReport>().DrawTrainingReportModal(modal, playerIds, attributeIds, attributeChanges);
		if (Game.instance.tutorial.IsWaitingForAction())
			Game.instance.tutorial.CompleteAction();
	}

	void ShowTab(int tab)
	{
		transform.Find("TrainingDrillsContainer").gameObject.SetActive(tab == 0);
		transform.Find("TechTree").gameObject.SetActive(tab == 1);
		Transform tabs = transform.Find("Tabs");
		tabs.GetComponent<TabsBlue>().TabSelectedIndex(tab);
		SetButton(tabs.Find("DrillsTab"), RedrawSelectedTrainingDrills);
		SetButton(tabs.Find("TechTreeTab"), showTechTree);
	}

	// A drill's name, image and trained attributes.
	static void DrawDrill(Transform panel, int drillId)
	{
		panel.Find("Name").GetComponent<Text>().text = TrainingDrills.getDrillName(drillId);
		panel.Find("Image").GetComponent<Image>().sprite = TrainingDrills.GetDrillSprite(drillId);
		panel.Find("Attributes").GetComponent<Text>().text = getDrillAttributesString(drillId);
	}

	static void SetButton(Transform target, UnityAction action)
	{
		Button button = target.GetComponent<Button>();
		// RemoveAllListeners clears only listeners added from code, so a handler set in the
		// Inspector would still fire alongside the new one.
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(action);
	}
}
