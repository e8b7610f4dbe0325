/*
 * When this object is clicked, it switches the blue indicator's renderer and the glow off, shows
 * the green button and plays a click. It then turns on scripts found by name on the door, the
 * cubes, the lift noises, the player and the piano.
 */
using UnityEngine;
using System.Collections;

public class button : MonoBehaviour
{
	
public AudioClip click;
public GameObject greenbutton;
public GameObject glow;

public IEnumerator OnMouseUp()
{
	GameObject.Find("blue").renderer.enabled = false;
	glow.SetActive(false);
	greenbutton.SetActive(true);
	audio.PlayOneShot(click);
	// Enabling a script whose Start has not yet run makes Unity call Start at that point, so the
	// door-type scripts begin their timed pushes from this click.
	Debug.Log("Button Down");
	(GameObject.Find("Cubedoor").GetComponent(typeof(unfreeze)) as unfreeze).enabled=true;
	(GameObject.Find("Cubedoor").GetComponent(typeof(door)) as door).enabled=true;
	(GameObject.Find("Cubedoor").GetComponent(typeof(pldoor)) as pldoor).enabled=true;
	(GameObject.Find("Cube1").GetComponent(typeof(unfreeze)) as unfreeze).enabled=true;
	(GameObject.Find("Cube1").GetComponent(typeof(door)) as door).enabled=true;
	(GameObject.Find("Cube2").GetComponent(typeof(unfreeze)) as unfreeze).enabled=true;
	(GameObject.Find("Cube2").GetComponent(typeof(door)) as door).enabled=true;
	(GameObject.Find("Cube3").GetComponent(typeof(unfreeze)) as unfreeze).enabled=true;
	(GameObject.Find("Cube3").GetComponent(typeof(door)) as door).enabled=true;	
	(GameObject.Find("Cube4").GetComponent(typeof(unfreeze)) as unfreeze).enabled=true;
	(GameObject.Find("Cube5").GetComponent(typeof(unfreeze)) as unfreeze).enabled=true;	
	(GameObject.Find("liftnoises").GetComponent(typeof(swapaudio)) as swapaudio).enabled=true;
	(GameObject.Find("player").GetComponent(typeof(unfreezecamera)) as unfreezecamera).enabled=true;
	(GameObject.Find("player").GetComponent(typeof(door)) as door).enabled=true;
	(GameObject.Find("player").GetComponent(typeof(doortwo)) as doortwo).enabled=true;
	(GameObject.Find("Piano").GetComponent(typeof(turnitup)) as turnitup).enabled=true;
	// The one-second wait lets the click play from this object's audio before Destroy removes it,
	// and Destroy also means this handler cannot run a second time.
	yield return new WaitForSeconds(1);
	GameObject.Find("blue").audio.enabled = false;
	Destroy(gameObject);
}}
