/*
 * Holds two public integers, associd and minteams, with no behavior.
 */
using UnityEngine;
using UnityEngine.UI;


public class ContinentalCompAssocInfo
{
	public int associd;
	public int minteams;
}
