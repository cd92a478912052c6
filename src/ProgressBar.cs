using UnityEngine;

/// <summary>
/// A bar whose "Fill" child is as wide as currentAmount's share of maxAmount of the bar's width.
/// </summary>
public class ProgressBar : MonoBehaviour
{
	public float currentAmount;
	public float maxAmount;

	void Update()
	{
		RectTransform fill = transform.Find("Fill").GetComponent<RectTransform>();
		float share = maxAmount > 0 ? Mathf.Min(currentAmount / maxAmount, 1f) : 0f;
		fill.sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x * share, fill.sizeDelta.y);
	}
}
