/*
 * Records one rating change on a date, with the old rating, new rating and change.
 */
using System;

public class PlayerRatingHistory
{
    public DateTime date;
    public int oldRating;
    public int newRating;
    public int change;
}
