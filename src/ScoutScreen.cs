using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scouting screen (UI screen 20). Tabs under "Tabs": 0 the finished scout reports
/// ("ScoutReports", one "ReportRow" per recommended player, newest report first), 1 the scouts and
/// their assignments (one "ScoutRow" each under "ScoutAssignments/Scouts"), 2 the scouting network's
/// tech tree ("TechTree"). Seeing the reports marks them viewed.
/// </summary>
public class ScoutScreen : MonoBehaviour
{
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
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(delegate { switchScreens(tab); });
		}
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
		DateTime date = Game.instance.CurrentDate;
		for (int s = Game.instance.g_ScoutingSearch.Count - 1; s >= 0; s--)
		{
			ScoutSearch search = Game.instance.g_ScoutingSearch[s];
			if (search.dateend == DateTime.MaxValue)
				continue;
			foreach (ScoutSearchPlayer result in search.results)
			{
				int playerID = result.playerid;
				GameObject row = AddRow(template, content, "Player" + playerID);
				row.transform.Find("Date").GetComponent<Text>().text = search.dateend.ToString("dd/MM/yyyy");
				row.transform.Find("Target").GetComponent<Text>().text = GetTargetText(search);
				row.transform.Find("PlayerPos").GetComponent<Text>().text = Helpers.GetPlayerPositionString(Player.GetPosition(playerID, true));
				row.transform.Find("PlayerPos").GetComponent<Text>().color = Player.GetPositionColour(playerID);
				row.transform.Find("PlayerName").GetComponent<Text>().text = Player.GetName(playerID, false);
				row.transform.Find("PlayerAge").GetComponent<Text>().text = Player.GetAge(playerID).ToString();
				row.transform.Find("PlayerClub").GetComponent<Text>().text = Club.GetName(Player.GetClubID(playerID));
				row.transform.Find("PlayerValue").GetComponent<Text>().text = Helpers.GetValueText((int)Player.GetValue(playerID, false, date), true);
				row.transform.Find("Prediction").GetComponent<Text>().text = result.prediction.ToString();
				for (int star = 1; star <= 5; star++)
					row.transform.Find("Stars/Star" + star).gameObject.SetActive(star <= result.recommendation);
				row.GetComponent<Button>().onClick.AddListener(delegate { ModalController.Instance().ShowPlayerProfileModal(playerID); });
			}
			search.viewed = true;
		}
		UI.GetInstance().UpdateFacilitiesSideBarBlobs();
	}

	// Each scout is free, or on an assignment since its start date.
	void DrawScouts(Transform content)
	{
		GameObject template = ClearRows(content, "ScoutRow");
		foreach (int scoutID in Game.instance.g_Scouts.Keys)
		{
			int id = scoutID;
			ScoutSearch search = Game.instance.g_ScoutingSearch.Find(s => s.staffid == id && s.dateend == DateTime.MaxValue);
			GameObject row = AddRow(template, content, "Scout " + id);
			row.transform.Find("Name").GetComponent<Text>().text = Translation.GetText("scout") + " " + (id + 1);
			row.transform.Find("Status").GetComponent<Text>().text = search == null ? Translation.GetText("available") : GetTargetText(search) + " (" + search.datestart.ToString("dd/MM/yyyy") + ")";
		}
	}

	// What the assignment scouts (ScoutSearch.type): a club, a nationality, the shortlist, or the
	// players good enough for a club.
	static string GetTargetText(ScoutSearch search)
	{
		int clubID = search.id != null && search.id.Length > 0 ? search.id[0] : 0;
		int nationality = search.id != null && search.id.Length > 1 ? search.id[1] : 0;
		switch (search.type)
		{
			case 2:
				return nationality > 0 ? CountryData.GetNationality(nationality) : (clubID > 0 ? Club.GetName(clubID) : Translation.GetText("any"));
			case 3:
				return Translation.GetText("shortlist");
			default:
				return Club.GetName(clubID);
		}
	}

	public static GameObject ClearRows(Transform content, string templateName)
	{
		GameObject template = content.Find(templateName).gameObject;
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
		GameObject row = Instantiate(template, content, false);
		row.transform.localScale = template.transform.localScale;
		row.name = name;
		row.SetActive(true);
		return row;
	}
}
