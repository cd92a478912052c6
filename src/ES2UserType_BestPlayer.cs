/// <summary>
/// Stores a BestPlayer as playerID, clubID and averagePoints as ints, then leagueName as a string,
/// and reads them back by position in that same order into a new or given object.
/// </summary>
public class ES2UserType_BestPlayer : ES2Type {

	public ES2UserType_BestPlayer() : base(typeof(BestPlayer)){}

	public override void Write(object obj, ES2Writer writer){
		BestPlayer data = (BestPlayer)obj;
		writer.Write(data.playerID);
		writer.Write(data.clubID);
		writer.Write(data.averagePoints);
		writer.Write(data.leagueName);
	}

	public override object Read(ES2Reader reader){
		BestPlayer data = new BestPlayer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		BestPlayer data = (BestPlayer)c;
		data.playerID = reader.Read<int>();
		data.clubID = reader.Read<int>();
		data.averagePoints = reader.Read<int>();
		data.leagueName = reader.Read<string>();
	}
}
