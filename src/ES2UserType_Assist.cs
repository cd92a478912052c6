/// <summary>
/// Stores an Assist as three ints, type, playerid and time, and reads them back by position in that
/// same order, into a new Assist or one passed in, so Write and Read must change together.
/// </summary>
public class ES2UserType_Assist : ES2Type {

	public ES2UserType_Assist() : base(typeof(Assist)){}

	public override void Write(object obj, ES2Writer writer){
		Assist data = (Assist)obj;
		writer.Write(data.type);
		writer.Write(data.playerid);
		writer.Write(data.time);
	}

	public override object Read(ES2Reader reader){
		Assist data = new Assist();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		Assist data = (Assist)c;
		data.type = reader.Read<int>();
		data.playerid = reader.Read<int>();
		data.time = reader.Read<int>();
	}
}
