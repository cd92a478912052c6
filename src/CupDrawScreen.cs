using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cup draw screen (UI screen 36): the draw just made, revealed one row every half second.
/// A continental competition (compid) shows its groups ("Groups", one "GroupRow" each); a
/// domestic cup (Game.cup) the ties of its round ("Ties", one "TieRow" each). The next Continue
/// finishes a continental draw still on show (Game.Continue).
/// </summary>
public class CupDrawScreen : MonoBehaviour
{
	const float REVEAL_SECONDS = 0.5f;

	// The continental competition on show, -1 for a domestic cup.
	public int compid = -1;

	int shownComp = -1;
	Cup shownCup;
	List<GameObject> hiddenRows = new List<GameObject>();
	float revealTimer;

	void Update()
	{
		Cup cup = Game.instance.cup;
		if (compid != shownComp || (compid == -1 && cup != null && cup != shownCup))
			DrawCupDraw(cup);
		if (hiddenRows.Count == 0)
			return;
		revealTimer += Time.deltaTime;
		if (revealTimer >= REVEAL_SECONDS)
		{
			revealTimer = 0f;
			hiddenRows[0].SetActive(true);
			hiddenRows.RemoveAt(0);
		}
	}

	// Shows the rest of the continental draw at once; the draw is done.
	public void finishContinentalDraw()
	{
		foreach (GameObject row in hiddenRows)
			row.SetActive(true);
		hiddenRows.Clear();
		compid = -1;
		shownComp = -1;
	}

	void DrawCupDraw(Cup cup)
	{
		shownComp = compid;
		shownCup = cup;
		hiddenRows.Clear();
		revealTimer = 0f;
		bool continental = compid != -1;
		Transform groups = ClearRows(transform.Find("Groups/ScrollView/Content"), "GroupRow");
		Transform ties = ClearRows(transform.Find("Ties/ScrollView/Content"), "TieRow");
		transform.Find("Groups").gameObject.SetActive(continental);
		transform.Find("Ties").gameObject.SetActive(!continental);
		int managedClubID = Game.GetCurrentUserClubID();

		if (continental)
		{
			ContinentalComp comp = Game.instance.g_continentalCompetitions[compid];
			transform.Find("Title").GetComponent<Text>().text = comp.name;
			foreach (InterCupGroup group in comp.groups)
			{
				List<string> names = new List<string>();
				foreach (int clubID in group.clubid)
					names.Add(Club.GetName(clubID));
				GameObject row = AddRow(groups, "GroupRow", "Group " + group.groupNum);
				row.transform.Find("Name").GetComponent<Text>().text = Translation.GetText("group") + " " + (char)('A' + group.groupNum);
				row.transform.Find("Clubs").GetComponent<Text>().text = string.Join("\n", names.ToArray());
				row.transform.Find("Highlight").gameObject.SetActive(group.clubid.Contains(managedClubID));
			}
		}
		else if (cup != null)
		{
			transform.Find("Title").GetComponent<Text>().text = Helpers.getCompetitionName((int)Constants.CompetitionType.FACup, cup.CompetitionID);
			Turn turn = cup.Turn[cup.CurrentRound];
			foreach (Fixture fixture in turn.Fixture)
			{
				GameObject row = AddRow(ties, "TieRow", "Tie " + fixture.clubid[0]);
				row.transform.Find("HomeClub").GetComponent<Text>().text = Club.GetName(fixture.clubid[0]);
				row.transform.Find("AwayClub").GetComponent<Text>().text = Club.GetName(fixture.clubid[1]);
				row.transform.Find("Date").GetComponent<Text>().text = turn.Date.ToString("dd/MM/yyyy");
				row.transform.Find("Highlight").gameObject.SetActive(Fixture.IsFixtureForClub(fixture, managedClubID));
			}
		}
	}

	static Transform ClearRows(Transform content, string templateName)
	{
		GameObject template = content.Find(templateName).gameObject;
		template.SetActive(false);
		foreach (Transform child in content)
		{
			if (child.gameObject != template)
				Destroy(child.gameObject);
		}
		return content;
	}

	// A hidden copy of the template, revealed in turn by Update.
	GameObject AddRow(Transform content, string templateName, string name)
	{
		GameObject template = content.Find(templateName).gameObject;
		GameObject row = Instantiate(template, content, false);
		row.transform.localScale = template.transform.localScale;
		row.name = name;
		hiddenRows.Add(row);
		return row;
	}
}
