// A small working replacement for iTween: MoveTo and RotateTo glide to a target along the sine ease-in-out curve.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeInOutSine }

	Hashtable args;
	Vector3 from;
	float elapsed;

	public static void MoveTo (GameObject target, Hashtable args) => target.Add (new iTween { args = args, from = target.transform.position });
	public static void RotateTo (GameObject target, Hashtable args) => target.Add (new iTween { args = args, from = target.transform.rotation.eulerAngles });

	void Update () {
		// Any easetype in args is ignored here; real iTween picks its curve from it.
		float time = (float)args["time"];
		Vector3 to = (Vector3)(args["position"] ?? args["rotation"]);
		elapsed = Math.Min (elapsed + Time.deltaTime, time);
		Vector3 at = elapsed == time ? to : from + (to - from) * (float)(1 - Math.Cos (elapsed / time * Math.PI)) * 0.5f;
		if (args.Contains ("rotation"))
			transform.rotation = new Quaternion (at);
		else
			transform.position = at;
		if (elapsed == time) {
			Destroy (this);
			gameObject.SendMessage ((string)args["oncomplete"]);
		}
	}
}
