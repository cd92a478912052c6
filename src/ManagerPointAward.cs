/*
 * Holds a reason text key and the number of manager points awarded.
 */
using UnityEngine;

public class ManagerPointAward {
	public string ReasonTextKey;
	public int ManagerPoints;
}
