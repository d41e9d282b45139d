// Stand-in for Unity's UnityEngine.UI graphics (Graphic, Text, Image): they hold their state; nothing is drawn.
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Text : Graphic
	{
		string _text = "";
		public string text { get { return _text; } set { _text = value ?? ""; } }
		public Font font { get; set; }
	}

	public class Image : Graphic
	{
		float _fill = 1f;
		public Sprite sprite { get; set; }
		public float fillAmount { get { return _fill; } set { _fill = Mathf.Clamp01(value); } }
	}
}
