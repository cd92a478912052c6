/// <summary>
/// Saves a substitution as three ints and reads them back in the same order; swapping the first two
/// reads would silently swap the players on and off.
/// </summary>
public class ES2UserType_Sub : ES2Type {

	public ES2UserType_Sub() : base(typeof(Sub)){}

	public override void Write(object obj, ES2Writer writer){
		Sub data = (Sub)obj;
		writer.Write(data.playeronid);
		writer.Write(data.playeroffid);
		writer.Write(data.time);
	}

	public override object Read(ES2Reader reader){
		Sub data = new Sub();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		Sub data = (Sub)c;
		data.playeronid = reader.Read<int>();
		data.playeroffid = reader.Read<int>();
		data.time = reader.Read<int>();
	}
}
