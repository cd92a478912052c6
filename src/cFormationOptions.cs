/*
 * Bag of formation settings; pullScale defaults to 1, all other fields to zero, false or null.
 */
using System.Collections.Generic;

public class cFormationOptions {
	public float speed;
	public float maxTime;
	public float biasMod;
	public bool destOffside;
	public float pullScale = 1f;
	public float jiggleDist;
	public List<int> playersToIgnore;
}
