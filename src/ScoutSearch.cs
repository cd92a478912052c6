/*
 * Describes one scouting search and gathers its results. FillNewScoutSearch sets the staff id, the
 * search type and the target ids, then stamps the start date from the game's current date. The end
 * date stays at DateTime.MaxValue. Each result is a ScoutSearchPlayer with a recommendation and a
 * prediction. ScoutedAttributesPlayer pairs a date with an attribute effect.
 */
using System;
using System.Collections.Generic;

public class ScoutSearch
{
    public string searchid;

    //type - 1 club, 2 player, 3 list, 4 shadowlist
    // clubs: 
    // id = clubid
    // players: 
    // id = club, nationality
    // list:
    // id = folderlistid
    // shadowlists:
    // id = clubid
    public int staffid;
    public int type;
    public int[] id;

    public int positions;
    public bool[] scoutfor;
    public DateTime datestart = DateTime.MinValue;
    public DateTime dateend = DateTime.MaxValue;
    public int[] attributes = null;
    public bool viewed;

    public List<ScoutSearchPlayer> results = new List<ScoutSearchPlayer>();

    public void FillNewScoutSearch(string searchid, int staffid, int type, int[] id, int positions, bool[] scoutfor, int[] attributes = null)
    {
        this.searchid = searchid;
        this.staffid = staffid;
        this.type = type;
        this.id = id;

        this.positions = positions;
        // A null scoutfor or attributes becomes an empty array, so neither is null after filling;
        // id is stored as given.
        this.scoutfor = scoutfor == null ? new bool[0] : scoutfor;
        this.attributes = attributes == null ? new int[0] : attributes;
        datestart = Game.instance.CurrentDate;
    }
}

[Serializable]
public class ScoutSearchPlayer
{
    public int playerid;

    public int recommendation;
    public bool recommendationAttributes;
    public int prediction;
}

[Serializable]
public class ScoutedAttributesPlayer
{
    public DateTime date;
    public float attributeEffect;
}
