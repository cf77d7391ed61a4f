// Stand-in for the iTween tweening plug-in: written from how the game's scripts call it, with
// linear easing. Each call adds a tween to the target that runs for delay + time, then sends
// oncomplete (with oncompleteparams) to oncompletetarget and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutElastic }

	public string type;
	public Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] keysAndValues)
	{
		Hashtable hash = new Hashtable();
		// An odd count silently drops the last key; iTween logs an error and returns null.
		for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
			hash[keysAndValues[i]] = keysAndValues[i + 1];
		return hash;
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = args;
		if (tween.Arg("delay", 0) <= 0)
			tween.Begin();
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "MoveTo", args); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, "MoveAdd", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "ScaleTo", args); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "ScaleFrom", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "RotateTo", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "ShakePosition", args); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, "ShakeRotation", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "ValueTo", args); }

	float Arg(string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	Vector3 Args(Vector3 fallback)
	{
		// Targets come only from x, y and z. The Vector3 keys iTween also accepts, such as
		// position, scale, rotation and amount, are ignored here.
		return new Vector3(Arg("x", fallback.x), Arg("y", fallback.y), Arg("z", fallback.z));
	}

	bool local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 current
	{
		get
		{
			if (type.Contains("Scale"))
				return transform.localScale;
			if (type.Contains("Rot"))
				return transform.rotation.eulerAngles;
			return local ? transform.localPosition : transform.position;
		}
		set
		{
			if (type.Contains("Scale"))
				transform.localScale = value;
			else if (type.Contains("Rot"))
				transform.rotation = Quaternion.Euler(value);
			else if (local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Begin()
	{
		begun = true;
		from = to = current;
		if (type == "MoveTo" || type == "ScaleTo" || type == "RotateTo")
			to = Args(from);
		else if (type == "MoveAdd")
			to = from + Args(new Vector3(0, 0, 0));
		else if (type == "ScaleFrom")
			current = from = Args(to);
		else if (type == "ValueTo")
		{
			from.x = Arg("from", 0);
			to.x = Arg("to", 0);
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Arg("delay", 0), time = Arg("time", 1);
		if (elapsed < delay)
			return;
		if (!begun)
			Begin();
		float t = time <= 0 ? 1 : Mathf.Clamp((elapsed - delay) / time, 0, 1);
		if (type == "ValueTo")
			gameObject.SendMessage((string)args["onupdate"], from.x + (to.x - from.x) * t);
		else if (type.StartsWith("Shake"))
		{
			// Moves or turns around where it was, less as it ends, and is put back at the end.
			Vector3 amount = Args(new Vector3(0, 0, 0)) * ((1 - t) * UnityEngine.Random.Range(-1f, 1f));
			current = from + amount;
		}
		else
			current = from + (to - from) * t;
		if (t < 1)
			return;
		Destroy(this);
		GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
		if (args.ContainsKey("oncomplete"))
			target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
	}
}
