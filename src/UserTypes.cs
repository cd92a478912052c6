/*
 * Defines Easy Save 2 serializers, one ES2Type subclass per game data type. In each class, Write
 * emits the fields in a fixed order, and the matching Read consumes them in the same order, so the
 * two methods must change together. The one-argument Read builds a new instance and, in most
 * classes, hands it to the two-argument Read to fill. Nested values such as lists, dictionaries
 * and other game types go out through writer.Write and come back through ReadList, ReadDictionary,
 * ReadArray or Read<T>. League, LeagueData and LoanBid pick their read widths from the static
 * Save.saveVersion, so that value must describe the incoming data before a load starts.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Serializes a GameEvent as two Int32 values: playerid first, then time. Swapping the order in
/// only one of Write or Read would load each event's time into playerid and its playerid into time.
/// </summary>
public class ES2UserType_GameEvent : ES2Type {

	/// <summary>
	/// The base constructor receives the Type this serializer handles. Every class below passes its
	/// own type the same way.
	/// </summary>
	public ES2UserType_GameEvent() : base(typeof(GameEvent)){}

	public override void Write(object obj, ES2Writer writer){
		GameEvent data = (GameEvent)obj;
		writer.Write(data.playerid);
		writer.Write(data.time);
	}

	/// <summary>
	/// Creates a fresh GameEvent and fills it through the overload below. The two-argument overload
	/// can also fill an instance the caller already holds.
	/// </summary>
	public override object Read(ES2Reader reader){
		GameEvent data = new GameEvent();
		Read(reader, data);
		return data;
	}

	/// <summary>
	/// Consumes exactly the two Int32 values that Write produced, in the same order.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
		GameEvent data = (GameEvent)c;
		data.playerid = reader.Read<System.Int32>();
		data.time = reader.Read<System.Int32>();
	}
}
/// <summary>
/// A Goal is three Int32 values with type leading. Its playerid and time follow in the same
/// relative order as in GameEvent, but the layouts are separate and must each stay in step with
/// their own Write.
/// </summary>
public class ES2UserType_Goal : ES2Type {

	public ES2UserType_Goal() : base(typeof(Goal)){}

	public override void Write(object obj, ES2Writer writer){
		Goal data = (Goal)obj;
		writer.Write(data.type);
		writer.Write(data.playerid);
		writer.Write(data.time);
	}

	public override object Read(ES2Reader reader){
		Goal data = new Goal();
		Read(reader, data);
		return data;
	}

	/// <summary>
	/// Reads type, playerid and time in that order. Reordering any one of them shifts the meaning
	/// of the others.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
		Goal data = (Goal)c;
		data.type = reader.Read<System.Int32>();
		data.playerid = reader.Read<System.Int32>();
		data.time = reader.Read<System.Int32>();
	}
}
/// <summary>
/// Holds three dictionaries keyed by Int32. Two have ListDate values and one has ListInt values,
/// and the ListDate and ListInt serializers further down define those value layouts.
/// </summary>
public class ES2UserType_InjuredPlayers : ES2Type {

	public ES2UserType_InjuredPlayers() : base(typeof(InjuredPlayers)){}

	public override void Write(object obj, ES2Writer writer){
		InjuredPlayers data = (InjuredPlayers)obj;
		writer.Write(data.InjuryStart);
		writer.Write(data.InjuryEnd);
		writer.Write(data.InjuryType);
	}

	public override object Read(ES2Reader reader){
		InjuredPlayers data = new InjuredPlayers();
		Read(reader, data);
		return data;
	}

	/// <summary>
	/// The three dictionaries are read back in the order InjuryStart, InjuryEnd, InjuryType. The
	/// first two share a value type, so swapping them would load without error while exchanging
	/// start and end data.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
		InjuredPlayers data = (InjuredPlayers)c;
		data.InjuryStart = reader.ReadDictionary<System.Int32, ListDate>();
		data.InjuryEnd = reader.ReadDictionary<System.Int32, ListDate>();
		data.InjuryType = reader.ReadDictionary<System.Int32, ListInt>();
	}
}
/// <summary>
/// An Injury is four Int32 values, with length written before the type, playerid and time fields.
/// </summary>
public class ES2UserType_Injury : ES2Type {

	public ES2UserType_Injury() : base(typeof(Injury)){}

	public override void Write(object obj, ES2Writer writer){
		Injury data = (Injury)obj;
		writer.Write(data.length);
		writer.Write(data.type);
		writer.Write(data.playerid);
		writer.Write(data.time);
	}

	public override object Read(ES2Reader reader){
		Injury data = new Injury();
		Read(reader, data);
		return data;
	}

	/// <summary>
	/// Mirrors Write: length, type, playerid, time, each as Int32.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
		Injury data = (Injury)c;
		data.length = reader.Read<System.Int32>();
		data.type = reader.Read<System.Int32>();
		data.playerid = reader.Read<System.Int32>();
		data.time = reader.Read<System.Int32>();
	}
}
/// <summary>
/// Combines a DateTime, an Int32 array and a dictionary whose values are
/// PlayerTrainingAttributeReportList, stored in that order.
/// </summary>
public class ES2UserType_LastTrainingReport : ES2Type {

	public ES2UserType_LastTrainingReport() : base(typeof(LastTrainingReport)){}

	public override void Write(object obj, ES2Writer writer){
		LastTrainingReport data = (LastTrainingReport)obj;
		writer.Write(data.lastTrainingRun);
		writer.Write(data.lastTrainingDrills);
		writer.Write(data.lastAttributeChanges);
	}

	public override object Read(ES2Reader reader){
		LastTrainingReport data = new LastTrainingReport();
		Read(reader, data);
		return data;
	}

	/// <summary>
	/// The date comes first, so it must be read before the array and the dictionary that follow it.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
		LastTrainingReport data = (LastTrainingReport)c;
		data.lastTrainingRun = reader.Read<System.DateTime>();
		data.lastTrainingDrills = reader.ReadArray<System.Int32>();
		data.lastAttributeChanges = reader.ReadDictionary<System.Int32, PlayerTrainingAttributeReportList>();
	}
}
/// <summary>
/// League has one write layout but two read layouts, chosen by Save.saveVersion inside Read.
/// </summary>
public class ES2UserType_League : ES2Type {

	public ES2UserType_League() : base(typeof(League)){}

	/// <summary>
	/// Writes every field at whatever width its declared type has. No version marker is written
	/// here, so the reader relies entirely on Save.saveVersion.
	/// </summary>
	public override void Write(object obj, ES2Writer writer){
		League data = (League)obj;
		writer.Write(data.Round);
		writer.Write(data.NumClubs);
		writer.Write(data.ClubID);
		writer.Write(data.ClubIX);
		writer.Write(data.GamesPld);
		writer.Write(data.GamesWon);
		writer.Write(data.GamesDrawn);
		writer.Write(data.GoalsFor);
		writer.Write(data.GoalsAgainst);
		writer.Write(data.Form);
		writer.Write(data.AssocID);
		writer.Write(data.LeagueDataID);
		writer.Write(data.Division);
	}

	public override object Read(ES2Reader reader){
		League data = new League();
		Read(reader, data);
		return data;
	}

	/// <summary>
	/// Save.saveVersion is a shared static value, not stored in this record. Loading data of one
	/// width while it names the other width misaligns every field after the first.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
		League data = (League)c;
        // At 4 or above, the scalars and arrays are read as Int16. Below 4, they are read as Int32
        // and narrowed.
        if (Save.saveVersion >= 4){
            data.Round = reader.Read<System.Int16>();
            data.NumClubs = reader.Read<System.Int16>();
            data.ClubID = reader.ReadArray<System.Int16>();
            data.ClubIX = reader.ReadArray<System.Int16>();
            data.GamesPld = reader.ReadArray<System.Int16>();
            data.GamesWon = reader.ReadArray<System.Int16>();
            data.GamesDrawn = reader.ReadArray<System.Int16>();
            data.GoalsFor = reader.ReadArray<System.Int16>();
            data.GoalsAgainst = reader.ReadArray<System.Int16>();
            // Form is a string array in both branches; only the numeric fields change width
            // between versions.
            data.Form = reader.ReadArray<System.String>();
            data.AssocID = reader.Read<System.Int16>();
            data.LeagueDataID = reader.Read<System.Int16>();
            data.Division = reader.Read<System.Int16>();
        }
        else{
            // The explicit cast keeps the low 16 bits in an unchecked context. For example, a
            // stored 40000 becomes -25536, while values from -32768 to 32767 pass through
            // unchanged.
            data.Round = (System.Int16)reader.Read<System.Int32>();
            data.NumClubs = (System.Int16)reader.Read<System.Int32>();
            // The query narrows each element of the stored Int32 array and ToArray builds a new
            // Int16 array of the same length. An empty stored array yields an empty array.
            data.ClubID = (from x in reader.ReadArray<System.Int32>() select (System.Int16)x).ToArray();
            data.ClubIX = (from x in reader.ReadArray<System.Int32>() select (System.Int16)x).ToArray();
            data.GamesPld = (from x in reader.ReadArray<System.Int32>() select (System.Int16)x).ToArray();
            data.GamesWon = (from x in reader.ReadArray<System.Int32>() select (System.Int16)x).ToArray();
            data.GamesDrawn = (from x in reader.ReadArray<System.Int32>() select (System.Int16)x).ToArray();
            data.GoalsFor = (from x in reader.ReadArray<System.Int32>() select (System.Int16)x).ToArray();
            data.GoalsAgainst = (from x in reader.ReadArray<System.Int32>() select (System.Int16)x).ToArray();
            data.Form = reader.ReadArray<System.String>();
            // The three trailing scalars are narrowed the same way as Round and NumClubs, in the
            // same order as the version 4 branch.
            data.AssocID = (System.Int16)reader.Read<System.Int32>();
            data.LeagueDataID = (System.Int16)reader.Read<System.Int32>();
            data.Division = (System.Int16)reader.Read<System.Int32>();
        }
    }
}
/// <summary>
/// LeagueData follows the same versioned read scheme as League, with a string, a bool, a list and a
/// dictionary mixed among the Int16 fields.
/// </summary>
public class ES2UserType_LeagueData : ES2Type {

	public ES2UserType_LeagueData() : base(typeof(LeagueData)){}

	public override void Write(object obj, ES2Writer writer){
        LeagueData data = (LeagueData)obj;
        writer.Write(data.LeagueID);
        writer.Write(data.Name);
        writer.Write(data.SpecialChars);
        // A null PhotoFilename is written as string.Empty. A league saved with no filename
        // therefore loads back with "" rather than null.
        writer.Write(data.PhotoFilename != null ? data.PhotoFilename : string.Empty);
        writer.Write(data.BaseImgURLType);
        writer.Write(data.AssociationID);
        writer.Write(data.Division);
        writer.Write(data.NumPromoted);
        writer.Write(data.NumRelegated);
        writer.Write(data.NumRounds);
        writer.Write(data.NumTeams);
        writer.Write(data.SeasonOneStart);
        writer.Write(data.SeasonOneEnd);
        writer.Write(data.SeasonOneBreak);
        writer.Write(data.SeasonOneBreakLength);
        writer.Write(data.SeasonTwoStart);
        writer.Write(data.SeasonTwoEnd);
        writer.Write(data.SeasonTwoBreak);
        writer.Write(data.SeasonTwoBreakLength);
        writer.Write(data.BeginTransferMonth);
        writer.Write(data.BeginTransferDay);
        writer.Write(data.EndTransferMonth);
        writer.Write(data.EndTransferDay);
        writer.Write(data.ClubIDs);
        writer.Write(data.Honours);
    }

	public override object Read(ES2Reader reader){
		LeagueData data = new LeagueData();
		Read(reader, data);
		return data;
	}

	/// <summary>
	/// The version switch below decides between Int16 reads and Int32 reads that are then narrowed.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
        LeagueData data = (LeagueData)c;
        if (Save.saveVersion >= 4){
            data.LeagueID = reader.Read<System.Int16>();
            // Name, SpecialChars and PhotoFilename are read identically in both branches because
            // only numeric widths differ between versions.
            data.Name = reader.Read<System.String>();
            data.SpecialChars = reader.Read<System.Boolean>();
            data.PhotoFilename = reader.Read<System.String>();
            data.BaseImgURLType = reader.Read<System.Int16>();
            data.AssociationID = reader.Read<System.Int16>();
            data.Division = reader.Read<System.Int16>();
            data.NumPromoted = reader.Read<System.Int16>();
            data.NumRelegated = reader.Read<System.Int16>();
            data.NumRounds = reader.Read<System.Int16>();
            data.NumTeams = reader.Read<System.Int16>();
            data.SeasonOneStart = reader.Read<System.Int16>();
            data.SeasonOneEnd = reader.Read<System.Int16>();
            data.SeasonOneBreak = reader.Read<System.Int16>();
            data.SeasonOneBreakLength = reader.Read<System.Int16>();
            data.SeasonTwoStart = reader.Read<System.Int16>();
            data.SeasonTwoEnd = reader.Read<System.Int16>();
            data.SeasonTwoBreak = reader.Read<System.Int16>();
            data.SeasonTwoBreakLength = reader.Read<System.Int16>();
            data.BeginTransferMonth = reader.Read<System.Int16>();
            data.BeginTransferDay = reader.Read<System.Int16>();
            data.EndTransferMonth = reader.Read<System.Int16>();
            data.EndTransferDay = reader.Read<System.Int16>();
            // ClubIDs comes back as a list and Honours as a dictionary, both with Int16 elements
            // at this version.
            data.ClubIDs = reader.ReadList<System.Int16>();
            data.Honours = reader.ReadDictionary<System.Int16, System.Int16>();
        }
        else{
            // Each Int32 is cast to Int16 with the same low-16-bit narrowing as in League.Read.
            data.LeagueID = (System.Int16)reader.Read<System.Int32>();
            data.Name = reader.Read<System.String>();
            data.SpecialChars = reader.Read<System.Boolean>();
            data.PhotoFilename = reader.Read<System.String>();
            data.BaseImgURLType = (System.Int16)reader.Read<System.Int32>();
            data.AssociationID = (System.Int16)reader.Read<System.Int32>();
            data.Division = (System.Int16)reader.Read<System.Int32>();
            data.NumPromoted = (System.Int16)reader.Read<System.Int32>();
            data.NumRelegated = (System.Int16)reader.Read<System.Int32>();
            data.NumRounds = (System.Int16)reader.Read<System.Int32>();
            data.NumTeams = (System.Int16)reader.Read<System.Int32>();
            data.SeasonOneStart = (System.Int16)reader.Read<System.Int32>();
            data.SeasonOneEnd = (System.Int16)reader.Read<System.Int32>();
            data.SeasonOneBreak = (System.Int16)reader.Read<System.Int32>();
            data.SeasonOneBreakLength = (System.Int16)reader.Read<System.Int32>();
            data.SeasonTwoStart = (System.Int16)reader.Read<System.Int32>();
            data.SeasonTwoEnd = (System.Int16)reader.Read<System.Int32>();
            data.SeasonTwoBreak = (System.Int16)reader.Read<System.Int32>();
            data.SeasonTwoBreakLength = (System.Int16)reader.Read<System.Int32>();
            data.BeginTransferMonth = (System.Int16)reader.Read<System.Int32>();
            data.BeginTransferDay = (System.Int16)reader.Read<System.Int32>();
            data.EndTransferMonth = (System.Int16)reader.Read<System.Int32>();
            data.EndTransferDay = (System.Int16)reader.Read<System.Int32>();
            // Narrows each list element and builds a new list of the same count and order.
            data.ClubIDs = (from x in reader.ReadList<System.Int32>() select (System.Int16)x).ToList();
            // Each stored pair is projected to an anonymous Key/Value object, and ToDictionary
            // then narrows both parts. If two stored keys narrow to the same Int16, for example 5
            // and 65541, ToDictionary throws ArgumentException.
            data.Honours = (from x in reader.ReadDictionary<System.Int32, System.Int32>() select new { x.Key, x.Value }).ToDictionary(x => (System.Int16)x.Key, x => (System.Int16)x.Value);
        }
    }
}
/// <summary>
/// Four Int32 values. The ManagedClub serializer reads this layout nested inside its own record.
/// </summary>
public class ES2UserType_LeagueEconomy : ES2Type {

	public ES2UserType_LeagueEconomy() : base(typeof(LeagueEconomy)){}

	public override void Write(object obj, ES2Writer writer){
		LeagueEconomy data = (LeagueEconomy)obj;
		writer.Write(data.AveTicketPrice);
		writer.Write(data.AveAttendace);
		writer.Write(data.WeeklyTVMoney);
		writer.Write(data.PrizeMoneyPot);
	}

	public override object Read(ES2Reader reader){
		LeagueEconomy data = new LeagueEconomy();
		Read(reader, data);
		return data;
	}

	/// <summary>
	/// Reads AveTicketPrice, AveAttendace, WeeklyTVMoney and PrizeMoneyPot in the order Write
	/// emitted them.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
		LeagueEconomy data = (LeagueEconomy)c;
		data.AveTicketPrice = reader.Read<System.Int32>();
		data.AveAttendace = reader.Read<System.Int32>();
		data.WeeklyTVMoney = reader.Read<System.Int32>();
		data.PrizeMoneyPot = reader.Read<System.Int32>();
	}
}
/// <summary>
/// Wraps a single List&lt;DateTime&gt;. InjuredPlayers stores these as dictionary values.
/// </summary>
public class ES2UserType_ListDate : ES2Type {

	public ES2UserType_ListDate() : base(typeof(ListDate)){}

	public override void Write(object obj, ES2Writer writer){
		ListDate data = (ListDate)obj;
		writer.Write(data.List);
	}

	public override object Read(ES2Reader reader){
		ListDate data = new ListDate();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ListDate data = (ListDate)c;
		data.List = reader.ReadList<System.DateTime>();
	}
}
/// <summary>
/// Wraps a single List&lt;int&gt;. The one-argument Read here reads the list itself instead of
/// relying on the two-argument overload.
/// </summary>
public class ES2UserType_ListInt : ES2Type {

	public ES2UserType_ListInt() : base(typeof(ListInt)){}

	public override void Write(object obj, ES2Writer writer){
		ListInt data = (ListInt)obj;
        // A null List is written as an empty list, so the stream always holds a list at this
        // position. A ListInt saved with null loads back with an empty list.
        if (data.List == null){
            writer.Write(new List<int>());
        }
        else{
            writer.Write(data.List);
        }
	}

	/// <summary>
	/// The call below reads nothing. The list bytes are consumed only by the ReadList that follows,
	/// so this overload alone advances the reader past a ListInt.
	/// </summary>
	public override object Read(ES2Reader reader){
		ListInt data = new ListInt();
		Read(reader, data);
		data.List = reader.ReadList<System.Int32>();
		return data;
	}

	/// <summary>
	/// Only casts the target; it consumes no bytes and leaves List unchanged.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
		ListInt data = (ListInt)c;
	}
}
/// <summary>
/// Wraps a single List&lt;string&gt; with no null substitution on write, unlike ListInt.
/// </summary>
public class ES2UserType_ListString : ES2Type {

	public ES2UserType_ListString() : base(typeof(ListString)){}

	public override void Write(object obj, ES2Writer writer){
		ListString data = (ListString)obj;
		writer.Write(data.List);
	}

	public override object Read(ES2Reader reader){
		ListString data = new ListString();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ListString data = (ListString)c;
		data.List = reader.ReadList<System.String>();
	}
}
/// <summary>
/// A LoanBid is written as seven scalar fields followed by an optional contract, marked by a
/// leading bool.
/// </summary>
public class ES2UserType_LoanBid : ES2Type {

	public ES2UserType_LoanBid() : base(typeof(LoanBid)){}

	public override void Write(object obj, ES2Writer writer){
		LoanBid data = (LoanBid)obj;
        writer.Write(data.clubidfrom);
        writer.Write(data.clubidto);
        writer.Write(data.playerid);
        writer.Write(data.date);
        writer.Write(data.monthlyfee);
        writer.Write(data.processed);
        writer.Write(data.duration);
        // The bool means "contract absent". A null contract writes only true; a present one writes
        // false followed by the contract.
        if (data.contract != null){
            writer.Write(false);
            writer.Write(data.contract);
        }
        else{
            writer.Write(true);
        }
    }

	public override object Read(ES2Reader reader){
		LoanBid data = new LoanBid();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		LoanBid data = (LoanBid)c;
        // Only clubidfrom, clubidto, processed and duration change width between versions.
        // playerid, date and monthlyfee are read the same way in both branches.
        if (Save.saveVersion >= 4){
            data.clubidfrom = reader.Read<System.Int16>();
            data.clubidto = reader.Read<System.Int16>();
            data.playerid = reader.Read<System.Int32>();
            data.date = reader.Read<System.DateTime>();
            data.monthlyfee = reader.Read<System.Int32>();
            data.processed = reader.Read<System.Int16>();
            data.duration = reader.Read<System.Int16>();
        }
        else{
            // These four values are narrowed from Int32 with the same low-16-bit cast used in
            // League.
            data.clubidfrom = (System.Int16)reader.Read<System.Int32>();
            data.clubidto = (System.Int16)reader.Read<System.Int32>();
            data.playerid = reader.Read<System.Int32>();
            data.date = reader.Read<System.DateTime>();
            data.monthlyfee = reader.Read<System.Int32>();
            data.processed = (System.Int16)reader.Read<System.Int32>();
            data.duration = (System.Int16)reader.Read<System.Int32>();
        }

        // The flag and contract are read inside the try. Any exception there is caught and
        // discarded, and contract keeps the value it had before this call: the constructor's value
        // for a fresh object, or the previous value when filling an existing one.
        try{
            // True means Write found no contract, so no ContractInfo follows in the stream.
            bool bNull = reader.Read<System.Boolean>();
            if (bNull)
            {
                data.contract = null;
            }
            else{
                data.contract = reader.Read<ContractInfo>();
            }
        }
        catch (System.Exception){
        }
    }
}
/// <summary>
/// A pair of an Int32 attribute id and a Double change.
/// </summary>
public class ES2UserType_ManagedAttributeChange : ES2Type {

	public ES2UserType_ManagedAttributeChange() : base(typeof(ManagedAttributeChange)){}

	public override void Write(object obj, ES2Writer writer){
		ManagedAttributeChange data = (ManagedAttributeChange)obj;
		writer.Write(data.attrid);
		writer.Write(data.change);
	}

	public override object Read(ES2Reader reader){
		ManagedAttributeChange data = new ManagedAttributeChange();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ManagedAttributeChange data = (ManagedAttributeChange)c;
		data.attrid = reader.Read<System.Int32>();
		data.change = reader.Read<System.Double>();
	}
}
/// <summary>
/// A timestamp followed by a list of ManagedAttributeChange pairs in the layout above.
/// </summary>
public class ES2UserType_ManagedAttributes : ES2Type {

	public ES2UserType_ManagedAttributes() : base(typeof(ManagedAttributes)){}

	public override void Write(object obj, ES2Writer writer){
		ManagedAttributes data = (ManagedAttributes)obj;
		writer.Write(data.timestamp);
		writer.Write(data.attributes);
	}

	public override object Read(ES2Reader reader){
		ManagedAttributes data = new ManagedAttributes();
		Read(reader, data);
		return data;
	}

	/// <summary>
	/// The DateTime must be consumed before the list, matching Write.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
		ManagedAttributes data = (ManagedAttributes)c;
		data.timestamp = reader.Read<System.DateTime>();
		data.attributes = reader.ReadList<ManagedAttributeChange>();
	}
}
/// <summary>
/// The top of a three-level nesting: a list of ManagedAttributes, each holding a timestamp and its
/// own list of attribute changes.
/// </summary>
public class ES2UserType_ManagedAttributesList : ES2Type {

	public ES2UserType_ManagedAttributesList() : base(typeof(ManagedAttributesList)){}

	public override void Write(object obj, ES2Writer writer){
		ManagedAttributesList data = (ManagedAttributesList)obj;
		writer.Write(data.List);
	}

	public override object Read(ES2Reader reader){
		ManagedAttributesList data = new ManagedAttributesList();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ManagedAttributesList data = (ManagedAttributesList)c;
		data.List = reader.ReadList<ManagedAttributes>();
	}
}
/// <summary>
/// ManagedClub is one long flat record with no version switch, unlike League. Every field is read
/// back at a single fixed type.
/// </summary>
public class ES2UserType_ManagedClub : ES2Type {

	public ES2UserType_ManagedClub() : base(typeof(ManagedClub)){}

	/// <summary>
	/// Adding, removing or reordering a field here without the same change in Read shifts every
	/// later read. For example, the bools after PlyrInst would be read from the bytes of a
	/// different field.
	/// </summary>
	public override void Write(object obj, ES2Writer writer){
		ManagedClub data = (ManagedClub)obj;
		writer.Write(data.ClubID);
		writer.Write(data.AssociationID);
		writer.Write(data.StartBalance);
		writer.Write(data.Balance);
		writer.Write(data.BalanceSheet);
		writer.Write(data.CurrentBalanceSheet);
		writer.Write(data.TicketPrice);
		writer.Write(data.TvMoney);
		writer.Write(data.Attendance);
		writer.Write(data.StartWages);
		writer.Write(data.LeagueEconomy);
		writer.Write(data.Lineup);
		writer.Write(data.PlyrInst);
        writer.Write(data.sacked);
        writer.Write(data.ScoutKeepersWarned);
        writer.Write(data.ScoutDefendersWarned);
        writer.Write(data.ScoutMidfieldersWarned);
        writer.Write(data.ScoutForwardsWarned);
        writer.Write(data.LatestCupRoundDrawn);
        writer.Write(data.LatestFirstFixtureDate);
        writer.Write(data.LatestSeasonStartDate);
        writer.Write(data.LatestFixturePlayedDate);
        writer.Write(data.FormationID);
        writer.Write(data.TacklingStyle);
        writer.Write(data.Mentality);
        writer.Write(data.PassingStyleID);
        writer.Write(data.AttackingStyle);
        writer.Write(data.TempoID);
        writer.Write(data.PressingID);
        writer.Write(data.CounterAttack);
        writer.Write(data.MenBehindBall);
        writer.Write(data.TightMarking);
        writer.Write(data.PlayOffside);
        writer.Write(data.UsePlaymaker);
        writer.Write(data.UseTargetMan);
        writer.Write(data.CaptainID);
        writer.Write(data.Captain);
        writer.Write(data.PenaltyTakerID);
        writer.Write(data.PenaltyTaker);
        writer.Write(data.DeadballTakerID);
        writer.Write(data.DeadballTaker);
        writer.Write(data.CornerTakerID);
        writer.Write(data.CornerTaker);
        writer.Write(data.PlaymakerID);
        writer.Write(data.Playmaker);
        writer.Write(data.TargetManID);
        writer.Write(data.TargetMan);
        writer.Write(data.PlayerStatus);
        writer.Write(data.TacticsSquadView);
        writer.Write(data.TrainingSession);
        writer.Write(data.PlayerShortlist);
        writer.Write(data.MatchdayType);
        writer.Write(data.AssociationUpToDate);
        writer.Write(data.FacilityScore);
        writer.Write(data.messages);
	}

	public override object Read(ES2Reader reader){
		ManagedClub data = new ManagedClub();
		Read(reader, data);
		return data;
	}

	/// <summary>
	/// Reads the record field by field in Write's exact order, with nested lists, dictionaries and
	/// types decoded by their own layouts.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
		ManagedClub data = (ManagedClub)c;
		data.ClubID = reader.Read<System.Int32>();
		data.AssociationID = reader.Read<System.Int32>();
		data.StartBalance = reader.Read<System.Double>();
		data.Balance = reader.Read<System.Double>();
		// BalanceSheet is a list of BalanceSheet values, and CurrentBalanceSheet is a separate
		// Int32 read immediately after it.
		data.BalanceSheet = reader.ReadList<BalanceSheet>();
		data.CurrentBalanceSheet = reader.Read<System.Int32>();
		data.TicketPrice = reader.Read<System.Int32>();
		data.TvMoney = reader.Read<System.Int32>();
		data.Attendance = reader.Read<System.Int32>();
		data.StartWages = reader.Read<System.Int32>();
		// Consumes the four Int32 values of the LeagueEconomy layout at this point in the record.
		data.LeagueEconomy = reader.Read<LeagueEconomy>();
		data.Lineup = reader.ReadArray<System.Int32>();
		data.PlyrInst = reader.ReadArray<System.Int32>();
        // The six bools from sacked to ScoutForwardsWarned come here, and the three DateTime
        // values come after LatestCupRoundDrawn.
        data.sacked = reader.Read<System.Boolean>();
        data.ScoutKeepersWarned = reader.Read<System.Boolean>();
        data.ScoutDefendersWarned = reader.Read<System.Boolean>();
        data.ScoutMidfieldersWarned = reader.Read<System.Boolean>();
        data.ScoutForwardsWarned = reader.Read<System.Boolean>();
        data.LatestCupRoundDrawn = reader.Read<System.Int32>();
        data.LatestFirstFixtureDate = reader.Read<System.DateTime>();
        data.LatestSeasonStartDate = reader.Read<System.DateTime>();
        data.LatestFixturePlayedDate = reader.Read<System.DateTime>();
        data.FormationID = reader.Read<System.Int32>();
        data.TacklingStyle = reader.Read<System.Int32>();
        data.Mentality = reader.Read<System.Int32>();
        data.PassingStyleID = reader.Read<System.Int32>();
        data.AttackingStyle = reader.Read<System.Int32>();
        data.TempoID = reader.Read<System.Int32>();
        data.PressingID = reader.Read<System.Int32>();
        data.CounterAttack = reader.Read<System.Boolean>();
        data.MenBehindBall = reader.Read<System.Boolean>();
        data.TightMarking = reader.Read<System.Boolean>();
        data.PlayOffside = reader.Read<System.Boolean>();
        data.UsePlaymaker = reader.Read<System.Boolean>();
        data.UseTargetMan = reader.Read<System.Boolean>();
        // Each role has two Int32 values read as a pair, the ...ID field first. Captain through
        // TargetMan follow the same pattern.
        data.CaptainID = reader.Read<System.Int32>();
        data.Captain = reader.Read<System.Int32>();
        data.PenaltyTakerID = reader.Read<System.Int32>();
        data.PenaltyTaker = reader.Read<System.Int32>();
        data.DeadballTakerID = reader.Read<System.Int32>();
        data.DeadballTaker = reader.Read<System.Int32>();
        data.CornerTakerID = reader.Read<System.Int32>();
        data.CornerTaker = reader.Read<System.Int32>();
        data.PlaymakerID = reader.Read<System.Int32>();
        data.Playmaker = reader.Read<System.Int32>();
        data.TargetManID = reader.Read<System.Int32>();
        data.TargetMan = reader.Read<System.Int32>();
        // PlayerStatus, TrainingSession and PlayerShortlist are dictionaries keyed by Int32, with
        // TacticsSquadView between the first two. Moving that scalar in only one method would
        // break the dictionary reads around it.
        data.PlayerStatus = reader.ReadDictionary<System.Int32, PlayerStatusInfo>();
        data.TacticsSquadView = reader.Read<System.Int32>();
        data.TrainingSession = reader.ReadDictionary<System.Int32, System.Int32>();
        data.PlayerShortlist = reader.ReadDictionary<System.Int32, PlayerShortlist>();
        data.MatchdayType = reader.Read<System.Int32>();
        data.AssociationUpToDate = reader.Read<System.Boolean>();
        data.FacilityScore = reader.Read<System.Int32>();
        // The message list is the last item in the record, so a change in any earlier field's
        // width shifts where this list is read from.
        data.messages = reader.ReadList<Message>();
    }
}
/// <summary>
/// ManagedFixture, ManagedRating and ManagedRatingList below write and read no fields: their data
/// is lost on save, and a loaded instance holds only what its constructor sets.
/// </summary>
public class ES2UserType_ManagedFixture : ES2Type {

	public ES2UserType_ManagedFixture() : base(typeof(ManagedFixture)){}

	public override void Write(object obj, ES2Writer writer){
		ManagedFixture data = (ManagedFixture)obj;
	}

	/// <summary>
	/// Because the paired Read consumes nothing, the reader position after this call is the same as
	/// before it.
	/// </summary>
	public override object Read(ES2Reader reader){
		ManagedFixture data = new ManagedFixture();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ManagedFixture data = (ManagedFixture)c;
	}
}
public class ES2UserType_ManagedRating : ES2Type {

	public ES2UserType_ManagedRating() : base(typeof(ManagedRating)){}

	public override void Write(object obj, ES2Writer writer){
		ManagedRating data = (ManagedRating)obj;
	}

	/// <summary>
	/// Returns a new ManagedRating without advancing the reader, matching a Write that emits
	/// nothing.
	/// </summary>
	public override object Read(ES2Reader reader){
		ManagedRating data = new ManagedRating();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ManagedRating data = (ManagedRating)c;
	}
}
public class ES2UserType_ManagedRatingList : ES2Type {

	public ES2UserType_ManagedRatingList() : base(typeof(ManagedRatingList)){}

	public override void Write(object obj, ES2Writer writer){
		ManagedRatingList data = (ManagedRatingList)obj;
	}

	/// <summary>
	/// Same empty pattern as ManagedRating: nothing is consumed from the reader and nothing is
	/// emitted on write.
	/// </summary>
	public override object Read(ES2Reader reader){
		ManagedRatingList data = new ManagedRatingList();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ManagedRatingList data = (ManagedRatingList)c;
	}
}
/// <summary>
/// A Manager is three Int32 values followed by a name string. ManagerList nests these records.
/// </summary>
public class ES2UserType_Manager : ES2Type {

	public ES2UserType_Manager() : base(typeof(Manager)){}

	public override void Write(object obj, ES2Writer writer){
		Manager data = (Manager)obj;
		writer.Write(data.division);
		writer.Write(data.clubID);
		writer.Write(data.points);
		writer.Write(data.managerName);
	}

	public override object Read(ES2Reader reader){
		Manager data = new Manager();
		Read(reader, data);
		return data;
	}

	/// <summary>
	/// Reads division, clubID, points and managerName in Write's order.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
		Manager data = (Manager)c;
		data.division = reader.Read<System.Int32>();
		data.clubID = reader.Read<System.Int32>();
		data.points = reader.Read<System.Int32>();
		data.managerName = reader.Read<System.String>();
	}
}
/// <summary>
/// Nine values: two name strings, ids, a bool, a birth date, a filename string and a list of
/// CareerEntry values at the end.
/// </summary>
public class ES2UserType_ManagerData : ES2Type {

	public ES2UserType_ManagerData() : base(typeof(ManagerData)){}

	public override void Write(object obj, ES2Writer writer){
		ManagerData data = (ManagerData)obj;
		writer.Write(data.Forename);
		writer.Write(data.Surname);
		writer.Write(data.CountryDataID);
		writer.Write(data.SpecialChars);
		writer.Write(data.DateOfBirth);
		writer.Write(data.ClubID);
		writer.Write(data.PhotoFilename);
		writer.Write(data.ManagerDataID);
		writer.Write(data.CareerHistory);
	}

	public override object Read(ES2Reader reader){
		ManagerData data = new ManagerData();
		Read(reader, data);
		return data;
	}

	/// <summary>
	/// DateOfBirth sits between SpecialChars and ClubID, so its DateTime read must stay in that
	/// slot.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
		ManagerData data = (ManagerData)c;
		data.Forename = reader.Read<System.String>();
		data.Surname = reader.Read<System.String>();
		data.CountryDataID = reader.Read<System.Int32>();
		data.SpecialChars = reader.Read<System.Boolean>();
		data.DateOfBirth = reader.Read<System.DateTime>();
		data.ClubID = reader.Read<System.Int32>();
		data.PhotoFilename = reader.Read<System.String>();
		data.ManagerDataID = reader.Read<System.Int32>();
		data.CareerHistory = reader.ReadList<CareerEntry>();
	}
}
/// <summary>
/// A list of Manager records, each in the four-value layout above.
/// </summary>
public class ES2UserType_ManagerList : ES2Type {

	public ES2UserType_ManagerList() : base(typeof(ManagerList)){}

	public override void Write(object obj, ES2Writer writer){
		ManagerList data = (ManagerList)obj;
		writer.Write(data.List);
	}

	public override object Read(ES2Reader reader){
		ManagerList data = new ManagerList();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ManagerList data = (ManagerList)c;
		data.List = reader.ReadList<Manager>();
	}
}
/// <summary>
/// Stores four Double confidence values between the name and CareerHistory. Here CareerHistory is a
/// dictionary keyed by Int32, while ManagerData stores a field of the same name as a list.
/// </summary>
public class ES2UserType_ManagerProfile : ES2Type {

	public ES2UserType_ManagerProfile() : base(typeof(ManagerProfile)){}

	public override void Write(object obj, ES2Writer writer){
		ManagerProfile data = (ManagerProfile)obj;
		writer.Write(data.clubID);
		writer.Write(data.managerName);
		writer.Write(data.boardConfidence);
		writer.Write(data.resultsConfidence);
		writer.Write(data.financialConfidence);
		writer.Write(data.fansConfidence);
		writer.Write(data.CareerHistory);
	}

	public override object Read(ES2Reader reader){
		ManagerProfile data = new ManagerProfile();
		Read(reader, data);
		return data;
	}

	/// <summary>
	/// Reads clubID, managerName, the four Double confidences and then the CareerEntry dictionary,
	/// mirroring Write.
	/// </summary>
	public override void Read(ES2Reader reader, object c){
		ManagerProfile data = (ManagerProfile)c;
		data.clubID = reader.Read<System.Int32>();
		data.managerName = reader.Read<System.String>();
		data.boardConfidence = reader.Read<System.Double>();
		data.resultsConfidence = reader.Read<System.Double>();
		data.financialConfidence = reader.Read<System.Double>();
		data.fansConfidence = reader.Read<System.Double>();
		data.CareerHistory = reader.ReadDictionary<System.Int32, CareerEntry>();
	}
}
