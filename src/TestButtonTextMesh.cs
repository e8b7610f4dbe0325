using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TestButtonTextMesh : MonoBehaviour
{
    public float seconds;
    
    public TestButtonTextMesh()
    {
        seconds = 20;
    }
    
    /// <summary>
    /// Runs once RememberSwapAudioOnK.startcountdown enables this component, and shows the whole
    /// seconds left, down to 0.
    /// </summary>
    public void Update()
    {
        seconds = Math.Max(seconds - Time.deltaTime, 0);
        ((TextMesh) GetComponent(typeof(TextMesh))).text = Math.Ceiling(seconds).ToString();
    }
    
    public void Main()
    {
    }
}
