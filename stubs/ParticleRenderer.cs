// Stand-in for UnityEngine.ParticleRenderer of the Unity engine: holds its material's colour only.
namespace UnityEngine;

public class ParticleRenderer : Component {

	public Material[] materials = { new Material () };
}
