// Stand-in of the iTween tween library: a "To" tween sets its target at once, a "From" tween leaves the
// object where the tween would end (where it is), Stop has nothing to stop.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { easeOutExpo, easeOutBack, easeInOutBack, easeOutElastic }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	static Vector3 Target(Hashtable args, string key, Vector3 value)
	{
		if (args[key] is Vector3) return (Vector3)args[key];
		if (args.ContainsKey("x")) value.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) value.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) value.z = Convert.ToSingle(args["z"]);
		return value;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		target.transform.localScale = Target(args, "scale", target.transform.localScale);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		if (args["islocal"] is bool && (bool)args["islocal"]) target.transform.localPosition = Target(args, "position", target.transform.localPosition);
		else target.transform.position = Target(args, "position", target.transform.position);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		target.transform.eulerAngles = Target(args, "rotation", target.transform.eulerAngles);
	}

	public static void ScaleFrom(GameObject target, Hashtable args) { }

	public static void MoveFrom(GameObject target, Hashtable args) { }

	public static void FadeFrom(GameObject target, Hashtable args) { }

	public static void Stop(GameObject target) { }
}
