/*
 * Plain rule data: a name, action, possession and type codes, a form list, int-keyed v2d positions
 * and a ball box.
 */
using System.Collections.Generic;

public class cChargeRule {
	public string name;
	public int action;
	public int possession;
	public int type;
	public List<int> form;
	public Dictionary<int, v2d> relPlayers;
	public v2d[] ballBox;
}
