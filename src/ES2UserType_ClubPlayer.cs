/// <summary>
/// Stores a ClubPlayer as two int arrays, players then matchdayratings, and reads them back in that
/// order into a new or given object; each array's length comes from the stream, not from this code.
/// </summary>
public class ES2UserType_ClubPlayer : ES2Type {

	public ES2UserType_ClubPlayer() : base(typeof(ClubPlayer)){}

	public override void Write(object obj, ES2Writer writer){
		ClubPlayer data = (ClubPlayer)obj;
		writer.Write(data.players);
		writer.Write(data.matchdayratings);
	}

	public override object Read(ES2Reader reader){
		ClubPlayer data = new ClubPlayer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ClubPlayer data = (ClubPlayer)c;
		data.players = reader.ReadArray<int>();
		data.matchdayratings = reader.ReadArray<int>();
	}
}
