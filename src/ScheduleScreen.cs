using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The schedule screen (UI screen 11): the managed club's fixtures of the season in date order
/// (Club.GetSchedule), one row each cloned from the hidden "ScrollView/Content/ScheduleRow": the
/// date, the competition, the opponent, H or A, and the score once the game is played.
/// </summary>
public class ScheduleScreen : MonoBehaviour
{
	public void DrawScheduleScreen()
	{
		Transform content = transform.Find("ScrollView/Content");
		GameObject template = ScoutScreen.ClearRows(content, "ScheduleRow");
		List<ClubScheduleInfo> schedule = Club.GetSchedule(Game.GetCurrentUserClubID());
		for (int i = 0; i < schedule.Count; i++)
		{
			ClubScheduleInfo info = schedule[i];
			Transform row = ScoutScreen.AddRow(template, content, "Fixture " + i).transform;
			row.Find("Date").GetComponent<Text>().text = info.Date.ToString("dd/MM/yyyy");
			row.Find("Competition").GetComponent<Text>().text = info.CompetitionName;
			row.Find("Opponent").GetComponent<Text>().text = info.OpponentName;
			row.Find("HomeAway").GetComponent<Text>().text = info.LocSymbol;
			row.Find("Score").GetComponent<Text>().text = info.Played ? info.HomeScore + " - " + info.AwayScore : string.Empty;
		}
	}
}
