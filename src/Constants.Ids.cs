using System;
using System.Collections.Generic;

public static partial class Constants
{
    public const int CONST_PLAYER_MAX_RATING = 99;

    public const int CONST_FACILITY_TRAINING_GROUND_PHYSICAL_BOOST = 90;

    public const int CONST_FACILITY_STADIUM_CLUB_SHOP = 55;
    public const int CONST_FACILITY_STADIUM_FRANCHISING = 56;
    public const int CONST_FACILITY_STADIUM_HOSPITALITY = 57;
    public const int CONST_FACILITY_STADIUM_CLUB_CHANNEL = 58;
    public const int CONST_FACILITY_STADIUM_CORPORATE_HOSPITALITY = 59;
    public const int CONST_FACILITY_STADIUM_REDEVELOPMENT = 61;
    public const int CONST_FACILITY_STADIUM_MEDICAL_CENTRE = 62;
    public const int CONST_FACILITY_STADIUM_ACCESSIBILITY = 63;
    public const int CONST_FACILITY_STADIUM_ADVANCED_MEDICAL_CENTRE = 64;
    public const int CONST_FACILITY_STADIUM_GROUNDSMAN = 65;
    public const int CONST_FACILITY_STADIUM_HOME_TURF = 67;
    public const int CONST_FACILITY_STADIUM_SUPERIOR_CHANGING_ROOM = 68;
    public const int CONST_FACILITY_STADIUM_12TH_MAN = 69;
    public const int CONST_FACILITY_STADIUM_FORTRESS = 70;
    public const int CONST_FACILITY_STADIUM_WALL_OF_SOUND = 71;
    public const int CONST_FACILITY_STADIUM_AWAY_DAYS = 72;

    public const int CONST_FACILITY_SCOUTING_NETWORK_CONTINENTAL_NETWORK = 75;
    public const int CONST_FACILITY_SCOUTING_NETWORK_SQUAD_SELECTIONS = 76;
    public const int CONST_FACILITY_SCOUTING_NETWORK_EFFICIENT = 77;
    public const int CONST_FACILITY_SCOUTING_NETWORK_POSITION_SELECTIONS = 78;
    public const int CONST_FACILITY_SCOUTING_NETWORK_YOUTH_SPECIALIST = 83;
    public const int CONST_FACILITY_SCOUTING_NETWORK_SENIOR_SPECIALIST = 84;
    public const int CONST_FACILITY_SCOUTING_NETWORK_ABILITY_JUDGER = 85;
    public const int CONST_FACILITY_SCOUTING_NETWORK_EXTRA_RESULTS = 86;
    public const int CONST_FACILITY_SCOUTING_NETWORK_ATTRIBUTES_SELECTIONS = 88;

    /// <summary>
    /// Fixture.competitiontype values.
    /// </summary>
    public enum CompetitionType
    {
        LeagueCup = 1,
        League = 2,
        FACup = 3,
        ContinentalCups = 4,
        Friendly = 5,
        InterContinental = 6
    }

    /// <summary>
    /// Legacy facility ids read through Facilities.GetFacilityBoost. They are kept clear of the
    /// tech-tree unlockable ids, so no tree upgrade is read as one of them.
    /// </summary>
    public enum Facility
    {
        Passing_LengthUser = 101,
        ClubForm_UserHome,
        ClubForm_UserAway,
        GamesPerWeek_Home,
        MatchDecision_AwayOppsUser,
        Distribution_AwayOppsUser,
        MerchandiseSales_Media,
        TvRights_Media,
        Sponsorship_Commercial,
        Advertising_Commercial,
        TicketPrices_Admin,
        GroundMaintenance_Groundkeeping,
        TrainingEquipment_Groundkeeping,
        TrainingGrounds_Groundkeeping
    }

    /// <summary>
    /// Ids of UI.g_currentscreen / UI.CheckForAndCreateScreenIfNeeded; HOME is the start screen,
    /// which Save.DeleteSaveGame redraws.
    /// </summary>
    public enum Screen
    {
        HOME = 0,
        VIEW_TACTICS = 14
    }

    /// <summary>
    /// Indexes into UI.screens: the match report sits between the match preview (34) and the cup
    /// draw (36).
    /// </summary>
    public enum Screens
    {
        MATCH_REPORT = 35
    }

    /// <summary>
    /// Every single position bit, goalkeeper first, then each line left, centre, right.
    /// </summary>
    public static int[] GetAllPlayerPositions()
    {
        int[] positions = new int[16];
        for (int i = 0; i < positions.Length; i++)
        {
            positions[i] = 1 << i;
        }
        return positions;
    }

    /// <summary>
    /// Every player description code, the key set that the retirement table uses.
    /// </summary>
    public static int[] GetAllPlayerDescriptions()
    {
        List<int> descriptions = new List<int>(CONST_PLAYER_RETIREMENT_DATA.Keys);
        descriptions.Sort();
        return descriptions.ToArray();
    }
}
