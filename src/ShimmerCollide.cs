/*
 * Flickers this object's material alpha and plays electricalsound when the player enters the
 * trigger.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ShimmerCollide : MonoBehaviour
{
    public AudioClip electricalsound;
    
    public System.Collections.IEnumerator OnTriggerEnter(Collider player)
    {
        if (player.gameObject.name == "player")
        {
            Debug.Log("detected");
            audio.PlayOneShot(electricalsound);
            // The fades start without waiting for each other. From 0.05 s on they overlap, and
            // each one writes the alpha every frame.
            StartCoroutine_Auto(fade(0, 0.2f, 0.2f));
            yield return new WaitForSeconds(0.2f);
            StartCoroutine_Auto(fade(0.2f, 0, 0.2f));
            yield return new WaitForSeconds(0.05f);
            StartCoroutine_Auto(fade(0, 0.2f, 0.1f));
            yield return new WaitForSeconds(0.05f);
            StartCoroutine_Auto(fade(0.2f, 0.01f, 0.1f));
        }
    }
    
    public System.Collections.IEnumerator fade(float start, float end, float length)
    {
        float i = 0;
        while (i < 1f)
        {
            // Alpha is set before i grows, so the loop ends one step short of end. A 0.2 s fade at
            // 60 fps runs for about 12 frames.
            float a = Mathf.Lerp(start, end, i);
            Color o = renderer.material.color;
            o.a = a;
            renderer.material.color = o;
            yield return null;
            i += Time.deltaTime * (1 / length);
        }
    }
    
    public void Main()
    {
    }
}
