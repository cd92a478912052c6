/*
 * Wires each region button on the world map to ask ModalController to select a continent, then
 * sets the continent heading's title from the translation table.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class ClubWorldScreen : MonoBehaviour{

	public void initWorldScreen()
	{
		Game game = Game.instance;
		GameObject gameCanvas = UI.GetInstance().gameCanvas;
		GameObject worldScreen= gameCanvas.transform.Find("worldScreen").gameObject;
		GameObject ContinentsContainer= worldScreen.transform.Find("ContinentsContainer").gameObject;
		GameObject ContinentHeading= ContinentsContainer.transform.Find("ContinentHeading").gameObject;
		GameObject worldMap= ContinentsContainer.transform.Find("world").gameObject;

		// The asia and austrilasia buttons both pass the same two arguments, 6 and 4, while each
		// other region passes a single number.
		worldMap.transform.Find ("asia").GetComponent<Button> ().onClick.AddListener(() => {ModalController.Instance().SelectContinent(6,4);});
		worldMap.transform.Find ("northamerica").GetComponent<Button> ().onClick.AddListener(() => {ModalController.Instance().SelectContinent(3);});

		worldMap.transform.Find ("southamerica").GetComponent<Button> ().onClick.AddListener(() => {ModalController.Instance().SelectContinent(2);});

		worldMap.transform.Find ("europe").GetComponent<Button> ().onClick.AddListener(() => {ModalController.Instance().SelectContinent(1);});

		worldMap.transform.Find ("africa").GetComponent<Button> ().onClick.AddListener(() => {ModalController.Instance().SelectContinent(5);});

		worldMap.transform.Find ("austrilasia").GetComponent<Button> ().onClick.AddListener(() => {ModalController.Instance().SelectContinent(6,4);});

		ContinentHeading.transform.Find ("Title").GetComponent<Text> ().text = Translation.GetText ("world-search");

	}
}
