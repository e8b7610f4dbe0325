using UnityEngine;

public class firepuff : MonoBehaviour {

	// Update is called once per frame
public void Update()
	{
	// This triggers once on the press frame, not for as long as S is held.
	if(Input.GetKeyDown(KeyCode.S))
	particleSystem.Play();
	}
}
