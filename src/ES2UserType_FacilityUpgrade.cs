/*
 * Serializes a FacilityUpgrade as its type and clubid ints, then its startdate and completiondate,
 * and reads them back in that order into a new or given upgrade; System is imported for DateTime.
 */
using System;

public class ES2UserType_FacilityUpgrade : ES2Type {

	public ES2UserType_FacilityUpgrade() : base(typeof(FacilityUpgrade)){}

	public override void Write(object obj, ES2Writer writer){
		FacilityUpgrade data = (FacilityUpgrade)obj;
		writer.Write(data.type);
		writer.Write(data.clubid);
		writer.Write(data.startdate);
		writer.Write(data.completiondate);
	}

	public override object Read(ES2Reader reader){
		FacilityUpgrade data = new FacilityUpgrade();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		FacilityUpgrade data = (FacilityUpgrade)c;
		data.type = reader.Read<int>();
		data.clubid = reader.Read<int>();
		data.startdate = reader.Read<DateTime>();
		data.completiondate = reader.Read<DateTime>();
	}
}
