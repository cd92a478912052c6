/*
 * Builds and switches the managed career and loads remote art for a Unity management game, all as
 * members of the shared Game singleton. Awake registers the instance, and Init runs a long setup
 * coroutine that moves between the Unity main thread and a background thread. It seeds randomness,
 * prunes continental competitions, builds seasons, players, the managed club, transfers and staff,
 * then saves the slot. TakeJobOffer and MoveManager later move managers between clubs and rewrite
 * career history. The name-pack callback fills a modal with pack rows. The image loaders fill UI
 * images from small in-memory caches keyed by file name.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using UnityEngine.UI;
using CielaSpike;

public partial class Game : MonoBehaviour
{
	/// <summary>
	/// Handles the name-pack list reply by rebuilding the rows of an open DataPackModal. Nothing
	/// happens if the reply text is empty or no modal is open.
	/// </summary>
	public void GetNamePackListCallback(WWW response)
	{
		LogConsole("###GameManager.GetNamePackListCallback()");

		var api_response_string = response.text;

		if (api_response_string != null && api_response_string.Length > 0)
		{
			// parse response
			var api_response = JSON.Parse(api_response_string);


			GameObject openModal = null;
			openModal = GameObject.Find("DataPackModal(Clone)");
			if (openModal != null)
			{
				// This runs outside the try, so a modal missing its PleaseWaitText child throws
				// here and is not caught.
				openModal.transform.Find("BottomPanel/PleaseWaitText").gameObject.SetActive(false);
				try
				{
					// The Btn child is the row template; it is cloned for every pack and kept,
					// never destroyed.
					GameObject RowClone = openModal.transform.Find("BottomPanel/ScrollView/Content/Btn").gameObject;
					GameObject Content = openModal.transform.Find("BottomPanel/ScrollView/Content").gameObject;
					GameObject NoPackBtn = openModal.transform.Find("BottomPanel/NoDataPack").gameObject;
					GameObject RandomPackBtn = openModal.transform.Find("BottomPanel/RandomPack").gameObject;
					GameObject PleaseWaitText = openModal.transform.Find("BottomPanel/PleaseWaitText").gameObject;
					// Destory Child Row Object
					var i = 0;
					int len = Content.transform.childCount;
					// Starting at 1 keeps child 0, the template, and removes rows left from an
					// earlier call. Destroy only takes effect at the end of the frame.
					for (i = 1; i < len; i++)
					{
						GameObject child = Content.transform.GetChild(i).gameObject;
						Destroy(child);
					}

					// Each namepacks entry is read by position as [id, name, rating], all as
					// strings. A non-numeric id or rating raises an exception, and the catch below
					// turns it into the error text.
					for (int row = 0; row < api_response["namepacks"].Count; row++)
					{
						int packid = int.Parse((string)api_response["namepacks"][row][0]);
						string name = (string)api_response["namepacks"][row][1];
						string rating = (string)api_response["namepacks"][row][2];

						var RowGameObject = (GameObject)Instantiate(RowClone);
						RowGameObject.transform.SetParent(Content.transform);
						RowGameObject.transform.localScale = RowClone.transform.localScale;
						RowGameObject.transform.localPosition = RowClone.transform.localPosition;
						RowGameObject.SetActive(true);
						// Naming the clone after its pack id makes each row easy to identify in
						// the hierarchy.
						RowGameObject.name = (string)api_response["namepacks"][row][0];
						// These per-row copies give each button's lambda its own pack id and name.
						var tempPackID = packid;
						var tempName = name;
						RowGameObject.GetComponent<Button>().onClick.AddListener(() =>
						{
							StartCoroutine(showDataPackLoadingCoroutine(PleaseWaitText, tempPackID, tempName));
						});

						StartCoroutine(drawDataPacks(RowGameObject, packid, name, rating));
					}

					NoPackBtn.SetActive(true);
					NoPackBtn.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("no-data-pack");
					NoPackBtn.GetComponent<Button>().onClick.AddListener(() =>
					{
						// The no-pack and default buttons load fixed pack ids, 18 and 11, with
						// translated labels rather than server names.
						StartCoroutine(showDataPackLoadingCoroutine(PleaseWaitText, 18, Translation.GetText("no-data-pack")));
					});

					RandomPackBtn.SetActive(true);
					RandomPackBtn.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("default");
					RandomPackBtn.GetComponent<Button>().onClick.AddListener(() =>
					{
						StartCoroutine(showDataPackLoadingCoroutine(PleaseWaitText, 11, Translation.GetText("default")));
					});
				}
				catch (Exception)
				{
					// Any failure while building rows replaces the waiting text with the
					// translated error message and shows it again.
					openModal.transform.Find("BottomPanel/PleaseWaitText").GetComponent<Text>().text = Translation.GetText("dialog-error");
					openModal.transform.Find("BottomPanel/PleaseWaitText").gameObject.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Sets a row's label and its five star sprites from a rating string. The rating is doubled,
	/// rounded to a whole number of half stars, then halved. For example, "3.7" becomes 7.4, then
	/// 7, then 3.5, giving stars 1 to 3 on, star 4 half and star 5 off. Math.Round uses banker's
	/// rounding, so 2.25 doubles to 4.5, rounds to 4 and shows 2 stars.
	/// </summary>
	IEnumerator drawDataPacks(GameObject RowClone, int dataPackID, string dataPackName, string dataPackRating)
	{

		RowClone.transform.Find("Text").GetComponent<Text>().text = dataPackName;
		//draw stars

		double rating = (double.Parse(dataPackRating) * 2);
		double numStars = System.Math.Round(rating) / 2;
		for (int i = 1; i < 6; i++)
		{
			// numStars drops by one per star, so each star is full while a whole star is left,
			// half for a remaining 0.5, and off below that.
			if (numStars >= 1)
			{
				RowClone.transform.Find("Star" + i).GetComponent<Image>().sprite = UI.GetInstance().StarOn;
			}
			else if (numStars >= 0.5)
			{
				RowClone.transform.Find("Star" + i).GetComponent<Image>().sprite = UI.GetInstance().StarHalf;
			}
			else
			{
				RowClone.transform.Find("Star" + i).GetComponent<Image>().sprite = UI.GetInstance().StarOff;
			}
			numStars--;
		}
		RectTransform rect = RowClone.transform.parent.GetComponent<RectTransform>();
		// Resets the content's vertical anchored position to 0 each time a row is drawn, so the
		// list starts at its top.
		rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, 0);
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Shows the loading text and waits until the end of the frame, so the message is drawn before
	/// ChangeNamePack runs on the singleton.
	/// </summary>
	IEnumerator showDataPackLoadingCoroutine(GameObject TextObject, int packID, string packName)
	{
		TextObject.SetActive(true);
		TextObject.GetComponent<Text>().text = Translation.GetText("loading-please-wait");
		yield return (new WaitForEndOfFrame());
		instance.ChangeNamePack(packID, packName);
	}

	//Gets the initial data from the backend
	public void GetInitialData()
	{
		// Each call adds a new AjaxRequest component and posts action "spdata". The reply goes to
		// StartBackendSyncCallback.
		LogConsole("###GameManager.GetInitialData()");
		var server = gameObject.AddComponent<AjaxRequest>();
		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add("action", "spdata");
		server.Post(data, StartBackendSyncCallback);
	}
	
	/// <summary>
	/// Fills every slot of the preallocated playerRatingCache array with a new dictionary mapping
	/// each player data id to 0. g_PlayerData must be loaded first, and the array length must
	/// already be set.
	/// </summary>
	public void PopulatePlayerRatingCache()
{
    for (int i = 0; i < playerRatingCache.Length; i++)
    {
        playerRatingCache[i] = new Dictionary<int, int>();
        
        //Add an entry for every player
        foreach (int dataID in g_PlayerData.Keys)
        {
            playerRatingCache[i].Add(dataID, 0);
        }
    }
}
	
	/// <summary>
	/// Registers this object as the singleton unless a game is being loaded. A second Game object
	/// destroys its own GameObject, so only the first one survives.
	/// </summary>
	public void Awake()
	{
		if (!Constants.isGameLoading)
		{
			if (ManagedClub == null)
				LogConsole("Game::Awake() - managed club NULL");
			else
				LogConsole("Game::Awake() - managed club length: " + ManagedClub.Length);

			if (instance == null)
				instance = this;
			else if (instance != this)
				Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Returns the registered singleton. If none exists, it logs and returns a newly constructed
	/// Game that is not stored in instance.
	/// </summary>
	public static Game GetInstance()
	{
		if (instance != null)
			return instance;
		else
		{
			LogConsole("There is no Game instance object");
			return new Game();
		}
	}

	/// <summary>
	/// Initialise a new game with a random seed
	/// </summary>
	/// <param name="managedClubDataID"></param>
	/// <returns></returns>
	public IEnumerator Init(int managedClubDataID)
	{
		// Passing -1 for the seed makes the full overload pick a random seed. This overload never
		// counts as loading a save.
		return Init(managedClubDataID, -1, false);
	}
	
	//Initialise a new SM 2016 game, setting up the managed club, generating season for players, etc.
	public IEnumerator Init(int managedClubDataId, int seed, bool gameLoading)
	{
		// Ninja.JumpToUnity and JumpBack move this coroutine between the Unity main thread and a
		// background thread. Loading-screen UI calls are only made between JumpToUnity and the
		// next JumpBack.
		yield return Ninja.JumpToUnity;
		UI.SetLoadingScreenStatus(Translation.GetText("loading-fixture-data"), 0.2f);
		yield return Ninja.JumpBack;
        g_startClubID = managedClubDataId;

		//Store the managed country	
		ManagedCountry = Club.GetAssociationID(managedClubDataId);

		g_clubRating = Helpers.getClubPlayersRating(managedClubDataId);
		
		//Set the given seed, or pick a random one
		if (seed != -1)
			Seed = seed;
		else
		{
			System.Random rnd = new System.Random();
			// A random seed falls in 0..999. A given seed is used as passed, so the same seed
			// reproduces the same game.
			Seed = rnd.Next(1000);
		}
		
		Random.SetSeed(Seed);

		//Generate grid positions
		FormationData.MakeGridPos();

		//Go over all the continental competitions and remove any that do not involve any chosen countries - the entry's associations object contain
		//the list of country IDs that join in the competition, so if none the player is in, we delete it.
		List<int> invalidContinentalCompIDs = new List<int>();
		foreach (int compID in g_continentalCompetitions.Keys)
		{
			ContinentalComp comp = g_continentalCompetitions[compID];
			// The flag starts true and is cleared as soon as any of the competition's associations
			// is a chosen country. Competitions still flagged true involve no chosen country and
			// are queued for removal.
			bool chosenAssociationFound = true;
			foreach (ContinentalCompAssocInfo compInfo in comp.associations)
			{
				if (ChosenCountries.Contains(compInfo.associd))
				{
					chosenAssociationFound = false;
					break;
				}
			}

			if (chosenAssociationFound)
			{
				LogConsole("Game::Init() - continental comp ID [" + comp.competitionid + "] does not involve any of the chosen associations, removing from the game...");
				invalidContinentalCompIDs.Add(compID);
			}
		}

		// Removal happens after the scan, because removing keys while enumerating the dictionary
		// would throw.
		foreach (int compID in invalidContinentalCompIDs)
			g_continentalCompetitions.Remove(compID);

		//Find the league for this club ID, to know what country the club is in
		int[] leagueIDs = g_LeagueData.Keys.ToArray();
		int leagueAssoc = 0, leagueDivision = 0, leagueCountry = 0;
		// The break only leaves the inner loop, so every league is scanned and the last league
		// holding the club sets the values. If no league holds it, association and division stay
		// 0.
		foreach (int leagueID in leagueIDs)
		{
			LeagueData league = g_LeagueData[leagueID];
			int associationClubCount = league.ClubIDs.Count;
			for (int clubIndex = 0; clubIndex < associationClubCount; clubIndex++)
			{
                			
				if (league.ClubIDs[clubIndex] == managedClubDataId)
				{
					leagueAssoc = league.AssociationID;
					leagueDivision = league.Division;
					break;
				}
			}
		}

		leagueCountry = leagueAssoc;
		LogConsole("Club Data ID " + managedClubDataId + " is in division " + leagueDivision + " in " + leagueCountry);

		// The start date comes from the club's league data id, and season lookups below depend on
		// it.
		SetStartDate(Club.GetLeagueDataId((short)managedClubDataId));
		
		//For sim tests, lock the UI until the transfer window is over
		timeLocked = false;
		
		//Store the manager ID of this club (wont be 0, if taking over a job)
		int existingManagerId = Club.GetManagerID(managedClubDataId);

		// Manager 0 is the user's manager, the same id MoveManager treats as the user. Here it is
		// tied to the chosen club.
		g_ManagerData[0].ClubID = managedClubDataId;
		yield return Ninja.JumpToUnity;
		UI.SetLoadingScreenStatus(Translation.GetText("loading-fixture-data"), 0.4f);
		//Create and initialise the seasons for all the chosen countries
		foreach (int countryID in instance.ChosenCountries)
			Helpers.CreateAndInitAssociation(countryID);
		
		UI.SetLoadingScreenStatus(Translation.GetText("loading-squad-data"), 0.6f);
		//Calculate potentials for all players
		Player.GenerateAllPlayersPotential();

		//Generate player profiles from our simple lightweight data objects
		Player.InitPlayerProfiles();

		Scouting.Init();
		ClubPlayer.RefreshRatings();
		LogConsole("creating MANAGEDCLUB");
		// The array holds one user, so this setup assumes g_currUser is 0.
		ManagedClub = new ManagedClub[1];
		ManagedClub[g_currUser] = new ManagedClub();

		global::ManagedClub.Init(ManagedClub[g_currUser], (short)managedClubDataId, null, null);
		LogConsole("Manager Name = " + ManagerData.GetName(0));

		UI.SetLoadingScreenStatus(Translation.GetText("loading-league"), 0.75f);

		yield return Ninja.JumpBack;

		// Pre-game loans are set up before the first transfer pass, so that pass runs with those
		// loans already in place.
		Transfers.SetupPreGameLoans();
		Transfers.Process();

		yield return Ninja.JumpToUnity;
		UI.SetLoadingScreenStatus(Translation.GetText("loading-transfer-data"), 0.85f);

		//Register the transfer window timers for the managed country
		Transfers.SendTransferWindowInfoMessages(leagueCountry);

		//Show mandatory retirement warning messages
		Transfers.SendPlayerRetirementWarningMessages();

		// Setup needs Unity objects, so it runs while still on the main thread, before jumping
		// back.
		g_StadiumPieces = Stadium.SetupStadium(-1, true);
		yield return Ninja.JumpBack;
        
    // Staff are only generated for a new game. A loaded game keeps the staff it had.
    if (!gameLoading)
			Staff.GenerateStaff();

		//Create the schedule for the competitions
		string latestSeasonID = Association.GetAllSeasonIDsForDate(leagueCountry, StartDate).Last();

		yield return Ninja.JumpToUnity;
		UI.SetLoadingScreenStatus(Translation.GetText("loading-please-wait"), 0.9f);

		Season.processNewSeasonManagedClub(latestSeasonID, Game.instance.g_season, leagueCountry, StartDate);
		
		yield return Ninja.JumpBack;
		//Take over the job of the existing manager, if there is one
		if (existingManagerId != -1 && !gameLoading)
			MoveManager(existingManagerId, 0);

		yield return Ninja.JumpToUnity;
		UI.SetLoadingScreenStatus(Translation.GetText("loading-please-wait"), 0.95f);

		yield return Ninja.JumpBack;

		// Runs after all competitions and seasons exist, so tables are built from the final setup.
		Helpers.calculateTableEntries();

		//Remove the player ID lookup list, as we wont be using it again, the instance one will be created when the save game is loaded
		g_playerDataIDLookup = null;
		g_ClubDataIDLookup = null;

		//Setup the managers player profile
		instance.ManagedProfile = new ManagerProfile();
		instance.ManagedProfile.clubID = managedClubDataId;

		//Set the manager name to Mr Manager for now
		instance.ManagedProfile.managerName = "Mr. Manager";
		
		//Create their career history for this club
		instance.ManagedProfile.CareerHistory.Add(managedClubDataId, new CareerEntry(managedClubDataId, instance.CurrentDate, instance.g_season.SeasonID));
		
		instance.AddTrophies();

		yield return Ninja.JumpToUnity;

		// Backend sync and tutorial lookup touch Unity objects, so they come after the jump back
		// to the main thread.
		GetInitialData();

		tutorial = UI.GetInstance().getTutorialObject();

        
		// Saves the new game into the current slot before the slot's timestamp is recorded.
		Save.SaveData(Save.currentSlot, true);

        string custID = PlayerPrefs.GetString("prefservercid");
        
        // Stores the save time under Slot_<customer id>_<slot> as whole seconds since the Unix
        // epoch, measured with the local clock.
        PlayerPrefs.SetInt("Slot_" + custID + "_" + Save.currentSlot, (int)(System.DateTime.Now -
               new System.DateTime(1970,1,1)).TotalSeconds);
        
		yield return Ninja.JumpBack;
	}

	//Set managers profile on job offer accept
	public void TakeJobOffer(int managedClubDataId, int oldClubID)
	{
		// Moves the user to a new club after accepting an offer. It closes modals, clears
		// messages, pending transfer state and the shortlist, re-initialises the managed club,
		// updates career history, resets club systems, rebuilds the UI and saves.
		ModalController.Instance().CloseAllModals();

		//Clear previous club messages
		Messages.DeleteAllMessages();
        //clear scheduled messages
        instance.g_scheduledMessages.Clear();

        //Remove transfer logs for current players
        List<int> playerIDs = ClubPlayer.GetPlayers(managedClubDataId);
		// Clears bids, transfer-list entries and loan entries for the new club's players first.
		for (int i = 0; i < playerIDs.Count; i++)
		{
			Transfers.removeUnprocessedTransferBids(playerIDs[i], 0);
			Transfers.RemoveFromTransferList(playerIDs[i]);
			Transfers.removePlayerFromLoanList(playerIDs[i]);
		}
		playerIDs.Clear();

		// Then does the same for the old club's players. ManagedClub still holds the old ClubID
		// here, because Init is only called further down.
		playerIDs = ClubPlayer.GetPlayers(ManagedClub[g_currUser].ClubID);
		for (int i = 0; i < playerIDs.Count; i++)
		{
			Transfers.removeUnprocessedTransferBids(playerIDs[i], 0);
			Transfers.RemoveFromTransferList(playerIDs[i]);
			Transfers.removePlayerFromLoanList(playerIDs[i]);
		}

		instance.ManagedClub[instance.g_currUser].PlayerShortlist.Clear();
		
		//team lookup references
		ManagedCountry = Club.GetAssociationID(managedClubDataId);
		
		// Re-initialises the existing ManagedClub object in place for the new club rather than
		// creating a new one.
		global::ManagedClub.Init(ManagedClub[g_currUser], (short)managedClubDataId, null, null);
		
		//set previous club ID end date to match user end date at this club

		instance.ManagedProfile.CareerHistory[oldClubID].EndDate = Game.instance.CurrentDate;
	
		//update new club id career history
		instance.ManagedProfile.clubID = managedClubDataId;
		// Adds the new club's entry keyed by its club id.
		instance.ManagedProfile.CareerHistory.Add(managedClubDataId,
			new CareerEntry(managedClubDataId, instance.CurrentDate, instance.g_season.SeasonID));
	
	
		AddTrophies();
        
        //fire off the Image stuff
        GameObject ClubLogo = GameObject.Find("OverlayCanvas/TopBar/ClubLogo");
        GameObject ClubName = GameObject.Find("OverlayCanvas/TopBar/TeamName");
        Club InClub = instance.g_ClubData[managedClubDataId];
        ClubName.GetComponent<Text>().text = Club.GetName(managedClubDataId);
        string logoFilename = instance.g_ClubData[managedClubDataId].LogoFilename;
        
        // Loads the new club logo into the top bar through the club image cache. The last argument
        // selects the club placeholder if loading fails.
        StartCoroutine(instance.LoadImage(Helpers.GetClubImageUrl(logoFilename), logoFilename,
            ClubLogo.transform.Find("ClubLogo-Img").GetComponent<Image>(), instance.cachedClubImages,
            "SM2018_club_image_cache", "https://s3.cn-north-1.amazonaws.com.cn/all-club-imgs/"));
        
        //reset club custom states (Training, Stadium info, youth dev)
        
        Facilities.ResetFacilities();
        
        // Clears youth players, scouts, training and stadium state so that nothing from the old
        // club carries over.
        YouthAcademy.ClearYouthPlayersList();
        Scouting.ResetScouts(true);
        Training.ResetTraining();
        
        Stadium.SetupStadium(-1, true);
        
		UI.GetInstance().g_currentscreen = (int)UI.Screens.OVERVIEWSCREEN;
		UI.GetInstance().UpdateTopBar();
		UI.GetInstance().SetupNavBar();
		// Forces the overview screen with the updated top bar and nav bar.
		UI.GetInstance().ChangeScreen((int)UI.Screens.OVERVIEWSCREEN, false);
		UI.GetInstance().HideSelectedSubMenu();
		// Clears the sacked flag, so a sacked user who takes an offer is employed again.
		ManagedClub[g_currUser].sacked = false;
		
        Save.SaveData(Save.currentSlot, true);
		
	}

	/// <summary>
	/// Moves a manager to a club, with club 0 meaning unemployed. Manager 0 is the user and also
	/// gets their managed club rebuilt or emptied.
	/// </summary>
	public static void MoveManager(int managerID, int clubID) {
		LogConsole("Game::movemanager - moving manager id: " + managerID + " to club id: " + clubID);
		
		List<CareerEntry> careerEntries = ManagerProfile.GetCareerHistory(managerID);

		if (careerEntries != null)
		{
			// An EndDate of DateTime.MinValue marks the open entry. Only an open last entry is
			// closed with today's date.
			if (careerEntries.Count > 0 && careerEntries[careerEntries.Count-1].EndDate == DateTime.MinValue)
				careerEntries[careerEntries.Count-1].EndDate = Game.instance.CurrentDate;
		}
		else if(ManagerData.GetClubID(managerID) != 0)
		{
			// With no history but a current club, a single entry is built in a new local list,
			// running from the game's start date to today.
			careerEntries = new List<CareerEntry>();
			careerEntries.Add(new CareerEntry());
			careerEntries[0].ClubID = ManagerData.GetClubID(managerID);
			careerEntries[0].StartDate = Game.instance.StartDate;
			careerEntries[0].EndDate = Game.instance.CurrentDate;
		}
		
		// A move to a real club appends an open entry that starts today.
		if (clubID != 0)
		{
			if (careerEntries == null)
				careerEntries = new List<CareerEntry>();
			int index = careerEntries.Count;
			careerEntries.Add(new CareerEntry());
			careerEntries[index].ClubID = clubID;
			careerEntries[index].StartDate = Game.instance.CurrentDate;
			careerEntries[index].EndDate = DateTime.MinValue;
		}
		
		// The old club id is read before it is overwritten, for the sack messages below.
		int oldClubID = ManagerData.GetClubID(managerID);
		instance.g_ManagerData[managerID].ClubID = clubID;
		
		if (managerID == 0)
		{
			if (clubID != 0)
			{
				LogConsole("Manager Name = " + ManagerData.GetName(0));
				// Moving the user to a club replaces the ManagedClub object and resets the
				// matchday flow position.
				instance.ManagedClub[instance.g_currUser] = new ManagedClub();
				global::ManagedClub.Init(instance.ManagedClub[instance.g_currUser], (short)clubID, null, null);

				//For sim tests, unlock the field to skip forward to the next available time
				instance.timeLocked = false;
				instance.g_matchday_flowpos = 0;
            }
			else
			{
				// Moving the user to club 0 means they were sacked. The managed club id becomes 0,
				// the sack and offer messages are queued, and the old club's pending transfers are
				// dropped.
				instance.ManagedClub[instance.g_currUser].ClubID = 0;
				
				Messages.Add(MessageType.SAKED_ANNOUNCEMENT, oldClubID);
				Messages.Add(MessageType.OFFER_ANNOUNCEMENT, oldClubID, instance.Random.GetRand(2));
				
				Transfers.RemovePendingTransfersForClub(oldClubID, false);
			}
			
			instance.ui.UpdateTopBar();
		}
	}
	
	/// <summary>
	/// Validates server certificates
	/// </summary>
	public static bool Validator (object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
	{
		// Accepts a server certificate only when the TLS check reported no policy errors.
		return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
	}
	
	 /// <summary>
	 /// Creates each of the four image caches only if it is null, so repeated calls keep the images
	 /// already cached.
	 /// </summary>
	 public void LoadImageCache() {
	            if (instance.cachedPlayerImages == null) {
	                instance.cachedPlayerImages = new Dictionary<string, Cache>();
	            }
	            if (instance.cachedClubImages == null) {
	                instance.cachedClubImages = new Dictionary<string, Cache>();
	            }
	            if (instance.cachedCupImages == null) {
	                instance.cachedCupImages = new Dictionary<string, Cache>();
	            }
	            if (instance.cachedLeagueImages == null) {
	                instance.cachedLeagueImages = new Dictionary<string, Cache>();
	            }
	    }

    public void LoadDefaultImage(string imageUrl, UnityEngine.UI.Image imageToChange)
    {
        // The url passed in is a base address that picks the placeholder. The club, league and cup
        // bases get the missing-club sprite, and anything else gets the missing-player sprite.
        if (imageUrl.Contains("https://s3.cn-north-1.amazonaws.com.cn/all-club-imgs/")
            || imageUrl.Contains("https://s3.cn-north-1.amazonaws.com.cn/all-league-imgs/") ||
            imageUrl.Contains("https://s3.cn-north-1.amazonaws.com.cn/all-cup-imgs/")) {
            imageToChange.sprite = ImageController.MissingClubImage;
        } else {
            imageToChange.sprite = ImageController.MissingPlayerImage;
        }

        // Re-enables the image, which the loaders disable while a download is in flight.
        imageToChange.enabled = true;
    }

   

        /// <summary>
        /// imageInfo maps download url to cache name. Every request starts at once, then each is
        /// awaited in turn, so this finishes only after the slowest one.
        /// </summary>
        public IEnumerator GetClubImages(Dictionary<string, string> imageInfo, Dictionary<string, Cache> clubImageCache, string saveFileName) {
        yield return Ninja.JumpToUnity;
        Dictionary<string, Sprite> spritesToCache = new Dictionary<string, Sprite>();
      
        List<Coroutine> imageRequests = new List<Coroutine>();
        foreach (var pair in imageInfo) {
            imageRequests.Add(StartCoroutine(FireOffImageRequest(pair, clubImageCache, spritesToCache)));
        }
        
        for(int i = 0; i < imageRequests.Count; i++)
        {
            yield return imageRequests[i];
        }
        
        // Sprites enter the cache only after all requests finish. An existing name is replaced
        // only when forceClubImageUpdate is set.
        foreach (var pair in spritesToCache) {
            if (!clubImageCache.ContainsKey(pair.Key)) {
                Cache.AddImageToCache(pair.Key, DateTime.Now, pair.Value, clubImageCache);
            } else if(forceClubImageUpdate) {
                clubImageCache.Remove(pair.Key);
                Cache.AddImageToCache(pair.Key, DateTime.Now, pair.Value, clubImageCache);
            }
        }
    }

    /// <summary>
    /// Downloads only missing names, or every name when updates are forced. Failed requests add
    /// nothing.
    /// </summary>
    private IEnumerator FireOffImageRequest(KeyValuePair<string,string> kvp, Dictionary<string, Cache> clubImageCache, Dictionary<string, Sprite> spritesToCache ) {
        bool imageIsCached = clubImageCache.ContainsKey(kvp.Value);
        if (!imageIsCached || forceClubImageUpdate) { //don't load the image if we already have it.
            WWW www = new WWW(kvp.Key);
            www.threadPriority = ThreadPriority.High; 
            yield return www;
            if (Helpers.WebRequestSuccessful(www)) {
                Texture2D texture = www.texture;
                spritesToCache.Add(kvp.Value,
                    Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(.5f, .5f)));
            }
        }
    }
	
	//Loads an image, using the cached copy while it is less than a day old
	public IEnumerator LoadImage(string imageUrl, string imageName, UnityEngine.UI.Image imageToChange, 
		Dictionary<string, Cache> imageCache, String saveFileName, String imageType = "https://s3.cn-north-1.amazonaws.com.cn/all-club-imgs/") {
		// A .gif url or a null name goes straight to the placeholder. imageType only chooses which
		// placeholder.
		if (imageUrl.EndsWith(".gif") || imageName == null) {
			LoadDefaultImage(imageType, imageToChange);
		} else {
			bool imageIsCached = imageCache.ContainsKey(imageName);
			// A cached sprite counts as fresh for one day. For example, one stored 30 hours ago is
			// 1.25 days old, so it is downloaded again.
			bool refreshCache = imageIsCached && (DateTime.Now - imageCache[imageName].dateStored).TotalDays > 1;
			if (imageIsCached && !refreshCache) {
				imageToChange.sprite = imageCache[imageName].sprite;
			} else {
				// Hides the image during the download so nothing stale or blank shows.
				imageToChange.enabled = false;
				WWW www = new WWW(imageUrl);
				yield return www;
				// Unity's equality check reports a destroyed component as null, so the coroutine
				// stops if the image went away during the download.
				if (imageToChange == null) { yield break; } //object is gone, kill coroutine
				if (!Helpers.WebRequestSuccessful(www)) {
					LoadDefaultImage(imageType, imageToChange);
				} else {
					Texture2D texture = www.texture;
					imageToChange.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height),
						new Vector2(.5f, .5f));
					imageToChange.enabled = true;
					// A refreshed entry is updated in place. The ContainsKey check below then
					// skips it, so only names new to the cache are added.
					if (refreshCache) {
						Cache.UpdateImageCache(imageName, DateTime.Now, imageToChange.sprite, imageCache);
					}
					
					if (!imageCache.ContainsKey(imageName)) {
						Cache.AddImageToCache(imageName, DateTime.Now, imageToChange.sprite, imageCache);
					}
		            // Marks that new images exist so they can be saved later.
		            saveImages = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Same cache and freshness rules as LoadImage, but handles the requests one at a time and
	/// waits for the end of the frame between them. If any image is destroyed mid-download, the
	/// remaining requests are abandoned.
	/// </summary>
	public IEnumerator GetLeagueTableImages(List<LeagueTablesScreen.LeagueImageRequest> imageRequests, Dictionary<string, Cache> imageCache, String saveFileName) {

	    for(int l = 0; l < imageRequests.Count; l++) {
            	string imageName = imageRequests[l].filename;
            	string imageUrl = imageRequests[l].fileURL;
            	UnityEngine.UI.Image imageToChange = imageRequests[l].image;
            	if (imageUrl.EndsWith(".gif")) {
            		LoadDefaultImage("https://s3.cn-north-1.amazonaws.com.cn/all-league-imgs/", imageToChange);
            	} else {
            		bool imageIsCached = imageCache.ContainsKey(imageName);
            		bool refreshCache = imageIsCached && (DateTime.Now - imageCache[imageName].dateStored).TotalDays > 1;
            		if (imageIsCached && !refreshCache) {
            			imageToChange.sprite = imageCache[imageName].sprite;
            		} else {
            			imageToChange.enabled = false;
            			WWW www = new WWW(imageUrl);
            			yield return www;
            			if (imageToChange == null) { yield break; } //object is gone, kill coroutine
            			if (!Helpers.WebRequestSuccessful(www)) {
            				LoadDefaultImage("https://s3.cn-north-1.amazonaws.com.cn/all-league-imgs/", imageToChange);
            			} else {
            				Texture2D texture = www.texture;
            				imageToChange.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height),
            					new Vector2(.5f, .5f));
            				imageToChange.enabled = true;
            				if (refreshCache) {
            					Cache.UpdateImageCache(imageName, DateTime.Now, imageToChange.sprite, imageCache);
            				}
            				
            				if (!imageCache.ContainsKey(imageName)) {
            					Cache.AddImageToCache(imageName, DateTime.Now, imageToChange.sprite, imageCache);
            				}
            			}
            		}
            	}
	        // Waits for the end of the frame after every request, including cached ones, spreading
	        // the work over frames.
	        yield return new WaitForEndOfFrame();
	    }
	}

    /// <summary>
    /// Loads stadiums from the Name Pack into the game. Ignores stadiums for which the stadiumId does not exist in the game.
    /// </summary>
    public void LoadStadiumsFromNamePack()
    {
        // The resource splits on control characters: char 1 separates tables, char 2 separates
        // rows and char 3 separates fields.
        TextAsset bindata = Resources.Load("NamePackChina-2018-04") as TextAsset;
        string data = bindata.ToString();

        // split into tables
        string[] tables = data.Split((char)1);

        // needs to have the stadium table in there
        if (tables.Length > 12)
        {
            // split into rows
            string[] splitRows = tables[12].Split((char)2);
            // Table 12 holds stadium rows, with field 0 as the stadium id. Every row's first field
            // must parse as an integer, or Int32.Parse throws.
            for (int row = 0; row < splitRows.Length; row++)
            {
                string[] stadiumAttributes = splitRows[row].Split((char)3);

                // find stadium based on ID in name pack, add in the data
                if (g_StadiumDataIDLookup.ContainsKey(Int32.Parse(stadiumAttributes[0])))
                {
                    // The lookup maps a stadium id to its key in g_StadiumData, and both must
                    // match before the row is applied.
                    int stadiumDataIndex = g_StadiumDataIDLookup[Int32.Parse(stadiumAttributes[0])];
                    if (g_StadiumData.ContainsKey(stadiumDataIndex))
                    {
                        g_StadiumData[stadiumDataIndex].LoadNamePack(stadiumAttributes);
                    }
                }
            }
        }
    }

	public void LoadNamePackFromResources()
	{
		// Sets the fixed pack id and display name before the resource data is processed.
		CurrentNamePackID = 16;
		CurrentNamePackName = "Ultra World Pack";
		TextAsset bindata = Resources.Load("NamePackChina-2018-04") as TextAsset;
		string data = bindata.ToString();

		ProcessNamePackData(data);
	}
	
}
