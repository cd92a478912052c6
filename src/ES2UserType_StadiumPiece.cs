/// <summary>
/// Stores a stadium piece as two ints and a bool for Easy Save 2; since the stream holds only
/// values, Read must take them back in exactly the order Write emitted them.
/// </summary>
public class ES2UserType_StadiumPiece : ES2Type {

	public ES2UserType_StadiumPiece() : base(typeof(StadiumPiece)){}

	public override void Write(object obj, ES2Writer writer){
		StadiumPiece data = (StadiumPiece)obj;
		writer.Write(data.level);
		writer.Write(data.roof);
		writer.Write(data.underConstruction);
	}

	public override object Read(ES2Reader reader){
		StadiumPiece data = new StadiumPiece();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		StadiumPiece data = (StadiumPiece)c;
		data.level = reader.Read<int>();
		data.roof = reader.Read<int>();
		data.underConstruction = reader.Read<bool>();
	}
}
