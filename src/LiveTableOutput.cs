/*
 * Holds a club's live table row with current points, position and goal difference, starting values
 * alongside them, and a redraw flag.
 */
using UnityEngine;

public class LiveTableOutput
{
	public int clubID;
	public int leagueID;
	public string clubName;
	public int played;
	public int currentPosition;
	public int currentPoints;
	public int currentGoalDifference;

	//starting values for next updates
	public int startingPoints;
	public int StartPosition;
	public int StartingGD;
	public bool redraw;
}
