/*
 * Manages a stack of pop-up modals drawn over the UI, and loads the free bonus pack from the
 * server. DisplayModal is the single entry point for every Show method. It creates a shared
 * click-to-close backdrop for the first modal, then instantiates the prefab on top and plays an
 * opening animation that blocks further modals until it ends. numModals and activeModals track the
 * same stack, so index numModals - 1 is always the topmost modal. openPack posts a request, and
 * its callback fills in the topmost modal with the reward. waitingForAjaxRequest keeps CloseModal
 * from removing that modal while the reply is pending.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SimpleJSON;
using System.Collections;
using System.Collections.Generic;

public partial class ModalController : MonoBehaviour
{
    /// <summary>
    /// Cached scene instance returned by Instance(); filled lazily on first use.
    /// </summary>
    private static ModalController modalController;
    public GameObject modalPanel;
    /// <summary>
    /// Backdrop created by ShowModalPanel for the first modal and destroyed when the count returns
    /// to zero; every modal is parented under it.
    /// </summary>
    private GameObject activeModalPanel;
    /// <summary>
    /// Set by DisplayModal and cleared only at the end of OpenModalAnimation, so a second modal
    /// requested during the opening animation is refused.
    /// </summary>
    private bool loadingModal = false;
    /// <summary>
    /// Kept equal to activeModals.Count by every add and remove below; the close methods use
    /// numModals - 1 as the index of the top modal.
    /// </summary>
    private int numModals = 0;
    public bool modalPanelActive = false;
    public bool settingsPanelActive = false;
    public PlayerProfileScreen playerProfileScreen;
    /// <summary>
    /// While true, CloseModal does nothing; set by openPack and cleared either by the success
    /// callback or by ForceAjaxFinished after five seconds.
    /// </summary>
    public bool waitingForAjaxRequest = false;
    /// <summary>
    /// Handle of the running ForceAjaxFinished timer, kept so a new pack request can restart it
    /// instead of stacking timers.
    /// </summary>
    private Coroutine ajaxWaitOverride;
    /// <summary>
    /// Ordered from bottom to top; the last element is the modal currently shown in front.
    /// </summary>
    private List<GameObject> activeModals = new List<GameObject>();
    /// <summary>
    /// While true, Update refreshes the countdown; the close methods clear it when the removed
    /// modal is limitedTimeModal.
    /// </summary>
    private bool limitedTimeModalShown = false;
    /// <summary>
    /// Seconds accumulated since the countdown text was last refreshed.
    /// </summary>
    private float timeSinceLastTimerUpdate = 0;
    private System.DateTime currentDateTime;
    private GameObject limitedTimeModal;
    private System.DateTime RegDate;
    private float pressTime = 0;
    private GameObject objectToDrag;
    public bool ShouldExitAfterCloudSave = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Countdown work happens only while the limited-time modal is open.
        if (limitedTimeModalShown)
        {
            // Throttles refreshes to roughly twice a second instead of every frame; the frame that
            // refreshes resets the counter rather than adding its deltaTime.
            if (timeSinceLastTimerUpdate > 0.5f)
            {
                currentDateTime = System.DateTime.UtcNow;
                timeSinceLastTimerUpdate = 0;
                updateLimitedTimeCountdown();
            }
            else
            {
                timeSinceLastTimerUpdate += Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Returns the cached controller, finding it in the scene when the cache is empty or the cached
    /// object has been destroyed.
    /// </summary>
    public static ModalController Instance()
    {
        if (modalController == null)
        {
            // On a null cache, the UI is first asked to ensure the modal controller overlay
            // element exists, so the FindObjectOfType call below has something to find.
            UI.GetInstance().CheckForOverlayElement(Constants.OverlayElement.MODAL_CONTROLLER);
        }

        // Unity's overloaded bool test treats a destroyed object as false as well as a real null.
        if (!modalController)
        {
            modalController = FindObjectOfType(typeof(ModalController)) as ModalController;
        }
        return modalController;
    }

    /// <summary>
    /// Creates the full-screen backdrop under this controller's parent, sized to that parent's rect
    /// and centred, so a click outside any modal closes the top one.
    /// </summary>
    private void ShowModalPanel()
    {
        RectTransform transformRect = (RectTransform)transform.parent;
        activeModalPanel = Instantiate(modalPanel, transformRect, false);
        activeModalPanel.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(transformRect.rect.width, transformRect.rect.height);
        activeModalPanel.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);

        activeModalPanel.GetComponent<Button>().onClick.AddListener(() => CloseModal());
        modalPanelActive = true;
    }

    /// <summary>
    /// Opens a modal prefab on top of the stack and returns the new instance, or null while another
    /// modal is still animating open; every caller must check for null. The title is written into
    /// the first Text under TopPanel, and TopPanel/CloseBtn, if present, is wired to CloseModal.
    /// </summary>
    private GameObject DisplayModal(GameObject modalPrefab, string title)
    {
        //Prevent modals from overlapping
        if (loadingModal)
        {
            return null;
        }

        loadingModal = true;

        // Post-increment: the count is compared before it rises, so only the first modal of a
        // stack creates the backdrop.
        if (numModals++ == 0)
        {
            ShowModalPanel();
        }

        GameObject modalOpening = Instantiate(modalPrefab, activeModalPanel.transform, false);
        modalOpening.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
        StartCoroutine(OpenModalAnimation(modalOpening));

        // Find returns null if the prefab has no TopPanel, and this line would then throw; every
        // prefab used here is expected to have one.
        if (modalOpening.transform.Find("TopPanel").GetComponentInChildren<Text>() != null)
        {
            modalOpening.transform.Find("TopPanel").GetComponentInChildren<Text>().text = title;
        }

        if (modalOpening.transform.Find("TopPanel/CloseBtn") != null)
        {
            modalOpening.transform.Find("TopPanel/CloseBtn").GetComponent<Button>().onClick.AddListener(() => CloseModal());
        }


        activeModals.Add(modalOpening);

        //To prevent objects behind the modal from receiving interactions
        Button emptyBtn = modalOpening.AddComponent<Button>();
        emptyBtn.transition = Selectable.Transition.None;


        // On ultra-thin screens the modal is inset horizontally by the UI screen margin and pinned
        // vertically to zero offsets; the data pack chooser, recognised by its translated title,
        // keeps its prefab layout.
        if (UI.GetInstance().isUltraThinScreen && !(title == Translation.GetText("choose-data-pack")))
        {
            modalOpening.GetComponent<RectTransform>().offsetMin = new Vector2(UI.GetInstance().screenMargin + modalOpening.GetComponent<RectTransform>().offsetMin.x, 0);
            modalOpening.GetComponent<RectTransform>().offsetMax = new Vector2(-(UI.GetInstance().screenMargin - modalOpening.GetComponent<RectTransform>().offsetMax.x), 0);
            print("Ultra thin");
        }

   
        return modalOpening;
    }

    /// <summary>
    /// Hides the modal, waits 0.3 s, then grows it from 90% to full scale over about 0.2 s with a
    /// cubic ease-out. Only then does it release loadingModal, so a modal can be refused for
    /// roughly half a second after one opens.
    /// </summary>
    IEnumerator OpenModalAnimation(GameObject modalOpening)
    {
        RectTransform modalRect = modalOpening.transform.GetComponent<RectTransform>();
        Vector3 currentScale = modalOpening.transform.localScale;
        Vector3 startScale = currentScale * 0.9f;
        // Zero scale keeps the modal invisible during the initial delay.
        modalOpening.transform.localScale = new Vector3(0, 0, 0);

        yield return new WaitForSeconds(0.3f);

        float time = 0f;
        float exTime = 0;
        while (time < 1)
        {
            // Dividing by 0.2 makes time go from 0 to 1 in 0.2 seconds of frames.
            time += Time.deltaTime / 0.2f;
            // Ease-out curve: at time 0.5 the value is 1 - 0.5^3 = 0.875, so most of the growth
            // happens early; an overshoot past 1 on the last frame is clamped by Vector3.Lerp.
            exTime = 1 - Mathf.Pow(1 - time, 3);
            // The modal may be closed and destroyed mid-animation; the loop still runs to the end
            // so loadingModal is released.
            if (modalOpening != null)
            {
                modalOpening.transform.localScale = Vector3.Lerp(startScale, currentScale, exTime);
            }
            
            yield return new WaitForEndOfFrame();
        }

        loadingModal = false;
    }

    /// <summary>
    /// Shows the club's first-team players as selectable rows. Picking one moves that player to the
    /// reserves and, only if that succeeds, moves selectedPlayer into the first team.
    /// </summary>
    public void ShowSquadModal(int clubID, int selectedPlayer)
    {
        GameObject prefabModal = Resources.Load<GameObject>("Modals/SquadModal");
        GameObject squadModal = DisplayModal(prefabModal, Translation.GetText("move-to-first"));
        // Cleared right after opening, even if DisplayModal refused the modal.
        modalPanelActive = false;

        if (squadModal == null)
        {
            return;
        }

        GameObject playerPanel = squadModal.transform.Find("BottomPanel/SquadContainer/ScrollView/SquadPanel").gameObject;
        GameObject squadHeadersRow = squadModal.transform.Find("BottomPanel/SquadContainer/PlayerGeneralHeaders").gameObject;
        // The row template lives inside the panel; it is enabled while cloning so clones start
        // active, and hidden again at the end.
        GameObject prefabPlayerRow = playerPanel.transform.Find("PlayerRow").gameObject;
        SquadList squadList = squadModal.GetComponent<SquadList>();
        squadList.SetClubID(clubID);
        squadList.SetSquadModalFlag(true);
        squadList.SetPanel(playerPanel);
        prefabPlayerRow.SetActive(true);
        List<int> squad = Club.GetPlayers(clubID);
        // The list sorted by position and rating decides row order; rows are appended in that
        // order.
        List<KeyValuePair<int, List<int>>> sortedSquad = squadList.SortSquadByPosAndRating(squad, true);
        int numColumns = squadHeadersRow.transform.childCount;

        for (int c = 0; c < numColumns; c++)
        {
            // Declared inside the loop so each listener captures its own header; the header's name
            // is passed as the sort key.
            GameObject childHeader = squadHeadersRow.transform.GetChild(c).gameObject;
            if (childHeader.GetComponent<ToggleButton>() != null)
            {
                childHeader.GetComponent<ToggleButton>().onClick.AddListener((toggled) => squadList.SortPlayerRows(childHeader.GetComponent<ToggleButton>(), childHeader.transform.name));
            
            }

        }



        for (int i = 0; i < sortedSquad.Count; i++)
        {
            int playerID = sortedSquad[i].Key;
            // Adds a row only for first-team players that have no row named Player<id> yet, so a
            // duplicate id in the sorted list yields a single row.
            if (playerPanel.transform.Find("Player" + playerID) == null && Player.GetFirstTeam(playerID))
            {
                GameObject newPlayerRow = Instantiate(prefabPlayerRow, playerPanel.transform, false);
                newPlayerRow.transform.localScale = prefabPlayerRow.transform.localScale;
                System.DateTime date = Game.instance.CurrentDate;
                Color posColor = Player.GetPositionColour(playerID);
                newPlayerRow.name = "Player" + playerID;
                newPlayerRow.GetComponent<PlayerRow>().onLoan = PlayerData.GetOnLoan(playerID);
                newPlayerRow.GetComponent<PlayerRow>().playerPosition = Player.GetPosition(playerID);
                newPlayerRow.GetComponent<PlayerRow>().playerID = playerID;
                newPlayerRow.transform.Find("PlayerContent/POSImage").GetComponent<Image>().color = posColor;
                newPlayerRow.transform.Find("PlayerContent/PlayerPos").GetComponent<Text>().color = posColor;
                newPlayerRow.transform.Find("PlayerContent/PlayerPos").GetComponent<Text>().text = Helpers.GetPlayerPositionString(Player.GetPosition(playerID, true));
                newPlayerRow.transform.Find("PlayerContent/PlayerName").GetComponent<Text>().text = Player.GetName(playerID, false);
                newPlayerRow.transform.Find("PlayerContent/PlayerCondition").GetComponent<Text>().text = Player.GetFitness(playerID, date).ToString() + "%";
                newPlayerRow.transform.Find("PlayerContent/PlayerNation").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode(PlayerData.GetCountryDataID(playerID)));
                newPlayerRow.transform.Find("PlayerContent/PlayerAge").GetComponent<Text>().text = Player.GetAge(playerID).ToString();
                newPlayerRow.transform.Find("PlayerContent/PlayerMoral").GetComponent<Image>().sprite = UI.GetInstance().GetMoralSprite(Player.GetMorale(playerID, date));
                newPlayerRow.transform.Find("PlayerContent/PlayerWage").GetComponent<Text>().text = Helpers.GetValueText(Player.GetWages(playerID, clubID, date), true);
                newPlayerRow.transform.Find("PlayerContent/PlayerValue").GetComponent<Text>().text = Helpers.GetValueText((int)Player.GetValue(playerID, false, date), true);
                newPlayerRow.transform.Find("PlayerContent/Button/Text").GetComponent<Text>().text = Translation.GetText("select");
                // playerID is a per-iteration local, so each button acts on its own row's player.
                newPlayerRow.transform.Find("PlayerContent/Button").GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (Player.MoveToReserveTeamNewPlayer(playerID, false))
                    {
                        Player.MoveToFirstTeamNewPlayer(selectedPlayer);
                    }

                });
                Player.GetPlayerInfoString(playerID, clubID, newPlayerRow);
            }
        }
        // In a ScrollRect a vertical position of 0 is the bottom of the content.
        squadModal.transform.Find("BottomPanel/SquadContainer/ScrollView").GetComponent<ScrollRect>().verticalNormalizedPosition = 0f;
        prefabPlayerRow.SetActive(false);
    }

    /// <summary>
    /// Closes every modal, then acts on the free pack state. When offline it requests the initial
    /// data. When a pack is available it opens the bonus modal and requests pack 1. When waiting it
    /// shows a toast with the {n} placeholder set to 4.
    /// </summary>
    public void ShowFreeBonusModal()
    {
        CloseAllModals();

        if (Game.instance.freePackState == Game.PackState.Offline)
        {
            Game.instance.GetInitialData();
        }
        else if (Game.instance.freePackState == Game.PackState.PackAvailable)
        {
            
            GameObject prefabModal = Resources.Load<GameObject>("Modals/BonusModal");
            GameObject bonusModal = DisplayModal(prefabModal, Translation.GetText("free-bonus"));

            // A refused modal also skips openPack, so no request is sent without a modal to
            // receive the result.
            if (bonusModal == null)
            {
                return;
            }
            
            if (Game.instance.IsChinaBuild)
            {
                bonusModal.transform.Find("BottomPanel/Panel/ClubPoints/Image").GetComponent<Image>().sprite = UnityEngine.Resources.Load<Sprite>("ChinaShop/clubpoint");
                bonusModal.transform.Find("BottomPanel/Panel/Cash/Image").GetComponent<Image>().sprite = UnityEngine.Resources.Load<Sprite>("ChinaShop/greencash1");
            }
            
            openPack(1);
        }
        else if (Game.instance.freePackState == Game.PackState.WaitForNextPack)
        {
            string timeToGetMessage = Translation.GetText("string-string-freepack-time");
            timeToGetMessage = timeToGetMessage.Replace("{n}", "4");
            Helpers.ShowToast(timeToGetMessage);
        }
    }

    /// <summary>
    /// Posts a buypack request for packID through a new AjaxRequest component; openPackCallback
    /// handles the reply. Closing by CloseModal is blocked until the reply arrives or five seconds
    /// pass.
    /// </summary>
    public void openPack(int packID)
    {
        AjaxRequest ajax = gameObject.AddComponent<AjaxRequest>();
        Dictionary<string, string> form = new Dictionary<string, string>();
        form.Add("action", "buypack");
        form.Add("packid", packID.ToString());

        waitingForAjaxRequest = true;

        // Restarting the timer means the five seconds count from the latest request.
        if (ajaxWaitOverride != null)
        {
            StopCoroutine(ajaxWaitOverride);
        }

        ajaxWaitOverride = StartCoroutine(ForceAjaxFinished());
        ajax.Post(form, openPackCallback);
    }

    /// <summary>
    /// Releases the close lock after five seconds, which is the only thing that clears it when the
    /// server reply fails.
    /// </summary>
    IEnumerator ForceAjaxFinished()
    {
        yield return new WaitForSeconds(5);
        waitingForAjaxRequest = false;
    }

    /// <summary>
    /// On success, the callback reschedules the free pack notification, stores the next free pack
    /// date and records the server clock offset. It then reveals the reward in the topmost modal
    /// and applies it, refreshes the top bar, switches to the overview screen and saves. On failure
    /// it shows a server error toast.
    /// </summary>
    public void openPackCallback(WWW response)
    {
        var node = JSON.Parse(response.text);
        var customerSPObject = node["CustomerSPData"];
        bool success = node["success"].AsBool;
        GameObject packModal = null;
        if (success)
        {
            NotificationController.ScheduleFreePack();
            Game.instance.freePackDate = System.Convert.ToInt32((string)customerSPObject["FreePackDate"]);
            // Local seconds since epochStart, compared with the server's st value: st 1000 and a
            // local 990 give a serverTimeDifference of 10.
            int time = (int)(System.DateTime.UtcNow - Game.instance.epochStart).TotalSeconds;
            Game.instance.serverTimeDifference = System.Convert.ToInt32((string)node["st"]) - time;

            // The topmost modal is taken to be the bonus modal opened by ShowFreeBonusModal; if
            // every modal was closed meanwhile, packModal stays null and the visual steps are
            // skipped.
            if (activeModals.Count > 0)
            {
                packModal = activeModals[numModals - 1];
                packModal.transform.Find("BottomPanel/Panel/LoadSpin").gameObject.SetActive(false);
                StartCoroutine(OpenBall(node["Reward"].AsInt));
            }
            switch (node["Reward"].AsInt)
            {
                // Reward 1 shows the credit text from the reply and saves the server's credit
                // total, but only when a modal is present.
                case 1:
                    if (packModal != null)
                    {
                        packModal.transform.Find("BottomPanel/Panel/Credits").gameObject.SetActive(true);
                        packModal.transform.Find("BottomPanel/Panel/Credits/Text").GetComponent<Text>().text = "+" + (string)node["credits"];
                        Game.instance.SaveSMCreditValue(System.Convert.ToInt32((string)customerSPObject["Credits"]));
                    }
                    break;
                // Reward 2 always grants one club point, with or without a modal.
                case 2:
                    int BonusValue = 1;
                    Game.instance.AddClubPoints(BonusValue);
                    if (packModal != null)
                    {
                        packModal.transform.Find("BottomPanel/Panel/ClubPoints").gameObject.SetActive(true);
                        packModal.transform.Find("BottomPanel/Panel/ClubPoints/Text").GetComponent<Text>().text = "+" + BonusValue;
                    }
                    break;
                // Reward 3 is one fiftieth of what GetCashAmount returns for 25000000, added to
                // the managed club's balance and to the current balance sheet's other income, only
                // when a modal is present.
                case 3:
                    float cashBonus = Game.instance.GetCashAmount(25000000) / 50f;
                    if (packModal != null)
                    {
                        Game.instance.ManagedClub[Game.instance.g_currUser].Balance += cashBonus;
                        Game.instance.ManagedClub[Game.instance.g_currUser].BalanceSheet[Game.instance.ManagedClub[Game.instance.g_currUser].CurrentBalanceSheet].OtherIncome += cashBonus;
                        packModal.transform.Find("BottomPanel/Panel/Cash").gameObject.SetActive(true);
                        packModal.transform.Find("BottomPanel/Panel/Cash/Text").GetComponent<Text>().text = "+" + Helpers.GetValueText(cashBonus, true);
                    }
                    break;
                // Reward types 4 to 6 change nothing here.
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
            }

            // Clears the close lock on success; the five-second timer is left running and clears
            // it again harmlessly.
            waitingForAjaxRequest = false;
            UI.GetInstance().UpdateTopBar();
            UI.GetInstance().ChangeScreen((int)UI.Screens.OVERVIEWSCREEN, false);
            Save.SaveData(Save.currentSlot, true);
        }
        else
        {
            Helpers.ShowToast(Translation.GetText("error-server"));
        }
    }

    /// <summary>
    /// Half a second after the reply it fires the Open animator trigger on the modal's bottom
    /// panel. 1.5 s later it plays the flying animation that matches the reward type.
    /// </summary>
    IEnumerator OpenBall(int type)
    {
        yield return new WaitForSeconds(0.5f);
        // Read once, so both steps act on the same modal; the null checks use Unity's
        // destroyed-object test, skipping steps if that modal was closed.
        GameObject activeModal = activeModals[numModals - 1];
        if (activeModal != null)
        {
            activeModal.transform.Find("BottomPanel").GetComponent<Animator>().SetTrigger("Open");
        }
        yield return new WaitForSeconds(1.5f);
        if (activeModal != null)
        {
            switch (type)
            {
                case 1:
                    UI.GetInstance().DrawCreditsFlying(activeModal.transform.Find("BottomPanel/Panel/Credits").gameObject);
                    break;
                case 2:
                    UI.GetInstance().DrawTokensFlying(activeModal.transform.Find("BottomPanel/Panel/ClubPoints").gameObject);
                    break;
                case 3:
                    UI.GetInstance().DrawCashFlying(activeModal.transform.Find("BottomPanel/Panel/Cash").gameObject);
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
            }
        }
    }

    /// <summary>
    /// Opens the compact player card modal and initialises its PlayerProfileScreen, passing whether
    /// the player belongs to the user's club.
    /// </summary>
    public void ShowPlayerProfileModalCard(int playerID)
    {
        int clubID = Player.GetClubID(playerID);
        bool isUserTeam = (clubID == Game.GetCurrentUserClubID());

        GameObject prefabModal = Resources.Load<GameObject>("Modals/PlayerProfileModalCard");
        GameObject profileModal = DisplayModal(prefabModal, Player.GetName(playerID, false));

        if (profileModal == null)
        {
            return;
        }

        playerProfileScreen = profileModal.GetComponent<PlayerProfileScreen>();
        playerProfileScreen.InitPlayerProfileScreenCard(isUserTeam, playerID, clubID);

        // ATK and DEF elements are switched on for every build except the China build.
        if (!Game.instance.IsChinaBuild){
            profileModal.transform.Find("BottomPanel/Container/PlayerCardContainer/PlayerCard/ATK").gameObject.SetActive(true);
            profileModal.transform.Find("BottomPanel/Container/PlayerCardContainer/PlayerCard/DEF").gameObject.SetActive(true);
        }

        if (Game.isDesktop)
        {
            // The modal is located by the default name Unity gives an instantiated clone, then its
            // offsets are replaced with fixed desktop values.
            var modalBer = GameObject.Find("PlayerProfileModalCard(Clone)");
            RectTransform rtMprofile = modalBer.GetComponent<RectTransform>();
            rtMprofile.offsetMax = new Vector2(600f, -300f);
            rtMprofile.offsetMin = new Vector2(600f, 300f);
        }


    }

    /// <summary>
    /// Opens the full player profile, using a desktop prefab from the Resources root or the Modals
    /// folder otherwise, then initialises it and shows the player.
    /// </summary>
    public void ShowPlayerProfileModal(int playerID)
    {

        GameObject prefabModal = null;
        int clubID = Player.GetClubID(playerID);
        bool isUserTeam = (clubID == Game.GetCurrentUserClubID());

        if (Game.isDesktop)
        {
            prefabModal = Resources.Load<GameObject>("PlayerProfileModal_Desktop");
        }
        else
        {
            prefabModal = Resources.Load<GameObject>("Modals/PlayerProfileModal");
        }

        GameObject profileModal = DisplayModal(prefabModal, Player.GetName(playerID, false));

        if (profileModal == null)
        {
            return;
        }


        playerProfileScreen = profileModal.GetComponent<PlayerProfileScreen>();
        playerProfileScreen.InitPlayerProfileScreen(isUserTeam, playerID, clubID);
        playerProfileScreen.ShowPlayer(playerID);
    }

    /// <summary>
    /// Offers two choices after a failed login: play offline starts the game locally, try again
    /// restarts the game start flow. Both close the modal afterwards.
    /// </summary>
    public void ShowPlayOfflineModal()
    {
        GameObject prefabModal = Resources.Load<GameObject>("Modals/PlayOfflineModal");
        GameObject playOfflineModal = DisplayModal(prefabModal, "Login Failed");

        if (playOfflineModal == null)
        {
            return;
        }

        Transform playOfflineModalTransform = playOfflineModal.transform.Find("BottomPanel/ScrollView/InfoPanel");
        playOfflineModalTransform.Find("PlayOfflineBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            Game.instance.InitGame();
            CloseModal();
        });

        playOfflineModalTransform.Find("TryAgainBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            Game.instance.GameStart();
            CloseModal();
        });
    }

    /// <summary>
    /// True while at least one modal is on the stack, including one still animating open.
    /// </summary>
    public bool IsModalDisplayed()
    {
        return numModals > 0;
    }

    /// <summary>
    /// Pops modals from the top until the stack is empty, destroying the backdrop when the count
    /// hits zero. Unlike CloseModal, it ignores waitingForAjaxRequest and leaves
    /// settingsPanelActive as it is.
    /// </summary>
    public void CloseAllModals()
    {
        while (activeModals.Count > 0)
        {
            GameObject modal = activeModals[numModals - 1];
            activeModals.RemoveAt(numModals - 1);
            Destroy(modal);
            numModals--;

            if (modal == limitedTimeModal)
            {
                limitedTimeModalShown = false;
            }

            if (numModals == 0)
            {
                Destroy(activeModalPanel);
            }
        }

        Instance().modalPanelActive = false;
    }

    /// <summary>
    /// Removes only the top modal and is a no-op while a pack request is pending. Closing the last
    /// modal destroys the backdrop and clears both panel flags.
    /// </summary>
    public void CloseModal()
    {
        if (activeModals.Count > 0 && !waitingForAjaxRequest)
        {
            GameObject modal = activeModals[numModals - 1];
            activeModals.RemoveAt(numModals - 1);
            Destroy(modal);
            numModals--;

            if (modal == limitedTimeModal)
            {
                limitedTimeModalShown = false;
            }

            if (numModals == 0)
            {
                Destroy(activeModalPanel);
                modalPanelActive = false;
                settingsPanelActive = false;
            }
        }
    }

    /// <summary>
    /// Removes the first inbox message modal found anywhere in the stack, not only the top one,
    /// matching the clone name of the desktop or mobile prefab. Other modals stay open; the
    /// backdrop goes when none are left.
    /// </summary>
    public void CloseInboxMessageModal()
    {
        if (activeModals.Count > 0)
        {
            GameObject modal = null;
            int indexOfModal = -1;
            string suffix = string.Empty;
            if (Game.isDesktop)
            {
                suffix = "_Desktop";
            }
            for (int i = 0; i < numModals; i++)
            {
                if (activeModals[i].name == "InboxMessageModal" + suffix + "(Clone)")
                {
                    modal = activeModals[i];
                    indexOfModal = i;
                    break;
                }
            }


            if (modal != null)
            {
                activeModals.RemoveAt(indexOfModal);
                Destroy(modal);
                numModals--;

                if (numModals == 0)
                {
                    Destroy(activeModalPanel);
                    modalPanelActive = false;
                }
            }
        }
    }

    /// <summary>
    /// Lists each entry of Constants.AVAILABLE_LANGUAGES as a button cloned from a template in the
    /// scroll content; clicking a button calls ChangeLanguage with that entry's code.
    /// </summary>
    public void ShowLanguageModal()
    {
        GameObject prefabModal = null;
        if (Game.isDesktop)
        {
            prefabModal = Resources.Load<GameObject>("LanguageModal_Desktop");

        }
        else
        {
            prefabModal = Resources.Load<GameObject>("Modals/LanguageModal");
        }
        GameObject languageModal = DisplayModal(prefabModal, Translation.GetText("language"));

        if (languageModal == null)
        {
            return;
        }

        GameObject prefabLangBtn = languageModal.transform.Find("BottomPanel/ScrollView/Content/LangBtn").gameObject;

        foreach (KeyValuePair<string, string> entry in Constants.AVAILABLE_LANGUAGES)
        {
            string langCode = entry.Key;
            string langName = entry.Value;
            // Cloned without a parent and then re-parented beside the template, with the
            // template's scale copied over.
            GameObject langBtn = Instantiate(prefabLangBtn);
            langBtn.transform.SetParent(prefabLangBtn.transform.parent);
            langBtn.transform.localScale = prefabLangBtn.transform.localScale;
            langBtn.GetComponentInChildren<Text>().text = langName;
            langBtn.GetComponent<Button>().onClick.AddListener(() => ModalController.Instance().ChangeLanguage(langCode));
            langBtn.SetActive(true);

            // Sets the flag image for known codes; all three Chinese codes share one flag, and any
            // other code keeps the template's image.
            switch (langCode)
            {
                case "en_EN":
                    langBtn.transform.Find("Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag("ENG");
                    break;
                case "es_ES":
                    langBtn.transform.Find("Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag("ESP");
                    break;
                case "fr_FR":
                    langBtn.transform.Find("Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag("FRA");
                    break;
                case "de_DE":
                    langBtn.transform.Find("Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag("GER");
                    break;
                case "it_IT":
                    langBtn.transform.Find("Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag("ITA");
                    break;
                case "nl_NL":
                    langBtn.transform.Find("Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag("NED");
                    break;
                case "pt_PT":
                    langBtn.transform.Find("Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag("POR");
                    break;
                case "tr_TR":
                    langBtn.transform.Find("Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag("TUR");
                    break;
                case "zh_CN":
                case "zh_TW":
                case "zh_ZH":
                    langBtn.transform.Find("Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag("CHN");
                    break;
            }
        }
    }

    /// <summary>
    /// Closes every modal, shows the loading spinner with its logo, stores the code under PrefLang
    /// and translates the loading screen. It then starts ExecuteChangeLanguage, so the preference
    /// is saved before that coroutine runs.
    /// </summary>
    public void ChangeLanguage(string langCode)
    {
        CloseAllModals();

        GameObject.Find("OverlayCanvas").transform.Find("LoadSpinner").gameObject.SetActive(true);

        GameObject.Find("OverlayCanvas").transform.Find("LoadSpinner/LoadingPanel/Logo").gameObject.SetActive(true);
        PlayerPrefs.SetString("PrefLang", langCode);
        TranslateLoading();

        StartCoroutine(ExecuteChangeLanguage());
    }
}
