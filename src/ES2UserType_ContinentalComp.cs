/// <summary>
/// Serializes a ContinentalComp: its id, name, club and group counts, logo and start month, then
/// lists of continents, association entries, clubs, stadiums and groups, a nested Cup, the match
/// ban dictionary, Status, SeasonID and CurrentCupTurnID. Read takes them in exactly this order
/// into a new or given competition, and the nested ContinentalCompAssocInfo, InterCupGroup and Cup
/// values go through their own registered types, so a change to any of those also changes this
/// record's layout.
/// </summary>
public class ES2UserType_ContinentalComp : ES2Type {

	public ES2UserType_ContinentalComp() : base(typeof(ContinentalComp)){}

	public override void Write(object obj, ES2Writer writer){
		ContinentalComp data = (ContinentalComp)obj;
		writer.Write(data.competitionid);
		writer.Write(data.name);
		writer.Write(data.numclubs);
		writer.Write(data.numgroups);
		writer.Write(data.LogoFilename);
		writer.Write(data.startmonth);
		writer.Write(data.continents);
		writer.Write(data.associations);
		writer.Write(data.clubs);
		writer.Write(data.stadiums);
		writer.Write(data.groups);
		writer.Write(data.cup);
		writer.Write(data.matchban);
		writer.Write(data.Status);
		writer.Write(data.SeasonID);
		writer.Write(data.CurrentCupTurnID);
	}

	public override object Read(ES2Reader reader){
		ContinentalComp data = new ContinentalComp();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ContinentalComp data = (ContinentalComp)c;
		data.competitionid = reader.Read<int>();
		data.name = reader.Read<string>();
		data.numclubs = reader.Read<int>();
		data.numgroups = reader.Read<int>();
		data.LogoFilename = reader.Read<string>();
		data.startmonth = reader.Read<int>();
		data.continents = reader.ReadList<int>();
		data.associations = reader.ReadList<ContinentalCompAssocInfo>();
		data.clubs = reader.ReadList<int>();
		data.stadiums = reader.ReadList<int>();
		data.groups = reader.ReadList<InterCupGroup>();
		data.cup = reader.Read<Cup>();
		data.matchban = reader.ReadDictionary<int, int>();
		data.Status = reader.Read<ContinentalCompStatus>();
		data.SeasonID = reader.Read<string>();
		data.CurrentCupTurnID = reader.Read<int>();
	}
}
