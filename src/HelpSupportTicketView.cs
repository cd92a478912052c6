using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The support ticket view of the help modal ("BottomPanel/SupportTicketView"): the conversation
/// of the player's ticket, one cloned row per message, and an input box to answer it.
/// </summary>
public class HelpSupportTicketView : MonoBehaviour
{
	Transform conversation;
	GameObject messageRow;

	// Finds the conversation and its hidden "MessageRow" template, clears earlier rows and wires
	// the send button of the input box.
	public void init()
	{
		conversation = transform.Find("ConversationPanel/ScrollView/Content");
		messageRow = conversation.Find("MessageRow").gameObject;
		messageRow.SetActive(false);
		ClearRows();
		Text reply = transform.Find("InputBox/InputField/Text").GetComponent<Text>();
		Button send = transform.Find("InputBox/SendBtn").GetComponent<Button>();
		send.onClick.RemoveAllListeners();
		send.onClick.AddListener(delegate
		{
			Help.GetInstance().SubmitBug(reply.text);
		});
	}

	// One row per message, oldest first: the player's on one side, support's on the other, each
	// with its time.
	public void DrawTicket(TicketData ticket)
	{
		ClearRows();
		transform.Find("TicketTitle").GetComponent<Text>().text = Translation.GetText("support-ticket") + " #" + ticket.ticketID;
		foreach (SupportMessage message in ticket.messages)
		{
			GameObject row = Instantiate(messageRow, conversation, false);
			row.name = "Message";
			row.transform.localScale = messageRow.transform.localScale;
			row.transform.Find("CustomerMessage").gameObject.SetActive(message.isCust);
			row.transform.Find("SupportMessage").gameObject.SetActive(!message.isCust);
			Transform bubble = row.transform.Find(message.isCust ? "CustomerMessage" : "SupportMessage");
			bubble.Find("Text").GetComponent<Text>().text = message.message;
			bubble.Find("Time").GetComponent<Text>().text = default(DateTime).FromEpochSeconds(message.timestamp).ToString("dd/MM/yyyy HH:mm");
			row.SetActive(true);
		}
	}

	void ClearRows()
	{
		foreach (Transform child in conversation)
		{
			if (child.gameObject != messageRow)
				Destroy(child.gameObject);
		}
	}
}
