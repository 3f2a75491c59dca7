// Stand-in for UnityEngine.KeyCode of the Unity engine: the keys the game reads.
namespace UnityEngine;

public enum KeyCode {
	None,
	Escape,
	R
}
