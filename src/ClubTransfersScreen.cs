/*
 * Fills the club transfers screen, for the managed club or any other club, with one row per
 * completed transfer in four tabs: transfers in, transfers out, loans in and loans out.
 * DrawClubTransfers picks the screen and calls resetScreen, which destroys earlier rows and clears
 * the tab maps. It then calls InitNavBar to rebuild those maps and hook the tab buttons, and only
 * after that draws rows, because drawPlayerRow looks up its container in TabsContents. Clicking a
 * tab button runs switchTabs, which shows one container and updates the TabsBlue selection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class ClubTransfersScreen : MonoBehaviour {

	// VARIABLE AND INFOMATION DECLARATION

	private GameObject clubTransfersScreen;
	private GameObject NavBar;

	/// <summary>
	/// Keys for the three dictionaries below; every draw adds all four values to each map.
	/// </summary>
	private enum ClubTransfersTabs {TransfersIn, TransfersOut, LoansIn, LoansOut};

	private Dictionary<ClubTransfersTabs, GameObject> TabsContents = new Dictionary<ClubTransfersTabs, GameObject>(); // the content panels

	private Dictionary<ClubTransfersTabs, GameObject> TabButtons = new Dictionary<ClubTransfersTabs, GameObject>(); // the tab buttons
	
	/// <summary>
	/// Set true when a row is drawn into that tab; any tab still false after the loop shows its
	/// NoPlayerInfo panel.
	/// </summary>
	private Dictionary<ClubTransfersTabs, bool> tabRowsFound = new Dictionary<ClubTransfersTabs, bool>(); // track if players found in tabs for no data screen

	// FUNCTION DECLARATION

	public void DrawClubTransfers(int clubid = 0) {
		
		Game game = Game.instance;

		Translation.TranslateClubTransfersScreen(this.gameObject); // Translate generic cells

		// A clubid of 0 means the managed club: DrawClubTransfers() reads ManagedClub[0].ClubID
		// and uses the own-club screen, while DrawClubTransfers(57) lists club 57 on the
		// world-club screen.
		int clubID = (clubid == 0 ? game.ManagedClub[0].ClubID : clubid);

		if (clubid == 0) { // Draw own club's transfers
			clubTransfersScreen = UI.screens[(int)UI.Screens.CLUBTRANSFERSSCREEN];
		} else { // Draw world clubs transfers
			clubTransfersScreen = UI.screens[(int)UI.Screens.WORLDCLUBTRANSFERSSCREEN];
		}

		NavBar = clubTransfersScreen.transform.Find("ClubTransferButtons").gameObject;

		// resetScreen must run before InitNavBar, because InitNavBar fills the maps with Add,
		// which throws on a key already present.
		resetScreen();

		InitNavBar();

		// Get trasfers lists
		List<Transfer> clubTransfersCompleted = Transfers.getClubTransfersCompleted(clubID, true);

		// For each transfer
		for(int i = 0; i < clubTransfersCompleted.Count; i++)
		{
			Transfer clubTransfer = clubTransfersCompleted [i];

			// Exclude proposals and smart negotiate
			if (clubTransfer.Amount == -2 || clubTransfer.Amount == -3) {
				continue;
			}

			// Only the first entry of PlayersIn is shown for a transfer.
			int playerID = clubTransfer.PlayersIn[0];
			int importantClubID = clubTransfer.ClubIDNew;
			int otherClubID = clubTransfer.ClubIDOld;

			DateTime transferDate;
			if (clubTransfer.Date == DateTime.MinValue)
			{
				transferDate = Game.instance.StartDate;
			}		
			else
			{
				transferDate = clubTransfer.Date;
			}

			// If the new club is this club, the transfer is incoming and its row names the old
			// club. If the old club is this club, it is outgoing and names the new club. A
			// transfer matching neither is not drawn. An amount of -1 sends it to the loans tab
			// rather than the transfers tab.
			if (importantClubID == clubID) { // Into the world club / self

				if (clubTransfer.Amount == -1) { // Loan

					drawPlayerRow(ClubTransfersTabs.LoansIn, playerID, otherClubID, clubTransfer.Amount);

					tabRowsFound[ClubTransfersTabs.LoansIn] =  true;

				} else { // Buy

					drawPlayerRow(ClubTransfersTabs.TransfersIn, playerID, otherClubID, clubTransfer.Amount);

					tabRowsFound[ClubTransfersTabs.TransfersIn] = true;
				}

			} else if (otherClubID == clubID) { // Out of the world club

				if (clubTransfer.Amount == -1) { // Loan

					drawPlayerRow(ClubTransfersTabs.LoansOut, playerID, importantClubID, clubTransfer.Amount);

					tabRowsFound[ClubTransfersTabs.LoansOut] = true;

				} else { // Sold

					drawPlayerRow(ClubTransfersTabs.TransfersOut, playerID, importantClubID, clubTransfer.Amount);

					tabRowsFound[ClubTransfersTabs.TransfersOut] = true;
				}
			}
		}

		// Show empty info on tabs
		foreach (ClubTransfersTabs tab in TabsContents.Keys) { // Loop each tab
			if (!tabRowsFound [tab]) {
				
				TabsContents [tab].transform.Find ("ScrollView/TransferPanel/NoPlayerInfo").gameObject.SetActive (true);
			}
		}

	}

	// Clean up

	private void resetScreen() {
		// On the first draw the maps are still empty, so nothing is destroyed; later draws walk
		// the containers that the previous InitNavBar stored.
		foreach (ClubTransfersTabs tab in TabsContents.Keys) { // Loop each tab

			TabsContents[tab].transform.Find ("ScrollView/TransferPanel/NoPlayerInfo").gameObject.SetActive (false); // Hide empty info

			int totalPlayerRows = TabsContents[tab].transform.Find ("ScrollView/TransferPanel").childCount;

			// Children 0 and 1 of TransferPanel are kept, and drawPlayerRow appends its rows after
			// them, so each child from index 2 on is destroyed. childCount is read once before the
			// loop, and Destroy takes effect only at the end of the frame, so the indices stay
			// valid during the loop.
			for (int i = 2; i < totalPlayerRows; i++) { // Loop each row

				GameObject option = TabsContents[tab].transform.Find ("ScrollView/TransferPanel").GetChild (i).gameObject;

				GameObject.Destroy (option);
			}
		}

		// Fresh maps drop the entries for the previous screen, which may be the other of the two
		// screens DrawClubTransfers can pick.
		tabRowsFound = new Dictionary<ClubTransfersTabs, bool>();
		TabButtons = new Dictionary<ClubTransfersTabs, GameObject>();
		TabsContents = new Dictionary<ClubTransfersTabs, GameObject>();
	}

	// Nav Bar

	private void InitNavBar() {
		
		tabRowsFound.Add (ClubTransfersTabs.TransfersIn, false);
		tabRowsFound.Add (ClubTransfersTabs.TransfersOut, false);
		tabRowsFound.Add (ClubTransfersTabs.LoansIn, false);
		tabRowsFound.Add (ClubTransfersTabs.LoansOut, false);

		TabButtons.Add (ClubTransfersTabs.TransfersIn, NavBar.transform.Find ("TransfersIn").gameObject);
		TabButtons.Add (ClubTransfersTabs.TransfersOut, NavBar.transform.Find ("TransfersOut").gameObject);
		TabButtons.Add (ClubTransfersTabs.LoansIn, NavBar.transform.Find ("LoansIn").gameObject);
		TabButtons.Add (ClubTransfersTabs.LoansOut, NavBar.transform.Find ("LoansOut").gameObject);

		TabsContents.Add (ClubTransfersTabs.TransfersIn, clubTransfersScreen.transform.Find("TransfersInContainer").gameObject);
		TabsContents.Add (ClubTransfersTabs.TransfersOut, clubTransfersScreen.transform.Find("TransfersOutContainer").gameObject);
		TabsContents.Add (ClubTransfersTabs.LoansIn, clubTransfersScreen.transform.Find("LoanInContainer").gameObject);
		TabsContents.Add (ClubTransfersTabs.LoansOut, clubTransfersScreen.transform.Find("LoanOutContainer").gameObject);

		foreach (ClubTransfersTabs tabKey in TabsContents.Keys) {
			// Each listener captures its own copy of the key, so clicking a button shows that
			// button's tab.
			ClubTransfersTabs tabEnunerator = tabKey;
			TabButtons [tabKey].GetComponent<Button> ().onClick.AddListener (() => {switchTabs (tabEnunerator);});
		}
	}

	// Draw a player row

	private void drawPlayerRow(ClubTransfersTabs tabID, int playerID, int clubID, int amount)
	{
		// Builds one row by cloning the PlayerRow child of the tab's TransferPanel and filling in
		// the clone. Here clubID is the other club in the transfer, not the club whose screen is
		// drawn.
		GameObject transferContainer = TabsContents [tabID];

		GameObject framePanel = transferContainer.transform.Find ("ScrollView/TransferPanel").gameObject;

		GameObject rowPlayer = framePanel.transform.Find ("PlayerRow").gameObject;

		GameObject playerPanel = Instantiate (rowPlayer); 
		playerPanel.transform.SetParent (framePanel.transform);
		// SetParent keeps world position by default, which can change the clone's local scale, so
		// the template's local scale is copied back.
		playerPanel.transform.localScale = (rowPlayer.transform.localScale);
		// The clone is activated explicitly because the template it copies may be inactive.
		playerPanel.SetActive(true);

		playerPanel.name = "player " + playerID;

		// Position
		Color positionColour = Player.GetPositionColour(playerID);
		playerPanel.transform.Find("PlayerContent/POSImage").GetComponent<Image>().color = positionColour;
		playerPanel.transform.Find("PlayerContent/PlayerPos").GetComponent<Text>().color = positionColour;
		playerPanel.transform.Find("PlayerContent/PlayerPos").GetComponent<Text>().text = Helpers.GetPlayerPositionString(Player.GetPosition(playerID, true));

		// Name
		playerPanel.transform.Find("PlayerContent/PlayerName").GetComponent<Text>().text = Player.GetName(playerID, false);

		// Flag
		playerPanel.transform.Find("PlayerContent/PlayerNation").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode(PlayerData.GetCountryDataID(playerID)));

		// ClubToFrom
		playerPanel.transform.Find("PlayerContent/ClubToFrom").GetComponent<Text>().text = Club.GetName(clubID);

		// Age
		playerPanel.transform.Find("PlayerContent/PlayerAge").GetComponent<Text>().text = ""+Player.GetAge(playerID);

		// Amount, basically
		if (amount == -1) {
			// Negative amounts map to fixed labels: -1 and -2 show the translated loan text, -3
			// the youth text and -4 an untranslated label. Any other value, such as a fee of
			// 2500000, is formatted by Helpers.GetValueText.
			playerPanel.transform.Find("PlayerContent/PlayerValue").GetComponent<Text>().text = Translation.GetText("loan");
		} else if (amount == -2) {
			playerPanel.transform.Find("PlayerContent/PlayerValue").GetComponent<Text>().text = Translation.GetText("loan");
		} else if (amount == -3) {
			playerPanel.transform.Find("PlayerContent/PlayerValue").GetComponent<Text>().text = Translation.GetText("youth");
		} else if (amount == -4) {
			playerPanel.transform.Find("PlayerContent/PlayerValue").GetComponent<Text>().text = "Retired";
		} else {
			playerPanel.transform.Find("PlayerContent/PlayerValue").GetComponent<Text>().text = Helpers.GetValueText(amount, true);
		}

		// Player row button
		playerPanel.GetComponent<Button>().onClick.AddListener(() => { ModalController.Instance().ShowPlayerProfileModal(playerID); });
	}

	// Show the selected tab and hide the others

	private void switchTabs(ClubTransfersTabs tabToShow) {
		
		foreach (ClubTransfersTabs tab in TabsContents.Keys) {
			
			GameObject tabContainer = TabsContents [tab];

			// Only the container for tabToShow stays active; its button is marked selected on
			// TabsBlue and every other button is unselected.
			if (tab == tabToShow) {
				tabContainer.SetActive (true);

				NavBar.GetComponent<TabsBlue> ().SelectTab (TabButtons [tab]);
			} else {
				tabContainer.SetActive (false);

				NavBar.GetComponent <TabsBlue>().UnselectTab (TabButtons [tab]);
			}
		}
	}
}
