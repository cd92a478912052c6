/*
 * Holds a player's figures for one season, club and competition: the counters App, SubApp, GS,
 * Ass, MoM, YC, RC, OG and CS, the float AvP, and a form list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerStats
{
    //headerfields
    public int associationid;
    public string Season;
    public int ClubID;
    public string Comp;
    public int App;
    public int SubApp;
    public int GS;
    public int Ass;
    public int MoM;
    public float AvP;
    public int YC;
    public int RC;
    public int OG;
    public int CS;

    public List<int> form = new List<int>();
}
