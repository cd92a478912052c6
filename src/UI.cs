/*
 * Keeps a registry of screen objects keyed by screen id, filled on first use from screenObjects,
 * and shows one screen at a time. ChangeScreen pushes the id and its opts onto Game.screenStack
 * and screenStackOpts, which TopBar.Back pops; DrawScreen then hides every other registered
 * screen, picks the bottom bar and hands opts to that screen's draw method. The top bar, side bar
 * and modal controller are instantiated from Resources on demand. DrawInGameUI, run after a new
 * game or a loaded save, creates the bars, binds the menu and opens the first screen with an empty
 * history.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The component on the "UI" object: finds the screens under GameCanvas by name, shows one at a
/// time (ChangeScreen) and keeps the overlay elements (top bar, side bar, modal controller) under
/// OverlayCanvas.
/// </summary>
public class UI : MonoBehaviour
{
	/// <summary>
	/// The only value, 0, is the start screen id that g_currentscreen starts from.
	/// </summary>
	public enum SCREEN_SELECTOR { SCREEN_STARTUP = 0 }

	// Screen ids of ChangeScreen; Tutorial.cs waits for them by number, so they must not change.
	public enum Screens
	{
		STARTSCREEN = 0, FINANCESCREEN = 1, CLUBSCREEN = 2, CLUBLISTSCREEN = 3, OVERVIEWSCREEN = 4, WORLDSCREEN = 5,
		PLAYERSEARCHSCREEN = 6, MANAGERTRAITSSCREEN = 7, SHOPSCREEN = 8, SQUADSCREEN = 9, UNMANAGEDOVERVIEWSCREEN = 10,
		SCHEDULESCREEN = 11, LEAGUESCREEN = 12, TRAININGSCREEN = 13, TACTICSSCREEN = 14, MANAGERSCREEN = 15,
		SCOUTSCREEN = 20, LEAGUETABLESSCREEN = 33, CUPDRAWSCREEN = 36, CONTINENTALCOMPSCREEN = 37, NATIONALCOMPSCREEN = 38,
		WORLDCLUBTRANSFERSSCREEN = 39, CLUBTRANSFERSSCREEN = 40, YOUTHSCREEN = 41, STADIUMSCREEN = 43,
		FACILITIESOVERVIEWSCREEN = 45, TRANSFERSSCREEN = 47, COMMUNITYSCREEN = 51
	}

	/// <summary>
	/// Each name is also the name of a child of the side bar, since CreateOverlayElement finds them
	/// with ToString, so renaming a member breaks that lookup.
	/// </summary>
	public enum SecondSideBars { ClubTabs, FacilitiesTabs, TransferTabs, SearchTabs, CompTabs }

	// Statics outlive a scene reload; ModalController clears them before it reloads the scene.
	public static Dictionary<int, GameObject> screens = new Dictionary<int, GameObject>();
	/// <summary>
	/// Filled one bar at a time by ShowBottomBar when a bar is first needed.
	/// </summary>
	public static Dictionary<Constants.ScreenBottomBars, GameObject> bottomBars = new Dictionary<Constants.ScreenBottomBars, GameObject>();
	public static Dictionary<SecondSideBars, GameObject> secondSideBars = new Dictionary<SecondSideBars, GameObject>();

	// The object under GameCanvas that holds each screen; 12 and 33 share the league tables.
	static readonly Dictionary<int, string> screenObjects = new Dictionary<int, string> {
		[(int)Screens.STARTSCREEN] = "startScreen", [(int)Screens.FINANCESCREEN] = "financeScreen",
		[(int)Screens.CLUBSCREEN] = "clubScreen", [(int)Screens.CLUBLISTSCREEN] = "clubListScreen",
		[(int)Screens.OVERVIEWSCREEN] = "overviewScreen", [(int)Screens.WORLDSCREEN] = "worldScreen",
		[(int)Screens.PLAYERSEARCHSCREEN] = "playerSearchScreen", [(int)Screens.MANAGERTRAITSSCREEN] = "managerTraitsScreen",
		[(int)Screens.SHOPSCREEN] = "shopScreen", [(int)Screens.SQUADSCREEN] = "squadScreen",
		[(int)Screens.UNMANAGEDOVERVIEWSCREEN] = "unmanagedOverviewScreen", [(int)Screens.SCHEDULESCREEN] = "scheduleScreen",
		[(int)Screens.LEAGUESCREEN] = "leagueTablesScreen", [(int)Screens.TRAININGSCREEN] = "trainingScreen",
		[(int)Screens.TACTICSSCREEN] = "tacticsScreen", [(int)Screens.MANAGERSCREEN] = "managerScreen",
		[(int)Screens.SCOUTSCREEN] = "scoutScreen", [(int)Screens.LEAGUETABLESSCREEN] = "leagueTablesScreen",
		[(int)Screens.CUPDRAWSCREEN] = "cupDrawScreen", [(int)Screens.CONTINENTALCOMPSCREEN] = "continentalCompScreen",
		[(int)Screens.NATIONALCOMPSCREEN] = "nationalCompScreen", [(int)Screens.WORLDCLUBTRANSFERSSCREEN] = "worldClubTransfersScreen",
		[(int)Screens.CLUBTRANSFERSSCREEN] = "clubTransfersScreen", [(int)Screens.YOUTHSCREEN] = "youthScreen",
		[(int)Screens.STADIUMSCREEN] = "stadiumScreen", [(int)Screens.FACILITIESOVERVIEWSCREEN] = "facilitiesOverviewScreen",
		[(int)Screens.TRANSFERSSCREEN] = "transfersScreen", [(int)Screens.COMMUNITYSCREEN] = "communityScreen",
		[(int)Constants.Screens.MATCH_REPORT] = "matchReportScreen"
	};

	static UI instance;

	[HideInInspector] public GameObject gameCanvas;
	[HideInInspector] public GameObject topBar;
	[HideInInspector] public GameObject sideBar;
	[HideInInspector] public GameObject tutorial;
	/// <summary>
	/// These screen components stay null until CheckForAndCreateScreenIfNeeded first looks their
	/// screen up; DrawScreen always calls it before using them.
	/// </summary>
	[HideInInspector] public OverviewScreen overviewScreen;
	[HideInInspector] public TacticsScreen tacticsScreen;
	[HideInInspector] public TrainingScreen trainingScreen;
	[HideInInspector] public SquadScreen squadScreen;
	[HideInInspector] public YouthScreen youthScreen;
	[HideInInspector] public StadiumScreen stadiumScreen;
	[HideInInspector] public ScoutScreen scoutScreen;
	[HideInInspector] public FacilitiesOverviewScreen faciltiiesOverviewScreen;
	[HideInInspector] public CupDrawScreen cupDrawScreen;
	[HideInInspector] public LeagueTablesScreen leagueTablesScreen;
	[HideInInspector] public InboxScreen inboxScreen;

	public Sprite StarOn;
	public Sprite StarHalf;
	public Sprite StarOff;
	public Sprite veryLowMorale;
	public Sprite lowMorale;
	public Sprite averageMorale;
	public Sprite goodMorale;
	public Sprite veryGoodMorale;

	public int g_currentscreen = (int)SCREEN_SELECTOR.SCREEN_STARTUP;
	public bool isUltraThinScreen;
	public float screenMargin;
	public bool isSecondBarHoverShowing;
	public bool isBackBtnPressed;
	/// <summary>
	/// Actions queued here run in the next Update, in queue order, on Unity's main thread.
	/// </summary>
	public Queue<Action> executeOnMainThread = new Queue<Action>();

	GameObject overlayCanvas;
	GameObject loadingScreen;
	GameObject modalControllerObject;
	/// <summary>
	/// The opts of the screen on display, so the no-argument ChangeScreen can redraw it with the
	/// same club, league or tab.
	/// </summary>
	object currentScreenOpts;

	void Awake()
	{
		// Set before anything calls GetInstance, which otherwise falls back to a scene search.
		instance = this;
		gameCanvas = GameObject.Find("GameCanvas");
		overlayCanvas = GameObject.Find("OverlayCanvas");
		loadingScreen = GameObject.Find("SplashLoadingScreen");
		tutorial = overlayCanvas.transform.Find("Tutorial").gameObject;
		inboxScreen = new InboxScreen();

		// Screens wider than 2:1 keep their content in a 2:1 area; the margin is each side's share.
		Rect area = gameCanvas.GetComponent<RectTransform>().rect;
		// The height check avoids dividing by zero before layout. Example: a 2436 by 1125 canvas
		// has ratio 2.17, so the 2:1 area is 2250 wide and each margin is (2436 - 2250) / 2 = 93.
		isUltraThinScreen = area.height > 0 && area.width / area.height > 2f;
		screenMargin = isUltraThinScreen ? (area.width - area.height * 2f) / 2f : 0f;
	}

	void Update()
	{
		// The count is checked on each pass, so an action that queues another has it run in the
		// same frame.
		while (executeOnMainThread.Count > 0)
			executeOnMainThread.Dequeue().Invoke();
	}

	public static UI GetInstance()
	{
		if (instance == null)
			instance = GameObject.Find("UI").GetComponent<UI>();
		return instance;
	}

	public static void SetLoadingScreenStatus(string status, float progress)
	{
		GameObject screen = GetInstance().loadingScreen;
		// Each status call also makes the splash screen visible; DrawInGameUI and a failed load
		// hide it again.
		screen.SetActive(true);
		screen.transform.Find("LoadingText").GetComponent<Text>().text = status;
		screen.transform.Find("LoadingBar").GetComponent<Slider>().value = progress;
	}

	public Tutorial getTutorialObject()
	{
		return GetComponent<Tutorial>();
	}

	// Redraws after Game.Continue: the screen Game asks for, else the one on display.
	public void ChangeScreen()
	{
		// -1 means Game asked for no screen; the redraw then skips the history and the tutorial
		// check, because DrawScreen is called directly.
		if (Game.instance.nextScreen != -1)
			ChangeScreen(Game.instance.nextScreen);
		else
			DrawScreen(g_currentscreen, currentScreenOpts);
	}

	public void ChangeScreen(int screenID)
	{
		ChangeScreen(screenID, null);
	}

	// opts goes to the screen (a club or league id, a tab); a bool instead tells whether the
	// screen is added to the back history (ChangeScreen(4, false) redraws the overview in place).
	// Opening the screen already on top of the history again adds nothing.
	public void ChangeScreen(int screenID, object opts)
	{
		// Example: ChangeScreen(4, false) gives addToStack false and opts null; ChangeScreen(2,
		// 17) adds 2 with opts 17; ChangeScreen(9) adds 9 with null.
		bool addToStack = !(opts is bool) || (bool)opts;
		if (opts is bool)
			opts = null;
		List<int> stack = Game.instance.screenStack;
		List<object> stackOpts = Game.instance.screenStackOpts;
		// object.Equals compares boxed values and handles null, so ChangeScreen(2, 17) called
		// twice leaves one entry, while a later ChangeScreen(2, 18) adds a second.
		if (addToStack && !(stack.Count > 0 && stack[stack.Count - 1] == screenID && Equals(stackOpts[stackOpts.Count - 1], opts)))
		{
			stack.Add(screenID);
			stackOpts.Add(opts);
		}
		DrawScreen(screenID, opts);
		// A tutorial stage that waits for this screen moves on when it opens.
		Tutorial tutorial = getTutorialObject();
		// The stage moves on only after the screen is drawn, and only while the tutorial is
		// enabled.
		if (Tutorial.waitForScreen && screenID == Tutorial.screenIDForNextStage && tutorial.getEnableTutorial())
			tutorial.GotoNextStage();
	}

	void DrawScreen(int screenID, object opts)
	{
		// Registers the screen, and its component field, if this is its first use.
		CheckForAndCreateScreenIfNeeded(screenID);
		GameObject screen = screens[screenID];
		// In Unity, destroyed screens compare equal to null, so they are skipped.
		foreach (GameObject other in screens.Values)
			if (other != null && other != screen)
				other.SetActive(false);
		screen.SetActive(true);
		g_currentscreen = screenID;
		currentScreenOpts = opts;
		ShowBottomBar(screenID);
		// The match report id comes from Constants.Screens rather than Screens, so it is handled
		// before the switch; without a MatchReportScreenStackOpts it shows the next matchday
		// fixture.
		if (screenID == (int)Constants.Screens.MATCH_REPORT)
		{
			MatchReportScreen report = screen.GetComponent<MatchReportScreen>();
			report.InitMatchReportScreen();
			report.DrawMatchReport(opts is MatchReportScreenStackOpts ? ((MatchReportScreenStackOpts)opts).fixture : Game.instance.g_matchday_nextfix);
			return;
		}
		// Ids without a case, such as the world screen, are only shown; their setup runs once in
		// CheckForAndCreateScreenIfNeeded.
		switch ((Screens)screenID)
		{
			case Screens.STARTSCREEN:
				DrawStartOptions(screen.transform);
				break;
			case Screens.FINANCESCREEN:
				screen.GetComponent<FinanceScreen>().DrawFinanceScreen();
				break;
			case Screens.CLUBSCREEN:
				// This case unboxes opts as an int club id, so it needs one; null or another type
				// makes the cast throw.
				DrawClubDetails(screen.transform, (int)opts);
				break;
			case Screens.CLUBLISTSCREEN:
				screen.GetComponent<ClubListScreen>().drawClubList(LeagueToShow(opts));
				break;
			case Screens.OVERVIEWSCREEN:
				// The managed overview ignores opts; another club's overview is screen 10, with
				// the club id in opts.
				overviewScreen.DrawOverviewScreen(0);
				break;
			case Screens.UNMANAGEDOVERVIEWSCREEN:
				screen.GetComponent<OverviewScreen>().DrawOverviewScreen((int)opts);
				break;
			case Screens.MANAGERTRAITSSCREEN:
				screen.GetComponent<ManagerTraitsScreen>().drawManagerTraitsScreen();
				break;
			case Screens.SHOPSCREEN:
				// Opts of another type fall back to the Spotlight tab; the manager and transfers
				// screens fall back the same way, to Profile and AllTransfers.
				screen.GetComponent<ShopScreen>().DrawShopScreen(opts is ShopScreen.ScreenTypes ? (ShopScreen.ScreenTypes)opts : ShopScreen.ScreenTypes.Spotlight);
				break;
			case Screens.SQUADSCREEN:
				squadScreen.DrawSquad(Game.GetCurrentUserClubID());
				break;
			case Screens.LEAGUESCREEN:
			case Screens.LEAGUETABLESSCREEN:
				// Screens 12 and 33 share one object and are drawn and given bottom bars alike;
				// they differ only by the id kept in the history.
				leagueTablesScreen.drawLeagueTablesScreen(LeagueToShow(opts));
				break;
			case Screens.TRAININGSCREEN:
				trainingScreen.RedrawSelectedTrainingDrills();
				break;
			case Screens.TACTICSSCREEN:
				tacticsScreen.InitTacticsScreen();
				tacticsScreen.DrawTacticsScreen();
				break;
			case Screens.MANAGERSCREEN:
				screen.GetComponent<ManagerScreen>().DrawManagerScreen(opts is ManagerScreen.ScreenTypes ? (ManagerScreen.ScreenTypes)opts : ManagerScreen.ScreenTypes.Profile);
				break;
			case Screens.SCOUTSCREEN:
				scoutScreen.switchScreens(0);
				break;
			case Screens.CUPDRAWSCREEN:
				// A continental draw is finished by the next Continue (Game.Continue.cs); a domestic one is not.
				cupDrawScreen.compid = Game.instance.competition != null ? Game.instance.competition.competitionid : -1;
				break;
			case Screens.WORLDCLUBTRANSFERSSCREEN:
				// Another club's transfers take its id from opts; screen 40 draws with 0 instead.
				screen.GetComponent<ClubTransfersScreen>().DrawClubTransfers((int)opts);
				break;
			case Screens.CLUBTRANSFERSSCREEN:
				screen.GetComponent<ClubTransfersScreen>().DrawClubTransfers(0);
				break;
			case Screens.YOUTHSCREEN:
				youthScreen.YouthScreenRefresh();
				break;
			case Screens.STADIUMSCREEN:
				stadiumScreen.SwitchScreens(0, false);
				break;
			case Screens.COMMUNITYSCREEN:
				screen.GetComponent<CommunityScreen>().DrawCommunityScreen();
				break;
			case Screens.PLAYERSEARCHSCREEN:
				screen.GetComponent<ClubSearchScreen>().DrawSearchScreen();
				break;
			case Screens.TRANSFERSSCREEN:
				screen.GetComponent<TransferScreen>().DrawTransferScreen(opts is TransferScreen.ScreenTypes ? (TransferScreen.ScreenTypes)opts : TransferScreen.ScreenTypes.AllTransfers);
				break;
			case Screens.SCHEDULESCREEN:
				screen.GetComponent<ScheduleScreen>().DrawScheduleScreen();
				break;
			case Screens.CONTINENTALCOMPSCREEN:
				// opts must be a ContinentalCompScreenStackOpts here; the cast throws on anything
				// else.
				screen.GetComponent<ContinentalCompScreen>().DrawContinentalCompScreen(((ContinentalCompScreenStackOpts)opts).CompID);
				break;
			case Screens.NATIONALCOMPSCREEN:
				screen.GetComponent<NationalCompScreen>().DrawNationalCompScreen((int)opts);
				break;
			case Screens.FACILITIESOVERVIEWSCREEN:
				faciltiiesOverviewScreen.DrawFacilitiesOverview();
				break;
		}
	}

	// The league passed to a league screen, else the managed club's.
	static int LeagueToShow(object opts)
	{
		// Example: opts 5 shows league 5; null shows the league of the managed club, whose id is
		// narrowed to short for the lookup.
		return opts is int ? (int)opts : Club.GetLeagueDataId((short)Game.GetCurrentUserClubID());
	}

	// Looks the screen up under GameCanvas the first time it is asked for and hands out its
	// component; screens that draw once are set up here.
	public void CheckForAndCreateScreenIfNeeded(int screenID)
	{
		GameObject screen;
		// An entry whose object has been destroyed is looked up again rather than used.
		if (screens.TryGetValue(screenID, out screen) && screen != null)
			return;
		// Every id that reaches here needs an entry in screenObjects, or the dictionary lookup
		// throws.
		screen = gameCanvas.transform.Find(screenObjects[screenID]).gameObject;
		GameObject shown;
		// A new screen starts hidden unless it is the object already on display. Example: with
		// screen 12 shown, registering 33 finds the same leagueTablesScreen object and leaves it
		// active.
		screen.SetActive(screens.TryGetValue(g_currentscreen, out shown) && shown == screen);
		screens[screenID] = screen;
		switch ((Screens)screenID)
		{
			case Screens.OVERVIEWSCREEN:
				// Screens set up in this switch are initialised once per object, not on every
				// draw.
				overviewScreen = screen.GetComponent<OverviewScreen>();
				overviewScreen.InitOverviewScreen();
				break;
			case Screens.WORLDSCREEN:
				screen.GetComponent<ClubWorldScreen>().initWorldScreen();
				break;
			case Screens.SQUADSCREEN:
				squadScreen = screen.GetComponent<SquadScreen>();
				break;
			case Screens.LEAGUESCREEN:
			case Screens.LEAGUETABLESSCREEN:
				leagueTablesScreen = screen.GetComponent<LeagueTablesScreen>();
				break;
			case Screens.TRAININGSCREEN:
				trainingScreen = screen.GetComponent<TrainingScreen>();
				break;
			case Screens.TACTICSSCREEN:
				tacticsScreen = screen.GetComponent<TacticsScreen>();
				break;
			case Screens.MANAGERSCREEN:
				screen.GetComponent<ManagerScreen>().InitManagerScreen();
				break;
			case Screens.SCOUTSCREEN:
				scoutScreen = screen.GetComponent<ScoutScreen>();
				break;
			case Screens.CUPDRAWSCREEN:
				cupDrawScreen = screen.GetComponent<CupDrawScreen>();
				break;
			case Screens.YOUTHSCREEN:
				youthScreen = screen.GetComponent<YouthScreen>();
				break;
			case Screens.STADIUMSCREEN:
				stadiumScreen = screen.GetComponent<StadiumScreen>();
				break;
			case Screens.FACILITIESOVERVIEWSCREEN:
				faciltiiesOverviewScreen = screen.GetComponent<FacilitiesOverviewScreen>();
				break;
		}
	}

	// In a game each screen shows its bottom bar, looked up under OverlayCanvas/BottomBars.
	void ShowBottomBar(int screenID)
	{
		// Screens not listed below use the general BOTTOM_BAR.
		Constants.ScreenBottomBars shown = Constants.ScreenBottomBars.BOTTOM_BAR;
		if (screenID == (int)Screens.SQUADSCREEN)
			shown = Constants.ScreenBottomBars.SQUAD_BOTTOM_BAR;
		else if (screenID == (int)Screens.PLAYERSEARCHSCREEN)
			shown = Constants.ScreenBottomBars.SEARCH_BOTTOM_BAR;
		else if (screenID == (int)Screens.LEAGUESCREEN || screenID == (int)Screens.LEAGUETABLESSCREEN)
			shown = Constants.ScreenBottomBars.LEAGUE_TABLES_BOTTOM_BAR;
		else if (screenID == (int)Screens.UNMANAGEDOVERVIEWSCREEN)
			shown = Constants.ScreenBottomBars.UNMANAGED_CLUB_BOTTOM_BAR;
		// Club id 0 means no game is running; every bar found so far is then hidden and none is
		// looked up.
		bool inGame = Game.GetCurrentUserClubID() != 0;
		GameObject bar;
		// Only the bars that are actually needed are looked up, by their enum name under
		// BottomBars.
		if (inGame && (!bottomBars.TryGetValue(shown, out bar) || bar == null))
			bottomBars[shown] = overlayCanvas.transform.Find("BottomBars/" + shown).gameObject;
		foreach (KeyValuePair<Constants.ScreenBottomBars, GameObject> entry in bottomBars)
			if (entry.Value != null)
				entry.Value.SetActive(inGame && entry.Key == shown);
	}

	public void CheckForOverlayElement(Constants.OverlayElement element)
	{
		// Any element other than the side bar and the top bar is treated as the modal controller.
		GameObject existing = element == Constants.OverlayElement.SIDE_BAR ? sideBar : element == Constants.OverlayElement.TOP_BAR ? topBar : modalControllerObject;
		if (existing == null)
			CreateOverlayElement(element);
	}

	// Instantiates the element's prefab under OverlayCanvas, named so that paths such as
	// "OverlayCanvas/TopBar/TeamName" reach it.
	public void CreateOverlayElement(Constants.OverlayElement element)
	{
		string elementName = element == Constants.OverlayElement.SIDE_BAR ? "SideBar" : element == Constants.OverlayElement.TOP_BAR ? "TopBar" : "ModalController";
		// worldPositionStays false keeps the prefab's own layout values inside the canvas.
		GameObject created = Instantiate(Resources.Load<GameObject>("OverlayElements/" + elementName), overlayCanvas.transform, false);
		created.name = elementName;
		if (element == Constants.OverlayElement.SIDE_BAR)
		{
			sideBar = created;
			// Each second bar is looked up once here, and all start hidden, so the menu opens with
			// none shown.
			foreach (SecondSideBars bar in Enum.GetValues(typeof(SecondSideBars)))
				secondSideBars[bar] = sideBar.transform.Find(bar.ToString()).gameObject;
			HideSelectedSubMenu();
		}
		else if (element == Constants.OverlayElement.TOP_BAR)
		{
			topBar = created;
		}
		else
		{
			// Asking for the controller here puts it where ModalController.Instance() finds it.
			modalControllerObject = created.GetComponent<ModalController>().gameObject;
		}
	}

	public void DrawStartScreen()
	{
		// The bars are hidden, not destroyed, so DrawInGameUI can show them again.
		if (topBar != null)
			topBar.SetActive(false);
		if (sideBar != null)
			sideBar.SetActive(false);
		// The history is cleared and the start screen drawn without a push, so Back has nothing to
		// return to.
		Game.instance.screenStack.Clear();
		Game.instance.screenStackOpts.Clear();
		DrawScreen((int)Screens.STARTSCREEN, null);
	}

	// New Game opens the world map; Load Game (shown when a save exists) the save slots.
	void DrawStartOptions(Transform start)
	{
		SetButton(start.Find("NewGameBtn"), delegate { ChangeScreen((int)Screens.WORLDSCREEN); });
		Dictionary<int, SaveMetadata> saves = Save.GetSaveGameSlotMetadata();
		Transform loadButton = start.Find("LoadGameBtn");
		// Load Game shows only when at least one slot has metadata; its caption names the latest
		// save and its game date.
		loadButton.gameObject.SetActive(saves.Count > 0);
		SetButton(loadButton, delegate { ModalController.Instance().ShowSaveLoadModal(true, false); });
		if (saves.Count > 0)
		{
			// The caption comes from the slot that GetMostRecentSaveID picks among these saves.
			SaveMetadata latest = saves[Save.GetMostRecentSaveID(saves)];
			loadButton.Find("SaveInfo").GetComponent<Text>().text = latest.Name + " " + latest.GameDate.ToString("dd/MM/yyyy");
		}
		UpdateSaveStatus();
		Save.GetSaveCloudStatus();
	}

	public void ShowLoadGameButton()
	{
		// The start screen may not be registered yet when this is called, so it is looked up
		// first.
		CheckForAndCreateScreenIfNeeded((int)Screens.STARTSCREEN);
		screens[(int)Screens.STARTSCREEN].transform.Find("LoadGameBtn").gameObject.SetActive(true);
	}

	// The cloud state of the most recent save, one icon per SaveCloudStatus.
	public void UpdateSaveStatus()
	{
		CheckForAndCreateScreenIfNeeded((int)Screens.STARTSCREEN);
		Transform status = screens[(int)Screens.STARTSCREEN].transform.Find("LoadGameBtn/SaveStatus");
		int slot = Save.GetMostRecentSaveID();
		// Each SaveCloudStatus value names a child icon of SaveStatus, and at most one is shown; a
		// slot with no SaveStatus entry shows none.
		foreach (SaveCloudStatus state in Enum.GetValues(typeof(SaveCloudStatus)))
			status.Find(state.ToString()).gameObject.SetActive(Save.SaveStatus.ContainsKey(slot) && Save.SaveStatus[slot] == state);
	}

	public IEnumerator LoadSaveGameButtonClickHandler(int slot)
	{
		ModalController.Instance().CloseAllModals();
		yield return StartCoroutine(Save.LoadData(slot, PlayerPrefs.GetString("prefservercid")));
		// Save.currentSlot matching the requested slot is taken as success; otherwise the loading
		// screen is hidden and the current screen stays.
		if (Save.currentSlot == slot)
			DrawInGameUI();
		else
			loadingScreen.SetActive(false);
	}

	// In a game a club opens as its overview; before one, with a Manage button that starts it.
	public void DrawClubScreen(int clubID)
	{
		int managedClubID = Game.GetCurrentUserClubID();
		if (managedClubID == 0)
			ChangeScreen((int)Screens.CLUBSCREEN, clubID);
		else if (clubID == managedClubID)
			ChangeScreen((int)Screens.OVERVIEWSCREEN);
		else
			ChangeScreen((int)Screens.UNMANAGEDOVERVIEWSCREEN, clubID);
	}

	void DrawClubDetails(Transform screen, int clubID)
	{
		screen.Find("ClubName").GetComponent<Text>().text = Club.GetName(clubID);
		screen.Find("League").GetComponent<Text>().text = LeagueData.GetName(Club.GetLeagueDataId((short)clubID));
		screen.Find("Stadium").GetComponent<Text>().text = StadiumData.GetName(Club.GetStadiumDataID(clubID));
		screen.Find("Rating").GetComponent<Text>().text = Club.GetAverageRating(clubID).ToString();
		screen.Find("Flag").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode(Club.GetCountryDataID(clubID)));
		Transform manage = screen.Find("ManageBtn");
		// Manage shows only while no club is managed yet.
		manage.gameObject.SetActive(Game.GetCurrentUserClubID() == 0);
		// clubID is a parameter, so the Manage delegate keeps the club that was shown when it was
		// drawn.
		SetButton(manage, delegate { ManageClub(clubID); });
	}

	// A new game: the club's own association is the one chosen country; slot 0 is the single
	// save slot (Save.cs) unless one is already in use.
	void ManageClub(int clubID)
	{
		// Hidden at once, so a second tap can't start a second game while Init runs.
		screens[(int)Screens.CLUBSCREEN].transform.Find("ManageBtn").gameObject.SetActive(false);
		Game.instance.ChosenCountries.Clear();
		Game.instance.ChosenCountries.Add(Club.GetAssociationID(clubID));
		// -1 means no slot is chosen.
		if (Save.currentSlot == -1)
			Save.currentSlot = 0;
		StartCoroutine(StartNewGame(clubID));
	}

	IEnumerator StartNewGame(int clubID)
	{
		// Game.Init finishes before the traits are filled and the UI is drawn.
		yield return Game.instance.StartCoroutine(Game.instance.Init(clubID));
		// As after loading a save (Save.LoadData): the traits offered at each level up.
		ManagerTraits.fillLevelManagerTraits();
		// A player's first game offers the tour (stage s1a); declining or ending it stores 0.
		if (!PlayerPrefs.HasKey("showtutorial"))
			PlayerPrefs.SetInt("showtutorial", 1);
		// The stage is set even when the tutorial is off; it is drawn only when getEnableTutorial
		// allows.
		Tutorial.currentStage = Tutorial.Stage.s1a;
		DrawInGameUI();
		if (getTutorialObject().getEnableTutorial())
			getTutorialObject().DrawCurrentStage();
	}

	public void DrawInGameUI()
	{
		loadingScreen.SetActive(false);
		CheckForOverlayElement(Constants.OverlayElement.TOP_BAR);
		CheckForOverlayElement(Constants.OverlayElement.SIDE_BAR);
		// DrawStartScreen may have hidden the bars, so they are shown again before TopBar.Init and
		// SetupNavBar bind their buttons.
		topBar.SetActive(true);
		sideBar.SetActive(true);
		topBar.GetComponent<TopBar>().Init();
		SetupNavBar();
		// The tutorial points at the bars and the overview, so it is set up once they exist.
		CheckForAndCreateScreenIfNeeded((int)Screens.OVERVIEWSCREEN);
		if (getTutorialObject().getEnableTutorial())
			getTutorialObject().InitTutorial();
		// The history is reset, so the first in-game screen is its only entry and Back from it
		// does nothing.
		Game.instance.screenStack.Clear();
		Game.instance.screenStackOpts.Clear();
		ChangeScreen(Game.instance.matchReportVisible ? (int)Constants.Screens.MATCH_REPORT : (int)Screens.OVERVIEWSCREEN);
	}

	public void UpdateTopBar()
	{
		// Without a top bar, as on the start screen, nothing is updated.
		if (topBar == null)
			return;
		Game game = Game.instance;
		Transform bar = topBar.transform;
		int clubID = Game.GetCurrentUserClubID();
		bar.Find("Date").GetComponent<Text>().text = game.CurrentDate.ToString("dd/MM/yyyy HH:mm");
		bar.Find("ManagerName").GetComponent<Text>().text = ManagerData.GetName(0);
		// While no club is managed (id 0), the team name and balance fields stay empty.
		bar.Find("TeamName").GetComponent<Text>().text = clubID != 0 ? Club.GetName(clubID) : string.Empty;
		bar.Find("Balance/Text").GetComponent<Text>().text = clubID != 0 ? Helpers.GetValueText((float)game.ManagedClub[game.g_currUser].Balance, true) : string.Empty;
		bar.Find("Credits/Text").GetComponent<Text>().text = game.smCredits.ToString();
		bar.Find("ClubPoints/Text").GetComponent<Text>().text = game.ClubPoints.ToString();
		bar.Find("ManagerLevel/Text").GetComponent<Text>().text = game.ManagerLevel.ToString();
	}

	// Side bar menu entries open their tab bar; each tab opens the screen Tutorial.cs names for it.
	public void SetupNavBar()
	{
		// Needs the side bar created first, since CreateOverlayElement fills secondSideBars.
		Transform menu = sideBar.transform.Find("Menu/Panel");
		SetMenuEntry(menu, "Club", SecondSideBars.ClubTabs);
		SetMenuEntry(menu, "Facilities", SecondSideBars.FacilitiesTabs);
		SetMenuEntry(menu, "Transfers", SecondSideBars.TransferTabs);
		SetMenuEntry(menu, "Search", SecondSideBars.SearchTabs);
		SetMenuEntry(menu, "Competitions", SecondSideBars.CompTabs);
		// Shop has no tab bar; it closes any open one and goes straight to its screen.
		SetButton(menu.Find("Shop"), delegate { HideSelectedSubMenu(); ChangeScreen((int)Screens.SHOPSCREEN); });
		SetTab(SecondSideBars.ClubTabs, "SquadTab", Screens.SQUADSCREEN);
		SetTab(SecondSideBars.ClubTabs, "TacticsTab", Screens.TACTICSSCREEN);
		SetTab(SecondSideBars.ClubTabs, "ScheduleTab", Screens.SCHEDULESCREEN);
		SetTab(SecondSideBars.ClubTabs, "ClubTransfersTab", Screens.CLUBTRANSFERSSCREEN);
		SetTab(SecondSideBars.ClubTabs, "FinanceTab", Screens.FINANCESCREEN);
		SetTab(SecondSideBars.FacilitiesTabs, "Overview", Screens.FACILITIESOVERVIEWSCREEN);
		SetTab(SecondSideBars.FacilitiesTabs, "Training", Screens.TRAININGSCREEN);
		SetTab(SecondSideBars.FacilitiesTabs, "Stadium", Screens.STADIUMSCREEN);
		SetTab(SecondSideBars.FacilitiesTabs, "Scouting", Screens.SCOUTSCREEN);
		SetTab(SecondSideBars.FacilitiesTabs, "Youth", Screens.YOUTHSCREEN);
		SetTab(SecondSideBars.TransferTabs, "TransferList", Screens.TRANSFERSSCREEN);
		SetTab(SecondSideBars.SearchTabs, "SearchPlayer", Screens.PLAYERSEARCHSCREEN);
		SetTab(SecondSideBars.SearchTabs, "SearchWorld", Screens.WORLDSCREEN);
		SetTab(SecondSideBars.CompTabs, "LeagueTab", Screens.LEAGUESCREEN);
		// The counts are drawn once the menu is bound; screens that change them, such as the
		// training screen, refresh them later.
		UpdateFacilitiesSideBarBlobs();
		UpdateClubPointsBlobs();
	}

	void SetMenuEntry(Transform menu, string entry, SecondSideBars bar)
	{
		SetButton(menu.Find(entry), delegate {
			// Other second bars close first, so at most one is open.
			HideSelectedSubMenu();
			secondSideBars[bar].SetActive(true);
			isSecondBarHoverShowing = true;
		});
	}

	void SetTab(SecondSideBars bar, string tab, Screens screen)
	{
		// screen is a parameter, so each delegate keeps its own value.
		SetButton(secondSideBars[bar].transform.Find(tab), delegate { HideSelectedSubMenu(); ChangeScreen((int)screen); });
	}

	static void SetButton(Transform target, UnityAction action)
	{
		Button button = target.GetComponent<Button>();
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(action);
	}

	public void HideSelectedSubMenu()
	{
		// Also called before each navigation, so no tab bar stays open over the new screen.
		foreach (GameObject bar in secondSideBars.Values)
			if (bar != null)
				bar.SetActive(false);
		isSecondBarHoverShowing = false;
	}

	// The competitions tab bar follows the country whose league is on display.
	public void ChangeCompMenuToMatchCountry(int assocID, int leagueID)
	{
		Transform compTabs = secondSideBars[SecondSideBars.CompTabs].transform;
		compTabs.Find("Country/Name").GetComponent<Text>().text = CountryData.GetName(assocID);
		compTabs.Find("Country/Flag").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode(assocID));
		// The league tab is rebound to this league id, so it reopens the league on display rather
		// than the managed club's.
		SetButton(compTabs.Find("LeagueTab"), delegate { HideSelectedSubMenu(); ChangeScreen((int)Screens.LEAGUESCREEN, leagueID); });
	}

	public void ShowGenericLoading()
	{
		Transform spinner = overlayCanvas.transform.Find("LoadSpinner");
		// The caption is reset each time, since UpdateLoadingSpinnerText replaces it with a date
		// during Continue.
		spinner.Find("LoadingPanel/Text").GetComponent<Text>().text = Translation.GetText("loading");
		spinner.gameObject.SetActive(true);
	}

	public void HideGenericLoading()
	{
		overlayCanvas.transform.Find("LoadSpinner").gameObject.SetActive(false);
	}

	// The spinner shown while Continue runs carries the day being processed.
	public void UpdateLoadingSpinnerText()
	{
		overlayCanvas.transform.Find("LoadSpinner/LoadingPanel/Text").GetComponent<Text>().text = Game.instance.CurrentDate.ToString("dd/MM/yyyy");
	}

	public void UpdateCountBlob(GameObject blob, int count)
	{
		// A count of zero or below hides the blob.
		blob.SetActive(count > 0);
		if (count > 0)
			blob.transform.Find("Text").GetComponent<Text>().text = count.ToString();
	}

	public void UpdateFacilitiesSideBarBlobs()
	{
		if (sideBar == null)
			return;
		Transform tabs = secondSideBars[SecondSideBars.FacilitiesTabs].transform;
		// The facilities entry shows the facilities count; the tabs show empty training slots
		// while a session is due, scouting, and unviewed youth players.
		UpdateCountBlob(sideBar.transform.Find("Menu/Panel/Facilities/FacilitiesBlob").gameObject, Facilities.GetFacilitiesBlobCount());
		UpdateCountBlob(tabs.Find("Training/TrainingBlob").gameObject, Training.GetNumTraingingBlobs());
		UpdateCountBlob(tabs.Find("Scouting/ScoutBlob").gameObject, Scouting.GetNumScoutingBlobs());
		UpdateCountBlob(tabs.Find("Youth/YouthBlob").gameObject, YouthAcademy.GetNumUnviewedYouthPlayers());
	}

	// Club points are spent on facilities, so their count shows on the facilities entries.
	public void UpdateClubPointsBlobs()
	{
		if (sideBar == null)
			return;
		UpdateCountBlob(sideBar.transform.Find("Menu/Panel/Facilities/ClubPointsBlob").gameObject, Game.instance.ClubPoints);
		UpdateCountBlob(secondSideBars[SecondSideBars.FacilitiesTabs].transform.Find("Overview/ClubPointsBlob").gameObject, Game.instance.ClubPoints);
	}

	// The unread support replies show on the top bar's settings button, where help is reached.
	public void UpdateSupportBlobImages(bool show)
	{
		if (topBar != null)
			UpdateCountBlob(topBar.transform.Find("SettingsBtn/HelpBlob").gameObject, show ? Game.instance.NumUnreadSupportMsgs : 0);
	}

	public void DrawCreditsFlying(GameObject source)
	{
		StartCoroutine(FlyToTopBar(source, "Credits"));
	}

	public void DrawTokensFlying(GameObject source)
	{
		StartCoroutine(FlyToTopBar(source, "ClubPoints"));
	}

	public void DrawCashFlying(GameObject source)
	{
		StartCoroutine(FlyToTopBar(source, "Balance"));
	}

	// A copy of the reward moves from its source to the top bar counter it adds to in half a second.
	IEnumerator FlyToTopBar(GameObject source, string counter)
	{
		if (topBar == null)
			yield break;
		GameObject flying = Instantiate(source, overlayCanvas.transform);
		flying.name = source.name + "Flying";
		Vector3 from = source.transform.position;
		Vector3 to = topBar.transform.Find(counter).position;
		// t grows by frame time over 0.5 s. Example: at 60 frames a second each step is about
		// 0.033, so the copy moves for about 30 frames before it is destroyed.
		for (float t = 0f; t < 1f; t += Time.deltaTime / 0.5f)
		{
			flying.transform.position = Vector3.Lerp(from, to, t);
			yield return null;
		}
		Destroy(flying);
		// The counters are refreshed once the copy lands.
		UpdateTopBar();
	}

	// Morale bands as on the tactics screen: up to 2, 3-4, 5-6, 7-8, above 8.
	public Sprite GetMoralSprite(int morale)
	{
		// Example: morale 5 gives averageMorale and 9 gives veryGoodMorale; zero or below gives
		// veryLowMorale.
		if (morale <= 2)
			return veryLowMorale;
		if (morale <= 4)
			return lowMorale;
		if (morale <= 6)
			return averageMorale;
		if (morale <= 8)
			return goodMorale;
		return veryGoodMorale;
	}
}
