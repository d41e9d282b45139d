using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// First-match guide shown on StartGameManager.PanelTutorial before the first online match. Each
/// tap shows the next tip; after the last one the panel fades out and the online loading starts.
/// While it is showing it takes every back press.
/// </summary>
public class UITutorial : BrineZoObject
{
	public static UITutorial Instance;
	public bool _isActive;
	public Text txtGuide;

	private CanvasGroup canvasGroup;
	private int step;

	private readonly string[] guides =
	{
		"Drag the joystick to steer your bug.",
		"Eat food to grow and score.",
		"Jump on smaller bugs to eat them.",
		"Keep away from spikes, the fence and bigger bugs!"
	};

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}

	/// <summary>
	/// isInstant shows the panel at once instead of fading it in.
	/// </summary>
	public void MoveIn(bool isInstant)
	{
		_isActive = true;
		step = 0;
		txtGuide.text = guides[0];
		canvasGroup = StartGameManager.Instance.PanelTutorial.GetComponent<CanvasGroup>();
		canvasGroup.blocksRaycasts = true;
		canvasGroup.alpha = isInstant ? 1 : 0;
		if (!isInstant)
		{
			LeanTween.alphaCanvas(canvasGroup, 1, 0.3f);
		}
	}

	public void ButtonNext()
	{
		if (!_isActive)
			return;
		step++;
		if (step < guides.Length)
		{
			txtGuide.text = guides[step];
			return;
		}
		MoveOut();
	}

	void MoveOut()
	{
		_isActive = false;
		canvasGroup.blocksRaycasts = false;
		LeanTween.alphaCanvas(canvasGroup, 0, 0.3f).setOnComplete(() =>
		{
			StartGameManager.Instance.PanelTutorial.SetActive(false);
			StartGameManager.Instance.LoadingActiveOnline();
		});
	}
}
