using UnityEngine;

public class cursorlock : MonoBehaviour
{

	// Use this for initialization
	public void Start () {
		Screen.lockCursor = true;
		Screen.showCursor = false;
	}

public void Awake () {
 // This object survives scene loads, so the lock and Tab release carry into later scenes.
 DontDestroyOnLoad (transform.gameObject);
}

	// Update is called once per frame
	public void Update () {
		// Tab only releases the cursor; nothing here locks it again.
		if (Input.GetKeyDown(KeyCode.Tab)) {
			Screen.lockCursor = false;
			Screen.showCursor = true;
		
		}
	}
}
