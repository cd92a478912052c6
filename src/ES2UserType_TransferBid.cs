/*
 * Saves a transfer bid for Easy Save 2 as a fixed sequence: club and player ids, the date, the
 * amount, four short counters or flags, a nested contract and two trailing ints. Read(reader, c)
 * takes them back in exactly that order into an existing object. Adding a field to one method but
 * not the other shifts every value after it.
 */
using System;

public class ES2UserType_TransferBid : ES2Type {

	public ES2UserType_TransferBid() : base(typeof(TransferBid)){}

	public override void Write(object obj, ES2Writer writer){
		TransferBid data = (TransferBid)obj;
		writer.Write(data.clubidfrom);
		writer.Write(data.clubidto);
		writer.Write(data.playerid);
		writer.Write(data.date);
		writer.Write(data.amount);
		writer.Write(data.sellonpercentage);
		writer.Write(data.exchangeplayerone);
		writer.Write(data.processed);
		writer.Write(data.negotiationcount);
		writer.Write(data.contract);
		writer.Write(data.suggestedAmount);
		writer.Write(data.previousOffer);
	}

	public override object Read(ES2Reader reader){
		TransferBid data = new TransferBid();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		TransferBid data = (TransferBid)c;
		data.clubidfrom = reader.Read<short>();
		data.clubidto = reader.Read<short>();
		data.playerid = reader.Read<int>();
		data.date = reader.Read<DateTime>();
		data.amount = reader.Read<int>();
		data.sellonpercentage = reader.Read<short>();
		data.exchangeplayerone = reader.Read<short>();
		data.processed = reader.Read<short>();
		data.negotiationcount = reader.Read<short>();
		// ContractInfo is read as a nested value through the ES2Type that handles that type. It
		// sits between the short fields and the two trailing ints, so its encoding must stay the
		// same length it was written with.
		data.contract = reader.Read<ContractInfo>();
		data.suggestedAmount = reader.Read<int>();
		data.previousOffer = reader.Read<int>();
	}
}
