using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LockIn : MonoBehaviour
{
    public GameObject lockinobject;
    
    public float waitingtime;
    
    public System.Collections.IEnumerator waitandactivatelockin()
    {
        yield return new WaitForSeconds(waitingtime);
        // The object closes the player in once it is active.
        lockinobject.SetActive(true);
    }
    
    public void Main()
    {
    }
}
