// Small working replacement of the iTween tweening library, with only the calls the scripts make.
// Each tween is a component on its target that takes one value (the "x"/"y" of the position or of the
// scale, or the alpha of a GUITexture or GUIText) to its target over "time" seconds once "delay" has
// passed; a time of 0 takes effect at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeOutExpo, easeOutBounce }

	Hashtable args;
	Func<Vector3> get;
	Action<Vector3> set;
	Vector3 from, to;
	float begin, time;
	bool begun;

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, () => target.transform.position, v => target.transform.position = v);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, () => target.transform.localScale, v => target.transform.localScale = v);

	// The alpha rides in z of the tweened value.
	public static void FadeTo(GameObject target, Hashtable args) {
		GUITexture texture = target.guiTexture;
		GUIText text = target.GetComponent<GUIText>();
		Launch(target, args, () => new Vector3(0, 0, texture ? texture.color.a : text.color.a), v => {
			if (texture) texture.color.a = v.z;
			else text.color.a = v.z;
		});
	}

	static float Number(Hashtable args, string key) => args[key] == null ? 0 : Convert.ToSingle(args[key]);

	static void Launch(GameObject target, Hashtable args, Func<Vector3> get, Action<Vector3> set) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.get = get;
		tween.set = set;
		tween.time = Number(args, "time");
		tween.begin = Time.time + Number(args, "delay");
		if (tween.time == 0 && tween.begin == Time.time)
			tween.Update();
	}

	static float Ease(EaseType ease, float t) {
		if (ease == EaseType.easeOutExpo)
			return 1 - (float)Math.Pow(2, -10 * t);
		float[] starts = { 0, 1.5f / 2.75f, 2.25f / 2.75f, 2.625f / 2.75f }, lifts = { 0, 0.75f, 0.9375f, 0.984375f };
		int i = t < 1 / 2.75f ? 0 : t < 2 / 2.75f ? 1 : t < 2.5f / 2.75f ? 2 : 3;
		return 7.5625f * (t - starts[i]) * (t - starts[i]) + lifts[i];
	}

	void Update() {
		if (Time.time < begin)
			return;
		if (!begun) {
			begun = true;
			from = to = get();
			if (args.ContainsKey("x")) to.x = Number(args, "x");
			if (args.ContainsKey("y")) to.y = Number(args, "y");
			if (args.ContainsKey("alpha")) to.z = Number(args, "alpha");
		}
		float t = time <= 0 ? 1 : Math.Min(1, (Time.time - begin) / time);
		set(t >= 1 ? to : from + (to - from) * Ease(args["easetype"] is EaseType e ? e : EaseType.easeOutExpo, t));
		if (t >= 1)
			gameObject.components.Remove(this);
	}
}
