/*
 * Builds each dialog by loading a prefab from Resources, often choosing a desktop or mobile
 * variant from Game.isDesktop, and passing it with a title to DisplayModal. It then finds child
 * objects by fixed hierarchy paths to fill in text and attach button listeners. Confirm buttons
 * run the caller's Action, and closing is left to that Action. Default cancel handlers call
 * CloseModal. DisplayModal, CloseModal, activeModals and modalPanelActive are state shared with
 * the rest of ModalController, and several methods return early when DisplayModal yields null.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class ModalController : MonoBehaviour
{

    /// <summary>
    /// Offers five transfer-status filters for the club search. Each button passes a fixed integer
    /// code to ClubSearchScreen.SetTransferStatusToSearch and then closes the dialog, so tapping
    /// the loan-listed row sends 3.
    /// </summary>
    public void ShowTransferStatusModal()
    {
        GameObject modalTemplate = null;
        if (Game.isDesktop)
        {
            modalTemplate = Resources.Load<GameObject>("TransferStatusModal_Desktop");
        }
        else
        {
            modalTemplate = Resources.Load<GameObject>("Modals/TransferStatusModal");
        }
        GameObject modalInstance = DisplayModal(modalTemplate, Translation.GetText("transfer-status"));
        if (modalInstance == null) return;
        modalInstance.transform.Find("BottomPanel/ScrollView/Content/Any/Text").GetComponent<Text>().text = Translation.GetText("any");
        modalInstance.transform.Find("BottomPanel/ScrollView/Content/NotListed/Text").GetComponent<Text>().text = Translation.GetText("not-listed");
        modalInstance.transform.Find("BottomPanel/ScrollView/Content/TransferListed/Text").GetComponent<Text>().text = Translation.GetText("transfer-listed");
        modalInstance.transform.Find("BottomPanel/ScrollView/Content/LoanListed/Text").GetComponent<Text>().text = Translation.GetText("loan-listed");
        modalInstance.transform.Find("BottomPanel/ScrollView/Content/FreeAgent/Text").GetComponent<Text>().text = Translation.GetText("free-agent");
        Button any = modalInstance.transform.Find("BottomPanel/ScrollView/Content/Any").GetComponent<Button>();
        Button notListed = modalInstance.transform.Find("BottomPanel/ScrollView/Content/NotListed").GetComponent<Button>();
        Button transferListed = modalInstance.transform.Find("BottomPanel/ScrollView/Content/TransferListed").GetComponent<Button>();
        Button loanListed = modalInstance.transform.Find("BottomPanel/ScrollView/Content/LoanListed").GetComponent<Button>();
        Button freeAgent = modalInstance.transform.Find("BottomPanel/ScrollView/Content/FreeAgent").GetComponent<Button>();

        // Clears runtime listeners first, so each button carries only the single handler added
        // below and one click cannot fire two searches.
        any.onClick.RemoveAllListeners();
        notListed.onClick.RemoveAllListeners();
        transferListed.onClick.RemoveAllListeners();
        loanListed.onClick.RemoveAllListeners();
        freeAgent.onClick.RemoveAllListeners();

        // Codes follow the button order: 0 any, 1 not listed, 2 transfer listed, 3 loan listed, 4
        // free agent. They must stay in step with the values ClubSearchScreen interprets.
        any.onClick.AddListener(delegate
        {
            ClubSearchScreen.SetTransferStatusToSearch(0); CloseModal();
        });
        notListed.onClick.AddListener(delegate
        {
            ClubSearchScreen.SetTransferStatusToSearch(1); CloseModal();
        });
        transferListed.onClick.AddListener(delegate
        {
            ClubSearchScreen.SetTransferStatusToSearch(2); CloseModal();
        });
        loanListed.onClick.AddListener(delegate
        {
            ClubSearchScreen.SetTransferStatusToSearch(3); CloseModal();
        });
        freeAgent.onClick.AddListener(delegate
        {
            ClubSearchScreen.SetTransferStatusToSearch(4); CloseModal();
        });
    }

    /// <summary>
    /// Shows a confirmation that also displays an integer cost on the confirm button. Confirm only
    /// invokes confirmOnclick and does not close the dialog, so the caller's Action must do that.
    /// Cancel closes it directly.
    /// </summary>
    public void ShowPurchaseConfrimModal(string title, string message, Action confirmOnclick, int cost, string btnText = "")
    {
        GameObject modalTemplate = Resources.Load<GameObject>("Modals/PurchaseConfirmModal");
        GameObject modalInstance = DisplayModal(modalTemplate, title);
        if (modalInstance == null) return;

        // The path ends with a space, so Find matches only if the prefab's child is named with
        // that trailing space.
        modalInstance.transform.Find("BottomPanel/ModalText ").GetComponent<Text>().text = message;
        // An empty btnText falls back to the translated "confirm" label. Any other string is shown
        // unchanged.
        modalInstance.transform.Find("BottomPanel/ConfirmBtn/Text").GetComponent<Text>().text = btnText == string.Empty ? Translation.GetText("confirm") : btnText;
        // The cost is shown as plain int.ToString() text, so 1500 appears as "1500" with no
        // grouping or currency sign.
        modalInstance.transform.Find("BottomPanel/ConfirmBtn/Amount").GetComponent<Text>().text = cost.ToString();

        modalInstance.transform.Find("BottomPanel/ConfirmBtn").GetComponent<Button>().onClick.AddListener(delegate
        {
            confirmOnclick();
        });

        modalInstance.transform.Find("BottomPanel/CancelBtn/Text").GetComponent<Text>().text = Translation.GetText("cancel");
        modalInstance.transform.Find("BottomPanel/CancelBtn").GetComponent<Button>().onClick.AddListener(delegate
        {
            CloseModal();
        });
    }

    //MAIN CONFIRM PANEL USED FOR CONFIRMING ISSUES WITH A BUTTON
    public void ShowConfirmModal(string title, string message, Action confirmOnclick, string btnText = "")
    {

        // Both branches fill the same child paths. They differ in prefab location, since the
        // desktop prefab sits at the Resources root, and in that the desktop branch returns early
        // when DisplayModal yields null.
        if (Game.isDesktop)
        {
            GameObject modalTemplate = Resources.Load<GameObject>("ConfirmModal_Desktop");
            GameObject modalInstance = DisplayModal(modalTemplate, title);
            if (modalInstance == null) return;

            modalInstance.transform.Find("BottomPanel/ModalText").GetComponent<Text>().text = message;
            modalInstance.transform.Find("BottomPanel/ConfirmBtn/Text").GetComponent<Text>().text = btnText == string.Empty ? Translation.GetText("confirm") : btnText;
            // The confirm handler only forwards to the caller's Action. Dismissing the dialog
            // after confirming is the Action's responsibility.
            modalInstance.transform.Find("BottomPanel/ConfirmBtn").GetComponent<Button>().onClick.AddListener(delegate
            {
                confirmOnclick();
            });

            modalInstance.transform.Find("BottomPanel/CancelBtn/Text").GetComponent<Text>().text = Translation.GetText("cancel");
            modalInstance.transform.Find("BottomPanel/CancelBtn").GetComponent<Button>().onClick.AddListener(delegate
            {
                CloseModal();
            });
        }
        else
        {
            GameObject modalTemplate = Resources.Load<GameObject>("Modals/ConfirmModal");
            GameObject modalInstance = DisplayModal(modalTemplate, title);

            modalInstance.transform.Find("BottomPanel/ModalText").GetComponent<Text>().text = message;
            modalInstance.transform.Find("BottomPanel/ConfirmBtn/Text").GetComponent<Text>().text = btnText == string.Empty ? Translation.GetText("confirm") : btnText;
            modalInstance.transform.Find("BottomPanel/ConfirmBtn").GetComponent<Button>().onClick.AddListener(delegate
            {
                confirmOnclick();
            });

            modalInstance.transform.Find("BottomPanel/CancelBtn/Text").GetComponent<Text>().text = Translation.GetText("cancel");
            modalInstance.transform.Find("BottomPanel/CancelBtn").GetComponent<Button>().onClick.AddListener(delegate
            {
                CloseModal();
            });
        }



    }

    /// <summary>
    /// Overload for callers that need their own cancel behaviour and labels. An empty label falls
    /// back to the translated default. Neither button closes the dialog here, so CancelOnclick must
    /// call CloseModal if the dialog should go away.
    /// </summary>
    public void ShowConfirmModal(string title, string message, Action confirmOnclick, string confirmBtnText, Action CancelOnclick, string cancelBtnText)
    {

        if (Game.isDesktop)
        {
            GameObject modalTemplate = Resources.Load<GameObject>("ConfirmModal_Desktop");
            GameObject modalInstance = DisplayModal(modalTemplate, title);
            if (modalInstance == null) return;

            modalInstance.transform.Find("BottomPanel/ModalText").GetComponent<Text>().text = message;
            modalInstance.transform.Find("BottomPanel/ConfirmBtn/Text").GetComponent<Text>().text = confirmBtnText == string.Empty ? Translation.GetText("confirm") : confirmBtnText;
            modalInstance.transform.Find("BottomPanel/ConfirmBtn").GetComponent<Button>().onClick.AddListener(delegate
            {
                confirmOnclick();
            });

            // The same empty-string fallback as the confirm label, here defaulting to the
            // translated "cancel".
            modalInstance.transform.Find("BottomPanel/CancelBtn/Text").GetComponent<Text>().text = cancelBtnText == string.Empty ? Translation.GetText("cancel") : cancelBtnText;
            modalInstance.transform.Find("BottomPanel/CancelBtn").GetComponent<Button>().onClick.AddListener(delegate
            {
                CancelOnclick();
            });
        }
        else
        {
            GameObject modalTemplate = Resources.Load<GameObject>("Modals/ConfirmModal");
            GameObject modalInstance = DisplayModal(modalTemplate, title);

            modalInstance.transform.Find("BottomPanel/ModalText").GetComponent<Text>().text = message;
            modalInstance.transform.Find("BottomPanel/ConfirmBtn/Text").GetComponent<Text>().text = confirmBtnText == string.Empty ? Translation.GetText("confirm") : confirmBtnText;
            modalInstance.transform.Find("BottomPanel/ConfirmBtn").GetComponent<Button>().onClick.AddListener(delegate
            {
                confirmOnclick();
            });

            modalInstance.transform.Find("BottomPanel/CancelBtn/Text").GetComponent<Text>().text = cancelBtnText == string.Empty ? Translation.GetText("cancel") : cancelBtnText;
            modalInstance.transform.Find("BottomPanel/CancelBtn").GetComponent<Button>().onClick.AddListener(delegate
            {
                CancelOnclick();
            });
        }
    }

    /// <summary>
    /// Backup prompt with an optional cancel Action. When none is given, cancel simply closes the
    /// dialog. Confirm forwards to confirmOnclick without closing.
    /// </summary>
    public void ShowCloudBackupModal(string title, string message, Action confirmOnclick, Action cancelOnclick = null)
    {
        GameObject modalTemplate = Resources.Load<GameObject>("Modals/CloudBackupModal");
        GameObject modalInstance = DisplayModal(modalTemplate, title);
        // The default is assigned before the listener is added. The listener invokes the captured
        // cancelOnclick variable, so it sees whichever Action ends up stored there.
        if (cancelOnclick == null)
        {
            cancelOnclick = () =>
            {
                CloseModal();
            };
        }
        modalInstance.transform.Find("BottomPanel/ModalText").GetComponent<Text>().text = message;
        modalInstance.transform.Find("BottomPanel/ConfirmBtn/Text").GetComponent<Text>().text = Translation.GetText("confirm");
        modalInstance.transform.Find("BottomPanel/ConfirmBtn").GetComponent<Button>().onClick.AddListener(delegate
        {
            confirmOnclick();
        });

        modalInstance.transform.Find("BottomPanel/CancelBtn/Text").GetComponent<Text>().text = Translation.GetText("cancel");
        modalInstance.transform.Find("BottomPanel/CancelBtn").GetComponent<Button>().onClick.AddListener(delegate
        {
            cancelOnclick();
        });

    }
    /// <summary>
    /// Displays only a title and message. No listeners are attached to the prefab's buttons here.
    /// </summary>
    public void ShowTextModal(string title, string message)
    {
        //SAME PREFAB AS THE CONFIRM MODAL. EXCEPT NO ONCLICK EVENT, JUST TEXT.
        if (Game.isDesktop)
        {
            GameObject modalTemplate = Resources.Load<GameObject>("ConfirmModal_Desktop");
            GameObject modalInstance = DisplayModal(modalTemplate, title);
            if (modalInstance == null) return;

            modalInstance.transform.Find("BottomPanel/ModalText").GetComponent<Text>().text = message;
        }
        else
        {
            GameObject modalTemplate = Resources.Load<GameObject>("Modals/ConfirmModal");
            GameObject modalInstance = DisplayModal(modalTemplate, title);

            modalInstance.transform.Find("BottomPanel/ModalText").GetComponent<Text>().text = message;
        }


    }



    /// <summary>
    /// Fills the player-instruction dropdowns from the current user's managed club lineup. The
    /// captain list holds every lineup player, and the other five lists skip players whose position
    /// value has bit 0 set.
    /// </summary>
    public void ShowPlayerInstructionsModal()
    {
        GameObject modalTemplate = Resources.Load<GameObject>("Modals/PlayerInstructionsModal");
        GameObject modalInstance = DisplayModal(modalTemplate, Translation.GetText("player-instructions"));
        if (modalInstance == null) return;

        Dropdown capDropDown = modalInstance.transform.Find("BottomPanel/CapDropDown").GetComponent<Dropdown>();
        Dropdown viceCapDropDown = modalInstance.transform.Find("BottomPanel/ViceCapDropDown").GetComponent<Dropdown>();
        Dropdown targetManDropDown = modalInstance.transform.Find("BottomPanel/TargetManDropDown").GetComponent<Dropdown>();
        Dropdown pmDropDown = modalInstance.transform.Find("BottomPanel/PlayMakerDropDown").GetComponent<Dropdown>();
        Dropdown cornerDropDown = modalInstance.transform.Find("BottomPanel/LCornerDropDown").GetComponent<Dropdown>();
        Dropdown freeKickDropDown = modalInstance.transform.Find("BottomPanel/LFreeKicksDropDown").GetComponent<Dropdown>();

        capDropDown.ClearOptions();
        viceCapDropDown.ClearOptions();
        targetManDropDown.ClearOptions();
        pmDropDown.ClearOptions();
        cornerDropDown.ClearOptions();
        freeKickDropDown.ClearOptions();

        // selected indexes the captain list, which mirrors the lineup order, so it equals the loop
        // index i. selectedViceCap indexes the filtered lists. selectedTarget is declared but not
        // read below.
        int selected = 0, selectedViceCap = 0, selectedTarget = 0;
        for (int i = 0; i < Game.instance.ManagedClub[Game.instance.g_currUser].Lineup.Length; i++)
        {
            int pid = Game.instance.ManagedClub[Game.instance.g_currUser].Lineup[i];
            if (Game.instance.ManagedClub[Game.instance.g_currUser].Captain == pid) selected = i;
            // Checks bit 0 of the position value. Only players with that bit clear go into the
            // filtered lists, so their index there is the list's Count before the add.
            if ((PlayerData.GetPosition(pid) & 1) == 0)
            {
                //Exclude any GK's from ViceCaptain, TargetMan and Playmaker
                if (Game.instance.ManagedClub[Game.instance.g_currUser].Captain == pid) selectedViceCap = viceCapDropDown.options.Count;
                // Worked example: lineup [G, A, B] with G having bit 0 set and A as captain. G
                // goes only into the captain list. A is added to the filtered lists at index 0, so
                // selectedViceCap is 0 and selected is 1.
                viceCapDropDown.options.Add(new Dropdown.OptionData() { text = Player.GetName(pid, false) });
                targetManDropDown.options.Add(new Dropdown.OptionData() { text = Player.GetName(pid, false) });
                pmDropDown.options.Add(new Dropdown.OptionData() { text = Player.GetName(pid, false) });
                cornerDropDown.options.Add(new Dropdown.OptionData() { text = Player.GetName(pid, false) });
                freeKickDropDown.options.Add(new Dropdown.OptionData() { text = Player.GetName(pid, false) });
            }
            // Added after the filtered lists, so every lineup player lands here in lineup order
            // regardless of position.
            capDropDown.options.Add(new Dropdown.OptionData() { text = Player.GetName(pid, false) }); //Add all to dropdown
        }

        // Only the caption text is set, not Dropdown.value. With an empty lineup, options[0] does
        // not exist and indexing it throws.
        capDropDown.captionText.text = capDropDown.options[selected].text;
        viceCapDropDown.captionText.text = viceCapDropDown.options[selectedViceCap].text;
        // The target man, playmaker, corner and free-kick captions all use selectedViceCap. They
        // show the captain's entry when the captain is an outfield player, and the first entry
        // otherwise, since the index stays 0.
        targetManDropDown.captionText.text = targetManDropDown.options[selectedViceCap].text;
        pmDropDown.captionText.text = pmDropDown.options[selectedViceCap].text;
        cornerDropDown.captionText.text = cornerDropDown.options[selectedViceCap].text;
        freeKickDropDown.captionText.text = freeKickDropDown.options[selectedViceCap].text;
    }
    /// <summary>
    /// Shows the trait dialog for the given trait id, setting the name and description text from
    /// ManagerTraitData for that id.
    /// </summary>
    public void showManagerTraitModal(int selectedTrait)
    {
        GameObject modalTemplate = Resources.Load<GameObject>("Modals/ManagerTraitModal");

        GameObject modalInstance = DisplayModal(modalTemplate, Translation.GetText("manager-traits"));
        if (modalInstance == null) return;
        GameObject TraitName = modalInstance.transform.Find("BottomPanel/TraitName").gameObject;
        GameObject TraitImage = modalInstance.transform.Find("BottomPanel/TraitImage").gameObject;
        GameObject TraitDesc = modalInstance.transform.Find("BottomPanel/TraitDesc").gameObject;
        GameObject TraitBenefit = modalInstance.transform.Find("BottomPanel/TraitBenefit").gameObject;
        TraitName.GetComponent<Text>().text = ManagerTraitData.getName(selectedTrait);
        TraitDesc.GetComponent<Text>().text = ManagerTraitData.getDescription(selectedTrait);

    }

    /// <summary>
    /// Loads the mobile or desktop match report prefab and has its MatchReportScreen component draw
    /// the fixture carried in the options object.
    /// </summary>
    public void ShowMatchReportModal(MatchReportScreenStackOpts matchReportOpts)
    {
        GameObject modalTemplate = null;
        if (!Game.isDesktop)
        {
            modalTemplate = Resources.Load<GameObject>("Modals/MatchReportModal");
        }
        else
        {
            modalTemplate = Resources.Load<GameObject>("MatchReportModal_Desktop");
        }

        GameObject modalInstance = DisplayModal(modalTemplate, Translation.GetText("MatchReport"));

        if (modalInstance == null) return;
        // Init runs before DrawMatchReport, so the screen is prepared before the fixture is drawn
        // into it.
        modalInstance.GetComponent<MatchReportScreen>().InitMatchReportScreen();
        modalInstance.GetComponent<MatchReportScreen>().DrawMatchReport(matchReportOpts.fixture);
    }
    /// <summary>
    /// Only displays the team-instructions prefab under its translated title. Nothing in the prefab
    /// is filled in here.
    /// </summary>
    public void ShowTeamInstructionsModal()
    {
        GameObject modalTemplate = Resources.Load<GameObject>("Modals/TeamInstructionsModal");

        GameObject modalInstance = DisplayModal(modalTemplate, Translation.GetText("team-instructions"));
        if (modalInstance == null) return;
    }

    //SAVELOAD MODAL
    public void ShowSaveLoadModal(bool isLoadGame, bool isNewGame = false)
    {


        GameObject modalTemplate = Resources.Load<GameObject>("Modals/SaveLoadModal");
        GameObject modalInstance = DisplayModal(modalTemplate, Translation.GetText("save-load-game"));
        if (modalInstance == null) return;
        // The static init receives the new-game and load flags before drawSaveSlots runs on
        // SaveLoadScreen.instance, so the slots are drawn in the right mode.
        SaveLoadScreen.init(isNewGame, isLoadGame);
        SaveLoadScreen.instance.drawSaveSlots();
        // Assigned after DisplayModal, so this false is the value left in place once the dialog is
        // up.
        modalPanelActive = false; //Modal is not controlling the screen
    }
    /// <summary>
    /// Returns true when any entry in activeModals has a name containing "SaveLoadModal". It
    /// returns false for an empty list, and the scan stops at the first match.
    /// </summary>
    public bool IsSaveLoadModalActive()
    {
        bool isModalActive = false;
        foreach (GameObject go in activeModals)
        {
            if (go.name.Contains("SaveLoadModal"))
            {
                isModalActive = true;
                break;
            }
        }
        return isModalActive;
    }

    /// <summary>
    /// Returns the displayed instance so the caller can fill in the message content. The title is
    /// the literal "Message", and the result is whatever DisplayModal returned, possibly null.
    /// </summary>
    public GameObject showInboxMessageModal()
    {
        if (Game.isDesktop)
        {
            GameObject modalTemplate = Resources.Load<GameObject>("InboxMessageModal_Desktop");
            GameObject modalInstance = DisplayModal(modalTemplate, "Message");
            return modalInstance;
        }
        else
        {
            GameObject modalTemplate = Resources.Load<GameObject>("Modals/InboxMessageModal");
            GameObject modalInstance = DisplayModal(modalTemplate, "Message");
            return modalInstance;
        }

    }

    /// <summary>
    /// Lists every chosen country with a button for each season league whose AssocID equals that
    /// country code. Each country is checked against all leagues, so a league appears only under
    /// its own country.
    /// </summary>
    public void showLeagueSelectModal()
    {
        GameObject modalTemplate = Resources.Load<GameObject>("Modals/LeagueSelectModal");
        GameObject modalInstance = DisplayModal(modalTemplate, Translation.GetText("league-select"));
        if (modalInstance == null) return;
        GameObject container = modalInstance.transform.Find("BottomPanel/ScrollView/Container").gameObject;


        // The hidden "ChosenCountry" child serves as the template that is cloned once per country.
        GameObject countryTemplate = container.transform.Find("ChosenCountry").gameObject;

        List<int> ccs = Game.instance.ChosenCountries;
        List<League> leagues = Game.instance.g_season.Leagues;

        foreach (int countryCode in ccs)
        {
            GameObject countryTemplateInstance = Instantiate(countryTemplate);
            // SetParent keeps world transform by default, which can change local scale, so the
            // template's localScale is copied back afterwards.
            countryTemplateInstance.transform.SetParent(container.transform);
            countryTemplateInstance.transform.localScale = countryTemplate.transform.localScale;
            countryTemplateInstance.SetActive(true);
            countryTemplateInstance.transform.Find("CountryDetails/Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode(countryCode));
            countryTemplateInstance.transform.Find("CountryDetails/Text").GetComponent<Text>().text = CountryData.GetName(countryCode);
            // The league button template is taken from each country clone, so league buttons are
            // cloned from within that country's own block.
            GameObject leagueTemplate = countryTemplateInstance.transform.Find("Leagues/LeagueBtn").gameObject;
            for (int i = 0; i < leagues.Count; i++)
            {
                // league is declared inside the loop, so each click handler captures its own
                // league rather than the last one iterated.
                League league = leagues[i];
                // The filename is looked up through LeagueDataID for every league, including those
                // skipped by the country check below.
                string leagueImagePath = Game.instance.g_LeagueData[(int)league.LeagueDataID].PhotoFilename;
                if (countryCode == leagues[i].AssocID)
                {
                    GameObject leagueTemplateInstance = Instantiate(leagueTemplate);
                    leagueTemplateInstance.transform.SetParent(countryTemplateInstance.transform.Find("Leagues"));
                    leagueTemplateInstance.transform.localScale = leagueTemplate.transform.localScale;
                    leagueTemplateInstance.SetActive(true);
                    leagueTemplateInstance.transform.Find("Text").GetComponent<Text>().text = LeagueData.GetName(league.LeagueDataID);
                    // An empty filename shows the default badge. Otherwise a coroutine loads the
                    // image from the league URL through the cachedLeagueImages cache, passing a
                    // cache name and the same default URL.
                    if (leagueImagePath.Length == 0)
                    {
                        Game.instance.LoadDefaultImage("https://badges.example/", leagueTemplateInstance.transform.Find("LeagueBadge").GetComponent<Image>());
                    }
                    else
                    {
                        StartCoroutine(Game.instance.LoadImage(Helpers.GetLeagueImageUrl(leagueImagePath), leagueImagePath, leagueTemplateInstance.transform.Find("LeagueBadge").GetComponent<Image>(), Game.instance.cachedLeagueImages, "SM2018_league_image_cache", "https://badges.example/"));
                    }

                    // Clicking a league redraws the league tables for its LeagueDataID, switches
                    // the competition menu to its country and league, and then closes the dialog.
                    leagueTemplateInstance.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        UI.GetInstance().leagueTablesScreen.drawLeagueTablesScreen(league.LeagueDataID);
                        UI.GetInstance().ChangeCompMenuToMatchCountry(league.AssocID, league.LeagueDataID);
                        CloseModal();
                    });
                }
            }
        }
    }

    public void ShowRateAppModal(bool pressedInSettings = false)
    {

    }
}
