/*
 * Records a loan offer between two clubs for a player, with date, monthly fee, duration, processed
 * state and contract terms.
 */
using UnityEngine;
using System;

public class LoanBid
{
    public Int16 clubidfrom;
    public Int16 clubidto;
    public int playerid;

    public DateTime date;

    public int monthlyfee;
    public Int16 processed;
    public Int16 duration;

    public ContractInfo contract;
}
