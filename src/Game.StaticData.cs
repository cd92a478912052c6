using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Text;
using System.Net;
using SimpleJSON;

public partial class Game : MonoBehaviour {

	//Load in the namepack from the server. Accepts the kind of data dump we send to the ES2 cloud, which includes info for loading namepack images too.
	public void ProcessNamePackData(string data)
	{

		// Sections are split by \x1, records by \x2 and fields by \x3. Section 0 is players, 1
		// clubs, 2 leagues, 3 cups, 8 to 11 image URLs and 12 stadiums.
		string[] sections = data.Split ('\x1');

		// With fewer than two sections nothing is loaded or cleared; the current names stay as
		// they are.
		if (sections.Length < 2)
		{
			LogConsole( "ERROR - Did not get enough sections of data" );
		}
		else
		{
			LogConsole( "Got " + sections.Length + " name pack data sections" );

			//This is broken up  into sections, just load them one by one
			//Assign player data
			//Assign club data
			//Assign league data
			//Assign cup data

			if ( sections.Length > 8 )
			{
				NamePackPlayerImageURL = sections[8];
			}

			if ( sections.Length > 9 )
			{
				NamePackClubImageURL = sections[9];
			}

			if ( sections.Length > 10 )
			{
				NamePackLeagueImageURL = sections[10];
			}

			if ( sections.Length > 11 )
			{
				NamePackCupImageURL = sections[11];
			}

			//Assign player data
			string[] players = sections[0].Split('\x2');
		
			// A section with no \x2 splits into one record, an empty section included. That one
			// record means the pack has none of this data, so names are reset to placeholders
			// instead.
			if (players.Length > 1)
			{
				//Load namepack
				for (int i = 0; i < players.Length; i++)
				{
					// Field 0 is the name pack ID, not the game ID. A non-numeric field 0 makes
					// int.Parse throw and stops the whole load partway.
					string[] gamefile_player_strings = players[i].Split ('\x3');

					//Find player in game
					if (g_playerDataIDLookup.ContainsKey (int.Parse (gamefile_player_strings [0])) )
					{

						// Name pack IDs map to game IDs through the lookup filled from player
						// field 16 in PopulateStaticData.
						int p_dataid = g_playerDataIDLookup [int.Parse(gamefile_player_strings [0])]; 

						//Set namepack strings
						if (g_PlayerData.ContainsKey(p_dataid))
						{
							g_PlayerData [p_dataid].LoadNamePack (gamefile_player_strings);
						}

					}

				}
			}
			else
			{
				//Unload namepack
				foreach(int ax in g_PlayerData.Keys)
				{
					g_PlayerData [ax].Forename = "Player";
					g_PlayerData [ax].Surname = g_PlayerData [ax].PlayerDataID.ToString();
					g_PlayerData [ax].PhotoFileName = null;
				}
			}

			//Assign club data
			string[] clubs = sections[1].Split('\x2');
		
			if (clubs.Length > 1)
			{
				//Load namepack
				for (int i = 0; i < clubs.Length; i++)
				{
					string[] gamefile_club_strings = clubs[i].Split ('\x3');

					//Find club in game
					if (g_ClubDataIDLookup.ContainsKey (int.Parse (gamefile_club_strings [0])) )
					{

						int c_dataid = g_ClubDataIDLookup [int.Parse(gamefile_club_strings [0])]; 

						//Set namepack strings
						if (g_ClubData.ContainsKey(c_dataid))
						{
							g_ClubData [c_dataid].LoadNamePack (gamefile_club_strings);
						}
					
					}

				}
			}
			else
			{
				//Unload namepack
				foreach(int ax in g_ClubData.Keys)
				{
					g_ClubData [ax].Name = "Club " + g_ClubData [ax].ClubDataID.ToString();
					g_ClubData [ax].LogoFilename = null;
				}
			}

			//Assign league data
			if ( sections.Length > 2 )
			{
				
				string[] leagues = sections[2].Split('\x2');

				if (leagues.Length > 1)
				{
					//Load namepack
					for (int i = 0; i < leagues.Length; i++)
					{
						
						string[] gamefile_league_strings = leagues[i].Split ('\x3');

						// League records carry the game league ID directly, with no lookup.
						// Records with a single field are skipped.
						if ( gamefile_league_strings.Length > 1 && g_LeagueData.ContainsKey(int.Parse(gamefile_league_strings [0]) ) )
						{
							//Set namepack strings
							g_LeagueData [int.Parse(gamefile_league_strings [0])].LoadNamePack (gamefile_league_strings);
						}
					}

				}
				else
				{

					// Placeholder is nationality, the translated word for league, then the
					// division number.
					foreach(KeyValuePair<int, LeagueData> ax in g_LeagueData) 
					{
						string country_name = CountryData.GetNationality(ax.Value.AssociationID);
						int id = ax.Key;
						g_LeagueData [id].Name = country_name + " " + Translation.GetText("league") + " " + ax.Value.Division;
						g_LeagueData [id].PhotoFilename = string.Empty;
					}
				}
			}

			//Load stadium data
			if ( sections.Length > 12 )
			{

				string[] stadiums = sections[12].Split('\x2');

				if (stadiums.Length > 1)
				{
					//Load namepack
					for (int i = 0; i < stadiums.Length; i++)
					{
					
						string[] gamefile_stadium_strings = stadiums[i].Split ('\x3');

						// Stadiums have no reset branch, so an empty stadium section leaves the
						// previous pack's names in place.
						int s_id = int.Parse(gamefile_stadium_strings[0]);

						if (g_StadiumDataIDLookup.ContainsKey (s_id))
						{
							int index = g_StadiumDataIDLookup [s_id]; 

							if (g_StadiumData.ContainsKey(index))
							{
								g_StadiumData [index].LoadNamePack (gamefile_stadium_strings);
							}
						}
					}
				}

			}

			//Load cup data
			if ( sections.Length > 3 )
			{

				string[] cups = sections[3].Split('\x2');

				if (cups.Length > 1)
				{
					//Load namepack
					for (int i = 0; i < cups.Length; i++)
					{
						
						string[] gamefile_cup_strings = cups[i].Split ('\x3');

						// The map gives the cup type, a string id and a slot. For domestic cups
						// the id is a country code and the slot indexes its CupData array. For
						// continental cups the id is the competition number as text.
						if (Constants.CUP_DATA_ID_MAP.ContainsKey(int.Parse(gamefile_cup_strings [0])))
						{
							CupTypeData cupData = Constants.CUP_DATA_ID_MAP[int.Parse(gamefile_cup_strings [0])];
							string countryID = cupData.id;
							int index = cupData.rating;

							switch(cupData.typeId) {
								case CupTypeID.DomesticCup:{

								//Set name pack strings to correct cup
								g_CupData [countryID] [index].LoadNamePack (gamefile_cup_strings);
								break;
								}
								case CupTypeID.ContinentalCup: {

								//Set name pack strings to correct cup
								g_continentalCompetitions [int.Parse(countryID)].LoadNamePack (gamefile_cup_strings);
								break;
								}
							}

						}

					}
				}
				else
				{
					//Cupdata is a dictionary with string id and array for namepack reference
					foreach(KeyValuePair<string, CupData[]> ax in g_CupData) 
					{
						string country_name = CountryData.getCountryDataFromCode(ax.Key).Nationality;

						for (int i = 0; i < ax.Value.Length; i++) 
						{

							CupData pInfo = ax.Value [i];

							if (pInfo != null)
							{

								// Slot 0 is named as the cup and every other non-null slot as the
								// shield.
								if (i == 0)
								{
									pInfo.Name = country_name + " " + Translation.GetText("cup");
									pInfo.LogoFilename = string.Empty;

								}
								else
								{

									pInfo.Name = country_name + " " + Translation.GetText("shield");
									pInfo.LogoFilename = string.Empty;

								}

							}

						}
						
					}

					foreach(KeyValuePair<int, ContinentalComp> ax in g_continentalCompetitions) 
					{
						int i = ax.Key;

						// Competition 1 is named as the shield and all others as the cup.
						if ( i == 1 )
						{
							ax.Value.name = Translation.GetText("continental") + " " + Translation.GetText("shield");
						}
						else
						{
							ax.Value.name = Translation.GetText("continental") + " " + Translation.GetText("cup");
						}
						ax.Value.LogoFilename = string.Empty;
					}
				}
			}
		}

	}

	public void UnloadDataPack()
	{
		//Player data
		foreach(int ax in g_PlayerData.Keys)
		{
			g_PlayerData [ax].Forename = "Player";
			g_PlayerData [ax].Surname = g_PlayerData [ax].PlayerDataID.ToString();
			g_PlayerData [ax].PhotoFileName = string.Empty;
		}

		//Club data
		foreach(int ax in g_ClubData.Keys)
		{
			g_ClubData [ax].Name = "Club " + g_ClubData [ax].ClubDataID.ToString();
			g_ClubData [ax].LogoFilename = string.Empty;
		}

		//League data
		foreach(int ax in g_LeagueData.Keys)
		{
			g_LeagueData [ax].Name = "League " + ax.ToString();
			g_LeagueData [ax].PhotoFilename = string.Empty;
		}

		//Cup data
		foreach(KeyValuePair<string, CupData[]> ax in g_CupData) 
		{
			
			string country_name = CountryData.getCountryDataFromCode(ax.Key).Nationality;

			for (int i = 0; i < ax.Value.Length; i++) 
			{

				CupData pInfo = ax.Value [i];

				if (pInfo != null)
				{
					pInfo.Name = Translation.GetText("cup") + " " + i;
					pInfo.LogoFilename = string.Empty;
				}

			}


		}

		//Continental cup data
		int m = 1;
		foreach(KeyValuePair<int, ContinentalComp> ax in g_continentalCompetitions) 
		{
			// m counts from 1 in dictionary enumeration order, not by competition key.
			ax.Value.name = Translation.GetText("continental") + " " + m;
			ax.Value.LogoFilename = string.Empty;
			m++;
		}

		//Namepack names
		CurrentNamePackName = Translation.GetText("no-data-pack");
		// -1 marks that no pack is applied.
		CurrentNamePackID = -1;

	}

	public void ChangeNamePack(int packID, string packName)
	{

		// This posts before the pack switch below, so it carries CurrentNamePackID as it stood
		// before the change. It also runs when packID equals the current pack.
		SendDatapackChangedFlagToDB(packID);

		// NamepackID -1 = default
		if (packID != CurrentNamePackID)
		{

			//Only set if the name passed is something other then nullstring
			if (packName != string.Empty)
			{
				//Save the new pack name
				PlayerPrefs.SetString("namepackname", packName);
			}
				
			//Load the new name pack, unload the old
			if (packID == 16)
			{
				//Default packID = 16 (this will be inhereted any new data loaded)
				LoadNamePackFromResources ();
			}
			else
			{
				//Download new namepack
				LoadNamePackFromWeb(packID, packName);
			}

			//Set namepack datachanged flag and update our ID 
			PlayerPrefs.SetInt ("hasdatapackchanged", 1);
			PlayerPrefs.SetInt ("selectednamepackid", packID);


			//The ajax request is to send the data change to update the server version of the user when they download the game
			//This way when their data is downloaded it will be in line with what the user most recently changed
			AjaxRequest aj = gameObject.AddComponent<AjaxRequest> ();

			// By this point LoadNamePackFromWeb has set CurrentNamePackID to packID, so this
			// second post carries the new pack.
			Dictionary<string, string> postTemplate = new Dictionary<string, string>() { { "action", "setdatapack" }, { "custid", PlayerPrefs.GetString("prefservercid") }, { "datapackid", CurrentNamePackID.ToString() } };

			//Set this to the same as the current namepack the game has
			DatabaseNamePackID = CurrentNamePackID;


			aj.Post (postTemplate, delegate(WWW request) {
			});
			

		}

		//Close namepack modal
		ModalController.Instance().CloseAllModals();

	}

	public void SendDatapackChangedFlagToDB(int packID)
	{
		//Set namepack datachanged flag and update our ID 
		PlayerPrefs.SetInt ("hasdatapackchanged", 1);
		PlayerPrefs.SetInt ("selectednamepackid", packID);


		//The ajax request is to send the data change to update the server version of the user when they download the game
		//This way when their data is downloaded it will be in line with what the user most recently changed
		AjaxRequest aj = gameObject.AddComponent<AjaxRequest> ();

		Dictionary<string, string> postTemplate = new Dictionary<string, string>() { { "action", "setdatapack" }, { "custid", PlayerPrefs.GetString("prefservercid") }, { "datapackid", instance.CurrentNamePackID.ToString() } };

		//Set this to the same as the current namepack the game has
		instance.DatabaseNamePackID = instance.CurrentNamePackID;


		// The reply is ignored, so a failed post leaves the server on its old pack with no retry.
		aj.Post (postTemplate, delegate(WWW request) {
		});

	}

	public void LoadNamePackFromWeb(int packID, string packName)
	{

		string url = "https://www.namepacks.example/sp-name-pack-download.php?packid=" + packID;

		// The pack ID is set now so callers that post the current pack right after this call
		// send the new one; the downloads run in a coroutine.
		CurrentNamePackID = packID;

		StartCoroutine(LoadNamePackFromWebRoutine(url, packID, packName));
	}

	private IEnumerator LoadNamePackFromWebRoutine(string url, int packID, string packName)
	{
		{
			// Both requests run without blocking the main thread. A network or HTTP failure
			// stops the load before ProcessNamePackData runs.
			WWW jsonRequest = new WWW(url);
			yield return jsonRequest;
			if (!string.IsNullOrEmpty(jsonRequest.error))
			{
				LogConsole("ERROR - " + jsonRequest.error);
				yield break;
			}
			var json = jsonRequest.text;

			// Parse
			var N = SimpleJSON.JSON.Parse(json);

			//Fix some strings
			string downloadUrl = ((string)N ["filename"]).Replace("//", "https://");

			//Get the namepack file
			WWW packRequest = new WWW(downloadUrl);
			yield return packRequest;
			if (!string.IsNullOrEmpty(packRequest.error))
			{
				LogConsole("ERROR - " + packRequest.error);
				yield break;
			}

			// Enforce encoding
			string namepackdata = System.Text.Encoding.UTF8.GetString(packRequest.bytes);

			// Process
			ProcessNamePackData (namepackdata); 


			//Okay so the namepack apparently has the right id, we don'tneed to set it
			//set it anyway just in case some other problem rears its ugly head
			CurrentNamePackID = packID;

			// An empty name keeps the previous pack name on screen.
			if (packName != string.Empty)
			{
				CurrentNamePackName = packName;
			}

		}
	}

	//Clear up the static data (for development not really important in production)
	private void ClearStaticData()
	{

		//--------------------------------- CONTINENTAL CUPS SEASON LOG --------------
		g_continental_seasonlog = new List<ContinentalSeasonLogDictionary>();

		//--------------------------------- Cup Data ---------------------------------
		g_CupData = new Dictionary<string, CupData[]>();

		//--------------------------------- League Data ------------------------------
		g_LeagueData = new Dictionary<int, LeagueData>();

		//----------------------------------- Club Data -------------------------------
		g_ClubDataLastClubIndex = 0;
		g_ClubData = new Dictionary<int, Club>();
		g_ClubDataIDLookup = new Dictionary<int, int>();
		g_clubdata_transferlist = new Dictionary<int, ListInt>();

		//----------------------------------- Stadium Data ----------------------------
		g_StadiumData = new Dictionary<int, StadiumData>();
		g_StadiumDataIDLookup = new Dictionary<int, int>();

		//----------------------------------- Managers --------------------------------
		g_ManagerData = new Dictionary<int, ManagerData>();

		//----------------------------------- Player Data -----------------------------
		g_PlayerData = new Dictionary<int, PlayerData>();
		g_playerDataIDLookup = new Dictionary<int, int>();
		g_PlayerData_NextPlayerID = 0;

		//--------------------------------  CLUB PLAYER -----------------------------
		g_ClubPlayer = new Dictionary<int, ClubPlayer>();

		//------------------------------- PLAYER CLUB --------------------------------
		g_playerclub = new Dictionary<int, int>();

		//------------------------------- INTERNATIONAL TEAMS -------------------------
		g_InternationalTeamData = new Dictionary<int, InternationalTeam>();
	}

	//Populate the static data
	private void PopulateStaticData(string LoadedDataFilename = null)
	{

		string dataFile = "DataFileChina-2018-04";

		//Load the static data
		var datafile = Resources.Load(dataFile) as TextAsset;

		//Split data file by section
		string[] main_sections = datafile.ToString().Split('\x1');
		// Sections used: 0 countries, 1 leagues, 2 clubs, 3 stadiums, 4 players, 5 club players
		// and transfers, 7 rivalries, 8 managers, 9 player attributes, 10 continental
		// competitions, 11 default entrants, 12 cup final stadiums, 13 cups.
		LogConsole( "Split data and got " + main_sections.Length + " sections" );


		//Splt bytes into strings (info for each country)
		string[] bytestrings = main_sections[0].Split(new char[]{'\x2'});

		//Loop through strings and set data
		for(int i = 0; i < bytestrings.Length; i++)
		{

			// Field 0 is the country ID. A non-empty field 14 means the country also has an
			// international team.
			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});

			//Instantiate new dataclass in our dictionary
			g_CountryData[int.Parse(infoarray[0])] = new CountryData(infoarray);

			//If there is an international team add that too
			if (infoarray[14] != string.Empty)
			{

				g_InternationalTeamData[int.Parse(infoarray[0])] = new InternationalTeam(infoarray);

			}
		}

		//Continental cup data
		bytestrings = main_sections[10].Split(new char[]{'\x2'});

		//Loop through strings and set data
		for(int i = 0; i < bytestrings.Length; i++)
		{

			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});

			int ID = int.Parse(infoarray[0]);

			//Check if continental comp already exists
			if (g_continentalCompetitions.ContainsKey(ID))
			{
				// Replacing the entry drops lists such as clubs and stadiums added by an earlier
				// load of the same ID.
				g_continentalCompetitions[ID] = new ContinentalComp();
			}
			else
			{
				g_continentalCompetitions.Add(ID, new ContinentalComp());
			}

			g_continentalCompetitions[ID].competitionid = ID;

			//Check if datapack has changedn refresh data to that overwrite it
			if (PlayerPrefs.GetInt("hasdatapackchanged") == 1)
			{
				// Real names are kept only once a pack change has been flagged. Otherwise the name
				// is "Continental " plus the ID, e.g. "Continental 2".
				g_continentalCompetitions[ID].name = infoarray[1];
			}
			else
			{
				g_continentalCompetitions[ID].name = "Continental " + ID.ToString();
			}

			g_continentalCompetitions[ID].numclubs = int.Parse(infoarray[2]);
			g_continentalCompetitions[ID].numgroups = int.Parse(infoarray[3]);
			g_continentalCompetitions[ID].LogoFilename = infoarray[4];



			// need to set the start month property on a per data basis
			if(infoarray[0] == "2") {
				// Only competitions 2 and 3 get a start month here. Others keep whatever
				// ContinentalComp sets by default.
				g_continentalCompetitions[ID].startmonth = 5;
			}
			else if (infoarray[0] == "3") {
				g_continentalCompetitions[ID].startmonth = 4;
			}

			switch(ID)
			{
			case 0: g_continentalCompetitions [ID].continents.Add(1);break;
			case 1: g_continentalCompetitions [ID].continents.Add(1);break;
			case 2: g_continentalCompetitions [ID].continents.Add(3);g_continentalCompetitions [ID].continents.Add(2);break;
			case 3: g_continentalCompetitions [ID].continents.Add(4);g_continentalCompetitions [ID].continents.Add(6);break;
			}

			// From field 5 on, fields come in pairs of association ID and minimum teams until the
			// record ends. An odd trailing field makes the index + 1 read throw.
			int index = 5;
			while(true)
			{
				if (infoarray.Length > index && infoarray [index] != null)
				{
					int id = int.Parse(infoarray [index]);

					ContinentalCompAssocInfo ac = new ContinentalCompAssocInfo();
					ac.associd = id;

					// Competition 1 takes one team fewer per association, floored at zero: 3
					// becomes 2 and 0 stays 0.
					if (ID == 1)
						ac.minteams = Math.Max(int.Parse(infoarray [index + 1]) - 1, 0);
					else
						ac.minteams = int.Parse(infoarray [index + 1]);
					g_continentalCompetitions[ID].associations.Add(ac);

					index += 2;
				}
				else
				{
					break;
				}
			}

			// One season log is added per competition, in load order, so the log list lines up
			// with this section's record order.
			g_continental_seasonlog.Add(new ContinentalSeasonLogDictionary());


		}

		//Set default entrants
		bytestrings = main_sections[11].Split(new char[]{'\x2'});

		//Loop through strings and set league data
		for(int i = 0, n = bytestrings.Length; i < n; i++)
		{

			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});
			int cid = int.Parse(infoarray[0]);

			if (g_continentalCompetitions[cid] != null)
			{
				g_continentalCompetitions [cid].clubs.Add(int.Parse(infoarray [1]));
			}else{
				LogConsole("ERROR - populateStaticData() - continental cup "+infoarray[0]+" was undefined when trying to add a default entrant");
			}

		}

		//Set stadiums for cup finals
		bytestrings = main_sections[12].Split(new char[]{'\x2'});

		for(int i = 0; i < bytestrings.Length; i++)
		{

			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});
			int cid = int.Parse(infoarray[0]);

			if (g_continentalCompetitions[cid] != null)
			{
				g_continentalCompetitions [cid].stadiums.Add(int.Parse(infoarray [1]));
			}else{
				LogConsole("ERROR - populateStaticData() - continental cup "+infoarray[0]+" was undefined when trying to add a cup final stadium for it");
			}

		}

		//Get cup data
		bytestrings = main_sections[13].Split(new char[]{'\x2'});

		//Loop through strings and set cup data
		for(int i = 0; i < bytestrings.Length; i++)
		{

			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});

			// A country's first record creates four slots: 0 cup, 2 shield and 3 super cup, the
			// last for Europe only. Any later record fills slot 1. Slots left null are skipped
			// wherever the array is read.
			string countryID = infoarray [0]; //Contains COUN+TRY version
			string cid = infoarray[1];

			//new cup data format
			if(!g_CupData.ContainsKey(countryID))
			{
				g_CupData.Add(countryID, new CupData[4]);
				g_CupData[countryID][0] = new CupData();

				if(countryID == "URU")
				{
					g_CupData[countryID][0].Name = CountryData.GetNationality(CountryData.GetCountryIDFromCode(countryID)) + " " + Translation.GetText("cup");
					g_CupData[countryID][0].LogoFilename = string.Empty;
				}
				else
				{
					g_CupData[countryID][0].Name = string.Empty;
					g_CupData[countryID][0].LogoFilename = string.Empty;
				}

				g_CupData[countryID][2] = new CupData();
				g_CupData[countryID][2].Name = Helpers.TemplateReplace(Translation.GetText("nationality-shield"), new Dictionary<string, string> { {"Nationality", CountryData.GetNationality(CountryData.GetCountryIDFromCode(countryID))} } );
				g_CupData[countryID][2].LogoFilename = "communityshieldlogo";

				if(CountryData.GetContinent(CountryData.GetCountryIDFromCode(countryID)) == ContinentID.Europe) 
				{
					g_CupData[countryID][3] = new CupData();
					g_CupData[countryID][3].Name = "Super Cup";
					g_CupData[countryID][3].LogoFilename = "supercuplogo";
				}
			}
			else
			{
				g_CupData[countryID][1] = new CupData();
				g_CupData[countryID][1].Name = string.Empty;
				g_CupData[countryID][1].LogoFilename = string.Empty;
			}

		}

		//Get league data
		bytestrings = main_sections[1].Split(new char[]{'\x2'});

		//Loop through strings and set league data
		for(int i = 0; i < bytestrings.Length; i+=5)
		{

			//Instantiate new dataclass in our dictionary (5 strings for each league)
			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});

			//Get storagepoint points and form points static points
			string[] storeagepoint_bytestrings = bytestrings[i+1].Split(new char[]{'\x3'});

			// Leagues take five records each: info, storage points, form points and two that are
			// skipped here. The section must hold whole groups of five, or i+1 and i+2 run past
			// the end.
			short[] storageS = new short[storeagepoint_bytestrings.Length];

			for (int x = 0, n = storeagepoint_bytestrings.Length; x < n; x++)
			{
				storageS[x] = short.Parse( storeagepoint_bytestrings[x] );
			}

			string[] form_bytestrings = bytestrings[i+2].Split(new char[]{'\x3'});

			short[] storageF = new short[form_bytestrings.Length];

			for (int x = 0, n = form_bytestrings.Length; x < n; x++)
			{
				storageF[x] = short.Parse( form_bytestrings[x] );
			}

			if (IsChinaBuild)
			{
				g_LeagueData [int.Parse (infoarray [0])] = new LeagueData (infoarray, storageS, storageF);
			}
			else
			{
				g_LeagueData [int.Parse (infoarray [0])] = new LeagueData (infoarray, storageS, storageF);
			}

		}

		//Get club data
		bytestrings = main_sections[2].Split(new char[]{'\x2'});

		//Loop through strings and set league data
		for(int i = 0; i < bytestrings.Length; i++)
		{

			//Instantiate new dataclass in our dictionary
			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});

			int ci = int.Parse(infoarray [0]);

			// Tracks the highest club ID seen, whatever the record order.
			if(ci > g_ClubDataLastClubIndex) {
				g_ClubDataLastClubIndex = ci;
			}

			g_ClubData[ci] = new Club(infoarray);
			// Field 18 is the club's name pack ID, which ProcessNamePackData resolves through this
			// lookup.
			g_ClubDataIDLookup[int.Parse(infoarray[18])] = ci; //clubnameid lookup

			if(!g_clubdata_transferlist.ContainsKey(ci))
			{
				g_clubdata_transferlist.Add(int.Parse(infoarray[0]), new ListInt());
			}

		}

		//Get stadium data
		bytestrings = main_sections[3].Split(new char[]{'\x2'});

		//Loop through strings and set league data
		for(int i = 0; i < bytestrings.Length; i++)
		{

			//Instantiate new dataclass in our dictionary
			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});

			g_StadiumData[int.Parse(infoarray[0])] = new StadiumData(infoarray);
			// Field 7 is the stadium's name pack ID.
			g_StadiumDataIDLookup[int.Parse(infoarray[7])] = int.Parse(infoarray[0]); //stadiumnameid lookup

		}

		//Managers
		bytestrings = main_sections[8].Split(new char[]{'\x2'});
		for(int i = 0; i < bytestrings.Length; i++)
		{

			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});

			// Only managers whose field 7 is "1" are loaded.
			if (infoarray[7] == "1") {
				g_ManagerData[int.Parse(infoarray[0])] = new ManagerData(infoarray);
			}
		}

		//Get player data
		bytestrings = main_sections[4].Split(new char[]{'\x2'});

		//Loop through strings and set league data
		for(int i = 0; i < bytestrings.Length; i++)
		{

			//Instantiate new dataclass in our dictionary
			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});

			int k = int.Parse(infoarray[0]);

			// Field 16 is the name pack ID and is mapped only when the record is long enough to
			// have it.
			if(k > 0) { //prevent players with ID 0 from messing up the dictionary
				g_PlayerData[k] = new PlayerData(infoarray);

				if(infoarray.Length > 16) {
					g_playerDataIDLookup[int.Parse(infoarray[16])] = k;
				}
			}
		}

		//Load player contracts
		bytestrings = main_sections[9].Split(new char[]{'\x2'});

		// The last record in this section sets the next new player ID below, so it must hold the
		// highest ID.
		for(int i = 0; i < bytestrings.Length; i++)
		{

			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});

			int playerdataidx = int.Parse(infoarray[0]);

			if(g_PlayerData.ContainsKey(playerdataidx)) {
				g_PlayerData[int.Parse(infoarray[0])].SetAttributeData(infoarray);
			}
		}

		//find highest id of bump players
		g_PlayerData_NextPlayerID = int.Parse(bytestrings[bytestrings.Length - 1].Split(new char[]{'\x3'})[0]) + 1;

		//Load rivalries
		bytestrings = main_sections[7].Split(new char[]{'\x2'});
		for(int i = 0; i < bytestrings.Length; i++)
		{
			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});
			// Club IDs are parsed as Int16, so an ID above 32767 throws. Each rivalry is stored on
			// both clubs.
			short casid = Int16.Parse(infoarray[0]);
			short cbsid = Int16.Parse(infoarray[1]);
			if(Club.Exists(casid) && Club.Exists(cbsid)) {
				g_ClubData[casid].Rivals.Add(cbsid);
				g_ClubData[cbsid].Rivals.Add(casid);
			}
		}


		//Load club transfer list
		//VERY IMPORTANT to do this before doing anything else with contracts
		bytestrings = main_sections[5].Split(new char[]{'\x2'});
		// This first pass places every player at his listed club before any transfer is applied.
		// The transfer pass then always finds the player at his source club.
		for(int i = 0; i < bytestrings.Length; i++)
		{

			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});
			int player = int.Parse(infoarray[0]);
			int club = int.Parse(infoarray[1]);
			if(PlayerData.PlayerExists(player) && Club.Exists(club))
			{
				if(!g_ClubPlayer.ContainsKey(club)) {
					g_ClubPlayer.Add(club, new ClubPlayer());
				}
				ClubPlayer.AddPlayer(club, player, DateTime.MinValue);
				g_playerclub[player] = club;
				g_playerclub_int[player] = club;
			}
		}


		//Populate club transfers
		bytestrings = main_sections[5].Split(new char[]{'\x2'});
		for(int i = 0; i < bytestrings.Length; i++)
		{
			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});
			int player = int.Parse(infoarray[0]);
			int club = int.Parse(infoarray[1]);

			if(PlayerData.PlayerExists(player) && Club.Exists(club))
			{

				// A third field is the destination club; 0 means the player stays.
				if(infoarray.Count() >= 3)
				{
					int to = int.Parse(infoarray[2]);
					if(to != 0  && Club.Exists(club) && Club.Exists(to)) {
						int from = club;
						Transfers.addTransferToHistory(player, (short)to, (short)from, -1, DateTime.MinValue);
						g_playerclub[player] = to;
						ClubPlayer.RemovePlayer(from, player);
						ClubPlayer.AddPlayer(to, player, DateTime.MinValue);
					}
				}

			}

		}

	}

	//Populate managers
	public void PopulateManagerDataAfterLoad()
	{

		// This rereads and splits the whole data file just for section 8. Managers are overwritten
		// by ID and never removed.
		var datafile = Resources.Load("DataFileChina-2018-04") as TextAsset;

		//Split data file by section
		string dataText = datafile.ToString();
		string[] sections = dataText.Split('\x1');
		LogConsole( "Split data and got " + sections.Length + " sections" );

		//Get manager data
		string[] bytestrings = sections[8].Split(new char[]{'\x2'});

		//Loop through strings and set league data
		for(int i = 0; i < bytestrings.Length; i++)
		{

			//Instantiate new dataclass in our dictionary
			string[] infoarray = bytestrings[i].Split(new char[]{'\x3'});

			if (infoarray[7] == "1") {
				g_ManagerData[int.Parse(infoarray[0])] = new ManagerData(infoarray);
			}
		}

	}

	public void AddTrophies() {

		//Domestic League
		foreach (int league in instance.g_LeagueData.Keys) {
			// Trophies are keyed by display name. Two competitions with the same name share one
			// entry, and an existing entry is never replaced.
			if (instance.g_LeagueData [league].AssociationID == GetCurrentUserClub(instance.g_currUser).AssociationID) {
				LeagueData ld = instance.g_LeagueData [league];
				List<int> honourCounts = new List<int> ();
				List<int> honourIds = new List<int>();

				foreach (short honourId in ld.Honours.Keys) {
					honourCounts.Add (ld.Honours [honourId]);
					honourIds.Add (honourId);
				}

				if (!g_trophies.ContainsKey (ld.Name)) {
					g_trophies[ld.Name] = new Trophy (honourCounts, honourIds, ld.Name, "League - " + league);
				}
			}
		}

		//Domestic Cups
		for (int i = 0; i < g_CupData[CountryData.GetCode(GetCurrentUserClub(instance.g_currUser).AssociationID)].Length; i++) {
			if (g_CupData [CountryData.GetCode(GetCurrentUserClub(instance.g_currUser).AssociationID)] [i] != null) {
				CupData cd = g_CupData [CountryData.GetCode(GetCurrentUserClub(instance.g_currUser).AssociationID)] [i];
				string idKey = CountryData.GetCode(GetCurrentUserClub(instance.g_currUser).AssociationID) + " - " + i;
				// Slots 2 and 3 get fixed keys shared by every country; slots 0 and 1 use the
				// country code and slot number, e.g. "ENG - 1".
				if (i == 2) {
					// community shield
					idKey = "CommunityShield";
				}
				else if (i == 3) {
					// super cup
					idKey = "EuroSuperCup";
				}
				if (!g_trophies.ContainsKey (cd.Name)) {
					g_trophies [cd.Name] = new Trophy (new List<int> (), new List<int> (), cd.Name, idKey);
				}
			}
		}

		//Continental Cups
		foreach (ContinentalComp cp in g_continentalCompetitions.Values) {
			if (!g_trophies.ContainsKey (cp.name)) {
				g_trophies [cp.name] = new Trophy (new List<int> (), new List<int> (), cp.name, "Cont - " + cp.competitionid);
			}
		}
	}

	/// <summary>
	/// Returns true when a sacking or job offer modal has been shown.
	/// </summary>
	public bool checkedManagerSackng()
	{

		if (DEBUG_TOOLS_PROCESSING)
		{
			return false;
		}

		int currentClubIndex = ManagedClub[g_currUser].ClubID;

		// For a non-negative result this is 0 to 59. The job offer needs 0, about one chance in 60
		// per call.
		int rand = instance.Random.GetRand() % 60;

		// Board confidence is only checked after more than 8 games this season at the current
		// club.
		if (ManagedProfile.CareerHistory[ManagedClub[g_currUser].ClubID].seasonHistory[instance.g_season.SeasonID].gamesPlayed > 8)
		{

			//if the user is in danger of being kicked out update the confidence, if their confidence (after the update) is loaw they are
			instance.ManagedProfile.UpdateAllConfidence();

			// Below 10 the manager is sacked and the slot is saved at once, so reloading cannot
			// undo it.
			if (instance.ManagedProfile.CalculateBoardConfidence() < 10)
			{

				//Get sacked
				ManagedClub[g_currUser].sacked = true;

				//Show the html modal
				ModalController.Instance().showSackedJobOffersModal();

				//Save our profile
				Save.SaveData(Save.currentSlot, true);

				return true;

			}

		}

		// Offers need more than 25 games at the club and a manager reputation above the club's
		// average rating.
		if ( instance.ManagedProfile.GetGamesPlayedCurrentClub() > 25 && rand == 0 && instance.ManagedProfile.CalculateCurrentClubManagerRep() > Club.GetAverageRating( ManagedClub[g_currUser].ClubID ) )
		{

			//Show the html modal
			ModalController.Instance().showJobOffersModal();

			return true;
		}

		return false;

	}
}
