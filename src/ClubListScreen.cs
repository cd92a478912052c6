/*
 * Rebuilds a league's club list: it clears earlier rows, then clones a hidden template row per
 * club ID, wiring its button to that club's screen, setting the name and starting an asynchronous
 * logo load.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class ClubListScreen : MonoBehaviour
{
	public void drawClubList(int leagueID)
	{
		Game game = Game.instance;

		GameObject gameCanvas = UI.GetInstance().gameCanvas;

		GameObject clubListScreen = gameCanvas.transform.Find("clubListScreen").gameObject;

		GameObject scrollView = clubListScreen.transform.Find("Container/ScrollView").gameObject;

		GameObject clubListAnchor = scrollView.transform.Find("ClubList").gameObject;

		GameObject clubRow = scrollView.transform.Find("ClubList/HelperRow").gameObject;

		LeagueData leagueData = game.g_LeagueData[leagueID];

		clubListScreen.transform.Find("Container/TitlePanel/Text").GetComponent<Text>().text = Translation.GetText("club-search-results");

		int nCount1 = clubListAnchor.transform.childCount;
		// Starts at 1 to keep the first child, which must be the template row; Destroy runs at
		// frame end, so indices stay valid.
		for (int i = 1; i < nCount1; i++)
		{
			GameObject oldStatRow = clubListAnchor.transform.GetChild(i).gameObject;
			Destroy(oldStatRow);
		}

		int cpt = 0;

		foreach (int clubID in leagueData.ClubIDs)
		{
			GameObject newClubRow = Instantiate(clubRow) as GameObject;
			newClubRow.transform.SetParent(clubListAnchor.transform);
			// SetParent keeps the world transform, so the template's local scale and position are
			// copied back.
			newClubRow.transform.localScale = clubRow.transform.localScale;
			newClubRow.transform.localPosition = clubRow.transform.localPosition;

			newClubRow.SetActive(true);

			newClubRow.name = "Club " + clubID;

			// Each foreach iteration captures its own clubID, so every button opens its own club.
			newClubRow.GetComponent<Button>().onClick.AddListener(delegate () { UI.GetInstance().DrawClubScreen(clubID); });

			newClubRow.transform.Find("ClubName").GetComponent<Text>().text = Club.GetName(clubID);

			string logoFilename = Game.instance.g_ClubData[clubID].LogoFilename;
			// The coroutine runs on this component and fills the row's Image once the logo loads.
			base.StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(logoFilename), logoFilename, newClubRow.transform.Find("ClubImage").GetComponent<Image>(), Game.instance.cachedClubImages, "SM2018_club_image_cache", "https://club-images.example/club-imgs/"));

			cpt++;
		}
	}
}
