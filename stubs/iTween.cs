// A plain stand-in for the iTween tween library: MoveTo moves an object in a straight line, frame by frame.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { easeOutBack, easeInBack }
	public enum LoopType { none }

	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>
	/// Keys other than position, x, y, z and time, such as easetype, are ignored, unlike iTween.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 to = target.transform.position;
		if(args.ContainsKey("position")) to = (Vector3)args["position"];
		if(args.ContainsKey("x")) to.x = (float)args["x"];
		if(args.ContainsKey("y")) to.y = (float)args["y"];
		if(args.ContainsKey("z")) to.z = (float)args["z"];
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = to;
		tween.time = args.ContainsKey("time") ? (float)args["time"] : 1f;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.position = Vector3.Lerp(from, to, elapsed / time);
		if(elapsed >= time) enabled = false;
	}
}
