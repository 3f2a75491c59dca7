// Stand-in for UnityEngine.Transform of the Unity engine: position, scale and parent; rotation is
// only held.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component, IEnumerable {

	public Vector3 localPosition;
	public Vector3 localScale = new Vector3 (1, 1, 1);
	public Quaternion rotation;

	internal Transform mParent;

	/// <summary>
	/// Keeps the world position when the parent changes, as in Unity.
	/// </summary>
	public Transform parent {
		get { return mParent; }
		set {
			Vector3 pos = position;
			mParent = value;
			position = pos;
		}
	}

	internal Vector3 lossyScale {
		get {
			Vector3 scale = mParent == null ? new Vector3 (1, 1, 1) : mParent.lossyScale;
			return new Vector3 (scale.x * localScale.x, scale.y * localScale.y, scale.z * localScale.z);
		}
	}

	public Vector3 position {
		get {
			if (mParent == null) {
				return localPosition;
			}
			Vector3 pos = mParent.position;
			Vector3 scale = mParent.lossyScale;
			// A parent's rotation is ignored here, unlike Unity, where it also turns the child's
			// world position.
			return new Vector3 (pos.x + scale.x * localPosition.x, pos.y + scale.y * localPosition.y, pos.z + scale.z * localPosition.z);
		}
		set {
			if (mParent == null) {
				localPosition = value;
				return;
			}
			Vector3 pos = mParent.position;
			Vector3 scale = mParent.lossyScale;
			localPosition = new Vector3 ((value.x - pos.x) / scale.x, (value.y - pos.y) / scale.y, (value.z - pos.z) / scale.z);
		}
	}

	public IEnumerator GetEnumerator()
	{
		List<Transform> listChildren = new List<Transform> ();
		foreach (GameObject go in Scene._listObjects) {
			if (ReferenceEquals (go.transform.mParent, this)) {
				listChildren.Add (go.transform);
			}
		}
		return listChildren.GetEnumerator ();
	}
}
