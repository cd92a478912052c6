using UnityEngine;

/// <summary>
/// Carried by each shirt on the tactics screen: the player, his line-up slot (-1 on the bench
/// list), the slot object the shirt returns to after a drag, and whether a swap moved it since the
/// last draw (TacticsScreen repaints only swapped shirts).
/// </summary>
public class DragDropElement : MonoBehaviour
{
	public int lineupIndex;
	public GameObject parentGameObject;
	public int playerID;
	public bool swapped;
}
