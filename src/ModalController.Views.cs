/*
 * Builds and fills the game's modal dialogs and the settings sound toggle. Most Show methods load
 * a prefab from Resources (a "_Desktop" prefab without the "Modals/" folder when Game.isDesktop is
 * set), open it through DisplayModal with a translated title, and return early if that gives null.
 * They then find child objects by fixed hierarchy paths, fill them with translated text, sprites
 * and numbers, and add click listeners. The facility dialog and RefreshFacilityUpgradeModal share
 * the modal instance, so the upgrade button can redraw the same dialog after each purchase.
 * ShowHelpText clones hidden template question and answer rows for one help section, and its back
 * button removes them again.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public partial class ModalController : MonoBehaviour
{

    #region newSettingModal

    /// <summary>
    /// Flips the stored "SFX" preference and restyles the settings button to match. A stored 0
    /// means on and 1 means off. Because PlayerPrefs.GetInt returns 0 for a missing key, a fresh
    /// install counts as on, and the first toggle turns sound off. The text and colour describe the
    /// new state, not the old one.
    /// </summary>
    private void ToggleSFX()
    {
        if (PlayerPrefs.GetInt("SFX") == 0)
        {
            // The settings modal must already be open under activeModalPanel, because the path is
            // looked up before any change is made.
            GameObject settingView = activeModalPanel.transform.Find("SettingsModal/BottomPanel/SettingsContents").gameObject;
            settingView.transform.Find("SFX/Button/Text").GetComponent<Text>().text = Translation.GetText("off");
            settingView.transform.Find("SFX/Button").GetComponent<Image>().color = Helpers.HexToColour("FF0000FF");
            // The preference is written after the label so the stored value and the visible state
            // change together on each click.
            PlayerPrefs.SetInt("SFX", 1);
        }
        else
        {
            GameObject settingView = activeModalPanel.transform.Find("SettingsModal/BottomPanel/SettingsContents").gameObject;
            settingView.transform.Find("SFX/Button/Text").GetComponent<Text>().text = Translation.GetText("on");
            settingView.transform.Find("SFX/Button").GetComponent<Image>().color = Helpers.HexToColour("25B800FF");
            PlayerPrefs.SetInt("SFX", 0);
        }
    }
    
    #endregion
    
    #region Scout view 
    /// <summary>
    /// Returns the opened modal to the caller without a null check, so callers must handle a null
    /// result from DisplayModal themselves.
    /// </summary>
    public GameObject ShowAssignScoutModal()
    {
        if (Game.isDesktop)
        {
            GameObject assignScoutModalGameObject = Resources.Load<GameObject>("AssignScoutModal_Desktop");
            GameObject modal = DisplayModal(assignScoutModalGameObject, Translation.GetText("scouting-assignment"));
            return modal;
        }

        // The mobile prefab lives under "Modals/", while the desktop one is loaded from the
        // Resources root.
        GameObject assignScoutModal = Resources.Load<GameObject>("Modals/AssignScoutModal");
        GameObject modalNew = DisplayModal(assignScoutModal, Translation.GetText("scouting-assignment"));

        return modalNew;
    }
    #endregion

    #region Level up view 
    /// <summary>
    /// Shows the level-up dialog for managerLevel. The cash text, the club-points text and the
    /// badge sprite all come from that one level number.
    /// </summary>
    public void ShowLevelUpModal(int managerLevel)
    {
        GameObject assignScoutModalGameObject = Resources.Load<GameObject>("Modals/LevelupModal");
        GameObject modal = DisplayModal(assignScoutModalGameObject, Translation.GetText("congratulations"));

        // DisplayModal can give null, and every lookup below would then fail, so the method stops
        // here.
        if (modal == null)
        {
            return;
        }

        // The close button is optional in the prefab; it is wired only when the path exists.
        if (modal.transform.Find("TopPanel/CloseBtn") != null)
        {
            modal.transform.Find("TopPanel/CloseBtn").GetComponent<Button>().onClick.AddListener(() => 
            {
                CloseModal();
            });
        }

        modal.transform.Find("BottomPanel/RewardsPanel/RewardsTopBar/RewardsText").GetComponent<Text>().text = Translation.GetText("rewards");

        // rewards obj
        GameObject textObj = modal.transform.Find("BottomPanel/Text").gameObject;
        GameObject cashAmountObj = modal.transform.Find("BottomPanel/RewardsPanel/CashBox/CashAmount").gameObject;
        GameObject pointsAmountObj = modal.transform.Find("BottomPanel/RewardsPanel/PointsBox/ClubPointsAmount").gameObject;

        // For IsChinaBuild the club-point icon is swapped for a build-specific sprite. The layout
        // stays the same.
        if (Game.instance.IsChinaBuild)
        {
            modal.transform.Find("BottomPanel/RewardsPanel/PointsBox/Clubpoint").GetComponent<Image>().sprite = Resources.Load<Sprite>("ChinaShop/clubpoint");
        }

        modal.transform.Find("BottomPanel/Text").GetComponent<Text>().text = Translation.GetText("rewards");

        Text levelUpText = textObj.GetComponent<Text>();
        // The "Manager Level" and "Number" placeholders are filled separately. For example, level
        // 4 gives the translated level label and "4".
        levelUpText.text = Translation.TemplateReplace(
            Translation.GetText("manager-level-unlocked"),                          
            new Dictionary<string, string> { { "Manager Level", Translation.GetText("manager-level") }, {"Number", managerLevel.ToString()}
        });

        // The club comes from the current user's managed club. Its league reputation scales the
        // cash reward computed below.
        int clubId = Game.instance.ManagedClub[Game.instance.g_currUser].ClubID;

        // The constant rewards table is indexed directly by level, so managerLevel must be a valid
        // index into it.
        ManagerLevelReward reward = Constants.CONST_MANAGER_LEVEL_REWARDS[managerLevel];

        Text cashAmountText = cashAmountObj.GetComponent<Text>();
        // The cash is worked out from the level and the league reputation, formatted by
        // GetLongValueText, and put into the "Amount" placeholder.
        cashAmountText.text = Translation.TemplateReplace(Translation.GetText("injection-amount"),
            new Dictionary<string, string> {{"Amount", 
                Helpers.GetLongValueText(Helpers.GetManagerLevelCashReward(managerLevel, Club.GetClubsLeagueReputation((short)clubId)), true)}});

        Text pointsAmountText = pointsAmountObj.GetComponent<Text>();
        pointsAmountText.text = Translation.TemplateReplace(Translation.GetText("number-of-club-points"), new Dictionary<string, string> { { "Number", reward.ClubPoints.ToString() }
            });

        // The badge sprite name is the level appended to a fixed prefix. For example, level 5
        // loads "Managerlevels/managerlevel5".
        modal.transform.Find("BottomPanel/Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("Managerlevels/managerlevel" + managerLevel);
    }
    #endregion
    #region Facility view 
    /// <summary>
    /// Opens the upgrade dialog for the FacilityUnlockable on the clicked tech-tree object. It
    /// passes that modal to RefreshFacilityUpgradeModal, so the level, benefits and button state
    /// come from Facilities, not from the prefab.
    /// </summary>
    public void ShowFacilityUpgradeModal(GameObject unlockable)
    {
        GameObject facilityUpgradeModalGameObject = null;
        FacilityUnlockable facility = unlockable.GetComponent<FacilityUnlockable>();

        if (Game.isDesktop)
            facilityUpgradeModalGameObject = Resources.Load<GameObject>("FacilityUpgradeModal_Desktop");
        else
            facilityUpgradeModalGameObject = Resources.Load<GameObject>("Modals/FacilityUpgradeModal");

        // facility.Name is used as a translation key for the title, and facility.Description is
        // used the same way below.
        GameObject modal = DisplayModal(facilityUpgradeModalGameObject, Translation.GetText(facility.Name));

        if (modal == null)
            return;

        modal.transform.Find("BottomPanel/FacilityDesc").GetComponent<Text>().text = Translation.GetText(facility.Description);
        modal.transform.Find("BottomPanel/Panel (1)/BenefitsTitle").GetComponent<Text>().text = Translation.GetText("benefits");

        // The refresh runs before the cost label and the listener are set up, so the dialog opens
        // in the current purchase state.
        RefreshFacilityUpgradeModal(facility.ID, modal);

        // A cost of exactly 1 uses the singular text. Any other cost fills the "Number" template,
        // for example 3 gives the three-club-points wording.
        if (facility.Cost == 1)
            modal.transform.Find("BottomPanel/UpgradeBtn/Text").GetComponent<Text>().text = Translation.GetText("one-club-point");
        else
        {
            modal.transform.Find("BottomPanel/UpgradeBtn/Text").GetComponent<Text>().text = Translation.TemplateReplace(Translation.GetText("number-of-club-points"), new Dictionary<string, string> { { "Number", facility.Cost.ToString() }
            });
        }

        if (facility.image != null)
            modal.transform.Find("BottomPanel/Image").GetComponent<Image>().sprite = facility.image;        

        // The button buys the next level (the refresh leaves it interactable only when one can be
        // bought); the tech tree the unlockable sits in (TechTree/ScrollView/Content/branch/
        // Unlockables) and the top bar's club points are drawn again.
        Transform techTree = unlockable.transform.parent.parent.parent.parent.parent;
        // The id and modal are captured in locals so each click redraws this same dialog after the
        // purchase.
        int id = facility.ID;
        modal.transform.Find("BottomPanel/UpgradeBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            // The steps run in order: buy first, then refresh the dialog, the tree and the top
            // bar, so each of them reads the new level.
            Facilities.BuyFacilityLevel(id);
            RefreshFacilityUpgradeModal(id, modal);
            FacilitiesOverviewScreen.DrawTechTree(techTree, Facilities.GetFacilityTree(id));
            UI.GetInstance().UpdateTopBar();
            UI.GetInstance().UpdateClubPointsBlobs();
        });
    }

    /// <summary>
    /// Redraws the facility dialog for id. It uses the given modal, or else looks up the open clone
    /// by name under OverlayCanvas.
    /// </summary>
    public void RefreshFacilityUpgradeModal(int id, GameObject modal = null)
    {
        string modelNameExtention = string.Empty;
        if (Game.isDesktop) modelNameExtention = "_Desktop";

        GameObject overlayCanvas = GameObject.Find("OverlayCanvas");

        // The clone name follows Unity's "(Clone)" suffix plus the desktop extension. On desktop
        // this gives "ModalPanel(Clone)/FacilityUpgradeModal_Desktop(Clone)".
        modal = modal != null ? modal : overlayCanvas.transform.Find("ModalPanel(Clone)/FacilityUpgradeModal" + modelNameExtention + "(Clone)").gameObject;

        if (modal != null)
        {
            FacilityUnlockable facility = Facilities.GetFacilityUnlockable(id);
            int tree = Facilities.GetFacilityTree(id);
            string branch = Facilities.GetFacilityBranch(id);
            int currentFacilityLevel = Facilities.GetFacilityLevel(id);
            int numLevels = Facilities.GetFacilityNumLevels(id);
            int highestFullyUnlockedFacility = Facilities.GetHighestFullyUnlockedFacilityTier(tree, branch);

            // A facility is reachable when its tier is at most one above the highest fully
            // unlocked tier of its tree and branch. For example, if the highest unlocked tier is
            // 2, tiers 1 to 3 hide the lock. The overlay is only ever hidden here, never shown
            // again.
            if (facility.Tier <= highestFullyUnlockedFacility + 1)
                modal.transform.Find("BottomPanel/Locked").gameObject.SetActive(false);

            // Level 0 leaves the label empty rather than showing "level 0".
            modal.transform.Find("BottomPanel/Panel (3)/Text").GetComponent<Text>().text = currentFacilityLevel > 0 ? Translation.GetText("facilities-level") + " " + currentFacilityLevel : string.Empty;
            // The progress text is current over maximum, for example "2/5".
            modal.transform.Find("BottomPanel/Image (1)/Text").GetComponent<Text>().text = currentFacilityLevel + "/" + numLevels.ToString();

            //delete the border if this facility has been upgraded
            if (currentFacilityLevel > 0)
            {
                modal.transform.Find("BottomPanel/NoBorder").gameObject.SetActive(false);
            }

            //benefits
            string benefits = Facilities.GetFacilityBenefitsString(facility, currentFacilityLevel, false);
            modal.transform.Find("BottomPanel/Benefits").GetComponent<Text>().text = benefits;

            // The button is enabled only when Facilities allows another level to be bought, so the
            // listener is not reachable otherwise.
            modal.transform.Find("BottomPanel/UpgradeBtn").GetComponent<Button>().interactable = Facilities.CanBuyFacilityLevel(id);
        }            
    }
    #endregion
    
    #region Training drill modal
    /// <summary>
    /// Shows one training drill. Basic drills are always shown as unlocked at level 1. Other drills
    /// read the level and benefits of the facility that Drill2FacilityID links them to.
    /// </summary>
    public void ShowTrainingDrillModal(int trainingDrillId)
    {
        GameObject modalFacilityUpgradeOverlay = Resources.Load<GameObject>("Modals/TrainingDrillModal");
        GameObject modal = DisplayModal(modalFacilityUpgradeOverlay, TrainingDrills.getDrillName(trainingDrillId));

        if (modal == null)
            return;

        modal.transform.Find("BottomPanel/BenefitsTitle").GetComponent<Text>().text = Translation.GetText("benefits");
        string benefits = string.Empty;

        if (TrainingDrills.IsBasicDrill(trainingDrillId))
        {
            // Basic drills get a single bullet line listing the attributes the drill trains.
            benefits += " •\uFEFF ";
            benefits += TrainingScreen.getDrillAttributesString(trainingDrillId);

            modal.transform.Find("BottomPanel/Panel (3)/Text").GetComponent<Text>().text = Translation.GetText("facilities-level") + " 1";
            modal.transform.Find("BottomPanel/Locked").gameObject.SetActive(false);
        }
        else
        {
            FacilityTree facilityTree = Constants.CONST_FACILITY_TECH_TREES[2];
            int facilityId = TrainingDrills.Drill2FacilityID(trainingDrillId);
            // The facility is looked up in a specific entry of the tech-tree constants, so the id
            // from Drill2FacilityID must belong to that tree.
            FacilityUnlockable facility = Facilities.GetFacilityUnlockable(facilityId, facilityTree);
            int currentFacilityLevel = Facilities.GetFacilityLevel(facilityId);
            int numLevels = Facilities.GetFacilityNumLevels(facilityId);

            if (facility.Benefits != null)
            {
                foreach (FacilityBenefit benefit in facility.Benefits)
                {
                    // The increase text is "+1" for level 0 or 1, and a range above that. For
                    // example, level 3 gives "+1-3".
                    benefits += Translation.TemplateReplace(
                       Translation.GetText(benefit.TemplateText),
                       new Dictionary<string, string> { { "Beneficiary", Translation.GetText(benefit.Beneficiary) }, { "Increase", "+" + 1 + (currentFacilityLevel > 1 ? "-" + currentFacilityLevel : string.Empty) } }
                     );
                    // Each benefit ends with a newline, so the text ends with one trailing blank
                    // line.
                    benefits += System.Environment.NewLine;
                }
            }

            // Level 0 shows the translated "locked" label in place of a level, and leaves the lock
            // overlay visible.
            modal.transform.Find("BottomPanel/Panel (3)/Text").GetComponent<Text>().text = currentFacilityLevel > 0 ? Translation.GetText("facilities-level") + " " + currentFacilityLevel : Translation.GetText("locked");

            if (currentFacilityLevel > 0)
                modal.transform.Find("BottomPanel/Locked").gameObject.SetActive(false);
        }

        modal.transform.Find("BottomPanel/Benefits").GetComponent<Text>().text = benefits;
        modal.transform.Find("BottomPanel/Image").GetComponent<Image>().sprite = TrainingDrills.GetDrillSprite(trainingDrillId); ;
    }
    #endregion 
    #region Namepack view 
    /// <summary>
    /// Opens the data-pack chooser. When showInfoPanel is true, the info panel is shown first with
    /// two choices, and the list panel is shown only after the second button is pressed.
    /// </summary>
    public void ShowDataPackModal(bool showInfoPanel, bool showCloseBtn = true)
    {
        GameObject modalDataPackOverlay = Resources.Load<GameObject>("Modals/DataPackModal");
        
        GameObject modal = DisplayModal(modalDataPackOverlay, Translation.GetText("choose-data-pack"));

        if (modal == null)
            return;

        GameObject bottomPanel = modal.transform.Find("BottomPanel").gameObject;
        // IsChinaBuild selects which of the two info panels is used. The other one is left
        // untouched.
        GameObject infoPanel = Game.instance.IsChinaBuild ? modal.transform.Find("InfoPanel").gameObject : modal.transform.Find("InfoPanelWest").gameObject;

        GameObject pleaseWaitText = modal.transform.Find("BottomPanel/PleaseWaitText").gameObject;
        pleaseWaitText.GetComponent<Text>().text = Translation.GetText("please-wait");
        // The wait text is shown at once. When Game.ShowOffineText is set, it is replaced by the
        // server error text.
        pleaseWaitText.SetActive(true);

        if (Game.ShowOffineText)
        {
            pleaseWaitText.GetComponent<Text>().text = Translation.GetText("error-server");
        }

        if (Game.isDesktop)
        {
            GameObject scrollbar = modal.transform.Find("BottomPanel/ScrollView/Scrollbar").gameObject;
            RectTransform rt = scrollbar.GetComponent<RectTransform>();
            // On desktop the scrollbar gets a fixed size of 1100 by 10.
            rt.sizeDelta = new Vector2(1100, 10);
        }

        GameObject reportPackObj = modal.transform.Find("BottomPanel/ReportPack").gameObject;
        reportPackObj.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("bug-report");
        // The bug-report button closes every modal before opening the bug form, so the new form is
        // not stacked on this dialog.
        reportPackObj.GetComponent<Button>().onClick.AddListener(() =>                 
        {
            CloseAllModals();
            showSubmitBugModal();
           
        });

        modal.transform.Find("BottomPanel/FooterText").GetComponent<Text>().text = Translation.TemplateReplace(
            Translation.GetText("data-pack-info-link"), new Dictionary<string, string> { { "Click here", Translation.GetText("click-here") }, { "Data Packs", Translation.GetText("data-packs") } });
        modal.transform.Find("BottomPanel/FooterText").gameObject.SetActive(true);

        // Existing listeners are removed before adding one, so the footer opens a single page per
        // click even if the prefab carries listeners.
        modal.transform.Find("BottomPanel/FooterText").GetComponent<Button>().onClick.RemoveAllListeners();
        modal.transform.Find("BottomPanel/FooterText").GetComponent<Button>().onClick.AddListener(() =>
        {
            Application.OpenURL("https://www.game.example/data-packs/");
        });

        GameObject descriptionGameObj = modal.transform.Find("BottomPanel/Description").gameObject;
        descriptionGameObj.SetActive(true);
        Text description = descriptionGameObj.transform.Find("Text").GetComponent<Text>();
        // Three translated paragraphs are joined with newlines. The product placeholder is filled
        // with a literal string, and the pack name comes from the "datapack" key.
        description.text = Translation.TemplateReplace(Translation.GetText("data-pack-info1"), new Dictionary<string, string> { { "Soccer Manager", "Soccer Manager" } })
            + System.Environment.NewLine + Translation.TemplateReplace(Translation.GetText("data-pack-info2"), new Dictionary<string, string> { { "Soccer Manager", "Soccer Manager" }, { "Data Pack", Translation.GetText("datapack") } }) 
            + System.Environment.NewLine + Translation.TemplateReplace(Translation.GetText("data-pack-info3"), new Dictionary<string, string> { { "Data Pack", Translation.GetText("datapack") } });

        descriptionGameObj.transform.Find("Link/Text").GetComponent<Text>().text = Translation.GetText("community-data-packs");
        descriptionGameObj.transform.Find("Link").GetComponent<Button>().onClick.AddListener(() =>
        {
            Application.OpenURL("https://www.game.example/community-data-packs.php");
        });

        if (Game.isDesktop)
            modal.transform.Find("BottomPanel/ScrollView").GetComponent<LayoutElement>().minHeight = 1100;

        // Hiding the close button leaves the dialog with no close control of its own; it closes
        // through a pack choice instead.
        if (!showCloseBtn)
        {
            modal.transform.Find("TopPanel/CloseBtn").gameObject.SetActive(false);
        }

        // The name-pack list is requested only after the panels are set up.
        Game.instance.GetNamePackList();
        
        if (showInfoPanel)
        {
            bottomPanel.SetActive(false);
            infoPanel.SetActive(true);
            Text officalGameText = infoPanel.transform.Find("OfficalGameText").GetComponent<Text>();
            // The placeholders are replaced with empty strings, so only the surrounding sentence
            // text remains.
            officalGameText.text = Translation.TemplateReplace(
                Translation.GetText("official-game-csl"),
                new Dictionary<string, string> { { "CSL", string.Empty }}
            );

            Text spwikiText = infoPanel.transform.Find("WikiText").GetComponent<Text>();
            spwikiText.text = Translation.TemplateReplace(
                Translation.GetText("powered-by-soccer-wiki"),
                new Dictionary<string, string> { { "Soccer Wiki", string.Empty } }
            );

            infoPanel.transform.Find("Title").GetComponent<Text>().text = Translation.GetText("pick-your-data-pack");

            infoPanel.transform.Find("Description").GetComponent<Text>().text = Translation.GetText("data-pack-info");

            Button btn1 = infoPanel.transform.Find("HighestRating").GetComponent<Button>();
            Button btn2 = infoPanel.transform.Find("DataPackBtn").GetComponent<Button>();

            btn1.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("use-highest-rated-data-pack");
            btn2.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("choose-data-pack");

            btn1.onClick.AddListener(() =>
            {
                // Picks a fixed pack by id and name, then closes the dialog.
                Game.instance.ChangeNamePack(16, "Ultra World Pack");
                CloseModal();
            });

            // Swaps the panels in place, without reopening the modal.
            btn2.onClick.AddListener(() =>
            {
                bottomPanel.SetActive(true);
                infoPanel.SetActive(false);
            });
        }
    }
    #endregion
    #region Help view 
    /// <summary>
    /// Opens the help form, or reuses one that is already open. GameObject.Find only returns active
    /// objects, so a hidden clone counts as absent and a new one is opened.
    /// </summary>
    public void ShowHelpModal()
    {
        GameObject modal = null;
        if (GameObject.Find("SubmitBugModal(Clone)") == null)
        {        
            GameObject modalGameObject = null;
            if (Game.isDesktop)
            {
                modalGameObject = Resources.Load<GameObject>("SubmitBugModal_Desktop");
            }
            else
            {
                modalGameObject = Resources.Load<GameObject>("Modals/SubmitBugModal");
            }
            modal = DisplayModal(modalGameObject, Translation.GetText("help"));
            if (modal == null)
                return;
        }
        else
            modal = GameObject.Find("SubmitBugModal(Clone)");

        // Init runs on both paths, so a reused modal is initialised again with its submit-bug
        // view, its support-ticket view and the shared HelpModel.
        modal.GetComponent<Help>().Init(modal.transform.Find("BottomPanel/ScrollView").GetComponent<HelpSubmitBugView>(), 
                                        modal.transform.Find("BottomPanel/SupportTicketView").GetComponent<HelpSupportTicketView>(), 
                                        HelpModel.GetInstance());
    }
    #region Submit bug report view 
    /// <summary>
    /// Fills the FAQ list with the help entries whose dataID equals select. It hides the button
    /// grid and shows a back button that restores it.
    /// </summary>
    public void ShowHelpText(GameObject modal, int select)  
    {
     
        string filePath = Resources.Load<TextAsset>("help").text;

        // The "help" text asset holds JSON for the helpData type. Each paragraph carries a section
        // id, a paragraph id and its text.
        helpData json = JsonUtility.FromJson<helpData>(filePath);

        GameObject backBtn = modal.transform.Find("BottomPanel/backBtn").gameObject;
        backBtn.SetActive(true);
        modal.transform.Find("BottomPanel/BtnContainer").gameObject.SetActive(false);

        modal.transform.Find("BottomPanel/FAQContainer").gameObject.SetActive(true);
        
        GameObject FAQContainer = modal.transform.Find("BottomPanel/FAQContainer/ScrollViewFAQ/FAQ").gameObject;
        
        GameObject q = FAQContainer.transform.Find("Question").gameObject;
        GameObject a = FAQContainer.transform.Find("Answer").gameObject;

        // The templates are hidden before cloning, so every clone starts inactive and each answer
        // stays collapsed until its question is clicked.
        q.SetActive(false);
        a.SetActive(false);

        
        backBtn.GetComponent<Button>().onClick.AddListener(() => {
            // Every child is activated before the lookup, because FindGameObjectsWithTag only
            // returns active objects. Collapsed answers would otherwise survive the cleanup.
            foreach (Transform child in FAQContainer.transform)
            {
                child.gameObject.SetActive(true);
            }
            GameObject[] destroyGO = GameObject.FindGameObjectsWithTag("HelpOptions");
            foreach (GameObject go in destroyGO)
            {
                Destroy(go);
            }
            modal.transform.Find("BottomPanel/BtnContainer").gameObject.SetActive(true);
            modal.transform.Find("BottomPanel/FAQContainer").gameObject.SetActive(false);

            q.SetActive(false);
            a.SetActive(false);
            backBtn.SetActive(false);
        });
        
        foreach (paragraph para in json.array.Where(p => p.dataID == select))
        {
            GameObject newQ = GameObject.Instantiate(q);
            // Setting parent keeps world scale, so the local scale is reset to 1 to match the
            // container.
            newQ.transform.parent = FAQContainer.transform;
            newQ.transform.localScale = new Vector3(1f, 1f, 1f);
            // The "HelpOptions" tag marks clones for the back button's cleanup. The tag must exist
            // in the project's tag list.
            newQ.tag = "HelpOptions";

            GameObject newA = GameObject.Instantiate(a);
            newA.transform.parent = FAQContainer.transform;
            newA.transform.localScale = new Vector3(1f, 1f, 1f);
            newA.tag = "HelpOptions";

            newQ.SetActive(true);
            newQ.name = "Q:" + para.paragraphID.ToString();
            newA.name = "A:" + para.paragraphID.ToString();
            string cleanUpText = para.paragraphText.Replace("SM16", "SM18");
            cleanUpText = cleanUpText.Replace("Soccer Manager 16", "Soccer Manager 18");
            // Each paragraph text is expected to have a "<faqq>" question part and a "<faqa>"
            // answer part. Text without "<faqa>" yields no index 1.
            string[] Qnewtext = cleanUpText.Split(new string[] { "<faqa>" }, System.StringSplitOptions.None);
            Qnewtext[0] = Qnewtext[0].Replace("<faqq>", string.Empty);
            Qnewtext[0] = Qnewtext[0].Replace("<br />", string.Empty);
            newQ.transform.Find("Text").GetComponent<Text>().text = Qnewtext[0];
            newA.GetComponent<Text>().text = Qnewtext[1];

            // Each question toggles only its own answer, which the closure holds.
            newQ.GetComponent<Button>().onClick.AddListener(() => {
                newA.SetActive(!newA.activeSelf);
            });
        }
    }

    /// <summary>
    /// startGame selects the first-run welcome dialog; otherwise the change-name dialog opens. Both
    /// dialogs share the confirm button path at the end.
    /// </summary>
    public void ShowUsernameChangeModal(bool startGame)
    {
        GameObject modal = null;

        if (startGame)
        {
            string textToReplace = Translation.GetText("welcome-message");
            // A fixed substring is removed from the welcome text before the game name is inserted,
            // both in the title and in the body below.
            textToReplace = textToReplace.Replace("2018", string.Empty);

            GameObject changeNameModalGameObject = null;
            if (Game.isDesktop)
            {
                changeNameModalGameObject = Resources.Load<GameObject>("UsernameModal_Desktop");
            }
            else
            {
                changeNameModalGameObject = Resources.Load<GameObject>("Modals/UsernameModal");
            }

            modal = 
                DisplayModal(
                    changeNameModalGameObject,
                    Translation.TemplateReplace(
                        textToReplace, 
                        new Dictionary<string, string> { {"Soccer Manager", Game.GameName} }
                    )
                );
                            
            if (modal == null)
                return;


            Text welcomeText = modal.transform.Find("BottomPanel/ScrollView/InfoPanel/WelcomeMsg").GetComponent<Text>();
            welcomeText.text = Translation.TemplateReplace(
               textToReplace,
               new Dictionary<string, string> { { "Soccer Manager", Game.GameName } }
            );                     
            modal.transform.Find("BottomPanel/ScrollView/InfoPanel/Text").GetComponent<Text>().text = Translation.GetText("enter-name-text");


            // The close button is forced on in the welcome dialog even if the prefab hides it.
            modal.transform.Find("TopPanel/CloseBtn").gameObject.SetActive(true);
        }
        else
        {
            GameObject changeNameModalGameObject = null;
            if (Game.isDesktop)
            {
                changeNameModalGameObject = Resources.Load<GameObject>("ChangeNameModal_Desktop");
            }
            else
            {
                changeNameModalGameObject = Resources.Load<GameObject>("Modals/ChangeNameModal");
            }

            modal =
                DisplayModal(changeNameModalGameObject, Translation.GetText("change-name"));
            if (modal == null)
                return;

            modal.transform.Find("BottomPanel/ScrollView/InfoPanel/Text").GetComponent<Text>().text = Translation.GetText("enter-name-title");
        }


        // modal is non-null here, because both branches return earlier on null.
        modal.transform.Find("BottomPanel/ScrollView/InfoPanel/InputField/ConfirmUsernameBtn/Text").GetComponent<Text>().text = Translation.GetText("confirm");
    }

    #endregion

    #region User submitted bug report view 
    /// <summary>
    /// Opens the bug form. The value 50 fills the "Number" placeholder in the description prompt.
    /// </summary>
    public void showSubmitBugModal()
    {
        GameObject submitBugModal = Resources.Load<GameObject>("Modals/SubmitBugModal");
        GameObject modal = DisplayModal(submitBugModal, Translation.GetText("bug-report"));

        if (modal == null)
            return;
        int cnt = 50;
        string toReplace = Translation.GetText("enter-bug-description");

        string toDisplay = Translation.TemplateReplace(
                        toReplace,
                        new Dictionary<string, string> { { "Number", cnt.ToString() } }
                    );

        modal.transform.Find("BottomPanel/ScrollView/InfoPanel/Text").GetComponent<Text>().text = toDisplay;
        
        modal.transform.Find("BottomPanel/ScrollView/InfoPanel/InputField/SubmitBtn/Text").GetComponent<Text>().text = Translation.GetText("confirm");
    }
    #endregion

    #region Send error report panel view 
    /// <summary>
    /// The result of DisplayModal is null-checked here, as in the other methods.
    /// </summary>
    public void showSendErrorReportModal()
    {
        GameObject submitBugModal = Resources.Load<GameObject>("Modals/SendErrorReportModal");
        // The dialog reuses the bug-report title.
        GameObject modal = DisplayModal(submitBugModal, Translation.GetText("bug-report"));

        if (modal == null)
            return;

        modal.transform.Find("BottomPanel/Text1").GetComponent<Text>().text = Translation.GetText("dialog-error"); ;
        modal.transform.Find("BottomPanel/Text2").GetComponent<Text>().text = Translation.GetText("please-report-bug");
        // The button label reuses another template by direct string replacement of its "{SM
        // Credits}" placeholder, not by TemplateReplace.
        modal.transform.Find("BottomPanel/ConfirmBtn/Text").GetComponent<Text>().text = Translation.GetText("send-sm-credits").Replace("{SM Credits}", Translation.GetText("bug-report"));

        modal.transform.Find("BottomPanel/ConfirmBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            Help helper = new Help();
            // The report text is a fixed prefix followed by the stored end-of-season error
            // message.
            helper.SubmitBug("EndOfSeasonError: " + Game.instance.processEndOfSeasonErrorLogMessage);
        });
    }
    #endregion
    #endregion
}
