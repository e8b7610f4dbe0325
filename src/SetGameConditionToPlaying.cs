/*
 * Keeps its object across scene loads. Three seconds after Awake, it sets the static
 * gameconditionplaying flag, which every instance shares and nothing here clears.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SetGameConditionToPlaying : MonoBehaviour
{
    [NonSerialized]
    public static bool gameconditionplaying;
    
    public void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
        StartCoroutine_Auto(setgamecondition());
    }
    
    public System.Collections.IEnumerator setgamecondition()
    {
        yield return new WaitForSeconds(3);
        SetGameConditionToPlaying.gameconditionplaying = true;
    }
    
    public void Main()
    {
    }
}
