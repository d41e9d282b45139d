/*
 * Runs the quit-confirmation dialog and, from Update, sends each Escape press to whichever screen
 * should close first. In game, Escape dismisses an active exception dialog along with the pause
 * panel, or else toggles pause while the player is running. Outside the game it closes the first
 * open popup in a fixed priority chain; otherwise it opens this dialog from the tree panel or
 * falls back to PanelButton. ActiveUI chains Init and MoveIn, and MoveOut fades the dialog out and
 * then calls DisActiveUI.
 */
using UnityEngine;
using UnityEngine.UI;

using Com.LuisPedroFonseca.ProCamera2D;
public class UIExitGame : BrineZoObject
{
	public static UIExitGame Instance;
	public bool IsActive;
	public GameObject PanelExitGame;
	public Image imgBG, imgDialog;

	public Button btnYes, btnNo;

	CanvasGroup canvasGroupShow;

	private bool _isBtnUpDone = true;
	private bool _isBtnDownDone = true;
	float timetool = 0.2f;

	#region Unity
	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}
	private void Update()
	{

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			CheckEscapeKey();
		}

	}

	public void CheckEscapeKey()
	{
		// While the tutorial is shown, Escape does nothing at all.
		if(UITutorial.Instance._isActive)
	    {
			return ;
	    }

		if (StartGameManager.Instance._isInGame)
		{
			
			// The exception dialog outranks pause: one press closes both, and the pause toggle
			// below is skipped.
			if (UIException.Instance.IsActive)
			{
				UIException.Instance.MoveOut();

				if (PanelPause.Instance._isActive)
				{
					PanelPause.Instance.MoveOut();
				}
				return;
			}

			// In game, if the player is not running and no exception dialog is up, Escape is
			// ignored.
			if (PlayerController.Instance._isGameRunning)
			{
				if (PanelPause.Instance._isActive)
				{
					PanelPause.Instance.MoveOut();
					return;
				}
				else
				{
					PanelPause.Instance.MoveIn();
					return;
				}
			}



		}
		else
		{
			// Only the first open screen in this chain closes per press, so the quit dialog closes
			// before any popup beneath it.
			if (IsActive)
			{
				MoveOut();
			}
			else if (UIRestore.Instance.IsActive)
			{
				UIRestore.Instance.MoveOut();
			}
			else if (UINoCoins.Instance._isActive)
			{
				UINoCoins.Instance.MoveOutUI();
			}
			else if (UIException.Instance.IsActive)
			{
				UIException.Instance.MoveOut();
			}
			else if (StartGameManager.Instance.IsRateActive)
			{
				StartGameManager.Instance.PopUpRateDeActive();
			}
			else if (StartGameManager.Instance.IsNotyActive)
			{
				StartGameManager.Instance.PupOpDeActive();
			}
			else if (PanelTree.Instance._isActive)
			{



				// On the tree panel, Escape zooms out first; a press when already zoomed out opens
				// the quit dialog.
				if (PanelTree.Instance.IsZoomInActive)
					PanelTree.Instance.TreeZoomOut();
				else
					ActiveUI();



			}
			else if (UITutorialSetting.Instance.IsActive)
			{
				UITutorialSetting.Instance.MoveOut();
			}
			else
			{
				PanelButton.Instance.onClickButton(0);
			}
		}


	}
	#endregion

	/// <summary>
	/// Must run before MoveIn or MoveOut, which use the cached canvasGroupShow. It undoes
	/// DisActiveUI's 2000 offset and zeroes the dialog scale for the grow animation.
	/// </summary>
	public void Init()
	{
		this.transform.localPosition = Vector3.zero;
		imgDialog.transform.localScale = Vector3.zero;
		canvasGroupShow = PanelExitGame.gameObject.GetComponent<CanvasGroup>();
		IsActive = true;
	}

	public void ExitGame()
	{
		Application.Quit();
	}

	public void Reset()
	{


		Color colorBG;
		colorBG = imgBG.color;
		colorBG.a = 0;
		imgBG.color = colorBG;

		_isBtnUpDone = true;
		_isBtnDownDone = true;
		IsActive = false;
	}

	public void ActiveUI()
	{
		this.gameObject.SetActive(true);
		Init();
		MoveIn();
	}

	public void DisActiveUI()
	{

		Reset();
		// Moves the object off screen instead of disabling it, so Update keeps listening for
		// Escape.
		this.transform.SetLocalPositionY(2000);
	}

	void MoveIn()
	{

		canvasGroupShow.alpha = 1;

		Color colorBG;
		colorBG = imgBG.color;

		LeanTween.value(0, 0.95f, 0.4f).setOnUpdate((value) =>
		{
			colorBG.a = value;
			imgBG.color = colorBG;
		});

		LeanTween.scale(imgDialog.gameObject, Vector3.one * 1.2f, 0.2f).setDelay(0.1f).setOnComplete(() =>
		{
			LeanTween.scale(imgDialog.gameObject, Vector3.one, 0.1f);
		});
	}

	public void MoveOut()
	{




		canvasGroupShow.alpha = 1;
		Color colorBG;
		colorBG = imgBG.color;
		LeanTween.value(0.95f, 0, 0.3f).setOnUpdate((value) =>
		{
			colorBG.a = value;
			imgBG.color = colorBG;
		});

		// DisActiveUI runs when this 0.3 s fade completes, after the 0.2 s dialog shrink, so the
		// reset comes once both are done.
		LeanTween.value(1, 0, 0.3f).setOnUpdate((value) =>
		{
			canvasGroupShow.alpha = value;
		}).setOnComplete(() =>
		{
			DisActiveUI();
		});

		LeanTween.scale(imgDialog.gameObject, Vector3.zero, 0.2f);
	}


	/// <summary>
	/// btnNumber 0 is btnYes and 1 is btnNo. The guard is shared, so pressing either blocks the
	/// other for 0.2 s.
	/// </summary>
	public void AniButtonDown(int btnNumber)
	{
		if (!_isBtnDownDone)
		{
			return;
		}

		_isBtnDownDone = false;

		if (btnNumber == 0)
			LeanTween.scale(btnYes.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() =>
			{
				_isBtnDownDone = true;
			});
		else if (btnNumber == 1)
			LeanTween.scale(btnNo.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() =>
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
			LeanTween.scale(btnYes.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() =>
			{
				_isBtnUpDone = true;
			});
		else if (btnNumber == 1)
			LeanTween.scale(btnNo.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() =>
			{
				_isBtnUpDone = true;
			});
	}
}
