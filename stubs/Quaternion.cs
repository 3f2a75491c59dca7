// Stand-in for UnityEngine.Quaternion of the Unity engine: only held, nothing turns.
namespace UnityEngine;

public struct Quaternion {
}
