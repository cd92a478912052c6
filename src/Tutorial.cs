/*
 * Runs a step-by-step onboarding tutorial. It shows one text panel per stage, highlights parts of
 * the interface and, at some stages, changes which screen or tab is open. InitTutorial must run
 * first: it builds the stage-to-text, stage-to-button and stage-to-highlight tables and finds the
 * panel objects, using either the shared UI tutorial object or, in the match-day scene, this
 * component's own transform. After that, DrawCurrentStage renders whatever the static currentStage
 * holds. Continue, exit and choice buttons move the stage forward with GotoNextStage, hide the
 * panel, or end the tutorial. Some stages only hide the panel and set static flags (waitForScreen,
 * screenIDForNextStage, waitForMatch) or a pending action. They then wait for CompleteAction or a
 * direct GotoNextStage call before the sequence moves on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;
using System.Text.RegularExpressions;

public class Tutorial : MonoBehaviour {

    /// <summary>
    /// In-memory off switch. DisableTutorial clears it, and getEnableTutorial also needs the saved
    /// "showtutorial" preference to be 1.
    /// </summary>
    private bool enableTutorial = true;

    /// <summary>
    /// Must be set before InitTutorial. It chooses the panel container, the highlight set, and
    /// whether the top-bar blocker is used at all.
    /// </summary>
    public bool isMatchDayScene = false;

    /// <summary>
    /// Static, so every Tutorial instance in any scene reads and advances the same stage.
    /// GotoNextStage increments it, so the declaration order of Stage is the order the tutorial
    /// plays in.
    /// </summary>
    public static Stage currentStage = Stage.s1a;
    /// <summary>
    /// Filled for every Stage value by InitTutorialText, so the lookup in DrawCurrentStage always
    /// finds a key.
    /// </summary>
    private Dictionary<Stage, string> tutorialText;
    /// <summary>
    /// Only stages listed here get the two-choice buttons instead of the continue button, and each
    /// list needs at least two strings because indices 0 and 1 are read.
    /// </summary>
    private Dictionary<Stage, List<string>> tutorialButtonText;
    /// <summary>
    /// Stages with no entry simply light nothing. activeHighlightImages records what was turned on,
    /// so the next draw can switch exactly those objects off again.
    /// </summary>
    private Dictionary<Stage, List<GameObject>> highlightImages;
    private List<GameObject> activeHighlightImages;

    /// <summary>
    /// Leaving one of these stages hides the panel instead of drawing the next stage, which ends a
    /// section. For example, s1g advancing to s2a hides the tutorial.
    /// </summary>
    private List<Stage> endSectionStages = new List<Stage>() {
        Stage.s1g,
        Stage.s2l,Stage.s6c
    };
    /// <summary>
    /// Stages in this list place the text box at x = -471; all others place it at +471.
    /// </summary>
    private List<Stage> LeftImageStages = new List<Stage>() {
        Stage.s1e,
        Stage.s2d,Stage.s2e,Stage.s2f,Stage.s2g,
        Stage.s4b,Stage.s4c,
        Stage.s5b
    };
    /// <summary>
    /// While the current stage is in this list, the top-bar partial blocker is turned on. Contains
    /// only checks membership, so the order of this list has no effect.
    /// </summary>
    private List<Stage> blockTopBarStages = new List<Stage>() {
        Stage.s2a, Stage.s2b, Stage.s2c, Stage.s2d, Stage.s2e, Stage.s2f, Stage.s2g, Stage.s2g, Stage.s2i, Stage.s2j, Stage.s2k, // pre-match tutorial
        Stage.s5a, Stage.s5b, Stage.s5c, Stage.s5d, Stage.s5e, Stage.s5f, // training tutorial
        Stage.s6a, Stage.s6b, // stadium tutorial
        Stage.s7a, Stage.s7b, Stage.s7c, Stage.s7d, Stage.s7e, Stage.s7f, // scouting tutorial
        Stage.s8a, Stage.s8b, Stage.s8c, Stage.s8d, // transfers tutorial
        Stage.s9b, // youth tutorial
        Stage.s10b, Stage.s10c, Stage.s10d, Stage.s10e // shop tutorial
    };

    /// <summary>
    /// Cached by InitGameObjects from paths under container; all of them are null until
    /// InitTutorial has run.
    /// </summary>
    private Text textObject;
    private GameObject clickContinue;
    private GameObject managerImageRight;
    private GameObject managerImageLeft;
    private GameObject topBarPartialBlock;
    private GameObject textContainer;
    private GameObject buttonContainer;
    private Button button1;
    private Button button2;

    private bool blockTopBar = false;

    /// <summary>
    /// Set by CheckStageScreens. While it is true, the continue button only hides the panel instead
    /// of advancing.
    /// </summary>
    public static bool waitForScreen = false;
    /// <summary>
    /// Screen id tied to the current waiting stage. -1 is assigned at s3b, and the default case
    /// leaves the previous value in place.
    /// </summary>
    public static int screenIDForNextStage = -1;
    /// <summary>
    /// Public for other code to read; this class only ever clears it, when the s1g section ends.
    /// </summary>
    public bool showTutorialOnNextContinue = false;
    /// <summary>
    /// Set true on reaching s1g, s3b or s6c; nothing in this class sets it back to false.
    /// </summary>
    public static bool waitForMatch = false;
    /// <summary>
    /// Raised on reaching s7g and otherwise changed only through setSkipMatch.
    /// </summary>
    private bool skipMatch = false;
    /// <summary>
    /// Raised by CheckStageActions and cleared only by CompleteAction. actionStage records the
    /// stage it belongs to, so IsWaitingForAction ignores a flag left over from another stage.
    /// </summary>
    private bool waitForAction = false;
    private Stage actionStage;

    /// <summary>
    /// Root of the tutorial panel. Its active state is what ShowTutorial toggles and what
    /// IsTutorialActive reports.
    /// </summary>
    private Transform container;

    /// <summary>
    /// Must run before any draw or show call, since those dereference container and the cached
    /// objects. The text tables are built first, and then objects are found under the container
    /// chosen here.
    /// </summary>
    public void InitTutorial() {

        InitTutorialText();
        InitButtonText();

        // Outside match day, highlights sit on the main UI screens and bars. Match day has its own
        // three highlights found by absolute scene path.
        if(!isMatchDayScene) {
            container = UI.GetInstance().tutorial.transform;
            InitGameObjects();
            InitHighlightImages();
        } else {
            container = transform;
            InitGameObjects();
            InitMatchHighlightImages();
        }
        
    }

    /// <summary>
    /// At s4c the active highlights are cleared on both show and hide. During DrawCurrentStage this
    /// runs before the highlights are re-enabled, so s4c still draws its highlight; the s4c
    /// continue button's hide call removes it.
    /// </summary>
    public void ShowTutorial(bool show) {
        container.gameObject.SetActive(show);
        if(currentStage == Stage.s4c) {
            DisableActiveHighlightImages();
        }
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so the tutorial counts as enabled only once
    /// "showtutorial" has been stored as 1.
    /// </summary>
    public bool getEnableTutorial() {
        return enableTutorial && PlayerPrefs.GetInt("showtutorial") == 1;
    }
    public bool getWaitForMatch() {
        return waitForMatch;
    }

    public bool getSkipMatch() {
        return skipMatch;
    }

    public void setSkipMatch(bool value) {
        skipMatch = value;
    }

    /// <summary>
    /// Order matters. CheckStageScreens and CheckStageActions set the flags that SetContinueOnclick
    /// reads further down, and old highlights are switched off before stage-specific screen changes
    /// and new highlights are applied.
    /// </summary>
    public void DrawCurrentStage() {

        ShowTutorial(true);
        CheckOrientation();
        CheckStageScreens();
        CheckStageActions();
        // The top-bar blocker is only found outside match day, so it is left alone in that scene.
        if (!isMatchDayScene) { CheckBlockTopBar(); }
        

        DisableActiveHighlightImages();
        StageSpecifics();

        // Adds a line break after every full-width question mark or ideographic full stop. For
        // example, "A。B？C" becomes "A。\nB？\nC".
        if (Game.instance.IsChinaBuild) {
            Regex textFormatter = new Regex(@"([？。])");
            textObject.text = textFormatter.Replace(tutorialText[currentStage], "$1\n");
        }
        else {
            textObject.text = tutorialText[currentStage];
        }

        // Choice stages show both buttons and hide continue; every other stage shows continue with
        // a per-stage listener.
        if (tutorialButtonText.ContainsKey(currentStage)) {
            button1.GetComponentInChildren<Text>().text = tutorialButtonText[currentStage][0];
            button2.GetComponentInChildren<Text>().text = tutorialButtonText[currentStage][1];
            SetButtonOnclicks();
            clickContinue.SetActive(false);
            buttonContainer.SetActive(true);
        } else {
            buttonContainer.SetActive(false);
            clickContinue.SetActive(true);
            SetContinueOnclick();
        }

        // Each object turned on here is also added to activeHighlightImages, which is how the next
        // draw or DisableTutorial finds it to turn it off.
        if (highlightImages.ContainsKey(currentStage)) {
            foreach (GameObject g in highlightImages[currentStage]) {
                g.SetActive(true);
                activeHighlightImages.Add(g);
            }
        }

    }

    /// <summary>
    /// Listeners are removed first, because this runs on every draw and would otherwise stack
    /// handlers from earlier stages. Only s1a wires anything: yes advances, no disables the
    /// tutorial.
    /// </summary>
    private void SetButtonOnclicks() {
        button1.onClick.RemoveAllListeners();
        button2.onClick.RemoveAllListeners();

        switch (currentStage) {
            default:
                break;

            case Stage.s1a:
                button1.onClick.AddListener(delegate { GotoNextStage(); });
                button2.onClick.AddListener(delegate { DisableTutorial(); });
                break;


        }
    }

    /// <summary>
    /// Replaces the listener added in InitGameObjects. The s4c test must come before the wait test,
    /// because CheckStageScreens also sets waitForScreen at s4c and that branch would otherwise
    /// catch it.
    /// </summary>
    private void SetContinueOnclick() {
        clickContinue.GetComponent<Button>().onClick.RemoveAllListeners();
        if (currentStage == Stage.s4c) {
            clickContinue.GetComponent<Button>().onClick.AddListener(delegate {
                ShowTutorial(false);
                // Finds the PitchHolder object's SeController on each click, clears its
                // tutorialShown and introDelay flags, and calls togglePause(false, true).
                GameObject.Find("PitchHolder").GetComponent<SeController>().tutorialShown = false;
                GameObject.Find("PitchHolder").GetComponent<SeController>().togglePause(false, true);
                GameObject.Find("PitchHolder").GetComponent<SeController>().introDelay = false;

            });
        }
        else if (waitForScreen || waitForAction) {
            // The panel only hides here and currentStage stays unchanged; the sequence moves on
            // only when GotoNextStage or CompleteAction is called.
            clickContinue.GetComponent<Button>().onClick.AddListener(delegate { ShowTutorial(false); });
        }
        else if (currentStage == Stage.s10f) {
            // s10f is the last Stage value, so its continue turns the tutorial off instead of
            // incrementing past the end of the enum.
            clickContinue.GetComponent<Button>().onClick.AddListener(delegate { DisableTutorial(); });
        }
        else {
            clickContinue.GetComponent<Button>().onClick.AddListener(delegate { GotoNextStage(); });
        }
    }

    /// <summary>
    /// The stage is incremented before the check, so the test uses the stage just left. For
    /// example, leaving s2l makes the stage s3a and only hides the panel, so s3a is drawn later by
    /// whatever shows the tutorial again.
    /// </summary>
    public void GotoNextStage() {

        currentStage++;

        if (endSectionStages.Contains(currentStage - 1)) {
            ShowTutorial(false);
            // Only the end of the first section, s1g, clears showTutorialOnNextContinue.
            if (currentStage == Stage.s2a) {
                showTutorialOnNextContinue = false;
            }
        } else {
            DrawCurrentStage();
        }

    }

    /// <summary>
    /// The list is created by the highlight initialisers, so it is null before InitTutorial.
    /// Clearing it after hiding keeps objects from being switched off twice or kept across stages.
    /// </summary>
    public void DisableActiveHighlightImages() {
        if(activeHighlightImages != null) {
            foreach (GameObject g in activeHighlightImages) {
                g.SetActive(false);
            }
            activeHighlightImages.Clear();
        }
        
    }

    /// <summary>
    /// Storing 0 in "showtutorial" makes getEnableTutorial return false in later runs as well, not
    /// just for this instance.
    /// </summary>
    public void DisableTutorial() {

        enableTutorial = false;
        ShowTutorial(false);
        DisableActiveHighlightImages();
        // The blocker is null in the match-day scene, because it is only looked up outside it.
        if (topBarPartialBlock != null) {
            topBarPartialBlock.SetActive(false);
        }
        PlayerPrefs.SetInt("showtutorial", 0);

    }

    /// <summary>
    /// In China builds the text box keeps its scene position, whatever the stage.
    /// </summary>
    private void CheckOrientation() {
        if (LeftImageStages.Contains(currentStage)) {
            if (!Game.instance.IsChinaBuild) {
                textContainer.GetComponent<RectTransform>().localPosition = new Vector3(-471, 0);
            }
        } else {
            if (!Game.instance.IsChinaBuild) {
                textContainer.GetComponent<RectTransform>().localPosition = new Vector3(471, 0);
            }
        }
    }

    // these strings need to be translatable

    private void InitTutorialText() {

        // Used only by s1a, whose text has its "Club Name" placeholder replaced with the player's
        // club name.
        int clubId = Game.GetCurrentUserClubID();

        // Has one entry per Stage value, so tutorialText[currentStage] never misses for a valid
        // stage. A new Stage needs an entry here too.
        tutorialText = new Dictionary<Stage, string>() {
            { Stage.s1a, Translation.TemplateReplace(Translation.GetText("tutorial-1-a"),
                new Dictionary<string, string>{ {"Club Name", Club.GetName(clubId) } }) },
            { Stage.s1b, Translation.GetText("tutorial-1-b") },
            { Stage.s1c, Translation.GetText("tutorial-1-c") },
            { Stage.s1d, Translation.GetText("tutorial-1-d") },
            { Stage.s1e, Translation.GetText("tutorial-1-e") },
            { Stage.s1g, Translation.GetText("tutorial-1-g") },
            { Stage.s2a, Translation.GetText("tutorial-2-a") },
            { Stage.s2b, Translation.GetText("tutorial-2-b") },
            { Stage.s2c, Translation.GetText("tutorial-2-c") },
            { Stage.s2d, Translation.GetText("tutorial-2-d") },
            { Stage.s2e, Translation.GetText("tutorial-2-e") },
            { Stage.s2f, Translation.GetText("tutorial-2-f") },
            { Stage.s2g, Translation.GetText("tutorial-2-g") },
            { Stage.s2h, Translation.GetText("tutorial-2-h") },
            { Stage.s2i, Translation.GetText("tutorial-2-i") },
            { Stage.s2j, Translation.GetText("tutorial-2-j") },
            { Stage.s2k, Translation.GetText("tutorial-2-k") },
            { Stage.s2l, Translation.GetText("tutorial-2-l") },
            { Stage.s3a, Translation.GetText("tutorial-3-a") },
            { Stage.s3b, Translation.GetText("tutorial-3-b") },
            { Stage.s4a, Translation.GetText("tutorial-4-a") },
            { Stage.s4b, Translation.GetText("tutorial-4-b") },
            { Stage.s4c, Translation.GetText("tutorial-4-c") },
            { Stage.s5a, Translation.GetText("tutorial-5-a") },
            { Stage.s5b, Translation.GetText("tutorial-5-b") },
            { Stage.s5c, Translation.GetText("tutorial-5-c") },
            { Stage.s5d, Translation.GetText("tutorial-5-d") },
            { Stage.s5e, Translation.GetText("tutorial-5-e") },
            { Stage.s5f, Translation.GetText("tutorial-5-f") },
            { Stage.s5g, Translation.GetText("tutorial-5-g") },
            { Stage.s6a, Translation.GetText("tutorial-6-a") },
            { Stage.s6b, Translation.GetText("tutorial-6-b") },
            { Stage.s6c, Translation.GetText("tutorial-6-c") },
            { Stage.s7a, Translation.GetText("tutorial-7-a") },
            { Stage.s7b, Translation.GetText("tutorial-7-b") },
            { Stage.s7c, Translation.GetText("tutorial-7-c") },
            { Stage.s7d, Translation.GetText("tutorial-7-d") },
            { Stage.s7e, Translation.GetText("tutorial-7-e") },
            { Stage.s7f, Translation.GetText("tutorial-7-f") },
            { Stage.s7g, Translation.GetText("tutorial-7-g") },
            { Stage.s8a, Translation.GetText("tutorial-8-a") },
            { Stage.s8b, Translation.GetText("tutorial-8-b") },
            { Stage.s8c, Translation.GetText("tutorial-8-c") },
            { Stage.s8d, Translation.GetText("tutorial-8-d") },
            { Stage.s8e, Translation.GetText("tutorial-8-e") },
            { Stage.s9a, Translation.GetText("tutorial-9-a") },
            { Stage.s9b, Translation.GetText("tutorial-9-b") },
            { Stage.s9c, Translation.GetText("tutorial-9-c") },
            { Stage.s10a, Translation.GetText("tutorial-10-a") },
            { Stage.s10b, Translation.GetText("tutorial-10-b") },
            { Stage.s10c, Translation.GetText("tutorial-10-c") },
            { Stage.s10d, Translation.GetText("tutorial-10-d") },
            { Stage.s10e, Translation.GetText("tutorial-10-e") },
            { Stage.s10f, Translation.GetText("tutorial-10-f") }
        };
    }

    /// <summary>
    /// Only s1a has choice buttons. The first string goes on button1, which advances, and the
    /// second on button2, which disables the tutorial.
    /// </summary>
    private void InitButtonText() {
        tutorialButtonText = new Dictionary<Stage, List<string>>() {
            {
                Stage.s1a,
                new List<string>() {
                    Translation.GetText("tutorial-1-a-button-y"),
                    Translation.GetText("tutorial-1-a-button-n")
                }
            }
        };
    }

    /// <summary>
    /// Each Find is on a fixed child path; if a path is missing, the chained .gameObject or
    /// GetComponent call throws a NullReferenceException.
    /// </summary>
    private void InitGameObjects() {
        textContainer = container.Find("TextContainer").gameObject;
        textObject = container.Find("TextContainer/MainBody").GetComponent<Text>();
        buttonContainer = container.Find("TextContainer/Buttons").gameObject;
        button1 = buttonContainer.transform.Find("Button1").GetComponent<Button>();
        button2 = buttonContainer.transform.Find("Button2").GetComponent<Button>();
        clickContinue = container.Find("TextContainer/Continue").gameObject;
        clickContinue.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("continue");
        // This listener lasts only until the first DrawCurrentStage, where SetContinueOnclick
        // removes all listeners and adds the stage's own.
        clickContinue.GetComponent<Button>().onClick.AddListener(delegate { GotoNextStage(); });

        // Wired once here and never removed, so the exit button ends the tutorial at any stage.
        container.Find("TextContainer/ExitButton").GetComponent<Button>().onClick.AddListener(delegate { DisableTutorial(); });

        if (!isMatchDayScene) {
            topBarPartialBlock = UI.GetInstance().topBar.transform.Find("TutorialBarPartialBlock").gameObject;
        }

    }

    /// <summary>
    /// Looks up every highlight object once, at init, across the top bar, side bar, second side
    /// bars and several screens, and maps each stage to the objects it lights. Desktop and mobile
    /// layouts use different paths for several of them.
    /// </summary>
    private void InitHighlightImages() {

        highlightImages = new Dictionary<Stage, List<GameObject>>();
        activeHighlightImages = new List<GameObject>();

        GameObject currencyImage = UI.GetInstance().topBar.transform.Find("TutorialCurrencyImage").gameObject;
        GameObject fixtureImage;
        GameObject leagueImage;

        if (!Game.isDesktop) {
            fixtureImage = UI.GetInstance().overviewScreen.transform.Find("OverviewContainer/TutorialFixtureImage").gameObject;
            leagueImage = UI.GetInstance().overviewScreen.transform.Find("OverviewContainer2/TutorialLeagueImage").gameObject;
        }
        else {
            fixtureImage = UI.GetInstance().overviewScreen.transform.Find("NextFixture/TutorialFixtureImage").gameObject;
            leagueImage = UI.GetInstance().overviewScreen.transform.Find("LeagueTable/TutorialLeagueImage").gameObject;
        }

        // These two exist on both layouts but under different parents: header tabs on mobile,
        // overview panels on desktop.
        GameObject inboxImage = null;
        GameObject facilitiesImage = null;

        if (!Game.isDesktop) {
            inboxImage = UI.GetInstance().overviewScreen.transform.Find("Headers/InboxTab/TutorialInboxImage").gameObject;
            facilitiesImage = UI.GetInstance().overviewScreen.transform.Find("Headers/FacilitiesTab/TutorialFacilityImage").gameObject;
        }
        else {
            inboxImage = UI.GetInstance().overviewScreen.transform.Find("OverviewInbox/InboxContainer/TutorialInboxImage").gameObject;
            facilitiesImage = UI.GetInstance().overviewScreen.transform.Find("Facilities/Facilities/TutorialFacilityImage").gameObject;
        }

        GameObject continueImage = UI.GetInstance().topBar.transform.Find("ContinueBtn/TutorialContinueImage").gameObject;
        GameObject menuImage = UI.GetInstance().topBar.transform.Find("MenuBtn/TutorialMenuImage").gameObject;
        GameObject clubImage = UI.GetInstance().sideBar.transform.Find("Menu/Panel/Club/TutorialClubImage").gameObject;
        GameObject squadImage = UI.secondSideBars[UI.SecondSideBars.ClubTabs].transform.Find("SquadTab/TutorialSquadImage").gameObject;
        GameObject tacticsImage = UI.secondSideBars[UI.SecondSideBars.ClubTabs].transform.Find("TacticsTab/TutorialTacticsImage").gameObject;

        // The tactics screen may not be built yet. Creating it first lets the Find calls below
        // reach it. The same applies to the facilities overview, training and scout screens further down.
        UI.GetInstance().CheckForAndCreateScreenIfNeeded((int)UI.Screens.TACTICSSCREEN);
        GameObject AttImage = UI.GetInstance().tacticsScreen.transform.Find("SquadContainer/TutorialAttImage").gameObject;
        GameObject DeffImage = UI.GetInstance().tacticsScreen.transform.Find("SquadContainer/TutorialDeffImage").gameObject;
        // On desktop the substitutes highlight sits under the tactics background rather than the
        // squad container.
        GameObject subImage = null;
        if (Game.isDesktop) {
            subImage = UI.GetInstance().tacticsScreen.transform.Find("TacticsBG/TutorialSubImage").gameObject;
        } else {
            subImage = UI.GetInstance().tacticsScreen.transform.Find("SquadContainer/TutorialSubImage").gameObject;
        }
        GameObject formationImage = UI.GetInstance().tacticsScreen.transform.Find("FormationOptions/TutorialFormationImage").gameObject;
        // These two are only looked up on desktop and stay null on mobile, which is why s2g gets
        // two lists below.
        GameObject mentalityImage = null;
        GameObject instructionsImage = null;
        if (Game.isDesktop) {
            mentalityImage = UI.GetInstance().tacticsScreen.transform.Find("TeamInstructions/TutorialMentalityImage").gameObject;
            instructionsImage = UI.GetInstance().tacticsScreen.transform.Find("TacticsButtons/PlayerInstrucBtn/TutorialInstructionsImage").gameObject;
        }

        GameObject scheduleImage = UI.secondSideBars[UI.SecondSideBars.ClubTabs].transform.Find("ScheduleTab/TutorialScheduleImage").gameObject;
        GameObject transfersImage = UI.secondSideBars[UI.SecondSideBars.ClubTabs].transform.Find("ClubTransfersTab/TutorialTransfersImage").gameObject;
        GameObject financeImage = UI.secondSideBars[UI.SecondSideBars.ClubTabs].transform.Find("FinanceTab/TutorialFinanceImage").gameObject;

        GameObject facilityImage = UI.GetInstance().sideBar.transform.Find("Menu/Panel/Facilities/TutorialFacilitiesImage").gameObject;
        GameObject overviewImage = UI.secondSideBars[UI.SecondSideBars.FacilitiesTabs].transform.Find("Overview/TutorialFacOverImage").gameObject;

        UI.GetInstance().CheckForAndCreateScreenIfNeeded((int)UI.Screens.FACILITIESOVERVIEWSCREEN);
        GameObject pointsImage = UI.GetInstance().faciltiiesOverviewScreen.transform.Find("Container/ManagerHeading/TutorialPointsImage").gameObject;

        GameObject trainingFacilityImage = UI.secondSideBars[UI.SecondSideBars.FacilitiesTabs].transform.Find("Training/TutorialTacticsImage").gameObject;

        UI.GetInstance().CheckForAndCreateScreenIfNeeded((int)UI.Screens.TRAININGSCREEN);
        GameObject trainingImage = UI.GetInstance().trainingScreen.transform.Find("TrainingDrillsContainer/SlotInfo/BeginTrainingBtn/TutorialTrainingImage").gameObject;

        GameObject stadiumImage = UI.secondSideBars[UI.SecondSideBars.FacilitiesTabs].transform.Find("Stadium/TutorialStadiumImage").gameObject;

        GameObject scoutImage = UI.secondSideBars[UI.SecondSideBars.FacilitiesTabs].transform.Find("Scouting/TutorialScoutImage").gameObject;
        UI.GetInstance().CheckForAndCreateScreenIfNeeded((int)UI.Screens.SCOUTSCREEN);
        GameObject currentScoutImage = UI.GetInstance().scoutScreen.transform.Find("ScoutAssignments/Scouts/TutorialScoutImage").gameObject;

        GameObject youthImage = UI.secondSideBars[UI.SecondSideBars.FacilitiesTabs].transform.Find("Youth/TutorialYouthImage").gameObject;

        GameObject transfersImage2 = UI.GetInstance().sideBar.transform.Find("Menu/Panel/Transfers/TutorialTransfersImage").gameObject;
        GameObject transferListImage = UI.secondSideBars[UI.SecondSideBars.TransferTabs].transform.Find("TransferList/TutorialTransferImage").gameObject;

        GameObject searchHeader = UI.GetInstance().sideBar.transform.Find("Menu/Panel/Search/TutorialSearchImage").gameObject;
        GameObject searchImage = UI.secondSideBars[UI.SecondSideBars.SearchTabs].transform.Find("SearchPlayer/TutorialSearchImage").gameObject;
        GameObject worldImage = UI.secondSideBars[UI.SecondSideBars.SearchTabs].transform.Find("SearchWorld/TutorialWorldImage").gameObject;

        GameObject shopImage = UI.GetInstance().sideBar.transform.Find("Menu/Panel/Shop/TutorialShopImage").gameObject;

        GameObject competitionsImage = UI.GetInstance().sideBar.transform.Find("Menu/Panel/Competitions/TutorialCompImage").gameObject;
        GameObject leagueSubImage = UI.secondSideBars[UI.SecondSideBars.CompTabs].transform.Find("LeagueTab/TutorialLeagueImage").gameObject;


        highlightImages.Add(Stage.s1c, new List<GameObject>() { currencyImage });
        highlightImages.Add(Stage.s1d, new List<GameObject>() { fixtureImage, leagueImage });
        highlightImages.Add(Stage.s1e, new List<GameObject>() { inboxImage, facilitiesImage });
        highlightImages.Add(Stage.s1g, new List<GameObject>() { continueImage });
        highlightImages.Add(Stage.s2a, new List<GameObject>() { menuImage, clubImage, squadImage });
        highlightImages.Add(Stage.s2c, new List<GameObject>() { tacticsImage, clubImage });
        highlightImages.Add(Stage.s2d, new List<GameObject>() { AttImage, DeffImage });
        highlightImages.Add(Stage.s2e, new List<GameObject>() { subImage });
        highlightImages.Add(Stage.s2f, new List<GameObject>() { formationImage });
        // The desktop list adds the mentality and instructions highlights that only exist in that
        // layout.
        if (Game.isDesktop) {
            highlightImages.Add(Stage.s2g, new List<GameObject>() { scheduleImage, clubImage, mentalityImage, instructionsImage });
        } else {
            highlightImages.Add(Stage.s2g, new List<GameObject>() { scheduleImage, clubImage });
        }

        highlightImages.Add(Stage.s2h, new List<GameObject>() { transfersImage, clubImage });
        highlightImages.Add(Stage.s2j, new List<GameObject>() { financeImage, clubImage });
        highlightImages.Add(Stage.s2l, new List<GameObject>() { continueImage });
        highlightImages.Add(Stage.s3a, new List<GameObject>() { continueImage });
        highlightImages.Add(Stage.s3b, new List<GameObject>() { continueImage });
        highlightImages.Add(Stage.s5a, new List<GameObject>() { menuImage, facilityImage, overviewImage });
        highlightImages.Add(Stage.s5b, new List<GameObject>() { pointsImage });
        highlightImages.Add(Stage.s5c, new List<GameObject>() { trainingFacilityImage, facilityImage });
        highlightImages.Add(Stage.s5d, new List<GameObject>() { trainingImage, facilityImage });
        highlightImages.Add(Stage.s5g, new List<GameObject>() { continueImage });
        highlightImages.Add(Stage.s6a, new List<GameObject>() { menuImage, facilityImage, stadiumImage });
        highlightImages.Add(Stage.s6c, new List<GameObject>() { continueImage });
        highlightImages.Add(Stage.s7a, new List<GameObject>() { menuImage, facilityImage, scoutImage });
        highlightImages.Add(Stage.s7c, new List<GameObject>() { currentScoutImage });
        highlightImages.Add(Stage.s7e, new List<GameObject>() { youthImage, facilityImage });
        highlightImages.Add(Stage.s7g, new List<GameObject>() { continueImage });
        highlightImages.Add(Stage.s8a, new List<GameObject>() { menuImage, transfersImage2, transferListImage });
        highlightImages.Add(Stage.s8e, new List<GameObject>() { continueImage });
        highlightImages.Add(Stage.s9a, new List<GameObject>() { menuImage, searchHeader, searchImage });
        highlightImages.Add(Stage.s9b, new List<GameObject>() { worldImage, searchHeader });
        highlightImages.Add(Stage.s9c, new List<GameObject>() { continueImage });
        highlightImages.Add(Stage.s10a, new List<GameObject>() { menuImage, shopImage });
        highlightImages.Add(Stage.s10e, new List<GameObject>() { menuImage, competitionsImage, leagueSubImage });
        
        
    }

    /// <summary>
    /// Match-day highlights are found by absolute scene path with GameObject.Find, which returns
    /// only active objects. The desktop layout adds the "_Desktop" suffix, giving
    /// "MatchDayTopPanel_Desktop".
    /// </summary>
    private void InitMatchHighlightImages() {
        highlightImages = new Dictionary<Stage, List<GameObject>>();
        activeHighlightImages = new List<GameObject>();
        string os = Game.isDesktop ? "_Desktop" : string.Empty;
        GameObject controlsImage = GameObject.Find("OverlayCanvasMatch/MatchOverlay/MatchDayTopPanel" + os + "/TutorialControlsImage");
        highlightImages.Add(Stage.s4a, new List<GameObject>() { controlsImage });

        GameObject matchMenuImage = GameObject.Find("OverlayCanvasMatch/MatchOverlay/SideBarMatch/Menu/TutorialSideImage");
        highlightImages.Add(Stage.s4b, new List<GameObject>() { matchMenuImage });
        GameObject tacticsMenuImage = GameObject.Find("OverlayCanvasMatch/MatchOverlay/SideBarMatch/Menu/TutorialTacticsImage");
        highlightImages.Add(Stage.s4c, new List<GameObject>() { tacticsMenuImage });
    }

    /// <summary>
    /// Maps each stage that waits for the player to open a screen to that screen's id. Stages
    /// without a case clear waitForScreen, while s1g, s3b and s6c raise waitForMatch and leave
    /// waitForScreen as it was.
    /// </summary>
    private void CheckStageScreens() {

        switch (currentStage) {

            case Stage.s1g:
                waitForMatch = true;
                break;

            case Stage.s2a:
                screenIDForNextStage = (int)UI.Screens.SQUADSCREEN;
                waitForScreen = true;
                break;

            case Stage.s2c:
                screenIDForNextStage = (int)UI.Screens.TACTICSSCREEN;
                waitForScreen = true;
                break;

            case Stage.s2g:
                screenIDForNextStage = (int)UI.Screens.SCHEDULESCREEN;
                waitForScreen = true;
                break;
            case Stage.s2h:
                screenIDForNextStage = (int)UI.Screens.CLUBTRANSFERSSCREEN;
                waitForScreen = true;
                break;
            case Stage.s2j:
                screenIDForNextStage = (int)UI.Screens.FINANCESCREEN;
                waitForScreen = true;
                break;
            case Stage.s3a:
                screenIDForNextStage = (int)UI.Screens.TACTICSSCREEN;
                waitForScreen = true;
                break;
            case Stage.s3b:
                waitForMatch = true;
                screenIDForNextStage = -1;
                break;
            case Stage.s4c:
                screenIDForNextStage = (int)UI.Screens.OVERVIEWSCREEN;
                waitForScreen = true;
                break;
            case Stage.s5a:
                screenIDForNextStage = (int)UI.Screens.FACILITIESOVERVIEWSCREEN;
                waitForScreen = true;
                break;
            case Stage.s5c:
                screenIDForNextStage = (int)UI.Screens.TRAININGSCREEN;
                waitForScreen = true;
                break;
            
            case Stage.s5g:
                screenIDForNextStage = (int)UI.Screens.OVERVIEWSCREEN;
                waitForScreen = true;
                break;
            case Stage.s6a:
                screenIDForNextStage = (int)UI.Screens.STADIUMSCREEN;
                waitForScreen = true;
                break;
            case Stage.s6c:
                waitForMatch = true;
                break;
            case Stage.s7a:
                screenIDForNextStage = (int)UI.Screens.SCOUTSCREEN;
                waitForScreen = true;
                break;
            case Stage.s7e:
                screenIDForNextStage = (int)UI.Screens.YOUTHSCREEN;
                waitForScreen = true;
                break;
            case Stage.s7g:
                screenIDForNextStage = (int)UI.Screens.OVERVIEWSCREEN;
                waitForScreen = true;
                // On top of waiting for the overview screen, s7g also raises skipMatch.
                skipMatch = true;
                break;
            case Stage.s8a:
                screenIDForNextStage = (int)UI.Screens.TRANSFERSSCREEN;
                waitForScreen = true;
                break;
            case Stage.s8e:
                screenIDForNextStage = (int)UI.Screens.OVERVIEWSCREEN;
                waitForScreen = true;
                break;
            case Stage.s9a:
                screenIDForNextStage = (int)UI.Screens.PLAYERSEARCHSCREEN;
                waitForScreen = true;
                break;
            case Stage.s9b:
                screenIDForNextStage = (int)UI.Screens.WORLDSCREEN;
                waitForScreen = true;
                break;
            case Stage.s9c:
                screenIDForNextStage = (int)UI.Screens.OVERVIEWSCREEN;
                waitForScreen = true;
                break;
            case Stage.s10a:
                screenIDForNextStage = (int)UI.Screens.SHOPSCREEN;
                waitForScreen = true;
                break;
            case Stage.s10e:
                screenIDForNextStage = (int)UI.Screens.LEAGUESCREEN;
                waitForScreen = true;
                break;
            default:
                waitForScreen = false;
                break;
        }

    }

    /// <summary>
    /// Puts the interface into the state the stage's text describes by switching tactics panels,
    /// tabs or sub-screens. It runs after the old highlights are hidden and before the new ones are
    /// shown.
    /// </summary>
    private void StageSpecifics() {

        switch (currentStage) {

            case Stage.s2e: // show squad info, reset to it anyway
                UI.GetInstance().tacticsScreen.transform.Find("FormationOptions").gameObject.SetActive(false);
                UI.GetInstance().tacticsScreen.transform.Find("SquadContainer").gameObject.SetActive(true);
                // The tab index follows the panel being shown: 0 for squad, 1 for formation (s2f)
                // and 2 for instructions (s2g).
                UI.GetInstance().tacticsScreen.transform.Find("TacticsButtons").GetComponent<TabsBlue>().TabSelectedIndex(0);
                break;

            case Stage.s2f: // show formation grid
                UI.GetInstance().tacticsScreen.transform.Find("FormationOptions").gameObject.SetActive(true);
                UI.GetInstance().tacticsScreen.transform.Find("SquadContainer").gameObject.SetActive(false);
                UI.GetInstance().tacticsScreen.transform.Find("TacticsButtons").GetComponent<TabsBlue>().TabSelectedIndex(1);
                break;

            case Stage.s2g: // show Instructions
                UI.GetInstance().tacticsScreen.transform.Find("FormationOptions").gameObject.SetActive(false);
                UI.GetInstance().tacticsScreen.transform.Find("SquadContainer").gameObject.SetActive(false);
                UI.GetInstance().tacticsScreen.transform.Find("TeamInstructions").gameObject.SetActive(true);
                UI.GetInstance().tacticsScreen.transform.Find("TacticsButtons").GetComponent<TabsBlue>().TabSelectedIndex(2);
                break;

            case Stage.s5f: // training tab tech tree
                UI.GetInstance().trainingScreen.showTechTree();
                break;

            case Stage.s6b: // stadium tab stadium
                UI.GetInstance().stadiumScreen.SwitchScreens(2, false);
                break;

            case Stage.s6c: // stadium tab stadium main
                UI.GetInstance().stadiumScreen.SwitchScreens(0, false);
                break;
            case Stage.s7e: // scout tab assignments
                UI.GetInstance().scoutScreen.switchScreens(1);
                break;

            case Stage.s7g:
                UI.GetInstance().youthScreen.SwitchScreens(1);
                break;

            case Stage.s8c:
                // s8c to s8e step through the transfer screen's loan, short-list and all-transfers
                // views.
                UI.GetInstance().ChangeScreen((int)UI.Screens.TRANSFERSSCREEN, TransferScreen.ScreenTypes.LoanList);
                break;
            case Stage.s8d:
                UI.GetInstance().ChangeScreen((int)UI.Screens.TRANSFERSSCREEN, TransferScreen.ScreenTypes.ShortList);
                break;

            case Stage.s8e:
                UI.GetInstance().ChangeScreen((int)UI.Screens.TRANSFERSSCREEN, TransferScreen.ScreenTypes.AllTransfers);
                break;

            case Stage.s10c:
                // s10c to s10e step through the shop's cash, points and credits views. At s10e the
                // screen wait is still set to the league screen by CheckStageScreens.
                UI.GetInstance().ChangeScreen((int)UI.Screens.SHOPSCREEN, ShopScreen.ScreenTypes.Cash);
                break;
            case Stage.s10d:
                UI.GetInstance().ChangeScreen((int)UI.Screens.SHOPSCREEN, ShopScreen.ScreenTypes.Points);
                break;
            case Stage.s10e:
                UI.GetInstance().ChangeScreen((int)UI.Screens.SHOPSCREEN, ShopScreen.ScreenTypes.Credits);
                break;
        }

    }

    /// <summary>
    /// s2f always waits for a player action. s5d waits only when training can run, and s7c only
    /// when a scout is free, with -1 meaning none. When the condition fails, nothing here changes
    /// waitForAction.
    /// </summary>
    private void CheckStageActions() {

        switch (currentStage) {

            case Stage.s2f:
                waitForAction = true;
                actionStage = currentStage;
                break;

            case Stage.s5d:
                if (Training.CanTrainingBeRun()) {
                    waitForAction = true;
                    actionStage = currentStage;
                }
                break;

            case Stage.s7c:
                if (Scouting.GetAvailableScoutId() != -1) {
                    waitForAction = true;
                    actionStage = currentStage;
                }
                break;
        }

    }

    /// <summary>
    /// Needs topBarPartialBlock, so it is only called outside the match-day scene.
    /// </summary>
    private void CheckBlockTopBar() {
        if (blockTopBarStages.Contains(currentStage)) {
            topBarPartialBlock.SetActive(true);
        } else {
            topBarPartialBlock.SetActive(false);
        }
    }

    public bool isMatchDayTutorial() {
        return currentStage == Stage.s3b;
    }

    /// <summary>
    /// True at s2a, s3a, s3b and s7a.
    /// </summary>
    public bool showPreMatchTutorial() {
        return currentStage == Stage.s2a || currentStage == Stage.s3a || currentStage == Stage.s3b || currentStage == Stage.s7a;
    }

    /// <summary>
    /// True for every stage except s3b, s5a, s6a, s8a, s9a and s10a.
    /// </summary>
    public bool shouldHideHighlights() {
        return currentStage != Stage.s3b && currentStage != Stage.s5a && currentStage != Stage.s6a && currentStage != Stage.s8a && currentStage != Stage.s9a && currentStage != Stage.s10a;
    }

    /// <summary>
    /// The pending action counts only while the stage that raised it is still current.
    /// </summary>
    public bool IsWaitingForAction() {
        return waitForAction && currentStage == actionStage;
    }

    /// <summary>
    /// Clears the pending action and moves on. Depending on the new stage, that draws it or hides
    /// the panel at a section end.
    /// </summary>
    public void CompleteAction() {
        waitForAction = false;
        GotoNextStage();
    }

    /// <summary>
    /// Returns false before InitTutorial has set container. After that it reports the container's
    /// own active flag rather than whether it is visible in the hierarchy.
    /// </summary>
    public bool IsTutorialActive() {
        if(container != null) {
            return container.gameObject.activeSelf;
        }
        return false;
    }

    /// <summary>
    /// GotoNextStage steps through these by numeric value, so their order is the tutorial order.
    /// There is no s1f, so s1e is followed directly by s1g.
    /// </summary>
    public enum Stage {
        s1a,s1b,s1c,s1d,s1e,
        s1g,s2a,s2b,s2c,s2d,s2e,s2f,s2g,s2h,s2i,s2j,s2k,s2l,s3a,s3b,s4a,s4b,s4c,s5a,s5b,s5c,s5d,s5e,s5f,s5g,
        s6a,s6b,s6c,s7a,s7b,s7c,s7d,s7e,s7f,s7g,s8a,s8b,s8c,s8d,s8e,
        s9a,s9b,s9c,s10a,s10b,s10c,s10d,s10e,s10f
    }

}
