/// <summary>
/// Two flags and a start and end time, defaulting to false and zero.
/// </summary>
public class cMinorityReport {
	public bool enabled;
	public bool hasChanges;
	public float startTime;
	public float endTime;
}
