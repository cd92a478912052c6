using System;

/// <summary>
/// A club's fixture as told in messages: Venue is "home" or "away", seen from the club.
/// </summary>
public class FirstFixtureDetails
{
	public DateTime Date;
	public int Opponent;
	public string Venue;
}
