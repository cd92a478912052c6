public class ES2UserType_Trophy : ES2Type {

	public ES2UserType_Trophy() : base(typeof(Trophy)){}

	public override void Write(object obj, ES2Writer writer){
		Trophy data = (Trophy)obj;
		writer.Write(data.winners);
		writer.Write(data.years);
		writer.Write(data.trophyName);
		writer.Write(data.trophyKey);
		writer.Write(data.trophyID);
		writer.Write(data.playerWonCount);
	}

	// Trophy has no parameterless constructor, so it is built from the stored lists, name and key.
	public override object Read(ES2Reader reader){
		Trophy data = new Trophy(reader.ReadList<int>(), reader.ReadList<int>(), reader.Read<string>(), reader.Read<string>());
		data.trophyID = reader.Read<int>();
		data.playerWonCount = reader.Read<int>();
		return data;
	}
}
