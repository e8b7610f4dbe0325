/*
 * Empty Unity component whose Start and Update hooks do nothing.
 */
using UnityEngine;

[System.Serializable]
public class NewBehaviourScript1 : MonoBehaviour {
	public NewBehaviourScript1() {}
	public virtual void Start() {}
	public virtual void Update() {}
}
