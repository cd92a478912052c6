using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The continental competition screen (UI screen 37, opened with ContinentalCompScreenStackOpts):
/// the group stage, one "GroupTable" per group under "Groups/ScrollView/Content" with its table in
/// order (one "Rows/TableRow" per club), and the knockout ties under "Knockout/ScrollView/Content"
/// (two legs a round, the final one).
/// </summary>
public class ContinentalCompScreen : MonoBehaviour
{
	static readonly string[] columns = { "games-played", "games-won", "games-drawn", "games-lost", "goals-for", "goals-against", "goal-difference", "points" };

	public void DrawContinentalCompScreen(int competitionID)
	{
		ContinentalComp comp = Game.instance.g_continentalCompetitions[competitionID];
		transform.Find("Title").GetComponent<Text>().text = comp.name;
		Transform content = transform.Find("Groups/ScrollView/Content");
		GameObject groupTemplate = ScoutScreen.ClearRows(content, "GroupTable");
		foreach (InterCupGroup group in comp.groups)
		{
			char letter = (char)('A' + group.groupNum);
			Transform table = ScoutScreen.AddRow(groupTemplate, content, "Group " + letter).transform;
			table.Find("Name").GetComponent<Text>().text = Translation.GetText("group") + " " + letter;
			GameObject rowTemplate = ScoutScreen.ClearRows(table.Find("Rows"), "TableRow");
			for (int pos = 0; pos < group.clubix.Count; pos++)
			{
				// The stats lists go by the club's place in clubid; clubix is the table order.
				int ix = group.clubix[pos];
				int lost = group.gamespld[ix] - group.gameswon[ix] - group.gamesdrawn[ix];
				int[] values = { group.gamespld[ix], group.gameswon[ix], group.gamesdrawn[ix], lost, group.goalsfor[ix], group.goalsagainst[ix],
					group.goalsfor[ix] - group.goalsagainst[ix], group.gameswon[ix] * 3 + group.gamesdrawn[ix] };
				Transform row = ScoutScreen.AddRow(rowTemplate, table.Find("Rows"), "Club " + group.clubid[ix]).transform;
				row.Find("position").GetComponent<Text>().text = (pos + 1).ToString();
				row.Find("ClubName").GetComponent<Text>().text = Club.GetName(group.clubid[ix]);
				for (int c = 0; c < columns.Length; c++)
					row.Find(columns[c]).GetComponent<Text>().text = values[c].ToString();
			}
		}
		NationalCompScreen.DrawTies(transform.Find("Knockout/ScrollView/Content"), comp.cup.Turn, 2);
	}
}
