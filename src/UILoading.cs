/*
 * Shows a fading loading screen with a looping Spine animation while remote data is fetched.
 * Active ignores repeat calls, resets colour and position in Init, then starts the fetch and a 5 s
 * timeout that calls MoveOut if the screen is still active. MoveOut fades out, and DisActive then
 * requests the ads popup, parks the object and disables it.
 */
using UnityEngine;
using UnityEngine.UI;
using MEC;

using Spine.Unity;
public class UILoading : BrineZoObject
{
	public static UILoading Instance;
	public GameObject PanelLoading;
	public Image imgLoading;
	public SpineAni spineLoading;
	public SkeletonGraphic SkeletonGraphicSpine;
	public bool IsAcTive;

	private CoroutineHandle coroTimeOut;
	float timeTool = 1f;
	float timeOut = 5.0f;
	#region Unity
	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}
	#endregion


	void Init()
	{
		Color color = imgLoading.color;
		color.a = 1;
		imgLoading.color = color;
		this.gameObject.transform.localPosition = Vector3.zero;
		spineLoading.PlayAnimationLoop("animation");

		SkeletonGraphicSpine.color = new Color(1, 1, 1, 1);
	}

	public void MoveIn()
	{
		FirebaseRemoteController.Instance.FetchData();
		coroTimeOut = Timing.RunCoroutine(GameObjectHelper.Instance.DelayMethodCoro_Float(timeOut, () =>
		{
			if (IsAcTive)
				MoveOut();
		}));
	}

	public void MoveOut()
	{
		// Killing the timeout means an early MoveOut is not followed by a second fade when the 5 s
		// elapse.
		Timing.KillCoroutines(coroTimeOut);

		Color colorUpdate = imgLoading.color;
		LeanTween.value(1, 0, timeTool).setOnUpdate((value) =>
		{
			colorUpdate.a = value;
			imgLoading.color = colorUpdate;
		}).setOnComplete(() =>
		{
			DisActive();
		});

		Color spineColor = SkeletonGraphicSpine.color;
		// The skeleton fades over 0.8 s, finishing before the 1 s image fade triggers DisActive.
		LeanTween.value(1, 0, timeTool - 0.2f).setOnUpdate((value) =>
		{
			spineColor.a = value;
			SkeletonGraphicSpine.color = spineColor;
		});
	}

	public void Reset()
	{
		this.gameObject.transform.localPosition = Vector3.one * 2000;
	}

	public void Active()
	{
		// IsAcTive stays true until DisActive runs after the fade, so calls made during loading or
		// fading are ignored.
		if (IsAcTive)
			return;

		this.gameObject.SetActive(true);
		Init();
		MoveIn();
		IsAcTive = true;
	}

	public void DisActive()
	{
		StartGameManager.Instance.CallShowAdsPopUp(true);
		IsAcTive = false;

		Reset();
		this.gameObject.SetActive(false);
	}

	void UpdateColor(Color colorChange, float from, float to, float timeColor)
	{
		Color colorUpdate = colorChange;
		LeanTween.value(from, to, timeTool).setOnUpdate((value) =>
		{
			colorUpdate.a = value;
			colorChange = colorUpdate;
		});
	}
}
