using System;

/// <summary>
/// What the save/load slots show of a saved game (the "metadata" tag of a slot file, or a cloud
/// slot from the server): the managed club's name, badge and id, the game and save dates, its
/// balance and league position, and the build and data file it was saved with.
/// </summary>
public class SaveMetadata
{
	public string Name;
	public string ClubBadge;
	public DateTime GameDate;
	public DateTime SaveDate;
	public string BuildVersion;
	public string DataFileName;
	public int Balance;
	public int LeaguePosition;
	public int clubId;
}
