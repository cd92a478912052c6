/*
 * Plain data holder for one club schedule entry: date, fixture, competition, opponent, both club
 * IDs and scores, and whether it was played.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ClubScheduleInfo
{
	public System.DateTime Date;
    public Fixture Fixture;
	public int CompetitionType;
	public string CompetitionName;
	public int CompetitionID;
	public string LocSymbol;
	public int OpponentID;
	public string OpponentName;
	public int HomeScore;
	public int AwayScore;
	public int HomeClubID;
	public int AwayClubID;
	public bool Played;
	public int CountryID;
}
