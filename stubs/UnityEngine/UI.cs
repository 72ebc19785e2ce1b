// Stand-in for Unity's UI package (UnityEngine.UI): the text and slider components the HUD scripts
// set; nothing is drawn.
namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text { get; set; }
	}

	public class Slider : MonoBehaviour {
		public float value { get; set; }
	}
}
