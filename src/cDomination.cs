/// <summary>
/// One possession slice, a side key and its seconds, used by cMatchStats.
/// </summary>
public class cDomination {
	public string homeAway;
	public float time;

	public cDomination(string homeAway, float time) {
		this.homeAway = homeAway;
		this.time = time;
	}
}
