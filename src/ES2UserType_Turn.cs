/*
 * Saves a turn as its date and its list of fixtures, read back in that order; InterCupGroup's turn
 * list relies on this type for each entry.
 */
using System;

public class ES2UserType_Turn : ES2Type {

	public ES2UserType_Turn() : base(typeof(Turn)){}

	public override void Write(object obj, ES2Writer writer){
		Turn data = (Turn)obj;
		writer.Write(data.Date);
		writer.Write(data.Fixture);
	}

	public override object Read(ES2Reader reader){
		Turn data = new Turn();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		Turn data = (Turn)c;
		data.Date = reader.Read<DateTime>();
		data.Fixture = reader.ReadList<Fixture>();
	}
}
