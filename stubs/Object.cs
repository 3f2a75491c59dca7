// Stand-in for UnityEngine.Object of the Unity engine: cloning and destroying scene objects; a
// destroyed object equals null and is false as a bool.
namespace UnityEngine;

/// <summary>
/// Tracks destruction so that a destroyed object tests as null; Equals compares references only,
/// unlike Unity, where a destroyed object equals null.
/// </summary>
public class Object {

	public virtual string name { get; set; }

	internal bool mbDestroyed;

	internal virtual bool IsDestroyed()
	{
		return mbDestroyed;
	}

	public static GameObject Instantiate(GameObject goOriginal)
	{
		return Scene.Clone (goOriginal);
	}

	public static GameObject Instantiate(GameObject goOriginal, Vector3 position, Quaternion rotation)
	{
		GameObject goCopy = Scene.Clone (goOriginal);
		goCopy.transform.position = position;
		goCopy.transform.rotation = rotation;
		return goCopy;
	}

	public static void Destroy(Object obj, float fDelay = 0)
	{
		Scene.mlistDestroys.Add ((obj, Scene.mdTime + fDelay));
	}

	public static implicit operator bool(Object obj)
	{
		return !ReferenceEquals (obj, null) && !obj.IsDestroyed ();
	}

	public static bool operator ==(Object a, Object b)
	{
		return (!a && !b) || ((bool)a && ReferenceEquals (a, b));
	}

	public static bool operator !=(Object a, Object b)
	{
		return !(a == b);
	}

	public override bool Equals(object obj)
	{
		return ReferenceEquals (this, obj);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode ();
	}
}
