/*
 * Waits timer seconds, then applies six world-axis forces once to the field named door. The net
 * forward force is fore minus aft, for example 10 minus 4 is 6.
 */
using UnityEngine;
using System.Collections;

public class door2 : MonoBehaviour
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
