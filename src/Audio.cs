using UnityEngine;

/// <summary>
/// The game's sounds: music and engine loop on one source, effects on another. Clips are loaded
/// from Resources "Sound/NAME".
/// </summary>
public partial class Audio : MonoBehaviour {
	
	private AudioSource loopSource;
	private AudioSource effectSource;
	
	void Awake() {
		loopSource = gameObject.AddComponent<AudioSource>();
		loopSource.loop = true;
		effectSource = gameObject.AddComponent<AudioSource>();
	}
	
	private AudioClip getClip(string name) {
		return Resources.Load("Sound/" + name) as AudioClip;
	}
	
	public void playSound(STATE_AUDIO_NAME name) {
		if(name == STATE_AUDIO_NAME.NULL) {
			return;
		}
		if(name == STATE_AUDIO_NAME.GUI_BACKGROUND || name == STATE_AUDIO_NAME.ENGINE) {
			loopSource.clip = getClip(name.ToString());
			loopSource.Play();
		}
		else {
			effectSource.PlayOneShot(getClip(name.ToString()));
		}
	}
	
	public void stopAllSound() {
		loopSource.Stop();
		effectSource.Stop();
	}
	
	/// <summary>
	/// The rev of the chosen bike's engine.
	/// </summary>
	public void motorBoomChoice(int motorIndex) {
		effectSource.PlayOneShot(getClip("MOTOR_BOOM_" + motorIndex));
	}
	
	public void motorDropGround(float volume) {
		effectSource.PlayOneShot(getClip(STATE_AUDIO_NAME.MOTOR_DROP.ToString()), volume);
	}
}
