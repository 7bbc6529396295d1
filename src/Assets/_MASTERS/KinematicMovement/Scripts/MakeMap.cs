/*
 * In edit mode and in play mode, ticking bangMake makes Update clear it and run Make. Make spawns
 * the blocker or solidBlocker prefab for each map pixel that exactly matches that colour.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MakeMap : MonoBehaviour {

	public Texture2D map;
	public Color blockerColor;
	public Color solidBlockerColor;
	public GameObject blocker;
	public GameObject solidBlocker;
	public bool bangMake = false;
	public Vector2 blockSize;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (bangMake == true) {
			bangMake = false;
			Make ();
		}
	}

	void Make()
	{
		Color[] colors = map.GetPixels ();
		for (int index = 0; index < colors.Length; index++) {
			Debug.Log (colors[index]+" vs "+blockerColor);
			if (colors[index] == blockerColor){
				// Pixels come row by row, so index 10 with width 8 gives column 2 on X and row 1
				// on Z, each scaled by blockSize.
				float xPos = (index%map.width) * blockSize.x;
				float zPos = (index/map.width) * blockSize.y;
				Instantiate (blocker, transform.position + new Vector3(xPos, 0, zPos), transform.rotation);
			}
			else if (colors[index] == solidBlockerColor){
				float xPos = (index%map.width) * blockSize.x;
				float zPos = (index/map.width) * blockSize.y;
				Instantiate (solidBlocker, transform.position + new Vector3(xPos, 0, zPos), transform.rotation);
			}
		}
	}
}
