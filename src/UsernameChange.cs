/*
 * Renames the player's manager: the confirm button passes the typed text to ChangeUsername, which
 * stores the new name locally at once (PlayerPrefs, managed profile, top bar, settings label) and
 * posts it to the server. ChangeUsernameCallback then reads the JSON reply and, on refusal, either
 * resets the name to a translated default and reopens the rename modal (for "bannedwords") or
 * rolls back to the name saved in previousUsername.
 */
using UnityEngine;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class UsernameChange : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance and every call share it; it holds only the name read by the latest
	/// ChangeUsername call.
	/// </summary>
	private static string previousUsername = string.Empty;
	private Button confirmUserButton;
	private Text usernameInput;

	private void Start()
	{
		// Both objects must exist under these exact names when Start runs, otherwise Find returns
		// null and the chained GetComponent throws.
		this.usernameInput = GameObject.Find("UsernameInput").GetComponent<UnityEngine.UI.Text>();
		this.confirmUserButton = GameObject.Find("ConfirmUsernameBtn").GetComponent<UnityEngine.UI.Button>();
		this.confirmUserButton.onClick.AddListener(delegate ()
		{
			UsernameChange.ChangeUsername(this.usernameInput.text, true);
		});
	}

	private void Update()
	{
		// Checked again on every frame: "Al" leaves the button disabled, "Ali" enables it.
		if (this.usernameInput.text.Length < 3)
		{
			this.confirmUserButton.interactable = false;
		}
		else
		{
			this.confirmUserButton.interactable = true;
		}
	}

	public static void ChangeUsername(string username, bool showToast = true)
	{
		AjaxRequest ajaxRequest = UI.GetInstance().gameObject.AddComponent<AjaxRequest>();
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("action", "savemanagername");
		dictionary.Add("managername", username);
		dictionary.Add("custid", PlayerPrefs.GetString("prefservercid"));
		ModalController.Instance().CloseModal();
		// Must be read before the SetString below, or the rollback value would already be the new
		// name.
		UsernameChange.previousUsername = PlayerPrefs.GetString("playerusernamekey1234");
		PlayerPrefs.SetString("playerusernamekey1234", username);
		if (Game.GetInstance().ManagedProfile != null)
		{
			Game.GetInstance().ManagedProfile.managerName = username;
		}
		ajaxRequest.Post(dictionary, new AjaxRequestWWWCallback(UsernameChange.ChangeUsernameCallback));
		if (GameObject.Find("TopBar"))
		{
			UI.GetInstance().UpdateTopBar();
		}
		if (GameObject.Find("SettingsModal"))
		{
			GameObject.Find("ChangeName").transform.Find("Button/Text").GetComponent<Text>().text = ManagerData.GetName(0);
		}
	}

	public static void ChangeUsernameCallback(WWW response)
	{
		SimpleJSON.JSONNode jSONNode = SimpleJSON.JSON.Parse(response.text);
		// A missing reply or a missing or non-boolean "success" field counts as a refusal.
		bool flag = false;
		if (jSONNode != null)
		{
			bool.TryParse((string)jSONNode["success"], out flag);
		}
		Game.LogConsole("###ChangeUsernameCallback response.text: " + response.text);
		if (!flag)
		{
			string text = string.Empty;
			if (jSONNode != null && jSONNode["error"] != null)
			{
				text = Convert.ToString((string)jSONNode["error"]);
				// The restore further down skips this case, so the translated default stays stored
				// instead of the previous name.
				if (text == "bannedwords")
				{
					Helpers.ShowToast("名称不可用");
					PlayerPrefs.SetString("playerusernamekey1234", Translation.GetText("Squad-Manager"));
					ModalController.Instance().ShowUsernameChangeModal(false);
					if (GameObject.Find("TopBar"))
					{
						UI.GetInstance().UpdateTopBar();
					}
					if (GameObject.Find("SettingsModal"))
					{
						GameObject.Find("ChangeName").transform.Find("Button/Text").GetComponent<Text>().text = ManagerData.GetName(0);
					}
				}
			}
			Game.LogConsole("Name Change previous name = " + UsernameChange.previousUsername);
			// Every other refusal, even one with no "error" field, restores the saved name; an
			// empty saved name passes this check too.
			if (UsernameChange.previousUsername != null && UsernameChange.previousUsername.ToLower() != "null" && text != "bannedwords")
			{
				PlayerPrefs.SetString("playerusernamekey1234", UsernameChange.previousUsername);
				if (Game.GetInstance().ManagedProfile != null)
				{
					Game.GetInstance().ManagedProfile.managerName = UsernameChange.previousUsername;
				}
				UI.GetInstance().UpdateTopBar();
			}
			// Runs for every refusal, after the banned-word branch, so an open settings modal ends
			// up showing previousUsername.
			if (GameObject.Find("SettingsModal"))
			{
				GameObject.Find("ChangeName").transform.Find("Button/Text").GetComponent<Text>().text = UsernameChange.previousUsername;
			}
		}
	}
}
