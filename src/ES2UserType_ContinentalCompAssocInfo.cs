/// <summary>
/// Stores one association's entry in a continental competition as two ints, associd then minteams,
/// and reads them back in that order; each ContinentalComp record carries a list of these.
/// </summary>
public class ES2UserType_ContinentalCompAssocInfo : ES2Type {

	public ES2UserType_ContinentalCompAssocInfo() : base(typeof(ContinentalCompAssocInfo)){}

	public override void Write(object obj, ES2Writer writer){
		ContinentalCompAssocInfo data = (ContinentalCompAssocInfo)obj;
		writer.Write(data.associd);
		writer.Write(data.minteams);
	}

	public override object Read(ES2Reader reader){
		ContinentalCompAssocInfo data = new ContinentalCompAssocInfo();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ContinentalCompAssocInfo data = (ContinentalCompAssocInfo)c;
		data.associd = reader.Read<int>();
		data.minteams = reader.Read<int>();
	}
}
