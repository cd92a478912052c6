/// <summary>
/// Holds time, goalType and assister as passed; the class has no logic.
/// </summary>
public class cScorerInfo {
	public float time;
	public int goalType;
	public int assister;

	public cScorerInfo(float time, int goalType, int assister) {
		this.time = time;
		this.goalType = goalType;
		this.assister = assister;
	}
}
