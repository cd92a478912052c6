using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The managed club's inbox on the overview screen ("OverviewInbox/InboxContainer" on desktop,
/// "OverviewContainer3/Inbox" on mobile): one row per message, newest first, cloned from the
/// hidden "InboxRow". A row opens the message and marks it read. It finds everything through
/// UI.gameCanvas, so it also works as a plain object (OverviewScreen and UI create it with new).
/// </summary>
public class InboxScreen : MonoBehaviour
{
	public void DrawInboxScreen()
	{
		Game game = Game.instance;
		Transform overview = UI.GetInstance().gameCanvas.transform.Find("overviewScreen");
		Transform content = overview.Find(Game.isDesktop ? "OverviewInbox/InboxContainer/ScrollView/Content" : "OverviewContainer3/Inbox/ScrollView/Content");
		GameObject template = content.Find("InboxRow").gameObject;
		template.SetActive(false);
		foreach (Transform child in content)
		{
			if (child.gameObject != template)
				Destroy(child.gameObject);
		}

		List<Message> messages = game.ManagedClub[game.g_currUser].messages;
		int unread = 0;
		for (int i = messages.Count - 1; i >= 0; i--)
		{
			Message message = messages[i];
			GameObject row = Instantiate(template, content, false);
			row.transform.localScale = template.transform.localScale;
			row.name = "Message " + i;
			row.transform.Find("Date").GetComponent<Text>().text = message.Date.ToString("dd/MM/yyyy");
			row.transform.Find("Text").GetComponent<Text>().text = message.Text;
			row.transform.Find("Unread").gameObject.SetActive(!message.Read);
			row.transform.Find("Important").gameObject.SetActive(message.Important);
			row.GetComponent<Button>().onClick.AddListener(delegate { ShowMessage(message); });
			row.SetActive(true);
			if (!message.Read)
				unread++;
		}
		if (!Game.isDesktop)
			UI.GetInstance().UpdateCountBlob(overview.Find("Headers/InboxTab/InboxBlob").gameObject, unread);
	}

	// ModalController.rejectJobOffer redraws the inbox under this name.
	public void DrawInbox() { DrawInboxScreen(); }

	// The full text, with a button to the player or club the message is about (Message.InfoBoxType),
	// or to the best eleven that it announces.
	void ShowMessage(Message message)
	{
		GameObject modal = ModalController.Instance().showInboxMessageModal();
		if (modal == null)
			return;
		message.Read = true;
		DrawInboxScreen();
		modal.transform.Find("BottomPanel/Date").GetComponent<Text>().text = message.Date.ToString("dd/MM/yyyy");
		modal.transform.Find("BottomPanel/Text").GetComponent<Text>().text = message.FullText;
		Transform info = modal.transform.Find("BottomPanel/InfoBtn");
		// The team of the month (904) and of the year (1004) carry the best eleven (Game.Awards.cs).
		BestTeamDictionary team = message.Params.Length > 0 ? message.Params[0] as BestTeamDictionary : null;
		info.gameObject.SetActive(message.InfoBoxType != 0 || team != null);
		info.GetComponent<Button>().onClick.AddListener(delegate
		{
			ModalController.Instance().CloseInboxMessageModal();
			if (team != null && message.Type == 904)
				ModalController.Instance().showTeamOfTheMonth(team, message.Date.AddDays(-28));
			else if (team != null)
				ModalController.Instance().showTeamOfTheSeason(team);
			else if (message.InfoBoxType == 1)
				ModalController.Instance().ShowPlayerProfileModal(message.InfoBoxID1);
			else
				UI.GetInstance().DrawClubScreen(message.InfoBoxID1);
		});
		DrawActionButton(modal, message);
	}

	// Messages that ask the user to act carry their button's label as a text param: 203 and 233 (a
	// bid or a loan request for his player) offer to accept or reject it, 208 (its action
	// "MENU_player_drawtab") opens the player's profile on its contract part, as 211 does when the
	// player asked for wages (the bid stays open as his counter-offer).
	void DrawActionButton(GameObject modal, Message message)
	{
		int label = message.Type == 203 ? 4 : message.Type == 233 ? 2 : message.Type == 208 ? 1 : -1;
		bool counter = message.Type == 211 && Convert.ToDouble(message.Params[3]) != 0;
		Transform button = modal.transform.Find("BottomPanel/ActionBtn");
		button.gameObject.SetActive(label != -1 || counter);
		if (label == -1 && !counter)
			return;
		button.Find("Text").GetComponent<Text>().text = counter ? Translation.GetText("string-negotiate-contract") : message.Params[label].ToString();
		button.GetComponent<Button>().onClick.AddListener(delegate
		{
			ModalController modals = ModalController.Instance();
			modals.CloseInboxMessageModal();
			if (message.Type == 208 || counter)
			{
				modals.ShowPlayerProfileModal(Convert.ToInt32(message.Params[0]));
				modals.playerProfileScreen.ShowContractOffer();
				return;
			}
			int club = Convert.ToInt32(message.Params[0]), player = Convert.ToInt32(message.Params[1]);
			int index = message.Type == 203 ? Transfers.getUnprocessedBidIndex(player, club) : Transfers.getUnprocessedLoanBidIndex(player, club);
			if (index == -1)
				return;
			TransferBid bid = message.Type == 203 ? Transfers.GetInstance().transferBids[index] : null;
			LoanBid loanBid = message.Type == 233 ? Transfers.GetInstance().loanBids[index] : null;
			modals.ShowConfirmModal(message.Params[label].ToString(), message.Text, delegate
			{
				modals.CloseModal();
				if (bid != null)
					Transfers.acceptTransferBid(bid);
				else
					Transfers.acceptLoanBid(loanBid);
				DrawInboxScreen();
			}, Translation.GetText("accept-offer"), delegate
			{
				modals.CloseModal();
				// The user's refusal: he is a key player for the club (5), no asking price.
				if (bid != null)
					Transfers.rejectTransferBid(bid, 5);
				else
					Transfers.rejectLoanBid(loanBid);
				DrawInboxScreen();
			}, Translation.GetText("reject-offer"));
		});
	}
}
