// Stand-in for Unity's UI (UnityEngine.UI), not the engine itself: nothing is drawn, each element
// keeps the state that src/ sets and reads.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
		public Color color = Color.white;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		// The Image on the button's object.
		public Image image { get { return GetComponent<Image> (); } }

		public bool IsInteractable () { return interactable; }
	}

	public class InputField : Behaviour
	{
	}

	public class ScrollRect : Behaviour
	{
	}

	public class GridLayoutGroup : Behaviour
	{
	}
}
