using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelUpScreen : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Plays the particle system under BottomPanel; throws if that child or its ParticleSystem is
	/// missing.
	/// </summary>
	public void PlayLevelUpParticles(){
		transform.Find("BottomPanel/particle").GetComponent<ParticleSystem>().Play();
	}
}
