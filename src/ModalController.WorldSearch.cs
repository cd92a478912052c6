/*
 * Builds the world-search and search-filter pickers. Most of them load a desktop or mobile prefab
 * from Resources, open it through DisplayModal, stop if that returns null, and clone a template
 * row for each matching item, wiring each clone's Button. World search is a chain: SelectContinent
 * lists countries, a country click has SelectCountry fill leagues into the same modal, and a
 * league click has selectLeague open a results modal whose club rows open the club screen. The
 * other pickers pass the choice to ClubSearchScreen and close. All of them read the shared tables
 * on Game.instance, and a language change clears that state and reloads the scene.
 */
using Club_Systems;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class ModalController : MonoBehaviour
{
    /// <summary>
    /// Sets the loading spinner's caption to the current language's "loading" text; the canvas is
    /// looked up by name on every call, so an object named OverlayCanvas must exist in the scene.
    /// </summary>
    public void TranslateLoading()
    {
        GameObject overlayCanvas = GameObject.Find("OverlayCanvas");
        overlayCanvas.transform.Find("LoadSpinner/LoadingPanel/Text").GetComponent<Text>().text = Translation.GetText("loading");
    }

    /// <summary>
    /// Resets the game for a newly chosen language: after a one second pause it drops the current
    /// game, reloads translations, empties the UI lists and image cache, clears transfer data and
    /// the save slot, then loads the generated scene again.
    /// </summary>
    private static IEnumerator ExecuteChangeLanguage()
    {
        yield return new WaitForSeconds(1);
        GameObject gameContainer = GameObject.Find("GameContainer").gameObject;
        // Game.instance is cleared before its container is destroyed, so code that reads the
        // static after this point gets null rather than an object being torn down.
        Game.instance = null;
        UnityEngine.Object.Destroy(gameContainer);
        Translation.LoadTranslationFromFile();
        UI.screens.Clear();
        UI.bottomBars.Clear();
        ImageController.Clear();
        // The reloaded scene starts with runOnce set and no current save slot (-1).
        Constants.runOnce = true;
        Transfers.ResetTransferData();
        Save.currentSlot = -1;
        // LoadScene without a mode uses single mode, which replaces every loaded scene, so the
        // scene comes back fresh after the asynchronous unload request.
        SceneManager.UnloadSceneAsync("SP_Generated_Scene");        
        SceneManager.LoadScene("SP_Generated_Scene");
        yield return null;
    } 

    //World Search League Selection Functions: countries of two continents
    public void SelectContinent(int continentID1, int continentId2)
    {
        // Fills the world-search modal with one clickable row per popular country on either
        // continentID1 or continentId2; apart from that filter it matches the one-continent
        // overload step for step, so layout changes must be made in both.
        GameObject modalPrefab = null;
        if (Game.isDesktop)
            modalPrefab = Resources.Load<GameObject>("WorldSearchlModal_Desktop");
        else
            modalPrefab = Resources.Load<GameObject>("Modals/WorldSearchlModal");
        GameObject instance = DisplayModal(modalPrefab, Translation.GetText("world-search"));
        if (instance == null)
            return;
        // These Find paths fix the prefab's hierarchy: if any child is renamed or moved, Find
        // returns null and the .gameObject access throws.
        GameObject topPanel = instance.transform.Find("TopPanel").gameObject;
        GameObject bottomPanel = instance.transform.Find("BottomPanel").gameObject;
        Game game = Game.instance;
        GameObject countryContainer = bottomPanel.transform.Find("CountryContainer").gameObject;
        GameObject countryContent = countryContainer.transform.Find("Content").gameObject;
        GameObject compClubsHeading = countryContent.transform.Find("CompHeading").gameObject;
        // leagueContainer here is the LeagueContent list that a country click later shows, while
        // leagueContent is the LeagueHeading whose title is translated below.
        GameObject leagueContainer = bottomPanel.transform.Find("LeagueContainer/Content/LeagueContent").gameObject;
        GameObject leagueContent = bottomPanel.transform.Find("LeagueContainer/Content/LeagueHeading").gameObject;
        GameObject countryHeading = countryContent.transform.Find("CountryHeading").gameObject;
        GameObject countryPanel = countryContent.transform.Find("CountryPanel").gameObject;
        GameObject scrollview = countryPanel.transform.Find("ScrollView").gameObject;
        GameObject countryContentList = scrollview.transform.Find("CountryContent").gameObject;
        GameObject countryRow = countryContentList.transform.Find("CountryRow").gameObject;
        //Translation
        topPanel.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("world-search");
        countryHeading.transform.Find("Title").GetComponent<Text>().text = Translation.GetText("scout-all-countries");
        leagueContent.transform.Find("Title").GetComponent<Text>().text = Translation.GetText("AllLeagues");
        countryContainer.SetActive(true);
        // CompRow1 and CompRow2 are hidden in this view.
        countryContent.transform.Find("CompRow1").gameObject.SetActive(false);
        countryContent.transform.Find("CompRow2").gameObject.SetActive(false);
        int compCount = 0;
        compClubsHeading.SetActive(compCount > 0);
        //Destroy previous content
        foreach (Transform child in countryContentList.transform)
        {
            // Every clone from an earlier opening is removed and only the CountryRow template
            // stays; Destroy takes effect at the end of the frame, so removing children inside
            // this loop does not disturb the iteration.
            if (child.name != "CountryRow")
                UnityEngine.Object.Destroy(child.gameObject);
        }
        // Iteration starts at index 4, so the first four country entries never get a row, whatever
        // their continent.
        for (int i = 4; i < game.g_CountryData.Count; i++)
        {
            CountryData country = game.g_CountryData[i];
            // && binds tighter than ||, so a country qualifies when it is Popular and its
            // Continent equals either ID; with IDs 1 and 2, a popular country on continent 2 gets
            // a row, while an unpopular one on continent 1 does not.
            if(country.Continent == continentID1 && country.Popular || country.Continent == continentId2 && country.Popular)
            {
                GameObject newCountryRow = UnityEngine.Object.Instantiate(countryRow);
                newCountryRow.transform.SetParent(countryContentList.transform);
                // SetParent keeps world scale by default, which can change local scale under a
                // scaled parent, so the template's local scale is copied back.
                newCountryRow.transform.localScale = countryRow.transform.localScale;
                newCountryRow.name = "Country " + country.Code;
                // The row's name comes from CountryData.GetName(i), so the list index i also
                // serves as the country ID for the CountryData helpers and for SelectCountry.
                newCountryRow.transform.Find("RowContent/Name").GetComponent<Text>().text = CountryData.GetName(i);
                newCountryRow.transform.Find("RowContent/Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag(country.Code);
                // A for loop has a single shared variable, so the index is copied here; without
                // the copy every button would call SelectCountry with the final value of i, the
                // list's Count.
                int countryID = i;
                newCountryRow.GetComponent<Button>().onClick.AddListener(delegate
                {
                    // The click fills leagues into this same modal instance and then shows the
                    // league list, so no second modal opens at this step.
                    SelectCountry(countryID, instance);
                    leagueContainer.SetActive(true);
                });
                newCountryRow.SetActive(true);
            }
        }
    }

    //World Search League Selection Functions: countries of one continent
    public void SelectContinent(int continentID)
    {
        // Single-continent form of the country list: same hierarchy, clearing, index-4 start and
        // click wiring as the two-continent overload, with the filter narrowed to one Continent.
        GameObject modalPrefab = null;
        if (Game.isDesktop)
            modalPrefab = Resources.Load<GameObject>("WorldSearchlModal_Desktop");
        else
            modalPrefab = Resources.Load<GameObject>("Modals/WorldSearchlModal");
        GameObject instance = DisplayModal(modalPrefab, Translation.GetText("world-search"));
        if (instance == null)
            return;
        GameObject topPanel = instance.transform.Find("TopPanel").gameObject;
        GameObject bottomPanel = instance.transform.Find("BottomPanel").gameObject;
        Game game = Game.instance;
        GameObject countryContainer = bottomPanel.transform.Find("CountryContainer").gameObject;
        GameObject countryContent = countryContainer.transform.Find("Content").gameObject;
        GameObject compClubsHeading = countryContent.transform.Find("CompHeading").gameObject;
        GameObject leagueContainer = bottomPanel.transform.Find("LeagueContainer/Content/LeagueContent").gameObject;
        GameObject leagueContent = bottomPanel.transform.Find("LeagueContainer/Content/LeagueHeading").gameObject;
        GameObject countryHeading = countryContent.transform.Find("CountryHeading").gameObject;
        GameObject countryPanel = countryContent.transform.Find("CountryPanel").gameObject;
        GameObject scrollview = countryPanel.transform.Find("ScrollView").gameObject;
        GameObject countryContentList = scrollview.transform.Find("CountryContent").gameObject;
        GameObject countryRow = countryContentList.transform.Find("CountryRow").gameObject;
        //Translation
        topPanel.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("world-search");
        countryHeading.transform.Find("Title").GetComponent<Text>().text = Translation.GetText("scout-all-countries");
        leagueContent.transform.Find("Title").GetComponent<Text>().text = Translation.GetText("AllLeagues");
        countryContainer.SetActive(true);
        countryContent.transform.Find("CompRow1").gameObject.SetActive(false);
        countryContent.transform.Find("CompRow2").gameObject.SetActive(false);
        int compCount = 0;
        compClubsHeading.SetActive(compCount > 0);
        //Destroy previous content
        foreach (Transform child in countryContentList.transform)
        {
            if (child.name != "CountryRow")
                UnityEngine.Object.Destroy(child.gameObject);
        }
        for (int i = 4; i < game.g_CountryData.Count; i++)
        {
            CountryData country = game.g_CountryData[i];
            // With continentID 3, a Popular country on continent 3 gets a row; an unpopular one on
            // continent 3 and any country elsewhere do not.
            if(country.Continent == continentID && country.Popular)
            {
                GameObject newCountryRow = UnityEngine.Object.Instantiate(countryRow);
                newCountryRow.transform.SetParent(countryContentList.transform);
                newCountryRow.transform.localScale = countryRow.transform.localScale;
                newCountryRow.name = "Country " + country.Code;
                newCountryRow.transform.Find("RowContent/Name").GetComponent<Text>().text = CountryData.GetName(i);
                newCountryRow.transform.Find("RowContent/Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag(country.Code);
                int countryID = i;
                newCountryRow.GetComponent<Button>().onClick.AddListener(delegate
                {
                    SelectCountry(countryID, instance);
                    leagueContainer.SetActive(true);
                });
                newCountryRow.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Fills the league list of an open world-search modal with one row per league whose
    /// AssociationID equals countryID, the g_CountryData index passed by the country rows; rows
    /// from a previously picked country are removed first, and only the LeagueRow template stays.
    /// </summary>
    public void SelectCountry(int countryID, GameObject currentInstance)
    {
        Game game = Game.instance;
        Dictionary<int, LeagueData> leagueList = game.g_LeagueData;
        GameObject topPanel = currentInstance.transform.Find("TopPanel").gameObject;
        GameObject bottomPanel = currentInstance.transform.Find("BottomPanel").gameObject;
        GameObject leagueContainer = bottomPanel.transform.Find("LeagueContainer").gameObject;
        GameObject leagueContent = leagueContainer.transform.Find("Content").gameObject;
        GameObject leagueHeading = leagueContent.transform.Find("LeagueContent").gameObject;
        foreach (Transform child in leagueContent.transform.Find("LeagueContent"))
        {
            if (child.name != "LeagueRow")
                UnityEngine.Object.Destroy(child.gameObject);
        }
        GameObject leagueRow = leagueContent.transform.Find("LeagueContent/LeagueRow").gameObject;
        // Rows follow g_LeagueData's enumeration order; no sort is applied.
        foreach (LeagueData league in game.g_LeagueData.Values)
        {
            if (league.AssociationID == countryID)
            {
                GameObject newLeagueRow = UnityEngine.Object.Instantiate(leagueRow);
                // New rows go under the template's own parent, which is the LeagueContent list
                // cleared above.
                newLeagueRow.transform.SetParent(leagueRow.transform.parent);
                newLeagueRow.transform.localScale = leagueRow.transform.localScale;
                newLeagueRow.name = "League" + league.LeagueID;
                newLeagueRow.transform.Find("RowContent").transform.Find("Name").GetComponent<Text>().text = league.Name;
                // The logo loads in a coroutine started on this controller, so the row shows at
                // once and its image fills in when LoadImage finishes; Unity stops that coroutine
                // if this controller's object is destroyed or deactivated first.
                StartCoroutine(Game.instance.LoadImage(Helpers.GetLeagueImageUrl(league.PhotoFilename), league.PhotoFilename, newLeagueRow.transform.Find("RowContent/Image").GetComponent<Image>(), Game.instance.cachedLeagueImages, "SM2018_league_image_cache", "https://images.example/league-imgs/"));
                // league is the foreach variable, which C# gives each iteration its own copy of,
                // so each row's click opens its own league.
                newLeagueRow.GetComponent<Button>().onClick.AddListener(delegate
                {
                    selectLeague(league.LeagueID);
                });
                newLeagueRow.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Opens the results modal for one league: clears old rows, then adds one row per club in
    /// g_ClubData whose league lookup equals leagueID, with name, league name, nation flag and
    /// logo. Clicking a row draws that club's screen and closes every modal, including the
    /// world-search modal beneath.
    /// </summary>
    public void selectLeague(int leagueID)
    {
        GameObject modalPrefab = null;
        Game game = Game.instance;
        Dictionary<int, LeagueData> leagueList = game.g_LeagueData;
        Dictionary<int, Club> clubData = game.g_ClubData;
        if (Game.isDesktop)
            modalPrefab = Resources.Load<GameObject>("WorldSearchlModalResults_Desktop");
        else
            modalPrefab = Resources.Load<GameObject>("Modals/WorldSearchlModalResults");
        GameObject instance = DisplayModal(modalPrefab, Translation.GetText("results"));
        if (instance == null)
            return;
        GameObject topPanel = instance.transform.Find("TopPanel").gameObject;
        GameObject bottomPanel = instance.transform.Find("BottomPanel").gameObject;
        GameObject searchResults = bottomPanel.transform.Find("SearchResults").gameObject;
        GameObject content = searchResults.transform.Find("ResultsContainer/ScrollView/Panel").gameObject;
        GameObject headers = searchResults.transform.Find("Header").gameObject;
        //Translation
        topPanel.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("results");
        headers.transform.Find("ClubNation").GetComponent<Text>().text = Translation.GetText("nation");
        headers.transform.Find("ClubName").GetComponent<Text>().text = Translation.GetText("Squad-Name");
        headers.transform.Find("ClubLeague").GetComponent<Text>().text = Translation.GetText("Squad-League");
        // The child count is read once, and children from index 2 up are destroyed, so the panel's
        // first two children stay; Destroy is deferred to the end of the frame, so the indices
        // stay stable during the loop.
        int childCount = content.transform.childCount;
        for (int index = 2; index < childCount; ++index)
        {
            GameObject child = content.transform.GetChild(index).gameObject;
            UnityEngine.Object.Destroy(child);
        }
        GameObject searchRow = content.transform.Find("ClubRow").gameObject;
        foreach (KeyValuePair<int, Club> club in game.g_ClubData)
        {
            // The dictionary key is narrowed to short for GetLeagueDataId, so the match relies on
            // club IDs fitting the short range of -32768 to 32767.
            if (Club.GetLeagueDataId((short)club.Key) == leagueID)
            {
                Club clubInfo = club.Value;
                int clubID = club.Key;
                GameObject newClubRow = UnityEngine.Object.Instantiate(searchRow);
                newClubRow.transform.SetParent(content.transform);
                newClubRow.transform.localScale = searchRow.transform.localScale;
                newClubRow.SetActive(true);
                newClubRow.name = "Club" + club.Value.ClubDataID;
                newClubRow.transform.Find("ClubName").GetComponent<Text>().text = Club.GetName(clubID);
                newClubRow.transform.Find("ClubLeague").GetComponent<Text>().text = LeagueData.GetName(leagueID);
                // The flag takes two lookups: the club ID gives its country data ID, and that ID
                // gives the country code that GetCountryFlag expects.
                newClubRow.transform.Find("ClubNation").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode((int)Club.GetCountryDataID(clubID)));
                string imageFileName = Game.instance.g_ClubData[clubID].LogoFilename;
                // Unlike the league rows, this coroutine runs on Game.instance, so it keeps going
                // if this controller's object is disabled, as long as the game object lives.
                Game.instance.StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(imageFileName), imageFileName, newClubRow.transform.Find("ClubImage").GetComponent<Image>(), Game.instance.cachedClubImages, "SM2018_club_image_cache", "https://images.example/club-imgs/"));
                newClubRow.GetComponent<Button>().onClick.AddListener(delegate
                {
                    // The club screen is drawn first, then all modals, both the results and the
                    // world-search one, are closed.
                    UI.GetInstance().DrawClubScreen(clubID);
                    this.CloseAllModals();
                });
            }
        }
    }

    /// <summary>
    /// Shows the spinner with the "loading-league" caption, waits until the GetClubImages coroutine
    /// has finished with every logo of the league, then switches to the league tables screen and
    /// hides the spinner, so the screen change never comes before that coroutine ends.
    /// </summary>
    private IEnumerator ShowDifferentLeague(int leagueID)
    {
        GameObject overlayCanvas = GameObject.Find("OverlayCanvas");
        overlayCanvas.transform.Find("LoadSpinner").gameObject.SetActive(true);
        overlayCanvas.transform.Find("LoadSpinner/LoadingPanel/Text").GetComponent<Text>().text = Translation.GetText("loading-league");
        // yield return on StartCoroutine suspends this coroutine until the nested one completes.
        yield return StartCoroutine(Game.instance.GetClubImages(GetClubImageInfo(leagueID), Game.instance.cachedClubImages, "SM2018_club_image_cache"));
        // Moves to the league tables screen with the league ID as its argument.
        UI.GetInstance().ChangeScreen((int)UI.Screens.LEAGUETABLESSCREEN, leagueID);
        overlayCanvas.transform.Find("LoadSpinner").gameObject.SetActive(false);
    }

    /// <summary>
    /// Maps each club of the league to a URL → logo filename pair, the form GetClubImages takes;
    /// clubs with an empty filename are left out. Dictionary.Add throws on an existing key, so two
    /// clubs whose logos give the same URL raise an exception, as does a club ID missing from
    /// g_ClubData.
    /// </summary>
    private Dictionary<string, string> GetClubImageInfo(int leagueID)
    {
        Dictionary<string, string> imageInfo = new Dictionary<string, string>();
        foreach (short clubID in Game.instance.g_LeagueData[leagueID].ClubIDs)
        {
            string clubImage = Game.instance.g_ClubData[(int)clubID].LogoFilename;
            if (clubImage.Length > 0)
                imageInfo.Add(Helpers.GetClubImageUrl(clubImage), clubImage);
        }
        return imageInfo;
    }

    /// <summary>
    /// Position picker: an "Any" button plus one button per entry of GetAllPlayerPositions; the
    /// choice goes to ClubSearchScreen.SetPositionToSearch and the modal closes.
    /// </summary>
    public void ShowPlayerPosModal()
    {
        GameObject modalPrefab = null;
        if (Game.isDesktop) {
            modalPrefab = Resources.Load<GameObject>("PlayerPosModal_Desktop");
        }
        else {
            modalPrefab = Resources.Load<GameObject>("Modals/PlayerPosModal");
        }
        GameObject instance = DisplayModal(modalPrefab, Translation.GetText("position"));
        if (instance == null)
            return;
        GameObject itemPrefab = instance.transform.Find("BottomPanel/ScrollView/Content/PosBtn").gameObject;
        //Translation
        instance.transform.Find("BottomPanel/ScrollView/Content/AnyBtn/Text").GetComponent<Text>().text = Translation.GetText("any");
        instance.transform.Find("BottomPanel/ScrollView/Content/AnyBtn").GetComponent<Button>().onClick.AddListener(() => {
            // "Any" maps to position -1 with the fixed label "Any", while the button itself shows
            // the translated text.
            ClubSearchScreen.SetPositionToSearch(-1, "Any");
            CloseModal();
        });
        int[] allPosns = Constants.GetAllPlayerPositions();
        for (int i = 0; i < allPosns.Length; i++)
        {
            string posText = Helpers.GetPlayerPositionString(allPosns[i]);
            // position and posText are declared inside the loop, so each button's delegate keeps
            // its own pair instead of reading the shared i.
            int position = allPosns[i];

            GameObject newItem = UnityEngine.Object.Instantiate(itemPrefab);
            newItem.transform.SetParent(itemPrefab.transform.parent);
            newItem.transform.localScale = itemPrefab.transform.localScale;
            // GetComponentInChildren returns the first Text found, searching the object itself and
            // then its children, so the label must be the first Text in the button prefab.
            newItem.GetComponentInChildren<Text>().text = posText;
            newItem.GetComponent<Button>().onClick.AddListener(delegate 
            {
                ClubSearchScreen.SetPositionToSearch(position, posText);
                CloseModal();
            });
            newItem.SetActive(true);
        }
    }
    /// <summary>
    /// Role picker built like the position picker, from GetAllPlayerDescriptions, but with one
    /// prefab for desktop and mobile and no "Any" entry; the pick goes to SetRoleToSearch.
    /// </summary>
    public void ShowPlayerRolesModal()
    {
        GameObject modalPrefab = null;
        modalPrefab = Resources.Load<GameObject>("Modals/PlayerRolesModal");
        GameObject instance = DisplayModal(modalPrefab, Translation.GetText("role"));      
        if (instance == null)
            return;
        GameObject itemPrefab = instance.transform.Find("BottomPanel/ScrollView/Content/RoleBtn").gameObject;
        int[] allPosns = Constants.GetAllPlayerDescriptions();
        for (int i = 0; i < allPosns.Length; i++)
        {
            int roleID = allPosns[i];
            string roleText = Helpers.GetPlayerDescriptionString(allPosns[i]);            
            GameObject newItem = UnityEngine.Object.Instantiate(itemPrefab);
            newItem.transform.SetParent(itemPrefab.transform.parent);
            newItem.transform.localScale = itemPrefab.transform.localScale;
            newItem.GetComponentInChildren<Text>().text = roleText;
            newItem.GetComponent<Button>().onClick.AddListener(delegate 
            {
                ClubSearchScreen.SetRoleToSearch(roleID, roleText);
                CloseModal();
            });
            newItem.SetActive(true);
        }
    }
    /// <summary>
    /// Nationality picker that lists only nations with at least 25 players in g_PlayerData, sorted
    /// by the displayed nationality text.
    /// </summary>
    public void ShowPlayerNatModal()
    {
        GameObject modalPrefab = null;
        if (Game.isDesktop)
            modalPrefab = Resources.Load<GameObject>("PlayerNatModal_Desktop");
        else
            modalPrefab = Resources.Load<GameObject>("Modals/PlayerNatModal");
        GameObject instance = DisplayModal(modalPrefab, Translation.GetText("nationality"));
        if (instance == null)
            return;
        GameObject itemPrefab = instance.transform.Find("BottomPanel/ScrollView/Content/NatBtn").gameObject;
        Dictionary<int, PlayerData> playerData = Game.instance.g_PlayerData;
        List<GameObject> popList = new List<GameObject>();
        int playerCount = 0;
        string currentCode = string.Empty;
        string previousCode = string.Empty;
        // Player country IDs are sorted in descending order so equal IDs sit together, and a null
        // is appended as an end marker; the loop then counts runs of equal country codes.
        foreach (short? key in (from x in playerData.Values
                               select (short?)x.CountryDataID).OrderByDescending(i => i).Concat(new short?[] { null }).ToList())
        {
            // The trailing null entry ends the last run so that it is examined as well.
            currentCode = key.HasValue ? CountryData.GetCode(key.Value) : null;
            // A run continues while the code matches the previous one; on a change, the run that
            // just ended is judged and a new run starts at 1. With codes A, A, B and then the
            // marker: the first A differs from the empty start with a count of 0, so nothing is
            // added; the second A makes 2; B ends A's run at 2, below 25; null ends B's run at 1.
            if (currentCode == previousCode)
            {
                ++playerCount;
            }
            else
            {
                if (playerCount >= 25)
                {
                    // previousCode is the code of the run that just ended, so the button stands
                    // for the nation already counted, not the current one.
                    CountryData countryData = CountryData.getCountryDataFromCode(previousCode);
                    // The code is turned into the country ID that the nationality text, flag and
                    // search call all use.
                    int countryID = CountryData.GetCountryIDFromCode(countryData.Code);
                    GameObject newItem = UnityEngine.Object.Instantiate(itemPrefab);
                    newItem.transform.SetParent(itemPrefab.transform.parent);
                    newItem.transform.localScale = itemPrefab.transform.localScale;
                    newItem.GetComponentInChildren<Text>().text = CountryData.GetNationality(countryID);
                    newItem.transform.Find("Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode(countryID));
                    newItem.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        ClubSearchScreen.SetNatToSearch(countryID, CountryData.GetNationality(countryID));
                        CloseModal();
                    });
                    newItem.name = CountryData.GetNationality(countryID);
                    newItem.SetActive(true);
                    popList.Add(newItem);
                }
                playerCount = 1;
            }
            previousCode = currentCode;
        }
        // Buttons are sorted by name, which is the nationality text, and each takes sibling index
        // i, so the sorted buttons sit at the top of the content ahead of the template.
        popList = popList.OrderBy(i => i.name).ToList();
        for (int i = 0; i < popList.Count; i++)
        {
            popList[i].transform.SetSiblingIndex(i);
        }
    }

    /// <summary>
    /// Country picker that lists every Popular country by name in alphabetical order. A click first
    /// fills ClubSearchScreen's leagues for that country, then sets it as the search country, then
    /// closes.
    /// </summary>
    public void ShowCountryModal()
    {
        GameObject modalPrefab = null;
        if (Game.isDesktop)
            modalPrefab = Resources.Load<GameObject>("CountryModal_Desktop");
        else
            modalPrefab = Resources.Load<GameObject>("Modals/CountryModal");
        GameObject instance = DisplayModal(modalPrefab, Translation.GetText("country"));
        if (instance == null)
            return;
        GameObject itemPrefab = instance.transform.Find("BottomPanel/ScrollView/Content/CountryBtn").gameObject;
        List<GameObject> popList = new List<GameObject>();
        foreach (CountryData country in Game.instance.g_CountryData.Values)
        {
            if (country.Popular)
            {
                // The ID is derived from the country's code rather than the dictionary key, and
                // this ID feeds the name, the flag and both ClubSearchScreen calls.
                int countryID = CountryData.GetCountryIDFromCode(country.Code);
                string countryName = CountryData.GetName(countryID);
                GameObject newItem = UnityEngine.Object.Instantiate(itemPrefab);
                newItem.transform.SetParent(itemPrefab.transform.parent);
                newItem.transform.localScale = itemPrefab.transform.localScale;
                newItem.GetComponentInChildren<Text>().text = countryName;
                newItem.transform.Find("Image").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode(countryID));
                newItem.GetComponent<Button>().onClick.AddListener(delegate
                {
                    ClubSearchScreen.PopulateLeagues(countryID);
                    ClubSearchScreen.SetCountryToSearch(countryID, countryName);
                    CloseModal();
                });
                newItem.name = countryName;
                newItem.SetActive(true);
                popList.Add(newItem);
            }
        }
        // As in the nationality picker, the sorted buttons take sibling indices 0, 1, 2 and so on,
        // ahead of the template.
        popList = popList.OrderBy(i => i.name).ToList();
        for (int i = 0; i < popList.Count; i++)
        {
            popList[i].transform.SetSiblingIndex(i);
        }
    }

    /// <summary>
    /// Opens an empty generic grid modal with the given title and returns what DisplayModal
    /// returned for the caller to fill; there is no null check here, so callers must make it.
    /// </summary>
    public GameObject ShowCustomDropdownGridModal(string title)
    {
        GameObject modalPrefab = null;
        if (Game.isDesktop)
            modalPrefab = Resources.Load<GameObject>("GenericGridModal_Desktop");
        else
            modalPrefab = Resources.Load<GameObject>("Modals/GenericGridModal");
        return DisplayModal(modalPrefab, title);
    }

    /// <summary>
    /// Vertical counterpart of the grid modal: picks the desktop or mobile prefab, passes the same
    /// title, and returns the instance unfilled.
    /// </summary>
    public GameObject ShowCustomDropdownVerticalModal(string title)
    {
        GameObject modalPrefab = null;
        if (Game.isDesktop)
        {
            modalPrefab = Resources.Load<GameObject>("GenericVerticalModal_Desktop");
            return DisplayModal(modalPrefab, title);
        }
        else
        {
            modalPrefab = Resources.Load<GameObject>("Modals/GenericVerticalModal");
            return DisplayModal(modalPrefab, title);
        }
    }

    /// <summary>
    /// Returns the scout position modal with the translated "select-position" title; the caller
    /// fills it.
    /// </summary>
    public GameObject ShowSelectScoutPositionModal()
    {
        if (Game.isDesktop)
        {
            GameObject modalPrefab = Resources.Load<GameObject>("SelectScoutPositionModal_Desktop");
            return DisplayModal(modalPrefab, Translation.GetText("select-position"));
        }
        GameObject modalPrefab1 = Resources.Load<GameObject>("Modals/SelectScoutPositionModal");
        return DisplayModal(modalPrefab1, Translation.GetText("select-position"));
    }

    /// <summary>
    /// Returns the ScoutAssignmentsModal instance under the "scout-report" title, with nothing
    /// filled in.
    /// </summary>
    public GameObject ShowCountryScoutReportModal()
    {
        if (Game.isDesktop)
        {
            GameObject modalPrefab = Resources.Load<GameObject>("ScoutAssignmentsModal_Desktop");
            return DisplayModal(modalPrefab, Translation.GetText("scout-report"));
        }
        GameObject modalPrefab1 = Resources.Load<GameObject>("Modals/ScoutAssignmentsModal");
        return DisplayModal(modalPrefab1, Translation.GetText("scout-report"));
    }

    /// <summary>
    /// One prefab serves every platform for the training report.
    /// </summary>
    public GameObject ShowTrainingReportModal()
    {
        GameObject modalPrefab1 = Resources.Load<GameObject>("Modals/TrainingReportModal");
        return DisplayModal(modalPrefab1, Translation.GetText("training-report"));
    }

    /// <summary>
    /// League picker over the leagues passed in, in their enumeration order. Each button shows the
    /// league name and a logo loaded asynchronously; a click sets the search league, fills
    /// ClubSearchScreen's club list from that LeagueData and closes the modal.
    /// </summary>
    public void ShowLeaguesModal(Dictionary<int, LeagueData> leagues)
    {
        GameObject modalPrefab = null;
        if(Game.isDesktop)
            modalPrefab = Resources.Load<GameObject>("LeaguesModal_Desktop");
        else
            modalPrefab = Resources.Load<GameObject>("Modals/LeaguesModal");
        GameObject instance = DisplayModal(modalPrefab, Translation.GetText("search-tab-Leagues"));
        if (instance == null)
            return;
        GameObject itemPrefab = instance.transform.Find("BottomPanel/ScrollView/Content/LeagueBtn").gameObject;
        foreach (LeagueData league in leagues.Values)
        {
            // The ID and name are copied into locals so each button's delegate keeps the values of
            // its own league.
            int leagueID = league.LeagueID;
            string leagueName = league.Name;
            GameObject newItem = UnityEngine.Object.Instantiate(itemPrefab);
            newItem.transform.SetParent(itemPrefab.transform.parent);
            newItem.transform.localScale = itemPrefab.transform.localScale;
            newItem.transform.GetComponentInChildren<Text>().text = leagueName;
            StartCoroutine(Game.instance.LoadImage(Helpers.GetLeagueImageUrl(league.PhotoFilename), league.PhotoFilename, newItem.transform.Find("Image").GetComponent<Image>(), Game.instance.cachedLeagueImages, "SM2018_league_image_cache", "https://images.example/league-imgs/"));
            newItem.GetComponent<Button>().onClick.AddListener(delegate
            {
                ClubSearchScreen.SetLeagueIdToSearch(leagueID, leagueName);
                ClubSearchScreen.PopulateClubs(league);
                CloseModal();
            });
            newItem.SetActive(true);
        }
    }
}
