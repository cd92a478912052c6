using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bug report form of the help modal ("BottomPanel/ScrollView"): its submit button sends the
/// typed description as a support message.
/// </summary>
public class HelpSubmitBugView : MonoBehaviour
{
	void Start()
	{
		Text description = transform.Find("InfoPanel/InputField/Text").GetComponent<Text>();
		transform.Find("InfoPanel/InputField/SubmitBtn").GetComponent<Button>().onClick.AddListener(delegate
		{
			Help.GetInstance().SubmitBug(description.text);
		});
	}
}
