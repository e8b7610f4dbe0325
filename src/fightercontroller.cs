/*
 * Flies the attached rigidbody. Each physics step steers it from the Horizontal and Vertical axes,
 * eases roll and pitch back toward level, and, while in control, sets its velocity to forwardSpeed
 * along the nose. A collision hands the body to gravity until 1.5 seconds after contact ends.
 * Per-frame key checks add pushes and torques with a boost sound, scale a vertical fly speed, and
 * can move playerObject.
 */
using UnityEngine;
using System.Collections;

public class fightercontroller : MonoBehaviour {
    //motion vars
    public float forwardSpeed = 10f;
    public float turnSpeed = 2f;
    public float rollEffect = 0.3f;
    public float rollReturnSpeed = 1f;
    public float pitchReturnSpeed = 1f;
    public bool inControl = true;
	public float flySpeed = 0.1f;
    public GameObject defaultCam;
    public GameObject playerObject;
    public bool isEnabled = false;
    public bool shift;
	public bool ctrl;
	public float accelerationAmount = 30;
	public float accelerationRatio = 3;
	public float slowDownRatio = 0.2f;
	public int boost;
	public AudioClip boostwav;

public void Start () {
	
}


    public void FixedUpdate() {
        float h = Input.GetAxis("Horizontal");
        float v = Input.GetAxis("Vertical");
        var newRotation = rigidbody.rotation;
        // Euler angles are in degrees: with h = 1, turnSpeed 2 and a 0.02 s step, the yaw is 0.04
        // degrees per step.
        newRotation *= Quaternion.Euler(0, h * Time.deltaTime * turnSpeed, 0);
        newRotation *= Quaternion.Euler(0, 0, -h * Time.deltaTime * rollEffect);
        newRotation *= Quaternion.Euler(v * Time.deltaTime * turnSpeed, 0, 0);
        // LookRotation of the current forward has no roll, so this slerp bleeds roll off. The next
        // one aims at the forward flattened onto the ground, which bleeds off pitch.
        newRotation = Quaternion.Slerp(newRotation, Quaternion.LookRotation(transform.forward), Time.deltaTime * rollReturnSpeed);

        var projForward = Vector3.Scale(transform.forward, new Vector3(1, 0, 1));
        // A heading straight up or down flattens to zero length, which LookRotation cannot use, so
        // the pitch return is skipped.
        if (projForward.magnitude > 0)
            newRotation = Quaternion.Slerp(newRotation, Quaternion.LookRotation(projForward), Time.deltaTime * pitchReturnSpeed);

        if (inControl) {
            rigidbody.velocity = transform.forward * forwardSpeed;
            rigidbody.MoveRotation(newRotation);
        }
		
		// These keys are read with GetKey inside FixedUpdate, so holding one changes speed by 1
		// every physics step. No bound is applied, and a negative value sends the body backward.
		if (Input.GetKey(KeyCode.Equals)){
			forwardSpeed += 1;
				Debug.Log ("plus");}
		if (Input.GetKey(KeyCode.Minus)){
			forwardSpeed -= 1;
				Debug.Log ("minus");}

    }

    /// <summary>
    /// Collisions end steering and turn on gravity, so the body moves freely under physics.
    /// </summary>
    public void OnCollisionEnter() {
        inControl = false;
        this.rigidbody.useGravity = true;
    }

    /// <summary>
    /// Each exit starts its own 1.5-second wait, and a new collision during that wait does not
    /// cancel it.
    /// </summary>
    public IEnumerator OnCollisionExit() {
        yield return new WaitForSeconds(1.5f);
        inControl = true;
        this.rigidbody.useGravity = false;
    }
	
	public void Update(){
		// Pressing shift multiplies flySpeed and releasing divides it back: with ratio 3, 0.1
		// becomes 0.3 and then 0.1. Control does the same with slowDownRatio, so 0.1 becomes 0.02.
		if (Input.GetKeyDown(KeyCode.LeftShift)||Input.GetKeyDown(KeyCode.RightShift)) {
			shift = true;
			flySpeed=flySpeed*accelerationRatio;
		}
		if (Input.GetKeyUp(KeyCode.LeftShift)||Input.GetKeyUp(KeyCode.RightShift)) {
			shift = false;
			flySpeed=flySpeed/accelerationRatio;
		}
		
		if (Input.GetKeyDown(KeyCode.LeftControl)||Input.GetKeyDown(KeyCode.RightControl)) {
			ctrl = true;
			flySpeed = flySpeed*slowDownRatio;
		}
		if (Input.GetKeyUp(KeyCode.LeftControl)||Input.GetKeyUp(KeyCode.RightControl)) {
			ctrl = false;
			flySpeed = flySpeed/slowDownRatio;
		}
	
		// B and C push once along the ship's up and forward axes. W and S apply one torque per
		// press, while A, D, R and T repeat the torque and the sound every frame they are held.
		if (Input.GetKeyDown(KeyCode.B)) {
			rigidbody.AddForce(transform.up*2500);
			audio.PlayOneShot(boostwav);
		}
		if (Input.GetKeyDown(KeyCode.C)) {
			rigidbody.AddForce(transform.forward*2500);
			audio.PlayOneShot(boostwav);
		}
		if (Input.GetKeyDown(KeyCode.W)) {
			rigidbody.AddRelativeTorque(-transform.right*10);
			audio.PlayOneShot(boostwav);
		}
		if (Input.GetKeyDown(KeyCode.S)) {
			rigidbody.AddRelativeTorque(transform.right*10);
			audio.PlayOneShot(boostwav);
		}
		if (Input.GetKey(KeyCode.A)) {
			rigidbody.AddRelativeTorque(Vector3.forward*10);
			audio.PlayOneShot(boostwav);
		}
		if (Input.GetKey(KeyCode.D)) {
			rigidbody.AddRelativeTorque(-Vector3.forward*10);
			audio.PlayOneShot(boostwav);
		}
		if (Input.GetKey(KeyCode.R)) {
			rigidbody.AddRelativeTorque(-transform.right*10);
			audio.PlayOneShot(boostwav);
		}
		if (Input.GetKey(KeyCode.T)) {
			rigidbody.AddRelativeTorque(transform.right*10);
			audio.PlayOneShot(boostwav);
		}
		
		// Moves along local up or down by flySpeed each frame without physics, and E takes
		// priority over X.
		if (Input.GetKey(KeyCode.E)) transform.Translate(Vector3.up * flySpeed);
		else if (Input.GetKey(KeyCode.X)) transform.Translate(Vector3.down * flySpeed);
		
		// Places playerObject at the ship's current position.
		if (Input.GetKeyDown(KeyCode.M)) playerObject.transform.position=transform.position;
	}
}
