/*
 * Plain fields with no logic; engineStateInfo maps string keys to values of any type.
 */
using System.Collections.Generic;

public class cPlayResult {
	public float t;
	public int engineState;
	public Dictionary<string, object> engineStateInfo;
	public string teamInPlay;
	public int playerOnBall;
	public int action;
	public bool backpass;
}
