/*
 * Builds and switches the three tabs of the manager screen: a season-by-season career history, a
 * trophy cabinet and board, fan and media approval ratings. InitManagerScreen must run first,
 * because it caches the three tab content objects that every other method uses, wires the tab
 * buttons and builds the history rows and trophy cabinet once. Each Show method then activates one
 * content object, hides the other two, refreshes that tab's data and sets its localized labels.
 * All figures are read from Game.instance.ManagedProfile and Game.instance.g_trophies when each
 * method runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;
using UnityEngine.SceneManagement;

public class ManagerScreen : MonoBehaviour {

	/// <summary>
	/// Root objects of the history, trophy and approval tabs, found under the manager screen by
	/// InitManagerScreen; until it runs they are null and every other method would fail on them.
	/// </summary>
	private GameObject profileContent, trophyContent, boardConfidenceContent;

	public enum ScreenTypes {
		Profile,
		Trophies,
		Board
	};
		
	/// <summary>
	/// Sets up the manager screen object taken from UI.screens. The three content fields are
	/// assigned before the cabinet and history are built, since those builders look up their
	/// template rows inside them. The tab buttons call the same Show methods that DrawManagerScreen
	/// selects.
	/// </summary>
	public void InitManagerScreen()
	{
		ImageController.LoadTrophyImages ();
		GameObject scr = UI.screens[(int)UI.Screens.MANAGERSCREEN];

		scr.transform.Find("Container/ManagerTabs/ProfileTab").GetComponent<Button>().onClick.AddListener(()=> this.ShowProfile());
		scr.transform.Find("Container/ManagerTabs/TrophiesTab").GetComponent<Button>().onClick.AddListener(()=> this.ShowTrophies());
		scr.transform.Find("Container/ManagerTabs/BoardTab").GetComponent<Button>().onClick.AddListener(()=> this.ShowBoardConfidence());

		profileContent = scr.transform.Find("Container/Manager").gameObject;
		trophyContent = scr.transform.Find("Container/Trophies").gameObject;
		boardConfidenceContent = scr.transform.Find("Container/Board").gameObject;

		// PopulateTrophyCabinet must come before ShowEarnedTrophies, because the latter finds each
		// trophy by the object name the former gives its clone.
		PopulateTrophyCabinet ();
		ShowEarnedTrophies ();
		DrawManagerHistory ();

		scr.transform.Find("Container/ManagerTabs/ProfileTab/Text").GetComponent<Text> ().text = Translation.GetText ("history");
		scr.transform.Find("Container/ManagerTabs/TrophiesTab/Text").GetComponent<Text> ().text = Translation.GetText ("trophies");
		scr.transform.Find("Container/ManagerTabs/BoardTab/Text").GetComponent<Text> ().text = Translation.GetText ("board");

		// The boost-ratings panel starts hidden; ShowBoardConfidence only sets its label and never
		// shows it.
		boardConfidenceContent.transform.Find ("CurrentContainer/Panel/BoostRatings").gameObject.SetActive (false);
	}

	/// <summary>
	/// Opens the tab matching the requested type; each of the three enum values maps to one Show
	/// method.
	/// </summary>
	public void DrawManagerScreen(ScreenTypes screen)
	{
		if (screen == ScreenTypes.Profile) {
			ShowProfile ();
		} else if (screen == ScreenTypes.Trophies) {
			ShowTrophies ();
		} else if (screen == ScreenTypes.Board) {
			ShowBoardConfidence ();
		}
	}
		
	/// <summary>
	/// Called from both InitManagerScreen and ShowProfile, so it has to update rows that already
	/// exist rather than add copies.
	/// </summary>
	private void DrawManagerHistory()
	{
		GameObject managerRow = profileContent.transform.Find ("CurrentContainer/ScrollView/ManagerPanel/ManagerRow").gameObject;
		// Clubs are walked in reverse of CareerHistory's order, and each new row is moved to
		// sibling index 0, so the row added last ends up at the top of the list.
		foreach (var item in Game.instance.ManagedProfile.CareerHistory.Reverse()) {
			foreach(var season in item.Value.seasonHistory) {
				string s = season.Key + Club.GetName(item.Key);
				GameObject seasonPanel;
				// A row is named season key plus club name, for example "2" + "Leeds" gives
				// "2Leeds". If an object of that name exists anywhere in the scene it is reused
				// and its texts overwritten; otherwise the hidden template row is cloned under the
				// same parent.
				if (GameObject.Find (s) == null) {
					seasonPanel = Instantiate (managerRow, managerRow.transform.parent);
					seasonPanel.transform.SetSiblingIndex (0);
					seasonPanel.transform.name = s;
					seasonPanel.SetActive (true);
				} else {
					seasonPanel = GameObject.Find (s);
				}
				seasonPanel.transform.Find ("ManagerContent/SeasonName").GetComponent<Text> ().text = season.Key;
				seasonPanel.transform.Find ("ManagerContent/ClubName").GetComponent<Text> ().text = Club.GetName (item.Key);
				seasonPanel.transform.Find ("ManagerContent/Locationdetails/CountryFlag").GetComponent<Image> ().sprite = ImageController.GetCountryFlag (CountryData.GetCode(Club.GetCountryDataID(item.Key)));
				seasonPanel.transform.Find ("ManagerContent/WinDetails").GetComponent<Text> ().text = season.Value.wins.ToString ();
				seasonPanel.transform.Find ("ManagerContent/DrawDetails").GetComponent<Text> ().text = season.Value.draws.ToString ();
				seasonPanel.transform.Find ("ManagerContent/LossDetails").GetComponent<Text> ().text = season.Value.loses.ToString ();
				// Win rate is wins over games played as a percentage with two decimals, for
				// example 7 wins from 12 games gives "58.33%". Zero games played shows "0%" and
				// never divides.
				seasonPanel.transform.Find ("ManagerContent/WinPercentDetails").GetComponent<Text> ().text = season.Value.gamesPlayed > 0 ? ((float)season.Value.wins/(float)season.Value.gamesPlayed*100).ToString("n2") + "%" : "0%";
				// Each season row shows the same number: playerWonCount summed over every trophy
				// in g_trophies.
				seasonPanel.transform.Find ("ManagerContent/TrophiesDetails").GetComponent<Text> ().text = Game.instance.g_trophies.Sum ((i)=>i.Value.playerWonCount).ToString();
			}
		}
		// The template row is hidden after cloning so it never shows as an empty season.
		managerRow.SetActive (false);
	}

	/// <summary>
	/// Clones the template cabinet entry once per trophy and names the clone after trophyName,
	/// which is the path segment ShowEarnedTrophies relies on. It does not look for existing
	/// clones, so calling it again would add a second set.
	/// </summary>
	private void PopulateTrophyCabinet()
	{
		GameObject trophyCabinet = trophyContent.transform.Find ("CurrentContainer/TrophiesViewport/TrophiesContainer/TrophyCabinet").gameObject;
		foreach (var item in Game.instance.g_trophies) {
			GameObject trophy = Instantiate (trophyCabinet, trophyCabinet.transform.parent, false);
			trophy.transform.name = item.Value.trophyName;
			trophy.transform.Find("Trophy").GetComponent<Image>().sprite = ImageController.trophyImgs [item.Value.trophyID];
			trophy.transform.Find ("TrophyName").GetComponent<Text> ().text = item.Value.trophyName;
			trophy.SetActive (true);
		}
		// The template entry is hidden so only the generated trophies are visible.
		trophyCabinet.SetActive (false);
	}

	private void ShowEarnedTrophies()
	{
		foreach (var item in Game.instance.g_trophies) {
			// A trophy never won gets its image tinted with the colour parsed from this hex
			// string; won trophies keep their image colour. The times-won count is written for
			// every trophy, including zero.
			if (item.Value.playerWonCount == 0) {
				trophyContent.transform.Find ("CurrentContainer/TrophiesViewport/TrophiesContainer/" + item.Value.trophyName + "/Trophy").GetComponent<Image> ().color = Helpers.HexToColour ("000000FF");
			}
			trophyContent.transform.Find ("CurrentContainer/TrophiesViewport/TrophiesContainer/" + item.Value.trophyName + "/TrophyTimesWon").GetComponent<Text> ().text = item.Value.playerWonCount.ToString ();
		}
	}

	private void DrawBoardConfidence()
	{
		GameObject boardProgressBar = boardConfidenceContent.transform.Find ("CurrentContainer/Panel/Board/PercentageBar").gameObject;
		GameObject fanProgressBar = boardConfidenceContent.transform.Find ("CurrentContainer/Panel/Fan/PercentageBar").gameObject;
		GameObject mediaProgressBar = boardConfidenceContent.transform.Find ("CurrentContainer/Panel/Media/PercentageBar").gameObject;
		boardProgressBar.GetComponent<ProgressBar> ().maxAmount = 100;
		fanProgressBar.GetComponent<ProgressBar> ().maxAmount = 100;
		mediaProgressBar.GetComponent<ProgressBar> ().maxAmount = 100;
        // Season stats for the club the user manages now; the lookups assume both the club and the
        // current season already have entries.
        var seasonStats = Game.instance.ManagedProfile.CareerHistory[Game.GetCurrentUserClubID()].seasonHistory;

        // Ratings are only filled in once the current season has at least 8 games played, or when
        // the current season is not the first key in this club's seasonHistory. Otherwise the bars
        // and their texts keep whatever they last held.
        if ( 
			seasonStats[Game.instance.g_season.SeasonID].gamesPlayed >= 8 || 
			Game.instance.g_season.SeasonID != seasonStats.Keys.First()
			) 
		{
			// Each confidence value is capped at the bar's maximum of 100, so 130 shows as a full
			// bar; values below 100 pass through unchanged.
			boardProgressBar.GetComponent<ProgressBar> ().currentAmount = (float)Game.instance.ManagedProfile.boardConfidence <= 100 ? (float)Game.instance.ManagedProfile.boardConfidence : 100;
			fanProgressBar.GetComponent<ProgressBar> ().currentAmount = (float)Game.instance.ManagedProfile.fansConfidence <= 100 ? (float)Game.instance.ManagedProfile.fansConfidence : 100;
			mediaProgressBar.GetComponent<ProgressBar> ().currentAmount = (float)Game.instance.ManagedProfile.mediaConfidence <= 100 ? (float)Game.instance.ManagedProfile.mediaConfidence : 100;

			// The amount is cast to int before dividing by the 100 maximum and multiplying back,
			// so the fraction is dropped: 67.8 shows as "67%".
			boardProgressBar.transform.Find ("Text").GetComponent<Text> ().text = ( (int)boardProgressBar.GetComponent<ProgressBar> ().currentAmount / (float)boardProgressBar.GetComponent<ProgressBar> ().maxAmount ) * 100 + "%";
			fanProgressBar.transform.Find ("Text").GetComponent<Text> ().text = ( (int)fanProgressBar.GetComponent<ProgressBar> ().currentAmount / (float)fanProgressBar.GetComponent<ProgressBar> ().maxAmount ) * 100 + "%";
			mediaProgressBar.transform.Find ("Text").GetComponent<Text> ().text = ( (int)mediaProgressBar.GetComponent<ProgressBar> ().currentAmount / (float)mediaProgressBar.GetComponent<ProgressBar> ().maxAmount ) * 100 + "%";
		}
	}

	/// <summary>
	/// Refreshes the history rows each time the tab opens, so results recorded since the last visit
	/// appear.
	/// </summary>
	private void ShowProfile()
	{
		trophyContent.SetActive (false);
		profileContent.SetActive (true);
		boardConfidenceContent.SetActive (false);
		DrawManagerHistory ();

		profileContent.transform.Find ("CurrentContainer/ManagerHeaders/SeasonHeader").GetComponent<Text> ().text = Translation.GetText ("gn-Season");
		profileContent.transform.Find ("CurrentContainer/ManagerHeaders/ClubHeader").GetComponent<Text> ().text = Translation.GetText ("club");
		profileContent.transform.Find ("CurrentContainer/ManagerHeaders/LocationHeader").GetComponent<Text> ().text = Translation.GetText ("country");
		profileContent.transform.Find ("CurrentContainer/ManagerHeaders/WinHeader").GetComponent<Text> ().text = Translation.GetText ("w");
		profileContent.transform.Find ("CurrentContainer/ManagerHeaders/DrawsHeader").GetComponent<Text> ().text = Translation.GetText ("d");
		profileContent.transform.Find ("CurrentContainer/ManagerHeaders/LossHeader").GetComponent<Text> ().text = Translation.GetText ("l");
		profileContent.transform.Find ("CurrentContainer/ManagerHeaders/VerdictHeader").GetComponent<Text> ().text = Translation.GetText ("w") + " %";
		profileContent.transform.Find ("CurrentContainer/ManagerHeaders/TrophiesHeader").GetComponent<Text> ().text = Translation.GetText ("trophies");
	}

	private void ShowTrophies()
	{
		profileContent.SetActive (false);
		trophyContent.SetActive (true);
		boardConfidenceContent.SetActive (false);
		ShowEarnedTrophies ();

		trophyContent.transform.Find ("CurrentContainer/Trophies Heading/TrophiesHeader").GetComponent<Text> ().text = Translation.GetText ("trophies");
	}

	private void ShowBoardConfidence()
	{
		profileContent.SetActive (false);
		trophyContent.SetActive (false);
		boardConfidenceContent.SetActive (true);
		DrawBoardConfidence ();

		boardConfidenceContent.transform.Find ("CurrentContainer/SeasonHeading/TrophiesHeader").GetComponent<Text> ().text = Translation.GetText ("approval-ratings");
		boardConfidenceContent.transform.Find ("CurrentContainer/Panel/Board/BoardApproval/Text").GetComponent<Text> ().text = Translation.GetText ("board-approval");
		boardConfidenceContent.transform.Find ("CurrentContainer/Panel/Board/Info").GetComponent<Text> ().text = GetBoardText (Game.instance.ManagedProfile.boardConfidence);
		boardConfidenceContent.transform.Find ("CurrentContainer/Panel/Fan/FanApproval/Text").GetComponent<Text> ().text = Translation.GetText ("fans-approval");
		boardConfidenceContent.transform.Find ("CurrentContainer/Panel/Fan/Info").GetComponent<Text> ().text = GetFanText (Game.instance.ManagedProfile.fansConfidence);
		boardConfidenceContent.transform.Find ("CurrentContainer/Panel/Media/MediaApproval/Text").GetComponent<Text> ().text = Translation.GetText ("media-approval");
		boardConfidenceContent.transform.Find ("CurrentContainer/Panel/Media/Info").GetComponent<Text> ().text = GetMediaText (Game.instance.ManagedProfile.mediaConfidence);
		boardConfidenceContent.transform.Find ("CurrentContainer/Panel/BoostRatings/Text").GetComponent<Text> ().text = Translation.GetText ("boost-rating");
	}

	/// <summary>
	/// Picks one of six localized verdicts by band: below 20, 20 to under 30, 30 to under 45, 45 to
	/// under 55, 55 to under 75, and 75 or more. For example 50 falls in the fourth band. The raw
	/// confidence is passed in, not the value capped at 100.
	/// </summary>
	private string GetBoardText(double boardCon)
	{
		if (boardCon < 20) {
			return Translation.GetText ("board-approval-1-a");
		} else if (boardCon >= 20 && boardCon < 30) {
			return Translation.GetText ("board-approval-2");
		} else if (boardCon >= 30 && boardCon < 45) {
			return Translation.GetText ("board-approval-3");
		} else if (boardCon >= 45 && boardCon < 55) {
			return Translation.GetText ("board-approval-4");
		} else if (boardCon >= 55 && boardCon < 75) {
			return Translation.GetText ("board-approval-5");
		}

		return Translation.GetText ("board-approval-6");
	}

	/// <summary>
	/// Same six-band scheme as the board text, with limits at 25, 45, 55, 65 and 80; for example 70
	/// gives the fifth fan verdict.
	/// </summary>
	private string GetFanText(double fanCon)
	{
		if (fanCon < 25) {
			return Translation.GetText ("fan-approval-1");
		} else if (fanCon >= 25 && fanCon < 45) {
			return Translation.GetText ("fan-approval-2");
		} else if (fanCon >= 45 && fanCon < 55) {
			return Translation.GetText ("fan-approval-3");
		} else if (fanCon >= 55 && fanCon < 65) {
			return Translation.GetText ("fan-approval-4");
		} else if (fanCon >= 65 && fanCon < 80) {
			return Translation.GetText ("fan-approval-5");
		}

		return Translation.GetText ("fan-approval-6");
	}

	/// <summary>
	/// Uses the same limits as the fan text, with the media keys.
	/// </summary>
	private string GetMediaText(double mediaCon)
	{
		if (mediaCon < 25) {
			return Translation.GetText ("media-approval-1");
		} else if (mediaCon >= 25 && mediaCon < 45) {
			return Translation.GetText ("media-approval-2");
		} else if (mediaCon >= 45 && mediaCon < 55) {
			return Translation.GetText ("media-approval-3");
		} else if (mediaCon >= 55 && mediaCon < 65) {
			return Translation.GetText ("media-approval-4");
		} else if (mediaCon >= 65 && mediaCon < 80) {
			return Translation.GetText ("media-approval-5");
		}

		return Translation.GetText ("media-approval-6");
	}
}
