using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The save/load modal (ModalController.ShowSaveLoadModal): one row per local save slot, cloned from
/// the hidden template row BottomPanel/SaveSlots/SlotRow, and one per cloud copy the server lists
/// (BottomPanel/CloudSlots). Loading opens a slot that holds a save; saving, or choosing the slot of a
/// new game, takes any of the slots the server setting allows. A cloud row downloads its copy into
/// the local slot of the same number. Each save and each cloud copy has a button that deletes it.
/// </summary>
public class SaveLoadScreen : MonoBehaviour
{
	public static SaveLoadScreen instance;

	static bool isNewGame;
	static bool isLoadGame;

	// The component of the modal that ShowSaveLoadModal has just opened.
	public static void init(bool isNew, bool isLoad)
	{
		isNewGame = isNew;
		isLoadGame = isLoad;
		instance = GameObject.Find("SaveLoadModal(Clone)").GetComponent<SaveLoadScreen>();
	}

	public void drawSaveSlots()
	{
		Transform list = transform.Find("BottomPanel/SaveSlots");
		GameObject template = ClearRows(list);
		Dictionary<int, SaveMetadata> saves = Save.GetSaveGameSlotMetadata();
		// The number of local slots is the server's setting, as in Save.GetSaveGameSlotMetadata.
		string setting = PlayerPrefs.GetString("prefserversaveslots");
		int numSlots = setting != string.Empty ? Convert.ToInt32(setting) : 1;
		for (int slot = 0; slot < numSlots; slot++)
		{
			SaveMetadata save;
			bool hasSave = saves.TryGetValue(slot, out save);
			if (isLoadGame && !hasSave)
				continue;
			Transform row = AddRow(list, template, slot, save);
			row.Find("Empty").gameObject.SetActive(!hasSave);
			if (hasSave)
			{
				row.Find("Details/Balance").GetComponent<Text>().text = Helpers.GetValueText(save.Balance, true);
				row.Find("Details/Position").GetComponent<Text>().text = Helpers.GetOrdinalString(save.LeaguePosition);
			}
			int chosen = slot;
			row.GetComponent<Button>().onClick.AddListener(delegate { SlotChosen(chosen); });
			row.Find("DeleteBtn").gameObject.SetActive(hasSave);
			row.Find("DeleteBtn").GetComponent<Button>().onClick.AddListener(delegate { Save.DeleteSaveGame(chosen); drawSaveSlots(); });
		}
		Save.GetAndDrawCloudSaveSlotMetadata();
	}

	public void drawCloudSaveSlots(Dictionary<int, SaveMetadata> cloudSaves)
	{
		Transform list = transform.Find("BottomPanel/CloudSlots");
		GameObject template = ClearRows(list);
		foreach (KeyValuePair<int, SaveMetadata> cloudSave in cloudSaves)
		{
			int slot = cloudSave.Key;
			Transform row = AddRow(list, template, slot, cloudSave.Value);
			row.GetComponent<Button>().onClick.AddListener(delegate { Save.GetFileFromCloud(slot, slot); });
			// The server is asked to drop the copy; the list is redrawn without it.
			row.Find("DeleteBtn").GetComponent<Button>().onClick.AddListener(delegate
			{
				Save.DeleteFromCloud(slot);
				cloudSaves.Remove(slot);
				drawCloudSaveSlots(cloudSaves);
			});
		}
	}

	// While a save is uploaded (Save.CopySaveToCloud) the cloud copies are not to be downloaded.
	public static void disableCloudSlotButtons()
	{
		foreach (Transform row in instance.transform.Find("BottomPanel/CloudSlots"))
		{
			if (row.gameObject.activeSelf)
				row.GetComponent<Button>().interactable = false;
		}
	}

	void SlotChosen(int slot)
	{
		if (isLoadGame)
		{
			// On the UI, as this modal is closed when the load starts.
			UI.GetInstance().StartCoroutine(UI.GetInstance().LoadSaveGameButtonClickHandler(slot));
		}
		else if (isNewGame)
		{
			Save.currentSlot = slot;
			ModalController.Instance().CloseModal();
		}
		else
		{
			Save.SaveData(slot, true);
			Save.currentSlot = slot;
			drawSaveSlots();
		}
	}

	// Drops the rows drawn before and gives the template row, which stays hidden.
	static GameObject ClearRows(Transform list)
	{
		GameObject template = list.Find("SlotRow").gameObject;
		template.SetActive(false);
		foreach (Transform row in list)
		{
			if (row.gameObject != template)
				Destroy(row.gameObject);
		}
		return template;
	}

	static Transform AddRow(Transform list, GameObject template, int slot, SaveMetadata save)
	{
		GameObject row = Instantiate(template, list, false);
		row.name = "Slot " + slot;
		row.SetActive(true);
		row.transform.Find("Details").gameObject.SetActive(save != null);
		if (save != null)
		{
			row.transform.Find("Details/ClubName").GetComponent<Text>().text = save.Name;
			row.transform.Find("Details/GameDate").GetComponent<Text>().text = save.GameDate.ToString("dd/MM/yyyy");
			row.transform.Find("Details/SaveDate").GetComponent<Text>().text = save.SaveDate.ToString("dd/MM/yyyy HH:mm");
		}
		return row.transform;
	}
}
