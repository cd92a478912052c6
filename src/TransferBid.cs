/*
 * Records a transfer offer between two clubs for a player: amount, sell-on percentage, exchange
 * player, processed and negotiation counters, contract terms, suggested amount and previous offer.
 */
using UnityEngine;
using System;

public class TransferBid
{
    public Int16 clubidfrom;
    public Int16 clubidto;
    public int playerid;

    public DateTime date;

    public int amount;
    public Int16 sellonpercentage;
    public Int16 exchangeplayerone;

    public Int16 processed;
    public Int16 negotiationcount;

    public ContractInfo contract;
    public int suggestedAmount;

    public int previousOffer; 
}
