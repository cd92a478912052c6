// The tutorial is a component of the UI object, so reading fills that one instead of making another.
public class ES2UserType_Tutorial : ES2Type {

	public ES2UserType_Tutorial() : base(typeof(Tutorial)){}

	public override void Write(object obj, ES2Writer writer){
		Tutorial data = (Tutorial)obj;
		writer.Write(data.showTutorialOnNextContinue);
		writer.Write(Tutorial.waitForMatch);
		writer.Write(data.getSkipMatch());
	}

	public override object Read(ES2Reader reader){
		Tutorial data = UI.GetInstance().getTutorialObject();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		Tutorial data = (Tutorial)c;
		data.showTutorialOnNextContinue = reader.Read<bool>();
		Tutorial.waitForMatch = reader.Read<bool>();
		data.setSkipMatch(reader.Read<bool>());
	}
}
