/// <summary>
/// Saves an ArrayInt as its one int array and reads it back into a new or given ArrayInt; Write and
/// Read have to stay in step.
/// </summary>
public class ES2UserType_ArrayInt : ES2Type {

	public ES2UserType_ArrayInt() : base(typeof(ArrayInt)){}

	public override void Write(object obj, ES2Writer writer){
		ArrayInt data = (ArrayInt)obj;
		writer.Write(data.Array);
	}

	public override object Read(ES2Reader reader){
		ArrayInt data = new ArrayInt();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		ArrayInt data = (ArrayInt)c;
		data.Array = reader.ReadArray<int>();
	}
}
