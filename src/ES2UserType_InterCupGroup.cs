/// <summary>
/// Saves and restores one international cup group for Easy Save 2. Write emits thirteen values in a
/// fixed order, and Read(reader, c) fills an existing object from four ints and then nine lists
/// taken back in that same order. Read(reader) only supplies a fresh object for the two-argument
/// form. The stream carries no field names, so both methods must change together. Each entry of the
/// Turn list goes through ES2UserType_Turn.
/// </summary>
public class ES2UserType_InterCupGroup : ES2Type {

	public ES2UserType_InterCupGroup() : base(typeof(InterCupGroup)){}

	public override void Write(object obj, ES2Writer writer){
		InterCupGroup data = (InterCupGroup)obj;
		writer.Write(data.numclubs);
		writer.Write(data.numturns);
		writer.Write(data.groupNum);
		writer.Write(data.round);
		writer.Write(data.clubid);
		writer.Write(data.clubix);
		writer.Write(data.gamespld);
		writer.Write(data.gameswon);
		writer.Write(data.gamesdrawn);
		writer.Write(data.goalsfor);
		writer.Write(data.goalsagainst);
		writer.Write(data.form);
		writer.Write(data.turn);
	}

	public override object Read(ES2Reader reader){
		InterCupGroup data = new InterCupGroup();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		InterCupGroup data = (InterCupGroup)c;
		data.numclubs = reader.Read<int>();
		data.numturns = reader.Read<int>();
		data.groupNum = reader.Read<int>();
		data.round = reader.Read<int>();
		data.clubid = reader.ReadList<int>();
		data.clubix = reader.ReadList<int>();
		data.gamespld = reader.ReadList<int>();
		data.gameswon = reader.ReadList<int>();
		data.gamesdrawn = reader.ReadList<int>();
		data.goalsfor = reader.ReadList<int>();
		data.goalsagainst = reader.ReadList<int>();
		data.form = reader.ReadList<string>();
		data.turn = reader.ReadList<Turn>();
	}
}
