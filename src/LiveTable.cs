/*
 * Holds one club's live league row: start and current position, games played, points and goal
 * difference.
 */
using UnityEngine;

public class LiveTable {

	//headerfields
	public int clubID;
	public int leagueID;
	public string clubName;
	public int StartPosition;
	public int currentPosition;
	public int played;
	public int points;
	public int goalDifference;
	
}
