/*
 * Stores one rating value with the time it was recorded.
 */
using System;

public class ManagedRating
{
	public int rating;
	public DateTime timestamp;
}
