// Stand-in for iTween, which no registry serves: a small tween engine written from this game's
// calls. Each tween is a component of the object it drives, so several can run on one object and
// Stop removes them all. Keys are read without regard to case; "islocal" changes nothing, as there
// are no parents. Every ease type moves linearly.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeInOutSine, easeOutElastic, easeInOutElastic }
	public enum LoopType { none, loop, pingPong }

	static readonly Random random = new Random(1);
	string kind;
	Hashtable args;
	float delay, time, elapsed;
	bool running, back;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args){ Add(target, "position", args); }
	public static void RotateTo(GameObject target, Hashtable args){ Add(target, "rotation", args); }
	public static void ScaleTo(GameObject target, Hashtable args){ Add(target, "scale", args); }
	/// <summary>Moves the object about by up to "amount" and ends where it began.</summary>
	public static void ShakePosition(GameObject target, Hashtable args){ Add(target, "amount", args); }

	public static void Stop(GameObject target)
	{
		foreach (Component c in target.components.ToArray()) if (c is iTween) Destroy(c);
	}

	static void Add(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0;
		tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1;
	}

	Vector3 current
	{
		get { return kind == "rotation" ? transform.localRotation.eulerAngles : kind == "scale" ? transform.localScale : transform.position; }
		set
		{
			if (kind == "rotation") transform.localRotation.eulerAngles = value;
			else if (kind == "scale") transform.localScale = value;
			else transform.position = value;
		}
	}

	/// <summary>The start values are taken once the delay is over.</summary>
	void begin()
	{
		from = to = current;
		if (args.Contains(kind)) to = (Vector3)args[kind];
		if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
		if (args.Contains("speed")) time = Vector3.Distance(from, to) / Convert.ToSingle(args["speed"]);
		running = true;
	}

	float wobble(float amount){ return (float)(random.NextDouble() * 2 - 1) * amount; }

	void Update()
	{
		if (!running) {
			delay -= Time.deltaTime;
			if (delay > 0.001f) return;
			begin();
		}
		elapsed += Time.deltaTime;
		bool done = elapsed >= time - 0.001f;
		float p = done ? 1 : elapsed / time;
		if (kind == "amount") current = done ? from : from + new Vector3(wobble(to.x), wobble(to.y), wobble(to.z));
		else current = Vector3.Lerp(from, to, back ? 1 - p : p);
		if (!done) return;

		// A looping tween ends a loop (or a half-swing) here and sends "oncomplete" each time.
		LoopType loop = args.Contains("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		if (loop == LoopType.none) Destroy(this);
		elapsed = 0;
		back = loop == LoopType.pingPong && !back;
		string message = args["oncomplete"] as string;
		if (message != null) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
	}
}
