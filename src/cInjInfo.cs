/// <summary>
/// One injury entry kept by cMatchStats.registerInjury: time, type and length.
/// </summary>
public class cInjInfo {
	public float time;
	public int injType;
	public int injLen;

	public cInjInfo(float time, int injType, int injLen) {
		this.time = time;
		this.injType = injType;
		this.injLen = injLen;
	}
}
