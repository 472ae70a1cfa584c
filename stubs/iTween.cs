// A small stand-in for the iTween tweening library, written here from the game's own calls, not the
// library: Hash, MoveTo (x) and RotateTo (about z), each over a time. A new call replaces the object's
// running tween of the same kind.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	float[] move, turn; // from, to, time, elapsed

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Of(target).move = new float[] { target.transform.position.x, Convert.ToSingle(args["x"]), Convert.ToSingle(args["time"]), 0 };
	}

	public static void RotateTo (GameObject target, Hashtable args) {
		Of(target).turn = new float[] { target.transform.eulerAngles.z, Convert.ToSingle(args["Z"]), Convert.ToSingle(args["time"]), 0 };
	}

	static iTween Of (GameObject target) {
		return target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
	}

	// The tween's value after this frame; a finished tween is dropped.
	static float Step (ref float[] tween) {
		float[] t = tween;
		t[3] = Math.Min(t[3] + Time.deltaTime, t[2]);
		if (t[3] >= t[2])
			tween = null;
		return t[0] + (t[1] - t[0]) * t[3] / t[2];
	}

	void Update () {
		Vector3 p = transform.position;
		if (move != null)
			transform.position = new Vector3(Step(ref move), p.y, p.z);
		if (turn != null)
			transform.eulerAngles = new Vector3(0, 0, Step(ref turn));
	}
}
