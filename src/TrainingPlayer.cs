/*
 * Serializable training data: per-player boost arrays, attribute-change report entries grouped in
 * lists, and the last training report, which holds its run time, drill ids and changes keyed by
 * player id.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class TrainingPlayer
{
    //boosts
    public int[] attributeAlterations;
    public int[] youthAcademyBoosts;
}

[Serializable]
public class PlayerTrainingAttributeReport
{
    public int playerId;
    public int attributeId;
    public int fullAttributeChange;
}

[Serializable]
public class PlayerTrainingAttributeReportList
{
    public List<PlayerTrainingAttributeReport> list;
    
    public PlayerTrainingAttributeReportList ()
    {
        list = new List<PlayerTrainingAttributeReport>();
    }
}

[Serializable]
public class LastTrainingReport
{
    /// <summary>
    /// Starts at DateTime.MinValue and the change dictionary starts empty, but lastTrainingDrills
    /// and the boost arrays start null.
    /// </summary>
    public DateTime lastTrainingRun = DateTime.MinValue;
    //Last full training set
    public int[] lastTrainingDrills;
    //<playerid, list attributes>
    public Dictionary<int, PlayerTrainingAttributeReportList> lastAttributeChanges = new Dictionary<int, PlayerTrainingAttributeReportList>();
}
