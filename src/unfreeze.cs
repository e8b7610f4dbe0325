using UnityEngine;

public class unfreeze : MonoBehaviour
{
	// Starts when the lift button enables it; the body then moves by the pushes and gravity.
	public void Start () {
		rigidbody.isKinematic = false;
	}
}
