/*
 * Runs the youth academy screen's two tabs. SwitchScreens remembers the chosen tab, shows only
 * that tab's panel, highlights its tab and rebinds both tab buttons, then draws that panel;
 * YouthScreenRefresh redraws whichever tab was last chosen. DrawPlayers rebuilds the player list
 * from scratch on every call by cloning the template row once per promoted youth player, so the
 * list always matches game.g_PromotedYouthPlayers. Drawing the list also resets the new-player
 * count and refreshes the facilities sidebar markers.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The youth academy screen (UI screen 41). Tabs under "Tabs": 0 the academy's players of this
/// season ("YouthPlayers", rows cloned from its hidden "PlayerRow"), 1 the academy's tech tree
/// ("TechTree"). Seeing the players marks the new ones viewed.
/// </summary>
public class YouthScreen : MonoBehaviour
{
	/// <summary>
	/// Starts at 0, so a refresh before any tab is picked draws the players tab.
	/// </summary>
	int currentScreen;

	public void YouthScreenRefresh()
	{
		SwitchScreens(currentScreen);
	}

	public void SwitchScreens(int screen)
	{
		currentScreen = screen;
		transform.Find("YouthPlayers").gameObject.SetActive(screen == 0);
		transform.Find("TechTree").gameObject.SetActive(screen == 1);
		Transform tabs = transform.Find("Tabs");
		tabs.GetComponent<TabsBlue>().TabSelectedIndex(screen);
		// SetButton clears old listeners first, so calling SwitchScreens again never stacks extra
		// click handlers.
		SetButton(tabs.Find("PlayersTab"), delegate { SwitchScreens(0); });
		SetButton(tabs.Find("TechTreeTab"), delegate { SwitchScreens(1); });
		if (screen == 0)
			DrawPlayers(transform.Find("YouthPlayers"));
		else
			FacilitiesOverviewScreen.DrawTechTree(transform.Find("TechTree"), (int)Facilities.FacilitiesTypeId.Academy);
	}

	void DrawPlayers(Transform panel)
	{
		Game game = Game.instance;
		Transform content = panel.Find("ScrollView/Content");
		GameObject template = content.Find("PlayerRow").gameObject;
		// The template stays hidden and is kept out of the clearing loop, so it is never shown as
		// a row and can be cloned on every redraw.
		template.SetActive(false);
		foreach (Transform child in content)
		{
			if (child.gameObject != template)
				Destroy(child.gameObject);
		}
		foreach (int youthPlayer in game.g_PromotedYouthPlayers)
		{
			// A per-row copy of the ID for the profile click listener.
			int playerID = youthPlayer;
			GameObject row = Instantiate(template, content, false);
			row.transform.localScale = template.transform.localScale;
			row.name = "Player" + playerID;
			row.transform.Find("PlayerPos").GetComponent<Text>().text = Helpers.GetPlayerPositionString(Player.GetPosition(playerID, true));
			row.transform.Find("PlayerPos").GetComponent<Text>().color = Player.GetPositionColour(playerID);
			row.transform.Find("PlayerName").GetComponent<Text>().text = Player.GetName(playerID, false);
			row.transform.Find("PlayerAge").GetComponent<Text>().text = Player.GetAge(playerID).ToString();
			row.transform.Find("PlayerNation").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode(PlayerData.GetCountryDataID(playerID)));
			row.transform.Find("PlayerRating").GetComponent<Text>().text = Player.GetRating(playerID).ToString();
			row.transform.Find("PlayerPotential").GetComponent<Text>().text = Player.GetPotential(playerID).ToString();
			row.GetComponent<Button>().onClick.AddListener(delegate { ModalController.Instance().ShowPlayerProfileModal(playerID); });
			row.SetActive(true);
		}
		// "NoPlayers" shows only when there are no promoted players.
		panel.Find("NoPlayers").gameObject.SetActive(game.g_PromotedYouthPlayers.Count == 0);
		panel.Find("Requested").GetComponent<Text>().text = Translation.GetText("youth-players-requested") + ": " + game.g_RequiredYouthPlayer.Count;
		// Opening the list counts as viewing it, so the new-player count goes to zero before the
		// sidebar markers are updated.
		game.g_NewPromotedYouthPlayers = 0;
		UI.GetInstance().UpdateFacilitiesSideBarBlobs();
	}

	static void SetButton(Transform target, UnityAction action)
	{
		Button button = target.GetComponent<Button>();
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(action);
	}
}
