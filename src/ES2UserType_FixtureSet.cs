/*
 * Stores a FixtureSet as its Date followed by its list of Fixture records, each written through
 * the Fixture type, and reads both back in that order; System is imported for DateTime.
 */
using System;

public class ES2UserType_FixtureSet : ES2Type {

	public ES2UserType_FixtureSet() : base(typeof(FixtureSet)){}

	public override void Write(object obj, ES2Writer writer){
		FixtureSet data = (FixtureSet)obj;
		writer.Write(data.Date);
		writer.Write(data.Fixtures);
	}

	public override object Read(ES2Reader reader){
		FixtureSet data = new FixtureSet();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		FixtureSet data = (FixtureSet)c;
		data.Date = reader.Read<DateTime>();
		data.Fixtures = reader.ReadList<Fixture>();
	}
}
