using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The national cup screen (UI screen 38, opened with the cup's competition id): the managed
/// club's association's cup, one row per tie drawn so far, round by round, under
/// "Ties/ScrollView/Content".
/// </summary>
public class NationalCompScreen : MonoBehaviour
{
	public void DrawNationalCompScreen(int competitionID)
	{
		Cup cup = Game.instance.g_season.GetCup(Game.instance.ManagedClub[Game.instance.g_currUser].AssociationID, competitionID);
		transform.Find("Title").GetComponent<Text>().text = Helpers.getCompetitionName((int)Constants.CompetitionType.FACup, competitionID);
		DrawTies(transform.Find("Ties/ScrollView/Content"), cup.Turn, 1);
	}

	/// <summary>
	/// One row per fixture of the turns, cloned from the content's hidden "TieRow": the round (legs
	/// turns to a round), the date, the two sides and the score once played, with the penalties of
	/// a shoot-out.
	/// </summary>
	public static void DrawTies(Transform content, List<Turn> turns, int legs)
	{
		GameObject template = ScoutScreen.ClearRows(content, "TieRow");
		for (int t = 0; t < turns.Count; t++)
		{
			foreach (Fixture fixture in turns[t].Fixture)
			{
				Transform row = ScoutScreen.AddRow(template, content, "Tie " + t + " " + fixture.clubid[0]).transform;
				row.Find("Round").GetComponent<Text>().text = (t / legs + 1).ToString();
				row.Find("Date").GetComponent<Text>().text = fixture.Time.ToString("dd/MM/yyyy");
				row.Find("HomeClub").GetComponent<Text>().text = Club.GetName(fixture.clubid[0]);
				row.Find("AwayClub").GetComponent<Text>().text = Club.GetName(fixture.clubid[1]);
				string score = fixture.possession[0] != 0 ? fixture.score[0] + " - " + fixture.score[1] : string.Empty;
				if (fixture.pen[0] + fixture.pen[1] > 0)
					score += " (" + fixture.pen[0] + " - " + fixture.pen[1] + " " + Translation.GetText("pens") + ")";
				row.Find("Score").GetComponent<Text>().text = score;
			}
		}
	}
}
