using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The top bar overlay of a game: date, club, money (UI.UpdateTopBar), Continue, Settings, the
/// side menu and back through Game.screenStack.
/// </summary>
public class TopBar : MonoBehaviour
{
	public void Init()
	{
		SetButton("ContinueBtn", delegate { StartCoroutine(ContinueGame()); });
		SetButton("SettingsBtn", delegate { ModalController.Instance().ShowSettingsModal(); });
		SetButton("MenuBtn", ToggleMenu);
		SetButton("BackBtn", Back);
		int clubID = Game.GetCurrentUserClubID();
		if (clubID != 0)
		{
			string logoFilename = Game.instance.g_ClubData[clubID].LogoFilename;
			StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(logoFilename), logoFilename,
				transform.Find("ClubLogo/ClubLogo-Img").GetComponent<Image>(), Game.instance.cachedClubImages,
				"SM2018_club_image_cache", "https://s3.cn-north-1.amazonaws.com.cn/all-club-imgs/"));
		}
		UI.GetInstance().UpdateTopBar();
	}

	void SetButton(string path, UnityEngine.Events.UnityAction action)
	{
		Button button = transform.Find(path).GetComponent<Button>();
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(action);
	}

	// The spinner covers the screen while time advances; Continue ends by drawing Game.nextScreen.
	IEnumerator ContinueGame()
	{
		Button button = transform.Find("ContinueBtn").GetComponent<Button>();
		button.interactable = false;
		UI.GetInstance().ShowGenericLoading();
		yield return Game.instance.StartCoroutine(Game.instance.Continue());
		UI.GetInstance().HideGenericLoading();
		button.interactable = true;
	}

	void ToggleMenu()
	{
		GameObject menu = UI.GetInstance().sideBar.transform.Find("Menu").gameObject;
		menu.SetActive(!menu.activeSelf);
		UI.GetInstance().HideSelectedSubMenu();
	}

	// Drops the screen on display from the history and opens the one before it again.
	void Back()
	{
		List<int> stack = Game.instance.screenStack;
		List<object> opts = Game.instance.screenStackOpts;
		if (stack.Count < 2)
			return;
		int previous = stack[stack.Count - 2];
		object previousOpts = opts[opts.Count - 2];
		stack.RemoveRange(stack.Count - 2, 2);
		opts.RemoveRange(opts.Count - 2, 2);
		UI.GetInstance().ChangeScreen(previous, previousOpts);
	}
}
