/*
 * Fills the level-up trait choices on the managerTraitsScreen canvas object, three trait slots per
 * level screen, from ManagerTraits.getAvailableTraits, which must already hold enough entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ManagerTraitsScreen : MonoBehaviour {
	/********************
	 * 
	 * Draw Managers Traits Screen
	 * This screen allows the user to pick from 3 random Manager Traits when they level up
	 * 
	 * *******************/
	public void drawManagerTraitsScreen() {
		GameObject gameCanvas = UI.GetInstance().gameCanvas;
		GameObject managerTraitsScreen = gameCanvas.transform.Find ("managerTraitsScreen").gameObject;

		List<int> showScreenForLevels = new List<int> {(2), (4), (6), (8), (10)};
		List<int> available = ManagerTraits.getAvailableTraits();;
		int managerLevel = 2;
		int j = 0;
		// Counter j runs across levels, so level 2 takes available[0..2] and level 4 would take
		// [3..5]. With managerLevel set to 2, only the Level2 screen is filled.
		foreach (int i in showScreenForLevels) {
			if (i <= managerLevel) {
				GameObject levelScreen = managerTraitsScreen.transform.Find ("Level" + i).gameObject;

				// for each trait
				for (int k = 1; k <= 3; k++) {
					int currentTrait = available[j];
					GameObject trait = levelScreen.transform.Find ("Trait"+k).gameObject;
					GameObject traitIcon = trait.transform.Find ("TraitIcon").gameObject;
					GameObject traitName = trait.transform.Find ("TraitName").gameObject;

					trait.transform.Find("Unknown").gameObject.SetActive(false);
					traitIcon.SetActive (true);
					traitName.SetActive (true);

					traitName.GetComponent<Text>().text = ManagerTraitData.getName(currentTrait);
					// currentTrait is declared inside the loop, so each button's listener keeps
					// its own trait ID.
					trait.GetComponent<Button>().onClick.AddListener(() => ModalController.Instance().showManagerTraitModal(currentTrait));
					j++;
				}

			}
		}
	}
}
