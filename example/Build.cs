using UnityEngine;

// Small helpers for building objects as a scene would.
public static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}
		if (tag != null)
			go.tag = tag;
		return go;
	}

	// An NGUI button: a sprite with a collider taking the taps.
	public static GameObject Button(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = Obj(name, parent, tag);
		go.AddComponent<BoxCollider>();
		go.AddComponent<UISprite>();
		return go;
	}

	public static UILabel Label(string name, GameObject parent = null, string text = "")
	{
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}
}
