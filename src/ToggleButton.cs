using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A button that flips between two states on each click (a column header: ascending or
/// descending) and reports the new state through onClick.
/// </summary>
public class ToggleButton : MonoBehaviour
{
	public class ToggleEvent : UnityEvent<bool> { }

	public bool isOn;
	public ToggleEvent onClick = new ToggleEvent();

	void Awake()
	{
		GetComponent<Button>().onClick.AddListener(Toggle);
	}

	void Toggle()
	{
		isOn = !isOn;
		onClick.Invoke(isOn);
	}
}
