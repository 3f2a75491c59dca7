// Stand-in for UnityEngine.Camera of the Unity engine: main is the active camera tagged MainCamera.
namespace UnityEngine;

public class Camera : Component {

	public static Camera main {
		get {
			foreach (GameObject go in Scene._listObjects) {
				if (go.tag == "MainCamera" && go.activeInHierarchy) {
					return go.GetComponent<Camera> ();
				}
			}
			return null;
		}
	}
}
