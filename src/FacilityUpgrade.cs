/*
 * Records one facility upgrade by type and club, with its start and completion dates.
 */
using UnityEngine;
using System;

public class FacilityUpgrade
{
    public int type;
    public int clubid;
    public DateTime startdate;
    public DateTime completiondate;
}
