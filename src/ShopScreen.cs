using UnityEngine;

/// <summary>
/// The shop screen (UI screen 8); ScreenTypes is the section it opens on (UI.ChangeScreen opts).
/// </summary>
public class ShopScreen : MonoBehaviour
{
	public enum ScreenTypes { Spotlight, Cash, Points, Credits }
}
