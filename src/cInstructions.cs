// Role fields (captain, takers, playmaker, targetman) are formation slots (teamPos). plyrinst is
// 1-based (slot 0 unused) in data form and 0-based in the squad's string-key form.
public class cInstructions {
	public int formationid;
	public int captain;
	public int penaltytaker;
	public int deadballtaker;
	public int cornertaker;
	public int passingstyleid = 2;
	public int mentality = 3;
	public int tacklingstyle = 3;
	public int targetman;
	public int playmaker;
	public int pressingid = 2;
	public int tempoid = 2;
	public int attackingstyle = 1;
	public bool counterattack;
	public bool menbehindball;
	public bool tightmarking;
	public bool playoffside;
	public bool useplaymaker;
	public bool usetargetman;
	public int[] plyrinst;

	public cInstructions copy() {
		cInstructions inst = (cInstructions)MemberwiseClone();
		if (plyrinst != null) {
			inst.plyrinst = (int[])plyrinst.Clone();
		}
		return inst;
	}
}
