/// <summary>
/// Writes a Formation as three ints, formationid, clubid and time, and reads them back in that
/// order; every Fixture stores an array of these in its formation field.
/// </summary>
public class ES2UserType_Formation : ES2Type {

	public ES2UserType_Formation() : base(typeof(Formation)){}

	public override void Write(object obj, ES2Writer writer){
		Formation data = (Formation)obj;
		writer.Write(data.formationid);
		writer.Write(data.clubid);
		writer.Write(data.time);
	}

	public override object Read(ES2Reader reader){
		Formation data = new Formation();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		Formation data = (Formation)c;
		data.formationid = reader.Read<int>();
		data.clubid = reader.Read<int>();
		data.time = reader.Read<int>();
	}
}
