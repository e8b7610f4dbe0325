/*
 * Toggles a drawer between its open and closed animations when the object named "player" is inside
 * this trigger and Control or Fire3 is pressed. The trigger callbacks set neardrawer, and Update
 * reads it each frame.
 */
using UnityEngine;

[System.Serializable]
public class OpenDrawer : MonoBehaviour {
	public bool draweropen= false;
	public bool neardrawer= false;
	public OpenDrawer() {}
	public virtual void OnTriggerStay(Collider player) {
		if (player.gameObject.name==("player")) {
			neardrawer = true;
		}
	}
	
	public virtual void OnTriggerExit(Collider player) {
		if (player.gameObject.name==("player")) {
			neardrawer = false;
		}
	}
	
	public virtual void Update() {
		if (neardrawer) {
			if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetButtonDown("Fire3")) {
				// The flag flips before the two checks below, so each press plays exactly one of
				// the two clips.
				draweropen = !draweropen;
				if (draweropen) {
					Debug.Log("ungh");
					animation.Play("opendrawer");
				}
				if (!draweropen) {
					Debug.Log("unghivecum");
					animation.Play("closedrawer");
				}
			}
		}
	}
}
