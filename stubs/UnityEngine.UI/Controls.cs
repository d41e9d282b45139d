// Stand-in for Unity's UnityEngine.UI controls (Selectable, ColorBlock, Button, Slider, InputField): they hold their state.
namespace UnityEngine.UI
{
	public struct ColorBlock
	{
		public Color highlightedColor;
	}

	public class Selectable : MonoBehaviour
	{
		Image _image;
		public bool interactable { get; set; } = true;
		// The graphic that shows the control's state: the Image beside it unless one was set.
		public Image image { get { return _image ? _image : (_image = GetComponent<Image>()); } set { _image = value; } }
		public ColorBlock colors { get; set; } = new ColorBlock { highlightedColor = Color.white };
	}

	public class Button : Selectable
	{
	}

	public class Slider : Selectable
	{
		float _value;
		public float value { get { return _value; } set { _value = Mathf.Clamp01(value); } }
	}

	public class InputField : Selectable
	{
		string _text = "";
		// The Text that shows what was typed (wired in the scene).
		public Text textComponent;
		public string text
		{
			get { return _text; }
			set
			{
				_text = value ?? "";
				if (textComponent) textComponent.text = _text;
			}
		}
		public bool isFocused { get; private set; }
		public void Select() { isFocused = true; }
		public void ActivateInputField() { isFocused = true; }
		// Ends editing as the keyboard's Done does (the host's typing calls it).
		public void DeactivateInputField() { isFocused = false; }
	}
}
