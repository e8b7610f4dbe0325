using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ChangeColor : MonoBehaviour
{
    public bool green;
    
    /// <summary>
    /// Called by name when the radio is tuned; the next press of the door button then opens the door.
    /// </summary>
    public void changecolor()
    {
        renderer.material.color = Color.green;
        green = true;
    }
    
    public void Main()
    {
    }
}
