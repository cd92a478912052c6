/*
 * Defines six fixed tables that pair groups of string keys with two integers apiece, one public
 * static array of cNewComm per key family: Save, Goal, Shot, Miss, Pass and Foul. Each entry is
 * built from two integers and then a List of keys, and every key in an array carries the prefix of
 * that family (savec-, goalc-, shotc-, missc-, comm-3-, or comm-/foulc- for Foul). No method runs
 * here; static field initializers build every array before any of them is first read, and other
 * code then reads them by field name. The fields are static but not readonly, and arrays and lists
 * are mutable, so any change made at runtime is seen by every reader.
 */
using System.Collections.Generic;

/// <summary>
/// Holds only static fields and no instance members, so an instance of this class carries nothing.
/// One pattern holds in every entry of all six arrays, checked entry by entry: each bit set in the
/// first integer is also set in the second, so the first is never larger. For example, in (16, 50),
/// 16 is 010000 and 50 is 110010, and the one bit of 16 is also set in 50. Every value is even, and
/// equal pairs are common. Entries are not sorted by either number, and keys that share a stem but
/// differ in a trailing suffix often sit in different entries.
/// </summary>
public class cActionCommentary
{
	/// <summary>
	/// Save holds 18 entries whose values run from 0 to 68, and every key starts with savec-.
	/// Sibling keys never inherit a pair from their stem: savec-LSW-4-0 sits in (0, 4) while
	/// savec-LSW-4-1 sits in (0, 0), so each suffixed key has to be placed on its own. Worked check
	/// of the bit rule on (2, 34): 2 is 000010 and 34 is 100010, so the single bit of 2 lies inside
	/// 34. The pairs (0, 0) and (0, 4) both have first value 0, so a first value alone never
	/// singles out an entry here.
	/// </summary>
	public static cNewComm[] Save = new cNewComm[]
    {
			new cNewComm(0, 4, new List<string>{"savec-HSW-1", "savec-HSP-1", "savec-HSP-3", "savec-HCW-0", "savec-HCW-1",  "savec-HCW-2", "savec-HCP-0", "savec-HCP-3", "savec-HCP-7", "savec-LSW-4-0", "savec-LSW-11", "savec-LSP-3", "savec-SLOT-3", "savec-SLOT-4", "savec-SLOT-5", "savec-SLOT-6", "savec-PENCH-0", "savec-PENCH-4", "savec-PENSL-8", "savec-FKH-1", "savec-FKH-3", "savec-FKH-5"}),
			new cNewComm(4, 6, new List<string>{"savec-HSW-2", "savec-HCP-2", "savec-LSW-13", "savec-LCW-0", "savec-PENCH-1", "savec-PENCL-6", "savec-PENCL-8", "savec-PENSL-2"}),
			new cNewComm(0, 6, new List<string>{"savec-HSW-3", "savec-LCW-3"}),
			new cNewComm(4, 4, new List<string>{"savec-HSW-4", "savec-HSW-6", "savec-HSP-5", "savec-HCW-3", "savec-HCW-5", "savec-HCW-6", "savec-HCW-7", "savec-HCW-8", "savec-HCP-4", "savec-HCP-6", "savec-LSW-1", "savec-LSW-2", "savec-LSP-8", "savec-LCW-7", "savec-LCP-2", "savec-PENCH-5", "savec-PENCL-2"}),
			new cNewComm(2, 6, new List<string>{"savec-HSW-5", "savec-HSP-4", "savec-HSP-6", "savec-LSW-12", "savec-LSP-1", "savec-PENSH-6", "savec-FKH-4", "savec-FKL-1"}),
			new cNewComm(6, 6, new List<string>{"savec-HSW-7", "savec-LSW-9"}),
			new cNewComm(2, 2, new List<string>{"savec-HSW-8", "savec-HSP-0", "savec-HSP-2", "savec-HSP-9-0", "savec-LSW-3", "savec-LSW-5", "savec-LSP-4", "savec-LSP-6", "savec-LCP-4", "savec-SLOT-1", "savec-PENSH-0", "savec-PENSH-1", "savec-PENSH-3", "savec-PENSL-0", "savec-PENSL-1", "savec-PENSL-5", "savec-PENSL-7", "savec-FKH-0", "savec-FKH-2"}),
			new cNewComm(0, 0, new List<string>{"savec-HSW-9", "savec-HSW-10", "savec-HSP-7", "savec-HSP-8", "savec-HCP-1", "savec-HCP-8", "savec-LSW-4-1", "savec-LSP-0", "savec-LCW-5", "savec-LCW-6", "savec-SLOT-2", "savec-PENCH-2", "savec-PENCH-3", "savec-PENCH-6", "savec-PENCL-3", "savec-PENCL-5", "savec-PENSH-2", "savec-PENSH-4", "savec-PENSH-5", "savec-PENSL-6", "savec-FKL-0", "savec-FKL-3"}),
			new cNewComm(16, 20, new List<string>{"savec-HSP-9-1-0", "savec-HSP-9-1-3"}),
			new cNewComm(8, 12, new List<string>{"savec-HSP-9-1-1", "savec-HSP-9-1-2"}),
			new cNewComm(36, 36, new List<string>{"savec-HCW-4"}),
			new cNewComm(32, 32, new List<string>{"savec-HCW-9"}),
			new cNewComm(64, 68, new List<string>{"savec-LSW-0"}),
			new cNewComm(2, 34, new List<string>{"savec-LSW-6", "savec-LSP-5", "savec-PENSL-4"}),
			new cNewComm(0, 2, new List<string>{"savec-LSW-7", "savec-PENCL-7"}),
			new cNewComm(4, 36, new List<string>{"savec-LSW-10", "savec-LCW-2", "savec-LCW-4"}),
			new cNewComm(0, 36, new List<string>{"savec-LSP-2", "savec-LSP-7", "savec-LCW-1", "savec-LCP-0", "savec-LCP-5", "savec-SLOT-0", "savec-PENCL-0", "savec-PENCL-1", "savec-PENCL-4", "savec-FKL-2"}),
			new cNewComm(0, 32, new List<string>{"savec-LCP-1", "savec-PENSL-3"})
	};

	/// <summary>
	/// Goal holds 43 entries, the widest range of the four short-key tables, with values up to 462,
	/// and every key starts with goalc-; many entries hold a single key. Keys sharing a stem split
	/// across entries, as with goalc-HSW-10-0 in (16, 16) and goalc-HSW-10-1 in (0, 32). Worked
	/// check of the bit rule on (72, 462): 72 is 64 + 8 and 462 is 256 + 128 + 64 + 8 + 4 + 2, so
	/// both bits of 72 are also set in 462. Several entries share a first value with different
	/// second values, for example (256, 262) and (256, 288).
	/// </summary>
	public static cNewComm[] Goal = new cNewComm[]
	{
			new cNewComm(2, 2, new List<string>{"goalc-HSW-0", "goalc-HSP-0", "goalc-LSW-8", "goalc-PENSH-10", "goalc-PENSL-3"}),
			new cNewComm(16, 16, new List<string>{"goalc-HSW-1", "goalc-HSW-10-0", "goalc-HSP-18-0", "goalc-PENCH-2", "goalc-FKH-5-0"}),
			new cNewComm(0, 32, new List<string>{"goalc-HSW-2", "goalc-HSW-10-1", "goalc-HSP-1", "goalc-HSP-15", "goalc-HCW-7-0", "goalc-HCW-8-0", "goalc-HCP-1", "goalc-HCP-8", "goalc-LSW-0", "goalc-LSW-3-1", "goalc-LSP-0", "goalc-LSP-4", "goalc-LSP-5", "goalc-LCW-6", "goalc-PENCL-4", "goalc-PENSH-0", "goalc-PENSH-6", "goalc-PENSL-8", "goalc-FKL-0"}),
			new cNewComm(16, 50, new List<string>{"goalc-HSW-3"}),
			new cNewComm(8, 46, new List<string>{"goalc-HSW-4-0", "goalc-HCW-10-0", "goalc-HCW-13-0", "goalc-LCP-4", "goalc-CORNER_GOAL-1"}),
			new cNewComm(0, 6, new List<string>{"goalc-HSW-4-1", "goalc-HSW-8", "goalc-HSP-2", "goalc-HSP-7", "goalc-HSP-8", "goalc-HSP-18-1", "goalc-HSP-19", "goalc-HCW-2", "goalc-HCW-8-1", "goalc-HCP-6", "goalc-LSP-9", "goalc-LCP-11", "goalc-PENCH-1", "goalc-PENSH-4", "goalc-CORNER_GOAL-0"}),
			new cNewComm(16, 48, new List<string>{"goalc-HSW-5", "goalc-HSP-16", "goalc-LSP-3", "goalc-LSP-6", "goalc-LSP-11", "goalc-LCP-2"}),
			new cNewComm(10, 42, new List<string>{"goalc-HSW-6"}),
			new cNewComm(208, 246, new List<string>{"goalc-HSW-7"}),
			new cNewComm(0, 38, new List<string>{"goalc-HSW-9", "goalc-HSP-5", "goalc-HSP-6", "goalc-HSP-12", "goalc-HSP-22", "goalc-LSW-2", "goalc-LSW-9", "goalc-LSP-1", "goalc-LSP-2", "goalc-LSP-12", "goalc-SLOT-6", "goalc-PENSH-3", "goalc-PENSH-11"}),
			new cNewComm(16, 54, new List<string>{"goalc-HSP-3", "goalc-LSP-8"}),
			new cNewComm(32, 32, new List<string>{"goalc-HSP-4", "goalc-HSP-9", "goalc-HCP-2", "goalc-HCP-7-0", "goalc-LSW-10", "goalc-LCW-1", "goalc-LCW-8", "goalc-LCP-9", "goalc-SLOT-2-0", "goalc-SLOT-5-0", "goalc-PENCH-4", "goalc-PENCH-6", "goalc-FKL-5", "goalc-CORNER_GOAL-4"}),
			new cNewComm(64, 70, new List<string>{"goalc-HSP-10", "goalc-HSP-21", "goalc-LSW-5", "goalc-LSW-11", "goalc-FKL-1"}),
			new cNewComm(192, 198, new List<string>{"goalc-HSP-11", "goalc-HSP-13"}),
			new cNewComm(256, 288, new List<string>{"goalc-HSP-14"}),
			new cNewComm(288, 294, new List<string>{"goalc-HSP-17"}),
			new cNewComm(128, 134, new List<string>{"goalc-HSP-20", "goalc-HCW-9", "goalc-HCW-10-1", "goalc-HCW-11-1", "goalc-HCW-12-1", "goalc-PENCH-3"}),
			new cNewComm(0, 390, new List<string>{"goalc-HCW-0", "goalc-SLOT-7"}),
			new cNewComm(8, 14, new List<string>{"goalc-HCW-1", "goalc-HCW-3", "goalc-HCW-5", "goalc-HCW-6", "goalc-HCW-7-1", "goalc-HCW-11-0", "goalc-HCW-12-0", "goalc-HCP-3", "goalc-HCP-4", "goalc-HCP-5", "goalc-LSP-7", "goalc-LCW-9", "goalc-PENCH-5", "goalc-PENSL-7", "goalc-FKH-3", "goalc-CORNER_GOAL-2", "goalc-CORNER_GOAL-3"}),
			new cNewComm(32, 38, new List<string>{"goalc-HCW-4", "goalc-LCP-5", "goalc-SLOT-3", "goalc-PENCL-2", "goalc-PENSL-0", "goalc-FKH-2"}),
			new cNewComm(256, 262, new List<string>{"goalc-HCW-13-1", "goalc-HCP-0", "goalc-HCP-7-1", "goalc-LCP-6", "goalc-FKH-1", "goalc-FKH-5-1"}),
			new cNewComm(0, 0, new List<string>{"goalc-LSW-1", "goalc-SLOT-2-1", "goalc-PENSH-1", "goalc-PENSH-5"}),
			new cNewComm(8, 8, new List<string>{"goalc-LSW-3-0", "goalc-LCW-2", "goalc-LCW-4", "goalc-LCW-5", "goalc-LCW-7", "goalc-LCP-1"}),
			new cNewComm(0, 166, new List<string>{"goalc-LSW-4"}),
			new cNewComm(0, 262, new List<string>{"goalc-LSW-6", "goalc-SLOT-5-1", "goalc-OG_BACKPASS-2-1"}),
			new cNewComm(64, 102, new List<string>{"goalc-LSW-7"}),
			new cNewComm(64, 198, new List<string>{"goalc-LSP-10", "goalc-FKL-3"}),
			new cNewComm(8, 136, new List<string>{"goalc-LCW-0"}),
			new cNewComm(0, 256, new List<string>{"goalc-LCW-3", "goalc-SLOT-4"}),
			new cNewComm(264, 264, new List<string>{"goalc-LCP-0", "goalc-LCP-10", "goalc-LCP-12"}),
			new cNewComm(0, 54, new List<string>{"goalc-LCP-3"}),
			new cNewComm(0, 14, new List<string>{"goalc-LCP-7"}),
			new cNewComm(24, 24, new List<string>{"goalc-LCP-8"}),
			new cNewComm(72, 206, new List<string>{"goalc-SLOT-0"}),
			new cNewComm(24, 62, new List<string>{"goalc-SLOT-1"}),
			new cNewComm(72, 462, new List<string>{"goalc-SLOT-8"}),
			new cNewComm(16, 22, new List<string>{"goalc-PENCH-0"}),
			new cNewComm(4, 4, new List<string>{"goalc-PENSH-9"}),
			new cNewComm(8, 40, new List<string>{"goalc-PENSL-4"}),
			new cNewComm(0, 40, new List<string>{"goalc-PENSL-5"}),
			new cNewComm(64, 326, new List<string>{"goalc-PENSL-6"}),
			new cNewComm(320, 326, new List<string>{"goalc-FKH-0"}),
			new cNewComm(208, 214, new List<string>{"goalc-FKH-6"})
	};

	/// <summary>
	/// Shot holds 38 entries, and every key starts with shotc- followed by a digit and three
	/// letters, with suffix chains of up to five parts. Keys are not grouped by stem: shotc-3ALD-
	/// keys appear in (0, 514), (0, 2), (0, 834) and (4, 6), and shotc-4AHD-13-0-1-0, -1-1 and -1-2
	/// land in (384, 386), (0, 514) and (0, 2). Worked check of the bit rule on (448, 962): 448 is
	/// 256 + 128 + 64 and 962 is 512 + 256 + 128 + 64 + 2, so every bit of 448 is also set in 962.
	/// The largest value here is 962.
	/// </summary>
	public static cNewComm[] Shot = new cNewComm[]
	{
			new cNewComm(0, 514, new List<string>{"shotc-2ALA-12-0", "shotc-3ALM-10-0", "shotc-3AHA-4-0-0", "shotc-4ALO-0-0", "shotc-4ALO-3-0", "shotc-4ALO-7-0", "shotc-4DLO-11-0", "shotc-4DLO-12-0", "shotc-4DLO-15-0", "shotc-4SLO-3-0", "shotc-4AHD-13-0-1-1", "shotc-4ALD-12-0", "shotc-4ALD-13-0", "shotc-3ALD-5-0"}),
			new cNewComm(0, 2, new List<string>{"shotc-2AHA-7-0-1", "shotc-2AHA-10-0-1", "shotc-3ALM-6-0", "shotc-3ALA-17-0", "shotc-3ALA-19-0", "shotc-3ALA-20-0", "shotc-3AHA-4-0-1", "shotc-4ALO-4-0", "shotc-4ALO-5-0", "shotc-4ALO-6-0", "shotc-4ALO-8-0", "shotc-4ALO-9-0", "shotc-4ALO-10-0", "shotc-4ALO-11-0", "shotc-4ALO-12-0", "shotc-4ALO-13-0", "shotc-4DLO-9-0", "shotc-4DLO-13-0", "shotc-4DHO-1-0-1", "shotc-4SLO-6-0", "shotc-4SLO-7-0", "shotc-4SLO-25-0", "shotc-4SLO-26-0", "shotc-4SLO-27-0", "shotc-4AHD-12-0-1-1", "shotc-4AHD-12-0-1-2", "shotc-4AHD-13-0-1-2", "shotc-4ALD-0-0", "shotc-4ALD-5-0", "shotc-4ALD-6-0", "shotc-4ALD-7-0", "shotc-4ALD-8-0", "shotc-4ALD-9-0", "shotc-4ALD-10-0", "shotc-4ALD-11-0", "shotc-3ALD-2-0"}),
			new cNewComm(64, 578, new List<string>{"shotc-4DLO-14-0", "shotc-3ALM-4-0", "shotc-4SLO-5-0", "shotc-4ALD-4-0", "shotc-2AHA-7-0-0", "shotc-4AHD-14-0", "shotc-4DLO-1-0"}),
			new cNewComm(0, 578, new List<string>{"shotc-4SLO-9-0", "shotc-2AHA-8-0-0", "shotc-1AHA-1-0"}),
			new cNewComm(0, 576, new List<string>{"shotc-4ALD-2-0", "shotc-4DLO-2-0"}),
			new cNewComm(32, 34, new List<string>{"shotc-2AHA-0-0", "shotc-3AHM-5-0", "shotc-3AHM-8-0", "shotc-3AHA-0-0", "shotc-3AHA-3-0-0", "shotc-4AHD-2-0", "shotc-1AHA-0-0-0", "shotc-4SHO-4-0", "shotc-4SHO-5-0", "shotc-2AHA-4-0-0", "shotc-4DHO-1-0-0"}),
			new cNewComm(2, 2, new List<string>{"shotc-3AHM-0-0", "shotc-3AHM-1-0", "shotc-3AHM-2-0", "shotc-3AHM-3-0", "shotc-3AHM-6-0", "shotc-4SHO-0-0", "shotc-4SHO-3-0", "shotc-4SHO-6-0", "shotc-4SHO-7-0", "shotc-4SHO-10-0", "shotc-4SHO-11-0", "shotc-4SHO-12-0", "shotc-4SHO-14-0", "shotc-4SHO-15-0", "shotc-4SHO-16-0", "shotc-4AHD-0-0", "shotc-4AHD-1-0", "shotc-4AHD-3-0", "shotc-4AHD-4-0", "shotc-4AHD-5-0", "shotc-4AHD-6-0", "shotc-4AHD-8-0", "shotc-4AHD-9-0-0", "shotc-4AHD-10-0", "shotc-4DHO-7-0-0"}),
			new cNewComm(0, 774, new List<string>{"shotc-4SLO-4-0"}),
			new cNewComm(384, 386, new List<string>{"shotc-1ALA-0-0", "shotc-3ALA-2-0", "shotc-4SLO-2-0", "shotc-4AHD-13-0-1-0"}),
			new cNewComm(384, 384, new List<string>{"shotc-1ALA-4-0-1"}),
			new cNewComm(384, 962, new List<string>{"shotc-3ALM-2-0"}),
			new cNewComm(448, 962, new List<string>{"shotc-3ALM-8-0"}),
			new cNewComm(384, 392, new List<string>{"shotc-3ALA-5-0-1"}),
			new cNewComm(386, 386, new List<string>{"shotc-4SHO-8-0", "shotc-4AHD-9-0-1"}),
			new cNewComm(0, 266, new List<string>{"shotc-1ALA-6-0-1"}),
			new cNewComm(0, 258, new List<string>{"shotc-2ALA-7-0", "shotc-2ALA-16-0-1", "shotc-2ALA-17-0-1", "shotc-4DHO-9-0-1", "shotc-4AHD-12-0-1-0"}),
			new cNewComm(0, 834, new List<string>{"shotc-3ALD-0-0", "shotc-3ALA-0-0", "shotc-4DHO-4-0"}),
			new cNewComm(128, 384, new List<string>{"shotc-2ALA-14-0-1", "shotc-2ALA-15-0-1"}),
			new cNewComm(128, 386, new List<string>{"shotc-2AHA-3-0-1"}),
			new cNewComm(128, 962, new List<string>{"shotc-3ALM-1-0", "shotc-3AHA-5-0", "shotc-4DHO-8-0-1"}),
			new cNewComm(192, 962, new List<string>{"shotc-3ALM-7-0"}),
			new cNewComm(0, 512, new List<string>{"shotc-2AHA-2-0", "shotc-4SLO-14-0"}),
			new cNewComm(0, 130, new List<string>{"shotc-2AHA-9-0-1"}),
			new cNewComm(160, 162, new List<string>{"shotc-2AHA-6-0"}),
			new cNewComm(160, 418, new List<string>{"shotc-3AHM-4-0"}),
			new cNewComm(128, 900, new List<string>{"shotc-4ALO-14-0"}),
			new cNewComm(160, 482, new List<string>{"shotc-4DHO-2-0"}),
			new cNewComm(0, 770, new List<string>{"shotc-4DLO-6-0"}),
			new cNewComm(16, 274, new List<string>{"shotc-2ALA-1-0-1-0", "shotc-2ALA-1-0-1-1", "shotc-2AHA-1-0-1"}),
			new cNewComm(48, 50, new List<string>{"shotc-4SHO-18-0"}),
			new cNewComm(4, 6, new List<string>{"shotc-1ALA-5-0", "shotc-3ALD-1-0", "shotc-3ALD-3-0", "shotc-3ALD-4-0", "shotc-3ALD-6-0", "shotc-3ALD-7-0", "shotc-3ALD-8-0", "shotc-3ALD-9-0", "shotc-3ALD-10-0", "shotc-3ALD-11-0", "shotc-3ALD-12-0", "shotc-3ALD-13-0", "shotc-3ALD-14-0", "shotc-3ALD-15-0", "shotc-3ALD-16-0", "shotc-3ALD-17-0", "shotc-3ALD-18-0", "shotc-3ALD-19-0", "shotc-3ALD-20-0", "shotc-3ALD-21-0", "shotc-3ALD-22-0", "shotc-3ALD-23-0", "shotc-3ALD-24-0", "shotc-3ALA-1-0", "shotc-3ALA-6-0", "shotc-3ALA-7-0", "shotc-3ALA-8-0", "shotc-3ALA-9-0", "shotc-3ALA-11-0", "shotc-3ALA-12-0", "shotc-3ALA-13-0", "shotc-3ALA-14-0", "shotc-3ALA-15-0", "shotc-3ALA-16-0", "shotc-3ALA-18-0", "shotc-4DLO-10-0"}),
			new cNewComm(4, 70, new List<string>{"shotc-3ALA-10-0"}),
			new cNewComm(8, 10, new List<string>{"shotc-4SLO-10-0", "shotc-4SLO-11-0", "shotc-4SLO-18-0"}),
			new cNewComm(8, 8, new List<string>{"shotc-4SLO-12-0", "shotc-4SLO-13-0", "shotc-4SLO-17-0", "shotc-4SLO-19-0", "shotc-4SLO-20-0"}),
			new cNewComm(0, 516, new List<string>{"shotc-4SLO-15-0", "shotc-4SLO-16-0", "shotc-4SLO-21-0", "shotc-4SLO-23-0"}),
			new cNewComm(0, 6, new List<string>{"shotc-4SLO-22-0", "shotc-4SLO-24-0"}),
			new cNewComm(64, 576, new List<string>{"shotc-2ALA-6-0"}),
			new cNewComm(16, 16, new List<string>{"shotc-2ALA-1-0-0"})
	};

	/// <summary>
	/// Miss holds 30 entries, and every key starts with missc-; 17 of them have equal first and
	/// second values, a higher share than in Save, Goal or Shot. Suffixed siblings can take
	/// different pairs: missc-HSP-3-0 sits in (164, 164) and missc-HSP-3-1 in (36, 36). Worked
	/// check of the bit rule on (4, 164): 164 is 128 + 32 + 4, so the one bit of 4 is also set in
	/// 164. First values repeat across entries, as with 4 in (4, 36), (4, 4), (4, 164), (4, 516),
	/// (4, 518) and (4, 132).
	/// </summary>
	public static cNewComm[] Miss = new cNewComm[]
	{
			new cNewComm(36, 36, new List<string>{"missc-HSW-0", "missc-HSW-3", "missc-HSW-5", "missc-HSW-15-0", "missc-HSW-15-1", "missc-HSP-0", "missc-HSP-2", "missc-HSP-3-1", "missc-HSP-6", "missc-LSW-1", "missc-LSW-2", "missc-LSW-3", "missc-LSW-5", "missc-LSW-8", "missc-LSP-1", "missc-LSP-4", "missc-LSP-6", "missc-LCP-3", "missc-SLOT-2", "missc-SLOT-3", "missc-PENSH-5", "missc-PENSL-7", "missc-FKL-0", "missc-FKL-1", "missc-FKL-7"}),
			new cNewComm(98, 98, new List<string>{"missc-HSW-1"}),
			new cNewComm(2, 6, new List<string>{"missc-HSW-2", "missc-HSW-11-0", "missc-HSW-11-1", "missc-HSW-12", "missc-HSP-4", "missc-HSP-7", "missc-HCW-2", "missc-HCW-3", "missc-HCW-5-1", "missc-HCW-10", "missc-HCW-11", "missc-HCP-0", "missc-HCP-1", "missc-HCP-2", "missc-HCP-3", "missc-HCP-4", "missc-HCP-5", "missc-HCP-6", "missc-PENCH-0", "missc-PENCH-1", "missc-PENCH-2", "missc-PENCH-4", "missc-PENCH-5", "missc-PENCH-7", "missc-PENCL-1", "missc-FKH-0", "missc-FKH-1", "missc-FKH-3"}),
			new cNewComm(102, 102, new List<string>{"missc-HSW-4", "missc-HSP-10"}),
			new cNewComm(66, 70, new List<string>{"missc-HSW-6", "missc-HSW-7", "missc-HSW-10", "missc-HSP-8-1", "missc-HSP-9", "missc-HSP-11-1", "missc-HCW-0", "missc-HCW-1", "missc-HCW-7-1", "missc-HCW-9-1", "missc-HCW-12", "missc-PENCH-6", "missc-PENSH-7", "missc-FKH-4", "missc-FKH-6"}),
			new cNewComm(4, 36, new List<string>{"missc-HSW-8"}),
			new cNewComm(4, 4, new List<string>{"missc-HSW-9", "missc-HSW-14", "missc-LSP-8", "missc-LCW-1", "missc-PENSH-0", "missc-PENSL-0", "missc-PENSL-6", "missc-FKL-6"}),
			new cNewComm(6, 6, new List<string>{"missc-HSW-13", "missc-HSP-13", "missc-FKH-9"}),
			new cNewComm(194, 194, new List<string>{"missc-HSW-16"}),
			new cNewComm(66, 66, new List<string>{"missc-HSP-1"}),
			new cNewComm(164, 164, new List<string>{"missc-HSP-3-0", "missc-LSW-4", "missc-PENSH-3", "missc-PENSH-4", "missc-PENSL-3", "missc-PENSL-4", "missc-FKL-2", "missc-FKL-5"}),
			new cNewComm(128, 128, new List<string>{"missc-HSP-8-0", "missc-HSP-11-0"}),
			new cNewComm(4, 164, new List<string>{"missc-HSP-12"}),
			new cNewComm(96, 96, new List<string>{"missc-HCW-4-0", "missc-HCW-5-0", "missc-LSW-7"}),
			new cNewComm(34, 34, new List<string>{"missc-HCW-4-1", "missc-HCW-8-1", "missc-FKH-5", "missc-FKH-7", "missc-FKH-8"}),
			new cNewComm(130, 134, new List<string>{"missc-HCW-9-0"}),
			new cNewComm(34, 98, new List<string>{"missc-HCP-7"}),
			new cNewComm(98, 102, new List<string>{"missc-HCP-8"}),
			new cNewComm(4, 516, new List<string>{"missc-LSW-0", "missc-LCW-2"}),
			new cNewComm(0, 0, new List<string>{"missc-LSW-6", "missc-PENCL-0", "missc-PENSH-6", "missc-PENSL-2", "missc-FKL-3"}),
			new cNewComm(548, 548, new List<string>{"missc-LSP-0"}),
			new cNewComm(132, 132, new List<string>{"missc-LSP-2", "missc-LSP-5"}),
			new cNewComm(36, 38, new List<string>{"missc-LSP-7", "missc-LCW-0", "missc-LCP-2", "missc-PENSL-5"}),
			new cNewComm(512, 512, new List<string>{"missc-LCP-1"}),
			new cNewComm(4, 518, new List<string>{"missc-SLOT-0"}),
			new cNewComm(4, 132, new List<string>{"missc-SLOT-5"}),
			new cNewComm(260, 260, new List<string>{"missc-PENSH-1"}),
			new cNewComm(514, 518, new List<string>{"missc-PENSH-2"}),
			new cNewComm(292, 292, new List<string>{"missc-PENSL-1"}),
			new cNewComm(514, 578, new List<string>{"missc-FKH-2"})
	};

	/// <summary>
	/// Pass holds 70 entries and every key starts with comm-3-. Its values reach 2162948, far above
	/// the other tables, with set bits as high as 2^21, yet all stay well within int range. Most
	/// pairs are equal. Worked check of the bit rule on (67584, 591872): 67584 is 65536 + 2048 and
	/// 591872 is 524288 + 65536 + 2048, so both bits of the first are set in the second. A first
	/// value can recur with a different second, as with 1048640 in (1048640, 1048642) and (1048640,
	/// 1048640), so a first value does not identify an entry on its own.
	/// </summary>
	public static cNewComm[] Pass = new cNewComm[]
	{
			new cNewComm(6, 6, new List<string>{"comm-3-DEF_WMID-0-0", "comm-3-DEF_WDEF-0-0", "comm-3-MID_WMID-0-0"}),
			new cNewComm(20, 20, new List<string>{"comm-3-DEF_WMID-1-0"}),
			new cNewComm(0, 0, new List<string>{"comm-3-DEF_WMID-2-0", "comm-3-WDEF_WDEFS-0-0", "comm-3-MID_DEF-1-0", "comm-3-MID_MID-3-0", "comm-3-MID_FWD-4-0-1", "comm-3-MID_FWD-10-0-1", "comm-3-MID_FWD-11-0", "comm-3-WMID_WDEFS-2-0", "comm-3-WMID_WMIDS-1-0", "comm-3-WMID_WMIDS-4-0", "comm-3-FWD_MID-8-0", "comm-3-FWD_FWD-19-0"}),
			new cNewComm(8, 8, new List<string>{"comm-3-DEF_WMID-3-0", "comm-3-FWD_FWD-20-0", "comm-3-FWD_FWD-21-0-0"}),
			new cNewComm(10, 10, new List<string>{"comm-3-DEF_WDEF-2-0", "comm-3-DEF_MID-2-0"}),
			new cNewComm(38, 38, new List<string>{"comm-3-DEF_WDEF-4-0"}),
			new cNewComm(76, 78, new List<string>{"comm-3-DEF_WDEF-8-0"}),
			new cNewComm(128, 128, new List<string>{"comm-3-DEF_WDEF-9-0", "comm-3-DEF_FWD-2-0", "comm-3-WDEF_MID-0-0", "comm-3-MID_DEF-4-0"}),
			new cNewComm(1028, 1030, new List<string>{"comm-3-DEF_WMID-8-0-1"}),
			new cNewComm(0, 2, new List<string>{"comm-3-DEF_WMID-9-0-1", "comm-3-MID_DEF-2-0", "comm-3-WMID_FWD-5-0"}),
			new cNewComm(1048640, 1048642, new List<string>{"comm-3-DEF_WMID-10-0"}),
			new cNewComm(2050, 2050, new List<string>{"comm-3-DEF_FWD-0-0"}),
			new cNewComm(144, 144, new List<string>{"comm-3-DEF_FWD-1-0", "comm-3-DEF_FWD-3-0"}),
			new cNewComm(5248, 5248, new List<string>{"comm-3-DEF_FWD-8-0-1"}),
			new cNewComm(4224, 4224, new List<string>{"comm-3-DEF_FWD-9-0-1", "comm-3-WDEF_WMIDS-0-0", "comm-3-MID_MID-1-0", "comm-3-MID_FWD-5-0", "comm-3-MID_FWD-12-0"}),
			new cNewComm(1048768, 1048770, new List<string>{"comm-3-DEF_FWD-10-0"}),
			new cNewComm(8192, 8194, new List<string>{"comm-3-WDEF_DEF-0-0"}),
			new cNewComm(16392, 16392, new List<string>{"comm-3-WDEF_WDEF-0-0", "comm-3-WMID_WMID-2-0"}),
			new cNewComm(16384, 16384, new List<string>{"comm-3-WDEF_WMID-0-0", "comm-3-WMID_WDEF-0-0", "comm-3-WMID_WMID-1-0", "comm-3-WMID_WMID-5-0"}),
			new cNewComm(192, 192, new List<string>{"comm-3-WDEF_FWD-0-0", "comm-3-WDEF_FWD-1-0", "comm-3-WDEF_FWD-2-0"}),
			new cNewComm(64, 64, new List<string>{"comm-3-WDEF_FWD-3-0-1"}),
			new cNewComm(32896, 32896, new List<string>{"comm-3-WDEF_FWD-4-0"}),
			new cNewComm(65792, 65792, new List<string>{"comm-3-MID_DEF-0-0", "comm-3-WMID_DEF-0-0"}),
			new cNewComm(0, 128, new List<string>{"comm-3-MID_DEF-3-0-1"}),
			new cNewComm(2162692, 2162948, new List<string>{"comm-3-MID_WDEF-0-0"}),
			new cNewComm(262144, 262144, new List<string>{"comm-3-MID_MID-0-0", "comm-3-MID_FWD-14-0", "comm-3-WMID_WDEFS-1-0", "comm-3-WMID_WDEFS-3-0", "comm-3-FWD_WMID-13-0", "comm-3-FWD_FWD-14-0"}),
			new cNewComm(2097152, 2097152, new List<string>{"comm-3-MID_MID-2-0"}),
			new cNewComm(524288, 524288, new List<string>{"comm-3-MID_MID-4-0", "comm-3-FWD_FWD-18-0"}),
			new cNewComm(4, 6, new List<string>{"comm-3-MID_WMID-1-0"}),
			new cNewComm(1048640, 1048640, new List<string>{"comm-3-MID_FWD-0-0"}),
			new cNewComm(4096, 4096, new List<string>{"comm-3-MID_FWD-1-0"}),
			new cNewComm(4224, 4226, new List<string>{"comm-3-MID_FWD-2-0", "comm-3-FWD_FWD-17-0"}),
			new cNewComm(1048576, 1048576, new List<string>{"comm-3-MID_FWD-6-0-1", "comm-3-FWD_WDEF-1-0"}),
			new cNewComm(1052672, 1052672, new List<string>{"comm-3-MID_FWD-13-0", "comm-3-WMID_WDEFS-0-0"}),
			new cNewComm(256, 256, new List<string>{"comm-3-WMID_DEF-1-0", "comm-3-FWD_DEF-2-0"}),
			new cNewComm(74240, 74240, new List<string>{"comm-3-WMID_DEF-2-0"}),
			new cNewComm(73728, 73728, new List<string>{"comm-3-WMID_DEF-3-0"}),
			new cNewComm(512, 512, new List<string>{"comm-3-WMID_DEF-4-0"}),
			new cNewComm(1064960, 1064960, new List<string>{"comm-3-WMID_WDEF-1-0"}),
			new cNewComm(4, 4, new List<string>{"comm-3-WMID_WDEF-3-0", "comm-3-FWD_WMID-1-0"}),
			new cNewComm(40960, 40960, new List<string>{"comm-3-WMID_WDEFS-4-0", "comm-3-WMID_WMID-3-0"}),
			new cNewComm(1048704, 1048704, new List<string>{"comm-3-WMID_WDEFS-5-0", "comm-3-WMID_WMIDS-2-0"}),
			new cNewComm(2, 2, new List<string>{"comm-3-WMID_MID-2-0", "comm-3-FWD_FWD-16-0"}),
			new cNewComm(130, 130, new List<string>{"comm-3-WMID_MID-3-0", "comm-3-FWD_FWD-6-0"}),
			new cNewComm(66048, 66048, new List<string>{"comm-3-WMID_MID-4-0"}),
			new cNewComm(67584, 591872, new List<string>{"comm-3-WMID_MID-5-0"}),
			new cNewComm(16386, 16386, new List<string>{"comm-3-WMID_WMID-4-0"}),
			new cNewComm(0, 66, new List<string>{"comm-3-WMID_WMIDS-0-0"}),
			new cNewComm(33792, 33792, new List<string>{"comm-3-WMID_WMIDS-3-0"}),
			new cNewComm(65536, 65538, new List<string>{"comm-3-WMID_FWD-6-0", "comm-3-FWD_WMID-8-0"}),
			new cNewComm(2097152, 2097216, new List<string>{"comm-3-WMID_FWD-7-0"}),
			new cNewComm(524288, 524352, new List<string>{"comm-3-WMID_FWD-9-0"}),
			new cNewComm(2099200, 2099200, new List<string>{"comm-3-WMID_FWD-10-0-1"}),
			new cNewComm(2048, 2048, new List<string>{"comm-3-WMID_FWD-11-0"}),
			new cNewComm(1081344, 1081344, new List<string>{"comm-3-WMID_FWD-12-0"}),
			new cNewComm(136, 136, new List<string>{"comm-3-FWD_WDEF-0-0"}),
			new cNewComm(0, 256, new List<string>{"comm-3-FWD_WDEF-4-0"}),
			new cNewComm(0, 258, new List<string>{"comm-3-FWD_MID-0-0"}),
			new cNewComm(16, 80, new List<string>{"comm-3-FWD_MID-2-0"}),
			new cNewComm(1048576, 1048832, new List<string>{"comm-3-FWD_WMID-0-0"}),
			new cNewComm(12, 268, new List<string>{"comm-3-FWD_WMID-2-0"}),
			new cNewComm(4, 260, new List<string>{"comm-3-FWD_WMID-6-0"}),
			new cNewComm(128, 130, new List<string>{"comm-3-FWD_WMID-9-0"}),
			new cNewComm(1052800, 1052800, new List<string>{"comm-3-FWD_WMID-10-0", "comm-3-FWD_FWD-0-0"}),
			new cNewComm(1310720, 1310720, new List<string>{"comm-3-FWD_WMID-14-0"}),
			new cNewComm(2162688, 2162688, new List<string>{"comm-3-FWD_FWD-4-0"}),
			new cNewComm(2050, 526338, new List<string>{"comm-3-FWD_FWD-12-0-1"}),
			new cNewComm(4098, 4354, new List<string>{"comm-3-FWD_FWD-13-0-0"}),
			new cNewComm(65536, 65536, new List<string>{"comm-3-FWD_FWD-21-0-1"}),
			new cNewComm(0, 64, new List<string>{"comm-3-FWD_FWD-24-0"})
	};

	/// <summary>
	/// Foul holds 5 entries using only the values 0, 2, 4 and 6, and its keys mix comm- keys with
	/// stems 15, 17, 18 and 20 with foulc- keys. Keys with the same numeric tail do not always
	/// share an entry: comm-15-0 and foulc-15-0 both sit in (4, 6), but comm-18-8 sits in (4, 6)
	/// while foulc-18-8 sits in (0, 2). Worked check of the bit rule on (4, 6): 4 is 100 and 6 is
	/// 110, so 4's bit is set in 6. The long key lists of the (2, 2) and (0, 0) entries are split
	/// over several lines for layout only; each is still one List.
	/// </summary>
	public static cNewComm[] Foul = new cNewComm[]
	{
		new cNewComm(4, 6, new List<string>{"comm-15-0", "comm-15-3", "comm-15-5", "comm-15-12", "comm-15-13", "comm-15-15", "comm-18-2", "comm-18-3", "comm-18-5", "comm-18-8", "comm-18-15", "comm-18-16", "foulc-15-0", "foulc-18-2", "foulc-18-3", "foulc-18-5"}),
		new cNewComm(0, 2, new List<string>{"comm-15-10", "comm-18-12", "foulc-0-2", "foulc-0-3", "foulc-0-4", "foulc-15-3", "foulc-15-4", "foulc-15-5", "foulc-18-8", "foulc-18-11"}),
		new cNewComm(2, 2, new List<string>{"comm-17-0", "comm-17-2", "comm-17-3", "comm-20-0", "comm-20-1", "comm-20-2", "comm-20-3", "comm-20-4", "comm-20-5", "comm-20-6",
		                                "foulc-17-0", "foulc-17-2", "foulc-17-3", "foulc-17-6",
		                                "foulc-20-0", "foulc-20-1", "foulc-20-2", "foulc-20-3", "foulc-20-4", "foulc-20-5", "foulc-20-6",
		                                "foulc-214-0", "foulc-214-1", "foulc-214-3",
		                                "foulc-216-4"}),
		new cNewComm(0, 6, new List<string>{"comm-18-4", "foulc-18-4"}),
		new cNewComm(0, 0, new List<string>{"foulc-0-5", "foulc-0-6", "foulc-1-0", "foulc-1-2", "foulc-1-3", "foulc-1-4", "foulc-1-5", "foulc-1-8", "foulc-1-9", "foulc-1-10", "foulc-1-11",
		                                "foulc-1-12", "foulc-2-0", "foulc-2-2", "foulc-2-3", "foulc-2-4", "foulc-2-5", "foulc-2-6", "foulc-2-7", "foulc-2-8", "foulc-2-9", "foulc-2-10",
		                                "foulc-2-11", "foulc-2-12", "foulc-211-1", "foulc-211-2", "foulc-211-3", "foulc-211-4", "foulc-212-0", "foulc-212-2", "foulc-212-3",
		                                "foulc-212-4", "foulc-213-2", "foulc-213-3", "foulc-213-5", "foulc-214-4", "foulc-217-0", "foulc-218-0", "foulc-218-1", "foulc-218-2", "foulc-218-3",
		                                "foulc-218-5", "foulc-218-6", "foulc-218-7", "foulc-219-0", "foulc-219-1", "foulc-219-2", "foulc-219-3", "foulc-219-4", "foulc-219-5"})
	};
}
