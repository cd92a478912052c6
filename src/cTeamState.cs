/*
 * Per-team part of a saved state: player states, goalDirection and charge.
 */
using System.Collections.Generic;

public class cTeamState {
	public List<cPlayerState> players;
	public int goalDirection;
	public int charge;
}
