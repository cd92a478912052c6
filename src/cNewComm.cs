/*
 * Holds integer flags and mask values with a list of string keys.
 */
using System.Collections.Generic;

public class cNewComm {
	public int flags;
	public int mask;
	public List<string> keys;

	public cNewComm(int flags, int mask, List<string> keys) {
		this.flags = flags;
		this.mask = mask;
		this.keys = keys;
	}
}
