using UnityEngine;

/// <summary>
/// Small helpers the scene builders use to make objects as a scene file would hold them.
/// </summary>
public static class Build
{
	public static GameObject obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	public static T obj<T>(string name, GameObject parent = null) where T : Component
	{
		return obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// A child object holding one widget, e.g. a label or a sprite of a panel.
	/// </summary>
	public static T widget<T>(string name, Component parent) where T : Component
	{
		return obj<T>(name, parent.gameObject);
	}

	/// <summary>
	/// A panel shown or hidden as a whole; it starts hidden unless told otherwise.
	/// </summary>
	public static GameObject panel(string name, GameObject parent = null, bool shown = false)
	{
		GameObject go = obj(name, parent);
		go.SetActive(shown);
		return go;
	}

	public static GameObject prefab(string name)
	{
		return EngineHost.CreatePrefab(name);
	}
}
