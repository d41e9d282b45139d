/*
 * Lets the player choose between an account data panel (index 0, filled from temp player data) and
 * the current save (index 1), then confirm a sync. Index 0 downloads and index 1 uploads through
 * SyncingDataController, with a pause overlay covering the panel while it waits. When the callback
 * runs, whether or not it succeeded, the overlay fades, PanelButton redraws and the panel fades
 * out. SetUpPanel clears any selection and greys out Confirm, and only OnTouchPanelData turns it
 * back on. Show and Hide fade a CanvasGroup, and Hide also moves the panel off screen.
 */
using System;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

//===========================================================
public class PanelChooseDataManagerController : BrineZoObject
{

	//===================================== INSTANCE VARIABLES ==
	public static PanelChooseDataManagerController Instance;

	[Header("Data Panels")]
	public PanelChooseDataController AccountDataPnl		;
	public PanelChooseDataController CurrentDataPnl		;

	[Header("Selected Image")]
	public Image	SelectedImg												;

	[Header("Confirm button")]
	public Button	ConfirmBtn												;

	[Header("Pause Panel")]
	public Image				PausePnl									;
	public SkeletonGraphic 		PauseSkeletonSpine							;

	/// <summary>
	/// -1 means nothing is selected; 0 means AccountDataPnl and 1 means CurrentDataPnl, the only
	/// values the confirm and touch handlers act on.
	/// </summary>
	private int 		_SelectedPanelIndex									;
	private CanvasGroup _CanvasGroup										;
	/// <summary>
	/// Guards the pause overlay so a repeated show or hide returns at once instead of restarting
	/// its tweens.
	/// </summary>
	private bool _IsShowPauseDialog											;

	protected override void Awake ()
	{
		//parent
		base.Awake();

		//instance
		this.CreateSingleton(ref Instance, false, false);

		//var
		_CanvasGroup = GetComponent<CanvasGroup>();
		_IsShowPauseDialog									= false 		;
	}

	//========================================================
	public void SetUpPanel()
	{
		//data
		CurrentDataPnl.SetUpData(StartGameManager.Instance._saveGame);
		// The account panel shows the stored temp player data, and the current panel shows the
		// save already loaded in memory.
		AccountDataPnl.SetUpData(Weldenex.GameDataHelper.LoadPlayerTempData() as SaveGameData);

		//reset
		_SelectedPanelIndex = -1;
		// Hiding the highlight and greying Confirm forces a fresh choice each time the panel is
		// set up.
		SelectedImg.color = PineUtil.COLOR_ZERO_ALPHA;
		ConfirmBtn.interactable = false;
		ConfirmBtn.image.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
	}

	//=================================================================
	public void 		OnBtnConfirmTouch		()
	{
		// Any other index, including the reset value -1, does nothing.
		if(_SelectedPanelIndex == 0)
		{
			//show pause Pnl
			ShowPausePanel();

			//external
			SyncingDataController.Instance.DownloadData((bool isSuccessful) => {

				//check
				if(isSuccessful)
				{
					// The flag is set and saved only on the first successful sync; a failed sync
					// leaves it unchanged but still closes the panel.
					if (!StartGameManager.Instance._saveGame.IsSetupSyncData)
					{
						StartGameManager.Instance._saveGame.IsSetupSyncData = true;

						SaveGameManager.SaveGame();
					}
				}

				//hide pause Pnl
				HidePausePanel();

				//Refresh Panel Button
				PanelButton.Instance.RefreshGUI();

				//hide panel
				Hide();

			});
		}
		else if(_SelectedPanelIndex == 1)
		{
			//show pause Pnl
			ShowPausePanel();

			//external
			SyncingDataController.Instance.UploadData((bool isSuccessful) => {

				//check
				if(isSuccessful)
				{
					if (!StartGameManager.Instance._saveGame.IsSetupSyncData)
					{
						StartGameManager.Instance._saveGame.IsSetupSyncData = true;

						SaveGameManager.SaveGame();
					}
				}

				//hide pause Pnl
				HidePausePanel();

				//Refresh Panel Button
				PanelButton.Instance.RefreshGUI();

				//hide panel
				Hide();

			});
		}
	}

	public void 		OnTouchPanelData		(int index)
	{
		//var
		_SelectedPanelIndex = index;
		var selectTrans			= SelectedImg.rectTransform;

		//check
		if (LeanTween.isTweening(selectTrans))
			LeanTween.cancel(selectTrans);

		//check index
		if(_SelectedPanelIndex == 0)
		{
			// The highlight fades out in 0.1s, its parent jumps to the chosen panel, then it fades
			// back in over 0.15s.
			LeanTween.color(selectTrans, PineUtil.COLOR_ZERO_ALPHA, 0.1f).setOnComplete(
				()=>{

					selectTrans.parent.localPosition = AccountDataPnl.C_RectTransform.localPosition;
					LeanTween.color(selectTrans, Color.white, 0.15f);
				}
			);
		}
		else if(_SelectedPanelIndex == 1)
		{
			LeanTween.color(selectTrans, PineUtil.COLOR_ZERO_ALPHA, 0.1f).setOnComplete(
				()=>{

					selectTrans.parent.localPosition = CurrentDataPnl.C_RectTransform.localPosition;
					LeanTween.color(selectTrans, Color.white, 0.15f);
				}
			);
		}

		//check
		if(!ConfirmBtn.interactable) 
		{
			// The first selection enables Confirm and restores its normal colour.
			ConfirmBtn.interactable = true;
			ConfirmBtn.image.color = Color.white;
		}
	}

	public void 		Show					(bool isAnim = true, Action callback = null)
	{
		//parent
		if(LeanTween.isTweening(C_RectTransform))
		{
			// Cancelling a running fade stops an earlier Hide's onComplete from moving the panel
			// off screen after it is shown.
			LeanTween.cancel(C_RectTransform);
		}

		//check
		if(isAnim)
		{
			//var
			float timeAnim = 0.2f;

			//set up start position
			C_RectTransform.anchoredPosition = new Vector2(0, 0);
			// Starting from alpha 0 makes every animated Show fade in fully over 0.2s, and the
			// callback runs only once it ends.
			_CanvasGroup.alpha = 0f;
			LeanTween.alphaCanvas(_CanvasGroup, 1.0f, timeAnim).setOnComplete( ()=>{

				//callback
				callback?.Invoke();
			}
			);
		}
		else
		{
			C_RectTransform.anchoredPosition = new Vector2(0, 0);
			_CanvasGroup.alpha = 1f;

			//callback
			callback?.Invoke();
		}
	}

	//========================================================
	public void 		Hide					(bool isAnim = true, Action callback = null)
	{
		//parent
		if(LeanTween.isTweening(C_RectTransform))
		{
			LeanTween.cancel(C_RectTransform);
		}

		//check
		if(isAnim)
		{
			//var
			float timeAnim = 0.2f;

			//set up start position
			_CanvasGroup.alpha = 1f;
			LeanTween.alphaCanvas(_CanvasGroup, 0f, timeAnim).setOnComplete( ()=>{

				// The panel moves off screen only after the fade, so it stays visible while fading
				// out; y 10000 keeps it out of view.
				C_RectTransform.anchoredPosition = new Vector2(0, 10000);

				//callback
				callback?.Invoke();
			}
			);
		}
		else
		{
			C_RectTransform.anchoredPosition = new Vector2(0, 10000);
			_CanvasGroup.alpha = 0f;

			//callback
			callback?.Invoke();
		}
	}

	//=================================================================
	public void 		ShowPausePanel				(bool isAnim = true)
	{
		//check
		if (_IsShowPauseDialog)
			return;

		//var
		_IsShowPauseDialog									= true 			;
		RectTransform pauseRct								= PausePnl
				.GetComponent<RectTransform>();

		//others
		if(LeanTween.isTweening(pauseRct))
		{
			//gui
			LeanTween.cancel(pauseRct);
			LeanTween.cancel(PauseSkeletonSpine.gameObject);
		}

		//check
		if(isAnim)
		{
			//gui
			PausePnl.color = new Color(0, 0, 0, 0);
			// Catching raycasts makes the overlay block taps on the panel during the sync.
			PausePnl.raycastTarget								= true 			;

			PauseSkeletonSpine.gameObject.SetActive(true);
			PauseSkeletonSpine.color = PineUtil.COLOR_ZERO_ALPHA;
			// Over the same 0.2s the overlay darkens to 70% black while the skeleton's alpha rises
			// from 0 to 1.
			LeanTween.color(pauseRct, new Color(0, 0, 0, 0.7f), 0.2f);
			LeanTween.value(0f, 1f, 0.2f).setOnUpdate(
				(float value)=>{

					var color = Color.white;
					color.a = value;

					PauseSkeletonSpine.color = color;
				}
			);
		}
		else 
		{
			//gui 
			PausePnl.color = new Color(0, 0, 0, 0.7f);
			PausePnl.raycastTarget								= true 			;

			PauseSkeletonSpine.gameObject.SetActive(true);
			PauseSkeletonSpine.color = Color.white;
		}
	}

	public void 		HidePausePanel				(bool isAnim = true)
	{
		//check
		if (!_IsShowPauseDialog)
			return;

		//var
		_IsShowPauseDialog					= false 			;
		RectTransform pauseRct				= PausePnl
				.GetComponent<RectTransform>();

		//others
		if(LeanTween.isTweening(pauseRct))
		{
			//gui
			LeanTween.cancel(pauseRct);
			LeanTween.cancel(PauseSkeletonSpine.gameObject);
		}

		//check
		if(isAnim)
		{
			//gui
			PausePnl.color = new Color(0, 0, 0, 0.7f);
			PausePnl.raycastTarget								= true 			;

			PauseSkeletonSpine.gameObject.SetActive(true);
			PauseSkeletonSpine.color = Color.white;
			LeanTween.color(pauseRct, new Color(0, 0, 0, 0), 0.2f);
			LeanTween.value(1f, 0f, 0.2f).setOnUpdate(
				(float value)=>{
					var color = Color.white;
					color.a = value;
					PauseSkeletonSpine.color = color;
				}
			).setOnComplete(
				()=>{

					// Once faded, the overlay stops catching raycasts and the skeleton is turned
					// off with its colour reset to white for the next show.
					PausePnl.color = new Color(0, 0, 0, 0);
					PausePnl.raycastTarget								= false 		;
					PauseSkeletonSpine.gameObject.SetActive(false);
					PauseSkeletonSpine.color = Color.white;	
				}
			);
		}
		else 
		{
			//gui 
			PausePnl.color = new Color(0, 0, 0, 0);
			PausePnl.raycastTarget								= false 		;

			PauseSkeletonSpine.gameObject.SetActive(false);
			PauseSkeletonSpine.color = Color.white;	
		}
	}
}
