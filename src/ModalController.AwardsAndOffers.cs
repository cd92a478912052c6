/*
 * Builds and fills the award and offer modals: a team of the season and team of the month shown on
 * a pitch, an update prompt, a limited-time shop offer with a countdown, a manager-points toast
 * and a cross-promotion prompt. Most show methods load a prefab from Resources, pass it with a
 * title to DisplayModal, return if that gives null, then look up children by path to set text,
 * sprites and click listeners. Both team views map position keys to pitch slots, start coroutines
 * that load club logos, and link each shirt to ShowPlayerProfileModal. The month view calls itself
 * again from its back and forward buttons and reuses the modal that is already open. The offer
 * stores its modal and start date in shared fields, and updateLimitedTimeCountdown reads them.
 */
#define DEBUG
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public partial class ModalController : MonoBehaviour {

    /// <summary>
    /// Places each player of the season team on a pitch slot, setting the club logo as the shirt
    /// image, the name, a one-decimal rating, and a click that opens that player's profile.
    /// </summary>
    public void showTeamOfTheSeason(BestTeamDictionary team) {

        DateTime date = Game.instance.CurrentDate;
        GameObject prefab = Resources.Load<GameObject>("Modals/TeamOfTheSeasonModal");
        GameObject modal = DisplayModal(prefab, Translation.GetText("string-msg-team-of-season-title"));
        if (modal == null) return;

        GameObject pitch = modal.transform.Find("BottomPanel/Pitch").gameObject;
        GameObject shirt;

        // Unity names instantiated prefabs with a "(Clone)" suffix, so the modal root is looked up
        // by that name.
        GameObject bigScreenCanvas = GameObject.Find("TeamOfTheSeasonModal(Clone)");


        GameObject close = GameObject.Find("TeamOfTheSeasonModal(Clone)/TopPanel/CloseBtn");

        GameObject statsView = GameObject.Find("leagueTablesScreen/Headings/StatsViewsContent");


        // Offsets are relative to the anchors, so this moves the left and right edges in by 600
        // units and the top and bottom edges in by 300, leaving a smaller centred panel on
        // desktop.
        if (Game.isDesktop) {
            RectTransform rectTransform = GameObject.Find("TeamOfTheSeasonModal(Clone)").GetComponent<RectTransform>();
            rectTransform.offsetMax = new Vector2(-600f, -300f);
            rectTransform.offsetMin = new Vector2(600f, 300f);


        }


        // statsView is looked up once when the modal opens, so the listener hides whatever object
        // was found then, or does nothing if none was found.
        close.GetComponent<Button>().onClick.AddListener(() => {
            if (statsView != null) {
                statsView.SetActive(false);
            }
        });

        // A click on the modal root calls CloseModal only while a player profile card exists.
        bigScreenCanvas.GetComponent<Button>().onClick.AddListener(() => {
            if (GameObject.Find("PlayerProfileModalCard(Clone)")) {
                CloseModal();
            }
        });





        // Each known position key resets the slot index, so key order does not matter: gk takes
        // child 0, defenders start at 1, midfielders at 5 and forwards at 9. For example, four
        // defenders fill children 1 to 4. An unknown key keeps counting on from the previous
        // index.
        int i = 0;
        foreach (string pos in team.List.Keys) {
            if (pos == "gk") {
                i = 0;
            }
            else if (pos == "def") {
                i = 1;
            }
            else if (pos == "mid") {
                i = 5;
            }
            else if (pos == "forward") {
                i = 9;
            }
            for (int ind = 0; ind < team.List[pos].Count(); ind++) {
                // These locals are declared inside the loop body, so each click lambda below
                // captures its own playerID.
                int playerID = team.List[pos].List[ind].playerID;
                int clubID = team.List[pos].List[ind].clubID;
                shirt = pitch.transform.GetChild(i).gameObject;

                shirt.transform.Find("PlayerShirt/Text").gameObject.SetActive(false);
                // Load team logo
                string filename = Game.instance.g_ClubData[clubID].LogoFilename;
                // Runs as a coroutine on this controller, so the logo arrives over later frames
                // and is drawn into the shirt's own Image.
                StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(filename), 
                                                       filename, 
                                                       shirt.transform.Find("PlayerShirt").GetComponent<Image>(),
                                                       Game.instance.cachedClubImages,
                                                       "SM2018_club_image_cache",
                                                       "https://s3.cn-north-1.amazonaws.com.cn/all-club-imgs/"

                                                      ));

                // Clearing first means a shirt reused by a later fill has only the current
                // player's handler.
                shirt.transform.Find("PlayerShirt/Panel/Text").GetComponent<Button>().onClick.RemoveAllListeners();
                shirt.transform.Find("PlayerShirt/Panel/Text").GetComponent<Button>().onClick.AddListener(() => ShowPlayerProfileModal(playerID));

                shirt.transform.Find("PlayerShirt").GetComponent<Button>().onClick.RemoveAllListeners();
                shirt.transform.Find("PlayerShirt").GetComponent<Button>().onClick.AddListener(() => ShowPlayerProfileModal(playerID));

                shirt.transform.Find("PlayerShirt/Panel/PlayerRating").GetComponent<Image>().color = new Color32(0, 115, 172, 255);

                if (shirt.transform.Find("PlayerShirt/Panel/Text") != null)
                    shirt.transform.Find("PlayerShirt/Panel/Text").GetComponent<Text>().text = Player.GetName(playerID, false);

                if (shirt.transform.Find("PlayerShirt/Panel/PlayerRating/Text") != null)
                    shirt.transform.Find("PlayerShirt/Panel/PlayerRating/Text").GetComponent<Text>().text = team.List[pos].List[ind].playerAvg.ToString("f1");

                // Moves to the next pitch child for the next player in the same position group.
                i++;



            }

        }

    }


    /// <summary>
    /// 检查上个月的数据，当前月份是否有数据，
    /// </summary>
    /// <returns><c>true</c>, if preview to availaible was checked, <c>false</c> otherwise.</returns>
    /// <param name="PreviousToMDate">Previous to M date.</param>
    public bool checkPrevToMAvailable(DateTime PreviousToMDate) {
        bool result = false;
        // Only the month number is used as the key, so the year of the date plays no part. Returns
        // true only when that month has an entry whose team list is not empty.
        int month = PreviousToMDate.Month;
        if (Game.instance.g_TeamOfTheMonth.ContainsKey(month)) {
            if (Game.instance.g_TeamOfTheMonth[month].List.Count > 0) {
                result = true;
            }
        }
        return result;
    }


    /// <summary>
    /// 检查下个月的数据，当前月份是否有数据，
    /// </summary>
    /// <returns><c>true</c>, if next to availaible was checked, <c>false</c> otherwise.</returns>
    /// <param name="nextToMDate">Next to M date.</param>
    public bool checkNextToMAvailable(DateTime nextToMDate) {
        bool result = false;
        // Same test as the previous-month check, applied to the following month's number.
        int month = nextToMDate.Month;
        if (Game.instance.g_TeamOfTheMonth.ContainsKey(month)) {
            if (Game.instance.g_TeamOfTheMonth[month].List.Count > 0) {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// Shows one month's team and wires the back and forward buttons to redraw the same modal with
    /// the neighbouring month's team.
    /// </summary>
    public void showTeamOfTheMonth(BestTeamDictionary team, DateTime previousMonthDate) {


        // Plus or minus one calendar month always lands in the neighbouring month. The day is
        // clamped to the length of that month, for example 31 March minus one month is 28 or 29
        // February. Data is then looked up by that month's number.
        DateTime PreviousToMDate = previousMonthDate.AddMonths(-1);
        DateTime nextToMDate = previousMonthDate.AddMonths(1);


        GameObject modal;

        // If the modal for this layout is already open, it is reused and DisplayModal is not
        // called again, so the title is not set here; the button handlers below set it before
        // calling back in.
        if (Game.isDesktop) {

            if (GameObject.Find("OverlayCanvas/ModalPanel(Clone)/TeamoftheMonthModal_Desktop(Clone)") == null) {
                GameObject prefab = Resources.Load<GameObject>("TeamoftheMonthModal_Desktop");
                // The title is the translated heading, a dash, then the full month name and
                // four-digit year in the current culture.
                modal = DisplayModal(prefab, Translation.GetText("string-msg-team-of-month-title") + " - " + previousMonthDate.ToString("MMMM") + " " + previousMonthDate.ToString("yyyy"));

            }
            else {
                modal = GameObject.Find("OverlayCanvas/ModalPanel(Clone)/TeamoftheMonthModal_Desktop(Clone)");
            }

        }
        else {
            if (GameObject.Find("OverlayCanvas/ModalPanel(Clone)/TeamoftheMonthModal(Clone)") == null) {
                GameObject prefab = Resources.Load<GameObject>("Modals/TeamoftheMonthModal");
                modal = DisplayModal(prefab, Translation.GetText("string-msg-team-of-month-title") + " - " + previousMonthDate.ToString("MMMM") + " " + previousMonthDate.ToString("yyyy"));
            }
            else {
                modal = GameObject.Find("OverlayCanvas/ModalPanel(Clone)/TeamoftheMonthModal(Clone)");
            }
        }

        // The top panel holds the title text and the back and forward buttons used below.
        GameObject bottomF;
        if (Game.isDesktop) {
            bottomF = GameObject.Find("TeamoftheMonthModal_Desktop(Clone)/TopPanel").gameObject;
        }
        else {
            bottomF = GameObject.Find("TeamoftheMonthModal(Clone)/TopPanel").gameObject;
        }
        if (modal == null) return;

        GameObject pitch = modal.transform.Find("BottomPanel/Pitch").gameObject;

        GameObject shirt;
        GameObject BigScreenCanvas;
        if (Game.isDesktop) {
            BigScreenCanvas = GameObject.Find("TeamoftheMonthModal_Desktop(Clone)");
        }
        else {
            BigScreenCanvas = GameObject.Find("TeamoftheMonthModal(Clone)");
        }
        GameObject close;
        if (Game.isDesktop) {
            close = GameObject.Find("TeamoftheMonthModal_Desktop(Clone)/TopPanel/CloseBtn");
        }
        else {
            close = GameObject.Find("TeamoftheMonthModal(Clone)/TopPanel/CloseBtn");
        }
        GameObject statsView = GameObject.Find("leagueTablesScreen/Headings/StatsViewsContent");

        Button backward = bottomF.transform.Find("BackBtn").GetComponent<Button>();
        Button forward = bottomF.transform.Find("forwardBtn").GetComponent<Button>();

        // The previous-month button is enabled only when that month has data. Its handler rewrites
        // the title and then calls this method with that month's team and date, which works out
        // the new neighbours and binds both buttons again.
        if (checkPrevToMAvailable(PreviousToMDate)) {
            backward.interactable = true;
            // Removing old handlers keeps one navigation action per click, since each call binds
            // again.
            backward.onClick.RemoveAllListeners();
            backward.onClick.AddListener(() => {
                // The title path differs only by the desktop suffix on the modal name.
                string goalObj = Game.isDesktop ? "OverlayCanvas/ModalPanel(Clone)/TeamoftheMonthModal_Desktop(Clone)/TopPanel/Text" : "OverlayCanvas/ModalPanel(Clone)/TeamoftheMonthModal(Clone)/TopPanel/Text";
                GameObject.Find(goalObj).GetComponent<Text>().text = Translation.GetText("string-msg-team-of-month-title") + " - " + PreviousToMDate.ToString("MMMM") + " " + PreviousToMDate.ToString("yyyy");
                int month = PreviousToMDate.Month;
                showTeamOfTheMonth(Game.instance.g_TeamOfTheMonth[month], PreviousToMDate);
            });
        }
        else {
            // A disabled button keeps any earlier listener, but it cannot be clicked.
            backward.interactable = false;
        }
        if (checkNextToMAvailable(nextToMDate)) {
            forward.interactable = true;
            forward.onClick.RemoveAllListeners();
            forward.onClick.AddListener(() => {
                // Builds the same title path as the back button by adding "_Desktop" to the modal
                // name, or nothing on mobile.
                string goalObj = Game.isDesktop ? "_Desktop" : string.Empty;
                GameObject.Find("OverlayCanvas/ModalPanel(Clone)/TeamoftheMonthModal" + goalObj+ "(Clone)/TopPanel/Text").GetComponent<Text>().text = Translation.GetText("string-msg-team-of-month-title") + " - " + nextToMDate.ToString("MMMM") + " " + nextToMDate.ToString("yyyy");
                int month = nextToMDate.Month;
                showTeamOfTheMonth(Game.instance.g_TeamOfTheMonth[month], nextToMDate);
            });
        }
        else {
            forward.interactable = false;
        }


        // Same close and background behaviour as the season view.
        close.GetComponent<Button>().onClick.AddListener(() => {
            if (statsView != null) {
                statsView.SetActive(false);
            }
        });

        BigScreenCanvas.GetComponent<Button>().onClick.AddListener(() => {
            if (GameObject.Find("PlayerProfileModalCard(Clone)")) {
                CloseModal();
            }
        });

        // Same slot mapping as the season view: gk at 0, defenders from 1, midfielders from 5,
        // forwards from 9.
        int i = 0;
        foreach (string pos in team.List.Keys) {
            if (pos == "gk") {
                i = 0;
            }
            else if (pos == "def") {
                i = 1;
            }
            else if (pos == "mid") {
                i = 5;
            }
            else if (pos == "forward") {
                i = 9;
            }
            for (int ind = 0; ind < team.List[pos].Count(); ind++) {
                int playerID = team.List[pos].List[ind].playerID;
                int clubID = team.List[pos].List[ind].clubID;
                shirt = pitch.transform.GetChild(i).gameObject;

                shirt.transform.Find("PlayerShirt/Text").gameObject.SetActive(false);

                shirt.transform.Find("PlayerShirt/Panel/Text").GetComponent<Button>().onClick.RemoveAllListeners();
                shirt.transform.Find("PlayerShirt/Panel/Text").GetComponent<Button>().onClick.AddListener(() => ShowPlayerProfileModal(playerID));

                shirt.transform.Find("PlayerShirt").GetComponent<Button>().onClick.RemoveAllListeners();
                shirt.transform.Find("PlayerShirt").GetComponent<Button>().onClick.AddListener(() => ShowPlayerProfileModal(playerID));
                // Load team logo
                string filename = Game.instance.g_ClubData[clubID].LogoFilename;
                // The logo loads over later frames into the shirt Image, as in the season view.
                StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(filename),
                                                       filename,
                                                       shirt.transform.Find("PlayerShirt").GetComponent<Image>(),
                                                       Game.instance.cachedClubImages,
                                                       "SM2018_club_image_cache",
                                                       "https://s3.cn-north-1.amazonaws.com.cn/all-club-imgs/"

                                                      ));

                                                         

                // The rating badge gets a fixed blue colour.
                shirt.transform.Find("PlayerShirt/Panel/PlayerRating").GetComponent<Image>().color = new Color32(0, 115, 172, 255);

                if (shirt.transform.Find("PlayerShirt/Panel/Text") != null)
                    shirt.transform.Find("PlayerShirt/Panel/Text").GetComponent<Text>().text = Player.GetName(playerID, false);

                if (shirt.transform.Find("PlayerShirt/Panel/PlayerRating/Text") != null)
                    shirt.transform.Find("PlayerShirt/Panel/PlayerRating/Text").GetComponent<Text>().text = team.List[pos].List[ind].playerAvg.ToString("f1");

                // Next pitch child for the next player in this group.
                i++;



            }

        }

    }

    /// <summary>
    /// Shows an update prompt whose close button is hidden, so its own close button gives no way
    /// out.
    /// </summary>
    public void showUpdateModal() {
        GameObject prefab = Resources.Load<GameObject>("Modals/UpdateModal");
        GameObject modal = DisplayModal(prefab, Translation.GetText("update-title"));
        if (modal == null) return;

        modal.transform.Find("TopPanel/CloseBtn").gameObject.SetActive(false);
        string text = Translation.GetText("update-message");
        modal.transform.Find("BottomPanel/Text").GetComponent<Text>().text = text;

        // For builds whose identifier contains this string, the background sprite is replaced and
        // the update button is hidden.
        if (Application.identifier.Contains("com.jallevik.sm2018")) {
            modal.GetComponent<Image>().sprite = Resources.Load<Sprite>("AppSplashImgs/cs_sm18_splash");
            modal.transform.Find("BottomPanel/UpdateBtn").gameObject.SetActive(false);
        }
        else {

            modal.transform.Find("BottomPanel/UpdateBtn/Text").GetComponent<Text>().text = Translation.GetText("update-button");
            // A store link is attached only on Android and iPhone; on any other platform the
            // button has a label but no action.
            if (Application.platform == RuntimePlatform.Android) {
                modal.transform.Find("BottomPanel/UpdateBtn").GetComponent<Button>().onClick.AddListener(() => {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorneren.soccermanager2018");
                });
            } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                modal.transform.Find("BottomPanel/UpdateBtn").GetComponent<Button>().onClick.AddListener(() => {
                    Application.OpenURL("https://itunes.apple.com/us/app/足球经理2018/id1348747044");
                });
            }

        }
    }

    /// <summary>
    /// Opens the limited-time bundle offer, using the desktop or mobile prefab, and stores the
    /// modal and start date for the countdown.
    /// </summary>
    public void showLimitedTimeOffer(DateTime reg) {
        GameObject prefab;
        if (Game.isDesktop) {
            prefab = Resources.Load<GameObject>("LimitedTimeShopOffer_Desktop");
        }
        else {
            prefab = Resources.Load<GameObject>("Modals/LimitedTimeShopOffer");
        }

        string replaceTextIAP2 = Translation.GetText("special-offer-title");

        string result;
        Dictionary<string, string> tags1 = new Dictionary<string, string>();
        tags1.Add("Gold Management", Translation.GetText("super-bundle"));
        // The title template has its "Gold Management" tag replaced with the translated bundle
        // name.
        result = Translation.TemplateReplace(replaceTextIAP2, tags1);

        limitedTimeModal = DisplayModal(prefab, result);
        if (limitedTimeModal == null) return;

        // RegDate and limitedTimeModal must both be set before updateLimitedTimeCountdown runs
        // below, since it reads both.
        RegDate = reg;
        limitedTimeModalShown = true;

        // Starts the purchase with this product ID and passes the button label object, then closes
        // the modal at once without waiting for the purchase result.
        limitedTimeModal.transform.Find("BottomPanel/BuyButton").GetComponent<Button>().onClick.AddListener(() => {
            Shop.PurchaseInAppProduct("smc_credits_1_0", limitedTimeModal.transform.Find("BottomPanel/BuyButton/Text").gameObject);
            CloseModal();
        });


        updateLimitedTimeCountdown();

        limitedTimeModal.transform.Find("BottomPanel/BuyButton/Text").GetComponent<Text>().text = Translation.GetText("buy-now");
        limitedTimeModal.transform.Find("BottomPanel/Value").GetComponent<Text>().text = "X4 " + Translation.GetText("Squad-Value");
        limitedTimeModal.transform.Find("BottomPanel/Price/Was").GetComponent<Text>().text = Translation.GetText("was");
        limitedTimeModal.transform.Find("BottomPanel/Price/Now").GetComponent<Text>().text = Translation.GetText("now-only");
        limitedTimeModal.transform.Find("BottomPanel/Title").GetComponent<Text>().text = Translation.GetText("special-offer");
        limitedTimeModal.transform.Find("BottomPanel/BundleTitle").GetComponent<Text>().text = Translation.GetText("super-bundle");

        float CashAmount = Game.instance.GetCashAmount(75000000);

        string result1;
        Dictionary<string, string> tags = new Dictionary<string, string>();
        // The club-points line is built from a template whose Number tag becomes "10".
        tags.Add("Number", 10.ToString());

        result1 = Translation.TemplateReplace(Translation.GetText("number-of-club-points"), tags);

        // Three lines: club points, then 1000 credits formatted with a group separator (for
        // example "1,000" in an English culture), then the cash amount as value text.
        string bundleInfo = result1 + Environment.NewLine +
                                                        String.Format("{0:#,###0}", 1000) + " " + Translation.GetText("upgrades-sm-credits") + Environment.NewLine +
                                                        Helpers.GetValueText(CashAmount, true) + " " + Translation.GetText("cash-injection");

        limitedTimeModal.transform.Find("BottomPanel/BundleInfo").GetComponent<Text>().text = bundleInfo;
       
        if (Application.identifier == "com.jallevik.sm2018"){
                       limitedTimeModal.transform.Find("BottomPanel/bundle").GetComponent<Image>().sprite = Resources.Load<Sprite>("ChinaShop/greenBundle3");
        }
        // Store prices are shown only when IsChinaBuild is false and the shop has at least nine
        // entries; the bundle price goes in the old-price field and the credits product price in
        // the new-price field.
        if (!Game.instance.IsChinaBuild) {
            Dictionary<string, string>  shopPrices = Shop.GetShopPrices();
            if (shopPrices != null && shopPrices.Count >= 9) {
                limitedTimeModal.transform.Find("BottomPanel/Price/price").GetComponent<Text>().text = shopPrices["smc_bundle_1"];
                limitedTimeModal.transform.Find("BottomPanel/Price/newprice").GetComponent<Text>().text = shopPrices["smc_credits_1_0"];
            }
        }
    }

    /// <summary>
    /// Tells the server the special offer was bought; the response is handled in
    /// updateShopOfferDateCallBack.
    /// </summary>
    public void updateShopOfferDateAfterPurchase() {

        AjaxRequest request = new AjaxRequest();
        Dictionary<string, string> tagAndValue = new Dictionary<string, string>();
        tagAndValue.Add("action", "boughtSpecialOffer");

        request.Post(tagAndValue, updateShopOfferDateCallBack);
    }

    /// <summary>
    /// The response content is not read: the stored offer date preference is overwritten and the
    /// overview screen is redrawn.
    /// </summary>
    private void updateShopOfferDateCallBack(WWW response) {
        PlayerPrefs.SetString("prefofferdate", "0000-00-00 00:00:00");
        UI.GetInstance().overviewScreen.DrawOverviewScreen(0);

    }

    /// <summary>
    /// Writes the time left in the 24-hour window that starts at RegDate into the offer text as
    /// hours, minutes and seconds.
    /// </summary>
    private void updateLimitedTimeCountdown() {
        currentDateTime = DateTime.UtcNow;

        // Copies RegDate's fields and marks the copy as UTC without converting it, so RegDate is
        // taken to already be UTC.
        DateTime endDateTime = new DateTime(RegDate.Year, RegDate.Month, RegDate.Day, RegDate.Hour, RegDate.Minute, RegDate.Second, DateTimeKind.Utc);

        // Seconds since RegDate minus one day, so the value is negative while inside the window.
        // Example: 3661 seconds after RegDate gives 3661 - 86400 = -82739.
        int diff = (int)(currentDateTime - endDateTime).TotalSeconds - (3600 * 24);

        // Splits the value into parts: 82739 gives 0 days, 22 hours (79200), 58 minutes (3480) and
        // 59 seconds, shown as "22:58:59". Whole days are taken off and are not shown.
        float t = Mathf.Abs(diff);
        float days = Mathf.Floor(t / 86400.0f);
        t -= days * 86400;
        float hours = Mathf.Floor(t / 3600.0f) % 24;
        t -= hours * 3600;
        float minutes = Mathf.Floor(t / 60.0f) % 60;
        t -= minutes * 60;
        float seconds = Mathf.Floor(t % 60);

        limitedTimeModal.transform.Find("BottomPanel/Text").GetComponent<Text>().text = hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
    }

    /// <summary>
    /// Shows a points toast such as "+25" followed by the translated label, unless
    /// DEBUG_TOOLS_PROCESSING is set, and starts a coroutine that calls CloseModal after 2.5
    /// seconds.
    /// </summary>
    public void showXPToast(string reason, int points) {
        if (!Game.instance.DEBUG_TOOLS_PROCESSING) {
            GameObject prefab = Resources.Load<GameObject>("Modals/XPToast");
            GameObject modal = DisplayModal(prefab, Translation.GetText("manager-points"));
            if (modal == null) return;
            modal.transform.Find("Text").GetComponent<Text>().text = "+" + points + " " + Translation.GetText("manager-points");
            StartCoroutine(closeModalAfterTime(modal, 2.5f));
        }
    }

    /// <summary>
    /// Opens the cross-promotion modal with an empty title; its button opens an external page.
    /// </summary>
    public void showCrossPromotionModal() {
        GameObject prefab = Resources.Load<GameObject>("Modals/CrossPromotionModal");
        GameObject modal = DisplayModal(prefab, "");

        modal.transform.Find("BottomPanel/BuyButton/Text").GetComponent<Text>().text = Translation.GetText("play");

        modal.transform.Find("BottomPanel/BuyButton").GetComponent<Button>().onClick.AddListener(() => {
            Application.OpenURL("http://promo-link.example/1s0");
        });
    }

    /// <summary>
    /// WaitForSeconds uses scaled game time, so the delay stretches if the time scale is lowered;
    /// then CloseModal runs.
    /// </summary>
    public IEnumerator closeModalAfterTime(GameObject modal, float delay) {
        yield return new WaitForSeconds(delay);
        CloseModal();
    }



}
