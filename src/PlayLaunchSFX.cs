/*
 * Runs a launch: while launchsequence is true, FixedUpdate starts three delayed coroutines. They
 * push the rigidbody upward, play the launch sound, and turn on ticker-tape and spark emission.
 * Holding L pushes at once instead. The particle objects are found by name on every use.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayLaunchSFX : MonoBehaviour {
	public float force= 1f;
	public float waitingtime= 20;
	public  AudioClip launchsound;
	public bool launchsequence= false;
	public float tickertimer;
	public bool blowoff= false;
	public PlayLaunchSFX() {}
	public virtual void FixedUpdate() {
		if (launchsequence) {
			// These start on every physics step while the flag stays set, and each coroutine fires
			// once after its own delay.
			StartCoroutine(launch());
			StartCoroutine(playlaunchsound());
			StartCoroutine(playtickertape());
		}
		if (Input.GetKey("l")) {
			launchnow();
		}
		if (Input.GetKeyUp("l")) {
			audio.PlayOneShot(launchsound);
		}
	}
	
	public virtual IEnumerator launch() {
		// With waitingtime at 20, the push comes 20 s after start and the sound at 19 s, so the
		// sound leads by one second.
		yield return new WaitForSeconds(waitingtime*1f);
		rigidbody.AddForce(transform.up*force*Time.deltaTime,ForceMode.Acceleration);
		if (!GameObject.Find("dustburst").particleSystem.isPlaying && !blowoff) {
			GameObject.Find("dustburst").particleSystem.Play();
		}
		if (!GameObject.Find("flameburst").particleSystem.isPlaying && !blowoff) {
			GameObject.Find("flameburst").particleSystem.Play();
			// blowoff is set only here, so after the first flame burst the delayed launch never
			// restarts either effect; launchnow ignores the flag.
			blowoff = true;
		}
	}
	
	public virtual void launchnow() {
		rigidbody.AddForce(transform.up*force*Time.deltaTime,ForceMode.Acceleration);
		if (!GameObject.Find("dustburst").particleSystem.isPlaying) {
			GameObject.Find("dustburst").particleSystem.Play();
		}
		if (!GameObject.Find("flameburst").particleSystem.isPlaying) {
			GameObject.Find("flameburst").particleSystem.Play();
		}
	}
	
	public virtual IEnumerator playlaunchsound() {
		yield return new WaitForSeconds(waitingtime-1f);
		// The sound is skipped while the AudioSource reports it is already playing.
		if (!audio.isPlaying) {
			audio.PlayOneShot(launchsound);
		}
	}
	
	public virtual IEnumerator playtickertape() {
		Debug.Log("tickertimerstarted");
		yield return new WaitForSeconds(tickertimer*1f);
		Debug.Log("tickertime");
		GameObject.Find("tickertape").particleSystem.enableEmission = true;
		GameObject.Find("sparks").particleSystem.enableEmission = true;
	}
}
