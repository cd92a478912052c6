/// <summary>
/// Writes a BalanceSheet as eighteen doubles and reads them back, one field per value, into a new
/// or given sheet. The stream holds no field names, so each value lands by position: swapping two
/// writes without swapping the matching reads would silently put TVRevenue's figure into Sponsor.
/// </summary>
public class ES2UserType_BalanceSheet : ES2Type {

	public ES2UserType_BalanceSheet() : base(typeof(BalanceSheet)){}

	public override void Write(object obj, ES2Writer writer){
		BalanceSheet data = (BalanceSheet)obj;
		writer.Write(data.PlayerWages);
		writer.Write(data.SeasonTicketReceipts);
		writer.Write(data.TVRevenue);
		writer.Write(data.Sponsor);
		writer.Write(data.Merchandise);
		writer.Write(data.GateReceipts);
		writer.Write(data.CashInjection);
		writer.Write(data.TransfersIn);
		writer.Write(data.PrizeMoney);
		writer.Write(data.OtherIncome);
		writer.Write(data.GroundMaintenance);
		writer.Write(data.TransfersOut);
		writer.Write(data.OtherOutgoings);
		writer.Write(data.StaffWages);
		writer.Write(data.TrainingGround);
		writer.Write(data.YouthAcademy);
		writer.Write(data.Administration);
		writer.Write(data.Overheads);
	}

	public override object Read(ES2Reader reader){
		BalanceSheet data = new BalanceSheet();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		BalanceSheet data = (BalanceSheet)c;
		// Every read is a double to match the writes; reading one as a float would take four bytes
		// instead of eight and misalign every value after it.
		data.PlayerWages = reader.Read<double>();
		data.SeasonTicketReceipts = reader.Read<double>();
		data.TVRevenue = reader.Read<double>();
		data.Sponsor = reader.Read<double>();
		data.Merchandise = reader.Read<double>();
		data.GateReceipts = reader.Read<double>();
		data.CashInjection = reader.Read<double>();
		data.TransfersIn = reader.Read<double>();
		data.PrizeMoney = reader.Read<double>();
		data.OtherIncome = reader.Read<double>();
		data.GroundMaintenance = reader.Read<double>();
		data.TransfersOut = reader.Read<double>();
		data.OtherOutgoings = reader.Read<double>();
		data.StaffWages = reader.Read<double>();
		data.TrainingGround = reader.Read<double>();
		data.YouthAcademy = reader.Read<double>();
		data.Administration = reader.Read<double>();
		data.Overheads = reader.Read<double>();
	}
}
