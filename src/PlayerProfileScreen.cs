using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player profile modals: the small card (PlayerProfileModalCard) and the full profile
/// (PlayerProfileModal) with the player's details, attributes, contract and status. Attribute
/// rows are cloned from the hidden "AttributeRow".
/// </summary>
public class PlayerProfileScreen : MonoBehaviour
{
	const string CARD = "BottomPanel/Container/PlayerCardContainer/PlayerCard/";
	const string PROFILE = "BottomPanel/Container/";

	bool isUserTeam;
	int playerID;
	int clubID;

	public void InitPlayerProfileScreenCard(bool isUserTeam, int playerID, int clubID)
	{
		this.isUserTeam = isUserTeam;
		this.playerID = playerID;
		this.clubID = clubID;
		PlayerAttributes attributes = Attributes.GetAttributesForDisplay(playerID);
		DrawHeader(transform.Find(CARD));
		SetText(CARD + "ATK/Text", attributes.groupedAttrs[2].ToString());
		SetText(CARD + "DEF/Text", attributes.groupedAttrs[1].ToString());
	}

	// The headings; ShowPlayer fills in the player.
	public void InitPlayerProfileScreen(bool isUserTeam, int playerID, int clubID)
	{
		this.isUserTeam = isUserTeam;
		this.playerID = playerID;
		this.clubID = clubID;
		SetText(PROFILE + "Details/Title", Translation.GetText("player-details"));
		SetText(PROFILE + "Attributes/Title", Translation.GetText("attributes"));
		SetText(PROFILE + "Contract/Title", Translation.GetText("contract"));
		SetText(PROFILE + "Status/Title", Translation.GetText("status"));
		transform.Find(PROFILE + "Attributes/AttributeRow").gameObject.SetActive(false);
	}

	public void ShowPlayer(int playerID)
	{
		DateTime date = Game.instance.CurrentDate;
		this.playerID = playerID;
		DrawHeader(transform.Find(PROFILE + "Details"));
		DrawAttributes(transform.Find(PROFILE + "Attributes"));

		SetText(PROFILE + "Contract/Wage", Helpers.GetValueText(Player.GetWages(playerID, clubID, date), true));
		SetText(PROFILE + "Contract/Years", Player.GetContract(playerID, date).ToString());
		SetText(PROFILE + "Contract/Value", Helpers.GetValueText((int)Player.GetValue(playerID, false, date), true));

		SetText(PROFILE + "Status/Status", GetStatusText(playerID));
		SetText(PROFILE + "Status/Morale", Player.GetMoraleName(Player.GetMorale(playerID, date)));
		SetText(PROFILE + "Status/Fitness", Player.GetFitness(playerID, date) + "%");
		// Shirt number and squad (first team or reserves) are known for the user's own players only.
		Transform squad = transform.Find(PROFILE + "Status/Squad");
		squad.gameObject.SetActive(isUserTeam);
		if (isUserTeam)
		{
			squad.Find("ShirtNum").GetComponent<Text>().text = Player.GetStatus(playerID).shirtNum.ToString();
			squad.Find("Team").GetComponent<Text>().text = Translation.GetText(Player.GetFirstTeam(playerID) ? "first-team" : "reserve-team");
		}
	}

	// Name, photo, position, rating, age, nationality, club, morale and fitness.
	void DrawHeader(Transform panel)
	{
		DateTime date = Game.instance.CurrentDate;
		Color positionColour = Player.GetPositionColour(playerID);
		panel.Find("Name").GetComponent<Text>().text = Player.GetName(playerID, true);
		panel.Find("Position").GetComponent<Text>().text = Helpers.GetPlayerPositionString(Player.GetPosition(playerID, true));
		panel.Find("Position").GetComponent<Text>().color = positionColour;
		panel.Find("Rating").GetComponent<Text>().text = Player.GetRating(playerID).ToString();
		panel.Find("Age").GetComponent<Text>().text = Player.GetAge(playerID).ToString();
		panel.Find("Nation").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode(PlayerData.GetCountryDataID(playerID)));
		panel.Find("Club").GetComponent<Text>().text = clubID != 0 ? Club.GetName(clubID) : Translation.GetText("free-agent");
		panel.Find("Morale").GetComponent<Image>().sprite = UI.GetInstance().GetMoralSprite(Player.GetMorale(playerID, date));
		panel.Find("Fitness").GetComponent<Text>().text = Player.GetFitness(playerID, date) + "%";

		string fileName = Game.instance.g_PlayerData[playerID].PhotoFileName;
		Image photo = panel.Find("PlayerImage").GetComponent<Image>();
		if (fileName.Length == 0)
			Game.instance.LoadDefaultImage(fileName, photo);
		else
			StartCoroutine(Game.instance.LoadImage(Helpers.GetPlayerImageUrl(fileName), fileName, photo, Game.instance.cachedPlayerImages, "SM2018_player_image_cache", "https://images.example/players/"));
	}

	// One row per named attribute (keepers show their goalkeeping names), then the grouped ratings.
	void DrawAttributes(Transform panel)
	{
		GameObject template = panel.Find("AttributeRow").gameObject;
		foreach (Transform child in panel)
		{
			if (child.name.StartsWith("Attribute "))
				Destroy(child.gameObject);
		}
		PlayerAttributes attributes = Attributes.GetAttributesForDisplay(playerID);
		for (int id = 0; id < attributes.attrsDisplay.Length; id++)
		{
			string name = AttributesFunctions.GetAttributeName(id, attributes.isKeeper);
			if (name.Length == 0)
				continue;
			GameObject row = Instantiate(template, panel, false);
			row.transform.localScale = template.transform.localScale;
			row.name = "Attribute " + id;
			row.transform.Find("Name").GetComponent<Text>().text = name;
			row.transform.Find("Value").GetComponent<Text>().text = attributes.attrsDisplay[id].ToString();
			row.SetActive(true);
		}
		panel.Find("Overall").GetComponent<Text>().text = attributes.groupedAttrs[0].ToString();
		panel.Find("Defence").GetComponent<Text>().text = attributes.groupedAttrs[1].ToString();
		panel.Find("Attack").GetComponent<Text>().text = attributes.groupedAttrs[2].ToString();
	}

	// Injured (until when), on loan, transfer or loan listed, academy player, else available.
	static string GetStatusText(int playerID)
	{
		if (Player.IsInjured(playerID, Game.instance.CurrentDate))
			return Player.getInjuryName(playerID) + " (" + Player.getInjuryReturnDate(playerID).ToString("dd/MM/yyyy") + ")";
		if (PlayerData.GetOnLoan(playerID))
			return Translation.GetText("loan");
		if (Transfers.IsOnTransferList(playerID))
			return Translation.GetText("transfer-listed");
		if (Transfers.IsOnLoanList(playerID))
			return Translation.GetText("loan-listed");
		if (YouthAcademy.IsPlayerInYouthAcademy(playerID))
			return Translation.GetText("youth");
		return Translation.GetText("available");
	}

	void SetText(string path, string text)
	{
		transform.Find(path).GetComponent<Text>().text = text;
	}
}
