/*
 * Fills a training report modal with one row per trained player, listing each changed attribute
 * with its old value, a rise or fall arrow and its new value. A template player row is cloned per
 * player, and the template change row inside each clone is cloned per attribute. The three lists
 * run in parallel: entry i of attributeIds and attributeChanges belongs to playerIds[i], and their
 * inner arrays must match in length.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TrainingReport : MonoBehaviour
{

	public void DrawTrainingReportModal(GameObject trainingModal, List<int> playerIds, List<int[]> attributeIds , List<int[]> attributeChanges) {
		GameObject playerRowObj = trainingModal.transform.Find("BottomPanel/Container/ScrollView/Content/TrainingRow").gameObject;
		// Clears rows left by an earlier report so that repeated calls do not stack rows; only the
		// template row is kept.
		foreach (Transform child in playerRowObj.transform.parent) {
			if (child.gameObject != playerRowObj) {
				Destroy(child.gameObject);
			}
		}

		for (int i=0;i<playerIds.Count;i+=1) {
			int playerID = playerIds[i];
			bool isPlayerGoalKeeper = PlayerData.IsGoalKeeper(playerID);
			PlayerAttributes playerAttributes = Attributes.GetAttributesForDisplay(playerID, null);
			int[] playerAttributeArray = playerAttributes.attrsDisplay;

			GameObject playerRow = (GameObject)Instantiate(playerRowObj, playerRowObj.transform.parent, false);
			playerRow.SetActive(true);
			playerRow.transform.Find("PlayerName").GetComponent<Text>().text = Player.GetName(playerID, false);
			playerRow.transform.Find("PlayerName").GetComponent<Button>().onClick.AddListener( () => { ModalController.Instance().ShowPlayerProfileModal(playerID); } );
			GameObject changeRowObj = playerRow.transform.Find("Changes/changescontainer").gameObject;

			string fileName = Game.instance.g_PlayerData[playerID].PhotoFileName;

			// Players with an empty photo file name get the default image; others load through a
			// coroutine run on this component.
			if (fileName.Length == 0) {
				Game.instance.LoadDefaultImage(fileName,playerRow.transform.Find("PlayerImage").GetComponent<Image>());
			} else {
				StartCoroutine(Game.instance.LoadImage(Helpers.GetPlayerImageUrl(fileName), fileName, playerRow.transform.Find("PlayerImage").GetComponent<Image>(), Game.instance.cachedPlayerImages, "SM2018_player_image_cache", "https://images.example/players/"));
			}
			for (int j=0; j<attributeIds[i].Length; j++) {

				int attributeId = attributeIds[i][j];
				int attributeChange = attributeChanges[i][j];
				int attributeValue = playerAttributeArray[attributeId];
				// The old value is worked back from the current displayed value, so a current 14
				// with a change of +2 shows 12, an up arrow and 14.
				int oldValue = attributeValue - attributeChange;

				GameObject changeRow = (GameObject)Instantiate(changeRowObj, changeRowObj.transform.parent, false);
				changeRow.transform.Find("attributename").GetComponent<Text>().text = AttributesFunctions.GetAttributeName(attributeId, isPlayerGoalKeeper);
				changeRow.transform.Find("number1").GetComponent<Text>().text = oldValue.ToString();
				changeRow.transform.Find("increasearrow").gameObject.SetActive(attributeChange > 0);
				changeRow.transform.Find("decreasearrow").gameObject.SetActive(attributeChange < 0);
				changeRow.transform.Find("number1 (1)").GetComponent<Text>().text = attributeValue.ToString();
				changeRow.transform.Find("number1 (2)").GetComponent<Text>().text = string.Empty;
			}
			// This hides the template inside this player's clone, after its copies are made, so
			// only the filled change rows show.
			changeRowObj.SetActive(false);
		}
		playerRowObj.SetActive(false);
	}

}
