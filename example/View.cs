// What the screen shows, in words, and where on it a thing is to be touched.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class View {
	// The middle of a GUI texture's place, or where the camera sees any other object.
	public static Vector3 PlaceOf(GameObject o) {
		if (!o.guiTexture)
			return Camera.main.WorldToScreenPoint(o.transform.position);
		Rect r = o.guiTexture.GetScreenRect();
		return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
	}

	public static string Describe(GameObject o) {
		var parts = new List<string> { $"{o.name} at {o.transform.position}" };
		if (Math.Abs(o.transform.rotation.w) < 0.9999f)
			parts.Add("turned " + o.transform.rotation);
		if (o.guiTexture is GUITexture g) {
			Rect r = g.GetScreenRect();
			bool shown = g.enabled && g.color.a > 0 && r.x < Screen.width && r.x + r.width > 0 && r.y < Screen.height && r.y + r.height > 0;
			parts.Add($"{(shown ? "shown" : "not shown")}{(g.enabled ? "" : ", disabled")}, {r}, alpha {g.color.a:0.##}{(g.texture ? ", icon " + g.texture.name : "")}");
		}
		if (o.GetComponent<GUIText>() is GUIText t)
			parts.Add($"text \"{t.text}\", size {t.fontSize}{(t.enabled && t.color.a > 0 ? "" : ", not shown")}");
		if (o.GetComponent<Rigidbody>() is Rigidbody body)
			parts.Add("velocity " + body.velocity);
		if (o.GetComponent<Renderer>() is Renderer renderer)
			parts.Add("texture offsets " + string.Join(" ", renderer.materials.Select(m => m.mainTextureOffset)));
		return string.Join("; ", parts);
	}
}
