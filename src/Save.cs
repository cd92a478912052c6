/*
 * Saves and restores the managed game using tagged entries in local save files, and syncs slot
 * files with a cloud store through web requests. A save writes metadata and game state under two
 * tags of one temp file, renames that file to the slot's file, and then runs any save queued while
 * it worked. Static flags allow only one save at a time, and a real-time timeout releases a stuck
 * flag. Loading reads the metadata tag and deserializes the game tag, then fillMissingData
 * rebuilds runtime caches and schedules. Several error paths record method, message and stack
 * trace in static fields, which SendErrorToDatabase later posts.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.Collections.Generic;
using System.Linq;
using CielaSpike;
using System;

public class Save : MonoBehaviour
{
	//public variables
	public static int saveVersion = 7;
	/// <summary>
	/// Stays -1 until a game has been loaded. LoadData reads it before overwriting it to tell
	/// whether a game was already open, and InitiateCloudSave saves into this slot.
	/// </summary>
	public static int currentSlot = -1;
	public static string buildVersion;
	public static string saveDataPack;

	//private variables
	private static int m_slotNumber = 0;
	private static bool auto_save_notification = false;
	private static string m_saveFilename = string.Empty;

	/// <summary>
	/// Real-time stamp of when the current save started. SaveGame treats a flag older than 5
	/// seconds as stale.
	/// </summary>
	private static float m_saveStartTime = 0;
	public  static bool saveInProgress = false;
	/// <summary>
	/// Only one pending save is held. A second request during a save overwrites m_queueSlot and
	/// m_queueAutoSave, and m_queueAutoSave holds that request's showAnimation argument.
	/// </summary>
	private static bool m_saveQueued = false;
	private static int m_queueSlot = 0;
	private static bool m_queueAutoSave = false;

	// Error Reporting
	private static string errorMethod = string.Empty;
	/// <summary>
	/// Filled by the catch blocks and by SaveSuccess. SendErrorToDatabase joins errorMethod,
	/// errorMessage and errorStackTrace into one report.
	/// </summary>
	private static string errorMessage = string.Empty;
	private static string errorStackTrace = string.Empty;
	private static int tryCount = 0;

	/// <summary>
	/// Keyed by local slot index. CheckSaveCloudStatus replaces the whole dictionary, and
	/// GetFileFromCloud marks a slot UpToDate only when its key is already present.
	/// </summary>
	public static Dictionary<int, SaveCloudStatus> SaveStatus = new Dictionary<int, SaveCloudStatus>();

	public static bool LoadGameFailure = false;


	public static void AttemptToSave()
	{
		AttemptToSave(false);
	}

	public static void AttemptToSave(bool showResult)
	{
		Helpers.NotImplemented();
	}

	public static void GetSaveGameData()
	{
		Helpers.NotImplemented();
	}

	public static void SaveData(int slotNumber, bool showAnimation = true)
	{
        // The save runs as a coroutine on the Game instance. Because SaveGame yields only at its
        // end, all of its file work happens inside this call.
        Game.instance.StartCoroutine(SaveGame(slotNumber, showAnimation));
	}

	public static IEnumerator SaveGame(int slotNumber, bool showAnimation = true)
	{
		tryCount = 0;

		// Check for (safety) if save has been blocked (due to error?) for 5+ seconds
		if (saveInProgress)
		{
			// Example: a save started at 10.0 s real time and a new request at 15.5 s gives 5.5 >
			// 5, so the old flag is dropped and this save goes ahead. A request at 14.0 s is
			// queued instead.
			if (Time.realtimeSinceStartup - m_saveStartTime > 5f)
			{
				saveInProgress = false;
			}
		}

		if (saveInProgress)
		{
			// Blocks user from initiating Saves while a save is in progress. 
			// However, queue the save to run after the current save has finished (or fails)
			m_saveQueued = true;
			m_queueSlot = slotNumber;
			m_queueAutoSave = showAnimation;
		}
		else
		{
			// Set before any file work so that overlapping requests see the flag and queue.
			saveInProgress = true;
			m_saveStartTime = Time.realtimeSinceStartup;

			int managedClubID = Game.GetCurrentUserClubID();

			// Balance is truncated to an int, and a null club logo is stored as an empty string.
			SaveMetadata metaData = new SaveMetadata()
			{
				Balance = (int)Game.instance.ManagedClub[Game.instance.g_currUser].Balance,
				BuildVersion = buildVersion,
				ClubBadge = Game.instance.g_ClubData[managedClubID].LogoFilename != null ? Game.instance.g_ClubData[managedClubID].LogoFilename : string.Empty,
				DataFileName = saveDataPack,
				GameDate = Game.instance.CurrentDate,
				LeaguePosition = Club.GetLeaguePosition(managedClubID),
				Name = Club.GetName(managedClubID),
				SaveDate = DateTime.Now,
				clubId = managedClubID
			};


			// Slot file name is "SM2018_save_" plus the slot number, or with the customer ID
			// inserted when the application identifier matches. For example, slot 2 and customer
			// "abc" give "SM2018_save_abc_2". Every local file lookup below repeats this rule.
			string saveFilename = "SM2018_save_" + slotNumber;
			string customerID = PlayerPrefs.GetString("prefservercid");
			if (Application.identifier.Contains("com.jallevik.sm2018")) {
				saveFilename = "SM2018_save_" + customerID + "_" + slotNumber;
			}

			// These statics carry the target name and the toast choice into SaveSuccess, which
			// takes no parameters.
			m_slotNumber = slotNumber;
			auto_save_notification = showAnimation;
			m_saveFilename = saveFilename;
			
			if (auto_save_notification)
			{
				Helpers.ShowSaveToast ();
			}

			// Stores the current transfer state on the Game instance so it is serialized with the
			// game. fillMissingData restores Transfers.instance from it after a load.
			Game.instance.transferInstance = Transfers.GetInstance();
			
			try
			{
				// Save latest data to temp slot
				// 1. metadata	(intentionally saved first, as the loadgame menu will check for this. When no meta data is found, no saved game will be found)
				string tmpMetaDataFilename = "SM2018_save_TEMP?tag=metadata";
				// Need to remove HTML-encoded '"' (could come from team initials), otherwise loading will fail
				tmpMetaDataFilename = tmpMetaDataFilename.Replace("&#34;", string.Empty);
				// Metadata and game go under tags of the same temp file "SM2018_save_TEMP", which
				// SaveSuccess later renames as a whole.
				ES2.Save<SaveMetadata>(metaData, tmpMetaDataFilename);

				// Runs synchronously here. A false result means the game tag was not written.
				bool result = SaveInBackgroundThread();

				if (result)
				{
					SaveSuccess();
				}
				else
				{
					Helpers.ShowSaveToastFailed ();
				}
			}
			catch (System.IO.IOException e)
			{
				// ! important - must catch System.IO.IOException before OutOfMemoryException, as Disk Full error is SystemOutOfMemeoryException
				if(e.Message.IndexOf("Disk full") != -1)
					Game.isOutOfMemoryError = true;
				else {
					// "Disk full" messages only set the out-of-memory flag, and other IO errors
					// are recorded as save errors. Neither path clears saveInProgress, so the
					// 5-second check above is what releases it.
					Game.saveError = true;						
					errorMessage  = e.GetType() + " - " + e.Message;
					errorStackTrace = e.StackTrace;
					errorMethod   = "Save::SaveGame()";
				}
			}
			catch (Exception e)
			{
				// Releases the flag so the next request can start at once, then deletes the temp
				// file so SaveSuccess cannot find its metadata and rename it into a slot.
				saveInProgress = false;

				Game.saveError = true;			
				errorMessage  = e.GetType() + " - " + e.Message;
				errorStackTrace = e.StackTrace;
				errorMethod   = "Save::SaveGame()";
				
				Helpers.ShowSaveToastFailed();

				// Remove tmp save file
				ES2.Delete ("SM2018_save_TEMP");
			}			
		}

		// The only yield; everything above completes in the first coroutine step.
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Attempt to save the current game to a temp file.
	/// </summary>
	private static bool SaveInBackgroundThread()
	{
		// On OutOfMemoryException only the out-of-memory flag is set and false is returned.
		// saveInProgress stays set and the temp file is not deleted.
		bool bSaveSuccess = false;

		try {
			// Save to a temp file, then overwrite the orignal in order to prevent a corrupted save file
			ES2.Save<Game> (Game.instance, "SM2018_save_TEMP?tag=game");
			bSaveSuccess = true;
		}
		catch (System.OutOfMemoryException) {
			// Ignore error - usually the side effect of the main save file being locked in use (by either another thread, or the platform OS or SD Card has a sync-in-progress)
			Game.isOutOfMemoryError = true;
		}
		catch (System.Exception e) {
			saveInProgress = false;
			
			Game.saveError = true;
			
			// The club ID is added to the message here to identify which save failed.
			errorMessage  = e.GetType() + " - ClubID = " + Game.GetCurrentUserClubID().ToString() + " - " + e.Message;
			errorStackTrace = e.StackTrace;
			errorMethod   = "Save::SaveInBackgroundThread()";
			
			Helpers.ShowSaveToastFailed();
			
			// Remove tmp save file
			ES2.Delete ("SM2018_save_TEMP");

			bSaveSuccess = false;
		}
		return bSaveSuccess;
	}

	private static void SaveSuccess()
	{
		// The metadata tag shows the temp file was written. The old slot file is then deleted and
		// the temp file takes the name m_saveFilename.
		string tmpMetaDataFilename = "SM2018_save_TEMP?tag=metadata";
		if (ES2.Exists(tmpMetaDataFilename )) {			
			if (ES2.Exists(m_saveFilename))
			{
				ES2.Delete(m_saveFilename);
			}
			ES2.Rename("SM2018_save_TEMP", m_saveFilename);

			// Cleared before the queued save starts, because otherwise SaveGame would see the flag
			// and queue that request again.
			saveInProgress = false;

			if (m_saveQueued)
			{
				// StartCoroutine runs SaveGame up to its only yield at the end, so the queue flag is
				// cleared first to keep the queued save from starting itself again.
				m_saveQueued = false;
				SaveData(m_queueSlot, m_queueAutoSave);
			}
			m_saveQueued = false;
			
			// This runs after any queued save, so auto_save_notification here holds the queued
			// save's showAnimation value.
			if(auto_save_notification)
			{
				Helpers.ShowSaveToastDone ();
			}
		}
		else {
			Helpers.ShowSaveToastFailed ();

			// In this branch the temp file is kept and saveInProgress stays set until the timeout
			// in SaveGame.
			Game.saveError = true;
			errorMessage  = " No Meta data found after Save - ClubID = " + Game.GetCurrentUserClubID().ToString();
			errorStackTrace = "";
			errorMethod   = "Save::SaveSuccess()";
		}
	}

	public static void GetFileFromCloud(int cloudSlotNum, int localSlotNum)
	{
		string customerID = PlayerPrefs.GetString("prefservercid");
		// By default the remote name puts the cloud slot before the customer ID, and after it when
		// the identifier matches. The local name follows the usual slot-file rule, and cloud and
		// local slot numbers may differ.
		string filename = "https://storage.googleapis.com/sm18saves/SM2018_save_" + cloudSlotNum + "_" + customerID;
		if (Application.identifier.Contains("com.jallevik.sm2018")) {
			filename = "https://s3.cn-north-1.amazonaws.com.cn/cloud-saves/SM2018_save_" + customerID + "_" + cloudSlotNum;
		}
		string localFilename = "SM2018_save_" + localSlotNum;
		if (Application.identifier.Contains("com.jallevik.sm2018")) {
			localFilename = "SM2018_save_" + customerID + "_" + localSlotNum;
		}
		if (Application.platform != RuntimePlatform.WebGLPlayer) {
			// Outside WebGL the request is polled in a tight loop, so this call blocks its thread
			// until the download finishes. A request error returns without writing a file or
			// touching SaveStatus.
			WWW ajax = new WWW (filename);
			while (!ajax.isDone) {
			}

			if (!string.IsNullOrEmpty (ajax.error))
				return;

			byte[] bytes = ajax.bytes;
			// The raw bytes overwrite the local slot file. The save list and start screen are then
			// redrawn if they are showing.
			ES2.SaveRaw (bytes, localFilename);

			if (SaveStatus.ContainsKey (localSlotNum))
				SaveStatus [localSlotNum] = SaveCloudStatus.UpToDate;

			if (SaveLoadScreen.instance != null)
				SaveLoadScreen.instance.drawSaveSlots ();	

			if (UI.screens [0].activeSelf) {
				UI.GetInstance ().DrawStartScreen ();
			}
		} else {
			// On WebGL the download is handed to the upload component for that cloud slot.
			Game.instance.upload.DownloadForWeb (cloudSlotNum);
		}
	}
	
	public static Dictionary<int, SaveMetadata> GetSaveGameSlotMetadata()
	{
		Dictionary<int, SaveMetadata> saveDictionary = new Dictionary<int, SaveMetadata>();
		try
		{
			// numSlots: number of local save slots on the local devices: this is based on server-setting
			int numSlots = 1;
			// Convert.ToInt32 throws on a non-numeric setting, which goes to the catch below and
			// returns an empty dictionary.
			if (PlayerPrefs.HasKey("prefserversaveslots") && PlayerPrefs.GetString("prefserversaveslots") != string.Empty)
				numSlots = Convert.ToInt32 (PlayerPrefs.GetString("prefserversaveslots")); // From the last result from the webservice handler
			
			for (int slotIndex = 0; slotIndex < numSlots; slotIndex++)
			{			
				// Slots without metadata (missing file or failed load) are left out, so keys can
				// have gaps. With 3 slots and saves in 0 and 2, the keys are {0, 2}.
				SaveMetadata metaData = LoadMetaData(slotIndex);

				if (metaData != null)
				{
					saveDictionary.Add(slotIndex, metaData);
				}
			}
		}
		catch (System.Exception e) {
			Debug.LogError("Save::GetSaveGameSlotMetadata() - exception " + e.Message);

			Game.saveError = true;			
			errorMessage  = e.GetType() + " - " + e.Message;
			errorStackTrace = e.StackTrace;
			errorMethod   = "Save::GetSaveGameSlotMetadata()";
		}
		
		return saveDictionary;
	}

	public static void GetSaveCloudStatus()
	{
		AjaxRequest request = new AjaxRequest();
		
		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add("action", "getcloudmeta");
		data.Add("custid", PlayerPrefs.GetString("prefservercid"));
		
		request.Post(data, CheckSaveCloudStatus);
	}

	private static void CheckSaveCloudStatus(WWW response)
	{
		// Any non-null error counts as a failure.
		bool hasError = (response.error != null);	
		
		Dictionary<int, SaveMetadata> offlineSaves = GetSaveGameSlotMetadata();
		
		// A new dictionary is built each time, so slots that are not set below have no status at
		// all.
		SaveStatus = new Dictionary<int, SaveCloudStatus>();
		
		if (!hasError)
		{
			//Slots
			JSONNode jsonResponse = JSON.Parse(response.text);
			JSONNode cloudSaves = jsonResponse["Slots"];

			int cloudSaveCount = cloudSaves.Count;
			string customerID = PlayerPrefs.GetString("prefservercid");

			//loop cloud files
			for (int i = 0; i < cloudSaveCount; i++)
			{
				// Each cloud entry is compared with every local slot, and later entries overwrite
				// earlier results. Example: a local save at 10:00 with cloud entries at 09:00 then
				// 11:00 is first marked UpToDate, then OutOfDate.
				DateTime cloudSave = DateTime.Parse(cloudSaves[i]["SaveDate"].Value);

				//loop user's local files
				foreach (int key in offlineSaves.Keys)
				{
					DateTime saveDate = default(DateTime).FromEpochSeconds(PlayerPrefs.GetInt ("Slot_" + customerID + "_" + key));
					DateTime offlineSave = offlineSaves[key].SaveDate;

					if (offlineSave >= cloudSave)
						SaveStatus[key] = SaveCloudStatus.UpToDate;
					else if (offlineSave < cloudSave)
						SaveStatus[key] = SaveCloudStatus.OutOfDate;
				}
			}
			// With no cloud entries SaveStatus stays empty and the load button is not shown here.
			if (cloudSaveCount > 0)
			{
				UI.GetInstance ().ShowLoadGameButton ();
			}
		}
		else
		{
			// With no usable response, every local slot is marked Offline.
			foreach (int key in offlineSaves.Keys)
				SaveStatus.Add(key, SaveCloudStatus.Offline);
		}

		// Called on both paths so the UI shows the rebuilt statuses.
		UI.GetInstance().UpdateSaveStatus();
	}

	// Called by the Home screen when loading the game; this is an automated feature upon loading the game
	public static void CheckForAutoDownload()
	{
		AjaxRequest request = new AjaxRequest();

		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add("action", "getcloudmeta");
		data.Add("custid", PlayerPrefs.GetString("prefservercid"));

		request.Post(data, CheckForAutoDownloadCallback);

		// The loading indicator is shown right after posting. Each branch of the callback hides
		// it, and the download branch does so through AutoDownloadSaveFromCloud.
		UI.GetInstance().ShowGenericLoading();
	}

	public static void CheckForAutoDownloadCallback(WWW response)
	{
		bool hasError = (response.error != null);
		Dictionary<int, SaveMetadata> localSaves = GetSaveGameSlotMetadata ();
		int LocalSaveCount = localSaves.Count;

		if (!hasError) {
			//Slots
			JSONNode jsonResponse = JSON.Parse (response.text);
			JSONNode cloudSaves = jsonResponse ["Slots"];

			int RemoteSaveCount = cloudSaves.Count;
			string customerID = PlayerPrefs.GetString ("prefservercid"); // We are loading based on new customerID and the onus is on the backend to ensure only that customer's saves are retrieved

			// cloud saves exist, but no local saves
			if (LocalSaveCount == 0 && RemoteSaveCount > 0) {
				// Downloads only when this device has no local saves and at least one cloud entry,
				// copying cloud slot 0 into local slot 0.
				AutoDownloadSaveFromCloud ();
			} else {
				// On a request error the loading indicator is hidden in the outer branch.
				UI.GetInstance ().HideGenericLoading ();
			}
		} else {
			UI.GetInstance ().HideGenericLoading ();
		}
	}

	private static void AutoDownloadSaveFromCloud()
	{
		// Assumes that slot0 is available in cloud (highlander rule user only has a single slot available)
		GetFileFromCloud (0, 0);

		// Outside WebGL, GetFileFromCloud has already written the file by now, so the redrawn
		// start screen can list it.
		UI.GetInstance().HideGenericLoading();
		UI.GetInstance().DrawStartScreen();
	}

	public static void DownloadUpdatedCloudSaveAndLoad()
	{
		UI.GetInstance().ShowGenericLoading ();
		// Assumes that slot0 is available in cloud (highlander rule user only has a single slot available)
		GetFileFromCloud (0, 0);
		// Load the game
		UI.GetInstance ().StartCoroutine(UI.GetInstance().LoadSaveGameButtonClickHandler(0));
		// StartCoroutine returns at the coroutine's first yield, so loading may still be in
		// progress when the indicator is hidden and modals close.
		UI.GetInstance().HideGenericLoading ();
		ModalController.Instance().CloseAllModals();
	}

	public static int GetNumSaveSlots()
	{
		int saveCount = 0;
		int numSlots = 1;
		// Same slot-count rule as GetSaveGameSlotMetadata, but here a non-numeric setting throws
		// out of the method.
		if (PlayerPrefs.HasKey("prefserversaveslots") && PlayerPrefs.GetString("prefserversaveslots") != string.Empty)
			numSlots = Convert.ToInt32 (PlayerPrefs.GetString("prefserversaveslots")); // From the last result from the webservice handler

		string customerID = PlayerPrefs.GetString ("prefservercid");

		for (int i = 0; i < numSlots; i++)
		{
			string saveFilename = "SM2018_save_" + i;
			if (Application.identifier.Contains("com.jallevik.sm2018")) {
				saveFilename = "SM2018_save_" + customerID + "_" + i;
			}

			// Counts slot files that exist, whether or not their metadata loads.
			if (ES2.Exists (saveFilename))
				saveCount++;
		}
		
		return saveCount;
	}

	public static void GetAndDrawCloudSaveSlotMetadata()
	{
		AjaxRequest request = new AjaxRequest();
		
		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add("action", "getcloudmeta");
		data.Add("custid", PlayerPrefs.GetString("prefservercid"));
		
		request.Post(data, CloudMetaDataCallback);
	}

	private static void CloudMetaDataCallback(WWW response)
	{
		bool hasError = (response.error != null);
		
		if (!hasError)
		{
			//Slots
			JSONNode jsonResponse = JSON.Parse(response.text);
			JSONNode cloudSaves = jsonResponse["Slots"];
			// Entries are keyed by their "SlotNum" field, not by their position. Two entries with
			// the same slot number make Dictionary.Add throw.
			int numSlots = cloudSaves.Count;

			var metaDatas = new Dictionary<int, SaveMetadata>();

			for (int g = 0; g < numSlots; g++) {
				SaveMetadata s = new SaveMetadata();
				int slotNum = cloudSaves [g] ["SlotNum"].AsInt;
				int clubID = cloudSaves [g] ["ClubID"].AsInt;
				string saveDateStr = cloudSaves [g] ["SaveDate"].Value;
				string gameDateStr = cloudSaves [g] ["GameDate"].Value;
				string clubName = cloudSaves [g] ["ClubName"].Value;
				string clubBadge = cloudSaves [g] ["LogoFilename"].Value;

				s.clubId = clubID;
				s.GameDate = DateTime.Parse (gameDateStr);
				s.SaveDate = DateTime.Parse (saveDateStr);
				s.Name = clubName;
				s.ClubBadge = clubBadge;

				metaDatas.Add (slotNum, s);
			}

			// Drawn only while the save/load modal is open. On a request error nothing is drawn.
			if (ModalController.Instance().IsSaveLoadModalActive ()) {
				SaveLoadScreen.instance.drawCloudSaveSlots (metaDatas);
			}
		}
	}

	public static bool isSaveSlotsEmpty()
	{
		int numSavedGames = GetNumSaveSlots ();
		return numSavedGames == 0;
	}
	
	public static void CopySaveToCloud(int LocalSlotNumber, int cloudSlotNumber)
	{
		// Cloud slot buttons are disabled before the file check, and an upload starts only if the
		// local slot file exists.
		if (SaveLoadScreen.instance != null)
			SaveLoadScreen.disableCloudSlotButtons();

		string customerID = PlayerPrefs.GetString("prefservercid");
		string saveFilename = "SM2018_save_" + LocalSlotNumber;
		if (Application.identifier.Contains ("com.jallevik.sm2018")) {
			saveFilename = "SM2018_save_" + customerID + "_" + LocalSlotNumber;
		}

		if (ES2.Exists (saveFilename)) {
			Game.instance.upload.StartUpload (saveFilename, cloudSlotNumber, LocalSlotNumber);
		}
	}

	public static void LoadFromCloud(int cloudSlotNumber, int localSlotNumber)
	{
		Helpers.NotImplemented();
	}

	public static void DeleteFromCloud (int slotNumber)
	{
		AjaxRequest request = new AjaxRequest();
		string customerID = PlayerPrefs.GetString("prefservercid");
		
		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add("action", "deleteCloudSlot");
		data.Add("custid", PlayerPrefs.GetString("prefservercid"));
		data.Add("slotnum", slotNumber.ToString ());
		// This name always uses the customer-first form, whatever the application identifier is.
		// The empty callback ignores the response.
		data.Add ("filename", "SM2018_save_" + customerID + "_" + slotNumber);
		
		request.Post(data, DeleteFromCloudCallback);
	}

	private static void DeleteFromCloudCallback(WWW response)
	{

	}

	public static void DeleteSaveGame(int slotNumber)
	{
		try {
			string customerID = PlayerPrefs.GetString("prefservercid");
			string saveFilename = "SM2018_save_" + slotNumber;
			if (Application.identifier.Contains("com.jallevik.sm2018")) {
				saveFilename = "SM2018_save_" + customerID + "_" + slotNumber;
			}
			
			if (ES2.Exists(saveFilename))
			{
				ES2.Delete(saveFilename);
				// The start screen is redrawn only when a file was deleted and the home screen is
				// current.
				if(UI.GetInstance().g_currentscreen == (int)Constants.Screen.HOME)
					UI.GetInstance().DrawStartScreen();
			}
		} catch (System.Exception e) {
			Debug.LogError("Save::DeleteSaveGame() - failed to delete from slot " + slotNumber + " - " + e.Message);

			Game.saveError = true;			
			errorMessage  = e.GetType() + " - " + e.Message;
			errorStackTrace = e.StackTrace;
			errorMethod   = "Save::DeleteSaveGame()";
		}
	}

	public static SaveMetadata LoadMetaData(int slotNumber)
	{
		string customerID = PlayerPrefs.GetString("prefservercid");
		string saveFilename = "SM2018_save_" + slotNumber;
		Game.LogConsole ("### LoadMetaData - customerID = " + customerID);
		if (Application.identifier.Contains("com.jallevik.sm2018")) {
			saveFilename = "SM2018_save_" + customerID + "_" + slotNumber;
		}

		// Returns null when the slot file is missing or the metadata load throws. The exception is
		// swallowed, so callers treat both cases as an empty slot.
		SaveMetadata returnValue = null;

		try
		{	
			if (ES2.Exists(saveFilename))
			{
				returnValue = ES2.Load<SaveMetadata>(saveFilename + "?tag=metadata");
			}
				
		}
		catch (System.Exception) {
		}

		return returnValue;
	}

	public static IEnumerator LoadData (int slotNumber, string customerID)
	{
		string saveFilename = "SM2018_save_" + slotNumber;
		// CielaSpike thread switching: JumpToUnity moves to the main thread for Unity calls such
		// as Application.identifier, and JumpBack returns to a background thread.
		yield return Ninja.JumpToUnity;
		if (Application.identifier.Contains("com.jallevik.sm2018")) {
			saveFilename = "SM2018_save_" + customerID + "_" + slotNumber;
		}
		yield return Ninja.JumpBack;

		// A missing file ends the coroutine without setting isGameLoading.
		if (ES2.Exists(saveFilename))
		{
			Constants.isGameLoading = true;
			yield return Ninja.JumpToUnity;
			GameObject gameContainer = GameObject.Find("GameContainer").gameObject;

			SaveMetadata data = ES2.Load<SaveMetadata>(saveFilename + "?tag=metadata");
			// The saved build version and data pack name replace the current statics before game
			// data is read.
			buildVersion = data.BuildVersion;
			saveDataPack = data.DataFileName;

			// Progress climbs from 0 to 0.9, with a 0.05 s pause after each update so the loading
			// screen can render.
			UI.SetLoadingScreenStatus (Translation.GetText ("loading-save-game"), 0f);
			yield return new WaitForSeconds(0.05f);

			ES2.LoadObject(saveFilename + "?tag=game");
			UI.SetLoadingScreenStatus (Translation.GetText ("loading-save-game"), 0.05f);
			yield return new WaitForSeconds(0.05f);
			
			ES2.LoadObject (saveFilename + "?tag=game");
			UI.SetLoadingScreenStatus (Translation.GetText ("downloading-game-data"), 0.1f);
			yield return new WaitForSeconds (0.05f);
			
			ES2.LoadObject (saveFilename + "?tag=game");
			UI.SetLoadingScreenStatus (Translation.GetText ("loading-images"), 0.2f);
			yield return new WaitForSeconds (0.05f);
			
			ES2.LoadObject (saveFilename + "?tag=game");
			UI.SetLoadingScreenStatus (Translation.GetText ("loading-league"), 0.3f);
			yield return new WaitForSeconds (0.05f);
			
			ES2.LoadObject (saveFilename + "?tag=game");
			UI.SetLoadingScreenStatus (Translation.GetText ("loading-schedule-data"), 0.4f);
			yield return new WaitForSeconds (0.05f);
			
			ES2.LoadObject (saveFilename + "?tag=game");
			UI.SetLoadingScreenStatus (Translation.GetText ("loading-fixture-data"), 0.5f);
			yield return new WaitForSeconds (0.05f);
			
			ES2.LoadObject (saveFilename + "?tag=game");
			UI.SetLoadingScreenStatus (Translation.GetText ("loading-squad-data"), 0.6f);
			yield return new WaitForSeconds (0.05f);
			
			ES2.LoadObject (saveFilename + "?tag=game");
			UI.SetLoadingScreenStatus (Translation.GetText ("loading-transfer-data"), 0.7f);
			yield return new WaitForSeconds (0.05f);

			ES2.LoadObject (saveFilename + "?tag=game");
			UI.SetLoadingScreenStatus (Translation.GetText ("loading-transfer-data"), 0.8f);
			yield return new WaitForSeconds (0.05f);

			ES2.LoadObject (saveFilename + "?tag=game");
			UI.SetLoadingScreenStatus (Translation.GetText ("loading-please-wait"), 0.9f);
			yield return new WaitForSeconds (0.05f);

			yield return new WaitForEndOfFrame ();
			Game.instance.GameStart();

			// currentSlot is -1 only before the first load, so loadingInGame is true when a game
			// was already open. fillMissingData then also rebuilds the top bar and tactics screen.
			bool loadingInGame = (currentSlot != -1);
			currentSlot = slotNumber;
			fillMissingData(loadingInGame);
			// The grass cut choice is stored per slot in PlayerPrefs under "GrassCutType" plus the
			// slot number.
			Stadium.yourGrassCut = PlayerPrefs.GetInt ("GrassCutType" + currentSlot);

			ManagerTraits.fillLevelManagerTraits ();

			Messages.RefreshMessageContent ();
			Game.CheckManagedClubPlayers ();
			Game.CheckManagedRetiredPlayers ();

			// Example: a stored saveVersion of 2 becomes 4, 3 becomes 5, and 7 is left alone.
			if (saveVersion < 3) {
				saveVersion = 4;
			} else if (saveVersion == 3) {
				saveVersion = 5;
			}

			yield return Ninja.JumpBack;

			// Cleared on the background thread after JumpBack.
			Constants.isGameLoading = false;
		}
		yield break;
	}

	/// <summary>
	/// Loaded called for web. Receives main Game component as a serialized string and replaces what is currently in memory
	/// From WebGLPlayer.cs
	/// </summary>
	public static bool LoadDataForWeb(Game newInstance, int slotNumber)
	{
		try
		{
			// Destroys the container's current Game component, points Game.instance at the
			// supplied object, and adds a new Game component. Returns false if any step throws.
			Constants.isGameLoading = true;
			GameObject gameContainer = GameObject.Find("GameContainer").gameObject;
			Game.instance = null;
			Destroy(gameContainer.GetComponent<Game>());

			Game.instance = newInstance;	
			gameContainer.AddComponent<Game>();

			currentSlot = slotNumber;
			Constants.isGameLoading = false;
		} catch (System.Exception e) { // 30/01/2017, Replaced OutOfMemoryException with System.Exception.
									   // Reason: When checking for Free Agents while game is still loading, this crashes on WebGL - may be Mono / UT version related
			Debug.LogError("Failed to load byte array - " + e.Message);
			return false;
		}
		return true;
	}

	public  static  void    fillMissingData(bool loadingInGame)
	{
        Game.LogConsole("Entering fillMissingData");
		// Rebuilds data derived from the freshly deserialized game. The order matters: transfer
		// data is reset before Transfers.instance is restored from the instance SaveGame stored.
		Game g = Game.instance;
        
		g.PopulatePlayerRatingCache ();
		
		Transfers.ResetTransferData ();
		Transfers.instance = g.transferInstance;
		Transfers.initialise (g.CurrentDate, Club.GetCountryDataID(Game.GetCurrentUserClubID()), true);
		
		g.LoadStadiumsFromNamePack();
		
		g.LoadImageCache();
		
		//1.8.1 - Loading game has (or is?) creating duplicate schedule entries for CUP games
		// - where the group stage games are played, a new cup game record is created and the repeat (from last save) are left unplayed creating duplicates
		// - Quick fix is to remove all unplayed 
		//2.0.0 - Fix should now be included within RefreshScheduleAfterGameLoad()
		g.g_season.Schedule.RemoveUnplayedCupGames();
		
		Cup.RefreshScheduleAfterGameLoad();
		ContinentalComp.RefreshScheduleAfterGameLoad();
		
		FormationData.MakeGridPos();
		
		g.PopulateManagerDataAfterLoad();

		if (loadingInGame) {
			// The top bar overlay is created if it is missing, before it is activated and
			// initialised.
			if(UI.GetInstance().topBar == null)
				UI.GetInstance().CreateOverlayElement(Constants.OverlayElement.TOP_BAR);
			
			UI.GetInstance().topBar.SetActive(true);
			UI.GetInstance().topBar.GetComponent<TopBar>().Init();
			UI.GetInstance().CheckForAndCreateScreenIfNeeded((int)Constants.Screen.VIEW_TACTICS);
			UI.GetInstance().tacticsScreen.InitTacticsScreen();
		}
	}

	public static int GetMostRecentSaveID(Dictionary<int, SaveMetadata> saves = null)
	{
		// When no dictionary is passed, local metadata is read again.
		if (saves == null)
			saves = GetSaveGameSlotMetadata ();
		// -1 is returned when there are no saves.
		int key = -1;

		if (saves.Count != 0) {
			key = saves.First().Key;
			
			// Strict less-than keeps the earlier key on ties. Example: slot 0 saved Monday and
			// slot 1 saved Tuesday returns 1, while equal dates return the first key.
			foreach(int slot in saves.Keys)
			{
				if(saves[key].SaveDate < saves[slot].SaveDate)
				{
					key = slot;
				}
			}
		}
		
		return key;
	}

	public static string getMostRecentSavesDataPackFilename ()
	{
		Dictionary<int, SaveMetadata> saves = GetSaveGameSlotMetadata ();
		// Same scan as GetMostRecentSaveID, but returns the data pack name, or null when there are
		// no saves.
		string saveName = null;
		
		if (saves.Count != 0) {
			int key = saves.First().Key;
			saveName = saves.First().Value.DataFileName;
			
			foreach (int slot in saves.Keys) {
				if (saves [key].SaveDate < saves [slot].SaveDate) {
					key = slot;
					saveName = saves [slot].DataFileName;
				}
			}
		}
		
		return saveName;
	}

	public static void SendErrorToDatabase()
	{
		AjaxRequest request = new AjaxRequest();

		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add("action", "reportSaveError");
		data.Add("custid", PlayerPrefs.GetString("prefservercid"));
		// Built from the statics set by the last recorded error.
		data.Add("errormsg", errorMethod + " - " + errorMessage + " - " + errorStackTrace);

		// Don't email for space issues
		if (errorMessage.IndexOf ("Disk full") == -1 && errorMessage.IndexOf ("Too many open files") == -1) {
			// Only upload error from matching game versions, as older versions may contain fixed errors
			string applicationVer = (Application.platform == RuntimePlatform.IPhonePlayer) ? "1.0.0" : Application.version;
			// On iPhone the compared version is always "1.0.0", so a report is posted there only
			// when Game.latestVersion equals that string.
			if (Game.latestVersion == applicationVer) {
				request.Post (data, SendErrorCallback);
			}
		}
	}

	private static void SendErrorCallback(WWW response)
	{

	}

	public static void InitiateCloudSave()
	{
		UI.GetInstance ().ShowGenericLoading ();
		ModalController.Instance().ShouldExitAfterCloudSave = false;
		// SaveData finishes synchronously unless a save is already in progress. In that case it
		// only queues, and the upload uses the file already on disk.
		SaveData(currentSlot, false);
		// Always uploads to cloud slot 0.
		CopySaveToCloud(currentSlot, 0);
	}
}
