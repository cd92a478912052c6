/*
 * Holds a static table of injury types keyed by id, each mapped to the string fields described
 * above the table, plus a lookup that returns every id whose day range contains a given length.
 * Entries 100 to 150 carry four fields and entries from 200 up carry seven. The lookup reads only
 * the minimum and maximum days, which both shapes share, so one call can return ids from both sets
 * together.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// All state is static, so no instance is needed. One injury name can appear under several ids with
/// different day ranges, e.g. "string-inj-torn-hamstring" spans 29 to 56 days at 117 and 401 but 57
/// to 84 at 131 and 501, so the id, not the name, fixes the length.
/// </summary>
public class InjuriesData
{
    //  Key Int - injury ID
    //  0 -> String - InjuryStringKey (for language)
    //  1 -> String - InjuryMinDaysOut
    //  2 -> String - InjuryMaxDaysOut
    //  3 -> String - SeverityTier
    //  4 -> String - FitnessInjury (entries from 200 on)
    //  5 -> String - FitnessValue (entries from 200 on)
    //  6 -> String - StaminaChangeInjury (entries from 200 on)
    public static Dictionary<int, string[]> g_newInjuries = new Dictionary<int, string[]>
    {
        // Minor - 1-5 days, Tier 1
        { 100, new string[4] {"string-inj-bruised-heel", "1", "5", "1" } },
        { 101, new string[4] {"string-inj-bruised-foot","1", "5","1" } },
        {102, new string[] {"string-inj-bruised-shin","1", "5","1" } },
        { 103, new string[4] {"string-inj-bruised-thigh","1", "5","1" } },
        { 104, new string[4] {"string-inj-foot-injury", "1", "5","1" } },
        { 105, new string[4] {"string-inj-swollen-ankle", "1", "5","1" } },
        { 106, new string[4] {"string-inj-bruised-ribs", "1", "5","1" } },
        
        // Knocks and strains - Tier 1 to 3
        { 107, new string[4] {"string-inj-foot-injury","6", "14","2" } },
        { 108, new string[4] {"string-inj-shin-injury","6", "14","2" } },
        { 109, new string[4] {"string-inj-dead-leg","1", "5","1" } },
        { 110, new string[4] {"string-inj-twisted-ankle","6", "14" ,"2" } },
        { 111, new string[4] {"string-inj-sprained-ankle","6", "14","2" } },
        { 112, new string[4] {"string-inj-pulled-calf-muscle","15", "28","3" } },
        { 113, new string[4] {"string-inj-strained-hamstring","15", "28","3" } },
        { 114, new string[4] {"string-inj-thigh-strain","15", "28","3" } },
        { 115, new string[4] {"string-inj-groin-strain","15", "28","3" } },
        { 116, new string[4] {"string-inj-shoulder-injury","15", "21","3" } },
    
        //  Serious Injury - 29-56 days, Tier 4
        { 117, new string[4] {"string-inj-torn-hamstring","29", "56","4" } },
        { 118, new string[4] {"string-inj-torn-calf-muscle","29", "56","4" } },
        { 119, new string[4] {"string-inj-torn-groin","29", "56","4" } },
        { 120, new string[4] {"string-inj-torn-ankle-ligament","29", "56","4" } },
        { 121, new string[4] {"string-inj-back-injury","29", "56","4" } },
        { 122, new string[4] {"string-inj-fractured-collarbone","29", "56","4" } },
        { 123, new string[4] {"string-inj-broken-toe","29", "56","4" } },
        { 124, new string[4] {"string-inj-broken-metatarsal","29", "56","4" } },
        { 125, new string[4] {"string-inj-knee-injury","29", "48","4" } },
        { 126, new string[4] {"string-inj-knee-fracture","29", "48","4" } },
        { 127, new string[4] {"string-inj-broken-arm","29", "56","4" } },
        { 128, new string[4] {"string-inj-achilles-tendonitis","29", "56","4" } },
        { 129, new string[4] {"string-inj-damaged-knee-cartilage","29", "56","4" } },
    
        //  Major Injury - 57-84 days, Tier 5
        { 130, new string[4] {"string-inj-torn-achilles-tendon","57", "84","5" } },
        { 131, new string[4] {"string-inj-torn-hamstring","57", "84","5" } },
        { 132, new string[4] {"string-inj-torn-calf-muscle","57", "84","5" } },
        { 133, new string[4] {"string-inj-torn-tendon","57", "84","5" } },
        { 134, new string[4] {"string-inj-torn-knee-ligament","57", "84","5" } },
        { 135, new string[4] {"string-inj-torn-cruciate-ligament","57", "84","5" } },
        { 136, new string[4] {"string-inj-broken-foot","57", "84","5" } },
        { 137, new string[4] {"string-inj-broken-shin-bone","57", "84","5" } },
        { 138, new string[4] {"string-inj-broken-metatarsal","57", "84","5" } },
        { 139, new string[4] {"string-inj-broken-ankle","57", "84","5" } },
        { 140, new string[4] {"string-inj-broken-leg","57", "84","5" } },
        { 141, new string[4] {"string-inj-damaged-cartilage-in-knee","57", "84","5" } },
        { 142, new string[4] {"string-inj-slipped-disc","57", "84","5" } },
        { 143, new string[4] {"string-inj-damaged-cruciate-ligament","57", "84" ,"5" } },
    
        { 144, new string[4] {"string-inj-hernia","57", "84","5" } },
    
        // Head Injuries
        { 145, new string[4] {"string-inj-concussion","2", "3","1"} },
    
        { 146, new string[4] {"string-inj-head-injury","3", "3","1" } },
    
        { 147, new string[4] {"string-inj-head-injury","9","10", "2" } },
        
        //  Face Injuries
        { 148, new string[4]{ "string-inj-fractured-cheekbone", "25", "32", "4" } },

        //  Body injury less than a week
        { 149, new string[4] { "string-inj-tight-hamstring", "2", "3", "1" } },
        { 150, new string[4] { "string-inj-ankle-injury", "4", "6", "2" } },


        //  REFORMATTED VALUES

        //  TIER 2 - KNOCK
        { 200, new string[7] { "string-inj-foot-injury", "6", "14", "2", "0", "1", "0" } },
        { 201, new string[7] { "string-inj-shin-injury", "6", "14", "2", "1", "2", "1" } },
        { 202, new string[7] { "string-inj-ankle-injury", "4", "6", "2", "1", "1", "0" } },
        { 203, new string[7] { "string-inj-twisted-ankle", "6", "14", "2", "0", "1", "0" } },
        { 204, new string[7] { "string-inj-sprained-ankle", "6", "14", "2", "0", "1", "0" } },
        { 205, new string[7] { "string-inj-head-injury", "6", "15", "2", "1", "5", "0" } },
        { 206, new string[7] { "string-inj-tight-hamstring", "2", "3", "1", "2", "3", "2" } },


        //  TIER 3 - SERIOUS
        { 300, new string[7] { "string-inj-pulled-calf-muscle", "15", "28", "3", "2", "3", "1" } },
        { 301, new string[7] { "string-inj-strained-hamstring", "15", "28", "3", "2", "3", "2" } },
        { 302, new string[7] { "string-inj-thigh-strain", "15", "28", "3", "2", "3", "1" } },
        { 303, new string[7] { "string-inj-groin-strain", "15", "28", "3", "2", "3", "0" } },
        { 304, new string[7] { "string-inj-shoulder-injury", "15", "21", "3", "1", "4", "0" } },
        { 305, new string[7] { "string-inj-foot-injury", "5", "15", "3", "0", "1", "0" } },
        { 306, new string[7] { "string-inj-shin-injury", "5", "15", "3", "1", "2", "1" } },
        { 307, new string[7] { "string-inj-ankle-injury", "5", "15", "3", "1", "1", "0" } },
        { 308, new string[7] { "string-inj-leg-muscle-injury", "5", "15", "3", "1", "3", "0" } },


        //  TIER 4 - (LONG) MAJOR
        { 400, new string[7] { "string-inj-fractured-cheekbone", "25", "32", "4", "1", "5", "1" } },
        { 401, new string[7] { "string-inj-torn-hamstring", "29", "56", "4", "2", "3", "2" } },
        { 402, new string[7] { "string-inj-torn-calf-muscle", "29", "56", "4", "2", "3", "1" } },
        { 403, new string[7] { "string-inj-torn-groin", "29", "56", "4", "2", "3", "0" } },
        { 404, new string[7] { "string-inj-torn-ankle-ligament", "29", "56", "4", "2", "1", "2" } },
        { 405, new string[7] { "string-inj-back-injury", "29", "56", "4", "1", "4", "2" } },
        { 406, new string[7] { "string-inj-fractured-collarbone", "29", "56", "4", "1", "5", "0" } },
        { 407, new string[7] { "string-inj-broken-toe", "29", "56", "4", "1", "1", "1" } },
        { 408, new string[7] { "string-inj-broken-metatarsal", "29", "56", "4", "1", "1", "0" } },
        { 409, new string[7] { "string-inj-knee-injury", "29", "48", "4", "1", "2", "1" } },
        { 410, new string[7] { "string-inj-knee-fracture", "29", "48", "4", "1", "2", "1" } },
        { 411, new string[7] { "string-inj-broken-arm", "29", "56", "4", "1", "4", "0" } },
        { 412, new string[7] { "string-inj-achilles-tendonitis", "29", "56", "4", "2", "1", "2" } },
        { 413, new string[7] { "string-inj-damaged-knee-cartilage", "29", "56", "4", "1", "2", "0" } },

        //  TIER 5 - (LONGER) OUCH >= 57 days
        { 500, new string[7] { "string-inj-torn-achilles-tendon", "57", "84", "5", "2", "1", "2" } },
        { 501, new string[7] { "string-inj-torn-hamstring", "57", "84", "5", "2", "3", "2" } },
        { 502, new string[7] { "string-inj-torn-calf-muscle", "57", "84", "5", "2", "3", "1" } },
        { 503, new string[7] { "string-inj-torn-tendon", "57", "84", "5", "2", "1", "2" } },
        { 504, new string[7] { "string-inj-torn-knee-ligament", "57", "84", "5", "2", "2", "0" } },
        { 505, new string[7] { "string-inj-torn-cruciate-ligament", "57", "84", "5", "2", "1", "0" } },
        { 506, new string[7] { "string-inj-broken-foot", "57", "84", "5", "1", "1", "0" } },
        { 507, new string[7] { "string-inj-broken-shin-bone", "57", "84", "5", "1", "2", "1" } },
        { 508, new string[7] { "string-inj-broken-metatarsal", "57", "84", "5", "1", "1", "0" } },
        { 509, new string[7] { "string-inj-broken-ankle", "57", "84", "5", "1", "1", "0" } },
        { 510, new string[7] { "string-inj-broken-leg", "57", "84", "5", "1", "2", "0" } },
        { 511, new string[7] { "string-inj-damaged-cartilage-in-knee", "57", "84", "5", "0", "3", "0" } },
        { 512, new string[7] { "string-inj-slipped-disc", "57", "84", "5", "1", "4", "2" } },
        { 523, new string[7] { "string-inj-damaged-cruciate-ligament", "57", "84", "5", "1", "1", "0" } }

    };

    /// <summary>
    /// Returns the ids whose inclusive range from field 1 to field 2 contains length, in dictionary
    /// enumeration order. A length of 10 matches 107, 108, 110, 111, 147, 200, 201, 203, 204, 205
    /// and 305 to 308; a length of 3 matches 100 to 106, 109, 145, 146, 149 and 206.
    /// </summary>
    public static List<int> GetInjuryIDsFromLength(int length)
    {
        List<int> ids = new List<int>();
        // Scans the whole table and parses both bounds on every call; int.Parse throws on a bound
        // that is not a whole number.
        foreach (int id in g_newInjuries.Keys)
        {
            // Both ends are inclusive, so an entry whose minimum equals its maximum, like 146 at 3
            // days, matches exactly one length.
            if (length >= int.Parse(g_newInjuries[id][1]) && length <= int.Parse(g_newInjuries[id][2]))
            {
                ids.Add(id);
            }
        }
        // The ranges together cover every length from 1 to 84, so only lengths below 1 or above 84
        // match nothing; those fall back to id 100, and the returned list is never empty.
        if (ids.Count == 0)
        {
            ids.Add(100);
        }
        return ids;
    }
}
