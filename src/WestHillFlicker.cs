/*
 * Makes this object's renderer blink on and off like a failing light, once at start and again each
 * time L is pressed. It ends visible and then lowers its material alpha slightly.
 */
using UnityEngine;
using System.Collections;

public class WestHillFlicker : MonoBehaviour {
	public float timer;

public void Start () {
	StartCoroutine(flicker());
}

public void Update () {
	if (Input.GetKeyDown(KeyCode.L)){
	// flicker scales this delay by 0.1, so a random 0 to 5 gives 0 to 0.5 seconds of darkness
	// before the first blink.
	this.timer = Random.Range(0.0f,5.0f);
	StartCoroutine(flicker());
}}

public IEnumerator flicker () {
		renderer.enabled=false;
		yield return new WaitForSeconds (timer*0.1f);
		renderer.enabled=true;
		yield return new WaitForSeconds (0.02f);
		renderer.enabled=false;
		yield return new WaitForSeconds (0.04f);
		renderer.enabled=true;
		yield return new WaitForSeconds (0.05f);
		renderer.enabled=false;
		yield return new WaitForSeconds (0.06f);
		renderer.enabled=true;
		yield return new WaitForSeconds (0.08f);
		renderer.enabled=false;
		yield return new WaitForSeconds (1.1f);
		renderer.enabled=true;
	StartCoroutine(Fade(1.0f,0.9f,0.1f));
}

/// <summary>
/// i rises by deltaTime/length each frame, so a length of 0.1 takes about 0.1 seconds, blending
/// alpha from start toward end.
/// </summary>
public IEnumerator Fade(float start, float end, float length) {
    for(var i = 0.0f; i < 1.0f; i += Time.deltaTime * (1/length)) {
      // set color with i as alpha
      var tempalpha = Mathf.Lerp(start,end,i);
      var tempcolor = renderer.material.color;
      tempcolor.a = tempalpha;
      renderer.material.color = tempcolor;
      yield return null;
    }
  }
}
