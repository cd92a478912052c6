/*
 * Builds a Club for a national team from a row of text fields. Only the country id, name and
 * country code are read from the row; every other club setting is cleared to zero, empty, false or
 * a new empty list.
 */
using System;

public class InternationalTeam : Club
{
	public string CountryCode;
	
	public InternationalTeam(string[] fields)
	{
		// Int16.Parse throws if field 0 is not a valid short, and the row needs at least 21 fields
		// for index 20.
		CountryDataID = Int16.Parse(fields[0]);
		Name = fields[1];
		CountryCode = fields[20];
		StadiumDataID = 0;
		YearFounded = 0;
		HomeColour1 = string.Empty;
		HomeColour2 = string.Empty;
		AwayColour1 = string.Empty;
		AwayColour2 = string.Empty;
		KitID = 0;
		AwayKitID = 0;
		KitDesignFilename = string.Empty;
		KitDesignAwayFilename = string.Empty;
		Reputation = 0;
		AverageAttendance = 0;
		ClubDataID = 0;

		TeamFormation = 0;
		TacklingStyle = 0;
		Mentality = 0;
		PassingStyleID = 0;
		AttackingStyle = 0;
		TempoID = 0;
		PressingID = 0;
		Captain = 0;
		ViceCaptain = 0;
		CoEfficient = 0;
		SpecialChars = false;
		AverageRating = 0;
		TopPlayers = new System.Collections.Generic.List<Int16>();
		Rivals = new System.Collections.Generic.List<Int16>();
        RichOwners = false;
	}
}
