/*
 * Holds the game's global state as a single MonoBehaviour and runs startup. The state covers the
 * season, clubs, players, staff, stadium, scouting, training, platform login data and the local
 * credit balance. Start marks the build as a China build and calls GameStart unless a load is
 * already in progress. GameStart either hands off to a WanCMS login or authenticates or fetches
 * initial data, then calls InitGame. InitGame does the heavy one-time setup the first time,
 * guarded by Constants.runOnce; later calls only reattach the UI, the upload helper and the image
 * cache. Credits are cached in smCredits and written back through ES2 after every change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using SimpleJSON;

public partial class Game : MonoBehaviour
{
	/// <summary>
	/// Static handle to the running instance, shared through the process.
	/// </summary>
	public static Game instance;
	public bool DEBUG_TOOLS_PROCESSING = false;
	[HideInInspector]
	public int nextScreen = -1;
	public List<int> ChosenCountries = new List<int> ();
	public RNG Random = new RNG();
	public int Seed;
	[HideInInspector]
	public Cup cup;
	[HideInInspector]
	public ContinentalComp competition;
	public int g_currUser = 0;
	public string processEndOfSeasonErrorLogMessage = string.Empty;
	public bool showErrorReportBugModal = false;
	public bool hasShownErrorReportBugModal = false;
	public DebugForceResults debugForceResults = DebugForceResults.OFF;
	public bool debugFast2DPitchEngine = false;
	public bool debugUnlimitedTraining = false;

	public SeFixtureInfo g_fixInfo = new SeFixtureInfo();
	public Fixture g_matchday_nextfix = null;
	public List<LiveScoresOutput> g_LiveScores;
	public List<LiveScoresOutput> g_allGames;
	public List<LiveTableOutput> g_LiveTable;
	public int g_matchday_saveseed = 0;
	public List<ScheduledMessage> g_scheduledMessages = new List<ScheduledMessage>();
	public DateTime g_nextScheduledMessageDate;
	public TacticInfo g_tacticinfo = new TacticInfo();
	public TacticAction g_tacticaction = new TacticAction();
	/// <summary>
	/// Two slots, one per entry of g_tm.
	/// </summary>
	public int[] g_tm_aim = new int[2];
	public UI ui;
	public bool g_bringUpToDate = false;
	public int g_matchday_flowpos = -1;
	public bool ClubMessagesEnabled = true;
	public bool g_loadingSaveGame = false;
	public List<ManagedFixture> g_managedFixtures = new List<ManagedFixture>();
	public int g_managedFixturesLength = 0;
	public Dictionary<int, int> g_thingsThatHaveHappenedThisSeason = new Dictionary<int, int>();
	public Dictionary<int, AssociationSeasonLogList> g_association_seasonlog = new Dictionary<int, AssociationSeasonLogList>();
	public Dictionary<int, ContinentalComp> g_continentalCompetitions = new Dictionary<int, ContinentalComp>();
	public List<ContinentalSeasonLogDictionary> g_continental_seasonlog = new List<ContinentalSeasonLogDictionary>();
	/// <summary>
	/// Both entries are created as new Team objects in the first InitGame pass.
	/// </summary>
	public Team[] g_tm = new Team[2];
	public Season g_season = new Season();
	public Season g_oldSeason = new Season();
	public Dictionary<int, Association> g_association = new Dictionary<int, Association>();
	public InjuredPlayers g_injuredPlayers;
	public List<int> g_recentbans = new List<int>();
	public Dictionary<int, CountryData> g_CountryData = new Dictionary<int, CountryData>();
	public Dictionary<int, PlayerData> g_PlayerData = new Dictionary<int, PlayerData>();
	public int g_PlayerData_NextPlayerID;
	public Dictionary<int, int> g_playerDataIDLookup = new Dictionary<int, int>();
	public Dictionary<int, Club> g_ClubData = new Dictionary<int, Club>();
	public int g_ClubDataLastClubIndex;
	public Dictionary<int, int> g_ClubDataIDLookup = new Dictionary<int, int>();
	public Dictionary<int, LeagueData> g_LeagueData = new Dictionary<int, LeagueData>();
	public Dictionary<int, InternationalTeam> g_InternationalTeamData = new Dictionary<int, InternationalTeam>();
	public Dictionary<string, CupData[]> g_CupData = new Dictionary<string, CupData[]>();
	public Dictionary<int, StadiumData> g_StadiumData = new Dictionary<int, StadiumData> ();
	public Dictionary<int, int> g_StadiumDataIDLookup = new Dictionary<int, int> ();
	public Dictionary<int, ManagerData> g_ManagerData = new Dictionary<int, ManagerData> ();
	/// <summary>
	/// Select builds eight separate StadiumPiece objects, so each slot can be changed on its own
	/// without affecting the others.
	/// </summary>
	public StadiumPiece[] g_StadiumPieces = Enumerable.Range(0, 8).Select(i => new StadiumPiece()).ToArray();
	public DateTime g_StadiumPieceConstructionFinish;
	public bool g_StadiumUpgradeInProgress;
	public int g_AddedStadiumSeats = 0;
	public int g_BuildingSeats = 0;
	public Dictionary<int, ClubPlayer> g_ClubPlayer = new Dictionary<int, ClubPlayer> ();
	public Dictionary<int, int> g_playerclub = new Dictionary<int, int> ();
	public Dictionary<int, int> g_playerclub_int = new Dictionary<int, int> ();
	public Dictionary<int, TransferProfile> g_clubdata_transferprofile = new Dictionary<int, TransferProfile> ();
	public Dictionary<int, ListInt> g_clubdata_transferlist = new Dictionary<int, ListInt> ();
	public Dictionary<int, ListInt> g_playerdata_clubsinterested = new Dictionary<int, ListInt> ();
	public Dictionary<int, DateTime> g_clubdata_lastloandate = new Dictionary<int, DateTime> ();
	public Dictionary<int, ManagedRatingList> g_PlayerData_ManagedRating = new Dictionary<int, ManagedRatingList> ();
	public Dictionary<int, ManagedAttributesList> g_PlayerData_ManagedAttributes = new Dictionary<int, ManagedAttributesList>();
	public List<FacilityUpgrade> g_FacilityUpgrades = new List<FacilityUpgrade> ();
	public bool g_instant_finishnow_inprogress = false;
	public Dictionary<int, int> FacilityLevels = new Dictionary<int, int> ();
	public Dictionary<int, Scout> g_Scouts = new Dictionary<int, Scout> ();
	public List<ScoutSearch> g_ScoutingSearch = new List<ScoutSearch> ();
	public Dictionary<int, ScoutedAttributesPlayer> g_PlayersScouted = new Dictionary<int, ScoutedAttributesPlayer> ();
	public Dictionary<int, TrainingPlayer> g_TrainingPlayer = new Dictionary<int, TrainingPlayer> ();
	public LastTrainingReport g_LastTrainingReport = new LastTrainingReport();
	/// <summary>
	/// Four drill slots keyed 1 to 4, each starting at -1.
	/// </summary>
	public Dictionary<int, int> g_SelectedDrills = new Dictionary<int, int>(){
		{ 1, -1 },
		{ 2, -1 },
		{ 3, -1 },
		{ 4, -1 }
	};
	public List<RequiredYouthPlayer> g_RequiredYouthPlayer = new List<RequiredYouthPlayer> ();
	public List<int> g_PromotedYouthPlayers = new List<int> ();
	public int g_NewPromotedYouthPlayers = 0;
	public Dictionary<int, Staff> g_staffdata = new Dictionary<int, Staff>();
	public int g_staffdata_nextstaffid = 0;
	public List<int> staffcreationqueue = new List<int> ();
	public List<TransferBid> g_stafftransferbids = new List<TransferBid>();
	public Dictionary<int, ArrayInt> g_staffdata_attributes = new Dictionary<int, ArrayInt> ();
	public Dictionary<int, double> g_playersExpectedGames;
	public bool g_vipPackage = false;
	public string g_vipCountryCode = "UK";
	public int g_vip_respawnid = 0;
	public string g_vip_respawn_firstname = null;
	public string g_vip_respawn_lastname = null;
	string googleServerAuthCode = null;
	string iosCode = null;
	string steamCode = null;
	string facebookCode = null;
	int platformType = 0;
	string platformID = null;
	string steamId = null;
	string facebookId = null;
	public string facebookName;
	public float fbCurrencyOffset = 0;
	public float fbUsdExchange = 0;
	public float fbUsdExchangeInverse = 0;
	public string fbUserCurrency;
	public int CurrentNamePackID = 16;
	public int DatabaseNamePackID = -1;
	public string CustomerCountryCode = String.Empty;
	public string NamePackPlayerImageURL;
	public string NamePackClubImageURL;
	public string NamePackLeagueImageURL;
	public string NamePackCupImageURL;
	public string CurrentNamePackName = "Ultra World Pack";
	public List<Respawn> g_RespawnHistory = new List<Respawn>();
	public PlayerRespawnProfile g_player_respawnprofile = new PlayerRespawnProfile ();
	/// <summary>
	/// Pre-filled with two entries so that indexes 0 and 1 can be used without being added first.
	/// </summary>
	public List<EngineQuick_TmStats> g_eq_tmstats = new List<EngineQuick_TmStats> () {
		new EngineQuick_TmStats(), new EngineQuick_TmStats()
	};
	public DateTime g_fixtureTime;
	public int g_boardConfidencePercentage = 60;
	public ManagedClub[] ManagedClub;
	public ManagerProfile ManagedProfile;
	public int ManagedCountry;
	/// <summary>
	/// Holds 25 slots whose dictionaries are not created by this initializer, so every element
	/// starts as null.
	/// </summary>
	public Dictionary<int, int>[] playerRatingCache = new Dictionary<int, int>[25];
	public int g_startClubID;
	public int g_clubRating;

	public static bool drawUnmanagedStadium = false;
	public bool matchReportVisible = false;
	public bool showLevelUpModalOnContinue = false;
	public bool showRateAppModalOnContinue = false;
	public Tutorial tutorial;
	public bool timeLocked = false;
	public DateTime CurrentDate;
	public DateTime StartDate;

	/// <summary>
	/// The Unix epoch in UTC, a base for converting between DateTime and epoch seconds.
	/// </summary>
	public DateTime epochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	public int serverTimeDifference;

	public int NumUnreadSupportMsgs;
	public int freePackDate;

	public PackState freePackState = PackState.Offline;
	public int ManagerPoints;
	public int ManagerLevel = 1;

	/// <summary>
	/// Exposed read-only through ClubPoints; nothing in this file changes it from 10.
	/// </summary>
	private int clubPoints = 10;

	public static bool saveImages,saveError,isOutOfMemoryError,enableInHouseInterstitial;
	public static bool SaveNextContinue,HasInitialAjaxFailes,ShowOffineText,isBackupAfterSwitchAccount;
	public static bool isDesktop;

	public static SFOnlineUser sfUser;

	public bool restartAppOneSDK = false;


	/// <summary>
	/// Native plugin entry points follow; each takes an IntPtr context as its first argument and
	/// needs the plugin library present on the device at run time.
	/// </summary>
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void login (IntPtr context, string customParams);

	public int smCredits = -1;
	public ShopPricesData shopPricesData;

	public Dictionary<string, Cache> cachedPlayerImages;
	public Dictionary<string, Cache> cachedClubImages;
	public Dictionary<string, Cache> cachedCupImages;
	public Dictionary<string, Cache> cachedLeagueImages;
	public Dictionary<string, Trophy> g_trophies = new Dictionary<string, Trophy>();
	public List<int> screenStack = new List<int>();
	public List<object> screenStackOpts = new List<object>();
	public List<RandEvReaction> g_futureRespQueue = new List<RandEvReaction>();
	public SaveFileUpload upload;
	public Dictionary<int, ManagerList> g_ManagersOfTheMonth = new Dictionary<int, ManagerList>();
	public Dictionary<int, BestTeamDictionary> g_TeamOfTheMonth = new Dictionary<int, BestTeamDictionary>();
	public Dictionary<int, BestPlayerDictionary> g_playersOfTheMonth = new Dictionary<int, BestPlayerDictionary>();
	public Dictionary<int, BestPlayerDictionary> g_youthPlayersOfTheMonth = new Dictionary<int, BestPlayerDictionary>();
	public Transfers transferInstance;
	public static bool forceClubImageUpdate;
	public bool isUltraThinDevice;
	public bool ReturningFromMatchday;
	public List<Transfer> g_transferhistory = new List<Transfer>();


	[DllImport("gangaOnlineUnityHelper")]
	private static extern void logout (IntPtr context, string customParams);

	[DllImport("gangaOnlineUnityHelper")]
	private static extern void exit (IntPtr context, string gameObject, string listener);

	[DllImport("gangaOnlineUnityHelper")]
	private static extern void setLoginListener (IntPtr context, string gameObject, string listener);

	[DllImport("gangaOnlineUnityHelper")]
	private static extern void charge (IntPtr context, string gameObject, string itemName, int unitPrice, int count, string callBackInfo, string callBackUrl, string payResultListener);

	[DllImport("gangaOnlineUnityHelper")]
	private static extern void pay (IntPtr context, string gameObject, int unitPrice, string unitName, int count, string callBackInfo, string callBackUrl, string payResultListener);

	[DllImport("gangaOnlineUnityHelper")]
	private static extern void setRoleData (IntPtr context, string roleId, string roleName, string roleLevel, string zoneId, string zoneName);

	[DllImport("gangaOnlineUnityHelper")]
	private static extern void setData (IntPtr context, string key, string value);

	[DllImport("gangaOnlineUnityHelper")]
	private static extern void extend (IntPtr context, string data, string gameObject, string listener);

	/// <summary>
	/// "__Internal" binds to code linked into the app binary itself, which is how Unity reaches
	/// native code on iOS.
	/// </summary>
	[DllImport("__Internal")]
	public static extern void messageFromUnity (string message);


	/// <summary>
	/// Only Start sets this, to true. That skips the in-app purchase and AppsFlyer setup and the
	/// wait loop in InitGame.
	/// </summary>
	public bool IsChinaBuild { get; private set; }

	string wanCMSLoginSign;
	string wanCMSLogintime;

	string tencentUsername;
	string tencentToken;
	string tencentUserid;

	/// <summary>
	/// Loads the balance once, lazily, using -1 to mean "not loaded". If the load throws, for
	/// example because the key does not exist yet, it writes 0 and uses 0. If that save also fails,
	/// smCredits stays -1 and the next read tries again.
	/// </summary>
	public int SMCredits
	{
		get
		{
			if (smCredits == -1) {
				try {
					smCredits = ES2.Load<int> ("unity_assetspolygon_count");
				} catch (Exception) {
					try {
						ES2.Save (0, "unity_assetspolygon_count");
						smCredits = 0;
					} catch (Exception) {
					}
				}
			}
			return smCredits;
		}
	}

	public int ClubPoints {
		get {
			return clubPoints;
		}
	}

	/// <summary>
	/// Replaces the local balance with a given value and persists it at once.
	/// </summary>
	public void SaveSMCreditValue(int balance){
		smCredits = balance;
		SaveSMCreditValue ();
	}

	/// <summary>
	/// Save failures are swallowed, so the balance then lives only in memory until a later save
	/// succeeds.
	/// </summary>
	public void SaveSMCreditValue(){
		try{
			ES2.Save<int>(smCredits,"unity_assetspolygon_count");
		}catch(Exception){
		}
	}

	/// <summary>
	/// Changes the balance first, then refreshes the top bar so it shows the new value. The
	/// flying-credits animation runs only when a source object is passed, and the value is
	/// persisted last.
	/// </summary>
	public void AddSMCredits(int amount, GameObject source)
	{
		smCredits += amount;
		UI.GetInstance ().UpdateTopBar ();

		if (source != null) {
			UI.GetInstance ().DrawCreditsFlying (source);
		}

		SaveSMCreditValue ();
	}

	/// <summary>
	/// Mirrors AddSMCredits without the animation and applies the amount as given.
	/// </summary>
	public void RemoveSMCredits(int amount)
	{
		smCredits -= amount;
		UI.GetInstance ().UpdateTopBar ();
		SaveSMCreditValue ();
	}

	/// <summary>
	/// Refreshes the UI and saves the current local balance before reading the response, so the
	/// stored value does not depend on what the server sent.
	/// </summary>
	public void SyncCreditsWithServerCallback(WWW response)
	{
		UI.GetInstance ().UpdateTopBar ();
		SaveSMCreditValue ();
		UI.GetInstance ().HideGenericLoading ();
		LogConsole ("VerifyWithServerInAppProductCallback() response " + response.text);
		JSONNode json = JSON.Parse (response.text);
		bool verified = json ["verified"].AsBool;
	}

	public static string GameName
	{
		get
		{
			return "中超足球经理";
		}
	}

	/// <summary>
	/// sfUser is fetched after GameStart runs. The log line inside GameStart therefore only prints
	/// if the static was already set before this call.
	/// </summary>
	public void Start()
	{
		IsChinaBuild = true;
		LogConsole ("china build = " + IsChinaBuild);
		restartAppOneSDK = false;
		if (!Constants.isGameLoading)
			GameStart ();
		sfUser = SFUserController.GetInstance ().GetSFUser();
	}

	/// <summary>
	/// Passes the application identifier to the AppsFlyer wrapper; InitGame calls this only for
	/// non-China builds.
	/// </summary>
	void SetupAppsFlyer(){
		AppsFlyerPluginWrapper.SetupAppsFlyer (Application.identifier);
	}

	/// <summary>
	/// neverLoaded is always false, so the branch depends only on IsChinaBuild and runAuthenticate.
	/// In the WanCMS branch InitGame is not called here.
	/// </summary>
	public void GameStart()
	{
		if (sfUser != null) {
			LogConsole ("Game::GameStart()  - start, id= " + sfUser.getId () + " channeluserid= " + sfUser.getChannelUserId () + " runAuthenticate= " + (runAuthenticate ? "t" : "f"));
		}
		ES2.Init ();
		Stadium.yourGrassCut = 0;
		// Find returns null when no GameContainer exists, and reading .gameObject on that null
		// throws. DontDestroyOnLoad keeps the container alive across scene loads.
		GameObject container = GameObject.Find ("GameContainer").gameObject;
		DontDestroyOnLoad(container);
		bool neverLoaded = false;

		if (IsChinaBuild == true && runAuthenticate == true && neverLoaded == false) {
			LogConsole("### 1");
			GameObject.Find("SplashLoadingScreen").SetActive(false);
			LogConsole ("Game::GameStart() do WanCMS Login");
			WanCMSLogin();
		}else{
			LogConsole("### 3");
			if (runAuthenticate == true) {
				LogConsole("### 4");
				// If AuthenticateUser throws, the exception is only logged and runAuthenticate
				// stays true, so a later GameStart will try again.
				try {
					AuthenticateUser ();
					runAuthenticate = false;
				} catch (Exception e) {
					LogConsole (e.ToString());
				}
			} else {
				LogConsole("### 5");
				GetInitialData ();
			}
			InitGame ();
		}
	}

	public void FacebookGameStart()
	{
	}

	/// <summary>
	/// Only the first pass, while Constants.runOnce is true, builds static data, caches, the
	/// default manager and the teams. runOnce is cleared at the end so that g_ManagerData.Add(0, …)
	/// is not repeated, since a second add with the same key would throw.
	/// </summary>
	public void InitGame()
	{
		if (Constants.runOnce)
		{
			// For non-China builds that lack the pref key and have no failed initial request, this
			// waits a frame and calls InitGame again, keeping the loading overlay up. It repeats
			// each frame until one of those conditions changes.
			if (!IsChinaBuild && !PlayerPrefs.HasKey ("hasdatapackchanged") && !HasInitialAjaxFailes) {
				LogConsole ("***** In Game::InitGame() about to call WaitForInitialResponse()");
				StartCoroutine(WaitForInitialResponse());
				UI.GetInstance().ShowGenericLoading();
				return;
			}else{
				UI.GetInstance ().HideGenericLoading ();
			}

			LogConsole ("***** In Game::InitGame() about to call InitialiseInAppPurchasing()");
			if(!IsChinaBuild)
			{
				InitialiseInAppPurchasing ();
				SetupAppsFlyer();
			}
			NotificationController.InitialiseNotificationsPlugin ();

			if (ManagedClub == null) {
				LogConsole ("Game::InitGame() - managed club NULL");
			} else {
				LogConsole ("Game::InitGame() - managed club length: " + ManagedClub.Length);
			}

			// Both dates start at DateTime.MinValue so that no real date is set before a game is
			// started or loaded.
			CurrentDate = DateTime.MinValue;
			StartDate = CurrentDate;
			ui = GameObject.Find ("UI").GetComponent<UI> ();
			PopulateStaticData (null);
			LoadImageCache ();
			ImageController.LoadCountryFlags ();

			LoadNamePackFromResources ();

			PopulatePlayerRatingCache ();

			// Seeds manager id 0 with placeholder fields, using the epoch seconds of
			// DateTime.MinValue as its date field.
			ManagerData a = new ManagerData (new string[10]{ "0", "Tomas", "Brandt", "0", DateTime.MinValue.GetEpochSeconds().ToString(), "0", "0", "1", "0", "0" });
			g_ManagerData.Add (0, a);

			g_tm [0] = new Team ();
			g_tm [1] = new Team ();
			ui.DrawStartScreen ();

			// GetString returns an empty string for a missing key, so ToLower is safe. The modal
			// shows when the name is missing or stored as the text "null" in any case.
			if (PlayerPrefs.GetString ("playerusernamekey1234").ToLower() == "null" ||
				!PlayerPrefs.HasKey ("playerusernamekey1234")) {
				StartCoroutine (WaitAndShowChangeNameModal (0.5f));
			}

			upload = new SaveFileUpload ();
			// The currency symbol is chosen by a substring match on the application identifier,
			// with "£" as the fallback.
			if (Application.identifier.Contains ("com.jallevik.sm2018")) {
				CurrencySymbol = "€";
			} else {
				CurrencySymbol = "£";
			}
			Constants.runOnce = false;
		}
		else
		{
			// Later calls only reattach per-scene objects: the UI component, a fresh upload helper
			// and the image cache.
			ui = GameObject.Find ("UI").GetComponent<UI> ();
			upload = new SaveFileUpload ();
			LoadImageCache();
		}
	}

	/// <summary>
	/// Defers the re-check by one frame so that the initial request can complete before InitGame
	/// tests again.
	/// </summary>
	IEnumerator WaitForInitialResponse()
	{
		yield return new WaitForEndOfFrame ();
		InitGame ();
	}

	/// <summary>
	/// The delay lets the start screen drawn in InitGame appear before the username modal opens on
	/// top of it.
	/// </summary>
	IEnumerator WaitAndShowChangeNameModal(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		ModalController.Instance ().ShowUsernameChangeModal (true);
	}

	/// <summary>
	/// Opens a fixed Chinese text modal after the given delay; nothing in this file starts this
	/// coroutine.
	/// </summary>
	IEnumerator WaitAndShowChinaAndroidStartModal(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		ModalController.Instance ().ShowTextModal ("《中超足球经理》3月30日震撼首测", "《中超足球经理》于2018年3月30日11点开启删档不计费测试，敬请大家来战~\n本次测试时间：2018年3月30日11: 00 - 2018年4月5日12: 00\n《中超足球经理》是由中超官方授权、首款真实模拟经营手游。沉浸式比赛视角，带来前所未有的深度互动\n汇集16家顶级球队，数百名真实中超球员，打造属于自己的中超梦之队。");
	} 

	void InitialiseInAppPurchasing()
	{
		LogConsole ("***** Game::InitialiseInAppPurchasing()");
		Shop.Initialise ();
	}

	void TestCallback(WWW response)
	{
	}

	/// <summary>
	/// Uses JNI to call a method with no arguments, by name, on the current Unity Android activity.
	/// It only works in an Android player.
	/// </summary>
	public void UnityToAndroid(string functionName)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		activity.Call (functionName, new object[0]);
	}

	/// <summary>
	/// Same as the overload above, but passes a single string argument, here a JSON text.
	/// </summary>
	public void UnityToAndroid(string functionName, string jsonParameter)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		activity.Call (functionName, new object[] { jsonParameter });
	}
}
