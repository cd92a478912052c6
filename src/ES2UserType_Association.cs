/// <summary>
/// Writes an Association's CurrentSeason string, then its MatchBan and MatchBanHistory dictionaries
/// keyed by int, and reads them back in that order into a new or given object; the history values
/// go through MatchBanHistoryArray's own registered type, so the two lists must change together.
/// </summary>
public class ES2UserType_Association : ES2Type {

	public ES2UserType_Association() : base(typeof(Association)){}

	public override void Write(object obj, ES2Writer writer){
		Association data = (Association)obj;
		writer.Write(data.CurrentSeason);
		writer.Write(data.MatchBan);
		writer.Write(data.MatchBanHistory);
	}

	public override object Read(ES2Reader reader){
		Association data = new Association();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		Association data = (Association)c;
		data.CurrentSeason = reader.Read<string>();
		data.MatchBan = reader.ReadDictionary<int, int>();
		data.MatchBanHistory = reader.ReadDictionary<int, MatchBanHistoryArray>();
	}
}
