using UnityEngine;

// Flags set on the scene's "debugMatchText" object: force an injury roll, go straight to a shootout.
public class debugMatch : MonoBehaviour {
	public bool injuries;
	public bool shootout;
}
