/// <summary>
/// Saves a ContinentalSeasonLogDictionary as its one dictionary from string keys to int values and
/// reads it back into a new or given holder; the Game record stores a list of these in
/// g_continental_seasonlog.
/// </summary>
public class ES2UserType_ContinentalSeasonLogDictionary : ES2Type {

	public ES2UserType_ContinentalSeasonLogDictionary() : base(typeof(ContinentalSeasonLogDictionary)){}

	public override void Write(object obj, ES2Writer writer){
		ContinentalSeasonLogDictionary data = (ContinentalSeasonLogDictionary)obj;
		writer.Write(data.Dictionary);
	}

	public override object Read(ES2Reader reader){
		ContinentalSeasonLogDictionary data = new ContinentalSeasonLogDictionary();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ContinentalSeasonLogDictionary data = (ContinentalSeasonLogDictionary)c;
		data.Dictionary = reader.ReadDictionary<string, int>();
	}
}
