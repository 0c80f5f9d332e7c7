// A small working replacement for the iTween plug-in, written from the scripts' calls: MoveTo alone.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum LoopType { none, loop, pingPong }
	public enum EaseType { linear, easeInQuad, easeOutQuad }

	Hashtable args;
	Vector3 from;
	float elapsed;

	// Moves to the table's "x", "y" and "z" over "time" seconds; an axis the table lacks stays.
	// The same table handed again leaves the running move going; another replaces it.
	public static void MoveTo (GameObject target, Hashtable args) {
		var running = target.GetComponent<iTween> ();
		if (running?.args == args)
			return;
		if (running != null)
			Destroy (running);
		var tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.from = target.transform.position;
	}

	void Update () {
		elapsed += true.Equals (args["ignoretimescale"]) ? Time.unscaledDeltaTime : Time.deltaTime;
		float p = elapsed / Convert.ToSingle (args["time"] ?? 1);
		switch (args["looptype"]) {
		case LoopType.loop:
			p %= 1;
			break;
		case LoopType.pingPong:
			p = 1 - Math.Abs (p % 2 - 1);
			break;
		default:
			p = Math.Min (p, 1);
			break;
		}
		switch (args["easetype"]) {
		case EaseType.easeInQuad:
			p *= p;
			break;
		case EaseType.easeOutQuad:
			p *= 2 - p;
			break;
		}
		var now = transform.position;
		transform.position = new Vector3 (Axis ("x", from.x, now.x, p), Axis ("y", from.y, now.y, p), Axis ("z", from.z, now.z, p));
	}

	float Axis (string key, float start, float now, float p) => args.ContainsKey (key) ? start + (Convert.ToSingle (args[key]) - start) * p : now;
}
