using UnityEngine;

/// <summary>
/// The transfers screen (UI screen 47); ScreenTypes is the list it opens on (UI.ChangeScreen opts).
/// </summary>
public class TransferScreen : MonoBehaviour
{
	public enum ScreenTypes { LoanList, ShortList, AllTransfers }
}
