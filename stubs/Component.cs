// Stand-in for UnityEngine.Component of the Unity engine: a part of a GameObject.
namespace UnityEngine;

public class Component : Object {

	public GameObject gameObject;

	public Transform transform {
		get { return gameObject.transform; }
	}

	public string tag {
		get { return gameObject.tag; }
	}

	public override string name {
		get { return gameObject.name; }
		set { gameObject.name = value; }
	}

	internal override bool IsDestroyed()
	{
		return mbDestroyed || gameObject.mbDestroyed;
	}

	public T GetComponent<T>() where T : Component
	{
		return gameObject.GetComponent<T> ();
	}
}
