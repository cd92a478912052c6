/*
 * Holds fixed match parameters as plain data: numeric constants, string-keyed lookup tables and
 * per-instance groups for pitch sizes, kick ranges, restart timings, squad sizes and corner-kick
 * layouts. The only behaviour here is constructors that store their arguments, so each value takes
 * effect only where other code reads it. Constants and static dictionaries are shared
 * program-wide. The nested objects and lists are built fresh for each cMatchSetup, so editing one
 * instance's tables doesn't reach another's. Corner layouts pair the numbers 2 to 11 with three
 * offsets each, measured from a named landmark.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// There is no explicit constructor, so every instance field is filled by its initializer when the
/// object is created. That includes new copies of all corner lists and nested groups each time.
/// </summary>
public class cMatchSetup
{
    /// <summary>
    /// These are six distinct whole numbers from 1 to 6, typed as float. Because each is an exact
    /// integer, equality tests against them are exact in floating point.
    /// </summary>
    public const float CONST_TIMING_KO = 1;
    public const float CONST_TIMING_HT = 2;
    public const float CONST_TIMING_FT = 3;
    public const float CONST_TIMING_ETKO = 4;
    public const float CONST_TIMING_ETHT = 5;
    public const float CONST_TIMING_ETFT = 6;

    /// <summary>
    /// Each cMatchSetup gets its own cPeriods, created with that type's parameterless constructor.
    /// </summary>
    public cPeriods periods = new cPeriods();

    // pass
    public const float CROSS_WEIGHT = 95f;
    public const float CLEAR_WEIGHT = 565f; // clearing the ball away from danger area
    public const float CLEAR_PANIC_WEIGHT = 65f; // "panic clear" -> clearing the ball under pressure, when no pass/dribble is possible
    /// <summary>
    /// This is the only value in the group written as a 0 to 1 fraction rather than on the scale of
    /// the weights around it.
    /// </summary>
    public const float CLEAR_PANIC_CHANCE = 0.3f; // "panic clear" -> clearing the ball under pressure, when no pass/dribble is possible
    /// <summary>
    /// The weight constants range from 0.3 (LONGBALL_WEIGHT) to 20000 (HOLD_WEIGHT), so their
    /// relative sizes span several orders of magnitude. Being const, each value is compiled into
    /// every place that reads it, so code that uses it must be rebuilt after a change.
    /// </summary>
    public const float PASS_WEIGHT = 20f;
    public const float BACKPASS_WEIGHT = 2300f;
    public const float LONGBALL_WEIGHT = 0.3f;
    public const float SPACEBALL_WEIGHT = 100.5f;
    public const float HOLD_WEIGHT = 20000f;
    public const float STANDOFF_WEIGHT = 1500f;
    public const float CATCH_WEIGHT = 1f;
    public const float DRIBBLE_WEIGHT = 1800f;
    public const float SHOOT_WEIGHT = 550f;

    public const float HEADER_HEIGHT = 2.5f; // over this need to jump
    public const float SKILL_SKEW = 2f;
    /// <summary>
    /// MIN_FRESHNESS and MAX_FRESHNESS bound a narrow band from 0.82 to 0.85, a spread of 0.03.
    /// Keeping MIN below MAX preserves that ordering.
    /// </summary>
    public const float MIN_FRESHNESS = 0.82f;
    public const float MAX_FRESHNESS = 0.85f;
    public const float FRESHNESS_UPDATE_TICK = 60;

    /// <summary>
    /// This one static, mutable dictionary is shared by every cMatchSetup, so adding or removing an
    /// entry affects all of them. Codes start at 1. Reading an absent key such as 0 through the
    /// indexer throws KeyNotFoundException, while TryGetValue returns false.
    /// </summary>
    public static Dictionary<int, string> goalTypes = new Dictionary<int, string>
    {
        {1, "openplay"},
        {2, "header"},
        {3, "corner"}
    };

    /// <summary>
    /// This static table is shared by all instances and keyed by case-sensitive strings, so a
    /// lookup must match a key's spelling exactly. Angles are converted to radians at
    /// initialisation: 22.5 degrees becomes about 0.3927, 11.25 about 0.1963 and 60 about 1.0472.
    /// maxShotDist (28) and maxDistShot (30) are separate keys with different values. maxHeaderDist
    /// and maxDistHeader are also separate keys, though both hold 12. The four shotsOutBox outcome
    /// values (0.45 + 0.31 + 0.21 + 0.03) sum to exactly 1.00, so changing one alters that total.
    /// </summary>
    public static Dictionary<string, float> aiDefines = new Dictionary<string, float>
    {
        {"crossFKDistX", 20f},
        {"crossFKDistY", 25f},
        {"directFKDistMin", 25f},
        {"directFKDistMax", 30f},
        {"maxHeightKick", 0.2f},
        {"maxHeightVolley", 1.2f},
        {"maxDistTapIn", 2f},
        {"outPostTapIn", 1f},
        {"inPostAimTapIn", 1f},
        {"noCurlDistX", 5f},
        {"maxDistPlaced", 20f},
        {"maxDistShot", 30f},
        {"maxDistVolley", 20f},
        {"maxAboveHeadHeader", 0.3f},
        {"maxDistHeader", 12f},
        {"maxShotDist", 28f},
        {"maxShotWidth", 15f},
        {"maxHeaderDist", 12f},
        {"maxHeaderWidth", 9f},
        {"narrowShotDist", 2f},
        {"narrowShotAllowedWidth", 8f},
        {"neverShootNarrowDist", 0.3f},
        {"maxShotErrH", 22.5f * Mathf.Deg2Rad},
        {"maxShotErrV", 11.25f * Mathf.Deg2Rad},
        {"maxHeadedShotErrV", 60f * Mathf.Deg2Rad},
        {"maxShotErrPower", 0.5f},
        {"percShotsOutBox", 0.45f},
        {"shotsOutBoxOffTarget", 0.45f},
        {"shotsOutBoxBlocked", 0.31f},
        {"shotsOutBoxSaved", 0.21f},
        {"shotsOutBoxScored", 0.03f},
        {"shotsOutsideBoxSavedMin", 0.7f},
        {"shotsOutisdeBoxSavedMax", 1f},
        {"maxTackleReachDistance", 1f},
        {"challengeWinChance", 0.2f}
    };

    /// <summary>
    /// These static speeds are ordered walk 2, jog 6, sprint 12. back is the only negative entry at
    /// -5. Like the other static tables, an edit made through any instance is seen by all.
    /// </summary>
    public static Dictionary<string, float> movements = new Dictionary<string, float>
    {
        {"walk", 2f}, 
        {"jog", 6f}, 
        {"sprint", 12f}, 
        {"back", -5f}
    };

    /// <summary>
    /// Each cMatchSetup owns its own cDimensions, so changes to one match's pitch values stay local
    /// to it.
    /// </summary>
    public cDimensions dimensions = new cDimensions();

    public class cDimensions
    {
        /// <summary>
        /// pitchmin and pitchmax each take two floats. Their first components are 90 and 120 and
        /// their second are 41.8 and 90, so every min component is below the matching max.
        /// </summary>
        public v2d pitchmin = new v2d(90, 41.8f);
        public v2d pitchmax = new v2d(120, 90f);
        public v2d penaltyarea = new v2d(16.5f, 40.3f);
        public v2d goalarea = new v2d(5.5f, 18.3f);
        public float penaltyspot = 11;
        public v3d goal = new v3d(2f, 7.32f, 2.44f);
        public float post = 0.05f;
        /// <summary>
        /// centreCircle, wall, cornerwall and penwall are four independent fields that share the
        /// value 9.15. Editing one leaves the other three unchanged.
        /// </summary>
        public float centreCircle = 9.15f;
        public float wall = 9.15f;
        public float cornerwall = 9.15f;
        public float penwall = 9.15f;
        /// <summary>
        /// 0.915 is exactly one tenth of the 9.15 used by the fields above.
        /// </summary>
        public float cornerarc = 0.915f;
        /// <summary>
        /// The second component, -41.8, is the negative of pitchmin's second component.
        /// </summary>
        public v3d tunnel = new v3d(0, -41.8f, 0f);
    }

    /// <summary>
    /// Each cMatchSetup gets its own cKick, so kick ranges can be changed per instance.
    /// </summary>
    public cKick kick = new cKick();

    /// <summary>
    /// Every cRange here is built from two numbers, and in every entry the first is not above the
    /// second.
    /// </summary>
    public class cKick
    {
        /// <summary>
        /// touch ends at 5, where roll begins. roll stops at 12 and place starts at 15, so values
        /// from 12 to 15 fall in none of the first three ranges. place ends at 22 and strike starts
        /// at 25.
        /// </summary>
        public cRange touch = new cRange(0, 5);
        public cRange roll = new cRange(5, 12);
        public cRange place = new cRange(15, 22);
        /// <summary>
        /// strike and drive hold identical bounds, 25 to 36, but they are separate objects, so
        /// changing one does not change the other.
        /// </summary>
        public cRange strike = new cRange(25, 36);
        public cRange drive = new cRange(25, 36);
        /// <summary>
        /// The range 8 to 16 overlaps roll (5 to 12) and place (15 to 22), so a value such as 10
        /// lies in both head and roll.
        /// </summary>
        public cRange head = new cRange(8, 16);
        /// <summary>
        /// 5 degrees times Deg2Rad is about 0.0873 radians.
        /// </summary>
        public float maxCurl = 5f * Mathf.Deg2Rad;
    }

    public cTimings timings = new cTimings();

    public class cTimings
    {
        /// <summary>
        /// Each return array has two elements, and cornerReturn's second element is 0. Arrays are
        /// mutable references, so writing into one changes this instance's timing for every holder
        /// of that reference.
        /// </summary>
        public float[] goalKickReturn = new float[] { 7f, 5f };
        public float[] cornerReturn = new float[] { 3f, 0f };
        public float[] throwInReturn = new float[] { 3f, 5f };
        public float replayMaxTime = 6f;
        /// <summary>
        /// The three stoppage values are 40, 30 and 30. The goal and red-card values are equal but
        /// independent fields.
        /// </summary>
        public float subStoppageTime = 40f;
        public float goalStoppageTime = 30f;
        public float redCardStoppageTime = 30f;
    }

    public cPlayerSetup playerSetup = new cPlayerSetup();

    public class cPlayerSetup
    {
        /// <summary>
        /// starting 11 plus subs 7 gives 18 listed players. subsPermitted, 3, is less than subs, so
        /// not every substitute can be used.
        /// </summary>
        public int starting = 11;
        public int subs = 7;
        public int subsPermitted = 3;
    }

    /// <summary>
    /// The constructor keeps the passed list reference rather than copying it, so later changes to
    /// that list show through this object.
    /// </summary>
    public class cCorner
    {
        /// <summary>
        /// All three layouts in corners use 7 for takerL and 11 for takerR. Those same numbers also
        /// have their own positions in each layout's player list.
        /// </summary>
        public int takerL;
        public int takerR;
        public List<cCornerPlayer> players;

        public cCorner(int takerL, int takerR, List<cCornerPlayer> players)
        {
            this.takerL = takerL;
            this.takerR = takerR;
            this.players = players;
        }
    }

    /// <summary>
    /// In every layout below, each cCornerPlayer is given exactly three positions, so code indexing
    /// pos by position 0, 1 or 2 finds an entry for every listed player.
    /// </summary>
    public class cCornerPlayer
    {
        public int playerNum;
        public List<cCornerPos> pos;

        public cCornerPlayer(int playerNum, List<cCornerPos> pos)
        {
            this.playerNum = playerNum;
            this.pos = pos;
        }
    }

    /// <summary>
    /// The rel strings used in the tables are centreSpot, penaltySpot, frontPost and backPost. The
    /// plusYDir strings used are towardRight, towardLeft, awayFromBall and towardBall.
    /// </summary>
    public class cCornerPos
    {
        public float x;
        public float y;
        public string rel;
        public string plusYDir;

        /// <summary>
        /// The default value for plusYDir is compiled into each call site. Entries written with
        /// three arguments here all anchor on penaltySpot or frontPost.
        /// </summary>
        public cCornerPos(float x, float y, string rel, string plusYDir = "")
        {
            this.x = x;
            this.y = y;
            this.rel = rel;
            this.plusYDir = plusYDir;
        }
    }

    /// <summary>
    /// There are three layouts. Each lists the numbers 2 to 11 once, and number 1 never appears.
    /// The first two differ only in a few second and third offsets; for example, player 2's second
    /// offset has a y of 6 in the first layout and 5 in the second. In the third layout, 6 takes
    /// the frontPost set that 10 has in the first two layouts, and 10 takes 6's second-layout set.
    /// In the same way, 7 takes 11's set, and 11 takes 7's second-layout set.
    /// </summary>
    public List<cCorner> corners = new List<cCorner>
    {
        new cCorner(7, 11, new List<cCornerPlayer>
        {
            new cCornerPlayer(2, new List<cCornerPos>
            {
                new cCornerPos(0, 5f, "centreSpot", "towardRight"),
                new cCornerPos(0, 6f, "centreSpot", "towardRight"),
                new cCornerPos(0, 5f, "centreSpot", "towardRight")
            }),
            new cCornerPlayer(3, new List<cCornerPos>
            {
                new cCornerPos(5, 2, "penaltySpot", "awayFromBall"),
                new cCornerPos(0, 1, "penaltySpot", "awayFromBall"),
                new cCornerPos(0, 2, "penaltySpot", "awayFromBall")
            }),
            new cCornerPlayer(4, new List<cCornerPos>
            {
                new cCornerPos(4, 5, "penaltySpot", "awayFromBall"),
                new cCornerPos(-1, -2, "penaltySpot"),
                new cCornerPos(1, 1, "frontPost")
            }),
            new cCornerPlayer(5, new List<cCornerPos>
            {
                new cCornerPos(0, 5f, "centreSpot", "towardLeft"),
                new cCornerPos(0, 6f, "centreSpot", "towardLeft"),
                new cCornerPos(0, 5f, "centreSpot", "towardLeft")
            }),
            new cCornerPlayer(6, new List<cCornerPos>
            {
                new cCornerPos(0, -5f, "penaltySpot"),
                new cCornerPos(0, -6f, "penaltySpot"),
                new cCornerPos(0, -5, "penaltySpot")
            }),
            new cCornerPlayer(7, new List<cCornerPos>
            {
                new cCornerPos(0, -8f, "penaltySpot"),
                new cCornerPos(0, -4, "penaltySpot"),
                new cCornerPos(0, -3, "penaltySpot")
            }),
            new cCornerPlayer(8, new List<cCornerPos>
            {
                new cCornerPos(0, -8f, "penaltySpot"),
                new cCornerPos(0, -4, "penaltySpot"),
                new cCornerPos(0, -1, "penaltySpot")
            }),
            new cCornerPlayer(9, new List<cCornerPos>
            {
                new cCornerPos(-7, 1, "penaltySpot"),
                new cCornerPos(0, 2, "penaltySpot"),
                new cCornerPos(-6, 8, "penaltySpot")
            }),
            new cCornerPlayer(10, new List<cCornerPos>
            {
                new cCornerPos(8, -2, "frontPost", "towardBall"),
                new cCornerPos(5, 2, "frontPost", "towardBall"),
                new cCornerPos(2, 4, "frontPost", "towardBall")
            }),
            new cCornerPlayer(11, new List<cCornerPos>
            {
                new cCornerPos(-10, -4, "penaltySpot"),
                new cCornerPos(-10, -4, "penaltySpot"),
                new cCornerPos(-8, 3, "penaltySpot", "towardBall")
            })
        }),
        new cCorner(7, 11, new List<cCornerPlayer>
        {
            new cCornerPlayer(2, new List<cCornerPos>
            {
                new cCornerPos(0, 5f, "centreSpot", "towardRight"),
                new cCornerPos(0, 5f, "centreSpot", "towardRight"),
                new cCornerPos(0, 5f, "centreSpot", "towardRight")
            }),
            new cCornerPlayer(3, new List<cCornerPos>
            {
                new cCornerPos(5, 2, "penaltySpot", "awayFromBall"),
                new cCornerPos(0, 1, "penaltySpot", "awayFromBall"),
                new cCornerPos(0, 1, "penaltySpot", "awayFromBall")
            }),
            new cCornerPlayer(4, new List<cCornerPos>
            {
                new cCornerPos(4, 5, "penaltySpot", "awayFromBall"),
                new cCornerPos(-1, -2, "penaltySpot"),
                new cCornerPos(1, 1, "frontPost")
            }),
            new cCornerPlayer(5, new List<cCornerPos>
            {
                new cCornerPos(0, 5f, "centreSpot", "towardLeft"),
                new cCornerPos(0, 5f, "centreSpot", "towardLeft"),
                new cCornerPos(0, 5f, "centreSpot", "towardLeft")
            }),
            new cCornerPlayer(6, new List<cCornerPos>
            {
                new cCornerPos(0, -5f, "penaltySpot"),
                new cCornerPos(0, -5f, "penaltySpot"),
                new cCornerPos(0, -5f, "penaltySpot")
            }),
            new cCornerPlayer(7, new List<cCornerPos>
            {
                new cCornerPos(0, -8f, "penaltySpot"),
                new cCornerPos(0, -4, "penaltySpot"),
                new cCornerPos(0, -4, "penaltySpot")
            }),
            new cCornerPlayer(8, new List<cCornerPos>
            {
                new cCornerPos(0, -8f, "penaltySpot"),
                new cCornerPos(0, -4, "penaltySpot"),
                new cCornerPos(0, -1, "penaltySpot")
            }),
            new cCornerPlayer(9, new List<cCornerPos>
            {
                new cCornerPos(-7, 1, "penaltySpot"),
                new cCornerPos(0, 2, "penaltySpot"),
                new cCornerPos(-6, 8, "penaltySpot")
            }),
            new cCornerPlayer(10, new List<cCornerPos>
            {
                new cCornerPos(8, -2, "frontPost", "towardBall"),
                new cCornerPos(5, 2, "frontPost", "towardBall"),
                new cCornerPos(2, 4, "frontPost", "towardBall")
            }),
            new cCornerPlayer(11, new List<cCornerPos>
            {
                new cCornerPos(-10, -4, "penaltySpot"),
                new cCornerPos(-10, -4, "penaltySpot"),
                new cCornerPos(-8, 3, "penaltySpot", "towardBall")
            })
        }),
        new cCorner(7, 11, new List<cCornerPlayer>
        {
            new cCornerPlayer(2, new List<cCornerPos>
            {
                new cCornerPos(0, 5f, "centreSpot", "towardRight"),
                new cCornerPos(0, 5f, "centreSpot", "towardRight"),
                new cCornerPos(0, 5f, "centreSpot", "towardRight")
            }),
            new cCornerPlayer(3, new List<cCornerPos>
            {
                new cCornerPos(5, 2, "penaltySpot", "awayFromBall"),
                new cCornerPos(0, 1, "penaltySpot", "awayFromBall"),
                new cCornerPos(0, 1, "penaltySpot", "awayFromBall")
            }),
            new cCornerPlayer(4, new List<cCornerPos>
            {
                new cCornerPos(4, 5, "penaltySpot", "awayFromBall"),
                new cCornerPos(-1, -2, "penaltySpot"),
                new cCornerPos(1, 1, "frontPost")
            }),
            new cCornerPlayer(5, new List<cCornerPos>
            {
                new cCornerPos(0, 5f, "centreSpot", "towardLeft"),
                new cCornerPos(0, 5f, "centreSpot", "towardLeft"),
                new cCornerPos(0, 5f, "centreSpot", "towardLeft")
            }),
            new cCornerPlayer(6, new List<cCornerPos>
            {
                new cCornerPos(8, -2, "frontPost", "towardBall"),
                new cCornerPos(5, 2, "frontPost", "towardBall"),
                new cCornerPos(2, 4, "frontPost", "towardBall")
            }),
            new cCornerPlayer(7, new List<cCornerPos>
            {
                new cCornerPos(-10, -4, "penaltySpot"),
                new cCornerPos(-10, -4, "penaltySpot"),
                new cCornerPos(-8, 3, "penaltySpot", "towardBall")
            }),
            new cCornerPlayer(8, new List<cCornerPos>
            {
                new cCornerPos(0, -8f, "penaltySpot"),
                new cCornerPos(0, -4, "penaltySpot"),
                new cCornerPos(0, -1, "penaltySpot")
            }),
            new cCornerPlayer(9, new List<cCornerPos>
            {
                new cCornerPos(-7, 1, "penaltySpot"),
                new cCornerPos(0, 2, "penaltySpot"),
                new cCornerPos(-6, 8, "penaltySpot")
            }),
            new cCornerPlayer(10, new List<cCornerPos>
            {
                new cCornerPos(0, -5f, "penaltySpot"),
                new cCornerPos(0, -5f, "penaltySpot"),
                new cCornerPos(0, -5f, "penaltySpot")
            }),
            new cCornerPlayer(11, new List<cCornerPos>
            {
                new cCornerPos(0, -8f, "penaltySpot"),
                new cCornerPos(0, -4, "penaltySpot"),
                new cCornerPos(0, -4, "penaltySpot")
            })
        })
    };

    /// <summary>
    /// This holds eleven position lists with no player number attached, so a list is identified
    /// only by its index, 0 to 10. Each list repeats one position three times, matching the
    /// three-entry shape of the attacking lists. Indexes 4 and 5 hold identical values. Index 10 is
    /// the only list anchored on centreSpot.
    /// </summary>
    public List<List<cCornerPos>> cornerDefencePos = new List<List<cCornerPos>>
    {
        new List<cMatchSetup.cCornerPos>
        {
            // Index 0 and index 2 share the same 0.5, 0.25 offset. They differ only in anchoring
            // on frontPost versus backPost.
            new cCornerPos(0.5f, 0.25f, "frontPost", "towardBall"),
            new cCornerPos(0.5f, 0.25f, "frontPost", "towardBall"),
            new cCornerPos(0.5f, 0.25f, "frontPost", "towardBall")
        },
        new List<cMatchSetup.cCornerPos>
        {
            new cCornerPos(2, 3, "frontPost", "towardBall"),
            new cCornerPos(2, 3, "frontPost", "towardBall"),
            new cCornerPos(2, 3, "frontPost", "towardBall")
        },
        new List<cMatchSetup.cCornerPos>
        {
            new cCornerPos(0.5f, 0.25f, "backPost", "towardBall"),
            new cCornerPos(0.5f, 0.25f, "backPost", "towardBall"),
            new cCornerPos(0.5f, 0.25f, "backPost", "towardBall")
        },
        new List<cMatchSetup.cCornerPos>
        {
            new cCornerPos(-5, 1, "penaltySpot", "towardBall"),
            new cCornerPos(-5, 1, "penaltySpot", "towardBall"),
            new cCornerPos(-5, 1, "penaltySpot", "towardBall")
        },
        new List<cMatchSetup.cCornerPos>
        {
            new cCornerPos(-5, 1, "penaltySpot", "awayFromBall"),
            new cCornerPos(-5, 1, "penaltySpot", "awayFromBall"),
            new cCornerPos(-5, 1, "penaltySpot", "awayFromBall")
        },
        new List<cMatchSetup.cCornerPos>
        {
            new cCornerPos(-5, 1, "penaltySpot", "awayFromBall"),
            new cCornerPos(-5, 1, "penaltySpot", "awayFromBall"),
            new cCornerPos(-5, 1, "penaltySpot", "awayFromBall")
        },
        new List<cMatchSetup.cCornerPos>
        {
            new cCornerPos(0, 5, "penaltySpot", "towardBall"),
            new cCornerPos(0, 5, "penaltySpot", "towardBall"),
            new cCornerPos(0, 5, "penaltySpot", "towardBall")
        },
        new List<cMatchSetup.cCornerPos>
        {
            new cCornerPos(1, 4, "penaltySpot", "towardBall"),
            new cCornerPos(1, 4, "penaltySpot", "towardBall"),
            new cCornerPos(1, 4, "penaltySpot", "towardBall")
        },
        new List<cMatchSetup.cCornerPos>
        {
            new cCornerPos(2, 5, "penaltySpot", "towardBall"),
            new cCornerPos(2, 5, "penaltySpot", "towardBall"),
            new cCornerPos(2, 5, "penaltySpot", "towardBall")
        },
        new List<cMatchSetup.cCornerPos>
        {
            new cCornerPos(0, 6, "penaltySpot", "towardBall"),
            new cCornerPos(0, 6, "penaltySpot", "towardBall"),
            new cCornerPos(0, 6, "penaltySpot", "towardBall")
        },
        new List<cMatchSetup.cCornerPos>
        {
            new cCornerPos(-2, 3, "centreSpot", "towardRight"),
            new cCornerPos(-2, 3, "centreSpot", "towardRight"),
            new cCornerPos(-2, 3, "centreSpot", "towardRight")
        }
    };
}
