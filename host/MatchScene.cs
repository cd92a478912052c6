// The "Match" scene of the host example: the pitch controller and the objects the match code looks up.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// PitchHolder (SeController), the overlay (MatchOverlay, its continue button, the possession bar,
// the commentary box and the tutorial highlights), the match-day tutorial panel, the cameras and
// the debug flags.
public static class MatchScene
{
	public static void Register()
	{
		SceneManager.RegisterScene("Match", Build);
	}

	static void Build()
	{
		GameObject canvas = new GameObject("OverlayCanvasMatch");
		GameObject overlay = Child(canvas, "MatchOverlay");
		overlay.AddComponent<Animator>();
		Child(MakeButton(overlay, "EndContinueButton"), "Text").AddComponent<Text>();
		GameObject possession = Child(overlay, "Last5Possesion");
		Child(possession, "Away");
		Child(possession, "Home");
		Child(Child(overlay, "CommentryBox"), "Text").AddComponent<Text>();
		Child(Child(overlay, "MatchDayTopPanel"), "TutorialControlsImage");
		GameObject menu = Child(Child(overlay, "SideBarMatch"), "Menu");
		Child(menu, "TutorialSideImage");
		Child(menu, "TutorialTacticsImage");
		overlay.AddComponent<MatchOverlay>();

		GameObject tutorial = Child(canvas, "Tutorial");
		GameObject text = Child(tutorial, "TextContainer");
		Child(text, "MainBody").AddComponent<Text>();
		GameObject buttons = Child(text, "Buttons");
		Child(MakeButton(buttons, "Button1"), "Text").AddComponent<Text>();
		Child(MakeButton(buttons, "Button2"), "Text").AddComponent<Text>();
		Child(MakeButton(text, "Continue"), "Text").AddComponent<Text>();
		MakeButton(text, "ExitButton");
		tutorial.AddComponent<Tutorial>().isMatchDayScene = true;
		tutorial.SetActive(false);

		GameObject anchor = Child(new GameObject("SceneManager"), "CameraAnchor");
		Child(anchor, "GameCamera").AddComponent<Camera>().enabled = false;
		GameObject introCamera = Child(anchor, "IntroCamera");
		introCamera.AddComponent<Camera>();
		introCamera.AddComponent<MatchCamera>();
		new GameObject("debugMatchText").AddComponent<debugMatch>();
		new GameObject("PitchHolder").AddComponent<SeController>();
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	static GameObject MakeButton(GameObject parent, string name)
	{
		GameObject button = Child(parent, name);
		button.AddComponent<Button>();
		return button;
	}
}
