/*
 * Builds and wires the settings modal of ModalController, with one layout for mobile and one for
 * desktop, and drives the exit flow that leads from it. ShowSettingsModal picks the layout and
 * falls through to ShowSettingsModalDesktop on desktop. Both fill a prefab instance found by fixed
 * child paths and attach button listeners that open other modals or toggle stored preferences.
 * ExitGame asks for confirmation, then ShowCloudBackupConfirm offers a cloud save. Declining that
 * save starts the static ExecuteExitCode coroutine, which tears down the game objects and static
 * caches and reloads the generated scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public partial class ModalController : MonoBehaviour {

	/// <summary>
	/// Fills the desktop settings prefab. It mirrors the mobile branch of ShowSettingsModal, but
	/// keeps the language row visible, has no rate-app row, shows Exit only for a user with a club,
	/// and hides Exit otherwise.
	/// </summary>
	public void ShowSettingsModalDesktop() {
		GameObject modalPrefab = Resources.Load<GameObject>("SettingsModal_Desktop");
		GameObject modal = DisplayModal(modalPrefab, Translation.GetText("settings"));

		// DisplayModal can return null, and then nothing is built. The return comes before
		// settingsPanelActive is set, so the flag is only raised when a modal actually exists.
		if (modal == null) {
			return;
		}

		settingsPanelActive = true;

		modal.name = "SettingsModal";

		// The stored ID is a decimal string. It is parsed to an int, written in uppercase
		// hexadecimal and wrapped, so "255" becomes "#DFFX". Convert.ToInt32 throws on a
		// non-numeric or out-of-range string. An empty or missing value is shown as an empty
		// label.
		string ccid = PlayerPrefs.GetString("prefservercid", string.Empty);

		if (!string.IsNullOrEmpty(ccid)) {
			ccid = "#D" + System.Convert.ToString(System.Convert.ToInt32(ccid), 16).ToUpper() + "X";
		}
		modal.transform.Find("TopPanel/CustomerID").GetComponent<Text>().text = ccid;

		// Every row below is reached by a path relative to this container. The prefab must contain
		// each named child, because Transform.Find returns null for a missing one and the chained
		// call then throws.
		GameObject contents = modal.transform.Find("BottomPanel/SettingsContents").gameObject;

		// Language
		GameObject languageObject = contents.transform.Find("Language/Button").gameObject;
		// The listener goes through Instance() rather than this, so the language modal opens on
		// whatever instance that accessor returns.
		languageObject.GetComponent<Button>().onClick.AddListener(delegate {
			Instance().ShowLanguageModal();
		});

		// Tutorial
		contents.transform.Find("Tutorial").gameObject.SetActive(false);

		// Link Device
		contents.transform.Find("LinkDevice").gameObject.SetActive(false);

		// Play Centre
		contents.transform.Find("PlayCentre").gameObject.SetActive(false);

		// Current Language
		string savedLang = Translation.GetSavedLanguage();
		// The saved language code is used as a key to get its display name, so it must be present
		// in AVAILABLE_LANGUAGES.
		contents.transform.Find("Language/Button/Text").GetComponent<Text>().text = Constants.AVAILABLE_LANGUAGES[savedLang];

		// Music
		contents.transform.Find("Music/Text").GetComponent<Text>().text = Translation.GetText("music");
		// For Music, a stored 0 means on. A missing key also reads as 0, so music shows as on by
		// default.
		if (PlayerPrefs.GetInt("Music") == 0) {
			contents.transform.Find("Music/Button/Text").GetComponent<Text>().text = Translation.GetText("on");
			contents.transform.Find("Music/Button").GetComponent<Image>().color = Helpers.HexToColour("25B800FF");
		} else {
			contents.transform.Find("Music/Button/Text").GetComponent<Text>().text = Translation.GetText("off");
			contents.transform.Find("Music/Button").GetComponent<Image>().color = Helpers.HexToColour("FF0000FF");
		}
		// The closure captures contents and passes the whole Music row to the static
		// Settings.ToggleMusic. That method gets the row rather than the button, so it can restyle
		// the row's children.
		contents.transform.Find("Music/Button").GetComponent<Button>().onClick.AddListener(delegate {
			Settings.ToggleMusic(contents.transform.Find("Music").gameObject);
		});

		// SFX
		if (PlayerPrefs.GetInt("SFX") == 0) {
			contents.transform.Find("SFX/Button/Text").GetComponent<Text>().text = Translation.GetText("on");
			contents.transform.Find("SFX/Button").GetComponent<Image>().color = Helpers.HexToColour("25B800FF");
		} else {
			contents.transform.Find("SFX/Button/Text").GetComponent<Text>().text = Translation.GetText("off");
			contents.transform.Find("SFX/Button").GetComponent<Image>().color = Helpers.HexToColour("FF0000FF");
		}
		contents.transform.Find("SFX/Button").GetComponent<Button>().onClick.AddListener(delegate {
			Settings.ToggleSFX(contents.transform.Find("SFX").gameObject);
		});

		// Shadows
		if (PlayerPrefs.GetInt("ShadowsEnabled") == 0) {
			// Shadows uses the opposite convention to Music and SFX: here a stored 0, and so a
			// missing key, means off.
			contents.transform.Find("Shadows/Button/Text").GetComponent<Text>().text = Translation.GetText("off");
			contents.transform.Find("Shadows/Button").GetComponent<Image>().color = Helpers.HexToColour("FF0000FF");
		} else {
			contents.transform.Find("Shadows/Button/Text").GetComponent<Text>().text = Translation.GetText("on");
			contents.transform.Find("Shadows/Button").GetComponent<Image>().color = Helpers.HexToColour("25B800FF");
		}
		contents.transform.Find("Shadows/Button").GetComponent<Button>().onClick.AddListener(delegate {
			Settings.ToggleShadows(contents.transform.Find("Shadows").gameObject);
		});
		
		
		// Translations
		contents.transform.Find("SFX/Text").GetComponent<Text>().text = Translation.GetText("sfx");
		// Labels are set after the rows are hidden. Tutorial and Save get their text even when
		// inactive, so they read correctly if shown later.
		contents.transform.Find("Shadows/Text").GetComponent<Text>().text = Translation.GetText("shadows");
		contents.transform.Find("Language/Text").GetComponent<Text>().text = Translation.GetText("language");
		contents.transform.Find("Tutorial/Text").GetComponent<Text>().text = Translation.GetText("tutorial");
		contents.transform.Find("Exit/Text").GetComponent<Text>().text = Translation.GetText("exit");
		contents.transform.Find("Exit/Button/Text").GetComponent<Text>().text = Translation.GetText("exit");
		contents.transform.Find("Save/Text").GetComponent<Text>().text = Translation.GetText("save");
		contents.transform.Find("Save/Button/Text").GetComponent<Text>().text = Translation.GetText("save");

		// Help
		contents.transform.Find("Help/Button/Text").GetComponent<Text>().text = Translation.GetText("select");
		contents.transform.Find("ChangeName/Text").GetComponent<Text>().text = Translation.GetText("change-name");
		contents.transform.Find("ChangeName/Button").GetComponent<Button>().onClick.AddListener(delegate {
			Instance().ShowUsernameChangeModal(false);
		});
		// The button label shows the current name from ManagerData.GetName(0), not a translated
		// caption.
		contents.transform.Find("ChangeName/Button/Text").GetComponent<Text>().text = ManagerData.GetName(0);

		// On China builds the Help row is hidden and gets no listener or label. The unread-count
		// blob below is still set on the hidden row.
		if (Game.instance.IsChinaBuild) {

			//hides support /help if China build
			contents.transform.Find("Help").gameObject.SetActive(false);
			
		} else {
			contents.transform.Find("Help").gameObject.SetActive(true);
			Button helpButton = contents.transform.Find("Help/Button").GetComponent<Button>();
			helpButton.onClick.AddListener(delegate {
				Instance().ShowHelpModal();
			});
			contents.transform.Find("Help/Text").GetComponent<Text>().text = Translation.GetText("help");
		}

		// The badge count comes from Game.instance.NumUnreadSupportMsgs. With 3 unread messages
		// the blob is shown with "3"; with 0 it is hidden.
		UI.GetInstance().UpdateSupportBlobImages(true);

		if (Game.instance.NumUnreadSupportMsgs > 0) {
			contents.transform.Find("Help/Button/HelpBlob").gameObject.SetActive(true);
			contents.transform.Find("Help/Button/HelpBlob/Text").GetComponent<Text>().text = Game.instance.NumUnreadSupportMsgs.ToString();
		} else {
			contents.transform.Find("Help/Button/HelpBlob").gameObject.SetActive(false);
		}

		Button submitBugButton = contents.transform.Find("SubmitBug/Button").GetComponent<Button>();
		submitBugButton.onClick.AddListener(delegate {
			Instance().showSubmitBugModal();
		});
		submitBugButton.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("submit-bug");
		contents.transform.Find("SubmitBug/Text").GetComponent<Text>().text = Translation.GetText("submit-bug");

		// A nonzero club ID selects the in-game layout: Save and Exit are visible. The zero case
		// selects the layout that offers data packs instead.
		if (Game.GetCurrentUserClubID() != 0) {
			contents.transform.Find("MatchdayType").gameObject.SetActive(false);
			contents.transform.Find("ChangeClub").gameObject.SetActive(false);
			contents.transform.Find("ForceResults").gameObject.SetActive(false);
			contents.transform.Find("TrainingDebug").gameObject.SetActive(false);
			contents.transform.Find("DataPack").gameObject.SetActive(false);
			contents.transform.Find("Save").gameObject.SetActive(true);
			contents.transform.Find("Load").gameObject.SetActive(false);
			// Load gets a listener even though its row was just hidden. The two flags to
			// ShowSaveLoadModal differ only in the first, which is false for Save and true for
			// Load.
			contents.transform.Find("Save/Button").GetComponent<Button>().onClick.AddListener(delegate {
				Instance().ShowSaveLoadModal(false, false);
			});
			contents.transform.Find("Load/Button").GetComponent<Button>().onClick.AddListener(delegate {
				Instance().ShowSaveLoadModal(true, false);
			});
			// On desktop, Exit is forced visible here and hidden in the else branch. It leads to
			// the confirm-and-backup flow in ExitGame.
			contents.transform.Find("Exit").gameObject.SetActive(true);
			contents.transform.Find("Exit/Button").GetComponent<Button>().onClick.AddListener(delegate {
				Instance().ExitGame();
			});

			contents.transform.Find("Save/Text").GetComponent<Text>().text = Translation.GetText("save");
			contents.transform.Find("Save/Button/Text").GetComponent<Text>().text = Translation.GetText("save");

		} else {
			// Without a club, Save and Load keep whatever active state the prefab has. Only the
			// data-pack row is switched on.
			contents.transform.Find("MatchdayType").gameObject.SetActive(false);
			contents.transform.Find("ChangeClub").gameObject.SetActive(false);
			contents.transform.Find("ForceResults").gameObject.SetActive(false);
			contents.transform.Find("TrainingDebug").gameObject.SetActive(false);
			contents.transform.Find("Exit").gameObject.SetActive(false);

			// The data-pack button shows the current pack name from
			// Game.instance.CurrentNamePackName as its label.
			contents.transform.Find("DataPack").gameObject.SetActive(true);
			Button dataPackButton = contents.transform.Find("DataPack/Button").GetComponent<Button>();

			dataPackButton.transform.Find("Text").GetComponent<Text>().text = Game.instance.CurrentNamePackName;
			dataPackButton.onClick.AddListener(delegate {
			 	Instance().ShowDataPackModal(false, true);
			 });
			contents.transform.Find("DataPack/Text").GetComponent<Text>().text = Translation.GetText("data-packs");
		}
	}

	/// <summary>
	/// Entry point for settings. On mobile it builds the modal from "Modals/SettingsModal" inline;
	/// on desktop it delegates to ShowSettingsModalDesktop. The two paths share helpers but not
	/// code, so a change to one layout has to be repeated in the other.
	/// </summary>
	public void ShowSettingsModal() {
		if (!Game.isDesktop) {
			GameObject modalPrefab = Resources.Load<GameObject>("Modals/SettingsModal");
			GameObject modal = DisplayModal(modalPrefab, Translation.GetText("settings"));

			if (modal == null) {
				return;
			}

			settingsPanelActive = true;

			modal.name = "SettingsModal";

			string ccid = PlayerPrefs.GetString("prefservercid", string.Empty);

			if (!string.IsNullOrEmpty(ccid)) {
				ccid = "#D" + System.Convert.ToString(System.Convert.ToInt32(ccid), 16).ToUpper() + "X";
			}
			modal.transform.Find("TopPanel/CustomerID").GetComponent<Text>().text = ccid;

			GameObject contents = modal.transform.Find("BottomPanel/SettingsContents").gameObject;

			// Language
			GameObject languageObject = contents.transform.Find("Language/Button").gameObject;
			// The language listener is still attached, but the row's parent is deactivated right
			// after, so on mobile the button cannot be reached.
			languageObject.GetComponent<Button>().onClick.AddListener(delegate {
				Instance().ShowLanguageModal();
			});

			// hide language
			languageObject.transform.parent.gameObject.SetActive(false);

			// Tutorial
			contents.transform.Find("Tutorial").gameObject.SetActive(false);

			// Rate App
			Button rateAppButton = contents.transform.Find("RateAppBtn/Button").GetComponent<Button>();
			// Rate-app labels are translated and then the whole row is hidden.
			rateAppButton.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("rate-app");
			GameObject rateAppObject = contents.transform.Find("RateAppBtn/Text").gameObject;
			rateAppObject.transform.GetComponent<Text>().text = Translation.GetText("rate-app");
			contents.transform.Find("RateAppBtn").gameObject.SetActive(false);


			// Link Device
			contents.transform.Find("LinkDevice").gameObject.SetActive(false);

			// Play Centre
			contents.transform.Find("PlayCentre").gameObject.SetActive(false);


			// Current Language
			string savedLang = Translation.GetSavedLanguage();
			// This sets the language label of the hidden row, and it still needs savedLang to be a
			// key in AVAILABLE_LANGUAGES.
			contents.transform.Find("Language/Button/Text").GetComponent<Text>().text = Constants.AVAILABLE_LANGUAGES[savedLang];

			// Music
			contents.transform.Find("Music/Text").GetComponent<Text>().text = Translation.GetText("music");
			if (PlayerPrefs.GetInt("Music") == 0) {
				contents.transform.Find("Music/Button/Text").GetComponent<Text>().text = Translation.GetText("on");
				contents.transform.Find("Music/Button").GetComponent<Image>().color = Helpers.HexToColour("25B800FF");
			} else {
				contents.transform.Find("Music/Button/Text").GetComponent<Text>().text = Translation.GetText("off");
				contents.transform.Find("Music/Button").GetComponent<Image>().color = Helpers.HexToColour("FF0000FF");
			}
			contents.transform.Find("Music/Button").GetComponent<Button>().onClick.AddListener(delegate {
				Settings.ToggleMusic(contents.transform.Find("Music").gameObject);
			});

			// SFX
			if (PlayerPrefs.GetInt("SFX") == 0) {
				contents.transform.Find("SFX/Button/Text").GetComponent<Text>().text = Translation.GetText("on");
				contents.transform.Find("SFX/Button").GetComponent<Image>().color = Helpers.HexToColour("25B800FF");
			} else {
				contents.transform.Find("SFX/Button/Text").GetComponent<Text>().text = Translation.GetText("off");
				contents.transform.Find("SFX/Button").GetComponent<Image>().color = Helpers.HexToColour("FF0000FF");
			}
			contents.transform.Find("SFX/Button").GetComponent<Button>().onClick.AddListener(delegate {
				Settings.ToggleSFX(contents.transform.Find("SFX").gameObject);
			});

			// Shadows
			if (PlayerPrefs.GetInt("ShadowsEnabled") == 0) {
				// Same inverted convention as on desktop: 0 or a missing key means shadows off.
				contents.transform.Find("Shadows/Button/Text").GetComponent<Text>().text = Translation.GetText("off");
				contents.transform.Find("Shadows/Button").GetComponent<Image>().color = Helpers.HexToColour("FF0000FF");
			} else {
				contents.transform.Find("Shadows/Button/Text").GetComponent<Text>().text = Translation.GetText("on");
				contents.transform.Find("Shadows/Button").GetComponent<Image>().color = Helpers.HexToColour("25B800FF");
			}
			contents.transform.Find("Shadows/Button").GetComponent<Button>().onClick.AddListener(delegate {
				Settings.ToggleShadows(contents.transform.Find("Shadows").gameObject);
			});
			
			
			// Translations
			contents.transform.Find("SFX/Text").GetComponent<Text>().text = Translation.GetText("sfx");
			contents.transform.Find("Shadows/Text").GetComponent<Text>().text = Translation.GetText("shadows");
			contents.transform.Find("Language/Text").GetComponent<Text>().text = Translation.GetText("language");
			contents.transform.Find("Tutorial/Text").GetComponent<Text>().text = Translation.GetText("tutorial");
			contents.transform.Find("Exit/Text").GetComponent<Text>().text = Translation.GetText("exit");
			contents.transform.Find("Exit/Button/Text").GetComponent<Text>().text = Translation.GetText("exit");
			contents.transform.Find("Save/Text").GetComponent<Text>().text = Translation.GetText("save");
			contents.transform.Find("Save/Button/Text").GetComponent<Text>().text = Translation.GetText("save");

			// Help
			contents.transform.Find("Help/Button/Text").GetComponent<Text>().text = Translation.GetText("select");
			contents.transform.Find("ChangeName/Text").GetComponent<Text>().text = Translation.GetText("change-name");
			contents.transform.Find("ChangeName/Button").GetComponent<Button>().onClick.AddListener(delegate {
				Instance().ShowUsernameChangeModal(false);
			});
			contents.transform.Find("ChangeName/Button/Text").GetComponent<Text>().text = ManagerData.GetName(0);

			// The Help and support-badge handling match the desktop path.
			if (Game.instance.IsChinaBuild) {

				//hides support /help if China build
				contents.transform.Find("Help").gameObject.SetActive(false);
				
			} else {
				contents.transform.Find("Help").gameObject.SetActive(true);
				Button helpButton = contents.transform.Find("Help/Button").GetComponent<Button>();
				helpButton.onClick.AddListener(delegate {
					Instance().ShowHelpModal();
				});
				contents.transform.Find("Help/Text").GetComponent<Text>().text = Translation.GetText("help");
			}

			UI.GetInstance().UpdateSupportBlobImages(true);

			if (Game.instance.NumUnreadSupportMsgs > 0) {
				contents.transform.Find("Help/Button/HelpBlob").gameObject.SetActive(true);
				contents.transform.Find("Help/Button/HelpBlob/Text").GetComponent<Text>().text = Game.instance.NumUnreadSupportMsgs.ToString();
			} else {
				contents.transform.Find("Help/Button/HelpBlob").gameObject.SetActive(false);
			}

			Button submitBugButton = contents.transform.Find("SubmitBug/Button").GetComponent<Button>();
			submitBugButton.onClick.AddListener(delegate {
				Instance().showSubmitBugModal();
			});
			submitBugButton.transform.Find("Text").GetComponent<Text>().text = Translation.GetText("submit-bug");
			contents.transform.Find("SubmitBug/Text").GetComponent<Text>().text = Translation.GetText("submit-bug");

			// Unlike the desktop path, Exit's active state is left as the prefab sets it; only its
			// listener is added.
			if (Game.GetCurrentUserClubID() != 0) {
				contents.transform.Find("MatchdayType").gameObject.SetActive(false);
				contents.transform.Find("ChangeClub").gameObject.SetActive(false);
				contents.transform.Find("ForceResults").gameObject.SetActive(false);
				contents.transform.Find("TrainingDebug").gameObject.SetActive(false);
				contents.transform.Find("DataPack").gameObject.SetActive(false);
				contents.transform.Find("Save").gameObject.SetActive(true);
				contents.transform.Find("Load").gameObject.SetActive(false);
				contents.transform.Find("Save/Button").GetComponent<Button>().onClick.AddListener(delegate {
					Instance().ShowSaveLoadModal(false, false);
				});
				contents.transform.Find("Load/Button").GetComponent<Button>().onClick.AddListener(delegate {
					Instance().ShowSaveLoadModal(true, false);
				});
				// With a club, Exit goes through ExitGame and so through the cloud-backup prompt
				// before anything is torn down.
				contents.transform.Find("Exit/Button").GetComponent<Button>().onClick.AddListener(delegate {
					Instance().ExitGame();
				});

				contents.transform.Find("Save/Text").GetComponent<Text>().text = Translation.GetText("save");
				contents.transform.Find("Save/Button/Text").GetComponent<Text>().text = Translation.GetText("save");

			} else {
				contents.transform.Find("MatchdayType").gameObject.SetActive(false);
				contents.transform.Find("ChangeClub").gameObject.SetActive(false);
				contents.transform.Find("ForceResults").gameObject.SetActive(false);
				contents.transform.Find("TrainingDebug").gameObject.SetActive(false);
				// Without a club, Exit quits the application directly with no confirmation and no
				// save.
				contents.transform.Find("Exit/Button").GetComponent<Button>().onClick.AddListener(delegate {
					Application.Quit();
				});

				contents.transform.Find("DataPack").gameObject.SetActive(true);
				Button dataPackButton = contents.transform.Find("DataPack/Button").GetComponent<Button>();

				dataPackButton.transform.Find("Text").GetComponent<Text>().text = Game.instance.CurrentNamePackName;
				dataPackButton.onClick.AddListener(delegate {
				 	Instance().ShowDataPackModal(false, true);
				 });
				contents.transform.Find("DataPack/Text").GetComponent<Text>().text = Translation.GetText("data-packs");
			}

		} else {
			// Desktop builds this modal from a different prefab path, "SettingsModal_Desktop".
			ShowSettingsModalDesktop();
		}
		
	}

	/// <summary>
	/// Closes the current modal, turns on the logo in the overlay's load spinner, and then asks for
	/// confirmation. The cloud-backup prompt only appears once the user confirms.
	/// </summary>
	public void ExitGame() {
		Instance().CloseModal();

		// The overlay is found by name in the scene, so "OverlayCanvas" with the
		// LoadSpinner/LoadingPanel/Logo chain must exist when this runs.
		GameObject overlayCanvasPrefab = GameObject.Find("OverlayCanvas");

					overlayCanvasPrefab
						.transform
						.Find("LoadSpinner")
						.transform.Find("LoadingPanel")
						.transform.Find("Logo")
						.gameObject.SetActive(true);

		 ShowConfirmModal(Translation.GetText("exit"), Translation.GetText("are-you-sure"), delegate {
			CloseModal();
			// The flag is cleared before the backup prompt, so its decline handler takes the
			// scene-reload exit path rather than doOnesdkExit.
			UI.GetInstance().isBackBtnPressed = false;
		
		 	ShowCloudBackupConfirm();
		 }, string.Empty);
	}

    /// <summary>
    /// Static coroutine that restarts the game from a clean state. It must be started on a live
    /// MonoBehaviour, as ShowCloudBackupConfirm does.
    /// </summary>
    public static IEnumerator ExecuteExitCode() {
		UI.GetInstance().ShowGenericLoading();
        // A one-second wait lets the loading screen render before the heavy teardown begins.
        yield return new WaitForSeconds(1);	

		GameObject gameContainer = GameObject.Find("GameContainer").gameObject;
		// Game.instance is set to null before its container is destroyed. From here on, any code
		// reading Game.instance in this frame gets null.
		Game.instance = null;
		Destroy(gameContainer);

		// These static registries outlive the destroyed objects, so they are emptied to stop the
		// reloaded scene from seeing stale screens, bars and images. runOnce is set back to true.
		UI.screens.Clear();
		UI.bottomBars.Clear();
		ImageController.Clear();
		Constants.runOnce = true;

		Transfers.ResetTransferData();
		// Setting currentSlot to -1 drops the active save slot, so the reloaded game starts with
		// none selected.
		Save.currentSlot = -1;

		// The async unload is started but not awaited. LoadScene in its default single mode then
		// replaces the loaded scenes with a fresh copy of the same one.
		SceneManager.UnloadSceneAsync("SP_Generated_Scene");
		SceneManager.LoadScene("SP_Generated_Scene");

        yield return null;
	}

	/// <summary>
	/// Offers a cloud save as the last step of exiting. The flag set here is read later by the
	/// decline handler, which runs after this method has returned.
	/// </summary>
	public void ShowCloudBackupConfirm() {
		Game.LogConsole("Entered ShowCloudBackupConfirm()");
		// True marks this prompt as part of an exit, so declining it runs the teardown coroutine.
		ShouldExitAfterCloudSave = true;

		// Accepting shows the loading screen, saves the current slot and then copies it to cloud
		// slot 0. This handler does not start the exit itself.
		ShowCloudBackupModal(Translation.GetText("save-to-cloud"), Translation.GetText("backup-check"), delegate {
			CloseModal();
			UI.GetInstance().ShowGenericLoading();
			Save.SaveData(Save.currentSlot, false);
			Save.CopySaveToCloud(Save.currentSlot, 0);
		}, delegate {
			// Declining checks isBackBtnPressed first: a back-button exit goes to doOnesdkExit.
			// Otherwise the flag decides whether the scene-reload exit runs.
			CloseModal();
			if (UI.GetInstance().isBackBtnPressed) {
				Game.instance.doOnesdkExit();
			} else if (ShouldExitAfterCloudSave) {
				// TranslateLoading runs before the coroutine so the loading screen it shows has
				// translated text.
				TranslateLoading();
				StartCoroutine(ExecuteExitCode());
			}
		});
	}

	/// <summary>
	/// The same backup prompt, shown after login. It clears the exit flag so that no path from here
	/// tears the game down.
	/// </summary>
	public void ShowCloudBackupConfirmAfterLogin() {
		Game.LogConsole("Entered ShowCloudBackupConfirmAfterLogin()");
		ShouldExitAfterCloudSave = false;

		ShowCloudBackupModal(Translation.GetText("save-to-cloud"), Translation.GetText("backup-check"), delegate {
			CloseModal();
			UI.GetInstance().ShowGenericLoading();
			Save.SaveData(Save.currentSlot, false);
			Save.CopySaveToCloud(Save.currentSlot, 0);
		}, delegate {
			CloseModal();
			// Declining here continues the login flow through Game.instance.LoginResultAction
			// instead of exiting.
			Game.instance.LoginResultAction();
		});
	}

	/// <summary>
	/// Instance-level toggle that finds the settings rows under activeModalPanel by path, so it
	/// needs the modal to be named "SettingsModal", as both builders set.
	/// </summary>
	private void ToggleMusic() {
		// A stored 0 means music is on, so this branch switches it off, shows the off label and
		// colour, and stores 1. The else branch reverses each step.
		if (PlayerPrefs.GetInt("Music") == 0) {
			GameObject button = activeModalPanel.transform.Find("SettingsModal/BottomPanel/SettingsContents").gameObject;
			button.transform.Find("Music/Button/Text").GetComponent<Text>().text = Translation.GetText("off");
			button.transform.Find("Music/Button").GetComponent<Image>().color = Helpers.HexToColour("FF0000FF");
			PlayerPrefs.SetInt("Music", 1);
		} else {
			GameObject button = activeModalPanel.transform.Find("SettingsModal/BottomPanel/SettingsContents").gameObject;
			button.transform.Find("Music/Button/Text").GetComponent<Text>().text = Translation.GetText("on");
			button.transform.Find("Music/Button").GetComponent<Image>().color = Helpers.HexToColour("25B800FF");
			PlayerPrefs.SetInt("Music", 0);
		}
		// The menu background music is reloaded after either branch, so AudioController can pick
		// up the new preference value.
		GameObject.Find("AudioController").GetComponent<AudioController>().LoadBackgroundMusic(AudioController.SoundToPlay.MENU_BACKGROUND);
	}
}
