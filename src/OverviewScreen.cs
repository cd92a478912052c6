/*
 * Drives the club overview screen. DrawOverviewScreen picks the desktop or mobile hierarchy and
 * works out which club to show. It then fills the facilities box, next fixture, league table
 * excerpt, inbox and bonus slots, clearing each button's old listeners before wiring a new one.
 * Update re-runs two countdowns about every half second: one for the free bonus pack, measured
 * against a server-adjusted clock, and one for the spotlight or special-offer slot. Fields carry
 * state between the two halves: clubID picks the club for the fixture, table and stats methods,
 * overviewScreen is the root the pack countdown searches, and updateSpecialOffer picks the
 * spotlight timer format.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class OverviewScreen : MonoBehaviour
{

    /// <summary>
    /// Sprites for the facility star rating, set from the Unity Inspector because the fields are
    /// public. PopulateIndividualFacility assigns one of these three to each of five star images.
    /// </summary>
    public UnityEngine.Sprite goldStarImg;
    public UnityEngine.Sprite halfGoldStarImg;
    public UnityEngine.Sprite noStarImg;

    /// <summary>
    /// Root of the currently drawn overview hierarchy. DrawOverviewScreen assigns it, and
    /// updateFreePackCountDown searches under it, so the countdown can only run after a draw has
    /// set this field.
    /// </summary>
    GameObject overviewScreen;

    InboxScreen inboxScreen;

    DateTime currentDateTime;

    /// <summary>
    /// Server-clock timestamps in seconds, built as freePackDate plus 14400 and plus 28800. Once
    /// the clock passes the first, the first ball lights; once it passes the second, both light.
    /// </summary>
    int freePackTimer1 = 0, freePackTimer2 = 0;
    /// <summary>
    /// False means freePackDate was still 0 at the last draw, so the countdown must rebuild both
    /// timers as soon as a non-zero date arrives.
    /// </summary>
    bool freePackTimersInitialised = true;
    /// <summary>
    /// Seconds gathered from frame deltas since the last countdown refresh, used by Update to
    /// throttle the refresh.
    /// </summary>
    float timeSinceLastTimerUpdate = 0f;

    /// <summary>
    /// End point for the spotlight countdown. It is either the special-offer date or the start of
    /// the current hour, and the countdown subtracts one day from the time elapsed since it.
    /// </summary>
    System.DateTime TimerEnd;

    float delta;

    /// <summary>
    /// Working values of the spotlight countdown. delta holds the remaining seconds, and each unit
    /// is taken out of it in turn.
    /// </summary>
    float days, hours, minutes, seconds;

    /// <summary>
    /// Club being displayed. Zero passed to DrawOverviewScreen means the current user's managed
    /// club, whose real ID is then stored here.
    /// </summary>
    private int clubID = 0;
    /// <summary>
    /// Set by the mobile draw when Game.CanHaveSpecialOffer is true. updateSpotlightCountdown reads
    /// it to count down to the offer with hours shown, instead of counting to the next hour.
    /// </summary>
    private bool updateSpecialOffer = false;
    private DateTime regDate;

    void Start()
    {
    }

    /// <summary>
    /// Throttles the countdown refresh to about twice a second. At 60 frames per second the counter
    /// passes 0.5 after about 31 frames, then resets to 0. The frame that triggers the refresh adds
    /// no time, so the real interval is slightly more than half a second.
    /// </summary>
    void Update()
    {
        if (timeSinceLastTimerUpdate > 0.5f)
        {
            // The stored time is refreshed here, although updateSpotlightCountdown reads UtcNow
            // again itself.
            currentDateTime = System.DateTime.UtcNow;
            timeSinceLastTimerUpdate = 0f;
            updateSpotlightCountdown();
            updateFreePackCountDown();
        }
        else
            timeSinceLastTimerUpdate += Time.deltaTime;
    }

    void Awake()
    {
        // Caches the UI component of the scene object named "UI" in the static field, so every
        // instance shares the last one found.
        ui = GameObject.Find("UI").GetComponent<UI>();
        inboxScreen = new InboxScreen();
    }

    /// <summary>
    /// Both platform branches translate the same OVERVIEWSCREEN entry from UI.screens. The mobile
    /// branch also looks up the Facilities button under OverviewContainer3.
    /// </summary>
    public void InitOverviewScreen()
    {
        if (!Game.isDesktop)
        {
            GameObject screen = UI.screens[(int)UI.Screens.OVERVIEWSCREEN];
            Button btn = screen.transform.Find("OverviewContainer3/Facilities").GetComponent<Button>();

            TranslateOverviewScreen(screen);
        }
        else
        {
            GameObject screen = UI.screens[(int)UI.Screens.OVERVIEWSCREEN];
            TranslateOverviewScreen(screen);
        }
    }

    /// <summary>
    /// Writes the fixed header and column labels from translation keys. Desktop and mobile use
    /// different hierarchies, so each branch has its own paths, and a missing path fails at
    /// GetComponent. Static, so it can be called with any screen instance and needs no drawn state.
    /// </summary>
    public static void TranslateOverviewScreen(GameObject screen)
    {
        if (Game.isDesktop)
        {
            screen.transform.Find("LeagueTable/LeagueTitle/Text").GetComponent<Text>().text = Translation.GetText("league-table-title");
            screen.transform.Find("NextFixture/NextFixture/NextFixtureTitle/Text").GetComponent<Text>().text = Translation.GetText("next-fixture");
            screen.transform.Find("OverviewInbox/InboxContainer/InboxTitle/Text").GetComponent<Text>().text = Translation.GetText("inbox");
            screen.transform.Find("Slots/SlotsTitle/Text").GetComponent<Text>().text = Translation.GetText("bonus-title");
            screen.transform.Find("Facilities/Facilities/FacilitiesTitle/Text").GetComponent<Text>().text = Translation.GetText("facilities");

            screen.transform.Find("LeagueTable/LeagueTable/LeagueTableHeader/ClubName").GetComponent<Text>().text = Translation.GetText("club");
            screen.transform.Find("LeagueTable/LeagueTable/LeagueTableHeader/games-played").GetComponent<Text>().text = Translation.GetText("p");
            screen.transform.Find("LeagueTable/LeagueTable/LeagueTableHeader/goal-difference").GetComponent<Text>().text = Translation.GetText("gd");
            screen.transform.Find("LeagueTable/LeagueTable/LeagueTableHeader/points").GetComponent<Text>().text = Translation.GetText("pts");
        }
        else
        {
            screen.transform.Find("OverviewContainer/NextFixture/NextFixtureTitle/Text").GetComponent<Text>().text = Translation.GetText("next-fixture");
            screen.transform.Find("OverviewContainer2/ManagerProfile/NextFixtureTitle/Text").GetComponent<Text>().text = Translation.GetText("manager-profile");
            screen.transform.Find("OverviewContainer2/ManagerProfile/TrophyTitle").GetComponent<Text>().text = Translation.GetText("trophies-won");
            screen.transform.Find("OverviewContainer2/ManagerProfile/winTitle").GetComponent<Text>().text = Translation.GetText("win-percentage");
            screen.transform.Find("OverviewContainer2/LeagueTable/LeagueTableHeader/ClubName").GetComponent<Text>().text = Translation.GetText("club");
            screen.transform.Find("Headers/InboxTab/Text").GetComponent<Text>().text = Translation.GetText("inbox");
            screen.transform.Find("Headers/FacilitiesTab/Text").GetComponent<Text>().text = Translation.GetText("facilities");
            screen.transform.Find("Headers/ChecklistTab/Text").GetComponent<Text>().text = Translation.GetText("checklist");
            screen.transform.Find("OverviewContainer2/LeagueTable/LeagueTableHeader/games-played").GetComponent<Text>().text = Translation.GetText("p");
            screen.transform.Find("OverviewContainer2/LeagueTable/LeagueTableHeader/goal-difference").GetComponent<Text>().text = Translation.GetText("gd");
            screen.transform.Find("OverviewContainer2/LeagueTable/LeagueTableHeader/points").GetComponent<Text>().text = Translation.GetText("pts");
        }
    }

    /// <summary>
    /// Draws the whole overview for one club. With clubid 0 the managed club of the current user is
    /// shown on the "overviewScreen" object and finances are drawn. On mobile any other ID switches
    /// to "unmanagedOverviewScreen" and hides the finances and board confidence boxes. The same
    /// facilities, fixture, table and inbox calls follow in both cases, and all of them read the
    /// clubID field set here.
    /// </summary>
    public void DrawOverviewScreen(int clubid = 0)
    {
        if (Game.isDesktop)
        {
            GameObject thisScreen = UI.GetInstance().gameCanvas;

            clubID = clubid;

            if (clubID == 0)
            {
                overviewScreen = thisScreen.transform.Find("overviewScreen").gameObject;
                // Resolves the placeholder 0 to a real club ID before the fixture and table
                // methods use clubID.
                clubID = Game.instance.ManagedClub[Game.instance.g_currUser].ClubID;
                DrawFinances(overviewScreen);
            }

            DrawFacilitiesBox(overviewScreen);
            DrawNextFixture(overviewScreen);
            DrawLeagueTable(overviewScreen);
            inboxScreen.DrawInboxScreen();

            overviewScreen.transform.Find("Slots/Slot1 (2)/Image/Title").GetComponent<Text>().text = Translation.GetText("spotlight");

            // RemoveAllListeners comes before AddListener because this method runs on every
            // redraw. Without it, each redraw would add another handler and one click would open
            // the shop several times.
            Button btn2 = overviewScreen.transform.Find("Slots/Slot1 (2)").GetComponent<Button>();
            btn2.onClick.RemoveAllListeners();
            btn2.onClick.AddListener(delegate {
                UI.GetInstance().ChangeScreen((int)Screens.ShopScreen, ShopScreen.ScreenTypes.Spotlight);
            });

            DrawFreeBonus(overviewScreen);

            overviewScreen.transform.Find("Slots/Slot2").gameObject.SetActive(false);



        }
        else
        {
            GameObject thisScreen = UI.GetInstance().gameCanvas;

            clubID = clubid;

            if (clubID == 0)
            {
                overviewScreen = thisScreen.transform.Find("overviewScreen").gameObject;
                clubID = Game.instance.ManagedClub[Game.instance.g_currUser].ClubID;
                DrawFinances(overviewScreen);
            }
            else
            {
                overviewScreen = thisScreen.transform.Find("unmanagedOverviewScreen").gameObject;
                overviewScreen.transform.Find("OverviewContainer/Finances").gameObject.SetActive(false);
                overviewScreen.transform.Find("OverviewContainer/Finances/BoardConfidence").gameObject.SetActive(false);
            }
            DrawFacilitiesBox(overviewScreen);
            DrawNextFixture(overviewScreen);
            DrawLeagueTable(overviewScreen);

            inboxScreen.DrawInboxScreen();

            // Reset on every mobile draw so a lapsed offer stops the offer countdown at the next
            // refresh. The desktop branch never sets this field, so there it keeps its previous
            // value, false from the start.
            updateSpecialOffer = false;

            if (Game.CanHaveSpecialOffer() == true)
                updateSpecialOffer = true;


            if (updateSpecialOffer == true)
            {
                // The translated title contains the literal token "Gold Management", which is
                // swapped for the translated super-bundle name. For example, a template "X offer"
                // with the token replaced yields the bundle name in that position.
                string t = Translation.GetText("special-offer-title");
                string title = "";
                var replace = new Dictionary<string, string>{
                        {"Gold Management", Translation.GetText("super-bundle")}
                };
                title = Translation.TemplateReplace(t, replace);
                overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)/Image/Title").GetComponent<Text>().text = title;

                Button btn2 = overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)").GetComponent<Button>();
                btn2.onClick.RemoveAllListeners();

                btn2.onClick.AddListener(delegate {
                    ModalController.Instance().showLimitedTimeOffer(Game.GetSpecialOfferDate());
                });

                // With an offer, the three card images are hidden and the bundle image is shown.
                // The else branch below reverses exactly these four objects, so both states stay
                // consistent across redraws.
                overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)/card").gameObject.SetActive(false);
                overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)/card (2)").gameObject.SetActive(false);
                overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)/card (1)").gameObject.SetActive(false);
                overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)/bundle").gameObject.SetActive(true);

                // For one specific application identifier the bundle image is swapped for a sprite
                // loaded from Resources.
                if (Application.identifier == "com.jallevik.sm2018")
                    overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)/bundle").GetComponent<Image>().sprite = Resources.Load<Sprite>("ChinaShop/greenBundle3");

            }
            else
            {
                overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)/Image/Title").GetComponent<Text>().text = Translation.GetText("spotlight");

                Button btn2 = overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)").GetComponent<Button>();
                btn2.onClick.RemoveAllListeners();
                btn2.onClick.AddListener(delegate {
                    UI.GetInstance().ChangeScreen((int)Screens.ShopScreen, ShopScreen.ScreenTypes.Spotlight);
                });

                overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)/card").gameObject.SetActive(true);
                overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)/card (2)").gameObject.SetActive(true);
                overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)/card (1)").gameObject.SetActive(true);
                overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)/bundle").gameObject.SetActive(false);
            }


            DrawFreeBonus(overviewScreen);
            DrawFreeCash(overviewScreen);

            // The reward-video listener is rewired on each draw, but the slot is then deactivated,
            // so the button stays hidden after this draw.
            overviewScreen.transform.Find("OverviewContainer2/Slots/Slot2").GetComponent<Button>().onClick.RemoveAllListeners();
            overviewScreen.transform.Find("OverviewContainer2/Slots/Slot2").GetComponent<Button>().onClick.AddListener(() => {
                AdsController.Instance.ShowRewardVideo();
            });

            overviewScreen.transform.Find("OverviewContainer2/Slots/Slot2").gameObject.SetActive(false);
        }


        // Shows the cross-promotion modal once per run of the app. The flag is static, so it is
        // shared by all instances. It fires only on mobile builds that are not IsChinaBuild, and
        // only while the club has played exactly one league game.
        if (Club.GetNumberOfLeagueGamesPlayed(clubID) == 1 && !Game.isDesktop && !Game.instance.IsChinaBuild && !hasCrossPlatformBeenShown)
        {
            ModalController.Instance().showCrossPromotionModal();
            hasCrossPlatformBeenShown = true;
        }

    }

    /// <summary>
    /// Labels the free cash slot. When freePackDate is 0 it shows the offline marker, whose path
    /// differs between desktop and mobile. Nothing here hides that marker again when the date is
    /// set.
    /// </summary>
    public void DrawFreeCash(GameObject overviewScreen)
    {
        GameObject freeCash = Game.isDesktop ? overviewScreen.transform.Find("Slots/Slot2").gameObject : overviewScreen.transform.Find("OverviewContainer2/Slots/Slot2").gameObject;
        freeCash.transform.Find("Image/Title").GetComponent<Text>().text = Translation.GetText("free-cash");
        if (Application.identifier == "com.jallevik.sm2018")
            freeCash.transform.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("ChinaShop/greencash1");

        if (Game.instance.freePackDate == 0)
        {
            if (Game.isDesktop)
                freeCash.transform.Find("Image/OfflineImage").gameObject.SetActive(true);
            else
                freeCash.transform.Find("OfflineImage").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Labels the free bonus slot and wires it to the free bonus modal. It resets both balls to the
    /// inactive colour and computes the two pack timers from freePackDate. The countdown then takes
    /// over the slot's state on its next tick.
    /// </summary>
    public void DrawFreeBonus(GameObject overviewScreen)
    {
        GameObject packTime = null;
        if (Game.isDesktop)
            packTime = overviewScreen.transform.Find("Slots/Slot1").gameObject;
        else
            packTime = overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1").gameObject;

        packTime.transform.Find("Image/Title").GetComponent<Text>().text = Translation.GetText("free-bonus");
        packTime.transform.Find("OpenImage/OpenText").GetComponent<Text>().text = Translation.GetText("open");

        Button bt = packTime.GetComponent<Button>();
        bt.onClick.RemoveAllListeners();
        bt.onClick.AddListener(delegate {
            ModalController.Instance().ShowFreeBonusModal();
        });


        packTime.transform.Find("ball").GetComponent<Image>().color = Helpers.HexToColour("7E7E7EFF");
        packTime.transform.Find("ball (1)").GetComponent<Image>().color = Helpers.HexToColour("7E7E7EFF");
        // freePackDate is a server-clock timestamp in seconds. With a date of 1000, the timers are
        // 15400 and 29800.
        freePackTimer1 = Game.instance.freePackDate + 14400;
        freePackTimer2 = Game.instance.freePackDate + 28800;

        // A date of 0 means no pack date is known yet. Clearing the flag lets
        // updateFreePackCountDown compute the timers once the date arrives, without waiting for
        // another draw.
        if (Game.instance.freePackDate == 0)
        {
            freePackTimersInitialised = false;
            packTime.transform.Find("OfflineImage").gameObject.SetActive(true);
        }
        else
        {
            freePackTimersInitialised = true;
        }
    }

    /// <summary>
    /// Called from Update. It picks one of three slot states: offline when no pack date exists,
    /// pack available once the server clock passes the first timer, or waiting with a countdown. It
    /// stores the state in Game.instance.freePackState and sets the balls' pulsing animation to
    /// match.
    /// </summary>
    public void updateFreePackCountDown()
    {
        // Approximates the server clock: local UTC seconds since epochStart, shifted by the stored
        // server offset. This is the same scale as freePackDate, so the two can be compared
        // directly.
        int serverTimeStamp = (int)(DateTime.UtcNow - Game.instance.epochStart).TotalSeconds + Game.instance.serverTimeDifference;

        GameObject packTime = null;

        if (Game.isDesktop)
            packTime = overviewScreen.transform.Find("Slots/Slot1").gameObject;
        else
            packTime = overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1").gameObject;



        // The offline marker is hidden first and shown again only in the freePackDate == 0 branch,
        // so it cannot stay visible after a date arrives.
        packTime.transform.Find("OfflineImage").gameObject.SetActive(false);

        bool pulse0 = false, pulse1 = false;

        // Catches a pack date that arrived after DrawFreeBonus ran with 0. The flag keeps the
        // timers from being recomputed on later ticks.
        if ((Game.instance.freePackDate != 0) && (freePackTimersInitialised == false))
        {
            freePackTimer1 = Game.instance.freePackDate + 14400;
            freePackTimer2 = Game.instance.freePackDate + 28800;
            freePackTimersInitialised = true;
        }


        if (Game.instance.freePackDate == 0)
        {
            Game.instance.freePackState = Game.PackState.Offline;
            packTime.transform.Find("ball (1)").GetComponent<Image>().color = Helpers.HexToColour("7E7E7EFF");
            packTime.transform.Find("ball").GetComponent<Image>().color = Helpers.HexToColour("7E7E7EFF");
            packTime.transform.Find("OfflineImage").gameObject.SetActive(true);
            packTime.transform.Find("OpenImage").gameObject.SetActive(false);
            packTime.transform.Find("Image").gameObject.SetActive(true);
            packTime.transform.Find("Image/hmTimer").gameObject.SetActive(false);
            packTime.transform.Find("Image/sTimer").gameObject.SetActive(false);
        }
        else if (freePackTimer1 < serverTimeStamp)
        {
            //Free pack avaliable

            if (freePackTimer2 < serverTimeStamp)
            {
                packTime.transform.Find("ball (1)").GetComponent<Image>().color = Helpers.HexToColour("E3CC70FF");
                packTime.transform.Find("ball").GetComponent<Image>().color = Helpers.HexToColour("E3CC70FF");
                pulse0 = true;
                pulse1 = true;
            }
            else
            {
                packTime.transform.Find("ball").GetComponent<Image>().color = Helpers.HexToColour("E3CC70FF");
                pulse0 = true;
            }

            Game.instance.freePackState = Game.PackState.PackAvailable;
            packTime.transform.Find("OpenImage").gameObject.SetActive(true);
            packTime.transform.Find("Image").gameObject.SetActive(false);
            packTime.transform.Find("Image/hmTimer").gameObject.SetActive(false);
            packTime.transform.Find("Image/sTimer").gameObject.SetActive(false);
        }
        else
        {
            Game.instance.freePackState = Game.PackState.WaitForNextPack;
            packTime.transform.Find("ball (1)").GetComponent<Image>().color = Helpers.HexToColour("7E7E7EFF");
            packTime.transform.Find("ball").GetComponent<Image>().color = Helpers.HexToColour("7E7E7EFF");

            // The difference is negative here because the first timer is still ahead, so Abs turns
            // it into seconds remaining. Days are taken out but not displayed, since the wait is
            // at most 14400 seconds.
            float delta0 = Mathf.Abs((float)(serverTimeStamp - freePackTimer1));
            float daysF = Mathf.Floor(delta0 / 86400f);
            delta0 -= daysF * 86400f;
            float hoursF = Mathf.Floor((delta0 / 3600f)) % 24;
            delta0 -= hoursF * 3600f;
            float hours = hoursF;
            float minutesF = Mathf.Floor((delta0 / 60.0f)) % 60;
            delta0 -= minutesF * 60f;
            float minutes = minutesF;
            float secondsF = Mathf.Floor((delta0 % 60f));
            float seconds = secondsF;

            packTime.transform.Find("OpenImage").gameObject.SetActive(false);
            packTime.transform.Find("Image").gameObject.SetActive(true);
            packTime.transform.Find("Image/hmTimer").gameObject.SetActive(true);
            packTime.transform.Find("Image/sTimer").gameObject.SetActive(true);
            packTime.transform.Find("Image/sTimer").GetComponent<Text>().text = "." + seconds.ToString("00");
            // Hours use the format "0" with no padding, while minutes and seconds are padded to
            // two digits.
            packTime.transform.Find("Image/hmTimer").GetComponent<Text>().text = hours.ToString("0") + ":" + minutes.ToString("00");
        }

        // Set on every tick so the animator's pulse state always follows the availability computed
        // above.
        packTime.transform.Find("ball").GetComponent<Animator>().SetFloat("Offset", 0.2f);
        packTime.transform.Find("ball").GetComponent<Animator>().SetBool("Pulsing", pulse0);
        packTime.transform.Find("ball (1)").GetComponent<Animator>().SetBool("Pulsing", pulse1);

    }

    /// <summary>
    /// Updates the timer text on the spotlight slot. Without an offer it counts down to the next
    /// full hour as minutes and seconds. With an offer it counts down to one day after the offer
    /// date as hours, minutes and seconds. The updateSpecialOffer flag from the last mobile draw
    /// selects the mode.
    /// </summary>
    public void updateSpotlightCountdown()
    {
        currentDateTime = System.DateTime.UtcNow;

        if (updateSpecialOffer == true)
        {
            // The offer runs for a day from its stored date, as in the offer's own modal.
            regDate = Game.GetSpecialOfferDate();
            // Rebuilds the offer date with second precision and UTC kind, so subtracting it from
            // UtcNow compares like with like.
            TimerEnd = new System.DateTime(regDate.Year, regDate.Month, regDate.Day, regDate.Hour, regDate.Minute, regDate.Second, System.DateTimeKind.Utc);
        }
        else
        {
            // Start of the current UTC hour. Subtracting a full day below still leaves the right
            // minutes and seconds, because the hour count is dropped from the display.
            TimerEnd = new System.DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, currentDateTime.Hour, 0, 0, System.DateTimeKind.Utc);
        }

        // Example without an offer at 14:20:15 UTC: 1215 seconds have passed since 14:00. 1215
        // minus 86400 is -85185, and its absolute value 85185 splits into 23 hours, 39 minutes and
        // 45 seconds. The display shows "39:45", the time left until 15:00.
        int deltaSec = (int)(currentDateTime - TimerEnd).TotalSeconds - 86400;

        delta = Mathf.Abs(deltaSec);

        // With an offer made 3 hours ago, delta is 86400 - 10800 = 75600. That gives 0 days and 21
        // hours, shown as "21:00:00".
        days = Mathf.Floor(delta / 86400f);
        delta -= days * 86400f;
        hours = Mathf.Floor(delta / 3600f) % 24;
        delta -= hours * 3600f;
        minutes = Mathf.Floor((float)(delta / 60.0f)) % 60;
        delta -= minutes * (float)60;
        seconds = Mathf.Floor((float)(delta % 60));

        // The desktop path goes through gameCanvas, and the mobile path goes through the UI
        // instance's overviewScreen rather than this class's field.
        Text timeLeft = Game.isDesktop ? UI.GetInstance().gameCanvas.transform.Find("overviewScreen/Slots/Slot1 (2)/Image/Timer").GetComponent<Text>() : UI.GetInstance().overviewScreen.transform.Find("OverviewContainer2/Slots/Slot1 (2)/Image/Timer").GetComponent<Text>();

        if (updateSpecialOffer == true)
            timeLeft.text = hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
        else
            timeLeft.text = minutes.ToString("00") + ":" + seconds.ToString("00");

    }

    /// <summary>
    /// Fills the four facility rows, each with its own type ID and target screen. On mobile it also
    /// updates the club points count on the facilities tab, then refreshes all facility
    /// notification counts.
    /// </summary>
    public void DrawFacilitiesBox(GameObject overviewScreen)
    {
        GameObject facilitiesList = Game.isDesktop ? overviewScreen.transform.Find("Facilities/Facilities/FacilitiesContainer").gameObject : overviewScreen.transform.Find("OverviewContainer3/Facilities/FacilitiesContainer").gameObject;

        PopulateIndividualFacility(facilitiesList.transform.Find("TrainingContainer").gameObject, (int)Facilities.FacilitiesTypeId.Training, (int)Screens.TrainingFacilities);
        PopulateIndividualFacility(facilitiesList.transform.Find("ScoutContainer").gameObject, (int)Facilities.FacilitiesTypeId.Scout, (int)Screens.ScoutingFacilities);
        PopulateIndividualFacility(facilitiesList.transform.Find("StadiumContainer").gameObject, (int)Facilities.FacilitiesTypeId.Stadium, (int)Screens.Stadium);
        PopulateIndividualFacility(facilitiesList.transform.Find("YouthContainer").gameObject, (int)Facilities.FacilitiesTypeId.Academy, (int)Screens.YouthFacilities);

        if (!Game.isDesktop)
        {
            int numPoints = Game.instance.ClubPoints;
            GameObject pointsBlob = overviewScreen.transform.Find("Headers/FacilitiesTab/ClubPointsBlob").gameObject;
            UI.GetInstance().UpdateCountBlob(pointsBlob, numPoints);
        }

        UpdateFacilitiesBlobs();
    }

    /// <summary>
    /// Refreshes the facility notification counts in the sidebar and on this screen. The on-screen
    /// paths are searched from this component's own transform, not from overviewScreen. Each Find
    /// is checked for null, so a layout without a given blob is skipped instead of failing.
    /// </summary>
    public void UpdateFacilitiesBlobs()
    {
        // UPDATE NOTIFICATION BLOBS...
        UI.GetInstance().UpdateFacilitiesSideBarBlobs();

        if (!Game.isDesktop)
        {
            Transform facilitiesBlob = this.transform.Find("Headers/FacilitiesTab/FacilitiesBlob");
            if (facilitiesBlob != null)
            {
                int numFacilitiesBlobs = Facilities.GetFacilitiesBlobCount();
                UI.GetInstance().UpdateCountBlob(facilitiesBlob.gameObject, numFacilitiesBlobs);
            }
        }

        const string desktopRootPath = "Facilities/Facilities/FacilitiesContainer/";
        const string mobileRootPath = "OverviewContainer3/Facilities/FacilitiesContainer/";
        // Mobile is the default path and desktop overrides it. Both end in "FacilitiesContainer/"
        // so the child names below can be appended as they are.
        string rootPath = mobileRootPath;

        if (Game.isDesktop)
            rootPath = desktopRootPath;

        Transform trainingContainer = this.transform.Find(rootPath + "TrainingContainer/TrainingBlob");
        if (trainingContainer != null)
        {
            int numTraingingBlobs = Training.GetNumTraingingBlobs();
            UI.GetInstance().UpdateCountBlob(trainingContainer.gameObject, numTraingingBlobs);
        }

        Transform scoutContainer = this.transform.Find(rootPath + "ScoutContainer/ScoutBlob");
        if (scoutContainer != null)
        {
            int numScoutingBlobs = Scouting.GetNumScoutingBlobs();
            UI.GetInstance().UpdateCountBlob(scoutContainer.gameObject, numScoutingBlobs);
        }

        Transform yourthContainer = this.transform.Find(rootPath + "YouthContainer/YouthBlob");
        if (yourthContainer != null)
        {
            int numYouthBlobs = YouthAcademy.GetNumUnviewedYouthPlayers();
            UI.GetInstance().UpdateCountBlob(yourthContainer.gameObject, numYouthBlobs);
        }

    }

    /// <summary>
    /// Sets one facility row: its name, a progress bar and "upgraded / total" text, a click handler
    /// that opens screenID, and a five-star rating scaled from the upgrade fraction.
    /// </summary>
    private void PopulateIndividualFacility(GameObject container, int facilityID, int screenID)
    {
        container.transform.Find("TitleBox/Title").GetComponent<Text>().text = Facilities.GetFaciityName(facilityID);

        int levelUpgraded = Facilities.GetFacilityLevelsUpgraded(facilityID);
        int totalLevels = Facilities.GetFacilityTotalLevels(facilityID);

        Transform progressTransform = container.transform.Find("Progress");
        ProgressBar progress = progressTransform.GetComponent<ProgressBar>();
        progress.maxAmount = totalLevels;
        progress.currentAmount = levelUpgraded;
        // Example: 3 of 10 levels gives the bar a maximum of 10 and current value of 3, and the
        // text "3 / 10".
        container.transform.Find("Pointstotal").GetComponent<Text>().text = levelUpgraded + " / " + totalLevels;

        //update onClick
        container.GetComponent<Button>().onClick.RemoveAllListeners();
        container.GetComponent<Button>().onClick.AddListener(() => {
            UI.GetInstance().ChangeScreen(screenID);
        });
        
        int levelsUpgraded = Facilities.GetFacilityLevelsUpgraded(facilityID);
        int totalCount = Facilities.GetFacilityTotalLevels(facilityID);
        GameObject rating = container.transform.Find("Rating").gameObject;
        // GetComponentsInChildren also returns an Image on the Rating object itself if it has one.
        // The loop below indexes positions 0 to 4, so the array must hold at least five Images
        // with the stars first.
        Image[] ratingStars = rating.GetComponentsInChildren<Image>();

        // A fully upgraded facility always shows five gold stars. This also covers a facility with
        // 0 total levels and 0 upgraded, which avoids the division below.
        if (levelsUpgraded == totalCount)
        {
            foreach (var Image in ratingStars)
            {
                Image.sprite = goldStarImg;
            }

        }
        else 
        {

            // Maps the fraction onto 0 to 4.5 stars and adds half a star once any level is
            // upgraded, so one upgrade is always visible. Example: 3 of 10 gives 4.5 × 0.3 + 0.5 =
            // 1.85, which is one gold star, one half star and three empty stars. No upgrades gives
            // 0 and five empty stars.
            float stars = 4.5f * (levelsUpgraded / (float)totalCount);
            stars += levelsUpgraded > 0 ? 0.5f : 0;

            for (int i = 0; i < 5; i++)
            {
                if (stars >= i + 1)
                {
                    ratingStars[i].sprite = goldStarImg;
                }
                else if (stars >= i + .5)
                {
                    ratingStars[i].sprite = halfGoldStarImg;
                }
                else
                {
                    ratingStars[i].sprite = noStarImg;
                }
            }

        }
    }

    /// <summary>
    /// Shows the next fixture for clubID: date, stadium, opponent with a logo and link, home or
    /// away, and competition name. When GetNextFixture returns null, every fixture field is hidden
    /// and a "new season soon" message is shown instead.
    /// </summary>
    void DrawNextFixture(GameObject overviewScreen)
    {
        Game.NextFixtureInfo nextFix = Game.instance.GetNextFixture(clubID);
        GameObject nextFixtureBox = Game.isDesktop ? overviewScreen.transform.Find("NextFixture/NextFixture").gameObject : overviewScreen.transform.Find("OverviewContainer/NextFixture").gameObject;

        Text compType = nextFixtureBox.transform.Find("CompTypeTitle/CompType").GetComponent<Text>();
        Button compTypeBtn = nextFixtureBox.transform.Find("CompTypeTitle/CompType").GetComponent<Button>();

        Text stadiumName = nextFixtureBox.transform.Find("StadiumTitle/Stadium").GetComponent<Text>();
        Text fixDate = nextFixtureBox.transform.Find("DateTitle/Date").GetComponent<Text>();
        Text oppTeam = nextFixtureBox.transform.Find("OppTeamName/OppTeam").GetComponent<Text>();
        Text homeAway = nextFixtureBox.transform.Find("HomeAway/text").GetComponent<Text>();
        Image awayTeamImg = nextFixtureBox.transform.Find("AwayTeamImg").GetComponent<Image>();

        Text noFixtures = nextFixtureBox.transform.Find("NoFixtures").GetComponent<Text>();

        // The stored language preference uses an underscore, but culture names use a hyphen, so
        // "pt_BR" becomes "pt-BR". "en-EN" is then mapped to "en-GB" before the culture is created
        // for date formatting.
        String lang = PlayerPrefs.GetString("PrefLang").Replace("_", "-");

        if (lang == "en-EN")
        {
            lang = "en-GB";
        }

        if (nextFix != null)
        {
            fixDate.gameObject.SetActive(true);
            compType.gameObject.SetActive(true);
            stadiumName.gameObject.SetActive(true);
            oppTeam.gameObject.SetActive(true);
            homeAway.gameObject.SetActive(true);
            awayTeamImg.gameObject.SetActive(true);
            noFixtures.gameObject.SetActive(false);

            int yourTeamID = clubID;
            int opponentID = 0;

            // clubid[0] is the home side, so matching it means the club is at home and the
            // opponent is clubid[1].
            if (nextFix.fixture.clubid[0] == yourTeamID)
            {
                opponentID = nextFix.fixture.clubid[1];
                homeAway.text = "(" + Translation.GetText("next-fixture-home") + ")";

            }
            else
            {
                opponentID = nextFix.fixture.clubid[0];
                homeAway.text = "(" + Translation.GetText("next-fixture-away") + ")";
            };
            String logoFilename = Game.instance.g_ClubData[opponentID].LogoFilename;

            // Loads the opponent's logo asynchronously into the image through a cache. The
            // coroutine runs on this component, so it depends on this GameObject staying active.
            StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(logoFilename), logoFilename, awayTeamImg, Game.instance.cachedClubImages, "SM2018_club_image_cache", "https://s3.cn-north-1.amazonaws.com.cn/all-club-imgs/"));

            fixDate.text = nextFix.date.ToString("ddd dd MMM yyyy", CultureInfo.CreateSpecificCulture(lang));
            stadiumName.text = StadiumData.GetName(nextFix.fixture.stadiumid);
            oppTeam.text = Club.GetLink(opponentID);
            // Listeners are cleared first so repeated draws do not stack handlers. The lambda
            // captures opponentID, which is a local of this draw.
            nextFixtureBox.transform.Find("OppTeamName/OppTeam").GetComponent<Button>().onClick.RemoveAllListeners();
            nextFixtureBox.transform.Find("OppTeamName/OppTeam").GetComponent<Button>().onClick.AddListener(() =>
            {
                UI.GetInstance().DrawClubScreen(opponentID);
            });


            int fixType = nextFix.fixture.competitiontype;
            compType.text = Helpers.getCompetitionName(nextFix.fixture.competitiontype, nextFix.fixture.competitionid);
            // Listeners are cleared for every competition type. A fixture type other than 2, 3 or
            // 4 therefore leaves the name with no click action.
            compTypeBtn.onClick.RemoveAllListeners();
            if (fixType == 2)
            {
                compTypeBtn.onClick.AddListener(delegate
                {
                    UI.GetInstance().ChangeScreen((Int32)Screens.LeagueScreen, nextFix.fixture.competitionid);
                });
            }
            else if (fixType == 4)
            {
                compTypeBtn.onClick.AddListener(delegate
                {
                    UI.GetInstance().ChangeScreen((Int32)Screens.ContinentalCompScreen, new ContinentalCompScreenStackOpts { CompID = nextFix.fixture.competitionid });
                });
            }
            else if (fixType == 3)
            {
                compTypeBtn.onClick.AddListener(delegate
                {
                    UI.GetInstance().ChangeScreen((Int32)Screens.NationalCompScreen, nextFix.fixture.competitionid);
                });
            }

        }
        else
        {
            fixDate.gameObject.SetActive(false);
            compType.gameObject.SetActive(false);
            stadiumName.gameObject.SetActive(false);
            oppTeam.gameObject.SetActive(false);
            homeAway.gameObject.SetActive(false);
            awayTeamImg.gameObject.SetActive(false);
            noFixtures.gameObject.SetActive(true);

            noFixtures.text = Translation.GetText("msg-newseason-soon-title");
        }
    }

    void DrawFinances(GameObject overviewScreen)
    {
    }

    /// <summary>
    /// Shows a window of the league table around the displayed club: 7 rows on desktop and 5 on
    /// mobile. The window is centred on the club where possible and shifted at the top and bottom
    /// so it never passes the league's ends. The club's row is highlighted, and the whole table
    /// opens the league screen.
    /// </summary>
    void DrawLeagueTable(GameObject overviewScreen)
    {
        Game game = Game.instance;
        GameObject leagueTable = Game.isDesktop ? overviewScreen.transform.Find("LeagueTable/LeagueTable").gameObject : overviewScreen.transform.Find("OverviewContainer2/LeagueTable").gameObject;

        leagueTable.GetComponent<Button>().onClick.RemoveAllListeners();
        leagueTable.GetComponent<Button>().onClick.AddListener(() =>
        {
            UI.GetInstance().ChangeScreen((int)Screens.LeagueScreen);
        });

        List<GameObject> rows;

        if (Game.isDesktop)
        {
            rows = new List<GameObject>(new GameObject[] {
                        leagueTable.transform.Find("LeagueTableRow1").gameObject,
                        leagueTable.transform.Find("LeagueTableRow2").gameObject,
                        leagueTable.transform.Find("LeagueTableRow3").gameObject,
                        leagueTable.transform.Find("LeagueTableRow4").gameObject,
                        leagueTable.transform.Find("LeagueTableRow5").gameObject,
                        leagueTable.transform.Find("LeagueTableRow6").gameObject,
                        leagueTable.transform.Find("LeagueTableRow7").gameObject,
                });

        }
        else
        {
            rows = new List<GameObject>(new GameObject[] {
                             leagueTable.transform.Find("LeagueTableRow1").gameObject,
                             leagueTable.transform.Find("LeagueTableRow2").gameObject,
                             leagueTable.transform.Find("LeagueTableRow3").gameObject,
                             leagueTable.transform.Find("LeagueTableRow4").gameObject,
                             leagueTable.transform.Find("LeagueTableRow5").gameObject
                });

        }


        // Converts the 1-based league position to a 0-based index into ClubIX.
        int currClubPos = Club.GetLeaguePosition(clubID) - 1;
        int currClubLeagueDataID = Club.GetLeagueDataId((short)clubID);
        int currClubDivision = Club.GetDivision((short)clubID);

        int leagueID = Club.GetLeagueDataId((short)clubID);
        League currLeague = Helpers.GetLeagueFromSeason(leagueID);

        int start = 0;
        int end = 0;

        // Index at or above which the club can be placed with rows above it: 4 on desktop, 3 on
        // mobile. Lower indexes use the fixed top-of-table cases below.
        int aboveIndex = Game.isDesktop ? 4 : 3;

        // Example on desktop with 20 clubs: index 9 gives rows 6 to 12 with the club in the
        // middle. Index 19, the last club, gives 13 to 19. Index 17, third from last, gives 13 to
        // 19 rather than 14 to 20, which would pass the end. On mobile, index 3 gives 1 to 5.
        if (currClubPos >= aboveIndex)
        {
            if (currLeague.NumClubs - 1 == currClubPos)
            {
                start = Game.isDesktop ? currClubPos - 6 : currClubPos - 4;
                end = currClubPos;
            }
            else if (currLeague.NumClubs - 2 == currClubPos)
            {
                start = Game.isDesktop ? currClubPos - 5 : currClubPos - 3;
                end = currClubPos + 1;
            }
            else if (currLeague.NumClubs - 3 == currClubPos)
            {
                start = Game.isDesktop ? currClubPos - 4 : currClubPos - 2;
                end = currClubPos + 2;
            }
            else
            {
                start = Game.isDesktop ? currClubPos - 3 : currClubPos - 2;
                end = Game.isDesktop ? currClubPos + 3 : currClubPos + 2;
            }
        }
        else if (currClubPos == 0)
        {
            start = currClubPos;
            end = Game.isDesktop ? currClubPos + 6 : currClubPos + 4;
        }
        else if (currClubPos == 1)
        {
            start = currClubPos - 1;
            end = Game.isDesktop ? currClubPos + 5 : currClubPos + 3;
        }
        else if (currClubPos == 2)
        {
            start = currClubPos - 2;
            end = Game.isDesktop ? currClubPos + 4 : currClubPos + 2;
        }
        else if (Game.isDesktop && currClubPos == 3) // Extra for desktop screen
        {

            start = currClubPos - 3;
            end = currClubPos + 3;
        }

        // Each pass covers one window position, so the league needs at least as many clubs as
        // there are rows. rowIndex maps the window onto rows from 0, and pos2 is the 1-based
        // position shown.
        for (int pos = start; pos <= end; pos++)
        {

            int rowIndex = pos - start;
            int pos2 = pos + 1;
            // ClubIX maps a table position to an index into the league's per-club arrays. The same
            // index then finds the club ID and, in drawLeagueRow, its statistics.
            int ix = currLeague.ClubIX[pos];
            int clubIterID = currLeague.ClubID[ix];

            drawLeagueRow(rows[rowIndex], currLeague, clubIterID, ix, pos2);

            if (pos == currClubPos)
            {
                rows[rowIndex].GetComponent<Image>().color =
                    new Color32(0x91, 0xba, 0xdb, 0xff); // Highlight
            }
            else
            {
                rows[rowIndex].GetComponent<Image>().color = new Color32(
                    0xff, 0xff, 0xff, 0x88);
            }
        }
    }

    /// <summary>
    /// Static, so every OverviewScreen shares the UI component found by the last Awake.
    /// </summary>
    private static UI ui = null;

    /// <summary>
    /// Fills one table row from the league's per-club arrays at index. Points are three per win
    /// plus one per draw, so 5 wins and 2 draws give 17. The row is activated in case it was
    /// hidden.
    /// </summary>
    void drawLeagueRow(GameObject currRow, League league, int ClubID, int index, int pos)
    {
        int goalDif = league.GoalsFor[index] - league.GoalsAgainst[index];
        int points = league.GamesWon[index] * 3 + league.GamesDrawn[index];
        String clubLogoName = Game.instance.g_ClubData[ClubID].LogoFilename;
        StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(clubLogoName), clubLogoName, currRow.transform.Find("logo").GetComponent<Image>(), Game.instance.cachedClubImages, "SM2018_club_image_cache", "https://s3.cn-north-1.amazonaws.com.cn/all-club-imgs/"));
        currRow.transform.Find("position").GetComponent<Text>().text = pos.ToString();

        currRow.transform.Find("games-played").GetComponent<Text>().text = league.GamesPld[index].ToString();
        currRow.transform.Find("goal-difference").GetComponent<Text>().text = goalDif.ToString();
        currRow.transform.Find("points").GetComponent<Text>().text = points.ToString();
        currRow.transform.Find("ClubName").GetComponent<Text>().text = Club.GetName(ClubID);
        currRow.SetActive(true);
    }

    /// <summary>
    /// Sorts the club's players into six lists in one pass, so one player can appear in several. It
    /// then writes each list into its row under the mobile PlayerStats box.
    /// </summary>
    void DrawPlayerStats(GameObject overviewScreen)
    {
        Game game = Game.instance;
        int clubID = this.clubID;
        List<int> clubPlayerList = ClubPlayer.GetPlayers(clubID);

        List<int> injured = new List<int>();
        List<int> suspended = new List<int>();
        List<int> transferList = new List<int>();
        List<int> loanedList = new List<int>();
        List<int> receivedBid = new List<int>();
        List<int> notFit = new List<int>();

        // -1 stands for no next fixture when there is no managed club or GetNextFixture returns
        // null. The suspension check receives these values unchanged.
        int nextFixtureComp = -1;
        int nextFixtureCompID = -1;

        Game.NextFixtureInfo nextFixture = null;

        if (Game.instance.ManagedClub.Length > 0)
        {
            nextFixture = Game.instance.GetNextFixture(clubID);
            if (nextFixture != null)
            {
                nextFixtureComp = nextFixture.fixture.competitiontype;
                nextFixtureCompID = nextFixture.fixture.competitionid;
            }
        }

        foreach (int playerID in clubPlayerList)
        {
            if (Player.IsInjured(playerID, game.CurrentDate))
                injured.Add(playerID);

            if (Player.IsSuspended(playerID, Club.GetAssociationID(clubID), nextFixtureComp, nextFixtureCompID))
                suspended.Add(playerID);

            if (Transfers.IsOnTransferList(playerID))
                transferList.Add(playerID);

            if (Transfers.IsOnLoanList(playerID))
                loanedList.Add(playerID);

            // A bid index other than -1 means the player has an unprocessed bid.
            if (Transfers.getUnprocessedBidIndex(playerID,-1) != -1)
                receivedBid.Add(playerID);
            // Players below 60 fitness on the current game date count as not fit.
            int REQUIRED_FITNESS_FOR_GAME = 60;
            if (Player.GetFitness(playerID, game.CurrentDate) < REQUIRED_FITNESS_FOR_GAME)
                notFit.Add(playerID);

        }

        GameObject loanListContainer = overviewScreen.transform.Find("OverviewContainer3/PlayerStats/LoanListPlayers").gameObject;
        GameObject bidListContainer = overviewScreen.transform.Find("OverviewContainer3/PlayerStats/TransferBidPlayers").gameObject;
        GameObject injuredContainer = overviewScreen.transform.Find("OverviewContainer3/PlayerStats/InjuredPlayers").gameObject;
        GameObject suspendedContainer = overviewScreen.transform.Find("OverviewContainer3/PlayerStats/SuspendedPlayers").gameObject;
        GameObject transferListContainer = overviewScreen.transform.Find("OverviewContainer3/PlayerStats/TransferListPlayers").gameObject;
        GameObject notFitListContainer = overviewScreen.transform.Find("OverviewContainer3/PlayerStats/NotFitPlayers").gameObject;

        drawPlayerStatsRows(loanListContainer, loanedList);
        drawPlayerStatsRows(bidListContainer, receivedBid);
        drawPlayerStatsRows(injuredContainer, injured);
        drawPlayerStatsRows(suspendedContainer, suspended);
        drawPlayerStatsRows(transferListContainer, transferList);
        drawPlayerStatsRows(notFitListContainer, notFit);

    }

    /// <summary>
    /// Joins the player names with ", " into the row's Players text, so three players give "A, B,
    /// C". An empty list shows "0 Players" instead.
    /// </summary>
    void drawPlayerStatsRows(GameObject row, List<int> data)
    {
        if (data.Count > 0)
        {
            string playerNames = string.Empty;

            for (int i = 0; i < data.Count; i++)
            {
                if (i > 0)
                {
                    playerNames += ", ";
                }

                playerNames += Player.GetName(data[i], false);
            }

            row.transform.Find("Players").GetComponent<Text>().text = playerNames;
        }
        else
        {
            row.transform.Find("Players").GetComponent<Text>().text = "0 Players";
        }
    }

    /// <summary>
    /// Fills the first competition row for clubID with the league name and the club's ordinal
    /// position. It starts an asynchronous load of the league logo through the league image cache.
    /// </summary>
    void DrawCompetitions(GameObject overviewScreen)
    {
        int clubID = this.clubID;

        String compLogoName = Game.instance.g_LeagueData[Club.GetLeagueDataId((short)clubID)].PhotoFilename;

        GameObject CompRow1 = overviewScreen.transform.Find("OverviewContainer3/Competitions/CompRow1").gameObject;
        CompRow1.transform.Find("CompName").GetComponent<Text>().text = LeagueData.GetName(Club.GetLeagueDataId((short)clubID));
        CompRow1.transform.Find("CompPos").GetComponent<Text>().text = Helpers.GetOrdinalString((Club.GetLeaguePosition(clubID)));

        StartCoroutine(Game.instance.LoadImage(Helpers.GetLeagueImageUrl(compLogoName), compLogoName, CompRow1.transform.Find("CompImage/CompLogo").GetComponent<Image>(), Game.instance.cachedLeagueImages, "SM2018_league_image_cache", "https://s3.cn-north-1.amazonaws.com.cn/all-league-imgs/"));
    }

    /// <summary>
    /// Sizes the confidence bar as a percentage of its container's width and keeps the container's
    /// height. Example: a width of 300 and 40 percent confidence give a bar 120 wide and the label
    /// "40%".
    /// </summary>
    void DrawBoardConfidence(GameObject overviewScreen)
    {
        int confidence = Game.instance.g_boardConfidencePercentage;

        GameObject boardConfidence = overviewScreen.transform.Find("OverviewContainer2/Finances/BoardConfidence/board-confid-bg").gameObject;
        GameObject progressContainer = boardConfidence.transform.Find("ProgressContainer").gameObject;
        progressContainer.transform.Find("ProgressBar").GetComponent<RectTransform>().sizeDelta = new Vector2(progressContainer.GetComponent<RectTransform>().sizeDelta.x / 100.0f * confidence, progressContainer.GetComponent<RectTransform>().sizeDelta.y);
        boardConfidence.transform.Find("Text").GetComponent<Text>().text = confidence.ToString() + "%";
    }


    /// <summary>
    /// Static, so the cross-promotion modal in DrawOverviewScreen is shown at most once per app
    /// run, whichever instance draws.
    /// </summary>
    static bool hasCrossPlatformBeenShown = false;
}
