// Stand-in for Unity's UI components: the values they show, no drawing.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}
	public class Slider : Behaviour {
		public float value;
	}
	public class Image : Behaviour {
		public Sprite sprite;
	}
}
