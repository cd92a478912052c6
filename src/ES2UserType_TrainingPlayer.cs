/// <summary>
/// Saves a training player's two int arrays with Easy Save 2 and reads them back in the order
/// written, replacing whatever arrays the target object held.
/// </summary>
public class ES2UserType_TrainingPlayer : ES2Type {

	public ES2UserType_TrainingPlayer() : base(typeof(TrainingPlayer)){}

	public override void Write(object obj, ES2Writer writer){
		TrainingPlayer data = (TrainingPlayer)obj;
		writer.Write(data.attributeAlterations);
		writer.Write(data.youthAcademyBoosts);
	}

	public override object Read(ES2Reader reader){
		TrainingPlayer data = new TrainingPlayer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		TrainingPlayer data = (TrainingPlayer)c;
		data.attributeAlterations = reader.ReadArray<int>();
		data.youthAcademyBoosts = reader.ReadArray<int>();
	}
}
