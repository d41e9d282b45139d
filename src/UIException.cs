/*
 * Shows a modal error dialog whose message, button label and closing action are all picked by one
 * integer case, and animates it with LeanTween. MoveIn stores the case and calls ResetUI to lay
 * out the panel before animating. MoveOut reads the same stored case, so the case decides both
 * what is shown and what closing does: returning home, opening the store, quitting or retrying. In
 * case 3 the panel stays up and the dialog reopens in place until a network check passes.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using MEC;
using Com.LuisPedroFonseca.ProCamera2D;

public class UIException : BrineZoObject
{
	public static UIException Instance;
	private readonly string NO_INTERNET = "No internet connection detected.";
	private readonly string NO_FIREBASE = "No server connection detected.";
	private readonly string NO_UPDATE = "Please update to the newest version of the game to continue playing !";
	private readonly string NO_FOCUS = "You’re disconnected from the game !";
	private readonly string TEXT_HOME = "OK";
	private readonly string TEXT_UPDATE = "Update";
	private readonly string TEXT_EXIT = "Reconnect";
	/// <summary>
	/// Read by both ResetUI and MoveOut. Cases 5 and 6 are handled too, and a value outside 0 to 6
	/// leaves the previous texts in place.
	/// </summary>
	private int mExceptionCase;//0-InGameNoInternet,1-Firebase fail,2-ForceUpDate,3-exceptionOpen,4-Focus
	public GameObject PanelException;
	public Image imgBG;
	public Image imgDialog;
	public Text txtMessage;
	public Image imgButtonBig;
	public Button btnDialog;
	public Text txtButton;
	public SkeletonGraphic skeLoadingBlack;
	public bool IsActive;

	/// <summary>
	/// Each flag is false while its own button tween runs, so presses that arrive inside that 0.2 s
	/// window are dropped.
	/// </summary>
	private bool _isBtnUpDone = true;
	private bool _isBtnDownDone = true;
	float timetool = 0.2f;

	#region Unity
	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}
	#endregion

	public void Init()
	{
		PanelException.gameObject.SetActive(false);
	}

	/// <summary>
	/// Sets the state MoveIn animates from: panel visible at y 0, background alpha 0, dialog at
	/// zero scale, big button hidden and the dialog button at y -84.
	/// </summary>
	public void ResetUI()
	{
		PanelException.gameObject.SetActive(true);
		Color colorBG;
		colorBG = imgBG.color;
		colorBG.a = 0;
		imgBG.color = colorBG;
		PanelException.transform.SetLocalPositionY(0);
		imgDialog.transform.localScale = Vector3.zero;
		imgButtonBig.gameObject.SetActive(false);
		btnDialog.transform.SetLocalPositionY(-84);

		if (mExceptionCase == 0)
		{
			txtMessage.text = NO_INTERNET;
			txtButton.text = TEXT_HOME;
		}
		else if (mExceptionCase == 1)
		{
			txtMessage.text = NO_FIREBASE;
			txtButton.text = TEXT_HOME;
		}
		else if (mExceptionCase == 2)
		{
			txtMessage.text = NO_UPDATE;
			txtButton.text = TEXT_UPDATE;
		}
		else if (mExceptionCase == 3)
		{
			txtMessage.text = NO_INTERNET;
			txtButton.text = TEXT_EXIT;
			// Only case 3 shows the big button image and lifts the button to y -69. The defaults
			// set above undo this for the other cases.
			imgButtonBig.gameObject.SetActive(true);
			btnDialog.transform.SetLocalPositionY(-69);
		}
		else if (mExceptionCase == 4)
		{
			txtMessage.text = NO_FOCUS;
			txtButton.text = TEXT_HOME;
		}
		else if (mExceptionCase == 5)
		{

			txtMessage.text = NO_INTERNET;
			txtButton.text = TEXT_HOME;
		}

		else if (mExceptionCase == 6)
		{
			txtMessage.text = NO_FIREBASE;
			txtButton.text = TEXT_HOME;
		}

		// Reopening clears the guards, so a press tween left unfinished cannot keep the button
		// locked.
		_isBtnUpDone = true;
		_isBtnDownDone = true;
		IsActive = true;
	}

	/// <summary>
	/// Background alpha rises from 0 to 0.8 over 0.4 s. The dialog waits 0.1 s, grows to 1.2 in 0.2
	/// s and settles to 1 in 0.1 s, so both end at about 0.4 s.
	/// </summary>
	public void MoveIn(int ExceptionCase)
	{
		mExceptionCase = ExceptionCase;
		ResetUI();

		CanvasGroup canvasGroupShow;

		canvasGroupShow = PanelException.gameObject.GetComponent<CanvasGroup>();
		canvasGroupShow.alpha = 1;

		Color colorBG;

		colorBG = imgBG.color;
		// colorBG is a struct copy captured by the closure, so each update keeps the image's RGB
		// and rewrites only the alpha.
		LeanTween.value(0, 0.8f, 0.4f).setOnUpdate((value) =>
		{
			colorBG.a = value;
			imgBG.color = colorBG;
		});

		LeanTween.scale(imgDialog.gameObject, Vector3.one * 1.2f, 0.2f).setDelay(0.1f).setOnComplete(() =>
		{
			LeanTween.scale(imgDialog.gameObject, Vector3.one, 0.1f);
		});
	}

	/// <summary>
	/// Moves the panel 5000 units up and disables it, and also hides StartGameManager's loading
	/// skeleton and the black one.
	/// </summary>
	private void UIDisActive()
	{
		StartGameManager.Instance.skeLoading.gameObject.SetActive(false);
		skeLoadingBlack.gameObject.SetActive(false);
		PanelException.transform.SetLocalPositionY(5000);
		PanelException.SetActive(false);
	}

	/// <summary>
	/// IsActive drops first, so UIExitGame's Escape check stops calling MoveOut while the close
	/// animation and the delayed actions run.
	/// </summary>
	public void MoveOut()
	{
		IsActive = false;
		// Case 3 only shrinks the dialog and shows the black loading skeleton, which keeps the
		// panel and background up for the retry below.
		if (mExceptionCase == 3)
		{
			LeanTween.scale(imgDialog.gameObject, Vector3.zero, 0.2f).setOnComplete(() =>
			{
				skeLoadingBlack.gameObject.SetActive(true);
			});

		}
		else
		{
			CanvasGroup canvasGroupShow;

			canvasGroupShow = PanelException.gameObject.GetComponent<CanvasGroup>();
			canvasGroupShow.alpha = 1;

			Color colorBG;

			colorBG = imgBG.color;
			LeanTween.value(0.8f, 0, 0.3f).setOnUpdate((value) =>
			{
				colorBG.a = value;
				imgBG.color = colorBG;
			});

			LeanTween.value(1, 0, 0.3f).setOnUpdate((value) =>
			{
				canvasGroupShow.alpha = value;
			});

			LeanTween.scale(imgDialog.gameObject, Vector3.zero, 0.2f);
		}


		// The skeleton fade and the delayed teardown both take 0.5 s, so UIDisActive and
		// BackToHome run as the fade ends. Case 1 repeats this, and case 6 does the same without
		// going home.
		if (mExceptionCase == 0)
		{
			LeanTween.value(1f, 0, 0.5f).setEaseLinear().setOnUpdate((float value) =>
			{
				Color c = StartGameManager.Instance.skeLoading.color;
				c.a = value;
				StartGameManager.Instance.skeLoading.color = c;
			});
			Timing.RunCoroutine(
			GameObjectHelper.Instance.DelayMethodCoro_Float(0.5f, () =>
			{
				UIDisActive();
				StartGameManager.Instance._isHomeActive = false;
				StartGameManager.Instance.BackToHome();
			}));
		}
		else if (mExceptionCase == 1)
		{
			LeanTween.value(1f, 0, 0.5f).setEaseLinear().setOnUpdate((float value) =>
			{
				Color c = StartGameManager.Instance.skeLoading.color;
				c.a = value;
				StartGameManager.Instance.skeLoading.color = c;
			});
			Timing.RunCoroutine(
			GameObjectHelper.Instance.DelayMethodCoro_Float(0.5f, () =>
			{
				UIDisActive();
				StartGameManager.Instance._isHomeActive = false;
				StartGameManager.Instance.BackToHome();
			}));
		}
		else if (mExceptionCase == 2)
		{
			Debug.Log("<===## User No Update!");
			StartGameManager.Instance.skipShowAdsPopUp = true;
			Application.OpenURL(GameDefineConstant.GameGoogleStore);
			Application.Quit();
		}
		else if (mExceptionCase == 3)
		{
			Debug.Log("<===## User No Internet When Open Game!");

			// After 2 s, CheckNetWork decides the outcome. Offline reopens the same dialog through
			// MoveInForNoNetOpen and sets IsActive true again; online tears the panel down and
			// calls LetStartGame.
			Timing.RunCoroutine(
			GameObjectHelper.Instance.DelayMethodCoro_Float(2.0f, () =>
			{
				if (!StartGameManager.Instance.CheckNetWork())
				{
					Debug.Log("<===## Error No Internet!");
					MoveInForNoNetOpen();
				}
				else
				{
					UIDisActive();
					StartGameManager.Instance.LetStartGame();
				}
			}));
		}
		else if (mExceptionCase == 4)
		{
			Debug.Log("<===## User Our Focus!");
			// Cases 4 and 5 call InGameToHome at once; only the panel teardown waits 0.5 s.
			StartCoroutine(
			GameObjectHelper.Instance.DelayMethodCore(0.5f, () =>
			{
				UIDisActive();
			}));
			StartGameManager.Instance.InGameToHome();
		}
		else if (mExceptionCase == 5)
		{
			Debug.Log("<===## User No Internet When Play Online!");

			StartCoroutine(
			GameObjectHelper.Instance.DelayMethodCore(0.5f, () =>
			{
				UIDisActive();
			}));
			StartGameManager.Instance.InGameToHome();
		}

		else if (mExceptionCase == 6)
		{
			LeanTween.value(1f, 0, 0.5f).setEaseLinear().setOnUpdate((float value) =>
			{
				Color c = StartGameManager.Instance.skeLoading.color;
				c.a = value;
				StartGameManager.Instance.skeLoading.color = c;
			});
			Timing.RunCoroutine(
			GameObjectHelper.Instance.DelayMethodCoro_Float(0.5f, () =>
			{
				UIDisActive();
			}));
		}
	}

	/// <summary>
	/// Replays the grow-and-settle animation on the dialog still laid out for case 3. It hides the
	/// black loading skeleton once the dialog reaches full size.
	/// </summary>
	private void MoveInForNoNetOpen()
	{
		IsActive = true;
		LeanTween.scale(imgDialog.gameObject, Vector3.one * 1.2f, 0.2f).setDelay(0.1f).setOnComplete(() =>
		{
			LeanTween.scale(imgDialog.gameObject, Vector3.one, 0.1f);
			skeLoadingBlack.gameObject.SetActive(false);
		});
	}

	private void MoveOutForNoNetOpen()
	{
		LeanTween.scale(imgDialog.gameObject, Vector3.one * 1.2f, 0.2f).setDelay(0.1f).setOnComplete(() =>
		{
			LeanTween.scale(imgDialog.gameObject, Vector3.one, 0.1f);
			skeLoadingBlack.gameObject.SetActive(false);
		});
	}

	public void AniButtonDown(int btnNumber)
	{
		if (!_isBtnDownDone)
		{
			return;
		}

		_isBtnDownDone = false;

		if (btnNumber == 0)
			LeanTween.scale(btnDialog.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() =>
			{
				_isBtnDownDone = true;
			});
	}

	public void AniButtonUp(int btnNumber)
	{
		if (!_isBtnUpDone)
		{
			return;
		}

		_isBtnUpDone = false;

		if (btnNumber == 0)
			LeanTween.scale(btnDialog.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() =>
			{
				_isBtnUpDone = true;
			});
	}
}
