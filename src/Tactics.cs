/*
 * Holds fixed lookup tables for team tactics: integer style ids mapped to string keys, and a 10 by
 * 7 grid of position names for pitch slots. The grid is filled once, during the class's static
 * initialization, by calling Helpers.GetPlayerPositionString with a code for each cell.
 * getFormationPositionName then reads that grid using a two-element coordinate pair.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class Tactics : MonoBehaviour
{
	/// <summary>
	/// Ids start at 1 and run without gaps, so an id of 0 or one past the last key has no entry.
	/// The dictionaries differ in size: tackling has five ids, passing four, tempo three, mentality
	/// five, attacking five and pressing three.
	/// </summary>
	public static Dictionary<int, string> tacklingStyles = new Dictionary<int, string>
	{
		{ 1, "inst-tacklingstyle-1" },
		{ 2, "inst-tacklingstyle-2" },
		{ 3, "inst-tacklingstyle-3" },
		{ 4, "inst-tacklingstyle-4" },
		{ 5, "inst-tacklingstyle-5" }
	};
	public static Dictionary<int, string> passingStyles = new Dictionary<int, string>
	{
		{ 1, "inst-passingstyleid-1" },
		{ 2, "inst-passingstyleid-2" },
		{ 3, "inst-passingstyleid-3" },
		{ 4, "inst-passingstyleid-4" }
	};
	public static Dictionary<int, string> tempoStyle = new Dictionary<int, string>
	{
		{ 1, "inst-tempoid-1" },
		{ 2, "inst-tempoid-2" },
		{ 3, "inst-tempoid-3" }
	};
	public static Dictionary<int, string> mentalityStyle = new Dictionary<int, string>
	{
		{ 1, "inst-mentality-1" },
		{ 2, "inst-mentality-2" },
		{ 3, "inst-mentality-3" },
		{ 4, "inst-mentality-4" },
		{ 5, "inst-mentality-5" }
	};
	public static Dictionary<int, string> attackingStyle = new Dictionary<int, string>
	{
		{ 1, "inst-attackingstyle-1" },
		{ 2, "inst-attackingstyle-2" },
		{ 3, "inst-attackingstyle-3" },
		{ 4, "inst-attackingstyle-4" },
		{ 5, "inst-attackingstyle-5" }
	};
	public static Dictionary<int, string> pressingStyle = new Dictionary<int, string>
	{
		{ 1, "inst-pressingid-1" },
		{ 2, "inst-pressingid-2" },
		{ 3, "inst-pressingid-3" }
	};

	/// <summary>
	/// Rows are indexed by formationValues[1] and columns by formationValues[0]. Every cell in row
	/// 0 uses code 1. Rows 1 to 6 give column 0 one code, columns 1 to 5 a shared second code, and
	/// column 6 a third; for example, row 3 uses 64, then 32 five times, then 16. Rows 7 to 9
	/// instead split the columns two, three and two.
	/// </summary>
	public static string[,] formationPositionNames = new string[10, 7] {
		{ Helpers.GetPlayerPositionString(1), Helpers.GetPlayerPositionString(1), Helpers.GetPlayerPositionString(1), Helpers.GetPlayerPositionString(1), Helpers.GetPlayerPositionString(1), Helpers.GetPlayerPositionString(1), Helpers.GetPlayerPositionString(1) },
		{ Helpers.GetPlayerPositionString(8), Helpers.GetPlayerPositionString(4), Helpers.GetPlayerPositionString(4), Helpers.GetPlayerPositionString(4), Helpers.GetPlayerPositionString(4), Helpers.GetPlayerPositionString(4), Helpers.GetPlayerPositionString(2) },
		{ Helpers.GetPlayerPositionString(8), Helpers.GetPlayerPositionString(4), Helpers.GetPlayerPositionString(4), Helpers.GetPlayerPositionString(4), Helpers.GetPlayerPositionString(4), Helpers.GetPlayerPositionString(4), Helpers.GetPlayerPositionString(2) },
		{ Helpers.GetPlayerPositionString(64), Helpers.GetPlayerPositionString(32), Helpers.GetPlayerPositionString(32), Helpers.GetPlayerPositionString(32), Helpers.GetPlayerPositionString(32), Helpers.GetPlayerPositionString(32), Helpers.GetPlayerPositionString(16) },
		{ Helpers.GetPlayerPositionString(64), Helpers.GetPlayerPositionString(32), Helpers.GetPlayerPositionString(32), Helpers.GetPlayerPositionString(32), Helpers.GetPlayerPositionString(32), Helpers.GetPlayerPositionString(32), Helpers.GetPlayerPositionString(16) },
		{ Helpers.GetPlayerPositionString(512), Helpers.GetPlayerPositionString(256), Helpers.GetPlayerPositionString(256), Helpers.GetPlayerPositionString(256), Helpers.GetPlayerPositionString(256), Helpers.GetPlayerPositionString(256), Helpers.GetPlayerPositionString(128) },
		{ Helpers.GetPlayerPositionString(4096), Helpers.GetPlayerPositionString(2048), Helpers.GetPlayerPositionString(2048), Helpers.GetPlayerPositionString(2048), Helpers.GetPlayerPositionString(2048), Helpers.GetPlayerPositionString(2048), Helpers.GetPlayerPositionString(1024) },
		{ Helpers.GetPlayerPositionString(4096), Helpers.GetPlayerPositionString(4096), Helpers.GetPlayerPositionString(2048), Helpers.GetPlayerPositionString(2048), Helpers.GetPlayerPositionString(2048), Helpers.GetPlayerPositionString(1024), Helpers.GetPlayerPositionString(1024) },
		{ Helpers.GetPlayerPositionString(32768), Helpers.GetPlayerPositionString(32768), Helpers.GetPlayerPositionString(16384), Helpers.GetPlayerPositionString(16384), Helpers.GetPlayerPositionString(16384), Helpers.GetPlayerPositionString(8192), Helpers.GetPlayerPositionString(8192) },
		{ Helpers.GetPlayerPositionString(32768), Helpers.GetPlayerPositionString(32768), Helpers.GetPlayerPositionString(16384), Helpers.GetPlayerPositionString(16384), Helpers.GetPlayerPositionString(16384), Helpers.GetPlayerPositionString(8192), Helpers.GetPlayerPositionString(8192) }
	};

	/// <summary>
	/// Expects at least two values, with the column first and the row second. A shorter array, or a
	/// row outside 0 to 9 or a column outside 0 to 6, throws IndexOutOfRangeException.
	/// </summary>
	public static string getFormationPositionName(int[] formationValues)
    {
		string toReturn = string.Empty;
		// For example, {3, 5} reads row 5, column 3, which holds the result of
		// GetPlayerPositionString(256). Swapping the two values would read row 3, column 5
		// instead, which holds the result for code 32.
		toReturn = formationPositionNames[formationValues[1], formationValues[0]];
		return toReturn;
	}
}
