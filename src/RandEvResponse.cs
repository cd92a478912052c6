/*
 * Holds response and reaction data: a response pairs a string id with a list of int effects. A
 * reaction pairs a type with the player ids involved and two extra-info objects, which default to
 * null. RandEvReactionExInfo has no members.
 */
using System.Collections.Generic;

public class RandEvResponse
{
	public string stringID;
	public List<int> effect;
	
	public RandEvResponse(string stringID, List<int> effect)
	{
			this.stringID = stringID;
			this.effect = effect;
	}
}

public class RandEvReactionExInfo
{
}

public class RandEvReaction
{
	public int type;
	public List<int> playerIDs;
	public RandEvReactionExInfo exInfo1;
	public RandEvReactionExInfo exInfo2;

	public RandEvReaction(int type, List<int> playerIDs, RandEvReactionExInfo exInfo1 = null, RandEvReactionExInfo exInfo2 = null)
	{
			this.type = type;
			this.playerIDs = playerIDs;
			this.exInfo1 = exInfo1;
			this.exInfo2 = exInfo2;
	}
}
