using UnityEngine;

/// <summary>
/// Carried by each squad list row: the player it shows, his position mask and whether he is out
/// on loan (SquadList sorts the rows by these).
/// </summary>
public class PlayerRow : MonoBehaviour
{
	public bool onLoan;
	public int playerID;
	public int playerPosition;
}
