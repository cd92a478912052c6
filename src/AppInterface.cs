using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Updates of the app's own overlay while the game runs.
/// </summary>
public class AppInterface
{
	/// <summary>
	/// Shows the game date being processed on the loading spinner (OverlayCanvas/LoadSpinner).
	/// </summary>
	public static void UpdateSpinnerDate(DateTime date)
	{
		GameObject overlayCanvas = GameObject.Find("OverlayCanvas");
		if (overlayCanvas == null)
			return;
		Transform text = overlayCanvas.transform.Find("LoadSpinner/LoadingPanel/Text");
		if (text != null)
			text.GetComponent<Text>().text = date.ToString("dd/MM/yyyy");
	}
}
