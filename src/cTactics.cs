/// <summary>
/// Pairs instructions and a line-up with a time t; pending defaults to false.
/// </summary>
public class cTactics {
	public float t;
	public cInstructions inst;
	public int[] lineUp;
	public bool pending;

	public cTactics(float t, cInstructions inst, int[] lineUp, bool pending = false) {
		this.t = t;
		this.inst = inst;
		this.lineUp = lineUp;
		this.pending = pending;
	}
}
