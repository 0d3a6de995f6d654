// Stand-in for iTween: each call adds an iTween component that moves, turns or shakes its object frame by frame.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { MoveTo, MoveBy, RotateTo, RotateBy, Shake }

	Kind kind;
	Hashtable args;
	float time = 1f;
	float delay;
	float elapsed;
	string oncomplete;
	bool begun;
	float done;
	Vector3 amount;
	Vector3 from;
	Vector3 to;
	Vector3[] points;
	static List<iTween> running = new List<iTween>();

	// Keys and values alternate: Hash("time", 1, "delay", 0.5).
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// "position" (world), or "path": the points passed through in turn, one equal share of the time each.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		launch(target, Kind.MoveTo, args);
	}

	// "x"/"y"/"z": distances along the object's own axes.
	public static void MoveBy(GameObject target, Hashtable args)
	{
		launch(target, Kind.MoveBy, args);
	}

	// "x"/"y"/"z": world euler angles to reach, the short way round; axes not given stay.
	public static void RotateTo(GameObject target, Hashtable args)
	{
		launch(target, Kind.RotateTo, args);
	}

	// amount is in whole turns (1 = 360 degrees) about the object's own axes.
	public static void RotateBy(GameObject target, Vector3 amount, float time)
	{
		launch(target, Kind.RotateBy, Hash("x", amount.x, "y", amount.y, "z", amount.z, "time", time));
	}

	// "x"/"y"/"z": the largest offset, shrinking to none; the object ends where it started.
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		launch(target, Kind.Shake, args);
	}

	// Ends every tween on the object where it stands (a shake puts it back), without oncomplete.
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in on(target)) tween.stop();
	}

	// A new tween replaces a running one of the same kind on the object. "easeType" is taken as
	// linear (the end point is the same); "name" only labels the tween.
	static void launch(GameObject target, Kind kind, Hashtable args)
	{
		foreach (iTween old in on(target))
			if (old.kind == kind) old.stop();
		iTween tween = target.AddComponent<iTween>();
		running.Add(tween);
		tween.kind = kind;
		tween.args = args;
		if (args.Contains("time")) tween.time = System.Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) tween.delay = System.Convert.ToSingle(args["delay"]);
		tween.oncomplete = args["oncomplete"] as string;
	}

	// The tweens still going on the object.
	static List<iTween> on(GameObject target)
	{
		running.RemoveAll(tween => !tween || !tween.gameObject || !tween.enabled);
		return running.FindAll(tween => tween.gameObject == target);
	}

	float arg(string key, float otherwise)
	{
		return args.Contains(key) ? System.Convert.ToSingle(args[key]) : otherwise;
	}

	void stop()
	{
		if (kind == Kind.Shake && begun) transform.position = from;
		enabled = false;
		Destroy(this);
	}

	void begin()
	{
		amount = new Vector3(arg("x", 0f), arg("y", 0f), arg("z", 0f));
		switch (kind)
		{
		case Kind.MoveTo:
			Vector3[] path = args["path"] as Vector3[];
			if (path == null) path = new Vector3[] { (Vector3)args["position"] };
			points = new Vector3[path.Length + 1];
			points[0] = transform.position;
			path.CopyTo(points, 1);
			break;
		case Kind.RotateTo:
			from = transform.eulerAngles;
			to = new Vector3(arg("x", from.x), arg("y", from.y), arg("z", from.z));
			break;
		case Kind.RotateBy:
			amount *= 360f;
			break;
		case Kind.Shake:
			from = transform.position;
			break;
		}
	}

	static float shortWay(float a, float b)
	{
		return ((b - a) % 360f + 540f) % 360f - 180f;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begin();
			begun = true;
		}
		float t = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		switch (kind)
		{
		case Kind.MoveTo:
			int sections = points.Length - 1;
			int i = Mathf.Min((int)(t * sections), sections - 1);
			transform.position = t < 1f ? Vector3.Lerp(points[i], points[i + 1], t * sections - i) : points[sections];
			break;
		case Kind.MoveBy:
			transform.Translate(amount * (t - done));
			break;
		case Kind.RotateTo:
			transform.eulerAngles = t < 1f ? new Vector3(from.x + shortWay(from.x, to.x) * t, from.y + shortWay(from.y, to.y) * t, from.z + shortWay(from.z, to.z) * t) : to;
			break;
		case Kind.RotateBy:
			transform.Rotate(amount * (t - done));
			break;
		case Kind.Shake:
			float left = 1f - t;
			transform.position = from + new Vector3(amount.x * left * UnityEngine.Random.Range(-1f, 1f), amount.y * left * UnityEngine.Random.Range(-1f, 1f), amount.z * left * UnityEngine.Random.Range(-1f, 1f));
			break;
		}
		done = t;
		if (t < 1f) return;
		enabled = false;
		Destroy(this);
		if (oncomplete != null) gameObject.SendMessage(oncomplete, SendMessageOptions.DontRequireReceiver);
	}
}
