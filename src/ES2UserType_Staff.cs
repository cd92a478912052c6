/*
 * Stores a staff record as three ints and a contract-end DateTime for Easy Save 2. Read(reader)
 * builds a new Staff, and the two-argument Read fills it in write order.
 */
using System;

public class ES2UserType_Staff : ES2Type {

	public ES2UserType_Staff() : base(typeof(Staff)){}

	public override void Write(object obj, ES2Writer writer){
		Staff data = (Staff)obj;
		writer.Write(data.id);
		writer.Write(data.clubid);
		writer.Write(data.role);
		writer.Write(data.contractEnd);
	}

	public override object Read(ES2Reader reader){
		Staff data = new Staff();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		Staff data = (Staff)c;
		data.id = reader.Read<int>();
		data.clubid = reader.Read<int>();
		data.role = reader.Read<int>();
		data.contractEnd = reader.Read<DateTime>();
	}
}
