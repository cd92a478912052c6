using System;

/// <summary>
/// One inbox message of the managed club. Text and FullText are built from Type and Params by
/// Messages.Add; InfoBoxType says what the message opens (0 nothing, 1 the player InfoBoxID1 at
/// club InfoBoxID2, 2 the club InfoBoxID1).
/// </summary>
public class Message
{
	public DateTime Date;
	public int Type;
	public string Text;
	public string FullText;
	public bool Read;
	public int InfoBoxType;
	public int InfoBoxID1;
	public int InfoBoxID2;
	public object[] Params;
	public bool Important;
}
