/*
 * Shows a full-screen win or lose message, depending on whether victor equals "player 1", and
 * reloads scene 0 when Space or R is released.
 */
using UnityEngine;

public class Dead : MonoBehaviour {
	public GUIStyle style;
	public string victor = "player 1";

	void OnGUI()
	{
		if (victor == "player 1")
			GUI.Label (new Rect(0,0,Screen.width,Screen.height),"You won!\n\npress SPACE to restart", style);
		else
			GUI.Label (new Rect(0,0,Screen.width,Screen.height),"You lost!\n\npress SPACE to restart", style);

		if (Input.GetKeyUp ("space") || Input.GetKeyUp("r")) {
			Application.LoadLevel(0);
		}
	}
}
