/// <summary>
/// Writes a ContractInfo as four ints (wagespw, signingFee, demandedWages, previeousOffer) followed
/// by negotiationCount, and reads them back in that order. negotiationCount is read as a short, so
/// the value written for it has to be a short as well.
/// </summary>
public class ES2UserType_ContractInfo : ES2Type {

	public ES2UserType_ContractInfo() : base(typeof(ContractInfo)){}

	public override void Write(object obj, ES2Writer writer){
		ContractInfo data = (ContractInfo)obj;
		writer.Write(data.wagespw);
		writer.Write(data.signingFee);
		writer.Write(data.demandedWages);
		writer.Write(data.previeousOffer);
		writer.Write(data.negotiationCount);
	}

	public override object Read(ES2Reader reader){
		ContractInfo data = new ContractInfo();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ContractInfo data = (ContractInfo)c;
		data.wagespw = reader.Read<int>();
		data.signingFee = reader.Read<int>();
		data.demandedWages = reader.Read<int>();
		data.previeousOffer = reader.Read<int>();
		data.negotiationCount = reader.Read<short>();
	}
}
