/*
 * Delays by timer whole seconds, then pushes the field named door once along the world axes. right
 * 3 and left 3 cancel, leaving no sideways force.
 */
using UnityEngine;
using System.Collections;

public class doortwo : MonoBehaviour
{
	public GameObject door;
public int timer;
public int up;
public int down;
public int left;
public int right;
public int fore;
public int aft;

	public IEnumerator Start () {
	
		yield return new WaitForSeconds (timer*1);
		door.rigidbody.AddForce(Vector3.forward*fore);
		door.rigidbody.AddForce(Vector3.up*up);
		door.rigidbody.AddForce(Vector3.left*left);
		door.rigidbody.AddForce(Vector3.right*right);
		door.rigidbody.AddForce(Vector3.down*down);
		door.rigidbody.AddForce(Vector3.back*aft);
}}
