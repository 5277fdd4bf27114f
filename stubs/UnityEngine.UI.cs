// Stand-in for the Unity engine's uGUI components (UnityEngine.UI): Text, Button, Image and
// Scrollbar keep their state and draw nothing. A host clicks a Button through Click.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Scrollbar : Behaviour
	{
		public float size;
	}

	public class Button : Behaviour
	{
		/// <summary>
		/// What the inspector's On Click list calls.
		/// </summary>
		public System.Action onClick;

		/// <summary>
		/// A click lands only while the button is enabled and active, under a Canvas, and every
		/// Canvas above it is enabled.
		/// </summary>
		public bool Click()
		{
			if (!enabled || !gameObject.activeInHierarchy)
			{
				return false;
			}
			int canvases = 0;
			for (Transform t = transform; t != null; t = t.parent)
			{
				Canvas canvas = t.GetComponent<Canvas>();
				if (canvas != null && !canvas.enabled)
				{
					return false;
				}
				canvases += canvas != null ? 1 : 0;
			}
			if (canvases == 0 || onClick == null)
			{
				return false;
			}
			onClick();
			return true;
		}
	}
}
