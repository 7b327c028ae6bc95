using UnityEngine;

/// <summary>
/// The scene's player of music and sound effects. Other scripts reach it through instance, set
/// when it wakes. It reads the music and sound settings from LudoGameManager.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioSource efxSource;				//plays the sound effects
	public AudioSource musicSource;				//plays the background music
	public static SoundManager instance = null;
	public float lowPitchRange = .95f;			//effects play at a slightly random pitch
	public float highPitchRange = 1.05f;

	void Awake () {
		instance = this;
		// The music plays while gameMusic is 1
		if (LudoGameManager.Instance.gameMusic == 1) {
			musicSource.Play ();
		}
	}

	/* Plays the clip once, only while the game sounds are on */
	public void RandomizeSfx (AudioClip clip) {
		if (LudoGameManager.Instance.gameSounds == 1) {
			efxSource.pitch = Random.Range (lowPitchRange, highPitchRange);
			efxSource.clip = clip;
			efxSource.Play ();
		}
	}

	/* Switches the music off when it is on and on when it is off */
	public void ToggleAudio () {
		if (LudoGameManager.Instance.gameMusic == 1) {
			LudoGameManager.Instance.gameMusic = 0;
			musicSource.Stop ();
		} else {
			LudoGameManager.Instance.gameMusic = 1;
			musicSource.Play ();
		}
	}
}
