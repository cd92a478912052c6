/// <summary>
/// Plain fields with no logic; run is a cRun, a path of timed constant-acceleration sections.
/// </summary>
public class cPlayerState {
	public int playerNum;
	public int teamPos;
	public cRun run;
	public float deadTime;
	public float freshness;
	public float startTime;
	public float formSuccess;
	public float formTries;
	public float formAddons;
	public float workDone;
	public int blockerNum;
	public int debugMarkee;
	public int debugMarkSort;
}
