using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bar of tab buttons (its children): the selected tab is blue with white text, the others white
/// with blue text.
/// </summary>
public class TabsBlue : MonoBehaviour
{
	public Color selectedColour = new Color32(0x1f, 0x5f, 0xb4, 0xff);
	public Color unselectedColour = Color.white;

	public void SelectTab(GameObject tab)
	{
		PaintTab(tab, selectedColour, unselectedColour);
	}

	public void UnselectTab(GameObject tab)
	{
		PaintTab(tab, unselectedColour, selectedColour);
	}

	public void TabSelectedIndex(int index)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			if (i == index)
				SelectTab(transform.GetChild(i).gameObject);
			else
				UnselectTab(transform.GetChild(i).gameObject);
		}
	}

	static void PaintTab(GameObject tab, Color background, Color text)
	{
		tab.GetComponent<Image>().color = background;
		Text label = tab.GetComponentInChildren<Text>();
		if (label != null)
			label.color = text;
	}
}
