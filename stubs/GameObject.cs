// Stand-in for UnityEngine.GameObject of the Unity engine: a named, tagged object of the one scene
// with its components.
using System.Collections.Generic;

namespace UnityEngine;

public class GameObject : Object {

	public string tag = "Untagged";
	public Transform transform;

	internal List<Component> mlistComponents = new List<Component> ();
	internal bool mbActive = true;

	public GameObject(string strName)
	{
		name = strName;
		transform = AddComponent<Transform> ();
		Scene._listObjects.Add (this);
	}

	public bool activeInHierarchy {
		get { return mbActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T ();
		component.gameObject = this;
		mlistComponents.Add (component);
		return component;
	}

	public T GetComponent<T>() where T : Component
	{
		foreach (Component component in mlistComponents) {
			if (component is T found) {
				return found;
			}
		}
		return null;
	}

	public void SetActive(bool val)
	{
		mbActive = val;
	}

	/// <summary>
	/// Finds active scene objects only, as in Unity.
	/// </summary>
	public static GameObject Find(string strName)
	{
		foreach (GameObject go in Scene._listObjects) {
			if (go.name == strName && go.activeInHierarchy) {
				return go;
			}
		}
		return null;
	}
}
