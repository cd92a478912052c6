using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The Match scene's controller on "PitchHolder": plays Game.g_matchday_nextfix live in a
/// cSoccerEngine, a number of engine seconds each frame, and at full time writes the result into
/// the fixture. The overlay's continue button then takes the game back to the main scene.
/// </summary>
public class SeController : MonoBehaviour {
	// Engine seconds played per second of the frame clock (a 90 minute match in about 40 s), and
	// with Game.debugFast2DPitchEngine.
	const float MATCH_SPEED = 150f;
	const float FAST_MATCH_SPEED = 900f;

	public cSoccerEngine soccerEngine;
	public float matchTime;
	// Set while the players are drawn at their real size, before the game camera takes over
	// (MatchCamera.SwitchToGameCamera).
	public bool realPlayerSize = true;
	// The match waits while the intro runs and while the match-day tutorial is shown.
	public bool introDelay = true;
	public bool tutorialShown;
	bool paused;
	bool fullTime;
	int liveEngineState;
	Text commentaryText;

	void Start () {
		Game game = Game.instance;
		Fixture fixture = game.g_matchday_nextfix;
		Game.LoadFixtureToSE(fixture, fixture.Time, game.g_matchday_saveseed);
		soccerEngine = new cSoccerEngine(this, game.g_matchday_saveseed);
		soccerEngine.match.enableMinorityReport(false);
		soccerEngine.match.enableCommentary(true);
		commentaryText = soccerEngine.match.commBar.GetComponentInChildren<Text>();

		// The match-day part of the tutorial starts with the match: it holds the match until its
		// last panel (Tutorial, stage s4c) lets it go.
		Tutorial tutorial = GameObject.Find("OverlayCanvasMatch").transform.Find("Tutorial").GetComponent<Tutorial>();
		if (tutorial.getEnableTutorial() && tutorial.isMatchDayTutorial()) {
			tutorial.InitTutorial();
			togglePause(true, true);
			tutorial.GotoNextStage();
		} else {
			introDelay = false;
		}
	}

	void Update () {
		if (soccerEngine == null || paused || introDelay || fullTime) {
			return;
		}
		cMatch match = soccerEngine.match;
		// Half time and the extra-time breaks (212) hold the engine until halfTimeRun is set; the
		// teams come straight back out.
		if (liveEngineState == 212 && !match.halfTimeRun) {
			match.halfTimeRun = true;
		}
		float speed = Game.instance.debugFast2DPitchEngine ? FAST_MATCH_SPEED : MATCH_SPEED;
		matchTime = match.update(matchTime + Time.deltaTime * speed, true);
		if (match.commentaryEnabled) {
			cCommentaryRes commentary = match.commentary.updateCommentary(matchTime);
			if (commentary != null && commentary.text.Length > 0) {
				commentaryText.text = commentary.text;
			}
		}
		if (match.finished == 1) {
			FullTime();
		}
	}

	// Each state as the live match reaches it (cMatch.doLiveUpdates).
	public void liveUpdate (cState state) {
		liveEngineState = state.engineState;
	}

	// pause stops or restarts the match; tutorial says that the tutorial panel holds (or lets go
	// of) the match.
	public void togglePause (bool pause, bool tutorial) {
		paused = pause;
		if (tutorial) {
			tutorialShown = pause;
		}
	}

	// The result goes into the fixture; the overlay's continue button leads back to the main scene.
	void FullTime () {
		fullTime = true;
		Fixture fixture = Game.instance.g_matchday_nextfix;
		Game.SaveFixtureFromSE(ref fixture, soccerEngine.matchStats, soccerEngine.matchSetup);
		GameObject.Find("OverlayCanvasMatch/MatchOverlay").GetComponent<MatchOverlay>().OverlayOutroDone();
	}

	public void LoadBackToMainMenu () {
		Game.instance.ReturningFromMatchday = true;
		// Run by Game, which outlives this scene.
		Game.instance.StartCoroutine(ReturnToMainScene());
	}

	static IEnumerator ReturnToMainScene () {
		yield return SceneManager.LoadSceneAsync("SP_Generated_Scene");
		Game.instance.ResumeGameAfterMatch();
	}
}
