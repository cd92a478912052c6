/*
 * Holds the game's fixed tables and a few shared flags as static fields, which other code reads by
 * field name. The fields cover lookup dictionaries, jagged arrays of tuning numbers, facility
 * trees with their icons, UI colours, and country and cup codes. Nothing here computes anything at
 * call time: field initializers build every value once, before the first read of any static field
 * of Constants. An initializer that reads another static field, such as a facility id field or
 * CONST_PLAYER_MAX_RATING, gets the intended value only if that field is a const or was
 * initialized earlier. Most fields are readonly, which fixes each reference but leaves the arrays,
 * lists and dictionaries themselves writable by any caller.
 */
using UnityEngine;
using System.Collections.Generic;

public static partial class Constants {

    /// <summary>
    /// Maps a locale code to the name shown for it, with an underscore between the two parts of
    /// each key. Lookups use the default string comparer, which is ordinal and case-sensitive, so
    /// "en_en" or "en-EN" finds nothing and the indexer throws KeyNotFoundException. The field is
    /// readonly but the dictionary is not, so an Add or Remove from any caller changes it for every
    /// later reader in the session. Enumerating it to build a menu gives insertion order in
    /// practice while nothing is removed, but Dictionary does not promise any order.
    /// </summary>
    public static readonly Dictionary<string, string> AVAILABLE_LANGUAGES = new Dictionary<string, string> {
        {"zh_CN", "中文 (简体)"},
        {"en_EN", "English"},
    };

    /// <summary>
    /// Declared static readonly rather than const, so the value is read from the field at run time.
    /// It cannot be used where C# demands a constant, such as a switch case label, an attribute
    /// argument or a default parameter value. As an int, adding an int season count to it gives a
    /// year number directly, with no conversion step.
    /// </summary>
    public static readonly int CONST_GAME_START_YEAR = 2018;
    /// <summary>
    /// The array keeps every element exactly as written, in order. 8071005 occurs twice. Contains
    /// and indexOf-style checks are unaffected by that, but turning the array into a dictionary
    /// would throw on the repeated key. A HashSet built from it would silently hold one element
    /// fewer than the array length.
    /// </summary>
    public static readonly int[] STAFF_IDS = new int[]{2, 3, 4, 8, 9, 16, 41, 67, 43808, 49051, 50659, 8071005, 430237, 520502, 654661, 1444089, 2150248, 2596984, 2933715, 3034117, 3370947, 3373068, 4618999, 4759491, 4884559, 1393808, 7355409, 8730415, 8071005, 8169915, 3062483, 9308449, 9343493, 9343429, 9333467, 9343352, 864894, 7487147, 10576938, 11669059, 14156855, 10546407};
    /// <summary>
    /// There are ten thresholds, starting at 0 for index 0. They rise: 0, 100, 200, 400, 600, 1000,
    /// 2000, 4000, 6000, 10000, and have to keep that order for a search that walks the array from
    /// the start. The ten entries line up in count with the ten reward keys 1 to 10 in
    /// CONST_MANAGER_LEVEL_REWARDS.
    /// </summary>
    public static readonly int[] CONST_MANAGER_LEVEL_POINTS = new int[]{0, 100, 200, 400, 600, 1000, 2000, 4000, 6000, 10000};
    /// <summary>
    /// Keys run from 1 to 10, while CONST_MANAGER_LEVEL_POINTS is indexed from 0 to 9. Code that
    /// turns a zero-based threshold index into a reward key therefore has to add one, and passing
    /// index 0 unchanged throws KeyNotFoundException. Example: if the level is the last threshold
    /// not above the total, 450 points passes 0, 100, 200 and 400 and stops before 600. That gives
    /// index 3 and reward key 4, which is 8 club points. Cash is 0 in all ten entries. From key 2
    /// the club points rise by 2 per level up to 20, key 1 alone gives 10, and all ten together
    /// total 118.
    /// </summary>
    public static readonly Dictionary<int, ManagerLevelReward> CONST_MANAGER_LEVEL_REWARDS = new Dictionary<int, ManagerLevelReward>{
        {1, 
            new ManagerLevelReward{
                ClubPoints = 10,
                Cash = 0
            }
        },
        {2, 
            new ManagerLevelReward{
                ClubPoints = 4,
                Cash = 0
            }
        },
        {3, 
            new ManagerLevelReward{
                ClubPoints = 6,
                Cash = 0
            }
        },
        {4, 
            new ManagerLevelReward{
                ClubPoints = 8,
                Cash = 0
            }
        },
        {5, 
            new ManagerLevelReward{
                ClubPoints = 10,
                Cash = 0
            }
        },
        {6, 
            new ManagerLevelReward{
                ClubPoints = 12,
                Cash = 0
            }
        },
        {7, 
            new ManagerLevelReward{
                ClubPoints = 14,
                Cash = 0
            }
        },
        {8, 
            new ManagerLevelReward{
                ClubPoints = 16,
                Cash = 0
            }
        },
        {9, 
            new ManagerLevelReward{
                ClubPoints = 18,
                Cash = 0
            }
        },
        {10, 
            new ManagerLevelReward{
                ClubPoints = 20,
                Cash = 0
            }
        }
    };

    /// <summary>
    /// Every caller gets this one shared instance. If ManagerPointAward is a class, changing
    /// ManagerPoints on it changes the award for all later wins, so treat it as read-only. Traced
    /// against CONST_MANAGER_LEVEL_POINTS: two wins from zero give 100 points, exactly the index 1
    /// threshold, and eight wins give 400, exactly the index 3 threshold. Five wins give 250, past
    /// 200 but short of 400, so they stay at index 2.
    /// </summary>
    public static readonly ManagerPointAward CONST_MANAGER_REWARD_WIN_MATCH = new ManagerPointAward {
        ReasonTextKey = "won-game",
        ManagerPoints = 50
    };
    /// <summary>
    /// Worth twice a match win, and equal to the whole gap between the first two thresholds in
    /// CONST_MANAGER_LEVEL_POINTS. A run with one trophy and ten wins adds 100 + 10 × 50 = 600,
    /// which lands exactly on the index 4 threshold. One trophy and one win give 150, which still
    /// sits at index 1 because 200 is not reached. ReasonTextKey is written in a different casing
    /// style from the match-win key, so each key string has to be used exactly as it stands.
    /// </summary>
    public static readonly ManagerPointAward CONST_MANAGER_REWARD_WON_TROPHY = new ManagerPointAward {
        ReasonTextKey = "CompetitionWinners",
        ManagerPoints = 100
    };

    /// <summary>
    /// Holds three int values that are used exactly as given. The readonly modifier only stops the
    /// array reference from being replaced, so outfieldPos[i] = x still compiles and would change
    /// the value seen by every caller. Valid indexes are 0 to 2; any other index throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static readonly int[] outfieldPos = new int[]{14, 8176, 57344};

    // Alternate hours when a match can start for the player's team
	public static readonly int[] CONST_FIXTURE_HOURS = new int[]{12, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24};

    /// <summary>
    /// The compiler folds each entry to 10 × 1000 × 1000 = 10,000,000, which fits easily in an int
    /// (maximum 2,147,483,647). All four entries are equal, so the index a caller picks does not
    /// change the amount, but an index outside 0 to 3 throws IndexOutOfRangeException. The four
    /// together sum to 40,000,000, still inside int. Adding such amounts to a running int balance
    /// overflows only near the int limit, where unchecked arithmetic wraps to a negative number
    /// without any exception.
    /// </summary>
    public static readonly int[] CONST_CONTINENTAL_CUP_PRIZE_MONEY = new int[]{10 * 1000 * 1000, 10 * 1000 * 1000, 10 * 1000 * 1000, 10 * 1000 * 1000};

    /// <summary>
    /// Six labels, one per rating band, at indexes 0 to 5. The band arrays in
    /// CONST_PLAYER_PEAK_AGE_DATA and CONST_PLAYER_DECLINE_AGE_DATA follow the same order, so a
    /// band index picked here selects the matching inner array there. The first two bands span ten
    /// ratings each and the last four span five each, so one division cannot turn a rating into an
    /// index. Example: 87 falls in "85-89" at index 3, and 72 falls at index 1. These strings
    /// differ from the bracketed retirement keys, so one cannot be used to look up the other.
    /// </summary>
    public static readonly string[] CONST_RATING_BANDING_NAMES = new string[]{"60-69", "70-79", "80-84", "85-89", "90-94", "95-99"};

    /// <summary>
    /// Like every dictionary here, the keys are added one by one, so two keys that evaluate to the
    /// same number throw during static initialization. The trailing comments give the rating each
    /// key stands for, one per rating from 99 down to 85, and the last key covers 85 and below.
    /// The values are plain counts per rating, and the entries for 98 and above are zero.
    /// </summary>
    public static readonly Dictionary<int, int> CONST_POTENTIAL_RATING_ALLOCATION_GUIDE = new Dictionary<int, int>{
        {CONST_PLAYER_MAX_RATING, 0},	// 99+++
        {98, 0},	// 98
        {97, 1},	// 97
        {96, 1},	// 96
        {95, 2},	// 95
        {94, 3},	// 94
        {93, 3},	// 93
        {92, 7},	// 92
        {91, 14},	// 91
        {90, 21},	// 90
        {89, 38},	// 89
        {88, 59},	// 88
        {87, 87},	// 87
        {86, 107},	// 86
        {85, 142},	// 85 and below
    };
    /// <summary>
    /// Four country codes. Each also appears in g_countrydata_playable_list and has DomesticCup
    /// entries at rating 0 and rating 1 in CUP_DATA_ID_MAP; only "ENG" also has a rating 2 entry.
    /// List.Contains scans from the start with ordinal, case-sensitive comparison, so "eng" is not
    /// found. The list reference is readonly, but Add and Remove still work and change the list for
    /// every caller. A code added here without a rating 1 entry in CUP_DATA_ID_MAP would not match
    /// that pattern, so a search expecting one would find none.
    /// </summary>
    public static readonly List<string> CONST_EXTRA_CUP_COUNTRY_CODES = new List<string>{"ENG", "FRA", "SCO", "POR"};
    /// <summary>
    /// Keyed by facility number, with keys 0, 1, 2 and 4 and no key 3; each tree holds branches of
    /// FacilityUnlockable entries. Within each branch as written, the second constructor argument
    /// never decreases, running from 1 up to 3 or 4, so list order and that value agree. Each icon
    /// is loaded through Resources.Load&lt;Sprite&gt; while the type initializes. Unity returns
    /// null for a path it cannot find rather than throwing, so a misspelt path shows up later as a
    /// missing sprite. Because Unity calls belong on the main thread, the first read of any
    /// Constants field has to happen there.
    /// </summary>
    public static readonly Dictionary<int, FacilityTree> CONST_FACILITY_TECH_TREES = new Dictionary<int, FacilityTree>{
        {
            1,
            new FacilityTree (
                new List<FacilityBranch>{
                    new FacilityBranch("potential-rating", new List<FacilityUnlockable>{
                        new FacilityUnlockable(
                            38,
                            1,
                            "academy-network",
                            "academy-network-desc",
                            1,
                            2,
                            new List<FacilityBenefit>
                            {
                                new FacilityBenefit("academy-network-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/youth/academynetwork")
                        ),
                        new FacilityUnlockable(
                            39,
                            2,
                            "academy-position-gk",
                            "academy-position-gk-desc",
                            1,
                            5,
                            new List<FacilityBenefit>
                            {
                                new FacilityBenefit("academy-position-gk-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/youth/gkcoach")
                        ),
                        new FacilityUnlockable(
                            40,
                            2,
                            "academy-position-d",
                            "academy-position-d-desc",
                            1,
                            5,
                            new List<FacilityBenefit>
                            {
                                new FacilityBenefit("academy-position-d-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/youth/defendspecial")
                        ),
                        new FacilityUnlockable(
                            41,
                            2,
                            "academy-position-m",
                            "academy-position-m-desc",
                            1,
                            5,
                            new List<FacilityBenefit>
                            {
                                new FacilityBenefit("academy-position-m-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/youth/midcoach")
                        ),
                        new FacilityUnlockable(
                            42,
                            2,
                            "academy-position-a",
                            "academy-position-a-desc",
                            1,
                            5,
                            new List<FacilityBenefit>
                            {
                                new FacilityBenefit("academy-position-a-benefit-1")
                            },
                            Resources.Load<Sprite>("TechTrees/youth/strikerspecial")
                        ),
                        new FacilityUnlockable(
                            43,
                            3,
                            "academy-potential-player",
                            "academy-potential-player-desc",
                            10,
                            1,
                            new List<FacilityBenefit>
                            {
                                new FacilityBenefit("academy-potential-player-benefit-1a", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/youth/starplayer")
                        )
                    }),
                    new FacilityBranch("starting-attributes", new List<FacilityUnlockable>{
                        new FacilityUnlockable(
                            44,
                            1,
                            "academy-size",
                            "academy-size-desc",
                            1,
                            2,
                            new List<FacilityBenefit>
                            {
                                new FacilityBenefit("academy-size-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/youth/academysize")
                        ),
                        new FacilityUnlockable(
                            45,
                            2,
                            "academy-technical-specialist",
                            "academy-technical-specialist-desc",
                            1,
                            5,
                            new List<FacilityBenefit>
                            {
                                new FacilityBenefit("academy-technical-specialist-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/youth/technicalspecialist")
                        ),
                        new FacilityUnlockable(
                            46,
                            2,
                            "academy-physical-specialist",
                            "academy-physical-specialist-desc",
                            1,
                            5,
                            new List<FacilityBenefit>
                            {
                                new FacilityBenefit("academy-physical-specialist-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/youth/physicalspecialist")
                        ),
                        new FacilityUnlockable(
                            47,
                            2,
                            "academy-mentality-specialist",
                            "academy-mentality-specialist-desc",
                            1,
                            5,
                            new List<FacilityBenefit>
                            {
                                new FacilityBenefit("academy-mentality-specialist-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/youth/mentalspecial")
                        ),
                        new FacilityUnlockable(
                            48,
                            3,
                            "academy-youth-boost",
                            "academy-youth-boost-desc",
                            1,
                            3,
                            new List<FacilityBenefit>
                            {
                                new FacilityBenefit("academy-youth-boost-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/youth/contractnegotiate")
                        )
                    })
                }
            )
        },
        {
            2,
            new FacilityTree(
                new List<FacilityBranch>{
                    new FacilityBranch("attacking", new List<FacilityUnlockable>{
                        new FacilityUnlockable(
                            2,
                            1,
                            "set-pieces",
                            "set-pieces-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("training-drill-benefit-desc", "set-pieces"),
                                new FacilityBenefit("training-benefit", "attr-penalties"),
                                new FacilityBenefit("training-benefit", "attr-freekicks"),
                                new FacilityBenefit("training-benefit", "attr-corners")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/setpiece")
                        ),
                        new FacilityUnlockable(
                            3,
                            2,
                            "technical-training",
                            "technical-training-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-drill-benefit-desc", "technical-training"),
                                new FacilityBenefit("training-benefit", "attr-control"),
                                new FacilityBenefit("training-benefit", "attr-creativity")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/technical")
                        ),
                        new FacilityUnlockable(
                            4,
                            3,
                            "shooting",
                            "shooting-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-drill-benefit-desc", "shooting"),
                                new FacilityBenefit("training-benefit", "attr-finishing"),
                                new FacilityBenefit("training-benefit", "attr-longshots"),
                                new FacilityBenefit("training-benefit", "attr-composure")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/shooting")
                        ),
                        new FacilityUnlockable(
                            5,
                            3,
                            "passing",
                            "passing-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-drill-benefit-desc", "passing"),
                                new FacilityBenefit("training-benefit", "attr-crossing"),
                                new FacilityBenefit("training-benefit", "attr-passing"),
                                new FacilityBenefit("training-benefit", "attr-longPassing")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/passing")
                        ),
                        new FacilityUnlockable(
                            6,
                            3,
                            "dribbling",
                            "dribbling-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-drill-benefit-desc", "dribbling"),
                                new FacilityBenefit("training-benefit", "attr-movement"),
                                new FacilityBenefit("training-benefit", "attr-dribbling"),
                                new FacilityBenefit("training-benefit", "attr-flair"),
                                new FacilityBenefit("training-benefit", "attr-pace")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/dribbling")
                        ),
                        new FacilityUnlockable(
                            7,
                            4,
                            "attacking-boost",
                            "attacking-boost-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-boost-benefit-desc", "attacking")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/bestattack")
                        )
                    }),
                    new FacilityBranch("defending", new List<FacilityUnlockable>(){
                        new FacilityUnlockable(
                            8,
                            1,
                            "positioning",
                            "positioning-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-drill-benefit-desc", "positioning"),
                                new FacilityBenefit("training-benefit", "attr-positioning")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/positioning")
                        ),
                        new FacilityUnlockable(
                            9,
                            2,
                            "tackling",
                            "tackling-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-drill-benefit-desc", "tackling"),
                                new FacilityBenefit("training-benefit", "attr-tackling"),
                                new FacilityBenefit("training-benefit", "attr-aggression")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/tackling")
                        ),
                        new FacilityUnlockable(
                            10,
                            3,
                            "art-of-defending",
                            "art-of-defending-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-drill-benefit-desc", "art-of-defending"),
                                new FacilityBenefit("training-benefit", "attr-marking"),
                                new FacilityBenefit("training-benefit", "attr-composure"),
                                new FacilityBenefit("training-benefit", "attr-concentration")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/artofdefending")
                        ),
                        new FacilityUnlockable(
                            11,
                            3,
                            "defending-characteristics",
                            "defending-characteristics-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-drill-benefit-desc", "defending-characteristics"),
                                new FacilityBenefit("training-benefit", "attr-positioning"),
                                new FacilityBenefit("training-benefit", "attr-aerialAbility"),
                                new FacilityBenefit("training-benefit", "attr-strength")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/defendingcharacteristics")
                        ),
                        new FacilityUnlockable(
                            12,
                            3,
                            "advanced-goalkeeping",
                            "advanced-goalkeeping-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-drill-benefit-desc", "advanced-goalkeeping"),
                                new FacilityBenefit("training-benefit", "attr-commandOfArea"),
                                new FacilityBenefit("training-benefit", "attr-oneOnOnes"),
                                new FacilityBenefit("training-benefit", "attr-distribution"),
                                new FacilityBenefit("training-benefit", "attr-shotStopping")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/goalkeeping")
                        ),
                        new FacilityUnlockable(
                            13,
                            4,
                            "defending-boost",
                            "defending-boost-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-boost-benefit-desc", "defending")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/bestdefending")
                        )
                    }),
                    new FacilityBranch("physical", new List<FacilityUnlockable>(){
                        new FacilityUnlockable(
                            14,
                            1,
                            "laps-of-the-pitch",
                            "laps-of-the-pitch-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("training-drill-benefit-desc", "laps-of-the-pitch"),
                                new FacilityBenefit("training-benefit", "attr-stamina")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/lapsofthepitch")
                        ),
                        new FacilityUnlockable(
                            15,
                            2,
                            "bleep-test",
                            "bleep-test-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-drill-benefit-desc", "bleep-test"),
                                new FacilityBenefit("training-benefit", "attr-workrate")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/bleeptest")
                        ),
                        new FacilityUnlockable(
                            16,
                            3,
                            "weights",
                            "weights-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-drill-benefit-desc", "weights"),
                                new FacilityBenefit("training-benefit", "attr-strength")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/weights")
                        ),
                        new FacilityUnlockable(
                            17,
                            3,
                            "jumping",
                            "jumping-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-drill-benefit-desc", "jumping"),
                                new FacilityBenefit("training-benefit", "attr-aerialAbility")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/jumping")
                        ),
                        new FacilityUnlockable(
                            18,
                            3,
                            "shuttle-runs",
                            "shuttle-runs-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-drill-benefit-desc", "shuttle-runs"),
                                new FacilityBenefit("training-benefit", "attr-pace")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/shuttleruns")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_TRAINING_GROUND_PHYSICAL_BOOST,
                            4,
                            "physical-boost",
                            "physical-boost-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("training-boost-benefit-desc", "physical-boost")
                            },
                            Resources.Load<Sprite>("TechTrees/Training/bestfitness")
                        )
                    })
                }
            )
        },
        {
            0,
            new FacilityTree(
                new List<FacilityBranch>{
                    new FacilityBranch("revenue", new List<FacilityUnlockable>{
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_CLUB_SHOP,
                            1,
                            "stadium-club-shop",
                            "stadium-club-shop-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("stadium-club-shop-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/clubshop")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_FRANCHISING,
                            2,
                            "stadium-franchising",
                            "stadium-franchising-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("stadium-franchising-benefit-1", 1),
                                new FacilityBenefit("stadium-franchising-benefit-2", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/franchising")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_HOSPITALITY,
                            2,
                            "stadium-hospitality",
                            "stadium-hospitality-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("stadium-hospitality-benefit-1", 1),
                                new FacilityBenefit("stadium-hospitality-benefit-2", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/hospitality")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_CLUB_CHANNEL,
                            3,
                            "stadium-club-channel",
                            "stadium-club-channel-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("stadium-club-channel-benefit-1", 1),
                                new FacilityBenefit("stadium-club-channel-benefit-2", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/clubchannel")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_CORPORATE_HOSPITALITY,
                            3,
                            "stadium-corporate-hospitality",
                            "stadium-corporate-hospitality-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("stadium-corporate-hospitality-benefit-1", 1),
                                new FacilityBenefit("stadium-corporate-hospitality-benefit-2", 1),
                                new FacilityBenefit("stadium-corporate-hospitality-benefit-3", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/corporatehosp")
                        ),
                        new FacilityUnlockable(
                            60,
                            4,
                            "stadium-global-branding",
                            "stadium-global-branding-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("stadium-global-branding-benefit-1", 1),
                                new FacilityBenefit("stadium-global-branding-benefit-2", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/global")
                        )
                    }),
                    new FacilityBranch("maintenance", new List<FacilityUnlockable>(){
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_REDEVELOPMENT,
                            1,
                            "stadium-redevelopment",
                            "stadium-redevelopment-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("build-time", 10)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/redevelopment")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_MEDICAL_CENTRE,
                            2,
                            "stadium-medical-centre",
                            "stadium-medical-centre-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("stadium-medical-centre-benefit-1", 1),
                                new FacilityBenefit("stadium-medical-centre-benefit-2", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/med")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_ACCESSIBILITY,
                            2,
                            "stadium-accessibility",
                            "stadium-accessibility-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("stadium-accessibility-benefit-1", 1),
                                new FacilityBenefit("stadium-accessibility-benefit-2", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/access")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_ADVANCED_MEDICAL_CENTRE,
                            3,
                            "stadium-advanced-medical-centre",
                            "stadium-advanced-medical-centre-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("stadium-advanced-medical-centre-benefit-1", 1),
                                new FacilityBenefit("stadium-advanced-medical-centre-benefit-2", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/advancedmed")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_GROUNDSMAN,
                            3,
                            "stadium-groundsman",
                            "stadium-groundsman-desc",
                            1,
                            3,
                            new List<FacilityBenefit>(){
                                new FacilityBenefit("stadium-groundsman-benefit-1", 1),
                                new FacilityBenefit("stadium-groundsman-benefit-2", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/groundskeeper")
                        ),
                        new FacilityUnlockable(
                            66,
                            4,
                            "stadium-modernisation",
                            "stadium-modernisation-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("stadium-modernisation-benefit-1", 1),
                                new FacilityBenefit("stadium-modernisation-benefit-2", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/modernisation")
                        )
                    }),
                    new FacilityBranch("home-advantage", new List<FacilityUnlockable>{
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_HOME_TURF,
                            1,
                            "stadium-home-turf",
                            "stadium-home-turf-desc",
                            1,
                            3,
                            new List<FacilityBenefit>
                            {
                                new FacilityBenefit("stadium-home-turf-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/hometurf")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_SUPERIOR_CHANGING_ROOM,
                            2,
                            "stadium-superior-changing-room",
                            "stadium-superior-changing-room-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("stadium-superior-changing-room-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/changingroom")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_12TH_MAN,
                            2,
                            "stadium-12th-man",
                            "stadium-12th-man-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("stadium-12th-man-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/12thman")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_FORTRESS,
                            3,
                            "stadium-fortress",
                            "stadium-fortress-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("stadium-fortress-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/fortress")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_WALL_OF_SOUND,
                            3,
                            "stadium-wall-of-sound",
                            "stadium-wall-of-sound-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("stadium-wall-of-sound-benefit-1", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/wallofsound")
                        ),
                        new FacilityUnlockable(
                            CONST_FACILITY_STADIUM_AWAY_DAYS,
                            4,
                            "stadium-away-days",
                            "stadium-away-days-desc",
                            1,
                            3,
                            new List<FacilityBenefit>()
                            {
                                new FacilityBenefit("away-game", 1),
                                new FacilityBenefit("stadium-superior-changing-room-benefit-1", 1),
                                new FacilityBenefit("stadium-12th-man-benefit-1", 1),
                                new FacilityBenefit("stadium-away-days-benefit-2", 1)
                            },
                            Resources.Load<Sprite>("TechTrees/stadium/awaydays")
                        )
                    })
                }
            )
        },
        {
            4,
            new FacilityTree(new List<FacilityBranch>{
                new FacilityBranch("networking", new List<FacilityUnlockable>{
                    new FacilityUnlockable(
                        CONST_FACILITY_SCOUTING_NETWORK_CONTINENTAL_NETWORK,
                        1,
                        "scouting-continental-network",
                        "scouting-continental-network-desc",
                        1,
                        2,
                        new List<FacilityBenefit>()
                        {
                            new FacilityBenefit("scouting-continental-network-benefit-1", 1)
                        },
                        Resources.Load<Sprite>("TechTrees/Scout/continentalnetwork")
                    ),
                    new FacilityUnlockable(
                        CONST_FACILITY_SCOUTING_NETWORK_SQUAD_SELECTIONS,
                        2,
                        "scouting-squad-selections",
                        "scouting-squad-selections-desc",
                        1,
                        1,
                        new List<FacilityBenefit>()
                        {
                            new FacilityBenefit("scouting-squad-selections-benefit-1", 1)
                        },
                        Resources.Load<Sprite>("TechTrees/Scout/squadselection")
                    ),
                    new FacilityUnlockable(
                        CONST_FACILITY_SCOUTING_NETWORK_EFFICIENT,
                        3,
                        "scouting-efficient",
                        "scouting-efficient-desc",
                        1,
                        4,
                        new List<FacilityBenefit>(){
                            new FacilityBenefit("scouting-efficient-benefit-1", 1)
                        },
                        Resources.Load<Sprite>("TechTrees/Scout/efficient")
                    ),
                    new FacilityUnlockable(
                        CONST_FACILITY_SCOUTING_NETWORK_POSITION_SELECTIONS,
                        3,
                        "scouting-position-selections",
                        "scouting-position-selections-desc",
                        1,
                        2,
                        new List<FacilityBenefit>()
                        {
                            new FacilityBenefit("scouting-position-selections-benefit-1", 1)
                        },
                        Resources.Load<Sprite>("TechTrees/Scout/positions")
                    ),
                    new FacilityUnlockable(
                        CONST_FACILITY_SCOUTING_NETWORK_ATTRIBUTES_SELECTIONS,
                        3,
                        "scouting-attributes-selections",
                        "scouting-attributes-selections-desc",
                        1,
                        2,
                        new List<FacilityBenefit>()
                        {
                            new FacilityBenefit("scouting-attributes-selections-benefit-1", 1)
                        },
                        Resources.Load<Sprite>("TechTrees/Scout/attributes")
                    ),
                    new FacilityUnlockable(
                        80,
                        4,
                        "scouting-world-network",
                        "scouting-world-network-desc",
                        10,
                        1,
                        new List<FacilityBenefit>()
                        {
                            new FacilityBenefit("scouting-world-network-benefit-1", 1)
                        },
                        Resources.Load<Sprite>("TechTrees/Scout/worldnetwork")
                    )
                }),
                new FacilityBranch("staff", new List<FacilityUnlockable>{
                    new FacilityUnlockable(
                        81,
                        1,
                        "scouting-report-size",
                        "scouting-report-size-desc",
                        1,
                        2,
                        new List<FacilityBenefit>(){
                            new FacilityBenefit("scouting-report-size-benefit-1", 1)
                        },
                        Resources.Load<Sprite>("TechTrees/Scout/reportsize")
                    ),
                    new FacilityUnlockable(
                        82,
                        2,
                        "scouting-number-scouts",
                        "scouting-number-scouts-desc",
                        1,
                        2,
                        new List<FacilityBenefit>(){
                            new FacilityBenefit("scouting-number-scouts-benefit-1", 1)
                        },
                        Resources.Load<Sprite>("TechTrees/Scout/numberscouts")
                    ),
                    new FacilityUnlockable(
                        CONST_FACILITY_SCOUTING_NETWORK_YOUTH_SPECIALIST,
                        3,
                        "scouting-youth-specialist",
                        "scouting-youth-specialist-desc",
                        1,
                        5,
                        new List<FacilityBenefit>(){
                            new FacilityBenefit("scouting-youth-specialist-benefit-1", 1)
                        },
                        Resources.Load<Sprite>("TechTrees/Scout/youth")
                    ),
                    new FacilityUnlockable(
                        CONST_FACILITY_SCOUTING_NETWORK_SENIOR_SPECIALIST,
                        3,
                        "scouting-senior-specialist",
                        "scouting-senior-specialist-desc",
                        1,
                        5,
                        new List<FacilityBenefit>()
                        {
                            new FacilityBenefit("scouting-senior-specialist-benefit-1", 1)
                        },
                        Resources.Load<Sprite>("TechTrees/Scout/senior")
                    ),
                    new FacilityUnlockable(
                        CONST_FACILITY_SCOUTING_NETWORK_ABILITY_JUDGER,
                        3,
                        "scouting-ability-judger",
                        "scouting-ability-judger-desc",
                        1,
                        5,
                        new List<FacilityBenefit>()
                        {
                            new FacilityBenefit("scouting-ability-judger-benefit-1", 1)
                        },
                        Resources.Load<Sprite>("TechTrees/Scout/abilityjudge")
                    ),
                    new FacilityUnlockable(
                        CONST_FACILITY_SCOUTING_NETWORK_EXTRA_RESULTS,
                        4,
                        "scouting-extra-results",
                        "scouting-extra-results-desc",
                        1,
                        2,
                        new List<FacilityBenefit>()
                        {
                            new FacilityBenefit("scouting-extra-results-benefit-1", 1)
                        },
                        Resources.Load<Sprite>("TechTrees/Scout/extraresults")
                    )
                })
            })
        }
    };
    /****************************************************

					Rating Decrease Chance

	****************************************************/
	public static readonly List<Dictionary<string, int[]>> CONST_RATING_DECREASE_CHANCE = new List<Dictionary<string, int[]>>{
		new Dictionary<string, int[]>{ // 60-69
			{ "20" /* <= */, new int[]{ 0, 0, 0, 1 } /*<, <, >, >>*/ },
			{ "21", new int[]{ 0, 0, 0, 1 } /*<, <, >, >>*/ },
			{ "22", new int[]{ 0, 0, 0, 1 } /*<, <, >, >>*/ },
			{ "23", new int[]{ 0, 0, 1, 1 } /*<, <, >, >>*/ },
			{ "24", new int[]{ 0, 0, 1, 1 } /*<, <, >, >>*/ },
			{ "25", new int[]{ 0, 0, 1, 1 } /*<, <, >, >>*/ },
			{ "26", new int[]{ 0, 0, 1, 1 } /*<, <, >, >>*/ },
			{ "27", new int[]{ 0, 0, 1, 1 } /*<, <, >, >>*/ },
			{ "28", new int[]{ 0, 0, 1, 1 } /*<, <, >, >>*/ },
			{ "29", new int[]{ 0, 1, 1, 1 } /*<, <, >, >>*/ },
			{ "30", new int[]{ 0, 1, 1, 1 } /*<, <, >, >>*/ },
			{ "31", new int[]{ 0, 1, 1, 1 } /*<, <, >, >>*/ },
			{ "32", new int[]{ 0, 1, 1, 1 } /*<, <, >, >>*/ },
			{ "33", new int[]{ 0, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "34", new int[]{ 0, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "35", new int[]{ 0, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "36", new int[]{ 0, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "37", new int[]{ 0, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "38", new int[]{ 0, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "39", new int[]{ 0, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "40", new int[]{ 0, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "40+", new int[]{ 0, 1, 1, 2 } /*<, <, >, >>*/ }
		},
		new Dictionary<string, int[]>{ // 70-79
			{ "20" /* <= */, new int[]{ 0, 0, 0, 1 } /*<, <, >, >>*/ },
			{ "21", new int[]{ 0, 1, 1, 1 } /*<, <, >, >>*/ },
			{ "22", new int[]{ 0, 0, 0, 1 } /*<, <, >, >>*/ },
			{ "23", new int[]{ 0, 1, 1, 1 } /*<, <, >, >>*/ },
			{ "24", new int[]{ 0, 1, 1, 1 } /*<, <, >, >>*/ },
			{ "25", new int[]{ 0, 1, 1, 1 } /*<, <, >, >>*/ },
			{ "26", new int[]{ 0, 0, 1, 2 } /*<, <, >, >>*/ },
			{ "27", new int[]{ 0, 0, 1, 2 } /*<, <, >, >>*/ },
			{ "28", new int[]{ 0, 0, 1, 2 } /*<, <, >, >>*/ },
			{ "29", new int[]{ 0, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "30", new int[]{ 0, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "31", new int[]{ 0, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "32", new int[]{ 0, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "33", new int[]{ 1, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "34", new int[]{ 1, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "35", new int[]{ 1, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "36", new int[]{ 1, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "37", new int[]{ 1, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "38", new int[]{ 1, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "39", new int[]{ 1, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "40", new int[]{ 1, 1, 1, 2 } /*<, <, >, >>*/ },
			{ "40+", new int[]{ 1, 1, 1, 2 } /*<, <, >, >>*/ }
		}
	};
	
	/// <summary>
	/// Every entry pairs a first value with a dictionary keyed by the exact strings "[60-89]" and
	/// "[90-99]". A lookup must build the same string, brackets included, or the indexer throws
	/// KeyNotFoundException. Each int[] holds two ages, and the second is never lower than the
	/// first. The keys are 1, 10 to 14, 20 to 25 without 26, 27, 28 and 40 to 44.
	/// CONST_PLAYER_PEAK_AGE_DATA and CONST_PLAYER_DECLINE_AGE_DATA use the same
	/// key set, so adding a key to one table without the others makes an indexer lookup throw for
	/// that key in the tables that lack it.
	/// </summary>
	public static readonly Dictionary<int, PlayerRetirementData> CONST_PLAYER_RETIREMENT_DATA = new Dictionary<int, PlayerRetirementData>{
		{ 1, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 42} },
				{ "[90-99]", new int[]{ 33, 42} },
			}
		) },
		{ 10, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 40} },
				{ "[90-99]", new int[]{ 34, 40} },
			}
		) },
		{ 11, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 38} },
				{ "[90-99]", new int[]{ 33, 38} },
			}
		) },
		{ 12, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 40} },
				{ "[90-99]", new int[]{ 33, 40} },
			}
		) },
		{ 13, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 40} },
				{ "[90-99]", new int[]{ 35, 40} },
			}
		) },
		{ 14, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 40} },
				{ "[90-99]", new int[]{ 35, 40} },
			}
		) },
		{ 20, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 40} },
				{ "[90-99]", new int[]{ 34, 38} },
			}
		) },
		{ 21, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 40} },
				{ "[90-99]", new int[]{ 34, 38} },
			}
		) },
		{ 22, new PlayerRetirementData(
			35,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 38} },
				{ "[90-99]", new int[]{ 33, 38} },
			}
		) },
		{ 23, new PlayerRetirementData(
			35,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 38} },
				{ "[90-99]", new int[]{ 33, 38} },
			}
		) },
		{ 24, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 40} },
				{ "[90-99]", new int[]{ 33, 40} },
			}
		) },
		{ 25, new PlayerRetirementData(
			35,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 34, 39} },
				{ "[90-99]", new int[]{ 35, 37} },
			}
		) },
		{ 27, new PlayerRetirementData(
			35,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 38} },
				{ "[90-99]", new int[]{ 34, 37} },
			}
		) },
		{ 28, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 41} },
				{ "[90-99]", new int[]{ 35, 39} },
			}
		) },
		{ 40, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 41} },
				{ "[90-99]", new int[]{ 33, 39} },
			}
		) },
		{ 41, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 41} },
				{ "[90-99]", new int[]{ 33, 39} },
			}
		) },
		{ 42, new PlayerRetirementData(
			35,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 38} },
				{ "[90-99]", new int[]{ 34, 37} },
			}
		) },
		{ 43, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 41} },
				{ "[90-99]", new int[]{ 35, 39} },
			}
		) },
		{ 44, new PlayerRetirementData(
			36,
			new Dictionary<string, int[]>{
				{ "[60-89]", new int[]{ 33, 40} },
				{ "[90-99]", new int[]{ 35, 38} },
			}
		) }
	};

	/****************************************************

					Player Peak Age

	****************************************************/
	public static readonly Dictionary<int, int[][][]> CONST_PLAYER_PEAK_AGE_DATA = new Dictionary<int, int[][][]>{
		{
			1, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 11 },
					new int[]{ 26, 11 },
					new int[]{ 27, 21 },
					new int[]{ 28, 33 },
					new int[]{ 29, 43 },
					new int[]{ 30, 41 },
					new int[]{ 31, 26 },
					new int[]{ 32, 13 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 11 },
					new int[]{ 26, 11 },
					new int[]{ 27, 21 },
					new int[]{ 28, 33 },
					new int[]{ 29, 43 },
					new int[]{ 30, 41 },
					new int[]{ 31, 26 },
					new int[]{ 32, 13 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 5 },
					new int[]{ 26, 17 },
					new int[]{ 27, 27 },
					new int[]{ 28, 31 },
					new int[]{ 29, 17 },
					new int[]{ 30, 19 },
					new int[]{ 31, 7 },
					new int[]{ 32, 3 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 25, 9 },
					new int[]{ 26, 17 },
					new int[]{ 27, 18 },
					new int[]{ 28, 22 },
					new int[]{ 29, 32 },
					new int[]{ 30, 18 },
					new int[]{ 31, 9 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 26, 1 },
					new int[]{ 27, 1 },
					new int[]{ 28, 3 },
					new int[]{ 29, 4 },
					new int[]{ 30, 3 },
					new int[]{ 31, 3 },
					new int[]{ 32, 1 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 26, 1 },
					new int[]{ 27, 1 },
					new int[]{ 28, 3 },
					new int[]{ 29, 4 },
					new int[]{ 30, 3 },
					new int[]{ 31, 3 },
					new int[]{ 32, 1 }
				}
			}
		},
		{
			10, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 9 },
					new int[]{ 26, 16 },
					new int[]{ 27, 26 },
					new int[]{ 28, 27 },
					new int[]{ 29, 44 },
					new int[]{ 30, 39 },
					new int[]{ 31, 8 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 9 },
					new int[]{ 26, 16 },
					new int[]{ 27, 26 },
					new int[]{ 28, 27 },
					new int[]{ 29, 44 },
					new int[]{ 30, 39 },
					new int[]{ 31, 8 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 16 },
					new int[]{ 26, 40 },
					new int[]{ 27, 48 },
					new int[]{ 28, 57 },
					new int[]{ 29, 34 },
					new int[]{ 30, 27 },
					new int[]{ 31, 5 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 24, 1 },
					new int[]{ 25, 12 },
					new int[]{ 26, 23 },
					new int[]{ 27, 27 },
					new int[]{ 28, 30 },
					new int[]{ 29, 18 },
					new int[]{ 30, 14 },
					new int[]{ 31, 2 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 26, 1 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 4 },
					new int[]{ 30, 5 },
					new int[]{ 31, 1 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 26, 1 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 4 },
					new int[]{ 30, 5 },
					new int[]{ 31, 1 }
				}
			}
		},
		{
			11, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 4 },
					new int[]{ 26, 11 },
					new int[]{ 27, 13 },
					new int[]{ 28, 19 },
					new int[]{ 29, 20 },
					new int[]{ 30, 16 },
					new int[]{ 31, 2 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 4 },
					new int[]{ 26, 11 },
					new int[]{ 27, 13 },
					new int[]{ 28, 19 },
					new int[]{ 29, 20 },
					new int[]{ 30, 16 },
					new int[]{ 31, 2 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 24, 1 },
					new int[]{ 25, 13 },
					new int[]{ 26, 18 },
					new int[]{ 27, 24 },
					new int[]{ 28, 17 },
					new int[]{ 29, 17 },
					new int[]{ 30, 5 },
					new int[]{ 31, 5 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 25, 3 },
					new int[]{ 26, 7 },
					new int[]{ 27, 12 },
					new int[]{ 28, 9 },
					new int[]{ 29, 3 },
					new int[]{ 30, 3 },
					new int[]{ 31, 1 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 25, 3 },
					new int[]{ 26, 10 },
					new int[]{ 27, 25 },
					new int[]{ 28, 100 },
					new int[]{ 29, 25 },
					new int[]{ 30, 10 },
					new int[]{ 31, 3 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 25, 3 },
					new int[]{ 26, 10 },
					new int[]{ 27, 25 },
					new int[]{ 28, 100 },
					new int[]{ 29, 25 },
					new int[]{ 30, 10 },
					new int[]{ 31, 3 }
				}
			}
		},
		{
			12, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 3 },
					new int[]{ 26, 10 },
					new int[]{ 27, 25 },
					new int[]{ 28, 100 },
					new int[]{ 29, 25 },
					new int[]{ 30, 10 },
					new int[]{ 31, 3 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 26, 3 },
					new int[]{ 27, 10 },
					new int[]{ 28, 25 },
					new int[]{ 29, 100 },
					new int[]{ 30, 25 },
					new int[]{ 31, 10 },
					new int[]{ 32, 3 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 27, 3 },
					new int[]{ 28, 10 },
					new int[]{ 29, 25 },
					new int[]{ 30, 100 },
					new int[]{ 31, 25 },
					new int[]{ 32, 10 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 27, 3 },
					new int[]{ 28, 10 },
					new int[]{ 29, 25 },
					new int[]{ 30, 100 },
					new int[]{ 31, 25 },
					new int[]{ 32, 10 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 27, 3 },
					new int[]{ 28, 10 },
					new int[]{ 29, 25 },
					new int[]{ 30, 100 },
					new int[]{ 31, 25 },
					new int[]{ 32, 10 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 27, 3 },
					new int[]{ 28, 10 },
					new int[]{ 29, 25 },
					new int[]{ 30, 100 },
					new int[]{ 31, 25 },
					new int[]{ 32, 10 }
				}
			}
		},
		{
			13, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 24, 1 },
					new int[]{ 25, 5 },
					new int[]{ 26, 8 },
					new int[]{ 27, 8 },
					new int[]{ 28, 12 },
					new int[]{ 29, 19 },
					new int[]{ 30, 18 },
					new int[]{ 31, 2 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 24, 1 },
					new int[]{ 25, 5 },
					new int[]{ 26, 8 },
					new int[]{ 27, 8 },
					new int[]{ 28, 12 },
					new int[]{ 29, 19 },
					new int[]{ 30, 18 },
					new int[]{ 31, 2 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 16 },
					new int[]{ 26, 20 },
					new int[]{ 27, 40 },
					new int[]{ 28, 35 },
					new int[]{ 29, 20 },
					new int[]{ 30, 8 },
					new int[]{ 31, 3 },
					new int[]{ 32, 1 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 24, 1 },
					new int[]{ 25, 6 },
					new int[]{ 26, 9 },
					new int[]{ 27, 5 },
					new int[]{ 28, 20 },
					new int[]{ 29, 14 },
					new int[]{ 30, 11 },
					new int[]{ 31, 2 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 26, 6 },
					new int[]{ 27, 9 },
					new int[]{ 28, 5 },
					new int[]{ 29, 20 },
					new int[]{ 30, 14 },
					new int[]{ 31, 11 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 26, 6 },
					new int[]{ 27, 9 },
					new int[]{ 28, 5 },
					new int[]{ 29, 20 },
					new int[]{ 30, 14 },
					new int[]{ 31, 11 },
					new int[]{ 32, 2 }
				}
			}
		},
		{
			14, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 4 },
					new int[]{ 26, 10 },
					new int[]{ 27, 6 },
					new int[]{ 28, 10 },
					new int[]{ 29, 7 },
					new int[]{ 30, 13 },
					new int[]{ 31, 2 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 4 },
					new int[]{ 26, 10 },
					new int[]{ 27, 6 },
					new int[]{ 28, 10 },
					new int[]{ 29, 7 },
					new int[]{ 30, 13 },
					new int[]{ 31, 2 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 7 },
					new int[]{ 26, 22 },
					new int[]{ 27, 23 },
					new int[]{ 28, 19 },
					new int[]{ 29, 17 },
					new int[]{ 30, 4 },
					new int[]{ 31, 4 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 25, 8 },
					new int[]{ 26, 6 },
					new int[]{ 27, 17 },
					new int[]{ 28, 11 },
					new int[]{ 29, 12 },
					new int[]{ 30, 7 },
					new int[]{ 31, 3 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 25, 8 },
					new int[]{ 26, 6 },
					new int[]{ 27, 17 },
					new int[]{ 28, 11 },
					new int[]{ 29, 12 },
					new int[]{ 30, 7 },
					new int[]{ 31, 3 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 25, 8 },
					new int[]{ 26, 6 },
					new int[]{ 27, 17 },
					new int[]{ 28, 11 },
					new int[]{ 29, 12 },
					new int[]{ 30, 7 },
					new int[]{ 31, 3 }
				}
			}
		},
		{
			20, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 3 },
					new int[]{ 26, 8 },
					new int[]{ 27, 15 },
					new int[]{ 28, 17 },
					new int[]{ 29, 16 },
					new int[]{ 30, 23 },
					new int[]{ 31, 4 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 3 },
					new int[]{ 26, 8 },
					new int[]{ 27, 15 },
					new int[]{ 28, 17 },
					new int[]{ 29, 16 },
					new int[]{ 30, 23 },
					new int[]{ 31, 4 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 21 },
					new int[]{ 26, 17 },
					new int[]{ 27, 31 },
					new int[]{ 28, 25 },
					new int[]{ 29, 26 },
					new int[]{ 30, 11 },
					new int[]{ 31, 2 },
					new int[]{ 32, 1 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 25, 13 },
					new int[]{ 26, 12 },
					new int[]{ 27, 25 },
					new int[]{ 28, 14 },
					new int[]{ 29, 16 },
					new int[]{ 30, 9 },
					new int[]{ 31, 4 },
					new int[]{ 32, 1 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 26, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 3 },
					new int[]{ 30, 1 },
					new int[]{ 31, 1 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 28, 1 },
					new int[]{ 29, 3 },
					new int[]{ 30, 1 },
					new int[]{ 31, 1 }
				}
			}
		},
		{
			21, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 3 },
					new int[]{ 26, 10 },
					new int[]{ 27, 25 },
					new int[]{ 28, 100 },
					new int[]{ 29, 25 },
					new int[]{ 30, 10 },
					new int[]{ 31, 3 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 3 },
					new int[]{ 26, 10 },
					new int[]{ 27, 25 },
					new int[]{ 28, 100 },
					new int[]{ 29, 25 },
					new int[]{ 30, 10 },
					new int[]{ 31, 3 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 26, 3 },
					new int[]{ 27, 10 },
					new int[]{ 28, 25 },
					new int[]{ 29, 100 },
					new int[]{ 30, 25 },
					new int[]{ 31, 10 },
					new int[]{ 32, 3 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 27, 3 },
					new int[]{ 28, 10 },
					new int[]{ 29, 25 },
					new int[]{ 30, 100 },
					new int[]{ 31, 25 },
					new int[]{ 32, 10 },
					new int[]{ 33, 3 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 28, 3 },
					new int[]{ 29, 10 },
					new int[]{ 30, 25 },
					new int[]{ 31, 100 },
					new int[]{ 32, 25 },
					new int[]{ 33, 10 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 28, 3 },
					new int[]{ 29, 10 },
					new int[]{ 30, 25 },
					new int[]{ 31, 100 },
					new int[]{ 32, 25 },
					new int[]{ 33, 10 }
				}
			}
		},
		{
			22, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 1 },
					new int[]{ 26, 3 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 1 },
					new int[]{ 30, 1 },
					new int[]{ 31, 1 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 1 },
					new int[]{ 26, 3 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 1 },
					new int[]{ 30, 1 },
					new int[]{ 31, 1 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 1 },
					new int[]{ 26, 3 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 1 },
					new int[]{ 30, 1 },
					new int[]{ 31, 1 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 25, 3 },
					new int[]{ 26, 10 },
					new int[]{ 27, 25 },
					new int[]{ 28, 100 },
					new int[]{ 29, 25 },
					new int[]{ 30, 10 },
					new int[]{ 31, 3 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 25, 3 },
					new int[]{ 26, 10 },
					new int[]{ 27, 25 },
					new int[]{ 28, 100 },
					new int[]{ 29, 25 },
					new int[]{ 30, 10 },
					new int[]{ 31, 3 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 25, 3 },
					new int[]{ 26, 10 },
					new int[]{ 27, 25 },
					new int[]{ 28, 100 },
					new int[]{ 29, 25 },
					new int[]{ 30, 10 },
					new int[]{ 31, 3 }
				}
			}
		},
		{
			23, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 6 },
					new int[]{ 26, 7 },
					new int[]{ 27, 9 },
					new int[]{ 28, 14 },
					new int[]{ 29, 21 },
					new int[]{ 30, 22 },
					new int[]{ 31, 3 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 6 },
					new int[]{ 26, 7 },
					new int[]{ 27, 9 },
					new int[]{ 28, 14 },
					new int[]{ 29, 21 },
					new int[]{ 30, 22 },
					new int[]{ 31, 3 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 24, 1 },
					new int[]{ 25, 7 },
					new int[]{ 26, 8 },
					new int[]{ 27, 18 },
					new int[]{ 28, 12 },
					new int[]{ 29, 15 },
					new int[]{ 30, 6 },
					new int[]{ 31, 3 },
					new int[]{ 32, 1 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 25, 3 },
					new int[]{ 26, 5 },
					new int[]{ 27, 10 },
					new int[]{ 28, 13 },
					new int[]{ 29, 8 },
					new int[]{ 30, 5 },
					new int[]{ 31, 2 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 25, 3 },
					new int[]{ 26, 5 },
					new int[]{ 27, 10 },
					new int[]{ 28, 13 },
					new int[]{ 29, 8 },
					new int[]{ 30, 5 },
					new int[]{ 31, 2 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 25, 3 },
					new int[]{ 26, 5 },
					new int[]{ 27, 10 },
					new int[]{ 28, 13 },
					new int[]{ 29, 8 },
					new int[]{ 30, 5 },
					new int[]{ 31, 2 }
				}
			}
		},
		{
			24, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 27, 10 },
					new int[]{ 28, 25 },
					new int[]{ 29, 100 },
					new int[]{ 30, 100 },
					new int[]{ 31, 100 },
					new int[]{ 32, 25 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 27, 10 },
					new int[]{ 28, 25 },
					new int[]{ 29, 100 },
					new int[]{ 30, 100 },
					new int[]{ 31, 100 },
					new int[]{ 32, 25 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 27, 10 },
					new int[]{ 28, 25 },
					new int[]{ 29, 100 },
					new int[]{ 30, 100 },
					new int[]{ 31, 100 },
					new int[]{ 32, 25 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 27, 3 },
					new int[]{ 28, 100 },
					new int[]{ 29, 100 },
					new int[]{ 30, 100 },
					new int[]{ 31, 50 },
					new int[]{ 32, 25 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 27, 3 },
					new int[]{ 28, 100 },
					new int[]{ 29, 100 },
					new int[]{ 30, 100 },
					new int[]{ 31, 50 },
					new int[]{ 32, 25 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 27, 3 },
					new int[]{ 28, 100 },
					new int[]{ 29, 100 },
					new int[]{ 30, 100 },
					new int[]{ 31, 50 },
					new int[]{ 32, 25 }
				}
			}
		},
		{
			25, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 1 },
					new int[]{ 26, 1 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 2 },
					new int[]{ 30, 2 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 1 },
					new int[]{ 26, 1 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 2 },
					new int[]{ 30, 2 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 2 },
					new int[]{ 26, 3 },
					new int[]{ 27, 3 },
					new int[]{ 28, 4 },
					new int[]{ 29, 2 },
					new int[]{ 30, 3 },
					new int[]{ 31, 1 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 26, 2 },
					new int[]{ 27, 2 },
					new int[]{ 28, 6 },
					new int[]{ 29, 3 },
					new int[]{ 30, 1 },
					new int[]{ 31, 1 },
					new int[]{ 32, 1 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 26, 2 },
					new int[]{ 27, 2 },
					new int[]{ 28, 6 },
					new int[]{ 29, 3 },
					new int[]{ 30, 1 },
					new int[]{ 31, 1 },
					new int[]{ 32, 1 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 26, 2 },
					new int[]{ 27, 2 },
					new int[]{ 28, 6 },
					new int[]{ 29, 3 },
					new int[]{ 30, 1 },
					new int[]{ 31, 1 },
					new int[]{ 32, 1 }
				}
			}
		},
		{
			27, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 24, 2 },
					new int[]{ 25, 4 },
					new int[]{ 26, 12 },
					new int[]{ 27, 21 },
					new int[]{ 28, 11 },
					new int[]{ 29, 18 },
					new int[]{ 30, 16 },
					new int[]{ 31, 8 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 24, 2 },
					new int[]{ 25, 4 },
					new int[]{ 26, 12 },
					new int[]{ 27, 21 },
					new int[]{ 28, 11 },
					new int[]{ 29, 18 },
					new int[]{ 30, 16 },
					new int[]{ 31, 8 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 7 },
					new int[]{ 26, 22 },
					new int[]{ 27, 21 },
					new int[]{ 28, 26 },
					new int[]{ 29, 15 },
					new int[]{ 30, 11 },
					new int[]{ 31, 4 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 25, 3 },
					new int[]{ 26, 10 },
					new int[]{ 27, 15 },
					new int[]{ 28, 9 },
					new int[]{ 29, 11 },
					new int[]{ 30, 5 },
					new int[]{ 31, 2 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 25, 3 },
					new int[]{ 26, 10 },
					new int[]{ 27, 15 },
					new int[]{ 28, 9 },
					new int[]{ 29, 11 },
					new int[]{ 30, 5 },
					new int[]{ 31, 2 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 27, 3 },
					new int[]{ 28, 10 },
					new int[]{ 29, 25 },
					new int[]{ 30, 100 },
					new int[]{ 31, 25 }
				}
			}
		},
		{
			28, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 24, 2 },
					new int[]{ 25, 2 },
					new int[]{ 26, 8 },
					new int[]{ 27, 12 },
					new int[]{ 28, 11 },
					new int[]{ 29, 17 },
					new int[]{ 30, 21 },
					new int[]{ 31, 8 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 24, 2 },
					new int[]{ 25, 2 },
					new int[]{ 26, 8 },
					new int[]{ 27, 12 },
					new int[]{ 28, 11 },
					new int[]{ 29, 17 },
					new int[]{ 30, 21 },
					new int[]{ 31, 8 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 9 },
					new int[]{ 26, 20 },
					new int[]{ 27, 35 },
					new int[]{ 28, 25 },
					new int[]{ 29, 14 },
					new int[]{ 30, 11 },
					new int[]{ 31, 7 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 24, 1 },
					new int[]{ 25, 7 },
					new int[]{ 26, 13 },
					new int[]{ 27, 11 },
					new int[]{ 28, 25 },
					new int[]{ 29, 18 },
					new int[]{ 30, 10 },
					new int[]{ 31, 2 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 26, 1 },
					new int[]{ 27, 2 },
					new int[]{ 28, 1 },
					new int[]{ 29, 2 },
					new int[]{ 30, 1 },
					new int[]{ 31, 1 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 26, 2 },
					new int[]{ 27, 2 },
					new int[]{ 28, 1 },
					new int[]{ 29, 2 },
					new int[]{ 30, 1 },
					new int[]{ 31, 1 }
				}
			}
		},
		{
			40, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 11 },
					new int[]{ 26, 8 },
					new int[]{ 27, 13 },
					new int[]{ 28, 19 },
					new int[]{ 29, 28 },
					new int[]{ 30, 37 },
					new int[]{ 31, 8 },
					new int[]{ 32, 3 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 11 },
					new int[]{ 26, 8 },
					new int[]{ 27, 13 },
					new int[]{ 28, 19 },
					new int[]{ 29, 28 },
					new int[]{ 30, 37 },
					new int[]{ 31, 8 },
					new int[]{ 32, 3 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 11 },
					new int[]{ 26, 30 },
					new int[]{ 27, 46 },
					new int[]{ 28, 35 },
					new int[]{ 29, 30 },
					new int[]{ 30, 23 },
					new int[]{ 31, 11 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 24, 1 },
					new int[]{ 25, 5 },
					new int[]{ 26, 24 },
					new int[]{ 27, 23 },
					new int[]{ 28, 27 },
					new int[]{ 29, 25 },
					new int[]{ 30, 16 },
					new int[]{ 31, 7 },
					new int[]{ 32, 3 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 26, 1 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 2 },
					new int[]{ 30, 1 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 5 },
					new int[]{ 30, 1 }
				}
			}
		},
		{
			41, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 1 },
					new int[]{ 26, 1 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 1 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 1 },
					new int[]{ 26, 1 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 1 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 1 },
					new int[]{ 26, 1 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 1 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 25, 1 },
					new int[]{ 26, 2 },
					new int[]{ 27, 4 },
					new int[]{ 28, 1 },
					new int[]{ 29, 2 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 26, 2 },
					new int[]{ 27, 4 },
					new int[]{ 28, 1 },
					new int[]{ 29, 1 },
					new int[]{ 30, 1 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 26, 2 },
					new int[]{ 27, 4 },
					new int[]{ 28, 1 },
					new int[]{ 29, 1 },
					new int[]{ 30, 1 }
				}
			}
		},
		{
			42, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 1 },
					new int[]{ 28, 2 },
					new int[]{ 29, 1 },
					new int[]{ 30, 1 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 1 },
					new int[]{ 28, 2 },
					new int[]{ 29, 1 },
					new int[]{ 30, 1 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 2 },
					new int[]{ 26, 1 },
					new int[]{ 27, 2 },
					new int[]{ 28, 2 },
					new int[]{ 29, 3 },
					new int[]{ 30, 2 },
					new int[]{ 31, 1 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 25, 1 },
					new int[]{ 26, 1 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 2 },
					new int[]{ 30, 1 },
					new int[]{ 31, 1 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 26, 1 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 1 },
					new int[]{ 30, 2 },
					new int[]{ 31, 1 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 26, 1 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 1 },
					new int[]{ 30, 2 },
					new int[]{ 31, 1 }
				}
			}
		},
		{
			43, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 3 },
					new int[]{ 26, 3 },
					new int[]{ 27, 5 },
					new int[]{ 28, 4 },
					new int[]{ 29, 7 },
					new int[]{ 30, 5 },
					new int[]{ 31, 2 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 3 },
					new int[]{ 26, 3 },
					new int[]{ 27, 5 },
					new int[]{ 28, 4 },
					new int[]{ 29, 7 },
					new int[]{ 30, 5 },
					new int[]{ 31, 2 },
					new int[]{ 32, 2 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 1 },
					new int[]{ 26, 2 },
					new int[]{ 27, 11 },
					new int[]{ 28, 10 },
					new int[]{ 29, 4 },
					new int[]{ 30, 4 },
					new int[]{ 31, 4 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 25, 6 },
					new int[]{ 26, 1 },
					new int[]{ 27, 3 },
					new int[]{ 28, 2 },
					new int[]{ 29, 3 },
					new int[]{ 30, 2 },
					new int[]{ 31, 1 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 26, 3 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 1 },
					new int[]{ 30, 1 },
					new int[]{ 31, 1 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 26, 3 },
					new int[]{ 27, 1 },
					new int[]{ 28, 1 },
					new int[]{ 29, 1 },
					new int[]{ 30, 1 },
					new int[]{ 31, 1 }
				}
			}
		},
		{
			44, new int[][][]{
				new int[][]{ // <= 60-69
					new int[]{ 25, 2 },
					new int[]{ 26, 5 },
					new int[]{ 27, 12 },
					new int[]{ 28, 10 },
					new int[]{ 29, 15 },
					new int[]{ 30, 7 }
				},
				new int[][]{ // 70 - 79
					new int[]{ 25, 2 },
					new int[]{ 26, 5 },
					new int[]{ 27, 12 },
					new int[]{ 28, 10 },
					new int[]{ 29, 15 },
					new int[]{ 30, 7 }
				},
				new int[][]{ // >= 80-84
					new int[]{ 25, 12 },
					new int[]{ 26, 9 },
					new int[]{ 27, 9 },
					new int[]{ 28, 10 },
					new int[]{ 29, 8 },
					new int[]{ 30, 2 },
					new int[]{ 31, 4 },
					new int[]{ 32, 1 }
				},
				new int[][]{ // 85 - 89
					new int[]{ 26, 10 },
					new int[]{ 27, 2 },
					new int[]{ 28, 10 },
					new int[]{ 29, 6 },
					new int[]{ 30, 6 }
				},
				new int[][]{ // >= 90 - 94
					new int[]{ 26, 3 },
					new int[]{ 27, 10 },
					new int[]{ 28, 25 },
					new int[]{ 29, 100 },
					new int[]{ 30, 25 }
				},
				new int[][]{ // >= 95 - // 99
					new int[]{ 26, 3 },
					new int[]{ 27, 10 },
					new int[]{ 28, 25 },
					new int[]{ 29, 100 },
					new int[]{ 30, 25 }
				}
			}
		}
	};

	/// <summary>
	/// The keys are short, and each cell is a short[]. Every value written into it has to be a
	/// constant expression within the short range; otherwise the implicit conversion does not
	/// compile. The layout matches
	/// CONST_PLAYER_PEAK_AGE_DATA: key, then rating band 0 to 5 following
	/// CONST_RATING_BANDING_NAMES, then rows of {age, weight}. Ages rise within each band and may
	/// skip years. An int variable used as the lookup key must be cast to short. A short and an int
	/// with the same numeric value compare as different objects, so an uncast int key does not
	/// match.
	/// </summary>
	public static readonly Dictionary<short, short[][][]> CONST_PLAYER_DECLINE_AGE_DATA = new Dictionary<short, short[][][]>{
		{
			1, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 27, 2 },
					new short[]{ 28, 3 },
					new short[]{ 29, 5 },
					new short[]{ 30, 7 },
					new short[]{ 31, 4 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 27, 2 },
					new short[]{ 28, 3 },
					new short[]{ 29, 5 },
					new short[]{ 30, 7 },
					new short[]{ 31, 4 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 26, 5 },
					new short[]{ 27, 7 },
					new short[]{ 28, 10 },
					new short[]{ 29, 11 },
					new short[]{ 30, 12 },
					new short[]{ 31, 11 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 26, 2 },
					new short[]{ 27, 7 },
					new short[]{ 28, 10 },
					new short[]{ 29, 8 },
					new short[]{ 30, 7 },
					new short[]{ 31, 3 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 27, 7 },
					new short[]{ 28, 10 },
					new short[]{ 29, 8 },
					new short[]{ 30, 100 },
					new short[]{ 31, 100 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 27, 7 },
					new short[]{ 28, 10 },
					new short[]{ 29, 8 },
					new short[]{ 30, 100 },
					new short[]{ 31, 100 },
					new short[]{ 32, 3 }
				}
			}
		},
		{
			10, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 28, 3 },
					new short[]{ 29, 9 },
					new short[]{ 30, 5 },
					new short[]{ 31, 5 },
					new short[]{ 32, 4 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 28, 3 },
					new short[]{ 29, 9 },
					new short[]{ 30, 5 },
					new short[]{ 31, 5 },
					new short[]{ 32, 4 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 25, 3 },
					new short[]{ 26, 1 },
					new short[]{ 27, 7 },
					new short[]{ 28, 16 },
					new short[]{ 29, 22 },
					new short[]{ 30, 22 },
					new short[]{ 31, 17 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 26, 2 },
					new short[]{ 27, 8 },
					new short[]{ 28, 12 },
					new short[]{ 29, 9 },
					new short[]{ 30, 9 },
					new short[]{ 31, 7 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 27, 8 },
					new short[]{ 28, 12 },
					new short[]{ 29, 9 },
					new short[]{ 30, 9 },
					new short[]{ 31, 100 },
					new short[]{ 32, 100 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 27, 8 },
					new short[]{ 28, 12 },
					new short[]{ 29, 9 },
					new short[]{ 30, 9 },
					new short[]{ 31, 100 },
					new short[]{ 32, 100 }
				}
			}
		},
		{
			11, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 28, 3 },
					new short[]{ 29, 4 },
					new short[]{ 30, 3 },
					new short[]{ 31, 2 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 28, 3 },
					new short[]{ 29, 4 },
					new short[]{ 30, 3 },
					new short[]{ 31, 2 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 26, 1 },
					new short[]{ 27, 5 },
					new short[]{ 28, 9 },
					new short[]{ 29, 11 },
					new short[]{ 30, 13 },
					new short[]{ 31, 4 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 26, 1 },
					new short[]{ 27, 2 },
					new short[]{ 28, 2 },
					new short[]{ 29, 8 },
					new short[]{ 30, 4 },
					new short[]{ 31, 4 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 28, 2 },
					new short[]{ 29, 8 },
					new short[]{ 30, 4 },
					new short[]{ 31, 4 },
					new short[]{ 32, 2 },
					new short[]{ 33, 2 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 28, 2 },
					new short[]{ 29, 8 },
					new short[]{ 30, 4 },
					new short[]{ 31, 4 },
					new short[]{ 32, 2 },
					new short[]{ 33, 2 }
				}
			}
		},
		{
			12, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 29, 4 },
					new short[]{ 30, 3 },
					new short[]{ 31, 2 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 29, 4 },
					new short[]{ 30, 3 },
					new short[]{ 31, 2 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 28, 9 },
					new short[]{ 29, 11 },
					new short[]{ 30, 13 },
					new short[]{ 31, 4 },
					new short[]{ 32, 2 },
					new short[]{ 33, 5 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 28, 2 },
					new short[]{ 29, 8 },
					new short[]{ 30, 4 },
					new short[]{ 31, 4 },
					new short[]{ 32, 2 },
					new short[]{ 33, 2 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 29, 8 },
					new short[]{ 30, 4 },
					new short[]{ 31, 4 },
					new short[]{ 32, 2 },
					new short[]{ 33, 2 },
					new short[]{ 34, 2 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 29, 8 },
					new short[]{ 30, 4 },
					new short[]{ 31, 4 },
					new short[]{ 32, 2 },
					new short[]{ 33, 2 },
					new short[]{ 34, 2 }
				}
			}
		},
		{
			13, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 26, 1 },
					new short[]{ 27, 5 },
					new short[]{ 28, 17 },
					new short[]{ 29, 24 },
					new short[]{ 30, 16 },
					new short[]{ 31, 9 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 26, 1 },
					new short[]{ 27, 5 },
					new short[]{ 28, 17 },
					new short[]{ 29, 24 },
					new short[]{ 30, 16 },
					new short[]{ 31, 9 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 26, 1 },
					new short[]{ 27, 5 },
					new short[]{ 28, 17 },
					new short[]{ 29, 24 },
					new short[]{ 30, 16 },
					new short[]{ 31, 9 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 27, 4 },
					new short[]{ 28, 4 },
					new short[]{ 29, 13 },
					new short[]{ 30, 3 },
					new short[]{ 31, 3 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 27, 4 },
					new short[]{ 28, 4 },
					new short[]{ 29, 13 },
					new short[]{ 30, 3 },
					new short[]{ 31, 3 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 27, 4 },
					new short[]{ 28, 4 },
					new short[]{ 29, 13 },
					new short[]{ 30, 3 },
					new short[]{ 31, 3 }
				}
			}
		},
		{
			14, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 26, 1 },
					new short[]{ 27, 1 },
					new short[]{ 28, 2 },
					new short[]{ 29, 2 },
					new short[]{ 30, 2 },
					new short[]{ 31, 2 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 26, 1 },
					new short[]{ 27, 1 },
					new short[]{ 28, 2 },
					new short[]{ 29, 2 },
					new short[]{ 30, 2 },
					new short[]{ 31, 2 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 26, 1 },
					new short[]{ 27, 7 },
					new short[]{ 28, 11 },
					new short[]{ 29, 13 },
					new short[]{ 30, 7 },
					new short[]{ 31, 4 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 26, 2 },
					new short[]{ 27, 4 },
					new short[]{ 28, 5 },
					new short[]{ 29, 11 },
					new short[]{ 30, 8 },
					new short[]{ 31, 3 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 27, 4 },
					new short[]{ 28, 5 },
					new short[]{ 29, 11 },
					new short[]{ 30, 8 },
					new short[]{ 31, 3 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 27, 4 },
					new short[]{ 28, 5 },
					new short[]{ 29, 11 },
					new short[]{ 30, 8 },
					new short[]{ 31, 3 },
					new short[]{ 32, 2 }
				}
			}
		},
		{
			20, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 25, 1 },
					new short[]{ 26, 1 },
					new short[]{ 27, 2 },
					new short[]{ 28, 13 },
					new short[]{ 29, 13 },
					new short[]{ 30, 14 },
					new short[]{ 31, 4 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 25, 1 },
					new short[]{ 26, 1 },
					new short[]{ 27, 2 },
					new short[]{ 28, 13 },
					new short[]{ 29, 13 },
					new short[]{ 30, 14 },
					new short[]{ 31, 4 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 25, 1 },
					new short[]{ 26, 1 },
					new short[]{ 27, 2 },
					new short[]{ 28, 13 },
					new short[]{ 29, 13 },
					new short[]{ 30, 14 },
					new short[]{ 31, 4 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 26, 1 },
					new short[]{ 27, 5 },
					new short[]{ 28, 6 },
					new short[]{ 29, 13 },
					new short[]{ 30, 11 },
					new short[]{ 31, 5 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 28, 5 },
					new short[]{ 29, 6 },
					new short[]{ 30, 13 },
					new short[]{ 31, 11 },
					new short[]{ 32, 5 },
					new short[]{ 33, 1 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 28, 5 },
					new short[]{ 29, 6 },
					new short[]{ 30, 13 },
					new short[]{ 31, 11 },
					new short[]{ 32, 5 },
					new short[]{ 33, 1 }
				}
			}
		},
		{
			21, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 29, 10 },
					new short[]{ 30, 25 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 },
					new short[]{ 33, 10 },
					new short[]{ 34, 3 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 29, 10 },
					new short[]{ 30, 25 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 },
					new short[]{ 33, 10 },
					new short[]{ 34, 3 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 29, 10 },
					new short[]{ 30, 25 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 },
					new short[]{ 33, 10 },
					new short[]{ 34, 3 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 29, 10 },
					new short[]{ 30, 25 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 },
					new short[]{ 33, 10 },
					new short[]{ 34, 3 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 29, 10 },
					new short[]{ 30, 25 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 },
					new short[]{ 33, 10 },
					new short[]{ 34, 3 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 29, 10 },
					new short[]{ 30, 25 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 },
					new short[]{ 33, 10 },
					new short[]{ 34, 3 }
				}
			}
		},
		{
			22, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 28, 25 },
					new short[]{ 29, 100 },
					new short[]{ 30, 100 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 28, 25 },
					new short[]{ 29, 100 },
					new short[]{ 30, 100 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 28, 25 },
					new short[]{ 29, 100 },
					new short[]{ 30, 100 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 28, 25 },
					new short[]{ 29, 100 },
					new short[]{ 30, 100 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 28, 25 },
					new short[]{ 29, 100 },
					new short[]{ 30, 100 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 28, 25 },
					new short[]{ 29, 100 },
					new short[]{ 30, 100 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 }
				}
			}
		},
		{
			23, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 25, 2 },
					new short[]{ 26, 3 },
					new short[]{ 27, 1 },
					new short[]{ 28, 10 },
					new short[]{ 29, 7 },
					new short[]{ 30, 9 },
					new short[]{ 31, 6 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 25, 2 },
					new short[]{ 26, 3 },
					new short[]{ 27, 1 },
					new short[]{ 28, 10 },
					new short[]{ 29, 7 },
					new short[]{ 30, 9 },
					new short[]{ 31, 6 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 25, 2 },
					new short[]{ 26, 3 },
					new short[]{ 27, 1 },
					new short[]{ 28, 10 },
					new short[]{ 29, 7 },
					new short[]{ 30, 9 },
					new short[]{ 31, 6 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 27, 2 },
					new short[]{ 28, 1 },
					new short[]{ 29, 4 },
					new short[]{ 30, 3 },
					new short[]{ 31, 4 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 28, 2 },
					new short[]{ 29, 1 },
					new short[]{ 30, 4 },
					new short[]{ 31, 3 },
					new short[]{ 32, 4 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 28, 2 },
					new short[]{ 29, 1 },
					new short[]{ 30, 4 },
					new short[]{ 31, 3 },
					new short[]{ 32, 4 }
				}
			}
		},
		{
			24, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 29, 10 },
					new short[]{ 30, 25 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 },
					new short[]{ 33, 10 },
					new short[]{ 34, 3 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 29, 10 },
					new short[]{ 30, 25 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 },
					new short[]{ 33, 10 },
					new short[]{ 34, 3 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 29, 10 },
					new short[]{ 30, 25 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 },
					new short[]{ 33, 10 },
					new short[]{ 34, 3 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 29, 10 },
					new short[]{ 30, 25 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 },
					new short[]{ 33, 10 },
					new short[]{ 34, 3 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 29, 10 },
					new short[]{ 30, 25 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 },
					new short[]{ 33, 10 },
					new short[]{ 34, 3 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 29, 10 },
					new short[]{ 30, 25 },
					new short[]{ 31, 100 },
					new short[]{ 32, 25 },
					new short[]{ 33, 10 },
					new short[]{ 34, 3 }
				}
			}
		},
		{
			25, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 26, 1 },
					new short[]{ 27, 1 },
					new short[]{ 28, 2 },
					new short[]{ 29, 2 },
					new short[]{ 30, 2 },
					new short[]{ 31, 2 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 26, 1 },
					new short[]{ 27, 1 },
					new short[]{ 28, 2 },
					new short[]{ 29, 2 },
					new short[]{ 30, 2 },
					new short[]{ 31, 2 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 26, 1 },
					new short[]{ 27, 1 },
					new short[]{ 28, 2 },
					new short[]{ 29, 2 },
					new short[]{ 30, 2 },
					new short[]{ 31, 2 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 28, 2 },
					new short[]{ 29, 1 },
					new short[]{ 30, 1 },
					new short[]{ 31, 1 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 29, 2 },
					new short[]{ 30, 1 },
					new short[]{ 31, 1 },
					new short[]{ 32, 1 },
					new short[]{ 33, 1 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 29, 2 },
					new short[]{ 30, 1 },
					new short[]{ 31, 1 },
					new short[]{ 32, 1 },
					new short[]{ 33, 1 }
				}
			}
		},
		{
			27, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 26, 1 },
					new short[]{ 27, 5 },
					new short[]{ 28, 9 },
					new short[]{ 29, 9 },
					new short[]{ 30, 11 },
					new short[]{ 31, 11 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 26, 1 },
					new short[]{ 27, 5 },
					new short[]{ 28, 9 },
					new short[]{ 29, 9 },
					new short[]{ 30, 11 },
					new short[]{ 31, 11 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 26, 1 },
					new short[]{ 27, 5 },
					new short[]{ 28, 9 },
					new short[]{ 29, 9 },
					new short[]{ 30, 11 },
					new short[]{ 31, 11 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 27, 2 },
					new short[]{ 28, 7 },
					new short[]{ 29, 3 },
					new short[]{ 30, 5 },
					new short[]{ 31, 2 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 27, 2 },
					new short[]{ 28, 7 },
					new short[]{ 29, 3 },
					new short[]{ 30, 5 },
					new short[]{ 31, 2 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 27, 2 },
					new short[]{ 28, 7 },
					new short[]{ 29, 3 },
					new short[]{ 30, 5 },
					new short[]{ 31, 2 },
					new short[]{ 32, 3 }
				}
			}
		},
		{
			28, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 26, 1 },
					new short[]{ 27, 6 },
					new short[]{ 28, 15 },
					new short[]{ 29, 17 },
					new short[]{ 30, 12 },
					new short[]{ 31, 5 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 26, 1 },
					new short[]{ 27, 6 },
					new short[]{ 28, 15 },
					new short[]{ 29, 17 },
					new short[]{ 30, 12 },
					new short[]{ 31, 5 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 26, 1 },
					new short[]{ 27, 6 },
					new short[]{ 28, 15 },
					new short[]{ 29, 17 },
					new short[]{ 30, 12 },
					new short[]{ 31, 5 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 26, 3 },
					new short[]{ 27, 6 },
					new short[]{ 28, 5 },
					new short[]{ 29, 12 },
					new short[]{ 30, 5 },
					new short[]{ 31, 8 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 26, 3 },
					new short[]{ 27, 6 },
					new short[]{ 28, 5 },
					new short[]{ 29, 12 },
					new short[]{ 30, 5 },
					new short[]{ 31, 8 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 26, 3 },
					new short[]{ 27, 6 },
					new short[]{ 28, 5 },
					new short[]{ 29, 12 },
					new short[]{ 30, 5 },
					new short[]{ 31, 8 },
					new short[]{ 32, 3 }
				}
			}
		},
		{
			40, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 27, 4 },
					new short[]{ 28, 3 },
					new short[]{ 29, 8 },
					new short[]{ 30, 6 },
					new short[]{ 31, 4 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 27, 4 },
					new short[]{ 28, 3 },
					new short[]{ 29, 8 },
					new short[]{ 30, 6 },
					new short[]{ 31, 4 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 25, 1 },
					new short[]{ 27, 12 },
					new short[]{ 28, 17 },
					new short[]{ 29, 29 },
					new short[]{ 30, 24 },
					new short[]{ 31, 8 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 25, 1 },
					new short[]{ 27, 8 },
					new short[]{ 28, 16 },
					new short[]{ 29, 9 },
					new short[]{ 30, 12 },
					new short[]{ 31, 7 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 27, 8 },
					new short[]{ 28, 16 },
					new short[]{ 29, 9 },
					new short[]{ 30, 12 },
					new short[]{ 31, 7 },
					new short[]{ 32, 3 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 27, 8 },
					new short[]{ 28, 16 },
					new short[]{ 29, 9 },
					new short[]{ 30, 12 },
					new short[]{ 31, 7 },
					new short[]{ 32, 3 }
				}
			}
		},
		{
			41, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 27, 25 },
					new short[]{ 28, 100 },
					new short[]{ 29, 25 },
					new short[]{ 30, 10 },
					new short[]{ 31, 3 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 27, 25 },
					new short[]{ 28, 100 },
					new short[]{ 29, 25 },
					new short[]{ 30, 10 },
					new short[]{ 31, 3 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 27, 25 },
					new short[]{ 28, 100 },
					new short[]{ 29, 25 },
					new short[]{ 30, 10 },
					new short[]{ 31, 3 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 27, 25 },
					new short[]{ 28, 100 },
					new short[]{ 29, 25 },
					new short[]{ 30, 10 },
					new short[]{ 31, 3 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 28, 100 },
					new short[]{ 29, 25 },
					new short[]{ 30, 10 },
					new short[]{ 31, 3 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 28, 100 },
					new short[]{ 29, 25 },
					new short[]{ 30, 10 },
					new short[]{ 31, 3 }
				}
			}
		},
		{
			42, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 28, 1 },
					new short[]{ 29, 2 },
					new short[]{ 30, 1 },
					new short[]{ 31, 2 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 28, 1 },
					new short[]{ 29, 2 },
					new short[]{ 30, 1 },
					new short[]{ 31, 2 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 25, 1 },
					new short[]{ 28, 1 },
					new short[]{ 29, 2 },
					new short[]{ 30, 1 },
					new short[]{ 31, 2 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 28, 1 },
					new short[]{ 29, 2 },
					new short[]{ 30, 1 },
					new short[]{ 31, 2 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 29, 1 },
					new short[]{ 30, 2 },
					new short[]{ 31, 1 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 29, 1 },
					new short[]{ 30, 2 },
					new short[]{ 31, 1 },
					new short[]{ 32, 2 }
				}
			}
		},
		{
			43, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 26, 1 },
					new short[]{ 28, 4 },
					new short[]{ 29, 6 },
					new short[]{ 30, 4 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 26, 1 },
					new short[]{ 28, 4 },
					new short[]{ 29, 6 },
					new short[]{ 30, 4 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 26, 1 },
					new short[]{ 28, 4 },
					new short[]{ 29, 6 },
					new short[]{ 30, 4 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 26, 1 },
					new short[]{ 27, 3 },
					new short[]{ 28, 4 },
					new short[]{ 29, 6 },
					new short[]{ 30, 4 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 27, 2 },
					new short[]{ 28, 4 },
					new short[]{ 29, 6 },
					new short[]{ 30, 4 },
					new short[]{ 32, 2 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 27, 2 },
					new short[]{ 28, 4 },
					new short[]{ 29, 6 },
					new short[]{ 30, 4 },
					new short[]{ 32, 2 }
				}
			}
		},
		{
			44, new short[][][]{
				new short[][]{ // <= 60-69
					new short[]{ 26, 3 },
					new short[]{ 27, 5 },
					new short[]{ 28, 6 },
					new short[]{ 29, 5 },
					new short[]{ 30, 9 },
					new short[]{ 31, 3 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // 70 - 79
					new short[]{ 26, 3 },
					new short[]{ 27, 5 },
					new short[]{ 28, 6 },
					new short[]{ 29, 5 },
					new short[]{ 30, 9 },
					new short[]{ 31, 3 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // >= 80-84
					new short[]{ 26, 3 },
					new short[]{ 27, 5 },
					new short[]{ 28, 6 },
					new short[]{ 29, 5 },
					new short[]{ 30, 9 },
					new short[]{ 31, 3 },
					new short[]{ 32, 1 }
				},
				new short[][]{ // 85 - 89
					new short[]{ 27, 2 },
					new short[]{ 28, 2 },
					new short[]{ 29, 4 },
					new short[]{ 30, 7 }
				},
				new short[][]{ // >= 90 - 94
					new short[]{ 28, 2 },
					new short[]{ 29, 2 },
					new short[]{ 30, 4 },
					new short[]{ 31, 7 }
				},
				new short[][]{ // >= 95 - // 99
					new short[]{ 28, 2 },
					new short[]{ 29, 2 },
					new short[]{ 30, 4 },
					new short[]{ 31, 7 }
				}
			}
		}
	};
	/// <summary>
	/// This grid and the two after it share one shape: four rows of three ints. The same
	/// [row][column] pair is therefore valid in each, with rows 0 to 3 and columns 0 to 2; anything
	/// else throws IndexOutOfRangeException. In all three grids, values never fall from left to
	/// right along a row. Here they span −2 to 1. Example: [2][2] reads 1 here, 1 in
	/// g_team_aims_win and 2 in g_team_aims_mustwin, and [0][0] reads −1, 0 and 0.
	/// </summary>
	public static readonly int[][] g_team_aims_drawok = new int[][]{
		new int[]{ -1, 0, 0 },
		new int[]{ -1, 0, 0 },
		new int[]{ -2, -1, 1 },
		new int[]{ -2, -1, 1 }
	};

	/// <summary>
	/// The first two rows are new int[3], which the runtime fills with zeros, so [0][c] and [1][c]
	/// read 0 for every column c; writing them as { 0, 0, 0 } would give the same grid. Only rows 2
	/// and 3 carry non-zero values. Row 3, { -1, 1, 1 }, is the only row here with a negative
	/// entry.
	/// </summary>
	public static readonly int[][] g_team_aims_win = new int[][]{
		new int[3],
		new int[3],
		new int[]{ 0, 0, 1 },
		new int[]{ -1, 1, 1 }
	};
	/// <summary>
	/// Column 0 is 0 in every row, and no value is negative, unlike the other two grids. Reading
	/// down a column never decreases: column 1 runs 1, 1, 2, 2 and column 2 runs 1, 2, 2, 2. Row
	/// sums are 2, 3, 4 and 4 for rows 0 to 3. The same rows sum to −1, −1, −2, −2 in
	/// g_team_aims_drawok and 0, 0, 1, 1 in g_team_aims_win.
	/// </summary>
	public static readonly int[][] g_team_aims_mustwin = new int[][]{
		new int[]{ 0, 1, 1 },
		new int[]{ 0, 1, 2 },
		new int[]{ 0, 2, 2 },
		new int[]{ 0, 2, 2 }
	};

    /// <summary>
    /// Color32 is a struct, so reading this field gives a copy. Changing r, g or b on a local copy
    /// leaves the field untouched, and assigning through the field itself does not compile because
    /// the field is readonly. Where a Color is needed, Unity's implicit conversion divides each
    /// byte by 255. This value then becomes about (0.031, 0.259, 0.471, 1), from 8/255, 66/255 and
    /// 120/255.
    /// </summary>
    public static readonly Color32 selectedBackgroundColour = new Color32(8, 66, 120, 255);
    /// <summary>
    /// All four channels are 255, so converted to Color this is exactly (1, 1, 1, 1), the same as
    /// Color.white. Together with selectedBackgroundColour, it gives a background its two possible
    /// states.
    /// </summary>
    public static readonly Color32 unselectedBackgroundColour = new Color32(255, 255, 255, 255);
    /// <summary>
    /// Full red with no green or blue. Converted to Color it is (1, 0, 0, 1), which equals
    /// Color.red.
    /// </summary>
    public static readonly Color32 attributeRedColour = new Color32(255, 0, 0, 255);
    /// <summary>
    /// Red stays at 255 and green is 132, so converted to Color this is about (1, 0.518, 0, 1). Its
    /// green sits between attributeRedColour's 0 and attributeYellowColour's 225.
    /// </summary>
    public static readonly Color32 attributeOrangeColour = new Color32(255, 132, 0, 255);
    /// <summary>
    /// Color32 takes byte arguments, so each value has to be a compile-time constant between 0 and
    /// 255; a static readonly int or an out-of-range value would not convert implicitly. Every
    /// colour here has alpha 255, which makes it fully opaque.
    /// </summary>
    public static readonly Color32 attributeYellowColour = new Color32(241, 225, 0, 255);
    /// <summary>
    /// Full green with a small blue part of 44, about (0, 1, 0.173, 1) as a Color. It therefore
    /// does not equal Color.green, whose blue is 0.
    /// </summary>
    public static readonly Color32 attributeGreenColour = new Color32(0, 255, 44, 255);
    /// <summary>
    /// Green is the full 255 here too, the same as attributeGreenColour. The difference is red 93
    /// (about 0.365) in place of blue 44. Summed, its channels give 348 against 299 for
    /// attributeGreenColour, so channel totals do not order the two greens the way their names do.
    /// </summary>
    public static readonly Color32 attributeDarkGreenColour = new Color32(93, 255, 0, 255);
    /// <summary>
    /// Red, green and blue are all 66, a neutral grey of about 0.259 per channel as a Color. The
    /// same 66 is the green value of selectedBackgroundColour.
    /// </summary>
    public static readonly Color32 attributeGreyColour = new Color32(66, 66, 66, 255);

    /// <summary>
    /// Thirty-five three-letter upper-case codes, each appearing once. Contains and IndexOf scan
    /// from the start with ordinal, case-sensitive comparison, so a lower-case code is not found
    /// and IndexOf returns −1. If a position from IndexOf is stored, inserting a code anywhere but
    /// the end shifts every later code's index. For example, "USA" is at index 23 now.
    /// </summary>
    public static readonly List<string> g_countrydata_playable_list = new List<string>{
        "ENG", "ESP", "ITA", "GER", "FRA", "NED", "POR", "RUS", "SCO", "TUR",
        "GRE", "BEL", "SUI", "AUT", "UKR", "ROM", "CRO", "POL", "CZE", "SCG",
        "DEN", "SWE", "NOR", "USA", "MEX", "BRA", "ARG", "COL", "CHI", "URU", "CHN", "JPN",
        "KOR", "AUS", "EGY"
    };

    /// <summary>
    /// Unlike the readonly fields, this is a plain mutable static, so all code shares one value and
    /// any writer changes it for every reader. It starts true when the class initializes, and
    /// nothing here resets it, so once set false it stays false until static state is rebuilt. In
    /// the Unity editor with domain reload turned off, the value can carry over between play
    /// sessions. No lock guards it, so reads and writes from several threads are not coordinated.
    /// </summary>
    public static bool runOnce = true;
    /// <summary>
    /// Another shared mutable flag, starting false. Code that sets it true before a load and false
    /// afterwards has to clear it on every exit path, including an exception. Otherwise it stays
    /// true for the rest of the session, because nothing in this class resets it.
    /// </summary>
    public static bool isGameLoading = false;
    /// <summary>
    /// Each key becomes one entry when the class is first used, so no key may equal another. A
    /// clash makes the collection initializer's Add throw ArgumentException during static
    /// initialization, and that leaves the whole Constants class unusable through
    /// TypeInitializationException. The ContinentalCup entries use the string ids
    /// "0" to "3", and there are four of them, just as CONST_CONTINENTAL_CUP_PRIZE_MONEY has four
    /// entries. Not every code in g_countrydata_playable_list has an entry here: "URU" appears only
    /// there. Several countries have only a rating 0 entry. A search by country must therefore
    /// handle zero, one or two matches. The indexer throws KeyNotFoundException for an unlisted id,
    /// so callers that cannot be sure of the id should use TryGetValue.
    /// </summary>
    public static readonly Dictionary<int, CupTypeData> CUP_DATA_ID_MAP = new Dictionary<int, CupTypeData>{
        { 2, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "ENG", rating = 0 }},
        { 3, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "ENG", rating = 1 }},
        { 4, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "ENG", rating = 2 }},
        { 23, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "ESP", rating = 0 }},
        { 66, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "ESP", rating = 1 }},
        { 5, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "ITA", rating = 0 }},
        { 80, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "ITA", rating = 1 }},
        { 42, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "GER", rating = 0 }},
        { 92, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "GER", rating = 1 }},
        { 20, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "FRA", rating = 0 }},
        { 24, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "FRA", rating = 1 }},
        { 38, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "NED", rating = 0 }},
        { 46, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "NED", rating = 1 }},
        { 7, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "POR", rating = 0 }},
        { 12, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "POR", rating = 1 }},
        { 59, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "RUS", rating = 0 }},
        { 161, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "RUS", rating = 1 }},
        { 36, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "SCO", rating = 0 }},
        { 100, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "SCO", rating = 1 }},
        { 11, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "TUR", rating = 0 }},
        { 138, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "TUR", rating = 1 }},
        { 17, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "GRE", rating = 0 }},
        { 140, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "GRE", rating = 1 }},
        { 58, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "BEL", rating = 0 }},
        { 155, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "BEL", rating = 1 }},
        { 74, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "SUI", rating = 0 }},
        { 61, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "AUT", rating = 0 }},
        { 190, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "UKR", rating = 0 }},
        { 210, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "UKR", rating = 1 }},
        { 18, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "ROM", rating = 0 }},
        { 40, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "ROM", rating = 1 }},
        { 27, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "CRO", rating = 0 }},
        { 156, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "CRO", rating = 1 }},
        { 45, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "POL", rating = 0 }},
        { 76, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "POL", rating = 1 }},
        { 153, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "CZE", rating = 0 }},
        { 29, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "SCG", rating = 0 }},
        { 44, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "SCG", rating = 1 }},
        { 65, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "DEN", rating = 0 }},
        { 70, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "SWE", rating = 0 }},
        { 83, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "NOR", rating = 0 }},
        { 135, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "NOR", rating = 1 }},
        { 128, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "USA", rating = 0 }},
        { 137, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "USA", rating = 1 }},
        { 87, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "MEX", rating = 0 }},
        { 9, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "BRA", rating = 0 }},
        { 207, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "BRA", rating = 1 }},
        { 32, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "ARG", rating = 0 }},
        { 131, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "ARG", rating = 1 }},
        { 43, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "COL", rating = 0 }},
        { 56, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "COL", rating = 1 }},
        { 53, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "CHI", rating = 0 }},
        { 169, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "CHI", rating = 1 }},
        { 14, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "JPN", rating = 0 }},
        { 71, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "JPN", rating = 1 }},
        { 126, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "KOR", rating = 0 }},
        { 82, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "CHN", rating = 0 }},
        { 99, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "CHN", rating = 1 }},
        { 110, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "AUS", rating = 0 }},
        { 206, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "AUS", rating = 1 }},
        { 75, new CupTypeData{ typeId = CupTypeID.DomesticCup, id = "EGY", rating = 0 }},
        { 30, new CupTypeData{ typeId = CupTypeID.ContinentalCup, id = "0", rating = 0 }},
        { 94, new CupTypeData{ typeId = CupTypeID.ContinentalCup, id = "1", rating = 1 }},
        { 28, new CupTypeData{ typeId = CupTypeID.ContinentalCup, id = "2", rating = 0 }},
        { 34, new CupTypeData{ typeId = CupTypeID.ContinentalCup, id = "3", rating = 0 }},
    };
}
