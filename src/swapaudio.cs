using UnityEngine;

public class swapaudio : MonoBehaviour
{
	public void Start () {
		// Needs two AudioSources; in add order the first stops and the second plays.
		Component[] ac = GetComponents(typeof(AudioSource));
		((AudioSource) ac[0]).Stop();
		((AudioSource) ac[1]).Play();
	}
}
