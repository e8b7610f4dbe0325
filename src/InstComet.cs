using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class InstComet : MonoBehaviour
{
    public GameObject comet;
    
    public float waitingtime;
    
    public int count;
    
    public System.Collections.IEnumerator waitandmakecomets()
    {
        yield return new WaitForSeconds(waitingtime);
        // All comets appear in one frame at this object's position; a count of 0 or less makes
        // none.
        for (int i = 0; i < count; i++)
        {
            Instantiate(comet, transform.position, Quaternion.identity);
        }
    }
    
    public void Main()
    {
    }
}
