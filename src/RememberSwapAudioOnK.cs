/*
 * Tunes a radio once. While the player is in the trigger, a control key or Fire3 swaps from the
 * first AudioSource to the second and starts the rest of the sequence: it sets launchsequence on
 * the rockets, turns the dial, invokes changecolor on the door locks, enables the countdown text,
 * and starts the comet and lockin coroutines. The tuned flag makes all of this happen only once.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class RememberSwapAudioOnK : MonoBehaviour
{
    public AudioSource audio1;
    
    public AudioSource audio2;
    
    public bool nearradio;
    
    public bool tuned;
    
    public InstComet cometmaker;
    
    public LockIn lockin;
    
    public void Start()
    {
        // Assumes at least two AudioSources on this object, taken in the order GetComponents
        // returns them.
        Component[] ac = GetComponents(typeof(AudioSource));
        audio1 = (AudioSource) ac[0];
        audio2 = (AudioSource) ac[1];
    }
    
    public void OnTriggerStay(Collider player)
    {
        if (player.gameObject.name == "player")
        {
            nearradio = true;
        }
    }
    
    public void OnTriggerExit(Collider player)
    {
        if (player.gameObject.name == "player")
        {
            nearradio = false;
        }
    }
    
    public void Update()
    {
        if (nearradio)
        {
            if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetButtonDown("Fire3"))
            {
                tuneradio();
            }
        }
    }
    
    public void switchlevels()
    {
        AudioSource[] levelmusic = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
    }
    
    public void tuneradio()
    {
        if (!tuned)
        {
            audio2.Play();
            audio1.Stop();
            // Switches off the SphereCollider of the object named radio through a late-bound
            // property set that finds the component by its name.
            RuntimeServices.SetProperty(GameObject.Find("radio").GetComponent("SphereCollider"), "enabled", false);
            startlaunchsequence();
            StartCoroutine_Auto(turndial());
            unlockdoor();
            startcountdown();
            tuned = true;
            StartCoroutine_Auto(cometmaker.waitandmakecomets());
            StartCoroutine_Auto(lockin.waitandactivatelockin());
        }
    }
    
    public System.Collections.IEnumerator turndial()
    {
        GameObject.Find("radio/dial").GetComponent("Animation").animation.Play();
        // The dial animation plays for nine seconds and is then stopped wherever it has reached.
        yield return new WaitForSeconds(9);
        GameObject.Find("radio/dial").GetComponent("Animation").animation.Stop();
    }
    
    public void startlaunchsequence()
    {
        {
            GameObject[] rockets = GameObject.FindGameObjectsWithTag("rocket");
            for (int i = 0; i < rockets.Length; i++)
            {
                // The component is looked up by type name and set late-bound, and the null check
                // skips rockets without a Rememberlaunch component.
                Component iac = rockets[i].GetComponent("Rememberlaunch");
                if (iac != null)
                {
                    RuntimeServices.SetProperty(iac, "launchsequence", true);
                }
            }
        }
        // The single rocketone-tagged object gets the same flag on its PlayLaunchSFX component.
        RuntimeServices.SetProperty(GameObject.FindWithTag("rocketone").GetComponent("PlayLaunchSFX"), "launchsequence", true);
    }
    
    public void startcountdown()
    {
        RuntimeServices.SetProperty(GameObject.Find("text").GetComponent("TestButtonTextMesh"), "enabled", true);
    }
    
    public void unlockdoor()
    {
        {
            GameObject[] doorlocks = GameObject.FindGameObjectsWithTag("doorlock");
            for (int i = 0; i < doorlocks.Length; i++)
            {
                Component ia = doorlocks[i].GetComponent(typeof(ChangeColor));
                // A late-bound call by method name makes each doorlock-tagged object's ChangeColor
                // run its changecolor method with no arguments.
                UnityRuntimeServices.Invoke(ia, "changecolor", new object[]{}, typeof(MonoBehaviour));
            }
        }
    }
    
    public void Main()
    {
    }
}
