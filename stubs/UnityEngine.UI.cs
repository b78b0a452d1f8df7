// Stand-in for the Unity engine's UI (namespace UnityEngine.UI), which no registry serves: not Unity,
// only the members that the game's scripts call. Nothing is drawn; each keeps what the scripts set.
namespace UnityEngine.UI
{
	public class RawImage : Behaviour
	{
		public Texture texture;
		public RectTransform rectTransform => GetComponent<RectTransform>();
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Scrollbar : Behaviour
	{
		public float size;
	}
}
