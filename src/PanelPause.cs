/*
 * Drives a pause overlay: it fades a CanvasGroup in and out with LeanTween, switches whether the
 * panel and its image take raycasts, and outside online mode sets PlayerController's stop flag.
 * MoveIn will not open the panel while the character is dead, the game is over or the panel is
 * already open. MoveOut closes it and, once the fade ends, hands control to game-over or death
 * handling if either was reached. Button press and release scale tweens each have a guard flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelPause : BrineZoObject
{
	public static PanelPause Instance;

	public Image imgPause;

	public Button btnBack;
	public Button btnHome;


	private CanvasGroup canvasGroup;


	public bool _isActive;

	/// <summary>
	/// Each flag is false while its kind of scale tween is running, and further calls of that kind
	/// are ignored until it completes.
	/// </summary>
	bool _isBtnUpDone = true, _isBtnDownDone = true;


	float timetool = 0.2f;

	protected override void Awake()
	{
		base.Awake();
		this.CreateSingleton(ref Instance);
	}



	// Use this for initialization
	void Start()
	{


		Init();


	}



	public void Init()
	{
		// canvasGroup is only assigned here, so Reset, MoveIn and MoveOut rely on Start having run
		// Init first.
		canvasGroup = transform.GetComponent<CanvasGroup>();

		canvasGroup.alpha = 0;
		canvasGroup.blocksRaycasts = false;
		imgPause.raycastTarget = false;
		_isActive = false;
	}

	public void Reset()
	{
		canvasGroup.alpha = 0;
		canvasGroup.blocksRaycasts = false;
		imgPause.raycastTarget = false;
		_isActive = false;

		_isBtnUpDone = true;
		_isBtnDownDone = true;
		

		btnBack.gameObject.transform.localScale = Vector3.one;
		btnHome.gameObject.transform.localScale = Vector3.one;

	}

	public void MoveIn()
	{
		if ((MainCharacterController.Instance.YouDie == true) || (_isActive == true) || (PlayerController.Instance._isOverGame == true))
		{
			return;
		}

		// Clears any press or release guards and button scales left over from the previous time
		// the panel was open.
		Reset();

		_isActive = true;
		canvasGroup.blocksRaycasts = true;
		imgPause.raycastTarget = true;

        // In online mode the game keeps running behind the panel.
        if (!PlayerController.Instance.isOnlineModeActive)
        {
			PlayerController.Instance._isStopGame = true;
		}
            

        LeanTween.value(0, 1, 0.2f).setEaseLinear().setOnUpdate((float value) => {
            canvasGroup.alpha = value;
        }).setOnComplete(() => {
        });
    }

	public void MoveOut()
	{
		_isActive = false;
		canvasGroup.blocksRaycasts = false;
		imgPause.raycastTarget = false;

        if (!PlayerController.Instance.isOnlineModeActive)
        {
            PlayerController.Instance._isStopGame = false;
        }


		LeanTween.value(1, 0, 0.2f).setEaseLinear().setOnUpdate((float value) => {
			canvasGroup.alpha = value;
		}).setOnComplete(() => {

			// Checked only after the 0.2 second fade, using the flags as they stand then.
			if ((PlayerController.Instance._isOverGame == true) && (PlayerController.Instance._isStopGame == true))
			{
				PanelInGame.Instance.GameOver();
			}
			else if (MainCharacterController.Instance.YouDie == true)
			{
				StartGameManager.Instance.BlockDieActive();
			}

		});
	}



    public void MoveToHome()
    {
        // The stop flag is set and not cleared, so play stays halted when leaving for home.
        PlayerController.Instance._isStopGame = true;
		StartGameManager.Instance.ForceStopAllLeanTween();
		_isActive = false;
		canvasGroup.blocksRaycasts = false;
		imgPause.raycastTarget = false;

		LeanTween.value(1, 0, 0.2f).setEaseLinear().setOnUpdate((float value) => {
			canvasGroup.alpha = value;
		});

		StartGameManager.Instance.PauseTopHome();
    }

    public void AniButtonDown(int btnNumber)
	{

		if (_isBtnDownDone == false)
		{
			return;
		}
		_isBtnDownDone = false;

		// 0 is the back button and 1 is the home button; any other value does nothing but still
		// leaves the guard false.
		switch (btnNumber)
		{
			case 0:
				LeanTween.scale(btnBack.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() => { _isBtnDownDone = true; });
				break;

			case 1:
				LeanTween.scale(btnHome.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() => { _isBtnDownDone = true; });
				break;
		}
	}



	public void AniButtonUp(int btnNumber)
	{

		Debug.Log("AniButtonUp : " + _isBtnUpDone);
		if (_isBtnUpDone == false)
		{
			return;
		}
		_isBtnUpDone = false;

		switch (btnNumber)
		{
			case 0:
				LeanTween.scale(btnBack.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() => { _isBtnUpDone = true; });
				break;

			case 1:
				LeanTween.scale(btnHome.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() => { _isBtnUpDone = true; });
				break;
		}
	}
}
