using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The stadium screen (UI screen 43). Tabs under "Tabs": 0 the stadium's main facts
/// ("StadiumMain"), 1 the stadium tech tree ("TechTree"), 2 the eight ring pieces of the stands
/// ("Stadium/Pieces/Piece0".."Piece7", ring positions as in StadiumStaticData; a tap starts a
/// piece's next level).
/// </summary>
public class StadiumScreen : MonoBehaviour
{
	static readonly string[] panels = { "StadiumMain", "TechTree", "Stadium" };
	static readonly string[] tabButtons = { "MainTab", "TechTreeTab", "StadiumTab" };

	// Shows tab screen, drawn from the game's data; with redraw the other tabs are drawn again too
	// (after the stadium changed).
	public void SwitchScreens(int screen, bool redraw)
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
			SetButton(tabButton.transform, delegate { SwitchScreens(tab, false); });
			if (i == screen || redraw)
				DrawPanel(i);
		}
	}

	void DrawPanel(int screen)
	{
		Game game = Game.instance;
		int clubID = game.ManagedClub[game.g_currUser].ClubID;
		if (screen == 0)
		{
			Transform main = transform.Find("StadiumMain");
			int stadiumDataID = Club.GetStadiumDataID(clubID);
			main.Find("Name").GetComponent<Text>().text = StadiumData.GetName(stadiumDataID);
			main.Find("Capacity").GetComponent<Text>().text = StadiumData.GetSize(stadiumDataID).ToString("N0");
			main.Find("Attendance").GetComponent<Text>().text = game.ManagedClub[game.g_currUser].Attendance.ToString("N0");
			Transform construction = main.Find("Construction");
			construction.gameObject.SetActive(game.g_StadiumUpgradeInProgress);
			if (game.g_StadiumUpgradeInProgress)
			{
				construction.Find("Seats").GetComponent<Text>().text = "+" + game.g_BuildingSeats.ToString("N0");
				construction.Find("Finish").GetComponent<Text>().text = game.g_StadiumPieceConstructionFinish.ToString("dd/MM/yyyy");
			}
		}
		else if (screen == 1)
		{
			FacilitiesOverviewScreen.DrawTechTree(transform.Find("TechTree"), (int)Facilities.FacilitiesTypeId.Stadium);
		}
		else
		{
			StadiumPiece[] pieces = Stadium.yourStadium;
			for (int pos = 0; pos < pieces.Length; pos++)
			{
				Transform piece = transform.Find("Stadium/Pieces/Piece" + pos);
				piece.Find("Level").GetComponent<Text>().text = pieces[pos].level.ToString();
				piece.Find("Capacity").GetComponent<Text>().text = StadiumStaticData.GetStadiumPieceCapacity(pieces[pos].level, pos).ToString("N0");
				piece.Find("Roof").gameObject.SetActive(pieces[pos].roof > 0);
				piece.Find("UnderConstruction").gameObject.SetActive(pieces[pos].underConstruction);
				// A tap starts the piece's next level (8 is the top one), one construction at a time.
				int tapped = pos;
				piece.GetComponent<Button>().interactable = !game.g_StadiumUpgradeInProgress && pieces[pos].level < 8;
				SetButton(piece, delegate { Stadium.StartPieceConstruction(tapped); SwitchScreens(2, true); });
			}
		}
	}

	static void SetButton(Transform target, UnityAction action)
	{
		Button button = target.GetComponent<Button>();
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(action);
	}
}
