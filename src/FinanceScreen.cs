using UnityEngine;

/// <summary>
/// The club finances screen (UI screen 1).
/// </summary>
public class FinanceScreen : MonoBehaviour
{
}
