/*
 * Plays a piano note while the object named "player" is inside this trigger. Pressing Control or
 * Fire3 starts the clip, and releasing the key stops the AudioSource.
 */
using UnityEngine;

[System.Serializable]
public class PianoNote : MonoBehaviour {
	private bool nearpiano = false;
	public  AudioClip pianonote;
	public PianoNote() {}
	public virtual void OnTriggerStay(Collider player) {
		if (player.gameObject.name==("player")) {
			nearpiano = true;
		}
	}
	
	public virtual void OnTriggerExit(Collider player) {
		if (player.gameObject.name==("player")) {
			nearpiano = false;
		}
	}
	
	public virtual void Update() {
		if (nearpiano) {
			if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetButtonDown("Fire3")) {
				audio.PlayOneShot(pianonote);
			}
			// The release is only checked while the player is near, so leaving the trigger
			// mid-note lets the clip play on.
			if (Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.RightControl) || Input.GetButtonUp("Fire3")) {
				audio.Stop();
			}
		}
	}
}
