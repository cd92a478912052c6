/*
 * Hands the view from this camera to the game camera, triggering the overlay's fade-in and
 * switching off realPlayerSize, then deactivates this camera's object.
 */
using UnityEngine;

public class MatchCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SwitchToGameCamera()
	{
		FadeInGameCamera ();
		GameObject.Find ("SceneManager/CameraAnchor/GameCamera").GetComponent<Camera> ().enabled = true;
		gameObject.SetActive(false);
	}

	public void FadeInGameCamera()
	{
		GameObject.Find("OverlayCanvasMatch/MatchOverlay").GetComponent<Animator>().SetTrigger("FadeIn");
		GameObject.Find("PitchHolder").GetComponent<SeController>().realPlayerSize = false;
	}
}
