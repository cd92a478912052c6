/*
 * Plain data holders for transfers: completed transfers, transfer window dates, queued transfers
 * with their contract terms, and team profiles that compare an original squad with a potential
 * one. The types have no behaviour beyond constructors that allocate collections and set zero
 * defaults, so code elsewhere fills and reads them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Marked Serializable and made of public fields with a parameterless constructor, so a serializer
/// can create an instance and then fill it.
/// </summary>
[Serializable]
public class Transfer 
{
	public Int16 ClubIDOld;
	public Int16 ClubIDNew;
	public int Amount;
	public DateTime Date;
	public DateTime LoanEndDate;

	/// <summary>
	/// Starts as a one-element array holding 0 rather than an empty array.
	/// </summary>
	public int[] PlayersIn = new int[1];

	public Transfer()
    { }

	/// <summary>
	/// Copies each field, but PlayersIn is an array reference. The copy and the source therefore
	/// share one array, and a change made through either shows in both.
	/// </summary>
	public Transfer(Transfer existingTransfer)
	{
		ClubIDNew = existingTransfer.ClubIDNew;
		ClubIDOld = existingTransfer.ClubIDOld;
		PlayersIn = existingTransfer.PlayersIn;
		Amount = existingTransfer.Amount;
		Date = existingTransfer.Date;
		LoanEndDate = existingTransfer.LoanEndDate;
	}
}

public class TransferWindow
{
	/// <summary>
	/// Days and months are stored separately with no year, and the constructor accepts any values
	/// without checking them.
	/// </summary>
	public Int16 startDay;
	public Int16 startMonth;
	public Int16 endDay;
	public Int16 endMonth;

	public TransferWindow(Int16 startday, Int16 startmonth, Int16 endday, Int16 endmonth)
	{
		startDay = startday;
		startMonth = startmonth;
		endDay = endday;
		endMonth = endmonth;
	}
}

public class PendingTransferList
{
    /// <summary>
    /// Allocated empty by the constructor, so callers can add to it at once.
    /// </summary>
    public List<PendingTransfer> List;

    public PendingTransferList()
    {
        List = new List<PendingTransfer>();
    }
}

public class PendingTransfer
{
	/// <summary>
	/// Unlike Transfer, PlayersIn here is a growable list that starts empty. Date starts at
	/// DateTime.MinValue, and Contract is a fresh ContractInfo.
	/// </summary>
	public Int16 ClubIdOld;
	public Int16 ClubIdNew;
	public int Amount;
	public List<int> PlayersIn;
	public DateTime Date;
    public ContractInfo Contract;

	public PendingTransfer()
	{
		ClubIdOld = 0;
		ClubIdNew = 0;
		Amount = 0;
		PlayersIn = new List<int>();
		Date = DateTime.MinValue;
        Contract = new ContractInfo();
	}
}

public class TransferProfile
{
    //original team state
    public Int16 originalAverageAge;
    /// <summary>
    /// The fields prefixed "original" describe the squad as it stands, and the unprefixed ones
    /// describe a potential squad, so the two can be compared. Every dictionary and list is
    /// allocated empty in the constructor, so callers can add to them without null checks.
    /// </summary>
    public Int16 originalNumPlayers;
    public Dictionary<Int16,Int16> originalNationalities;

    //potential team state
    public Int16 averageAge;
    public Int16 numPlayers;
    public Dictionary<Int16,Int16> nationalities;

    //current banding data
    public Dictionary<Int16,RatingBanding> originalRatingBandings;
    
    //potential banding data
    public Dictionary<Int16,RatingBanding> ratingBandings;

    public Int16 numTopKeepers;
    public Int16 numTopDefenders;
    public Int16 numTopMidfielders;
    public Int16 numTopForwards;
    /// <summary>
    /// All counts and averages are Int16 and start at 0 until filled elsewhere.
    /// </summary>
    public Int16 topPlayersRatingAverage;
    public Int16 topKeeperRatingAverage;
    public Int16 topDefenderRatingAverage;
    public Int16 topMidfielderRatingAverage;
    public Int16 topForwardRatingAverage;

    public List<int> loanCandidates;

    public TransferProfile()
    {
        originalAverageAge = 0;
        originalNumPlayers = 0;
        originalNationalities = new Dictionary<short, short>();
        averageAge = 0;
        numPlayers = 0;
        nationalities = new Dictionary<Int16, Int16>();
        originalRatingBandings = new Dictionary<Int16, RatingBanding>();
        ratingBandings = new Dictionary<Int16, RatingBanding>();
        
        numTopKeepers = 0;
        numTopDefenders = 0;
        numTopMidfielders = 0;
        numTopForwards = 0;
        topPlayersRatingAverage = 0;
        topKeeperRatingAverage = 0;
        topDefenderRatingAverage = 0;
        topMidfielderRatingAverage = 0;
        topForwardRatingAverage = 0;

        loanCandidates = new List<int>();
    }
}

public class RatingBanding
{
    public Int16 numKeepers;
    public Int16 numDefenders;
    public Int16 numMidfielders;
    public Int16 numForwards;
    public Int16 averageAge;
    public Dictionary<Int16,Int16> nationalities;

    public RatingBanding()
    {
        numKeepers = 0;
        numDefenders = 0;
        numMidfielders = 0;
        numForwards = 0;
        averageAge = 0;
        // Allocated empty so callers can add entries to a fresh banding without a null check.
        nationalities = new Dictionary<Int16, Int16>();
    }
}

public class RatingBandingGroup
{
    public RatingBanding[] bandingGroup;

    public RatingBandingGroup()
    {
        // Always holds exactly six bandings, each allocated here, so indexes 0 to 5 are never
        // null.
        bandingGroup = new RatingBanding[6];
        bandingGroup[0] = new RatingBanding();
        bandingGroup[1] = new RatingBanding();
        bandingGroup[2] = new RatingBanding();
        bandingGroup[3] = new RatingBanding();
        bandingGroup[4] = new RatingBanding();
        bandingGroup[5] = new RatingBanding();
    }
}
