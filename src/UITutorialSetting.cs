using UnityEngine;

/// <summary>
/// How-to-play page opened from the settings screen's tutorial button; the back key closes it.
/// </summary>
public class UITutorialSetting : BrineZoObject
{
	public static UITutorialSetting Instance;
	public bool IsActive;
	public GameObject PanelTutorialSetting;

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}

	void Start()
	{
		PanelTutorialSetting.SetActive(false);
	}

	public void MoveIn()
	{
		IsActive = true;
		PanelTutorialSetting.SetActive(true);
		PanelTutorialSetting.transform.localScale = Vector3.one * 0.5f;
		LeanTween.scale(PanelTutorialSetting, Vector3.one, 0.2f).setEaseOutQuad();
	}

	public void MoveOut()
	{
		IsActive = false;
		LeanTween.scale(PanelTutorialSetting, Vector3.zero, 0.2f).setEaseOutQuad().setOnComplete(() =>
		{
			PanelTutorialSetting.SetActive(false);
		});
	}
}
