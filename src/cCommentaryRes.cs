/*
 * Holds a commentary line's text, which starts empty, its Color32 colours and a flashing flag.
 */
using UnityEngine;

public class cCommentaryRes {
	public string text = string.Empty;
	public Color32[] colours;
	public bool flashing;
}
