using UnityEngine;

public class turnitup : MonoBehaviour
{
	public void Start () {
		// Raises the first AudioSource to full volume, once, on first enabling.
		audio.volume = 1;
	}
}
