/*
 * Builds the modals for club search filters and career-mode job offers, each from a prefab loaded
 * from Resources and shown through DisplayModal with a translated title. Every method stops if
 * DisplayModal returns null, and otherwise finds child objects by fixed hierarchy paths, fills
 * their text and adds button or slider listeners. The two job-offer modals choose clubs at random
 * from filtered candidate lists and fill each offer panel with calculateStarRating and
 * drawJobOfferSquad. The range modals keep the min slider at or below the max slider, and their
 * confirm buttons pass the chosen range to ClubSearchScreen before closing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using TMPro;

public partial class ModalController : MonoBehaviour {

    // CLUBS LIST
    public void ShowClubsModal(Dictionary<int, Club> clubs) {
        // Fills a scrollable list with one button per club, plus a fixed Any button, so the player
        // can pick the club filter for the club search screen.
        var modalPrefab = Resources.Load<GameObject>("Modals/ClubsModal");
        var modal = DisplayModal(modalPrefab, Translation.GetText("search-Clubs"));

        // Nothing below runs when DisplayModal gives back no modal, so no buttons are cloned and
        // no listeners are added.
        if (modal == null) {
            return;
        }

        // get button template
        var templateButton = modal.transform.Find("BottomPanel/ScrollView/Content/ClubBtn").gameObject;

        // ANY CLUB button
        var anyBtn = modal.transform.Find("BottomPanel/ScrollView/Content/AnyBtn");
        // The Any button is part of the prefab, not a clone; it sets the search to club id 0 with
        // the label "Any".
        var anyBtnController = anyBtn.GetComponent<Button>();
        
        // Each listener first stores the choice and then closes the modal, so picking a club needs
        // only one click.
        anyBtnController.onClick.AddListener(delegate {
            ClubSearchScreen.SetClubIdToSearch(0, "Any");
            CloseModal();
        });

        // Buttons are created in the dictionary's enumeration order, and each clone becomes a
        // sibling of the template inside the same Content object.
        foreach (var club in clubs) {

            // variable hack to avoid closure
            var clubID = club.Key;
            // Because clubID and clubName are declared inside the loop body, each delegate
            // captures its own pair of values, and every button reports its own club when clicked.
            var clubName = club.Value.Name;
            
            var btn = GameObject.Instantiate(templateButton);
            // SetParent without a worldPositionStays argument keeps the world transform, which can
            // change the local scale under a scaled parent; the next line sets the scale back to
            // the template's.
            btn.transform.SetParent(templateButton.transform.parent);
            btn.transform.localScale = templateButton.transform.localScale;
            
            // The label is the first Text found under the clone, so the template button needs its
            // name label to be its first Text component.
            var txt = btn.transform.GetComponentInChildren<Text>();
            txt.text = clubName;
            
            var btnController = btn.GetComponent<Button>();

            btnController.onClick.AddListener(delegate {
                ClubSearchScreen.SetClubIdToSearch(clubID, clubName);
                CloseModal();
            });
            
            // A clone starts with the template's active state, so it is switched on here even when
            // the template itself is hidden.
            btn.SetActive(true);
        }
    }

    // PLAYER RATING (calculatet based on 15 best players)
    private void calculateStarRating(GameObject container, int ClubID)
    {
        //get club team rating
        int rating = Club.GetTopFifteenTeamRating(ClubID);

        // Maps the top-fifteen team rating to a 0 to 5 star score in half steps. Anything below 60
        // stays at 0, and each band has an inclusive lower bound, so a rating of exactly 74 gets
        // 2.5 and 94 or more gets 5.
        double fives = 0;
        if (rating >= 60 && rating < 65)
        {
            fives = 1;
        }
        else if (rating >= 65 && rating < 70)
        {
            fives = 1.5;
        }
        else if (rating >= 70 && rating < 74)
        {
            fives = 2;
        }
        else if (rating >= 74 && rating < 78)
        {
            fives = 2.5;
        }
        else if (rating >= 78 && rating < 82)
        {
            fives = 3;
        }
        else if (rating >= 82 && rating < 87)
        {
            fives = 3.5;
        }
        else if (rating >= 87 && rating < 91)
        {
            fives = 4;
        }
        else if (rating >= 91 && rating < 94)
        {
            fives = 4.5;
        }
        else if (rating >= 94)
        {
            fives = 5;
        }
        
        // Draws five star slots, each showing one of FullStar, HalfStar or OffStar, by taking one
        // whole star per slot from the score. For a rating of 76 the score is 2.5: slots 1 and 2
        // are full (2.5, then 1.5), slot 3 is half (0.5), and slots 4 and 5 are off (-0.5, -1.5).
        for (int i = 1; i < 6; i++)
        {
            if (fives >= 1)
            {
                container.transform.Find("HalfStar" + i).gameObject.SetActive(false);
                container.transform.Find("OffStar" + i).gameObject.SetActive(false);
                container.transform.Find("FullStar" + i).gameObject.SetActive(true);
            }
            else if (fives >= 0.5)
            {
                container.transform.Find("HalfStar" + i).gameObject.SetActive(true);
                container.transform.Find("OffStar" + i).gameObject.SetActive(false);
                container.transform.Find("FullStar" + i).gameObject.SetActive(false);
            }
            else
            {
                container.transform.Find("HalfStar" + i).gameObject.SetActive(false);
                container.transform.Find("OffStar" + i).gameObject.SetActive(true);
                container.transform.Find("FullStar" + i).gameObject.SetActive(false);
            }
            // The decrement runs after every slot, so once the score falls below 0.5 all the
            // remaining slots show OffStar.
            fives--;
        }
    }

    //CAREER MODE
    public void drawJobOfferSquad(GameObject panel, int clubID)
    {
        // Adds five player rows under the panel, cloned from its PlayerRow template, for the
        // highest-rated players of the club.
        var templateButton = panel.transform.Find("PlayerRow").gameObject;
        // The template is switched on before cloning so that the clones are created active, and it
        // is hidden again at the end, leaving only the clones visible.
        templateButton.SetActive(true);
        List<int> players = Club.GetPlayers(clubID);
        // The sorted result is read by index, and each Key is a player ID; the loop reads the
        // first five entries.
        var keyValuePair = SquadList.SortSquadByRating(players, false);

        for (int i = 0; i < 5; i++)
        {
            // variable hack to avoid closure
            var playerID = keyValuePair[i].Key;

            // Passing false for worldPositionStays keeps the template's local layout under the
            // panel, and the scale is then copied over.
            var playerBtn = GameObject.Instantiate(templateButton, panel.transform, false);
            playerBtn.transform.localScale = templateButton.transform.localScale;

            // The current game date is needed because Player.GetValue is given a date when it
            // works out the value shown in the row.
            DateTime currentDate = Game.instance.CurrentDate;

            // The position colour is used both for the row's background image and for the position
            // label's text.
            Color color = Player.GetPositionColour(playerID);

            //assign background color
            playerBtn.transform.Find("Image").GetComponent<Image>().color = color;

            //assign position and font colors
            playerBtn.transform.Find("Pos").GetComponent<Text>().color = color;
            playerBtn.transform.Find("Pos").GetComponent<Text>().text = Helpers.GetPlayerPositionString(Player.GetPosition(playerID));

            playerBtn.transform.Find("Name").GetComponent<Text>().text = Player.GetName(playerID);
            // The player value is cast to int before Helpers.GetValueText formats it for display.
            playerBtn.transform.Find("Value").GetComponent<Text>().text = Helpers.GetValueText((int)Player.GetValue(playerID, false, currentDate), true);
        }

        templateButton.SetActive(false);
    }
 
    /// <summary>
    /// Shows the job offers that come after the user's club sacks them, choosing between one and
    /// three clubs with a lower average rating, and gives the choice of accepting one of them or
    /// exiting the game.
    /// </summary>
    public void showSackedJobOffersModal() 
    {  
        //<ClubName>has sacked you
        string inboxMsg = Translation.GetText("msg-sacked-title");
        // The translated title holds a "Club Name" placeholder that is filled with the name of the
        // user's current club.
        string title = Translation.TemplateReplace(inboxMsg, new Dictionary<string, string>()
        { { "Club Name", Club.GetName(Game.GetCurrentUserClubID()) } }
        );

        var modalPrefab = Resources.Load<GameObject>("Modals/JobOffersModal");
        var modal = DisplayModal(modalPrefab, title);

        if (modal == null)
        {
            return;
        }

        // The current club is looked up through ManagedClub indexed by the current user, and its
        // average rating is the limit that candidate clubs must fall below.
        double currentClubRating = Club.GetAverageRating(Game.instance.ManagedClub[Game.instance.g_currUser].ClubID);

        List<int> newClubs = new List<int>();

        List<int> chosenCountries = Game.instance.ChosenCountries;
        // Clubs that are keys in the manager's career history cannot offer a job, so they are left
        // out of the candidates.
        List<int> cannotApply = Game.instance.ManagedProfile.CareerHistory.Keys.ToList();

        //for each selected association get the list of clubs with a lower average rating than the current club
        foreach (int assocationID in chosenCountries)
        {
            // Candidates are taken only from the associations in ChosenCountries, scanning every
            // club of each one.
            List<int> clubsInCountry = Association.GetClubList(assocationID);
            foreach (int clubID in clubsInCountry)
            {
                int a = Club.GetAverageRating(clubID);
                // The comparison is strict, so a club with the same average rating as the current
                // club is never offered.
                if (currentClubRating > a && !cannotApply.Contains(clubID))
                {
                    newClubs.Add(clubID);
                }
            }
        }

        //Remove current user club
        newClubs.Remove(Game.instance.ManagedClub[Game.instance.g_currUser].ClubID);

        //make sure our newClubs list is not empty, add lowest rated top division in managed country if so 
        if (newClubs.Count == 0)
        {
            // When no club qualifies, one fallback offer is chosen from the managed country.
            // lowestRating starts at 100 and ties are accepted with <=, so among clubs with equal
            // ratings the last one in the list wins.
            int lowestClub = 0;
            int lowestRating = 100;
            int temp = 0;

            //find the lowest rated club in the managed association, other than the current user club
            List<int> managedCountryClubs = Association.GetClubList(Game.instance.ManagedCountry);
            managedCountryClubs.Remove(Game.instance.ManagedClub[Game.instance.g_currUser].ClubID);
            foreach (int clubID in managedCountryClubs)
            {
                // The fallback ranks clubs by their top-fifteen team rating, not by the average
                // rating used in the main filter.
                temp = Club.GetTopFifteenTeamRating(clubID);
                if (temp <= lowestRating)
                {
                    lowestRating = temp;
                    lowestClub = clubID;
                }
            }
            newClubs.Add(lowestClub);
        }

        // Randomly choose the first club
        int newClub1 = newClubs[Game.instance.Random.GetRand(newClubs.Count - 1)];
        // Removing the chosen club keeps the second and third picks from repeating it.
        newClubs.Remove(newClub1);

        // FIRST CLUB
        modal.transform.Find("BottomPanel/JobOffer1/TitleBox/Title").GetComponent<Text>().text = Club.GetName(newClub1);
        // The club ID is narrowed to short for Club.GetLeagueDataId.
        modal.transform.Find("BottomPanel/JobOffer1/Pos/League").GetComponent<Text>().text = LeagueData.GetName(Club.GetLeagueDataId(((short)newClub1)));
        // The league position is shown as an ordinal inside brackets next to the league name.
        modal.transform.Find("BottomPanel/JobOffer1/Pos/Pos").GetComponent<Text>().text = "(" + Helpers.GetOrdinalString(Club.GetLeaguePosition(newClub1)) + ")";
        string img = Game.instance.g_ClubData[newClub1].LogoFilename;
        // The club logo is loaded by a coroutine on this controller, so the image can appear after
        // the rest of the panel has been filled.
        StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(img), img, modal.transform.Find("BottomPanel/JobOffer1/Image").GetComponent<Image>(), Game.instance.cachedClubImages, "SM2018_club_image_cache"));

        //draw heading and star rating
        calculateStarRating(modal.transform.Find("BottomPanel/JobOffer1/Rating").gameObject, newClub1);
        modal.transform.Find("BottomPanel/JobOffer1/SquadList/TitleBox (1)/Title").GetComponent<Text>().text = Translation.GetText("top-players");

        //populate squad list
        drawJobOfferSquad(modal.transform.Find("BottomPanel/JobOffer1/SquadList").gameObject, newClub1);
        
        modal.transform.Find("BottomPanel/JobOffer1/Button/Text").GetComponent<Text>().text = Translation.GetText("accept-offer");
        // Old listeners are cleared first, so the Accept button only ever takes the club shown in
        // this panel.
        modal.transform.Find("BottomPanel/JobOffer1/Button").GetComponent<Button>().onClick.RemoveAllListeners();
        modal.transform.Find("BottomPanel/JobOffer1/Button").GetComponent<Button>().onClick.AddListener(delegate
        {
            // Accepting passes both the new club and the club the user is leaving to
            // Game.instance.TakeJobOffer.
            Game.instance.TakeJobOffer(newClub1, Game.GetCurrentUserClubID());
        });

        // Collects the offered club names, separated by commas, for the message text filled in
        // further down.
        string offers = Club.GetName(newClub1);

        // SECOND OFFER
        if (newClubs.Count > 0)
        {
            // Follows the same steps as the first offer, and its name is added to the offers text
            // before the club is taken out of the list.
            int newClub2 = newClubs[Game.instance.Random.GetRand(newClubs.Count - 1)];
            offers = offers + ", " + Club.GetName(newClub2);
            newClubs.Remove(newClub2);
            modal.transform.Find("BottomPanel/JobOffer2/TitleBox/Title").GetComponent<Text>().text = Club.GetName(newClub2);
            modal.transform.Find("BottomPanel/JobOffer2/Pos/League").GetComponent<Text>().text = LeagueData.GetName(Club.GetLeagueDataId(((short)newClub2)));
            modal.transform.Find("BottomPanel/JobOffer2/Pos/Pos").GetComponent<Text>().text = "(" + Helpers.GetOrdinalString(Club.GetLeaguePosition(newClub2)) + ")";
            img = Game.instance.g_ClubData[newClub2].LogoFilename;
            StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(img), img, modal.transform.Find("BottomPanel/JobOffer2/Image").GetComponent<Image>(), Game.instance.cachedClubImages, "SM2018_club_image_cache"));
            calculateStarRating(modal.transform.Find("BottomPanel/JobOffer2/Rating").gameObject, newClub2);
            modal.transform.Find("BottomPanel/JobOffer2/SquadList/TitleBox (1)/Title").GetComponent<Text>().text = Translation.GetText("top-players");
            drawJobOfferSquad(modal.transform.Find("BottomPanel/JobOffer2/SquadList").gameObject, newClub2);
            modal.transform.Find("BottomPanel/JobOffer2/Button/Text").GetComponent<Text>().text = Translation.GetText("accept-offer");
            modal.transform.Find("BottomPanel/JobOffer2/Button").GetComponent<Button>().onClick.RemoveAllListeners();
            modal.transform.Find("BottomPanel/JobOffer2/Button").GetComponent<Button>().onClick.AddListener(delegate
            {
                Game.instance.TakeJobOffer(newClub2, Game.GetCurrentUserClubID());
            });
        } else
        {
            modal.transform.Find("BottomPanel/JobOffer2").gameObject.SetActive(false);
        }

        // THIRD OFFER
        if (newClubs.Count > 0)
        {
            // Fills the third panel in the same way as the first two, though here the squad list
            // is drawn before the logo and stars.
            int newClub3 = newClubs[Game.instance.Random.GetRand(newClubs.Count - 1)];
            newClubs.Remove(newClub3);
            offers = offers + ", " + Club.GetName(newClub3);
            modal.transform.Find("BottomPanel/JobOffer3/TitleBox/Title").GetComponent<Text>().text = Club.GetName(newClub3);
            modal.transform.Find("BottomPanel/JobOffer3/Pos/League").GetComponent<Text>().text = LeagueData.GetName(Club.GetLeagueDataId(((short)newClub3)));
            modal.transform.Find("BottomPanel/JobOffer3/Pos/Pos").GetComponent<Text>().text = "(" + Helpers.GetOrdinalString(Club.GetLeaguePosition(newClub3)) + ")";
            modal.transform.Find("BottomPanel/JobOffer3/SquadList/TitleBox (1)/Title").GetComponent<Text>().text = Translation.GetText("top-players");
            drawJobOfferSquad(modal.transform.Find("BottomPanel/JobOffer3/SquadList").gameObject, newClub3);
            img = Game.instance.g_ClubData[newClub3].LogoFilename;
            StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(img), img, modal.transform.Find("BottomPanel/JobOffer3/Image").GetComponent<Image>(), Game.instance.cachedClubImages, "SM2018_club_image_cache"));
            calculateStarRating(modal.transform.Find("BottomPanel/JobOffer3/Rating").gameObject, newClub3);
            modal.transform.Find("BottomPanel/JobOffer3/Button/Text").GetComponent<Text>().text = Translation.GetText("accept-offer");
            modal.transform.Find("BottomPanel/JobOffer3/Button").GetComponent<Button>().onClick.RemoveAllListeners();
            modal.transform.Find("BottomPanel/JobOffer3/Button").GetComponent<Button>().onClick.AddListener(delegate
            {
                Game.instance.TakeJobOffer(newClub3, Game.GetCurrentUserClubID());
            });
        } else
        {
            modal.transform.Find("BottomPanel/JobOffer3").gameObject.SetActive(false);
        }

        // Set message text
        modal.transform.Find("BottomPanel/Message/Title (1)").GetComponent<Text>().text = Translation.GetText("msg-sacked-1-1");
        string jobOfferTxt = Translation.GetText("msg-job-offer-1-1");
        // The "Club Name" placeholder here takes the whole comma-separated list, for example "A,
        // B, C" when three offers were drawn.
        string offerText = Translation.TemplateReplace(jobOfferTxt, new Dictionary<string, string>()
        { { "Club Name", offers} }
        );
        modal.transform.Find("BottomPanel/Message1/Title (1)").GetComponent<Text>().text = offerText;

        modal.transform.Find("BottomPanel/ExitButton/Text").GetComponent<Text>().text = Translation.GetText("exit");
        // In this modal the exit button leaves the game through ModalController.Instance(), so a
        // sacked manager either takes an offer or quits.
        modal.transform.Find("BottomPanel/ExitButton").GetComponent<Button>().onClick.AddListener(delegate {
            ModalController.Instance().ExitGame();
        });
    }

    /// <summary>
    /// Offers one job at a club whose average rating is above the current club's but less than
    /// ManagerLevel points above it. With a current rating of 70 and ManagerLevel 5, clubs rated 71
    /// to 74 qualify.
    /// </summary>
    public void showJobOffersModal()
    {
        var modalPrefab = Resources.Load<GameObject>("Modals/JobOffersModal");
        var modal = DisplayModal(modalPrefab, Translation.GetText("msg-job-offer-title"));

        if (modal == null)
        {
            return;
        }

        // The current club's average rating is the lower bound, and the same value plus
        // ManagerLevel is the upper bound for candidates.
        double currentClubRating = Club.GetAverageRating(Game.instance.ManagedClub[Game.instance.g_currUser].ClubID);

        List<int> newClubs = new List<int>();

        List<int> chosenCountries = Game.instance.ChosenCountries;
        // Clubs already in the manager's career history are left out here too.
        List<int> cannotApply = Game.instance.ManagedProfile.CareerHistory.Keys.ToList();

        //for each selected association get the list of clubs with a higher average rating than the current club
        foreach (int assocationID in chosenCountries)
        {
            List<int> clubsInCountry = Association.GetClubList(assocationID);
            foreach (int clubID in clubsInCountry)
            {
                int a = Club.GetAverageRating(clubID);
                if (a > currentClubRating && a < currentClubRating + Game.instance.ManagerLevel && !cannotApply.Contains(clubID))
                {
                    newClubs.Add(clubID);
                }
            }
        }

        //Remove current user club
        newClubs.Remove(Game.instance.ManagedClub[Game.instance.g_currUser].ClubID);

        // Only one offer is made even when there are several candidates; with none, the modal is
        // closed again right after DisplayModal has shown it.
        if (newClubs.Count > 0)
        {
            //pick a random club from the list
            int newClub1 = newClubs[Game.instance.Random.GetRand(newClubs.Count - 1)];
            modal.transform.Find("BottomPanel/JobOffer1/TitleBox/Title").GetComponent<Text>().text = Club.GetName(newClub1);
            modal.transform.Find("BottomPanel/JobOffer1/Pos/League").GetComponent<Text>().text = LeagueData.GetName(Club.GetLeagueDataId(((short)newClub1)));
            modal.transform.Find("BottomPanel/JobOffer1/Pos/Pos").GetComponent<Text>().text = "(" + Helpers.GetOrdinalString(Club.GetLeaguePosition(newClub1)) + ")";
            string img = Game.instance.g_ClubData[newClub1].LogoFilename;
            StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(img), img, modal.transform.Find("BottomPanel/JobOffer1/Image").GetComponent<Image>(), Game.instance.cachedClubImages, "SM2018_club_image_cache"));

            //draw star rating
            calculateStarRating(modal.transform.Find("BottomPanel/JobOffer1/Rating").gameObject, newClub1);

            //draw job offer squad
            drawJobOfferSquad(modal.transform.Find("BottomPanel/JobOffer1/SquadList").gameObject, newClub1);
            // In this modal the squad heading is set after the rows are drawn, while the sacked
            // modal sets it before.
            modal.transform.Find("BottomPanel/JobOffer1/SquadList/TitleBox (1)/Title").GetComponent<Text>().text = Translation.GetText("top-players");

            modal.transform.Find("BottomPanel/JobOffer1/Button/Text").GetComponent<Text>().text = Translation.GetText("accept-offer");
            modal.transform.Find("BottomPanel/JobOffer1/Button").GetComponent<Button>().onClick.RemoveAllListeners();
            modal.transform.Find("BottomPanel/JobOffer1/Button").GetComponent<Button>().onClick.AddListener(delegate
            {
                Game.instance.TakeJobOffer(newClub1, Game.GetCurrentUserClubID());
            });

            // Hiding the second and third panels leaves the first offer as the only one on screen.
            modal.transform.Find("BottomPanel/JobOffer2").gameObject.SetActive(false);
            modal.transform.Find("BottomPanel/JobOffer3").gameObject.SetActive(false);

            // Set message text
            modal.transform.Find("BottomPanel/Message1").gameObject.SetActive(false);

            string jobOfferTxt = Translation.GetText("msg-job-offer-1-1");
            string messageText1 = Translation.TemplateReplace(jobOfferTxt, new Dictionary<string, string>()
            { { "Club Name", Club.GetName(newClub1)} }
            );
            modal.transform.Find("BottomPanel/Message/Title (1)").GetComponent<Text>().text = messageText1;

            // The exit button is relabelled as a reject button and rejects this club's offer
            // instead of quitting the game.
            modal.transform.Find("BottomPanel/ExitButton/Text").GetComponent<Text>().text = Translation.GetText("reject-offer");
            modal.transform.Find("BottomPanel/ExitButton").GetComponent<Button>().onClick.AddListener(delegate
            {
                rejectJobOffer(newClub1);
            });
        } else
        {
            // Reached when no club falls inside the rating window, so the user gets no offer.
            ModalController.Instance().CloseModal();
        }
    }

    /// <summary>
    /// Closes the modal, adds an inbox message of type 11 that carries the rejected club's ID, and
    /// redraws the inbox so the new message shows straight away.
    /// </summary>
    public void rejectJobOffer(int ClubID)
    {
        this.CloseModal();
        Messages.Add(11, new object[] { ClubID });
        UI.GetInstance().inboxScreen.DrawInbox();
    }

    //PLAYER SEARCH SCREEN
    public void ShowPlayerRatingModal(int minVal, int maxVal) 
    {
        // Lets the user choose a minimum and maximum player rating with two sliders, starting from
        // the range passed in.
        var modalPrefab = Resources.Load<GameObject>("Modals/PlayerRatingModal");
        var modal = DisplayModal(modalPrefab, Translation.GetText("Squad-Rating"));

        if (modal == null)
        {
            return;
        }

        // CONFIRM BUTTON
        var confirmBtn = modal.transform.Find("BottomPanel/Content/ConfirmBtn");
        // Only the confirm button gets a listener; closing the modal through it is what commits
        // the range.
        var confirmBtnController = confirmBtn.GetComponent<Button>();

        var withdrawBtn = modal.transform.Find("BottomPanel/Content/WithdrawBtn");
        var withdrawBtnController = withdrawBtn.GetComponent<Button>();

        //rating range slider modal
        var minSlider = modal.transform.Find("BottomPanel/Content/MinRatingSlider");
        var maxSlider = modal.transform.Find("BottomPanel/Content/MaxRatingSlider");
        var minText = modal.transform.Find("BottomPanel/Content/MinRatingText");
        var maxText = modal.transform.Find("BottomPanel/Content/MaxRatingText");

        var minSliderController = minSlider.GetComponent<Slider>();
        var maxSliderController = maxSlider.GetComponent<Slider>();

        var minTextController = minText.GetComponent<Text>();
        var maxTextController = maxText.GetComponent<Text>();

        // The starting values are set before any listener is added, so they do not fire the
        // handlers, and the labels are filled by hand on the next lines.
        minSliderController.value = minVal;
        maxSliderController.value = maxVal;

        minTextController.text = minSliderController.value.ToString();
        maxTextController.text = maxSliderController.value.ToString();

        // When the min slider passes the max, the max is pulled up to match. Setting Slider.value
        // fires the max slider's own handler, which updates its label; there the check is false,
        // so the handlers do not keep calling each other.
        minSliderController.onValueChanged.AddListener(delegate (float a) {
            if (minSliderController.value > maxSliderController.value)
            {
                maxSliderController.value = minSliderController.value;
            }
            minTextController.text = minSliderController.value.ToString();
        });

        // Mirrors the min handler: dragging the max below the min pushes the min down with it, so
        // min never ends up above max.
        maxSliderController.onValueChanged.AddListener(delegate (float a) {
            if (maxSliderController.value < minSliderController.value)
            {
                minSliderController.value = maxSliderController.value;
            }
            maxTextController.text = maxSliderController.value.ToString();
        });

        confirmBtnController.onClick.AddListener(delegate {
            // Slider values are floats and are truncated to int before being stored as the rating
            // range.
            ClubSearchScreen.SetRatingToSearch((int)minSliderController.value,(int)maxSliderController.value);
            CloseModal();
        });
    }

    /// <summary>
    /// Age range picker that works like the rating modal, but loads a separate prefab on desktop
    /// and sets its slider titles and confirm label from translations.
    /// </summary>
    public void ShowPlayerAgeModal(int minVal, int maxVal)
    {
        GameObject modalPrefab = null;
        if (Game.isDesktop)
        {
            modalPrefab = Resources.Load<GameObject>("PlayerAgeModal_Desktop");
        }
        else
        {
            modalPrefab = Resources.Load<GameObject>("Modals/PlayerAgeModal");
        }
        var modal = DisplayModal(modalPrefab, Translation.GetText("Squad-Age"));

        if (modal == null)
        {
            return;
        }

        // CONFIRM BUTTON
        var confirmBtn = modal.transform.Find("BottomPanel/Content/ConfirmBtn");
        var confirmBtnController = confirmBtn.GetComponent<Button>();

        //rating range slider modal
        var minSlider = modal.transform.Find("BottomPanel/Content/MinAgeSlider");
        var maxSlider = modal.transform.Find("BottomPanel/Content/MaxAgeSlider");
        var minText = modal.transform.Find("BottomPanel/Content/MinAgeText");
        var maxText = modal.transform.Find("BottomPanel/Content/MaxAgeText");

        // Each title is built from two translated words joined by a space, for example the "max"
        // text followed by the "Squad-Age" text.
        modal.transform.Find("BottomPanel/Content/MaxAgeTitle").GetComponent<Text>().text = Translation.GetText("max") + " " + Translation.GetText("Squad-Age");
        modal.transform.Find("BottomPanel/Content/MinAgeTitle").GetComponent<Text>().text = Translation.GetText("min") + " " + Translation.GetText("Squad-Age");
        confirmBtn.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("confirm");

        var minSliderController = minSlider.GetComponent<Slider>();
        var maxSliderController = maxSlider.GetComponent<Slider>();

        var minTextController = minText.GetComponent<Text>();
        var maxTextController = maxText.GetComponent<Text>();

        minSliderController.value = minVal;
        maxSliderController.value = maxVal;

        minTextController.text = minSliderController.value.ToString();
        maxTextController.text = maxSliderController.value.ToString();

        // The age slider keeps min at or below max in the same way, and a value of exactly 35 is
        // shown as "35+".
        minSliderController.onValueChanged.AddListener(delegate (float a) {
            if (minSliderController.value > maxSliderController.value)
            {
                maxSliderController.value = minSliderController.value;
            }
            // The "+" suffix is added only when the slider changes, since the starting labels are
            // set with plain numbers.
            minTextController.text = minSliderController.value == 35 ? minSliderController.value.ToString() + "+" : minSliderController.value.ToString();
        });

        maxSliderController.onValueChanged.AddListener(delegate (float a) {
            if (maxSliderController.value < minSliderController.value)
            {
                minSliderController.value = maxSliderController.value;
            }
            maxTextController.text = maxSliderController.value == 35 ? maxSliderController.value.ToString() + "+" : maxSliderController.value.ToString(); 
        });

        confirmBtnController.onClick.AddListener(delegate {
            // The confirmed ages are truncated to int and stored for the search before the modal
            // closes.
            ClubSearchScreen.SetAgeToSearch((int)minSliderController.value, (int)maxSliderController.value);
            CloseModal();
        });
    }

    /// <summary>
    /// Value range picker whose sliders work in thousands: the labels and the search range are the
    /// slider value times 1000.
    /// </summary>
    public void ShowPlayerValueModal(int minVal, int maxVal)
    {
        GameObject modalPrefab = null;
        if (Game.isDesktop)
        {
            modalPrefab = Resources.Load<GameObject>("PlayerValueModal_Desktop");
        }
        else
        {
            modalPrefab = Resources.Load<GameObject>("Modals/PlayerValueModal");
        }
        // The modal title and both slider titles use the "Squad-Value" translation.
        var modal = DisplayModal(modalPrefab, Translation.GetText("Squad-Value"));

        if (modal == null)
        {
            return;
        }

        // CONFIRM BUTTON
        var confirmBtn = modal.transform.Find("BottomPanel/Content/ConfirmBtn");
        var confirmBtnController = confirmBtn.GetComponent<Button>();

        //rating range slider modal
        var minSlider = modal.transform.Find("BottomPanel/Content/MinValueSlider");
        var maxSlider = modal.transform.Find("BottomPanel/Content/MaxValueSlider");
        var minText = modal.transform.Find("BottomPanel/Content/MinValueText");
        var maxText = modal.transform.Find("BottomPanel/Content/MaxValueText");

        modal.transform.Find("BottomPanel/Content/MaxValueTitle").GetComponent<Text>().text = Translation.GetText("max") + " " + Translation.GetText("Squad-Value");
        modal.transform.Find("BottomPanel/Content/MinValueTitle").GetComponent<Text>().text = Translation.GetText("min") + " " + Translation.GetText("Squad-Value");
        confirmBtn.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("confirm");

        var minSliderController = minSlider.GetComponent<Slider>();
        var maxSliderController = maxSlider.GetComponent<Slider>();

        var minTextController = minText.GetComponent<Text>();
        var maxTextController = maxText.GetComponent<Text>();

        minSliderController.value = minVal;
        maxSliderController.value = maxVal;

        // A slider value of 2500 is formatted as 2,500,000 by passing 2500 * 1000 to
        // Helpers.GetValueText.
        minTextController.text = Helpers.GetValueText(minSliderController.value * 1000,true);
        maxTextController.text = Helpers.GetValueText(maxSliderController.value * 1000, true);

        FinanceScreen localFinScreen = new FinanceScreen();
        // Keeps min at or below max as in the other range modals; a slider value of 99999 gets a
        // "+" after the formatted amount.
        minSliderController.onValueChanged.AddListener(delegate (float a) {
            if (minSliderController.value > maxSliderController.value)
            {
                maxSliderController.value = minSliderController.value;
            }
            minTextController.text = minSliderController.value==99999 ? Helpers.GetValueText(minSliderController.value*1000, true) + "+" : Helpers.GetValueText(minSliderController.value*1000, true);
        });

        maxSliderController.onValueChanged.AddListener(delegate (float a) {
            if (maxSliderController.value < minSliderController.value)
            {
                minSliderController.value = maxSliderController.value;
            }
            maxTextController.text = maxSliderController.value==99999 ? Helpers.GetValueText(maxSliderController.value*1000, true) + "+" :  Helpers.GetValueText(maxSliderController.value*1000, true);
        });

        confirmBtnController.onClick.AddListener(delegate {
            // The cast applies before the multiply, so the value is truncated first and then
            // scaled; 99999 becomes 99,999,000, which still fits in an int.
            ClubSearchScreen.SetValueToSearch((int)minSliderController.value*1000, (int)maxSliderController.value*1000);
            CloseModal();
        });


    }
}
