/*
 * Moves forward by speed along local X in each physics step. On a trigger it ignores the shooter's
 * layer, sends OnHit upward when it touches the enemy layer, and otherwise destroys itself.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {

	public float speed;
	public int enemyLayer;
	public int parentLayer;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		transform.Translate (speed,0,0);
	}

	void OnTriggerEnter (Collider other)
	{
		Debug.Log ("Collison! layer:"+other.gameObject.layer, other.gameObject);

		if (other.gameObject.layer == parentLayer) {
		}else if (other.gameObject.layer == enemyLayer) {
			other.gameObject.SendMessageUpwards("OnHit", this);
		}else {
			FizzleOut();
		}

	}

	void FizzleOut()
	{
		Destroy (gameObject);
	}

	public void SetParent(GridMovement parent)
	{
		enemyLayer = parent.enemyLayer;
		parentLayer = parent.gameObject.layer;
	}
}
