/*
 * Provides comparison functions that order player, club, manager, league and competition IDs for
 * List.Sort, returning a negative value when a should come first. Most of them look up their keys
 * in the shared game data at call time, so the result depends on the current date and loaded
 * state. The player and club comparers first deal with IDs that have no data. The
 * rating-descending ones put such IDs first, while the ascending, club, position, manager and
 * league ones put them last. Ties fall back to a name or age comparison.
 */
using System;

public class CustomSort : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Orders by stored base rating, highest first. Ratings 80 and 75 give 75 - 80 = -5, so the
    /// 80-rated a sorts ahead. Players with no data go to the front, and equal ratings fall back to
    /// surname order.
    /// </summary>
    public static int SortByOriginalRatingDesc(int a, int b)
    {
        if (!PlayerData.PlayerExists(a) && !PlayerData.PlayerExists(b))
            return 0;
        if (!PlayerData.PlayerExists(a))
            return -1;
        if (!PlayerData.PlayerExists(b))
            return 1;
        int ratingA = PlayerData.GetRating(a);
        int ratingB = PlayerData.GetRating(b);
        if (ratingA != ratingB)
            return ratingB - ratingA;

        string nameA = Player.GetSurname(a);
        string nameB = Player.GetSurname(b);
        return string.Compare(nameA, nameB);
    }

    /// <summary>
    /// Same scheme using the quick rating at the current date; here surnames come from PlayerData
    /// rather than Player.
    /// </summary>
    public static int SortByRatingQuickDesc(int a, int b)
    {
        if (!PlayerData.PlayerExists(a) && !PlayerData.PlayerExists(b))
            return 0;
        if (!PlayerData.PlayerExists(a))
            return -1;
        if (!PlayerData.PlayerExists(b))
            return 1;
        int ratingA = Player.GetRatingQuick(a, Game.instance.CurrentDate);
        int ratingB = Player.GetRatingQuick(b, Game.instance.CurrentDate);
        if (ratingA != ratingB)
            return ratingB - ratingA;

        string nameA = PlayerData.GetSurname(a);
        string nameB = PlayerData.GetSurname(b);
        return string.Compare(nameA, nameB);
    }

    /// <summary>
    /// Same scheme using the full rating at the current date.
    /// </summary>
    public static int SortByRatingDesc(int a, int b)
    {
        if (!PlayerData.PlayerExists(a) && !PlayerData.PlayerExists(b))
            return 0;
        if (!PlayerData.PlayerExists(a))
            return -1;
        if (!PlayerData.PlayerExists(b))
            return 1;
        int ratingA = Player.GetRating(a, Game.instance.CurrentDate);
        int ratingB = Player.GetRating(b, Game.instance.CurrentDate);
        if (ratingA != ratingB)
            return ratingB - ratingA;

        string nameA = PlayerData.GetSurname(a);
        string nameB = PlayerData.GetSurname(b);
        return string.Compare(nameA, nameB);
    }

    /// <summary>
    /// Ascending mirror of SortByRatingQuickDesc: a - b puts the lower rating first, and players
    /// with no data go to the end instead of the front.
    /// </summary>
    public static int SortByRatingQuickAsc(int a, int b)
    {
        if (!PlayerData.PlayerExists(a) && !PlayerData.PlayerExists(b))
            return 0;
        if (!PlayerData.PlayerExists(a))
            return 1;
        if (!PlayerData.PlayerExists(b))
            return -1;
        int ratingA = Player.GetRatingQuick(a, Game.instance.CurrentDate);
        int ratingB = Player.GetRatingQuick(b, Game.instance.CurrentDate);
        if (ratingA != ratingB)
            return ratingA - ratingB;

        string nameA = PlayerData.GetSurname(a);
        string nameB = PlayerData.GetSurname(b);
        return string.Compare(nameA, nameB);
    }

    /// <summary>
    /// Ascending, using the full rating at the current date; players with no data go last.
    /// </summary>
    public static int SortByRatingAsc(int a, int b)
    {
        if (!PlayerData.PlayerExists(a) && !PlayerData.PlayerExists(b))
            return 0;
        if (!PlayerData.PlayerExists(a))
            return 1;
        if (!PlayerData.PlayerExists(b))
            return -1;
        int ratingA = Player.GetRating(a, Game.instance.CurrentDate);
        int ratingB = Player.GetRating(b, Game.instance.CurrentDate);
        if (ratingA != ratingB)
            return ratingA - ratingB;

        string nameA = PlayerData.GetSurname(a);
        string nameB = PlayerData.GetSurname(b);
        return string.Compare(nameA, nameB);
    }

    /// <summary>
    /// Highest rating first. Ties go to the player whose age is closest to 28, and equal distances
    /// go to the younger player. Ages 26 and 31 give distances 2 and 3, so 26 comes first; ages 26
    /// and 30 both give 2, so 26 wins on age.
    /// </summary>
    public static int ExpectedNumberOfGamesSort(int a, int b)
    {
        int result = Player.GetRating(b).CompareTo(Player.GetRating(a));
        if (result == 0)
        {
            int first = Player.GetAge(a);
            int second = Player.GetAge(b);
            int result2 = Math.Abs(28 - first).CompareTo(Math.Abs(28 - second));
            if (result2 == 0)
            {
                return Player.GetAge(a).CompareTo(Player.GetAge(b));
            }

            return result2;
        }

        return result;
    }

    /// <summary>
    /// Clubs with no data go to the end, and the rest follow name order.
    /// </summary>
    public static int SortClubsByName(int a, int b)
    {
        if (!Club.Exists(a) && !Club.Exists(b))
            return 0;
        if (!Club.Exists(b))
            return -1;
        if (!Club.Exists(a))
            return 1;
        string nameA = Club.GetName(a);
        string nameB = Club.GetName(b);
        return string.Compare(nameA, nameB);
    }

    /// <summary>
    /// Returns the lowest set bit among the low 16 bits of a position mask, so 6 (binary 110) gives
    /// 2. If none of those bits is set, the loop ends having shifted to 1 &lt;&lt; 15, so 0 returns
    /// 32768 and sorts after any set bit.
    /// </summary>
    public static int GetBasePosition(int position)
    {
        int tempPosition = 1;
        for (int i = 0; i < 16; i++)
        {
            if (i > 0)
                tempPosition = tempPosition << 1;
            if ((position & tempPosition) > 0)
                return tempPosition;
        }
        return tempPosition;
    }

    /// <summary>
    /// Groups players by their lowest position bit, smaller bit first, then by quick rating at the
    /// current date, highest first; players with no data go last.
    /// </summary>
    public static int SortPlayersByPosition(int a, int b)
    {
        if (!PlayerData.PlayerExists(a) && !PlayerData.PlayerExists(b))
            return 0;
        if (!PlayerData.PlayerExists(b))
            return -1;
        if (!PlayerData.PlayerExists(a))
            return 1;
        int positionA = GetBasePosition(PlayerData.GetPosition(a));
        int positionB = GetBasePosition(PlayerData.GetPosition(b));
        if (positionA == positionB)
            return Player.GetRatingQuick(b, Game.instance.CurrentDate) - Player.GetRatingQuick(a, Game.instance.CurrentDate);
        return positionA - positionB;
    }

    /// <summary>
    /// Compares the translated continent names, so the order follows the active language rather
    /// than the IDs.
    /// </summary>
    public static int SearchSortContinents(int a, int b)
    {
        return string.Compare(Translation.GetText("string-continent-" + a), Translation.GetText("string-continent-" + b));
    }

    public static int SearchSortCountries(int a, int b)
    {
        return string.Compare(CountryData.GetName(a), CountryData.GetName(b));
    }

    /// <summary>
    /// Higher reputation first, then club name; unknown clubs go last.
    /// </summary>
    public static int searchSortClubs(int a, int b)
    {
        if (!Club.Exists(a) && !Club.Exists(b))
            return 0;
        if (!Club.Exists(b))
            return -1;
        if (!Club.Exists(a))
            return 1;
        if (Club.GetReputation(a) != Club.GetReputation(b))
            return Club.GetReputation(b) - Club.GetReputation(a);
        return string.Compare(Club.GetName(a), Club.GetName(b));
    }

    /// <summary>
    /// Managers whose club ID is 0 go last, and the rest are ordered by name only.
    /// </summary>
    public static int searchSortManagers(int a, int b)
    {
        if (ManagerData.GetClubID(a) == 0 && ManagerData.GetClubID(b) == 0)
            return 0;
        if (ManagerData.GetClubID(b) == 0)
            return -1;
        if (ManagerData.GetClubID(a) == 0)
            return 1;
        return string.Compare(ManagerData.GetName(a), ManagerData.GetName(b));
    }

    /// <summary>
    /// Leagues without data go last. The rest are ordered by their country's economy value, highest
    /// first, then by country name, then by Division with the larger number first.
    /// </summary>
    public static int searchSortLeagues(int a, int b)
    {
        if (!Game.instance.g_LeagueData.ContainsKey(a) && !Game.instance.g_LeagueData.ContainsKey(b))
            return 0;
        if (!Game.instance.g_LeagueData.ContainsKey(b))
            return -1;
        if (!Game.instance.g_LeagueData.ContainsKey(a))
            return 1;
        int assocA = Game.instance.g_LeagueData[a].AssociationID;
        int assocB = Game.instance.g_LeagueData[b].AssociationID;

        if (CountryData.GetEconomy(assocA) != CountryData.GetEconomy(assocB))
            return CountryData.GetEconomy(assocB) - CountryData.GetEconomy(assocA);
        if (CountryData.GetName(assocA) != CountryData.GetName(assocB))
            return string.Compare(CountryData.GetName(assocA), CountryData.GetName(assocB));
        return Game.instance.g_LeagueData[b].Division - Game.instance.g_LeagueData[a].Division;
    }

    /// <summary>
    /// Highest Value first, decided by comparing the two values rather than subtracting them.
    /// </summary>
    public static int ClubSortByValue(League.ClubValue a, League.ClubValue b)
    {
        if (a.Value < b.Value)
            return 1;
        if (a.Value > b.Value)
            return -1;
        return 0;
    }

    /// <summary>
    /// Each array is compared field by field, highest first. Arrays that match in all three
    /// compared fields return 0 and are treated as tied.
    /// </summary>
    public static int ClubSortRatingMatchdayRatingAge(int[] a, int[] b)
    {
        if (a[0] < b[0])
            return 1;
        if (a[0] > b[0])
            return -1;
        if (a[1] < b[1])
            return 1;
        if (a[1] > b[1])
            return -1;
        if (a[2] < b[2])
            return 1;
        if (a[2] > b[2])
            return -1;
        return 0;
    }
}
