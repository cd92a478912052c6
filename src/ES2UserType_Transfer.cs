/*
 * Saves a transfer record for Easy Save 2: two club ids, an amount, two dates and an array of
 * player ids. Read restores them in write order, and each read type must match the type that field
 * was written as, or every later value is misaligned.
 */
using System;

public class ES2UserType_Transfer : ES2Type {

	public ES2UserType_Transfer() : base(typeof(Transfer)){}

	public override void Write(object obj, ES2Writer writer){
		Transfer data = (Transfer)obj;
		writer.Write(data.ClubIDOld);
		writer.Write(data.ClubIDNew);
		writer.Write(data.Amount);
		writer.Write(data.Date);
		writer.Write(data.LoanEndDate);
		writer.Write(data.PlayersIn);
	}

	public override object Read(ES2Reader reader){
		Transfer data = new Transfer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		Transfer data = (Transfer)c;
		data.ClubIDOld = reader.Read<short>();
		data.ClubIDNew = reader.Read<short>();
		data.Amount = reader.Read<int>();
		data.Date = reader.Read<DateTime>();
		data.LoanEndDate = reader.Read<DateTime>();
		data.PlayersIn = reader.ReadArray<int>();
	}
}
