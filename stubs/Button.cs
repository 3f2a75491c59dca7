// Stand-in for UnityEngine.UI.Button of the Unity engine: a press calls the method wired in the
// editor on its target, with the button as argument.
namespace UnityEngine.UI;

public class Button : Component {

	public MonoBehaviour target;
	public string method;
}
