using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-match HUD and the end of the match. At the end it shows the top three with their flags
/// and the player's rank, pays the player (exp: score / 10, plus 30/20/10 for places 1 to 3;
/// coins: 30/20/10 for places 1 to 3, else 5), counts the play, opens the treasure chest whose
/// coin the little bug walks to, and after timeShowResult seconds goes back home, where the rate
/// pop-up comes when due and the notification pop-up otherwise.
/// </summary>
public class PanelInGame : BrineZoObject
{
	public static PanelInGame Instance;

	public GameObject PanelTop;
	public GameObject PanelBottom;

	[Header("End Game")]
	public GameObject PanelTreasure;
	public GameObject coinInChestObject;
	public GameObject bugUI;
	public GameObject btnVideo;
	public Text txtTop1, txtTop2, txtTop3;
	public Image flagTop1, flagTop2, flagTop3;
	public Text txtRank, txtExp, txtCoin;
	public int coinInChest = 10;
	public float timeShowResult = 4f;

	public bool _isActive;
	public bool _isButtonVideoActive;

	private bool _isGameOver;
	private float timeMove = 0.5f;

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}

	/// <summary>
	/// Slides the HUD in once per match (callers repeat it while the loading screen fades).
	/// </summary>
	public void UIInGameMoveIn()
	{
		if (_isActive)
		{
			return;
		}
		_isActive = true;
		_isGameOver = false;
		PanelTreasure.SetActive(false);
		PanelTop.transform.SetLocalPositionY(300f);
		PanelBottom.transform.SetLocalPositionY(-300f);
		LeanTween.moveLocalY(PanelTop, 0f, timeMove).setEaseOutExpo();
		LeanTween.moveLocalY(PanelBottom, 0f, timeMove).setEaseOutExpo();
		MusicGameController.Instance.MusicInGamePlay();
		UIManager.Instance.UpdatePanelTimeScore();
	}

	public void MoveOut()
	{
		_isActive = false;
		MusicGameController.Instance.MusicInGameStop();
		LeanTween.moveLocalY(PanelTop, 300f, timeMove).setEaseOutExpo();
		LeanTween.moveLocalY(PanelBottom, -300f, timeMove).setEaseOutExpo();
	}

	/// <summary>
	/// Ends the match once: stops play, shows and saves the results, then home.
	/// </summary>
	public void GameOver()
	{
		if (_isGameOver)
		{
			return;
		}
		_isGameOver = true;
		PlayerController.Instance._isOverGame = true;
		PlayerController.Instance._isStopGame = true;

		Character[] top = { PlayerController.Instance.BugTop1, PlayerController.Instance.BugTop2, PlayerController.Instance.BugTop3 };
		Text[] names = { txtTop1, txtTop2, txtTop3 };
		Image[] flags = { flagTop1, flagTop2, flagTop3 };
		for (int i = 0; i < top.Length; i++)
		{
			names[i].text = top[i].BugName;
			flags[i].sprite = ScoreManager.Instance.getBugFlagById(top[i].BugFlagId);
		}
		int rank = MainCharacterController.Instance.MainRank;
		int exp = (int)MainCharacterController.Instance.bugScore / 10 + (rank < 3 ? (3 - rank) * 10 : 0);
		int coin = rank < 3 ? (3 - rank) * 10 : 5;
		txtRank.text = (rank + 1).ToString();
		txtExp.text = "+" + exp;
		txtCoin.text = "+" + coin;

		if (GameDefineConstant.Instance.userLevel != GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
		{
			AddExp(exp);
		}
		PanelButton.Instance.AddBitCoin(coin);
		PanelButton.Instance.AddPlayCount();
		StartGameManager.Instance.countPlayGame++;
		StartGameManager.Instance.justPlayGame = true;

		StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(timeShowResult, () =>
		{
			MoveOut();
			StartGameManager.Instance.BGBack();
			if (!StartGameManager.Instance.CallRating())
			{
				StartGameManager.Instance.PopUpNotifyAutho();
			}
		}));
		if (GameDefineConstant.Instance.chestEndGame != GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
		{
			PanelTreasure.SetActive(true);
			CoinManager.Instance.Init();
			LeanTween.move(bugUI, CoinManager.Instance.transform.position, 1f).setDelay(1f);
		}
		_isButtonVideoActive = AdsController.Instance.HasRewardAds();
		btnVideo.SetActive(_isButtonVideoActive);
	}

	/// <summary>
	/// Player level: CurrentExp counts towards the current row of PanelButton's level table and
	/// starts again from the rest at each level up.
	/// </summary>
	private void AddExp(int exp)
	{
		SaveGameData save = StartGameManager.Instance._saveGame;
		LevelItemList levels = PanelButton.Instance.levelItemList;
		save.CurrentExp += exp;
		while (save.CurrentLevel < levels.itemList.Count && save.CurrentExp >= DesignHelper.ExcelToInt(levels.itemList[save.CurrentLevel].exp))
		{
			save.CurrentExp -= DesignHelper.ExcelToInt(levels.itemList[save.CurrentLevel].exp);
			save.CurrentLevel++;
			PanelButton.Instance.AddLevel();
		}
		if (save.CurrentLevel < levels.itemList.Count)
		{
			PanelButton.Instance.sliderExp.value = save.CurrentExp * 1f / DesignHelper.ExcelToInt(levels.itemList[save.CurrentLevel].exp);
		}
		SaveGameManager.SaveGame();
	}

	/// <summary>
	/// A collected coin flies to the coin counter and pays coinInChest.
	/// </summary>
	public void AddCoinCollected(GameObject coinObject, float timeDelay)
	{
		LeanTween.move(coinObject, StartGameManager.Instance.PannelBitCoin.transform.position, 0.6f).setDelay(timeDelay).setEaseInBack().setOnComplete(() =>
		{
			coinObject.SetActive(false);
			PanelButton.Instance.AddBitCoin(coinInChest);
			MusicGameController.Instance.PlaySoundOneShort("sfx_purchase_done", 1);
		});
	}

	public void ActiveLoadingBlack()
	{
		StartGameManager.Instance.ActiveLoadingBlack();
	}

	public void DisActiveLoadingBlack()
	{
		StartGameManager.Instance.DisActiveLoadingBlack();
	}
}
