/// <summary>
/// Saves a BestTeamDictionary as one dictionary from string keys to PlayerForBestTeamList values,
/// each written through that type's own serializer, and assigns the rebuilt dictionary to a new or
/// given holder.
/// </summary>
public class ES2UserType_BestTeamDictionary : ES2Type {

	public ES2UserType_BestTeamDictionary() : base(typeof(BestTeamDictionary)){}

	public override void Write(object obj, ES2Writer writer){
		BestTeamDictionary data = (BestTeamDictionary)obj;
		writer.Write(data.List);
	}

	public override object Read(ES2Reader reader){
		BestTeamDictionary data = new BestTeamDictionary();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		BestTeamDictionary data = (BestTeamDictionary)c;
		data.List = reader.ReadDictionary<string, PlayerForBestTeamList>();
	}
}
