using UnityEngine;
using System.Collections;

// Script addon for level design

public class VRProximityAlert : MonoBehaviour
{

public GameObject HelpText;
public string whattosay;
GameObject hinttext;
public float NewRotation;
public Vector3 location;
 

/// <summary>
/// Unity runs an IEnumerator trigger callback as a coroutine, which lets it fade and wait. Only an
/// object named exactly "player" counts.
/// </summary>
public IEnumerator OnTriggerEnter(Collider player)
	{	if (player.gameObject.name=="player"){
	Debug.Log("nearchair2");
	// Only one text exists at a time. Re-entering while it shows reuses it and fades it in again.
	if(!hinttext)
	{   
		location = transform.root.position;
		hinttext = (GameObject)Instantiate(HelpText,  location, Quaternion.Euler(0,NewRotation,0));
		hinttext.transform.parent = transform;
		hinttext.transform.localPosition = Vector3.zero;
        ((TextMesh)hinttext.GetComponent(typeof(TextMesh))).text = whattosay;

	}
	GameObject shown = hinttext;
    yield return StartCoroutine ( Fade(0, 1 , 0.3f));
	yield return new WaitForSeconds(3);
	
	// Leaving the trigger or pressing K may already have destroyed the text during the
	// three-second wait, and a later entry's text is left to that entry's own wait.
	if(hinttext && hinttext == shown)
	{
   	yield return StartCoroutine (Fade(1, 0,  0.3f));
    Destroy(hinttext);
	}
  }
}


public IEnumerator Fade(float start, float end, float length) {
    // Each frame adds deltaTime/length, so 0.3 s at 60 fps is about 18 steps. The loop stops
    // before i reaches 1, so the last alpha is near, not equal to, end.
    for(var i = 0.0f; i < 1.0f ; i += Time.deltaTime * (1/length)) {
	// Once the text is gone nothing yields, so the loop runs out within the same frame.
	if (hinttext) {
      // set color with i as alpha
      Color tempcolor2;
      float tempalpha;
      tempalpha = (Mathf.Lerp(start, end, i));
      tempcolor2 = ((TextMesh)hinttext.GetComponent(typeof(TextMesh))).color;
      tempcolor2.a = tempalpha;
      ((TextMesh)hinttext.GetComponent(typeof(TextMesh))).color = tempcolor2;
      yield return null;
	}
    }
}

public IEnumerator OnTriggerStay(Collider player)
	{	if (player.gameObject.name=="player" && Input.GetKeyUp(KeyCode.K)){
	if(hinttext){
   	yield return StartCoroutine (Fade(1, 0, 0.3f));
    Destroy(hinttext);
	Debug.Log("destroy text");
	}
  }
}

public IEnumerator OnTriggerExit(Collider player)
	{	if (player.gameObject.name=="player"){
	Debug.Log("awaychair");
	if(hinttext)
	{
   	yield return StartCoroutine (Fade(1, 0,  0.3f));
    Destroy(hinttext);
	}
  }
}
}
