/*
 * After timer seconds, pushes px's rigidbody once with six world-axis forces; opposite pairs
 * subtract, so up 5 and down 2 give a net upward 3.
 */
using UnityEngine;
using System.Collections;

public class door : MonoBehaviour
{
	public GameObject px;
public int timer;
public int up;
public int down;
public int left;
public int right;
public int fore;
public int aft;

	public IEnumerator Start () {
	
		yield return new WaitForSeconds (timer*1);
		px.rigidbody.AddForce(Vector3.forward*fore);
		px.rigidbody.AddForce(Vector3.up*up);
		px.rigidbody.AddForce(Vector3.left*left);
		px.rigidbody.AddForce(Vector3.right*right);
		px.rigidbody.AddForce(Vector3.down*down);
		px.rigidbody.AddForce(Vector3.back*aft);
}}
