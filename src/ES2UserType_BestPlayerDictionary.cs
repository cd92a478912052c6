/// <summary>
/// Saves a BestPlayerDictionary as one dictionary from int keys to BestPlayer values, each written
/// through the BestPlayer type, and assigns the rebuilt dictionary to a new or given holder.
/// </summary>
public class ES2UserType_BestPlayerDictionary : ES2Type {

	public ES2UserType_BestPlayerDictionary() : base(typeof(BestPlayerDictionary)){}

	public override void Write(object obj, ES2Writer writer){
		BestPlayerDictionary data = (BestPlayerDictionary)obj;
		writer.Write(data.List);
	}

	public override object Read(ES2Reader reader){
		BestPlayerDictionary data = new BestPlayerDictionary();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		BestPlayerDictionary data = (BestPlayerDictionary)c;
		data.List = reader.ReadDictionary<int, BestPlayer>();
	}
}
