using UnityEngine;

/// <summary>
/// The background music on the "AudioController" object. The engine here plays no sound, so it
/// keeps which track is on and whether the Music setting lets it play.
/// </summary>
public class AudioController : MonoBehaviour
{
	public enum SoundToPlay { MENU_BACKGROUND }

	public SoundToPlay backgroundMusic;
	public bool musicPlaying;

	void Start()
	{
		LoadBackgroundMusic(SoundToPlay.MENU_BACKGROUND);
	}

	// "Music" 0 means on (ModalController.ToggleMusic).
	public void LoadBackgroundMusic(SoundToPlay sound)
	{
		backgroundMusic = sound;
		musicPlaying = PlayerPrefs.GetInt("Music") == 0;
	}
}
