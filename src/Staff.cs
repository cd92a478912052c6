using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Backroom staff (role 0 coach, 1 scout, 2 physio) of the chosen countries' clubs: Game.g_staffdata
/// by id, abilities (1-20) in g_staffdata_attributes. Clubs still to be staffed wait in
/// staffcreationqueue. Clubs bid for better staff through g_stafftransferbids (clubidfrom bids,
/// clubidto employs, playerid is the staff id); clubid 0 is a free agent.
/// </summary>
public class Staff
{
	const int NumRoles = 3;
	const int NumAttributes = 3;
	const int ClubsStaffedPerDay = 20;
	const int BidDays = 7;

	public int id;
	public int clubid;
	public int role;
	public DateTime contractEnd;

	public int GetRating()
	{
		ArrayInt attributes = Game.instance.g_staffdata_attributes[id];
		int total = 0;
		for (int i = 0; i < attributes.Length(); i++)
			total += attributes[i];
		return total / attributes.Length();
	}

	/// <summary>
	/// New game: the managed club is staffed at once, every other club of the chosen countries is
	/// queued.
	/// </summary>
	public static void GenerateStaff()
	{
		Game game = Game.instance;
		game.g_staffdata = new Dictionary<int, Staff>();
		game.g_staffdata_attributes = new Dictionary<int, ArrayInt>();
		game.g_stafftransferbids = new List<TransferBid>();
		game.g_staffdata_nextstaffid = 1;
		game.staffcreationqueue = new List<int>();
		foreach (int assoc in game.ChosenCountries)
			game.staffcreationqueue.AddRange(Association.GetClubList(assoc));
		int managedClubID = game.ManagedClub[game.g_currUser].ClubID;
		game.staffcreationqueue.Remove(managedClubID);
		if (managedClubID != 0)
			CreateClubStaff(managedClubID);
	}

	static void CreateClubStaff(int clubid)
	{
		for (int role = 0; role < NumRoles; role++)
			CreateStaff(clubid, role);
	}

	// Abilities follow the club's reputation (1-20) give or take two.
	static Staff CreateStaff(int clubid, int role)
	{
		Game game = Game.instance;
		Staff staff = new Staff();
		staff.id = game.g_staffdata_nextstaffid++;
		staff.clubid = clubid;
		staff.role = role;
		staff.contractEnd = game.CurrentDate.AddYears(1 + game.Random.GetRand(2));
		ArrayInt attributes = new ArrayInt();
		attributes.Array = new int[NumAttributes];
		for (int i = 0; i < NumAttributes; i++)
			attributes[i] = Mathf.Clamp(Club.GetReputation(clubid) - 2 + game.Random.GetRand(4), 1, 20);
		game.g_staffdata[staff.id] = staff;
		game.g_staffdata_attributes[staff.id] = attributes;
		return staff;
	}

	static Staff GetClubStaff(int clubid, int role)
	{
		foreach (Staff staff in Game.instance.g_staffdata.Values)
			if (staff.clubid == clubid && staff.role == role)
				return staff;
		return null;
	}

	/// <summary>
	/// Daily: staffs the next queued clubs; a staff member whose contract has run out (free agents
	/// always) renews and draws a bid from a random club whose own staff in that role is worse; a
	/// bid a week old is settled: a free agent always moves, an employed one when the bidder's
	/// reputation is higher; the bidder's old staff member goes free and the club left behind hires
	/// a new one. True when the managed club lost a staff member.
	/// </summary>
	public static bool ProcessTransfers()
	{
		Game game = Game.instance;
		for (int i = 0; i < ClubsStaffedPerDay && game.staffcreationqueue.Count > 0; i++)
		{
			CreateClubStaff(game.staffcreationqueue[0]);
			game.staffcreationqueue.RemoveAt(0);
		}

		foreach (Staff staff in new List<Staff>(game.g_staffdata.Values))
		{
			if (staff.contractEnd > game.CurrentDate)
				continue;
			if (staff.clubid != 0)
				staff.contractEnd = game.CurrentDate.AddYears(1 + game.Random.GetRand(2));
			List<int> clubs = Association.GetClubList(game.ChosenCountries[game.Random.GetRand(game.ChosenCountries.Count - 1)]);
			if (clubs.Count == 0)
				continue;
			int bidder = clubs[game.Random.GetRand(clubs.Count - 1)];
			Staff current = GetClubStaff(bidder, staff.role);
			if (bidder != staff.clubid && current != null && current.GetRating() < staff.GetRating() && !game.g_stafftransferbids.Exists(b => b.playerid == staff.id))
				game.g_stafftransferbids.Add(new TransferBid { clubidfrom = (short)bidder, clubidto = (short)staff.clubid, playerid = staff.id, date = game.CurrentDate });
		}

		bool managedClubLostStaff = false;
		int managedClubID = game.ManagedClub[game.g_currUser].ClubID;
		foreach (TransferBid bid in new List<TransferBid>(game.g_stafftransferbids))
		{
			if ((game.CurrentDate - bid.date).TotalDays < BidDays)
				continue;
			game.g_stafftransferbids.Remove(bid);
			Staff staff = game.g_staffdata[bid.playerid];
			if (staff.clubid != bid.clubidto || (staff.clubid != 0 && Club.GetReputation(bid.clubidfrom) <= Club.GetReputation(staff.clubid)))
				continue;
			Staff replaced = GetClubStaff(bid.clubidfrom, staff.role);
			if (replaced != null)
			{
				replaced.clubid = 0;
				replaced.contractEnd = game.CurrentDate;
			}
			if (staff.clubid != 0)
				CreateStaff(staff.clubid, staff.role);
			if (staff.clubid != 0 && staff.clubid == managedClubID)
			{
				Messages.Add(245, staff.role, (int)bid.clubidfrom);
				managedClubLostStaff = true;
			}
			staff.clubid = bid.clubidfrom;
			staff.contractEnd = game.CurrentDate.AddYears(1 + game.Random.GetRand(2));
		}
		return managedClubLostStaff;
	}
}
