using System.Collections.Generic;

// The formations, on a grid of 7 columns by 9 rows: column 0 is the right flank, 6 the left; row 0
// the keeper, 1-2 defence, 3-4 defensive midfield, 5 midfield, 6-7 attacking midfield, 8 attack.
// Entry i of a formation is {column, row} of slot (teamPos) i + 1: 1 keeper, 2/3 right/left back
// (wing-backs in a back three), 7/11 right/left wide players.
public class FormationData {
	public class FormationDataFor2DPitch {
		public int numcols;
		public int numrows;
		public int[][] positions;
	}

	public const int NUM_COLS = 7;
	public const int NUM_ROWS = 9;

	public static int[][][] g_formations = new int[][][] {
		F(3,0, 0,2, 6,2, 2,1, 4,1, 3,1, 1,5, 3,5, 2,8, 4,8, 5,5),	// 0
		F(3,0, 0,1, 6,1, 2,1, 4,1, 2,5, 0,5, 4,5, 2,8, 4,8, 6,5),	// 1
		F(3,0, 0,1, 6,1, 2,1, 4,1, 3,5, 0,8, 1,5, 3,8, 5,5, 6,8),	// 2
		F(3,0, 0,1, 6,1, 2,1, 4,1, 3,3, 1,5, 3,6, 2,8, 4,8, 5,5),	// 3
		F(3,0, 0,5, 6,5, 1,1, 3,1, 5,1, 2,5, 3,5, 2,8, 4,8, 4,5),	// 4
		F(3,0, 0,1, 6,1, 2,1, 4,1, 3,5, 1,5, 3,7, 2,8, 4,8, 5,5),	// 5
		F(3,0, 0,1, 6,1, 2,1, 4,1, 3,5, 1,5, 5,5, 3,8, 2,7, 4,7),	// 6
		F(3,0, 0,1, 6,1, 2,1, 4,1, 2,4, 1,6, 4,4, 2,8, 4,8, 5,6),	// 7
		F(3,0, 0,1, 6,1, 2,1, 4,1, 3,3, 1,5, 3,5, 2,8, 4,8, 5,5),	// 8
		F(3,0, 0,1, 6,1, 2,1, 4,1, 2,5, 0,5, 4,5, 3,8, 3,5, 6,5),	// 9
		F(3,0, 0,2, 6,2, 2,1, 4,1, 3,1, 1,5, 3,5, 3,8, 3,7, 5,5),	// 10
		F(3,0, 0,5, 6,5, 1,1, 3,1, 5,1, 2,5, 3,3, 2,8, 4,8, 4,5),	// 11
		F(3,0, 0,1, 6,1, 2,1, 4,1, 2,4, 0,6, 4,4, 3,8, 3,6, 6,6),	// 12
		F(3,0, 0,1, 6,1, 2,1, 4,1, 3,3, 0,5, 2,5, 3,8, 4,5, 6,5),	// 13
		F(3,0, 0,5, 6,5, 1,1, 3,1, 5,1, 0,8, 2,5, 3,8, 4,5, 6,8),	// 14
		F(3,0, 0,1, 6,1, 2,1, 4,1, 2,5, 0,5, 4,5, 3,8, 3,7, 6,5),	// 15
		F(3,0, 0,2, 6,2, 2,1, 4,1, 3,1, 2,4, 4,4, 2,8, 3,6, 4,8),	// 16
		F(3,0, 0,5, 6,5, 1,1, 3,1, 5,1, 2,5, 4,5, 2,8, 3,7, 4,8),	// 17
		F(3,0, 0,5, 6,5, 1,1, 3,1, 5,1, 2,5, 3,5, 3,8, 3,7, 4,5),	// 18
		F(3,0, 0,2, 6,2, 2,1, 4,1, 3,1, 0,5, 2,5, 3,8, 4,5, 6,5),	// 19
		F(3,0, 0,1, 6,1, 2,1, 4,1, 2,4, 0,8, 4,4, 3,8, 3,6, 6,8),	// 20
		F(3,0, 0,2, 6,2, 2,1, 4,1, 3,1, 2,5, 3,3, 2,8, 4,5, 4,8),	// 21
		F(3,0, 0,5, 6,5, 1,1, 3,1, 5,1, 2,4, 4,4, 2,8, 3,5, 4,8),	// 22
		F(3,0, 0,1, 6,1, 2,1, 4,1, 3,3, 0,5, 3,5, 3,8, 3,7, 6,5),	// 23
		F(3,0, 0,2, 6,2, 2,1, 4,1, 3,1, 0,8, 2,5, 3,8, 4,5, 6,8),	// 24
		F(3,0, 1,5, 5,5, 1,1, 3,1, 5,1, 0,8, 3,3, 3,8, 3,7, 6,8),	// 25
		F(3,0, 2,5, 4,5, 1,1, 3,1, 5,1, 0,5, 2,7, 3,8, 4,7, 6,5),	// 26
		F(3,0, 0,1, 6,1, 2,1, 4,1, 3,3, 0,8, 2,5, 3,8, 4,5, 6,8)	// 27
	};

	// Position bit (Constants.PlayerPosition) of each grid cell by [row, column], as in
	// Tactics.formationPositionNames.
	public static int[,] g_black_gridpos = new int[10, 7] {
		{ 1, 1, 1, 1, 1, 1, 1 },
		{ 8, 4, 4, 4, 4, 4, 2 },
		{ 8, 4, 4, 4, 4, 4, 2 },
		{ 64, 32, 32, 32, 32, 32, 16 },
		{ 64, 32, 32, 32, 32, 32, 16 },
		{ 512, 256, 256, 256, 256, 256, 128 },
		{ 4096, 2048, 2048, 2048, 2048, 2048, 1024 },
		{ 4096, 4096, 2048, 2048, 2048, 1024, 1024 },
		{ 32768, 32768, 16384, 16384, 16384, 8192, 8192 },
		{ 32768, 32768, 16384, 16384, 16384, 8192, 8192 }
	};

	// Out-of-position cost [position bit index, row, column]: 0 where the bit is at home, else 8
	// per row and 5 per column from its nearest home cell; 100 for a keeper out of goal or an
	// outfield player in it. Built by MakeGridPos.
	public static int[,,] Grid_outtapos_multi = new int[16, 10, 7];

	static int[][] F(params int[] cells) {
		int[][] positions = new int[cells.Length / 2][];
		for (int i = 0; i < positions.Length; i++) {
			positions[i] = new int[] { cells[i * 2], cells[i * 2 + 1] };
		}
		return positions;
	}

	public static void MakeGridPos() {
		int rows = g_black_gridpos.GetLength(0);
		int cols = g_black_gridpos.GetLength(1);
		for (int j = 0; j < 16; j++) {
			int bit = 1 << j;
			for (int y = 0; y < rows; y++) {
				for (int x = 0; x < cols; x++) {
					int cost = 100;
					if ((j == 0) == (y == 0)) {
						for (int hy = 0; hy < rows; hy++) {
							for (int hx = 0; hx < cols; hx++) {
								if ((g_black_gridpos[hy, hx] & bit) != 0) {
									int c = 8 * System.Math.Abs(hy - y) + 5 * System.Math.Abs(hx - x);
									if (c < cost) {
										cost = c;
									}
								}
							}
						}
					}
					Grid_outtapos_multi[j, y, x] = System.Math.Min(cost, 100);
				}
			}
		}
	}

	public static FormationDataFor2DPitch GetFormation(int formationID) {
		FormationDataFor2DPitch data = new FormationDataFor2DPitch();
		data.numcols = NUM_COLS;
		data.numrows = NUM_ROWS;
		data.positions = g_formations[formationID];
		return data;
	}

	// The outfield players counted per line, back to front, e.g. "4-2-3-1".
	public static string GetName(int formationID) {
		int[] lineOfRow = new int[] { -1, 0, 0, 1, 1, 2, 3, 3, 4 };
		int[] count = new int[5];
		foreach (int[] pos in g_formations[formationID]) {
			if (lineOfRow[pos[1]] >= 0) {
				count[lineOfRow[pos[1]]]++;
			}
		}
		List<string> parts = new List<string>();
		foreach (int c in count) {
			if (c > 0) {
				parts.Add(c.ToString());
			}
		}
		return string.Join("-", parts.ToArray());
	}
}
