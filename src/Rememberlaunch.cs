/*
 * Pushes a rocket's rigidbody along its own up axis. This happens either while l is held, or after
 * waitingtime seconds once launchsequence is set.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Rememberlaunch : MonoBehaviour
{
    public float force;
    
    public float waitingtime;
    
    public bool launchsequence;
    
    public Rememberlaunch()
    {
        force = 1;
        waitingtime = 20;
    }
    
    public void FixedUpdate()
    {
        if (launchsequence)
        {
            // A new coroutine starts on each physics step while the flag stays true. After the
            // first 20 s wait, force is therefore applied on every step from then on.
            StartCoroutine_Auto(launch());
        }
        if (Input.GetKey("l"))
        {
            launchnow();
        }
    }
    
    public System.Collections.IEnumerator launch()
    {
        yield return new WaitForSeconds(waitingtime * 1f);
        rigidbody.AddForce(transform.up * force * Time.deltaTime, ForceMode.Acceleration);
    }
    
    public void launchnow()
    {
        rigidbody.AddForce(transform.up * force * Time.deltaTime, ForceMode.Acceleration);
    }
    
    public void Main()
    {
    }
}
