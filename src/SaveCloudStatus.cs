/// <summary>
/// How a local save slot stands against the cloud copies: no server answer, an older local save,
/// or a local save at least as new as the cloud's.
/// </summary>
public enum SaveCloudStatus
{
	Offline,
	OutOfDate,
	UpToDate
}
