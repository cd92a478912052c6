/*
 * Manages match overlay buttons: sets the continue label on start and, once the outro finishes,
 * makes the continue button return to the main menu via SeController.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchOverlay : MonoBehaviour {

	public GameObject overview2Dbtn;
	public GameObject tacticsBtn;
	public GameObject playerStatsBtn;
	public GameObject overviewUI;
	public GameObject matchOverlay;
	public GameObject sideBarMatch;
	public GameObject pitchBtn;
	private bool overviewOn;
	
	// Use this for initialization
	void Start () {
		GameObject.Find("OverlayCanvasMatch/MatchOverlay/EndContinueButton/Text").GetComponent<Text> ().text = Translation.GetText ("continue");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	private void DrawOverlay()
	{
		// Each call flips overviewOn and adds another listener; the listener reads the field when
		// clicked, so it applies the current value.
		overviewOn = !overviewOn;
		overview2Dbtn.GetComponent<Button> ().onClick.AddListener (delegate() {
			overviewUI.SetActive(overviewOn);
		});
	}

	public void OverlayOutroDone()
	{
		GameObject.Find ("OverlayCanvasMatch/MatchOverlay/EndContinueButton").GetComponent<Button> ().onClick.AddListener (() => 
			GameObject.Find("PitchHolder").GetComponent<SeController> ().LoadBackToMainMenu ()
		);
	}
}
