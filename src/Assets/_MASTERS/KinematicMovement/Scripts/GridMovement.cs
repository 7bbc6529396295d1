/*
 * Moves an object in 10-unit grid steps with iTween tweens driven by four configurable keys. Left
 * and right turn it 90 degrees about Y. Up and down move it to the point 10 local units forward or
 * back along its X axis, but only if a raycast against movementMask finds nothing within 10 units
 * that way. The tweening flag blocks new input until iTween calls FinishedTweening, which clears
 * the flag and fires a projectile carrying this object's layers. A projectile's OnHit message
 * loads defeatScreen, and OnGUI draws the key bindings in the left or right third of the screen
 * depending on playerString.
 */
using UnityEngine;
using System.Collections;

public class GridMovement : MonoBehaviour {


	public int enemyLayer;
	public GameObject projectile;
	public float moveTime;
	public iTween.EaseType ease = iTween.EaseType.easeInOutSine;
	public bool tweening = false;

	public string playerString = "P1";
	public string upKey = "up";
	public string downKey = "down";
	public string leftKey = "left";
	public string rightKey = "right";
	public string defeatScreen;
	public LayerMask movementMask;
	public GUIStyle style;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only one tween runs at a time, and the keys are checked in the order left, right, up,
		// down, so holding several keys takes the first.
		if (tweening == false) {
			if (Input.GetKey (leftKey)) {
				Hashtable args = new Hashtable();
				// The target is the current Euler angles plus -90 degrees about Y, so a yaw of 90
				// becomes 0.
				args.Add("rotation",transform.rotation.eulerAngles + new Vector3(0,-90f,0));
				args.Add("time",moveTime);
				args.Add("oncomplete","FinishedTweening");
				args.Add("easetype",ease);
				iTween.RotateTo(gameObject,args);
				tweening = true;
			}else if (Input.GetKey (rightKey)) {
				Hashtable args = new Hashtable();
				args.Add("rotation",transform.rotation.eulerAngles + new Vector3(0,90f,0));
				args.Add("time",moveTime);
				args.Add("oncomplete","FinishedTweening");
				args.Add("easetype",ease);
				iTween.RotateTo(gameObject,args);
				tweening = true;
			}else if (Input.GetKey (upKey)) {
				if (!Physics.Raycast(transform.position, transform.TransformDirection(new Vector3(10, 0, 0)), 10, movementMask)){
					Hashtable args = new Hashtable();
					args.Add("position",transform.TransformPoint(new Vector3(10,0,0)));
					args.Add("time",moveTime);
					args.Add("oncomplete","FinishedTweening");
					args.Add("easetype",ease);
					iTween.MoveTo(gameObject,args);
					tweening = true;
				}
			}else if (Input.GetKey (downKey)) {
				if (!Physics.Raycast(transform.position, transform.TransformDirection(new Vector3(-10, 0, 0)), 10, movementMask)){
					Hashtable args = new Hashtable();
					args.Add("position",transform.TransformPoint(new Vector3(-10,0,0)));
					args.Add("time",moveTime);
					args.Add("oncomplete","FinishedTweening");
					args.Add("easetype",ease);
					iTween.MoveTo(gameObject,args);
					tweening = true;
				}
			}
		}
	}

	public void FinishedTweening()
	{
		tweening = false;
		// A shot follows every completed turn or step.
		Fire ();
	}

	void Fire()
	{
		GameObject newProjectile = (GameObject)Instantiate (projectile, transform.position, transform.rotation);
		newProjectile.GetComponent<Projectile>().SetParent (this);
	}

	void OnHit(Projectile projectile)
	{
		print ("Hit!");
		Application.LoadLevel(defeatScreen);
	}

	void OnGUI()
	{
		Rect drawingPlane;
		if (playerString == "P1")
			drawingPlane = new Rect(0,Screen.height/3,Screen.width/3,Screen.height/3);
		else
			drawingPlane = new Rect(Screen.width*2/3,Screen.height/3,Screen.width/3,Screen.height/3);

		GUI.Label (drawingPlane, upKey+"\n"+leftKey+", "+downKey+", "+rightKey, style);
	}

	void OnDrawGizmos()
	{
		Gizmos.DrawRay (transform.position, transform.TransformDirection(new Vector3(10, 0, 0)));
	}
}
