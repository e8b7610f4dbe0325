/*
 * Shows a text hint while the object named player is inside this trigger. Entering creates a
 * GUIText copy of ProximityText holding whattosay, fades it in, and after three seconds fades it
 * out and destroys it. Releasing k while inside, or leaving the trigger, fades and destroys it
 * sooner. All handlers share the one hinttext field, which Fade also reads, so only one hint
 * exists at a time.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ProximityAlert : MonoBehaviour
{
    public GameObject ProximityText;
    
    public string whattosay;
    
    private GameObject hinttext;
    
    public System.Collections.IEnumerator OnTriggerEnter(Collider player)
    {
        if (player.gameObject.name == "player")
        {
            Debug.Log("nearchair2");
            // A hint still on screen is reused rather than duplicated, so a quick re-entry just
            // fades the same one in again.
            if (!hinttext)
            {
                // GUIText places itself by viewport coordinates, so x and y of 0.5 put the hint at
                // the centre of the screen.
                hinttext = (GameObject) Instantiate(ProximityText, new Vector3(0.5f, 0.5f, 0.5f), Quaternion.identity);
                ((GUIText) hinttext.GetComponent(typeof(GUIText))).text = whattosay;
            }
            GameObject shown = hinttext;
            yield return StartCoroutine_Auto(Fade(0, 1, 0.3f));
            yield return new WaitForSeconds(3);
            // The hint may already be gone after the wait, destroyed by the stay or exit handler,
            // or be a later entry's, which that entry's own wait removes.
            if (hinttext && hinttext == shown)
            {
                yield return StartCoroutine_Auto(Fade(1, 0, 0.3f));
                Destroy(hinttext);
            }
        }
    }
    
    public System.Collections.IEnumerator Fade(float start, float end, float length)
    {
        // i advances by deltaTime/length, so a 0.3 s fade at 60 fps takes about 18 frames. Once
        // hinttext is gone, the loop stops yielding and just counts out.
        for (float i = 0; i < 1f; i += Time.deltaTime * (1 / length))
        {
            if (hinttext)
            {
                float a = Mathf.Lerp(start, end, i);
                Color o = hinttext.GetComponent(typeof(GUIText)).guiText.color;
                o.a = a;
                hinttext.GetComponent(typeof(GUIText)).guiText.color = o;
                yield return null;
            }
        }
    }
    
    public System.Collections.IEnumerator OnTriggerStay(Collider player)
    {
        if (player.gameObject.name == "player" && Input.GetKeyUp("k") && hinttext)
        {
            yield return StartCoroutine_Auto(Fade(1, 0, 0.3f));
            Destroy(hinttext);
            Debug.Log("destroy text");
        }
    }
    
    public System.Collections.IEnumerator OnTriggerExit(Collider player)
    {
        if (player.gameObject.name == "player")
        {
            Debug.Log("awaychair");
            if (hinttext)
            {
                yield return StartCoroutine_Auto(Fade(1, 0, 0.3f));
                Destroy(hinttext);
            }
        }
    }
    
    public void Main()
    {
    }
}
