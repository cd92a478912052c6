/*
 * Saves a Club as a flat run of 32 values (ids, colours, kit data, reputation figures, tactical
 * settings, captains, two short lists, name, logo and last transfer date) and reads them back by
 * position into a new or given Club. Write and Read must list the same fields in the same order
 * with the same types; System is needed for the closing DateTime.
 */
using System;

public class ES2UserType_Club : ES2Type {

	public ES2UserType_Club() : base(typeof(Club)){}

	public override void Write(object obj, ES2Writer writer){
		Club data = (Club)obj;
		writer.Write(data.CountryDataID);
		writer.Write(data.StadiumDataID);
		writer.Write(data.YearFounded);
		writer.Write(data.HomeColour1);
		writer.Write(data.HomeColour2);
		writer.Write(data.AwayColour1);
		writer.Write(data.AwayColour2);
		writer.Write(data.KitID);
		writer.Write(data.AwayKitID);
		writer.Write(data.KitDesignFilename);
		writer.Write(data.KitDesignAwayFilename);
		writer.Write(data.Reputation);
		writer.Write(data.AverageAttendance);
		writer.Write(data.AverageRating);
		writer.Write(data.CoEfficient);
		writer.Write(data.RichOwners);
		writer.Write(data.SpecialChars);
		writer.Write(data.ClubDataID);
		writer.Write(data.TeamFormation);
		writer.Write(data.TacklingStyle);
		writer.Write(data.Mentality);
		writer.Write(data.PassingStyleID);
		writer.Write(data.AttackingStyle);
		writer.Write(data.TempoID);
		writer.Write(data.PressingID);
		writer.Write(data.Captain);
		writer.Write(data.ViceCaptain);
		writer.Write(data.TopPlayers);
		writer.Write(data.Rivals);
		writer.Write(data.Name);
		writer.Write(data.LogoFilename);
		writer.Write(data.LastTransferDate);
	}

	public override object Read(ES2Reader reader){
		Club data = new Club();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		Club data = (Club)c;
		// CountryDataID is read as a short, narrower than the ints around it; the value written
		// has to be a short as well, or every later field is read from the wrong offset.
		data.CountryDataID = reader.Read<short>();
		data.StadiumDataID = reader.Read<int>();
		data.YearFounded = reader.Read<int>();
		data.HomeColour1 = reader.Read<string>();
		data.HomeColour2 = reader.Read<string>();
		data.AwayColour1 = reader.Read<string>();
		data.AwayColour2 = reader.Read<string>();
		data.KitID = reader.Read<int>();
		data.AwayKitID = reader.Read<int>();
		data.KitDesignFilename = reader.Read<string>();
		data.KitDesignAwayFilename = reader.Read<string>();
		data.Reputation = reader.Read<int>();
		data.AverageAttendance = reader.Read<int>();
		data.AverageRating = reader.Read<int>();
		// CoEfficient is the one float in the record, and the two bools after it are the only
		// bools.
		data.CoEfficient = reader.Read<float>();
		data.RichOwners = reader.Read<bool>();
		data.SpecialChars = reader.Read<bool>();
		data.ClubDataID = reader.Read<int>();
		data.TeamFormation = reader.Read<int>();
		data.TacklingStyle = reader.Read<int>();
		data.Mentality = reader.Read<int>();
		data.PassingStyleID = reader.Read<int>();
		data.AttackingStyle = reader.Read<int>();
		data.TempoID = reader.Read<int>();
		data.PressingID = reader.Read<int>();
		data.Captain = reader.Read<int>();
		data.ViceCaptain = reader.Read<int>();
		// TopPlayers and Rivals come back as lists of short, so any value stored in them must fit
		// a short, at most 32767.
		data.TopPlayers = reader.ReadList<short>();
		data.Rivals = reader.ReadList<short>();
		data.Name = reader.Read<string>();
		data.LogoFilename = reader.Read<string>();
		data.LastTransferDate = reader.Read<DateTime>();
	}
}
