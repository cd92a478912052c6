/*
 * Serializes a CareerEntry as its ClubID, StartDate and EndDate, then a dictionary of
 * SeasonHistory by string key, and reads them back in that order into a new or given entry; System
 * is imported for the DateTime reads.
 */
using System;

public class ES2UserType_CareerEntry : ES2Type {

	public ES2UserType_CareerEntry() : base(typeof(CareerEntry)){}

	public override void Write(object obj, ES2Writer writer){
		CareerEntry data = (CareerEntry)obj;
		writer.Write(data.ClubID);
		writer.Write(data.StartDate);
		writer.Write(data.EndDate);
		writer.Write(data.seasonHistory);
	}

	public override object Read(ES2Reader reader){
		CareerEntry data = new CareerEntry();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		CareerEntry data = (CareerEntry)c;
		data.ClubID = reader.Read<int>();
		data.StartDate = reader.Read<DateTime>();
		data.EndDate = reader.Read<DateTime>();
		data.seasonHistory = reader.ReadDictionary<string, SeasonHistory>();
	}
}
