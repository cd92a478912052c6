/*
 * Saves the transfer market for Easy Save 2: the pending transfers keyed by date and how far they
 * are processed, the bid and loan-bid lists, and the transfer and loan lists. It then saves five
 * static fields of Transfers. Because those belong to the class, Write stores the current global
 * values whatever object it is given. Read assigns them, so a load replaces them for every
 * instance.
 */
using System;

// Also holds the year's headline-transfer targets: statics that a load does not reset.
public class ES2UserType_Transfers : ES2Type {

	public ES2UserType_Transfers() : base(typeof(Transfers)){}

	public override void Write(object obj, ES2Writer writer){
		Transfers data = (Transfers)obj;
		writer.Write(data.g_pendingTransfers);
		writer.Write(data.g_pendingTransfersProcessedUntil);
		writer.Write(data.transferBids);
		writer.Write(data.loanBids);
		writer.Write(data.transferList);
		writer.Write(data.loanList);
		writer.Write(Transfers.g_bigPlayersList);
		writer.Write(Transfers.g_bigPlayersYear);
		writer.Write(Transfers.g_bigTransfersMadeThisYear);
		writer.Write(Transfers.g_bigTransferDate);
		writer.Write(Transfers.g_bigTransferClubs);
	}

	public override object Read(ES2Reader reader){
		Transfers data = new Transfers();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		Transfers data = (Transfers)c;
		data.g_pendingTransfers = reader.ReadDictionary<DateTime, PendingTransferList>();
		data.g_pendingTransfersProcessedUntil = reader.Read<DateTime>();
		data.transferBids = reader.ReadList<TransferBid>();
		data.loanBids = reader.ReadList<LoanBid>();
		data.transferList = reader.ReadList<int>();
		data.loanList = reader.ReadList<int>();
		// From here on the reads assign class statics rather than fields of data, still in write
		// order.
		Transfers.g_bigPlayersList = reader.ReadList<int>();
		Transfers.g_bigPlayersYear = reader.Read<int>();
		Transfers.g_bigTransfersMadeThisYear = reader.Read<int>();
		Transfers.g_bigTransferDate = reader.Read<int>();
		Transfers.g_bigTransferClubs = reader.ReadList<short>();
	}
}
