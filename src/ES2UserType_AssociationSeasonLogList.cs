/// <summary>
/// Saves an AssociationSeasonLogList as its single list of SeasonLog entries, each written through
/// SeasonLog's own registered type, and reads that list back into a fresh holder or one passed in.
/// </summary>
public class ES2UserType_AssociationSeasonLogList : ES2Type {

	public ES2UserType_AssociationSeasonLogList() : base(typeof(AssociationSeasonLogList)){}

	public override void Write(object obj, ES2Writer writer){
		AssociationSeasonLogList data = (AssociationSeasonLogList)obj;
		writer.Write(data.List);
	}

	public override object Read(ES2Reader reader){
		AssociationSeasonLogList data = new AssociationSeasonLogList();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		AssociationSeasonLogList data = (AssociationSeasonLogList)c;
		data.List = reader.ReadList<SeasonLog>();
	}
}
