/// <summary>
/// Saves a Cup: AssocID, CompetitionID, NumRounds, CurrentRound, the DrawIsDue flag, the InCup id
/// list and the list of Turn rounds, read back in that order into a new or given Cup. CurrentRound
/// is later used as an index into Turn, as the cup draw screen does, so the two have to stay
/// consistent across a save and load.
/// </summary>
public class ES2UserType_Cup : ES2Type {

	public ES2UserType_Cup() : base(typeof(Cup)){}

	public override void Write(object obj, ES2Writer writer){
		Cup data = (Cup)obj;
		writer.Write(data.AssocID);
		writer.Write(data.CompetitionID);
		writer.Write(data.NumRounds);
		writer.Write(data.CurrentRound);
		writer.Write(data.DrawIsDue);
		writer.Write(data.InCup);
		writer.Write(data.Turn);
	}

	public override object Read(ES2Reader reader){
		Cup data = new Cup();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		Cup data = (Cup)c;
		data.AssocID = reader.Read<int>();
		data.CompetitionID = reader.Read<int>();
		data.NumRounds = reader.Read<int>();
		data.CurrentRound = reader.Read<int>();
		data.DrawIsDue = reader.Read<bool>();
		data.InCup = reader.ReadList<int>();
		data.Turn = reader.ReadList<Turn>();
	}
}
