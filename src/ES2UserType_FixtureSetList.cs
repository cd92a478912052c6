/// <summary>
/// Saves a FixtureSetList as its single list of FixtureSet entries and reads that list back into a
/// new or given holder.
/// </summary>
public class ES2UserType_FixtureSetList : ES2Type {

	public ES2UserType_FixtureSetList() : base(typeof(FixtureSetList)){}

	public override void Write(object obj, ES2Writer writer){
		FixtureSetList data = (FixtureSetList)obj;
		writer.Write(data.List);
	}

	public override object Read(ES2Reader reader){
		FixtureSetList data = new FixtureSetList();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		FixtureSetList data = (FixtureSetList)c;
		data.List = reader.ReadList<FixtureSet>();
	}
}
