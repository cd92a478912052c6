/*
 * Fills a report view from one Fixture. InitMatchReportScreen translates the fixed labels, hides
 * the event template and wires Continue; it has to run first, because DrawEvents never hides that
 * template itself. DrawMatchReport then writes the header, starts a badge load for each side, sets
 * the four stat pairs and calls DrawEvents. DrawEvents merges goals, cards and substitutions into
 * one list sorted by minute and rebuilds one row per event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A played fixture's report, on the match report screen and in MatchReportModal: score (and
/// penalties), the events by minute (goals, cards, substitutions; one cloned "EventRow" each, on
/// the home or away side) and the team stats.
/// </summary>
public class MatchReportScreen : MonoBehaviour
{
	// The labels, and on the screen its Continue button, which leaves the report for the overview.
	public void InitMatchReportScreen()
	{
		// Pairs of object path and translation key, read two at a time.
		string[] labels = { "Stats/Possession/Title", "possession", "Stats/ShotsOnGoal/Title", "shots", "Stats/ShotsOnTarget/Title", "shots-on-target",
			"Stats/Corners/Title", "corners", "Header/ManOfMatchTitle", "man-of-the-match" };
		for (int i = 0; i < labels.Length; i += 2)
			transform.Find(labels[i]).GetComponent<Text>().text = Translation.GetText(labels[i + 1]);
		transform.Find("Events/ScrollView/Content/EventRow").gameObject.SetActive(false);

		// The button path differs between desktop and mobile; a view without the button skips the
		// wiring.
		Transform continueBtn = transform.Find(Game.isDesktop ? "Continue/ContinueBtn" : "TopPanel/ContinueBtn");
		if (continueBtn != null)
		{
			Button button = continueBtn.GetComponent<Button>();
			// Old listeners are removed first, so calling Init again does not make one click run
			// the handler several times.
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(delegate
			{
				// The report is marked as closed before the screen changes.
				Game.instance.matchReportVisible = false;
				UI.GetInstance().ChangeScreen((int)UI.Screens.OVERVIEWSCREEN);
			});
		}
	}

	public void DrawMatchReport(Fixture fixture)
	{
		Transform header = transform.Find("Header");
		header.Find("Competition").GetComponent<Text>().text = Helpers.getCompetitionName(fixture.competitiontype, fixture.competitionid);
		header.Find("Date").GetComponent<Text>().text = fixture.Time.ToString("dd/MM/yyyy");
		header.Find("Stadium").GetComponent<Text>().text = StadiumData.GetName(fixture.stadiumid);
		// "N0" adds group separators and no decimals in the current culture; for example 12345
		// becomes "12,345" in an English culture.
		header.Find("Attendance").GetComponent<Text>().text = fixture.attendance.ToString("N0");
		header.Find("HomeName").GetComponent<Text>().text = Club.GetName(fixture.clubid[0]);
		header.Find("AwayName").GetComponent<Text>().text = Club.GetName(fixture.clubid[1]);
		header.Find("Score").GetComponent<Text>().text = fixture.score[0] + " - " + fixture.score[1];
		// The shootout line appears only when at least one penalty was scored.
		bool shootout = fixture.pen[0] + fixture.pen[1] > 0;
		header.Find("Penalties").gameObject.SetActive(shootout);
		header.Find("Penalties").GetComponent<Text>().text = shootout ? "(" + fixture.pen[0] + " - " + fixture.pen[1] + " " + Translation.GetText("pens") + ")" : string.Empty;
		// A man-of-the-match id of 0 means none was chosen, and the field is left blank.
		header.Find("ManOfMatch").GetComponent<Text>().text = fixture.manofmatch != 0 ? Player.GetName(fixture.manofmatch) : string.Empty;
		for (int side = 0; side < 2; side++)
		{
			// Side 0 is the home club and side 1 the away club, as in every per-side array.
			string logo = Game.instance.g_ClubData[fixture.clubid[side]].LogoFilename;
			StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(logo), logo, header.Find(side == 0 ? "HomeLogo" : "AwayLogo").GetComponent<Image>(), Game.instance.cachedClubImages, "SM2018_club_image_cache", "https://s3.cn-north-1.amazonaws.com.cn/all-club-imgs/"));
		}

		SetStat("Stats/Possession", fixture.possession[0] + "%", fixture.possession[1] + "%");
		SetStat("Stats/ShotsOnGoal", fixture.shotsongoal[0].ToString(), fixture.shotsongoal[1].ToString());
		SetStat("Stats/ShotsOnTarget", fixture.shotsontarget[0].ToString(), fixture.shotsontarget[1].ToString());
		SetStat("Stats/Corners", fixture.corners[0].ToString(), fixture.corners[1].ToString());

		DrawEvents(fixture);
	}

	// Events in minute order; an own goal (type 4) counts for the other side, a penalty is type 1.
	void DrawEvents(Fixture fixture)
	{
		// Each entry pairs a minute with its event, so the mixed event kinds can be sorted
		// together.
		List<KeyValuePair<int, object>> events = new List<KeyValuePair<int, object>>();
		foreach (Goal goal in fixture.goal)
			events.Add(new KeyValuePair<int, object>(goal.time, goal));
		foreach (GameEvent card in fixture.yellow)
			events.Add(new KeyValuePair<int, object>(card.time, card));
		foreach (GameEvent card in fixture.red)
			events.Add(new KeyValuePair<int, object>(card.time, card));
		foreach (Sub sub in fixture.sub)
			events.Add(new KeyValuePair<int, object>(sub.time, sub));
		// List.Sort is not stable, so events that share a minute may appear in any order among
		// themselves.
		events.Sort((a, b) => a.Key.CompareTo(b.Key));

		Transform content = transform.Find("Events/ScrollView/Content");
		GameObject template = content.Find("EventRow").gameObject;
		// The template is kept and only the clones are destroyed; it stays hidden because Init
		// deactivated it.
		foreach (Transform child in content)
		{
			if (child.gameObject != template)
				Destroy(child.gameObject);
		}
		foreach (KeyValuePair<int, object> item in events)
		{
			string kind, text;
			int side;
			if (item.Value is Sub)
			{
				Sub sub = (Sub)item.Value;
				kind = "Sub";
				// A substitution is placed on the side of the player coming on.
				side = GetSide(fixture, sub.playeronid);
				text = Player.GetName(sub.playeronid) + " (" + Player.GetName(sub.playeroffid) + ")";
			}
			else if (item.Value is Goal)
			{
				Goal goal = (Goal)item.Value;
				kind = "Goal";
				// An own goal is credited to the other side: a home player's own goal gives 1 - 0
				// = 1, so it appears under the away team.
				side = goal.type == 4 ? 1 - GetSide(fixture, goal.playerid) : GetSide(fixture, goal.playerid);
				text = Player.GetName(goal.playerid) + (goal.type == 4 ? " (" + Translation.GetText("og") + ")" : goal.type == 1 ? " (" + Translation.GetText("pen") + ")" : string.Empty);
			}
			else
			{
				GameEvent card = (GameEvent)item.Value;
				// Cards are told apart by which list holds them, since yellow and red cards share
				// the same type.
				kind = fixture.red.Contains(card) ? "Red" : "Yellow";
				side = GetSide(fixture, card.playerid);
				text = Player.GetName(card.playerid);
			}
			GameObject row = Instantiate(template, content, false);
			row.transform.localScale = template.transform.localScale;
			// A row name is the event kind and minute, for example "Goal 67".
			row.name = kind + " " + item.Key;
			Transform home = row.transform.Find("HomeEvent");
			Transform away = row.transform.Find("AwayEvent");
			home.gameObject.SetActive(side == 0);
			away.gameObject.SetActive(side == 1);
			Transform shown = side == 0 ? home : away;
			shown.Find("Minute").GetComponent<Text>().text = item.Key + "'";
			shown.Find("Text").GetComponent<Text>().text = text;
			// Only the icon whose name matches the event kind is shown.
			foreach (string icon in new string[] { "Goal", "Yellow", "Red", "Sub" })
				shown.Find(icon).gameObject.SetActive(icon == kind);
			row.SetActive(true);
		}
	}

	// 0 when the player is in the home line-up (tm1), else 1.
	static int GetSide(Fixture fixture, int playerID)
	{
		// Any player not found in the home line-up counts as away, including an id that is in
		// neither line-up.
		return Array.IndexOf(fixture.tm1_playerid, playerID) != -1 ? 0 : 1;
	}

	void SetStat(string path, string home, string away)
	{
		// Each stat object holds a Home and an Away text child.
		transform.Find(path + "/Home").GetComponent<Text>().text = home;
		transform.Find(path + "/Away").GetComponent<Text>().text = away;
	}
}
