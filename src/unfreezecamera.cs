using UnityEngine;

public class unfreezecamera : MonoBehaviour
{
	// Mouse X turns about the player's up axis, Mouse Y about its right axis.
	public void Update () {
		transform.Rotate(-Input.GetAxis("Mouse Y"), Input.GetAxis("Mouse X"), 0);
	}
}
