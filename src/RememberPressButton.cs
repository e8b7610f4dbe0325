/*
 * Handles a door button. Pressing a control key or Fire3 while the player stands in the trigger
 * plays the button animation and runs ButtonShit, and a mouse click runs ButtonShit without the
 * animation. ButtonShit opens the door only when the doorlock-tagged ChangeColor is green.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RememberPressButton : MonoBehaviour
{
    public AudioClip click;
    
    public AudioClip uhuh;
    
    public bool open;
    
    private bool nearbutton;
    
    public void OnTriggerStay(Collider player)
    {
        if (player.gameObject.name == "player")
        {
            nearbutton = true;
        }
    }
    
    public void OnTriggerExit(Collider player)
    {
        if (player.gameObject.name == "player")
        {
            nearbutton = false;
        }
    }
    
    public void Update()
    {
        if (nearbutton)
        {
            if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetButtonDown("Fire3"))
            {
                animation.Play();
                StartCoroutine_Auto(ButtonShit());
            }
        }
    }
    
    public void OnMouseUp()
    {
        StartCoroutine_Auto(ButtonShit());
    }
    
    public System.Collections.IEnumerator ButtonShit()
    {
        Debug.Log("rememberclick");
        if (((ChangeColor) GameObject.FindWithTag("doorlock").GetComponent(typeof(ChangeColor))).green)
        {
            audio.PlayOneShot(click);
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("door").GetComponent("Animation").animation.Play("remeberopendoor");
            yield return new WaitForSeconds(0.5f);
            ((ChangeColor) GameObject.FindWithTag("doorlock").GetComponent(typeof(ChangeColor))).green = false;
            open = true;
        }
        // This second check runs after the first block, which has just cleared green. A successful
        // press therefore stays silent because open is already true, and uhuh plays only while the
        // door has never been opened.
        if (!((ChangeColor) GameObject.FindWithTag("doorlock").GetComponent(typeof(ChangeColor))).green)
        {
            if (!open)
            {
                audio.PlayOneShot(uhuh);
            }
        }
    }
    
    public void Main()
    {
    }
}
