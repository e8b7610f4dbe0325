using UnityEngine;

public class pldoor : MonoBehaviour
{
	public void Start () {
		// Start runs once, so the sound plays only on first enabling.
		audio.Play();
	}
}
