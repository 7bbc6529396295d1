using UnityEngine;

public class Instructions : MonoBehaviour {
	public GUIStyle style;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		// Quits only in standalone Windows and macOS players. Elsewhere escape does nothing here.
		if (Input.GetKeyUp ("escape")) {
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
				Application.Quit ();
		}

		GUI.Label (new Rect(0,Screen.height/3,Screen.width/3,Screen.height/3), "\n\n\n\n(this is you)", style);

	}
}
