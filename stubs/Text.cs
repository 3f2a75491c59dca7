// Stand-in for UnityEngine.UI.Text of the Unity engine: holds its text and colour only.
namespace UnityEngine.UI;

public class Text : Component {

	public string text = "";
	public Color color = new Color (1, 1, 1, 1);
}
