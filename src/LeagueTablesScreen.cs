/*
 * Draws one league's table from a league id: the current season's League gives the order and the
 * records, and when the season has no such league the static club list is shown with zeroed
 * records instead. Old rows are destroyed and new ones cloned from the template, the headings are
 * translated on every draw, and each row's badge is queued as a LeagueImageRequest. All badges are
 * then loaded by one coroutine after the loop, while the league logo loads on its own through
 * LoadImage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The league table screen (UI screens 12 and 33): one row per club in table order, cloned from
/// the hidden "LeagueTable/ScrollView/Content/LeagueTableRow"; a row opens the club. A league that
/// is not played this season lists its clubs with empty records.
/// </summary>
public class LeagueTablesScreen : MonoBehaviour
{
	/// <summary>
	/// A club badge for Game.GetLeagueTableImages to load into a table row.
	/// </summary>
	public class LeagueImageRequest
	{
		public string fileURL;
		public string filename;
		public Image image;
	}

	public void drawLeagueTablesScreen(int leagueId)
	{
		Game game = Game.instance;
		LeagueData leagueData = game.g_LeagueData[leagueId];
		League league = Helpers.GetLeagueFromSeason(leagueId);
		int managedClubID = Game.GetCurrentUserClubID();

		transform.Find("Headings/Title").GetComponent<Text>().text = LeagueData.GetName(leagueId);
		StartCoroutine(game.LoadImage(Helpers.GetLeagueImageUrl(leagueData.PhotoFilename), leagueData.PhotoFilename, transform.Find("Headings/LeagueLogo").GetComponent<Image>(), game.cachedLeagueImages, "SM2018_league_image_cache", "https://s3.cn-north-1.amazonaws.com.cn/all-league-imgs/"));
		Transform header = transform.Find("LeagueTable/Header");
		// Pairs of child name and translation key; the loop steps by two, so "games-played" gets
		// the text for "p". A new column needs both entries, in that order.
		string[] headings = { "position", "position", "ClubName", "club", "games-played", "p", "games-won", "w", "games-drawn", "d", "games-lost", "l",
			"goals-for", "gf", "goals-against", "ga", "goal-difference", "gd", "points", "pts", "form", "form" };
		for (int h = 0; h < headings.Length; h += 2)
			header.Find(headings[h]).GetComponent<Text>().text = Translation.GetText(headings[h + 1]);

		Transform content = transform.Find("LeagueTable/ScrollView/Content");
		GameObject template = content.Find("LeagueTableRow").gameObject;
		// The template stays inactive so it is never shown, and the destroy loop skips it; each
		// clone is switched on explicitly once it is filled.
		template.SetActive(false);
		// Destroy only takes effect at the end of the frame, so removing children while
		// enumerating them leaves the enumeration intact.
		foreach (Transform child in content)
		{
			if (child.gameObject != template)
				Destroy(child.gameObject);
		}

		List<LeagueImageRequest> imageRequests = new List<LeagueImageRequest>();
		// With no league in this season, the count comes from the whole static ClubIDs list rather
		// than from a trimmed team count.
		int numClubs = league != null ? league.NumClubs : leagueData.ClubIDs.Count;
		for (int pos = 0; pos < numClubs; pos++)
		{
			// The position is mapped through ClubIX to the array index: if ClubIX[0] is 3, the top
			// row shows ClubID[3] and its record.
			int clubID = league != null ? league.ClubID[league.ClubIX[pos]] : leagueData.ClubIDs[pos];
			GameObject row = Instantiate(template, content, false);
			row.transform.localScale = template.transform.localScale;
			row.name = "Club " + clubID;
			// DrawRow receives the array index, not the table position.
			if (league != null)
				DrawRow(row.transform, league, league.ClubIX[pos]);
			else
			{
				foreach (string column in new string[] { "games-played", "games-won", "games-drawn", "games-lost", "goals-for", "goals-against", "goal-difference", "points" })
					row.transform.Find(column).GetComponent<Text>().text = "0";
				row.transform.Find("form").GetComponent<Text>().text = string.Empty;
			}
			// Positions are shown starting from 1, following table order.
			row.transform.Find("position").GetComponent<Text>().text = (pos + 1).ToString();
			row.transform.Find("ClubName").GetComponent<Text>().text = Club.GetName(clubID);
			row.GetComponent<Image>().color = clubID == managedClubID ? (Color)new Color32(0x91, 0xba, 0xdb, 0xff) : (Color)new Color32(0xff, 0xff, 0xff, 0x88);
			// clubID is declared inside the loop, so each row's delegate captures its own club.
			row.GetComponent<Button>().onClick.AddListener(delegate { UI.GetInstance().DrawClubScreen(clubID); });
			row.SetActive(true);

			LeagueImageRequest request = new LeagueImageRequest();
			request.filename = game.g_ClubData[clubID].LogoFilename;
			request.fileURL = Helpers.GetClubImageUrl(request.filename);
			request.image = row.transform.Find("logo").GetComponent<Image>();
			imageRequests.Add(request);
		}
		// The badges are loaded in one batch, after every row exists, using the club image cache.
		StartCoroutine(game.GetLeagueTableImages(imageRequests, game.cachedClubImages, "SM2018_club_image_cache"));
	}

	// Record of the club at index ix of the league's arrays; the form shows the last five results.
	static void DrawRow(Transform row, League league, int ix)
	{
		// Losses are not stored but derived: 10 played, 6 won and 2 drawn give 2 lost.
		int lost = league.GamesPld[ix] - league.GamesWon[ix] - league.GamesDrawn[ix];
		string form = league.Form[ix] ?? string.Empty;
		row.Find("games-played").GetComponent<Text>().text = league.GamesPld[ix].ToString();
		row.Find("games-won").GetComponent<Text>().text = league.GamesWon[ix].ToString();
		row.Find("games-drawn").GetComponent<Text>().text = league.GamesDrawn[ix].ToString();
		row.Find("games-lost").GetComponent<Text>().text = lost.ToString();
		row.Find("goals-for").GetComponent<Text>().text = league.GoalsFor[ix].ToString();
		row.Find("goals-against").GetComponent<Text>().text = league.GoalsAgainst[ix].ToString();
		row.Find("goal-difference").GetComponent<Text>().text = (league.GoalsFor[ix] - league.GoalsAgainst[ix]).ToString();
		// Three points for a win and one for a draw: 6 wins and 2 draws give 20.
		row.Find("points").GetComponent<Text>().text = (league.GamesWon[ix] * 3 + league.GamesDrawn[ix]).ToString();
		// Only the last five characters are kept: "WWDLWL" is shown as "WDLWL".
		row.Find("form").GetComponent<Text>().text = form.Length > 5 ? form.Substring(form.Length - 5) : form;
	}
}
