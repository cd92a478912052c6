using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The on/off options of the settings modal. Each flips its PlayerPrefs flag and shows the new
/// state on the row's button. "Music" and "SFX" store 0 for on, "ShadowsEnabled" 1 for on.
/// </summary>
public class Settings
{
	public static void ToggleMusic(GameObject row)
	{
		bool on = PlayerPrefs.GetInt("Music") != 0;
		PlayerPrefs.SetInt("Music", on ? 0 : 1);
		ShowState(row, on);
		GameObject.Find("AudioController").GetComponent<AudioController>().LoadBackgroundMusic(AudioController.SoundToPlay.MENU_BACKGROUND);
	}

	public static void ToggleSFX(GameObject row)
	{
		bool on = PlayerPrefs.GetInt("SFX") != 0;
		PlayerPrefs.SetInt("SFX", on ? 0 : 1);
		ShowState(row, on);
	}

	public static void ToggleShadows(GameObject row)
	{
		bool on = PlayerPrefs.GetInt("ShadowsEnabled") == 0;
		PlayerPrefs.SetInt("ShadowsEnabled", on ? 1 : 0);
		ShowState(row, on);
	}

	static void ShowState(GameObject row, bool on)
	{
		row.transform.Find("Button/Text").GetComponent<Text>().text = Translation.GetText(on ? "on" : "off");
		row.transform.Find("Button").GetComponent<Image>().color = Helpers.HexToColour(on ? "25B800FF" : "FF0000FF");
	}
}
