using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player profile modals: the small card (PlayerProfileModalCard) and the full profile
/// (PlayerProfileModal) with the player's details, attributes, contract and status, the market's
/// buttons ("Transfer") and the contract offer ("ContractOffer", opened by message 208's and 211's
/// buttons, or a free agent's contract button).
/// Attribute rows are cloned from the hidden "AttributeRow"; typed amounts are read from the Text
/// under each "InputField".
/// </summary>
public class PlayerProfileScreen : MonoBehaviour
{
	const string CARD = "BottomPanel/Container/PlayerCardContainer/PlayerCard/";
	const string PROFILE = "BottomPanel/Container/";
	const string MARKET = PROFILE + "Transfer/";
	const string OFFER = PROFILE + "ContractOffer/";

	bool isUserTeam;
	int playerID;
	int clubID;
	int squadStatus;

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
		transform.Find(PROFILE + "ContractOffer").gameObject.SetActive(false);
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
		DrawMarket();
	}

	// The market's buttons, each drawn with the state it changes. The user's own player: the
	// transfer and loan lists and the release. His player out on loan: the recall. Another club's
	// player: a bid (the amount typed, his value to start with) or a loan request, the withdrawal
	// of the bid made, the shortlist and the signing for credits. A free agent (club 0) is signed by
	// a contract alone (no fee): the bid button opens the contract part.
	void DrawMarket()
	{
		int userClubID = Game.GetCurrentUserClubID();
		bool lentOut = !isUserTeam && PlayerData.GetOnLoan(playerID) && Transfers.GetLoanPlayerParentClubID(playerID) == userClubID;
		bool other = !isUserTeam && !lentOut;
		int bidIndex = Transfers.getUnprocessedBidIndex(playerID, userClubID);
		TransferBid bid = bidIndex == -1 ? null : Transfers.GetInstance().transferBids[bidIndex];
		bool bidMade = other && bid != null;
		bool loanBidMade = other && Transfers.HasMadeLoanBid(userClubID, playerID);
		bool listed = Transfers.IsOnTransferList(playerID);
		bool loanListed = Transfers.IsOnLoanList(playerID);
		bool shortlisted = Player.IsOnShortList(playerID);

		SetButton("TransferListBtn", isUserTeam, listed ? "remove-from-transfer-list" : "add-to-transfer-list", delegate
		{
			if (listed)
				Transfers.RemoveFromTransferList(playerID);
			else
				Transfers.AddToTransferList(playerID);
		});
		SetButton("LoanListBtn", isUserTeam, loanListed ? "remove-from-loan-list" : "add-to-loan-list", delegate
		{
			if (loanListed)
				Transfers.RemoveFromLoanList(playerID);
			else
				Transfers.AddToLoanList(playerID);
		});
		SetButton("ReleaseBtn", isUserTeam, "release-player", delegate { Player.ReleasePlayer(playerID); });
		SetButton("RecallBtn", lentOut, "recall-from-loan", delegate { Transfers.RecallPlayerFromLoan(playerID); });

		bool canBid = other && !bidMade && !loanBidMade;
		bool freeAgent = clubID == 0;
		transform.Find(MARKET + "BidAmount").gameObject.SetActive(canBid && !freeAgent);
		SetText(MARKET + "BidAmount/InputField/Text", ((int)Player.GetValue(playerID, false, Game.instance.CurrentDate)).ToString());
		SetButton("BidBtn", canBid, freeAgent ? "string-negotiate-contract" : "transfer-bid", delegate
		{
			int amount;
			if (freeAgent)
			{
				if (Player.PlayerBidAllowed(playerID, false))
					ShowContractOffer();
			}
			else if (int.TryParse(GetText(MARKET + "BidAmount/InputField/Text"), out amount) && Player.PlayerBidAllowed(playerID, false))
				Transfers.placeTransferBid((short)userClubID, playerID, amount);
		});
		// No monthly fee and three months, as a computer club asks (Transfers.unmanagedClubMakeLoanApproach).
		SetButton("LoanBidBtn", canBid && !freeAgent, "loan-bid", delegate
		{
			if (Player.PlayerBidAllowed(playerID, false))
				Transfers.placeLoanBid((short)userClubID, playerID, 0, 3);
		});
		SetButton("WithdrawBtn", bidMade || loanBidMade, "withdraw-bid", delegate
		{
			if (bidMade)
				Transfers.withdrawTransferBid(playerID, 0);
			else
				Transfers.withdrawLoanBid(playerID, 0);
		});
		Dictionary<string, string> amountText = new Dictionary<string, string> { { "Amount", bidMade ? Helpers.GetValueText(bid.amount, true) : string.Empty } };
		SetText(MARKET + "State", bidMade ? Translation.TemplateReplace(Translation.GetText("bid-made"), amountText) : loanBidMade ? Translation.GetText("loan-bid-made") : string.Empty);
		SetButton("ShortlistBtn", other, shortlisted ? "remove-from-shortlist" : "add-to-shortlist", delegate
		{
			if (shortlisted)
				Player.RemoveFromShortList(playerID, false);
			else
				Player.AddToShortList(playerID, false);
		});
		SetButton("SignBtn", other, "sign-for-credits", delegate
		{
			int cost = Player.GetCreditPlayerValue(Player.GetValueForShop(playerID, Game.instance.CurrentDate));
			Dictionary<string, string> name = new Dictionary<string, string> { { "Player Name", Player.GetName(playerID, false) } };
			ModalController.Instance().ShowPurchaseConfrimModal(Translation.GetText("sign-for-credits"), Translation.TemplateReplace(Translation.GetText("sign-for-credits-text"), name), delegate
			{
				ModalController.Instance().CloseModal();
				Player.SignPlayer(playerID, clubID);
			}, cost);
		});
	}

	// A market button: shown or hidden, its label, and its action followed by a redraw of the
	// profile (the player's club may have changed).
	void SetButton(string name, bool shown, string label, Action action)
	{
		Transform button = transform.Find(MARKET + name);
		button.gameObject.SetActive(shown);
		button.Find("Text").GetComponent<Text>().text = Translation.GetText(label);
		button.GetComponent<Button>().onClick.RemoveAllListeners();
		button.GetComponent<Button>().onClick.AddListener(delegate
		{
			action();
			clubID = Player.GetClubID(playerID);
			isUserTeam = clubID == Game.GetCurrentUserClubID();
			ShowPlayer(playerID);
		});
	}

	// The contract part, for a player whose club has accepted the user's bid (message 208), who has
	// refused the terms and asked for more (211), or a free agent: squad status, weekly wages (his
	// demand to start with), signing fee and years, offered through Transfers.confirmContractOffer;
	// his answer comes with the next market day.
	public void ShowContractOffer()
	{
		DateTime date = Game.instance.CurrentDate;
		transform.Find(PROFILE + "ContractOffer").gameObject.SetActive(true);
		SetText(OFFER + "Title", Translation.GetText("string-negotiate-contract"));
		SetText(OFFER + "Wages/Title", Translation.GetText("weekly-wages"));
		// He judges the offer (Transfers.processContractOffers) by the wages he asked when he refused
		// (message 211), else by his demand on the bid's date (a free agent's bid is made by the offer).
		int bidIndex = Transfers.getUnprocessedBidIndex(playerID, Game.GetCurrentUserClubID());
		TransferBid bid = bidIndex == -1 ? null : Transfers.GetInstance().transferBids[bidIndex];
		int demand = bid != null && bid.contract != null && bid.contract.demandedWages != 0 ? bid.contract.demandedWages : Transfers.getPlayerWageDemands(playerID, Game.GetCurrentUserClubID(), bid != null ? bid.date : date);
		SetText(OFFER + "Wages/InputField/Text", demand.ToString());
		SetText(OFFER + "SigningFee/Title", Translation.GetText("signing-fee"));
		SetText(OFFER + "SigningFee/InputField/Text", "0");
		SetText(OFFER + "Years/Title", Translation.GetText("contract-years"));
		SetText(OFFER + "Years/InputField/Text", Player.GetContract(playerID, date).ToString());
		// Squad status: 0 first team, 1 reserves.
		squadStatus = 0;
		SetText(OFFER + "SquadStatus/Text", Translation.GetText("first-team"));
		Button status = transform.Find(OFFER + "SquadStatus").GetComponent<Button>();
		status.onClick.RemoveAllListeners();
		status.onClick.AddListener(delegate
		{
			squadStatus = 1 - squadStatus;
			SetText(OFFER + "SquadStatus/Text", Translation.GetText(squadStatus == 0 ? "first-team" : "reserve-team"));
		});
		SetText(OFFER + "OfferBtn/Text", Translation.GetText("offer-contract"));
		Button offer = transform.Find(OFFER + "OfferBtn").GetComponent<Button>();
		offer.onClick.RemoveAllListeners();
		offer.onClick.AddListener(delegate
		{
			int wages, fee, years;
			if (!int.TryParse(GetText(OFFER + "Wages/InputField/Text"), out wages) || !int.TryParse(GetText(OFFER + "SigningFee/InputField/Text"), out fee) || !int.TryParse(GetText(OFFER + "Years/InputField/Text"), out years))
				return;
			Transfers.confirmContractOffer(playerID, squadStatus, wages, fee, years, 0, 0);
			transform.Find(PROFILE + "ContractOffer").gameObject.SetActive(false);
			UI.GetInstance().inboxScreen.DrawInboxScreen();
			ShowPlayer(playerID);
		});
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

	string GetText(string path)
	{
		return transform.Find(path).GetComponent<Text>().text;
	}
}
