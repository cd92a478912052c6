using System.Collections;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Sends save files to the game's server: a local slot to a cloud slot (kept under the name that
/// Save.GetFileFromCloud downloads, listed by getcloudmeta), or the latest save with a support
/// ticket; and fetches a cloud slot without blocking (WebGL). Runs its requests on Game.instance.
/// </summary>
public class SaveFileUpload
{
	const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";

	public void StartUpload(string file, int cloudSlot, int localSlot)
	{
		string customerID = PlayerPrefs.GetString("prefservercid");
		SaveMetadata metadata = ES2.Load<SaveMetadata>(file + "?tag=metadata");
		string cloudUrl = CloudUrl(cloudSlot, customerID);

		WWWForm form = NewForm("uploadsave", file);
		form.AddField("slot", cloudSlot);
		form.AddField("filename", cloudUrl.Substring(cloudUrl.LastIndexOf('/') + 1));
		form.AddField("clubid", metadata.clubId);
		form.AddField("clubname", metadata.Name ?? string.Empty);
		form.AddField("logo", metadata.ClubBadge ?? string.Empty);
		form.AddField("savedate", metadata.SaveDate.ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
		form.AddField("gamedate", metadata.GameDate.ToString(DATE_FORMAT, CultureInfo.InvariantCulture));
		Game.LogConsole("SaveFileUpload::StartUpload() local slot " + localSlot + " to cloud slot " + cloudSlot);
		Game.instance.StartCoroutine(Send(form, UploadCallback));
	}

	public void StartTicketFileUpload(string file, int saveId, int ticketID)
	{
		WWWForm form = NewForm("uploadticketsave", file);
		form.AddField("slot", saveId);
		form.AddField("ticketid", ticketID);
		Game.instance.StartCoroutine(Send(form, delegate(WWW response) {
			Game.LogConsole("SaveFileUpload::StartTicketFileUpload() ticket " + ticketID + ": " + (response.error ?? response.text));
		}));
	}

	public void DownloadForWeb(int cloudSlotNum)
	{
		Game.instance.StartCoroutine(Download(cloudSlotNum));
	}

	// The cloud slot goes to the local slot of the same number, as in Save.GetFileFromCloud.
	IEnumerator Download(int slot)
	{
		string customerID = PlayerPrefs.GetString("prefservercid");
		string localFilename = "SM2018_save_" + slot;
		if (Application.identifier.Contains("com.jallevik.sm2018"))
			localFilename = "SM2018_save_" + customerID + "_" + slot;

		WWW www = new WWW(CloudUrl(slot, customerID));
		yield return www;

		ES2.SaveRaw(www.bytes, localFilename);
		if (Save.SaveStatus.ContainsKey(slot))
			Save.SaveStatus[slot] = SaveCloudStatus.UpToDate;
		if (SaveLoadScreen.instance != null)
			SaveLoadScreen.instance.drawSaveSlots();
		if (UI.screens[(int)UI.Screens.STARTSCREEN].activeSelf)
			UI.GetInstance().DrawStartScreen();
	}

	// Where Save.GetFileFromCloud downloads a cloud slot from.
	static string CloudUrl(int slot, string customerID)
	{
		if (Application.identifier.Contains("com.jallevik.sm2018"))
			return "https://s3.cn-north-1.amazonaws.com.cn/cloud-saves/SM2018_save_" + customerID + "_" + slot;
		return "https://storage.googleapis.com/sm18saves/SM2018_save_" + slot + "_" + customerID;
	}

	static WWWForm NewForm(string action, string file)
	{
		WWWForm form = new WWWForm();
		form.AddField("action", action);
		form.AddField("custid", PlayerPrefs.GetString("prefservercid"));
		form.AddBinaryData("file", File.ReadAllBytes(Path.Combine(Application.persistentDataPath, file)), file);
		return form;
	}

	static IEnumerator Send(WWWForm form, AjaxRequestWWWCallback callback)
	{
		WWW www = new WWW(AjaxRequest.SERVER_URL, form);
		yield return www;
		callback(www);
	}

	/// <summary>
	/// Ends the backup flows that wait on the upload: after an account switch the login goes on;
	/// from the exit prompt the game exits. The save status and cloud slots are redrawn.
	/// </summary>
	static void UploadCallback(WWW response)
	{
		UI.GetInstance().HideGenericLoading();
		if (response.error != null)
			Helpers.ShowToast(Translation.GetText("error-server"));

		Save.GetSaveCloudStatus();
		Save.GetAndDrawCloudSaveSlotMetadata();

		if (Game.isBackupAfterSwitchAccount)
			Game.instance.LoginResultAction();
		else if (ModalController.Instance().ShouldExitAfterCloudSave)
			ModalController.Instance().StartCoroutine(ModalController.ExecuteExitCode());
	}
}
