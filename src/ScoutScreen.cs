/*
 * Draws the scouting screen's three tabs and builds the dialog that gives a scout an assignment.
 * switchScreens shows one panel, rewires the tab buttons and redraws that panel: finished searches
 * from Game.instance.g_ScoutingSearch, the scouts of g_Scouts with their running search, or the
 * tech tree. A search counts as running while its dateend is DateTime.MaxValue. Confirming the
 * assignment dialog appends such a search and redraws the scouts tab. Every list is rebuilt by
 * ClearRows and then AddRow from a hidden template child, and ScheduleScreen uses these two
 * helpers as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scouting screen (UI screen 20). Tabs under "Tabs": 0 the finished scout reports
/// ("ScoutReports", one "ReportRow" per report, newest first, opening its players), 1 the scouts and
/// their assignments (one "ScoutRow" each under "ScoutAssignments/Scouts", a free one with the
/// button that assigns him), 2 the scouting network's tech tree ("TechTree"). Seeing the reports
/// marks them viewed.
/// </summary>
public class ScoutScreen : MonoBehaviour
{
	/// <summary>
	/// These arrays are indexed alike: tab i shows panels[i], its button is tabButtons[i], and the
	/// same index is the screen argument.
	/// </summary>
	static readonly string[] panels = { "ScoutReports", "ScoutAssignments", "TechTree" };
	static readonly string[] tabButtons = { "ReportsTab", "AssignmentsTab", "TechTreeTab" };

	public void switchScreens(int screen)
	{
		Transform tabs = transform.Find("Tabs");
		for (int i = 0; i < panels.Length; i++)
		{
			int tab = i;
			transform.Find(panels[i]).gameObject.SetActive(i == screen);
			GameObject tabButton = tabs.Find(tabButtons[i]).gameObject;
			if (i == screen)
				tabs.GetComponent<TabsBlue>().SelectTab(tabButton);
			else
				tabs.GetComponent<TabsBlue>().UnselectTab(tabButton);
			Button button = tabButton.GetComponent<Button>();
			// Listeners are cleared first so that each redraw leaves one handler per button
			// instead of adding another on every switch.
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(delegate { switchScreens(tab); });
		}
		// Any index other than 0 or 1 draws the tech tree.
		if (screen == 0)
			DrawReports(transform.Find("ScoutReports/ScrollView/Content"));
		else if (screen == 1)
			DrawScouts(transform.Find("ScoutAssignments/Scouts/ScrollView/Content"));
		else
			FacilitiesOverviewScreen.DrawTechTree(transform.Find("TechTree"), (int)Facilities.FacilitiesTypeId.Scout);
	}

	void DrawReports(Transform content)
	{
		GameObject template = ClearRows(content, "ReportRow");
		// Walking backwards shows the last-added search first, and s gives the row its name.
		for (int s = Game.instance.g_ScoutingSearch.Count - 1; s >= 0; s--)
		{
			ScoutSearch search = Game.instance.g_ScoutingSearch[s];
			// A search that is still running has no end date yet, so it appears as a scout's
			// status on the assignments tab instead.
			if (search.dateend == DateTime.MaxValue)
				continue;
			GameObject row = AddRow(template, content, "Report " + s);
			row.transform.Find("Date").GetComponent<Text>().text = search.dateend.ToString("dd/MM/yyyy");
			row.transform.Find("Target").GetComponent<Text>().text = GetTargetText(search.type, search.id);
			row.transform.Find("Position").GetComponent<Text>().text = GetPositionText(search.positions);
			row.transform.Find("Scout").GetComponent<Text>().text = Translation.GetText("scout") + " " + (search.staffid + 1);
			row.transform.Find("Players").GetComponent<Text>().text = search.results.Count.ToString();
			row.GetComponent<Button>().onClick.AddListener(delegate { ShowReport(search); });
			// Drawing a row is what marks its report seen, and the sidebar blobs are refreshed
			// once after the loop so they reflect these flags.
			search.viewed = true;
		}
		UI.GetInstance().UpdateFacilitiesSideBarBlobs();
	}

	// The report's modal lists its recommended players, each opening his profile.
	static void ShowReport(ScoutSearch search)
	{
		GameObject modal = ModalController.Instance().ShowCountryScoutReportModal();
		// ShowCountryScoutReportModal may return null, in which case nothing is drawn.
		if (modal == null)
			return;
		Transform content = modal.transform.Find("BottomPanel/ScrollView/Content");
		GameObject template = ClearRows(content, "PlayerRow");
		DateTime date = Game.instance.CurrentDate;
		foreach (ScoutSearchPlayer result in search.results)
		{
			int playerID = result.playerid;
			GameObject row = AddRow(template, content, "Player" + playerID);
			row.transform.Find("PlayerPos").GetComponent<Text>().text = Helpers.GetPlayerPositionString(Player.GetPosition(playerID, true));
			row.transform.Find("PlayerPos").GetComponent<Text>().color = Player.GetPositionColour(playerID);
			row.transform.Find("PlayerName").GetComponent<Text>().text = Player.GetName(playerID, false);
			row.transform.Find("PlayerAge").GetComponent<Text>().text = Player.GetAge(playerID).ToString();
			row.transform.Find("PlayerNat").GetComponent<Text>().text = CountryData.GetNationality(PlayerData.GetCountryDataID(playerID));
			row.transform.Find("PlayerClub").GetComponent<Text>().text = Club.GetName(Player.GetClubID(playerID));
			row.transform.Find("PlayerValue").GetComponent<Text>().text = Helpers.GetValueText((int)Player.GetValue(playerID, false, date), true);
			row.transform.Find("Prediction").GetComponent<Text>().text = result.prediction.ToString();
			// As many stars show as the recommendation: a 3 lights Star1 to Star3 and hides Star4
			// and Star5.
			for (int star = 1; star <= 5; star++)
				row.transform.Find("Stars/Star" + star).gameObject.SetActive(star <= result.recommendation);
			row.GetComponent<Button>().onClick.AddListener(delegate { ModalController.Instance().ShowPlayerProfileModal(playerID); });
		}
	}

	// Each scout is free, with a button that gives him an assignment, or on one since its start date.
	void DrawScouts(Transform content)
	{
		GameObject template = ClearRows(content, "ScoutRow");
		foreach (int scoutID in Game.instance.g_Scouts.Keys)
		{
			int id = scoutID;
			// A scout is busy if a search with his staff id still has dateend DateTime.MaxValue;
			// null means he is free.
			ScoutSearch search = Game.instance.g_ScoutingSearch.Find(s => s.staffid == id && s.dateend == DateTime.MaxValue);
			GameObject row = AddRow(template, content, "Scout " + id);
			row.transform.Find("Name").GetComponent<Text>().text = Translation.GetText("scout") + " " + (id + 1);
			row.transform.Find("Status").GetComponent<Text>().text = search == null ? Translation.GetText("available") : GetTargetText(search.type, search.id) + " (" + search.datestart.ToString("dd/MM/yyyy") + ")";
			Transform assign = row.transform.Find("AssignBtn");
			assign.gameObject.SetActive(search == null);
			assign.Find("Text").GetComponent<Text>().text = Translation.GetText("scouting-assignment");
			assign.GetComponent<Button>().onClick.AddListener(delegate { ShowAssignScoutModal(id); });
		}
	}

	// The assignment: what to scout (players of any nationality or of a country of the scouting
	// network, or the shortlist), a position line and youths and/or seniors; Confirm starts it.
	void ShowAssignScoutModal(int scoutID)
	{
		GameObject modal = ModalController.Instance().ShowAssignScoutModal();
		if (modal == null)
			return;
		Transform panel = modal.transform.Find("BottomPanel");
		// What to scout: ScoutSearch's type and ids.
		List<KeyValuePair<int, int[]>> targets = new List<KeyValuePair<int, int[]>>();
		// Each country in the scouting network becomes a type 2 target with club 0 and that
		// country as nationality.
		foreach (int countryID in Game.instance.g_CountryData.Keys)
		{
			if (Scouting.IsInNetwork(countryID))
				targets.Add(new KeyValuePair<int, int[]>(2, new int[] { 0, countryID }));
		}
		// The list is sorted by shown name, then Any ({0, 0}) goes first and the shortlist (type
		// 3) last, so index 0 is the default choice.
		targets.Sort((a, b) => string.Compare(GetTargetText(a.Key, a.Value), GetTargetText(b.Key, b.Value)));
		targets.Insert(0, new KeyValuePair<int, int[]>(2, new int[] { 0, 0 }));
		targets.Add(new KeyValuePair<int, int[]>(3, new int[] { 0 }));
		// The button handlers below capture chosen and positions and change them, and Confirm
		// reads both; each starts at 0, meaning Any.
		int chosen = 0;
		int positions = 0;

		Transform content = panel.Find("Targets/ScrollView/Content");
		GameObject template = ClearRows(content, "TargetBtn");
		List<GameObject> rows = new List<GameObject>();
		for (int t = 0; t < targets.Count; t++)
		{
			int option = t;
			int nationality = targets[t].Value.Length > 1 ? targets[t].Value[1] : 0;
			// Row names are Shortlist for type 3, Any for nationality 0, and otherwise the country
			// code.
			GameObject row = AddRow(template, content, targets[t].Key == 3 ? "Shortlist" : nationality == 0 ? "Any" : "Country " + CountryData.GetCode(nationality));
			row.transform.Find("Text").GetComponent<Text>().text = GetTargetText(targets[t].Key, targets[t].Value);
			row.transform.Find("Selected").gameObject.SetActive(option == chosen);
			rows.Add(row);
			row.GetComponent<Button>().onClick.AddListener(delegate
			{
				chosen = option;
				// Only the pressed row keeps its Selected marker.
				for (int r = 0; r < rows.Count; r++)
					rows[r].transform.Find("Selected").gameObject.SetActive(r == chosen);
			});
		}

		Transform positionBtn = panel.Find("PositionBtn");
		positionBtn.Find("Text").GetComponent<Text>().text = GetPositionText(positions);
		positionBtn.GetComponent<Button>().onClick.AddListener(delegate
		{
			// Pressing the position button opens a second modal; each of its buttons sets
			// positions, relabels this button and closes that modal.
			GameObject positionModal = ModalController.Instance().ShowSelectScoutPositionModal();
			if (positionModal == null)
				return;
			Transform list = positionModal.transform.Find("BottomPanel/ScrollView/Content");
			GameObject posTemplate = ClearRows(list, "PosBtn");
			foreach (int line in positionLines)
			{
				int mask = line;
				GameObject posRow = AddRow(posTemplate, list, GetPositionText(mask));
				posRow.transform.Find("Text").GetComponent<Text>().text = GetPositionText(mask);
				posRow.GetComponent<Button>().onClick.AddListener(delegate
				{
					positions = mask;
					positionBtn.Find("Text").GetComponent<Text>().text = GetPositionText(mask);
					ModalController.Instance().CloseModal();
				});
			}
		});

		Toggle youths = panel.Find("Youths").GetComponent<Toggle>();
		Toggle seniors = panel.Find("Seniors").GetComponent<Toggle>();
		// Both age groups start ticked, and their states go to the search as {youths, seniors}.
		youths.isOn = seniors.isOn = true;
		panel.Find("Youths/Label").GetComponent<Text>().text = Translation.GetText("scout-youths");
		panel.Find("Seniors/Label").GetComponent<Text>().text = Translation.GetText("scout-seniors");

		panel.Find("ConfirmBtn/Text").GetComponent<Text>().text = Translation.GetText("confirm");
		panel.Find("ConfirmBtn").GetComponent<Button>().onClick.AddListener(delegate
		{
			ScoutSearch search = new ScoutSearch();
			// A new Guid identifies the search, and the scout id, the chosen target's type and
			// ids, the position mask and the age flags come from this dialog.
			search.FillNewScoutSearch(Guid.NewGuid().ToString(), scoutID, targets[chosen].Key, targets[chosen].Value, positions, new bool[] { youths.isOn, seniors.isOn });
			Game.instance.g_ScoutingSearch.Add(search);
			ModalController.Instance().CloseModal();
			// Redrawing tab 1 shows the scout as busy with the new search.
			switchScreens(1);
			// The tutorial step completes only when it is at stage s7c and waiting for an action.
			if (Tutorial.currentStage == Tutorial.Stage.s7c && Game.instance.tutorial.IsWaitingForAction())
				Game.instance.tutorial.CompleteAction();
		});
	}

	// Any, the keeper, or one of the lines of three position bits that Helpers names.
	static readonly int[] positionLines = new[] { 0, 1 }.Concat(Helpers.LINE_MASKS).ToArray();

	static string GetPositionText(int positions)
	{
		return positions == 0 ? Translation.GetText("any") : Helpers.GetPlayerPositionString(positions);
	}

	// What the assignment scouts (ScoutSearch.type): a club, a nationality, the shortlist, or the
	// players good enough for a club.
	static string GetTargetText(int type, int[] id)
	{
		// A null or short id array counts as club 0 and nationality 0.
		int clubID = id != null && id.Length > 0 ? id[0] : 0;
		int nationality = id != null && id.Length > 1 ? id[1] : 0;
		switch (type)
		{
			case 2:
				// A nationality takes precedence over a club, and with neither the target reads as
				// any, as for the {0, 0} entry.
				return nationality > 0 ? CountryData.GetNationality(nationality) : (clubID > 0 ? Club.GetName(clubID) : Translation.GetText("any"));
			case 3:
				return Translation.GetText("shortlist");
			default:
				// Every other type names the club in id[0].
				return Club.GetName(clubID);
		}
	}

	public static GameObject ClearRows(Transform content, string templateName)
	{
		GameObject template = content.Find(templateName).gameObject;
		// The template stays as a hidden child so later redraws can clone it again, and every
		// other child goes. Unity destroys them at the end of the frame, so the loop over content
		// is not disturbed.
		template.SetActive(false);
		foreach (Transform child in content)
		{
			if (child.gameObject != template)
				Destroy(child.gameObject);
		}
		return template;
	}

	public static GameObject AddRow(GameObject template, Transform content, string name)
	{
		// The row is cloned under content with its local values kept, then given the template's
		// scale and activated, because the template itself is hidden.
		GameObject row = Instantiate(template, content, false);
		row.transform.localScale = template.transform.localScale;
		row.name = name;
		row.SetActive(true);
		return row;
	}
}
