/// <summary>
/// cSquad.getFitness reads fitness here first, when this entry exists.
/// </summary>
public class cPlayerStats {
	public float perf;
	public float fitness;
}
