/*
 * Runs the main menu and the hand-over between menu and game. A startup coroutine loads the save
 * and brings up remote config, purchasing, ads and the button panel in fixed steps, and the first
 * fade-in then sends the player either into the tutorial's online run or to the home screen. Start
 * buttons set online or offline mode, fade the menu out and run a loading phase that hands control
 * to PlayerController. BGBack, InGameToHome and PauseTopHome bring the menu back and set the reset
 * flags that the next loading phase reads. Free-gift coins, the death countdown, the rating and
 * notification pop-ups and pause/resume timing all share the loaded _saveGame and the
 * _isStartGame, _isInGame and _isHomeActive flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using Facebook.Unity;

using MEC;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartGameManager : BrineZoObject
{
    /// <summary>
    /// Assigned in Awake by passing it by reference to the base class's CreateSingleton.
    /// </summary>
    public static StartGameManager Instance;
    /// <summary>
    /// Handles of the two MEC timers started by LoadingActiveOnline. ActivePanel kills both, so
    /// going back to the menu stops them from firing later.
    /// </summary>
    public CoroutineHandle CoroExceptionInit, CoroLoading;

    public Image imgSplash;

    public Spine.Unity.SkeletonGraphic anniMoveFirst;
    public GameObject PanelTutorial;

    public Text txtTimePlay;
    public GameObject PannelHud;

    public InputField inputName;
    public GameObject PanelLoading;
    public Spine.Unity.SkeletonGraphic skeLoading, skeLoadingBlack;
    public GameObject PannelTop, PannelBottom;
    public GameObject BlockDie;
    public GameObject BackGround;
    public Image ImgBack;
    private CanvasGroup canvasGroupBG;
    public Image ImgBackGroup, ImgIcon, ImgText;

    public Text txtName, txtUserName;
    public Image ImgButtonClear;

    public Text txtRevenger;
    public Text txtTimeDie;

    public Image ImgButtonOff, ImgButtonOn;

    public GameObject PannelAvatar;

    public GameObject PannelBitCoin;


    /// <summary>
    /// Set when a start button is pressed and cleared only once the menu has moved back in. While
    /// it is true, Update does nothing after the readout block and both start buttons ignore taps.
    /// </summary>
    private bool _isStartGame = false;
    /// <summary>
    /// Guards for the top-panel slide. Each flag is held for its 0.4 s tween, so repeated calls
    /// start at most one tween at a time; this includes TopMoveDown, which Update calls every
    /// frame. ButtonClear holds both flags for 0.2 s.
    /// </summary>
    private bool _isMoveTop = false;
    private bool _isMoveDown = false;
    /// <summary>
    /// Read by the loading phases to choose between resetting PlayerController's game and
    /// initialising it for the first time. The return-to-menu methods set them.
    /// </summary>
    public bool _isResetGame = false;
    public bool _isResetGameOnline = false;

    /// <summary>
    /// Counts online loading phases started. Once it is above zero, returning from an offline game
    /// sets both reset flags instead of only the offline one.
    /// </summary>
    public int countOnlinePlay;

    public Text txtDebug;
    private string animation = "animation";
    private string animation4 = "animation4";
    /// <summary>
    /// Smoothed frame time used only for the fps readout. It is kept apart from Unity's
    /// Time.deltaTime.
    /// </summary>
    private float deltaTime = 0.0f;
    private float fps = 0;
    private int fpsInt = 0;
    public Text txtDelay;

    /// <summary>
    /// True from a start button press until UIMoveIn runs. While it is true, Update skips the
    /// play-time clock, the free-gift retry and the ad reload countdown.
    /// </summary>
    public bool _isInGame = false;
    /// <summary>
    /// Records whether the last start was online. BGBack refreshes experience through
    /// PanelButton.UpdateExp only when it is true.
    /// </summary>
    public bool _isDoneOnline = false;

    /// <summary>
    /// timeJoinGame is stamped by the start buttons and used to work out the seconds played when
    /// the menu comes back.
    /// </summary>
    private DateTime timeJoinGame, timeOutGame;

    public GameObject effectMainScence;

    public PushLocalNotification notifyManager;
    public GameObject panelPopUP;

    public GameObject panelPopUpRate;

    public bool IsRateActive = false;
    public bool IsNotyActive = false;

    public bool needShowRate = false;
    public bool needShowNotifyRequest = false;

    /// <summary>
    /// Remaining ad-viewed gift grants. FreeGiftActive uses one each time. HasActiveFreeGift
    /// refills it to designViewAdsAGift once enough games are played and hides the icon when none
    /// are left.
    /// </summary>
    public int numGetFreeGift = 0;
    public int countPlayGame = 0;

    public GameDefineConstant.enumDeviceScenceType deviceScenceType;
    public float offSetScale;
    public Vector2 offsetPos;
    public float offsetVideo;
    public bool justPlayGame = false;
    public bool isDisableAdsPopUp = false;
    /// <summary>
    /// Becomes true 1.53 s after the first fade-in ends. Until then, a long absence does not bring
    /// up the loading screen on resume.
    /// </summary>
    private bool _isMoveFirstTimeDone = false;
    public int countForceRewardAds = 0;
    /// <summary>
    /// Set when the gift icon should appear but no rewarded ad is ready. Update then retries
    /// ShowFreeGiftIcon every frame while the player is in the menu.
    /// </summary>
    bool isWaitingForActiveFreeGift = false;

    /// <summary>
    /// Handles of the gift-icon tweens. Their completion callbacks set them back to null, so a
    /// non-null value means that tween is still running; ForceStopAllLeanTween passes the live ones
    /// on.
    /// </summary>
    public LTDescr ltFreeGiftMoveIn = null;
    public LTDescr ltFreeGiftMoveOut = null;
    /// <summary>
    /// Set before an ad is shown or the store is opened. The next resume in OnApplicationPause then
    /// skips the loading screen and the free-gift check, and clears the flag.
    /// </summary>
    public bool skipShowAdsPopUp = false;

    /// <summary>
    /// Countdown in seconds, run by Update while in the menu. A positive value counts down; on
    /// reaching zero it becomes -1 if a rewarded ad is ready, or 20000 otherwise. Zero or below
    /// leaves it idle.
    /// </summary>
    public float timeReloadAds = 0;

    /// <summary>
    /// Step of the InitStartGame state machine. Each case advances it by one, and 7 means startup
    /// is finished.
    /// </summary>
    public int stateInit = 0;

    public GameObject btnSkin;
    public GameObject btnOffLine, btnOnLine;
    public Sprite btnOffLineSelect, btnOnLineSelect;
    public Sprite btnOffLineNonSelect, btnOnLineNonSelect;
    public GameObject btnAds, btnPlay;
    public Sprite btnAdsSelect, btnPlaySelect;
    public Sprite btnAdsNonSelect, btnPlayNonSelect;
    public GameObject btnNo, btnYes;
    public Sprite btnNoSelect, btnYesSelect;
    public Sprite btnNoNonSelect, btnYesNonSelect;
    public GameObject btnFreeGift;
    /// <summary>
    /// Child 1 of btnFreeGift, found in Start. Its Button.interactable flag doubles as the record
    /// of whether the gift icon is showing: ShowFreeGiftIcon sets it and HideFreeGiftIcon clears
    /// it.
    /// </summary>
    [HideInInspector]
    public GameObject btnFreeGiftViewAds;
    public GameObject btnRateYes, btnRateLater;

    /// <summary>
    /// Loaded save data, assigned in the first InitStartGame step. Start and everything after it
    /// read and write this object.
    /// </summary>
    public SaveGameData _saveGame;

    private float TimeTool = 2f;
    /// <summary>
    /// Lets ButtonClear run only once per 0.2 s window.
    /// </summary>
    private bool _isClearDone = true;
    /// <summary>
    /// Separate guards for the press and release animations. Each stays false until its own scale
    /// tween completes.
    /// </summary>
    private bool _isBtnUpDone = true;
    private bool _isBtnDownDone = true;
    public bool _isBtnHomeActive = true;
    /// <summary>
    /// False while the game screen is up. UIMoveIn returns at once while it is true, so the menu is
    /// only rebuilt after DisActivePanel has cleared it.
    /// </summary>
    public bool _isHomeActive = true;
    /// <summary>
    /// Duration of the button press and release scale tweens.
    /// </summary>
    private float timetool = 0.5f;

    /// <summary>
    /// Brings up services in a fixed order, one step per pass of the loop, with a short wait
    /// between most steps. The order is: save data and gift design, remote config with a 1 s wait,
    /// the IAP controller, product registration, ads, the button panel, then multiplayer and
    /// effects before the first fade-in. The loop runs ten passes, but only steps 0 to 6 exist.
    /// Once stateInit is 7, the remaining passes match no case and the coroutine ends.
    /// </summary>
    public IEnumerator InitStartGame()
    {
        stateInit = 0;

        for (int i = 0; i < 10; i++)
        {
            switch (stateInit)
            {
                // Unity runs a coroutine up to its first yield inside StartCoroutine. So this load
                // finishes before Start goes on to read _saveGame.dayCurrent.
                case 0:
                    //=> load game
                    _saveGame = SaveGameManager.LoadGame();
                    // The design values below come from the first entry of _giftDesign, which
                    // Start creates just before starting this coroutine. int.Parse throws on a
                    // non-numeric entry, which ends the coroutine at this step.
                    stateInit = 1;

                    //=> update giftDesign
                    _saveGame.designNumPlayForAGift = int.Parse(_giftDesign.itemList[0].PlayCount);
                    _saveGame.designNumCoinAGift = int.Parse(_giftDesign.itemList[0].Coin);
                    _saveGame.designViewAdsAGift = int.Parse(_giftDesign.itemList[0].OpenCount);
                    _saveGame.designtimingInteruptForAGift = int.Parse(_giftDesign.itemList[0].RespawnSeconds);
                    _saveGame.designMaxGiftADay = int.Parse(_giftDesign.itemList[0].MaxonDay);

                    yield return new WaitForSeconds(0.01f);
                    break;
                case 1:
                    //=>remote config
                    FirebaseRemoteController.Instance.Initialize();
                    stateInit = 2;

                    // Remote config gets a 1 s wait, longer than the 0.01 s used by the other
                    // steps.
                    yield return new WaitForSeconds(1);
                    break;
                case 2:

                    UnityIAPController.Instance.Init();
                    stateInit = 3;

                    yield return new WaitForSeconds(0.01f);
                    break;
                case 3:
                    // Runs after UnityIAPController.Init from the previous step, because InitIAP
                    // registers products with that controller.
                    InitIAP();
                    stateInit = 4;

                    yield return new WaitForSeconds(0.01f);
                    break;
                case 4:

                    AdsController.Instance.InitAds();
                    stateInit = 5;

                    yield return new WaitForSeconds(0.01f);
                    break;
                case 5:
                    PanelButton.Instance.Init();
                    stateInit = 6;

                    yield return new WaitForSeconds(0.01f);
                    break;
                case 6:



                    effectMainScence.SetActive(false);

                    // The multiplayer component is taken from PlayerController's own GameObject
                    // and initialised here, before the first fade-in.
                    PlayerController.Instance.multiplayerGame_ref = PlayerController.Instance.GetComponent<MultiplayerGame>();
                    PlayerController.Instance.multiplayerGame_ref.Init();

                    // When effects are allowed, the main-scene effect is shown only if
                    // is_Optimate_Effect is 0. The value 1 leaves it hidden, as set above.
                    if (!QualitySettingManager.Instance.IsDisableEffect())
                    {
                        MainCharacterController.Instance.IsActiveEffect = true;

                        switch (PanelTree.Instance.is_Optimate_Effect)
                        {
                            case 0:
                                effectMainScence.SetActive(true);
                                break;
                            case 1:
                                break;

                        }
                    }
                    else
                    {
                        MainCharacterController.Instance.IsActiveEffect = false;
                    }


                    // This step does not yield, so the fade-in starts in the same frame and the
                    // loop runs out its last passes with no matching case.
                    MoveInFirstTime();
                    stateInit = 7;

                    break;

            }
        }
        

    }

    /// <summary>
    /// Registers the singleton through the base class and resets stateInit.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        base.CreateSingleton(ref Instance);
        stateInit = 0;
    }

    /// <summary>
    /// Adds this frame's time to the saved play time and shows it as hours, minutes and seconds.
    /// Hours come from TotalHours, so they go past 24: for example, 90125 s shows 25h: 2m: 5s.
    /// </summary>
    void UpdateTimePlay()
    {
        Instance._saveGame.TimePlay += Time.deltaTime;
        TimeSpan currentGameTime = TimeSpan.FromSeconds(Instance._saveGame.TimePlay);
        var hours = (int)currentGameTime.TotalHours;
        var minutes = currentGameTime.Minutes;
        var seconds = currentGameTime.Seconds;
        txtTimePlay.text = string.Format("{0}h: {1}m: {2}s", hours, minutes, seconds);
    }

    /// <summary>
    /// Per-frame work. First the fps and delay readouts; then, unless a game start is under way,
    /// the top-panel return, the free-gift retry and the ad reload countdown.
    /// </summary>
    void Update()
    {

		

		//debug
		if (GameDefineConstant.Instance.blockDebug == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
		{
			// This readout block runs when blockDebug is FEATURE_TYPE_DISABLE. It keeps an
			// exponential average with weight 0.1: a 0.02 s frame after a smoothed 0.016 gives
			// 0.0164.
			deltaTime += (Time.unscaledDeltaTime- deltaTime) * 0.1f;

			fps = 1.0f / deltaTime;
			// Truncates fps to two decimals: 62.5678 becomes 6256, shown as 62.56.
			fpsInt = (int)(fps * 100);
			txtDebug.text = ((float)fpsInt / 100).ToString();

			if (!_isInGame)
			{
				// The play-time clock advances only inside this readout block, and only while the
				// player is in the menu.
				UpdateTimePlay();
			}
			if (PlayerController.Instance.isOnlineModeActive)
			{
				// Shows the round-trip delay, upload plus download, to two decimals.
				txtDelay.text = (PlayerController.Instance.multiplayerGame_ref.mUploadDelay + PlayerController.Instance.multiplayerGame_ref.mDownloadDelay).ToString("0.00");
			}
		}

        if (_isStartGame)
        {
            return;
        }

        if (inputName.isFocused)
        {
            
        }
        else
        {
            // Called every frame the name field is not focused, and _isMoveDown limits it to one
            // 0.4 s tween at a time. Because of this, any upward move from TopMoveUp is undone as
            // soon as focus leaves the field.
            TopMoveDown();
        }

        if(!_isInGame)
        {
            if (isWaitingForActiveFreeGift)
            {
                ShowFreeGiftIcon();
            }

            if(timeReloadAds > 0)
            {

                // For example, a value of 1 s at 60 fps reaches zero after about 60 frames. The ad
                // check then either stops the countdown (-1) or sets it to 20000 s.
                timeReloadAds += -Time.deltaTime;
                if(timeReloadAds<=0)
                {
                    if(AdsController.Instance.HasRewardAds())
                    {
                        timeReloadAds = -1;
                    }
                    else
                    {
                        timeReloadAds = 2 * 10000;
                    }
                }
            }

        }
        

    }

    /// <summary>
    /// Returns at once if the player has removed ads. Otherwise it asks AdsController whether to
    /// show an ad, passing forceShow on, and if so shows the type stored in adsType at index
    /// numShowAdsPopUp.
    /// </summary>
    public void CallShowAdsPopUp(bool forceShow = false)
    {
        Debug.Log("<^_^>CallShowAdsPopUp -- removeAds: " + _saveGame._IsNoAds);
        if (_saveGame._IsNoAds)
        {
            return;
        }

        bool callShow = AdsController.Instance.CallShowAds(forceShow);
        Debug.Log("<^_^>CallShowAdsPopUp -- callads: " + callShow);
        if (callShow)
        {
            // Set before showing, so the resume that follows the ad does not open the loading
            // screen or re-run the free-gift check.
            skipShowAdsPopUp = true;
            AdsController.Instance.ShowAds(_saveGame.adsType[_saveGame.numShowAdsPopUp]);
        }
    }

    /// <summary>
    /// Registers every product from a new IAPItemList with its App Store and Google Play IDs.
    /// Purchasing initialisation then starts once, after the loop.
    /// </summary>
    private void InitIAP()
    {
        IAPItemList iapItemList = new IAPItemList();

        foreach (var item in iapItemList.itemList)
        {

            // A typeProduct of "1" means non-consumable. "0" and any other value stay consumable.
            ProductType productType = ProductType.Consumable;

            if (item.typeProduct.Equals("0"))
            {
                productType = ProductType.Consumable;
            }
            else if (item.typeProduct.Equals("1"))
            {
                productType = ProductType.NonConsumable;
            }


            UnityIAPController.Instance.AddProduct(item.storeID, productType, new IDs
                                {
                                    {item.appleID, AppleAppStore.Name},
                                    {item.googleID, GooglePlay.Name},
                                });
        }

        UnityIAPController.Instance.InitializeProductPurchasing();
    }

    /// <summary>
    /// Order matters here. Screen offsets come first, because the gift button's x uses offsetPos.
    /// _giftDesign is set before LetStartGame, because the first coroutine step reads it. By the
    /// time LetStartGame returns, that step has already loaded _saveGame, which the dayCurrent
    /// check below needs.
    /// </summary>
    private void Start()
    {
        SetOffsetForScence();
        _giftDesign = new FreegiftItemList();
        LetStartGame();

        // When dayCurrent is at or below 864000000000, the daily gift counters are zeroed and
        // dayCurrent is set to that same value.
        if (_saveGame.dayCurrent <= 864000000000L)
        {
            ResetInfoFreeGift();
            _saveGame.numFreeGiftCollectADay = 0;
            _saveGame.dayCurrent = 864000000000L;
        }

        notifyManager = new PushLocalNotification();

        needShowNotifyRequest = false;
        needShowRate = false;


        // Moves the gift button left by 40% of offsetPos.x: -40 on the iPhone X layout, 0
        // otherwise.
        btnFreeGift.transform.SetLocalPositionX(-offsetPos.x * 0.4f);

        // Must be found before HideFreeGiftIcon and HasActiveFreeGift run, because both read its
        // Button.
        btnFreeGiftViewAds = btnFreeGift.transform.GetChild(1).gameObject;

        HideFreeGiftIcon();

        HasActiveFreeGift();

        countForceRewardAds = 0;

        justPlayGame = false;

        isWaitingForActiveFreeGift = false;

        skipShowAdsPopUp = false;
    }

    /// <summary>
    /// Resets the layout offsets to neutral (no shift, scale 1). Only the iPhone X screen type
    /// overrides them: position (100, 30), video offset -50, scale 1.22. offsetVideo also shifts
    /// the gift coins sideways in FreeGiftActive.
    /// </summary>
    private void SetOffsetForScence()
    {

        deviceScenceType = (GameDefineConstant.enumDeviceScenceType)GameObjectHelper.Instance.DetectScreen();


        offsetPos = new Vector2(0, 0);
        offsetVideo = 0;
        offSetScale = 1;

        switch (deviceScenceType)
        {

            case GameDefineConstant.enumDeviceScenceType.DEVICE_TYPE_IPHONEX:
                offsetPos = new Vector2(100, 30);
                offsetVideo = -50;

                offSetScale = 1.22f;

                break;

           
        }
    }

    public void LetStartGame()
    {
        StartCoroutine(InitStartGame());
    }

    /// <summary>
    /// First reveal of the menu. ImgBack fades from opaque to clear over 1 s; then the panels are
    /// parked off-screen and two delay chains run. At 0.7 s after the fade, a player who has not
    /// finished the tutorial goes straight into an online game, and everyone else gets the home
    /// layout. At 1.53 s the first-move flag is set, the top and bottom panels come back and the
    /// name fades in over 0.2 s.
    /// </summary>
    public void MoveInFirstTime()
    {
        ImgBack.gameObject.SetActive(true);


        Color backColor = ImgBack.color;

        backColor.a = 1;//start black

        ImgBack.color = backColor;

        LeanTween.value(1, 0, 1).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                backColor.a = value;
                ImgBack.color = backColor;
            }).setOnComplete(() =>
        {
            if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
            {
                // In the layout without the tree, the top and bottom panels stay hidden until the
                // 1.53 s step turns them back on.
                PannelTop.SetActive(false); PannelBottom.SetActive(false);
            }
            
            float timeDelay = 0.1f;

            // Parks the button panel 1167 units to the right and the avatar panel 1167 units to
            // the left, so both start off to the sides.
            PanelButton.Instance.gameObject.transform.SetLocalPositionX(1167);
            PanelButton.Instance.PanelAvatar.gameObject.transform.SetLocalPositionX(-1167);

            StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(timeDelay, () =>
            {
                StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(timeDelay, () =>
                {
                    StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(0.5f, () =>
                   {
                       if(GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
                       {
                           _isBtnHomeActive = true;
                           if (!_saveGame._isDoneTutorial)
                           {
                               ButtonOnLine();
                           }
                           else
                           {
                               // Returning players get the home tab (button 2), with the panels at
                               // rest and the tree panel at the roof position. isDisableAdsPopUp
                               // is raised here.
                               isDisableAdsPopUp = true;
                               PannelTop.transform.SetLocalPositionY(0);
                               PannelBottom.transform.SetLocalPositionY(0);
                               PanelButton.Instance.PanelTreeHabi.transform.SetLocalPositionY(PanelButton.Instance.PostionRoof);
                               PanelButton.Instance.onClickButton(2);
                               PanelButton.Instance.PanelButtonUIIn();

                           }

                       }
                       else
                       {
                           PanelButton.Instance.PanelButtonUIIn();
                       }
                   }));


                    // This 1.33 s delay starts inside the second 0.1 s delay, so it fires 1.53 s
                    // after the fade ends.
                    StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(1.33f, () =>
                    {
                        _isMoveFirstTimeDone = true;

                        if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
                        {
                            PannelTop.SetActive(true); PannelBottom.SetActive(true);
                        }

                        LeanTween.value(0f, 1f, 0.2f).setOnUpdate(
                            (float value) =>
                            {
                                var color = txtName.color;
                                color.a = value;
                                txtName.color = color;
                            });
                    }));

                }));

            }));


        });
    }

    /// <summary>
    /// Acts only when the saved name is empty. It focuses the name field and, through
    /// NameChangeColorUp, slides the top panel up.
    /// </summary>
    private void AddNameFirst()
    {
        if(_saveGame.Name == string.Empty)
        {
            inputName.Select();
            inputName.ActivateInputField();

            NameChangeColorUp();
        }
    }

    /// <summary>
    /// Hides the menu for the game screen and clears _isHomeActive, which is what allows a later
    /// UIMoveIn to run. ActivePanel undoes each of these steps.
    /// </summary>
    public void DisActivePanel()
    {
        _isHomeActive = false;

        if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
        {
            PannelTop.SetActive(false); PannelBottom.SetActive(false);

        }

        PannelAvatar.SetActive(false);
        PannelBitCoin.SetActive(false);

        BackGround.SetActive(false);
        PanelTree.Instance.gameObject.SetActive(false);
        PanelShopBee.Instance.gameObject.SetActive(false);
        PanelButton.Instance.gameObject.SetActive(false);
        UISetting.Instance.gameObject.SetActive(false);
        UIShopCoin.Instance.gameObject.SetActive(false);

        // The main-scene effect is hidden by setting its CanvasGroup alpha rather than
        // deactivating it. The character's and the map's own effects are switched on instead.
        effectMainScence.GetComponent<CanvasGroup>().alpha = 0;

        MainCharacterController.Instance.ActiveEffect();
        MapManager.Instance.ActiveLine();
        PanelTree.Instance._isActive = false;
    }

    /// <summary>
    /// Restores the menu: loading visuals off, panels and shops on, character effect off, and the
    /// game marked as not running.
    /// </summary>
    public void ActivePanel()
    {
        FirebaseModuleManagerController.Instance.Analytic_GC.LogEvent_EVENT_INIT_SCREEN();

        _isHomeActive = true;
        PanelInGame.Instance._isActive = false;

        PanelLoading.SetActive(false);
        skeLoading.gameObject.SetActive(false);
        
        if(GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
        {
            PannelTop.SetActive(true); PannelBottom.SetActive(true);
            // The avatar panel is shown only in the layout without the tree.
            PannelAvatar.SetActive(true);
        }
        else
        {
            PannelAvatar.SetActive(false);
        }

        effectMainScence.GetComponent<CanvasGroup>().alpha = 1;

        PannelBitCoin.SetActive(true);

        BackGround.SetActive(true);

        PanelTree.Instance.gameObject.SetActive(true);
        PanelShopBee.Instance.gameObject.SetActive(true);
        PanelButton.Instance.gameObject.SetActive(true);
        UISetting.Instance.gameObject.SetActive(true);
        UIShopCoin.Instance.gameObject.SetActive(true);
        MainCharacterController.Instance.DisActiveEffect();
        PanelTree.Instance._isActive = true;

        PlayerController.Instance._isGameRunning = false;



        // Destroys leftover food animations, skipping null entries because some objects may
        // already be gone. The list is then replaced by an empty one.
        if (FoodManager.Instance._listFoodAni.Count > 0)
        {
            foreach (var item in FoodManager.Instance._listFoodAni)
            {
                if (item != null)
                {
                    Destroy(item.gameObject);
                }
            }

            FoodManager.Instance._listFoodAni = new List<FoodModel>();
        }

        // Stops LoadingActiveOnline's 12 s and 12.5 s timers, so they cannot start the game
        // effects or ExceptionInit after the player is back on the menu.
        Timing.KillCoroutines(CoroLoading);

        Timing.KillCoroutines(CoroExceptionInit);
    }

    /// <summary>
    /// Offline start. It closes any death overlay, slides the menu panels 500 units out over 2 s,
    /// fades the home elements and then starts the offline loading phase.
    /// </summary>
    public void UIMoveOut()
    {
        BlockDieEnd();

        PanelButton.Instance.PanelButtonUIOut();
        
        LeanTween.moveLocalY(PannelTop, 500, 2).setEase(LeanTweenType.easeOutExpo);
        LeanTween.moveLocalY(PannelBottom, -500, 2).setEase(LeanTweenType.easeOutExpo);
        
        DisAppearImage(ImgIcon, 1, 0, 0.5f);
        DisAppearImage(ImgText, 1, 0, 0.5f);

        DisAppearImage(ImgButtonClear, 1, 0, 0.5f);
        DisAppearText(txtName, 1, 0, 0.2f);

        DisAppearImage(ImgButtonOff, 1, 0, 0.5f);
        DisAppearImage(ImgButtonOn, 1, 0, 0.5f);

        LoadingActiveOffline();
    }

    /// <summary>
    /// Online start. It uses the same fade-out, but with PanelButton's panels and timeHome. A
    /// player who has not finished the tutorial gets the tutorial panel instead of the loading
    /// phase.
    /// </summary>
    public void UIMoveOutOnline()
    {
        BlockDieEnd();

        PanelButton.Instance.PanelButtonUIOut();

        LeanTween.moveLocalY(PanelButton.Instance.PanelTop, 500, PanelButton.Instance.timeHome).setEaseOutExpo();
        LeanTween.moveLocalY(PanelButton.Instance.PanelBottom, -500, PanelButton.Instance.timeHome).setEaseOutExpo();
        
        DisAppearImage(ImgIcon, 1, 0, 0.5f);
        DisAppearImage(ImgText, 1, 0, 0.5f);

        DisAppearImage(ImgButtonClear, 1, 0, 0.5f);
        DisAppearText(txtName, 1, 0, 0.2f);

        DisAppearImage(ImgButtonOff, 1, 0, 0.5f);
        DisAppearImage(ImgButtonOn, 1, 0, 0.5f);

        if (!_saveGame._isDoneTutorial)
        {
            PanelTutorial.gameObject.SetActive(true);
            UITutorial.Instance.MoveIn(false);
        }
        else
        {
            LoadingActiveOnline();
        }
    }

    /// <summary>
    /// Fades the loading animation in over 0.5 s. After 3 s it either resets the offline game (when
    /// a game has run before) or initialises it for the first time. It then fades the background
    /// out over 0.5 s while moving the in-game UI in, and at the end DisActivePanel hides the menu.
    /// </summary>
    public void LoadingActiveOffline()
    {
        if (GameDefineConstant.Instance.particalBg == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
        {
            PanelButton.Instance.Panel_Main_menu_effect.gameObject.SetActive(false);
        }

        PanelLoading.SetActive(true);
        skeLoading.gameObject.SetActive(true);


        // After an online game, the skeleton is forced transparent so its fade starts from 0.
        if (_isResetGameOnline)
        {
            skeLoading.gameObject.SetActive(true);
            Color color = skeLoading.color;
            color.a = 0;
            skeLoading.color = color;
        }



        LeanTween.value(0, 1, 0.5f).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                Color color = skeLoading.color;
                color.a = value;
                skeLoading.color = color;

            });

        StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(3, () =>
        {                

            if (_isResetGame)
            {
                PlayerController.Instance.ResetGameOffline();
            }
            else
            {
                PlayerController.Instance.Init();
            }



            LeanTween.value(1, 0, 0.5f).setEaseLinear().setOnUpdate(
                (float value) =>
                {
                    Color color = ImgBackGroup.color;
                    color.a = value;
                    ImgBackGroup.color = color;

                    // UIInGameMoveIn is called on every update of this fade, not just once.
                    PanelInGame.Instance.UIInGameMoveIn();

                }).setOnComplete(() =>
                {
                    // Turning off raycastTarget lets touches pass through the now transparent
                    // background to the game.
                    ImgBackGroup.raycastTarget = false;
                    DisActivePanel();
                });
        }));
    }

    /// <summary>
    /// Online loading. With no network, the exception UI appears after 1 s. Otherwise, after 4 s,
    /// it resets or initialises the online game, fetching remote data first when online mode is
    /// active remotely. Two watch timers follow: at 12 s ExceptionInit runs if the game has not
    /// started, and at 12.5 s DoneOnlineEffect runs if it still has not.
    /// </summary>
    public void LoadingActiveOnline()
    {
        Debug.Log("<===### _isResetGameOnline : " + _isResetGameOnline);

        if (_saveGame._isLogState == 6)
        {
            FirebaseModuleManagerController.Instance.Analytic_GC.LogEvent_Play_Button();
        }

        // Counted before the network check, so an attempt that fails for lack of network still
        // counts.
        countOnlinePlay++;

        PanelLoading.SetActive(true);
        skeLoading.gameObject.SetActive(true);
        

        if (_isResetGameOnline)
        {
            skeLoading.gameObject.SetActive(true);
            Color color = skeLoading.color;
            color.a = 0;
            skeLoading.color = color;
        }

        LeanTween.value(0, 1, 0.5f).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                Color color = skeLoading.color;
                color.a = value;
                skeLoading.color = color;

            });
        //=> check newWork
        if (!Instance.CheckNetWork())
        {

            Debug.Log("<===## Error No Internet!");

            if (_saveGame._isDoneTutorial)
            {
                StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(1, () =>
                {
                    UIException.Instance.MoveIn(0);
                }));
            }
            else
            {
                PlayerController.Instance.Init();
            }

        }
        else
        {
            // With mode 0, the current remote values are used as they are. Any other value fetches
            // fresh remote data before the 4 s delay runs out.
            if (FirebaseRemoteController.Instance.Get_OnlineMode_Active() == 0)
            {
                StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(4f, () =>
                {
                    if (_isResetGameOnline)
                    {
                        PlayerController.Instance.ResetGameOnline();
                    }
                    else
                    {
                        PlayerController.Instance.Init();
                    }
                }));
            }
            else
            {
                FirebaseRemoteController.Instance.FetchData();

                StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(4, () =>
                {
                    if (_isResetGameOnline)
                    {
                        PlayerController.Instance.ResetGameOnline();
                    }
                    else
                    {
                        PlayerController.Instance.Init();
                    }
                }));
            }

            // The timer handles are kept so ActivePanel can kill them. Both timers check
            // _isGameRunning only at the moment they fire.
            CoroLoading = Timing.RunCoroutine(GameObjectHelper.Instance.DelayMethodCoro_Float(12.5f,
            () =>
            {

                if (!PlayerController.Instance._isGameRunning)
                {
                    DoneOnlineEffect();
                }

            }));

            // 15 - 3 makes this timer fire at 12 s, half a second before the 12.5 s timer above.
            CoroExceptionInit = Timing.RunCoroutine(
                GameObjectHelper.Instance.DelayMethodCoro_Float(15f - 3f,
            () =>
            {
                if (!PlayerController.Instance._isGameRunning)
                {
                    Debug.Log("<=====###### ExceptionInit ExceptionInit ExceptionInit");
                    PlayerController.Instance.ExceptionInit();
                }
                else
                {
                    Debug.Log("<=====###### Game Is Running");
                }
            }));
        }
    }

    /// <summary>
    /// Fades the background and the loading skeleton out together over 0.5 s; the skeleton is given
    /// the background's colour on each update. The in-game UI moves in after 0.2 s, and the menu is
    /// hidden when the fade ends.
    /// </summary>
    public void DoneOnlineEffect()
    {
        StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(0.2f, () =>
        {
            PanelInGame.Instance.UIInGameMoveIn();


            if (GameDefineConstant.Instance.particalBg == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
            {
                PanelButton.Instance.Panel_Main_menu_effect.gameObject.SetActive(false);
            }
        }));

        LeanTween.value(1, 0, 0.5f).setEaseLinear().setOnUpdate(
                (float value) =>
                {
                    Color color = ImgBackGroup.color;
                    color.a = value;
                    ImgBackGroup.color = color;

                    skeLoading.color = color;
                   
                }).setOnComplete(() =>
                {
                    ImgBackGroup.raycastTarget = false;
                    skeLoading.gameObject.SetActive(false);
                    DisActivePanel();
                });
    }

    /// <summary>
    /// Immediate return to the menu. It restarts the menu music, reports the seconds since the last
    /// start to PanelButton and moves the menu in, without the dark fade that BGBack uses.
    /// </summary>
    public void BackToHome()
    {
        MusicGameController.Instance.MusicBackGroudPlay();

        MusicGameController.Instance.PlaySoundOneShort("sfx_menu_slide_out", 1);

        // The whole stay in seconds: 75 s gives 75.
        float secondsPlayed = (float)(DateTime.Now - timeJoinGame).TotalSeconds;
        PanelButton.Instance.UpdateTimePlay(secondsPlayed);
        UIMoveIn();

        if (GameDefineConstant.Instance.particalBg == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
        {
            PanelButton.Instance.Panel_Main_menu_effect.gameObject.SetActive(true);


        }
    }

    /// <summary>
    /// Returns to the menu behind a dark cover. ImgBack goes to 0.95 alpha in 0.3 s; while covered,
    /// the menu is rebuilt and progress is uploaded; then the cover fades out over 1 s.
    /// _isStartGame and the reset flags for the next loading phase are set only when that fade
    /// ends.
    /// </summary>
    public void BGBack()
    {
        var colorDark = ImgBack.color;
        colorDark.a = 0;
        ImgBack.color = colorDark;

        MusicGameController.Instance.MusicBackGroudPlay();

        MusicGameController.Instance.PlaySoundOneShort("sfx_menu_slide_out", 1);

        float secondsPlayed = (float)(DateTime.Now - timeJoinGame).TotalSeconds;

        // The main-menu analytics event is logged only at log state 5.
        if (_saveGame._isLogState == 5)
        {
            FirebaseModuleManagerController.Instance.Analytic_GC.LogEvent_Main_Menu();
        }

        PanelButton.Instance.UpdateTimePlay(secondsPlayed);

        LeanTween.value(0f, 0.95f, 0.3f).setEaseLinear().setOnUpdate(
        (float value) =>
        {
            colorDark.a = value;
            ImgBack.color = colorDark;
        }).setOnComplete(() =>
        {
            PanelInGame.Instance.PanelTreasure.gameObject.SetActive(false);
            SyncingDataController.Instance.UploadNewDataProgress();
            if (_isDoneOnline)
            {
                PanelButton.Instance.UpdateExp();
            }

            UIMoveIn();

            LeanTween.value(0.95f, 0f, 1f).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                colorDark.a = value;
                ImgBack.color = colorDark;
            }).setOnComplete(() =>
            {
                if (GameDefineConstant.Instance.particalBg == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
                {
                    PanelButton.Instance.Panel_Main_menu_effect.gameObject.SetActive(true);
                }

                _isStartGame = false;

                // Online, both flags are set. Offline, only the offline reset is set until an
                // online phase has been counted, then both: countOnlinePlay 0 gives game true and
                // online false, while 2 gives both true.
                if(PlayerController.Instance.isOnlineModeActive)
                {
                    _isResetGameOnline = true;
                    _isResetGame = true;
                }
                else
                {
                    if(countOnlinePlay ==0)
                    {
                        _isResetGame = true;
                        _isResetGameOnline = false;
                    }
                    else
                    {
                        _isResetGame = true;
                        _isResetGameOnline = true;
                    }
                }
            });

        });
    }

    /// <summary>
    /// Uses the same cover-and-reveal as BGBack, but without music, analytics, upload or the
    /// experience update. Here the flags are written on every update of the 1 s reveal, not once at
    /// its end.
    /// </summary>
    public void InGameToHome()
    {
        var colorDark = ImgBack.color;

        LeanTween.value(0f, 0.95f, 0.3f).setEaseLinear().setOnUpdate(
        (float value) =>
        {
            colorDark.a = value;
            ImgBack.color = colorDark;
        }).setOnComplete(() =>
        {
            UIMoveIn();

            LeanTween.value(0.95f, 0f, 1f).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                colorDark.a = value;
                ImgBack.color = colorDark;

                _isStartGame = false;

                if (PlayerController.Instance.isOnlineModeActive)
                {
                    _isResetGameOnline = true;
                    _isResetGame = true;
                }
                else
                {
                    if (countOnlinePlay == 0)
                    {
                        _isResetGame = true;
                        _isResetGameOnline = false;
                    }
                    else
                    {
                        _isResetGame = true;
                        _isResetGameOnline = true;
                    }
                }
            });

        });
    }

    /// <summary>
    /// Leaves the game from the pause menu. It switches the music and sets the reset flags straight
    /// away, clearing the multiplayer room when online. It then runs the same dark cover and
    /// reveal.
    /// </summary>
    public void PauseTopHome()
    {
        MusicGameController.Instance.MusicInGameStop();
        MusicGameController.Instance.MusicBackGroudPlay();


        if (PlayerController.Instance.isOnlineModeActive)
        {
            _isResetGameOnline = true;
            _isResetGame = true;
            PlayerController.Instance.multiplayerGame_ref.CheckClearRoom();
        }
        else
        {
            if (countOnlinePlay == 0)
            {
                _isResetGame = true;
                _isResetGameOnline = false;
            }
            else
            {
                _isResetGame = true;
                _isResetGameOnline = true;
            }
        }

        var colorDark = ImgBack.color;

        LeanTween.value(0f, 0.95f, 0.3f).setEaseLinear().setOnUpdate(
        (float value) =>
        {
            colorDark.a = value;
            ImgBack.color = colorDark;
        }).setOnComplete(() =>
        {
            UIMoveIn();

            LeanTween.value(0.95f, 0f, 1f).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                colorDark.a = value;
                ImgBack.color = colorDark;

                _isStartGame = false;

                
            });

        });
    }

    /// <summary>
    /// Rebuilds the menu after a game. It returns at once while _isHomeActive is true, so it runs
    /// at most once per DisActivePanel. It clears _isInGame, calls ActivePanel, slides the panels
    /// to their home positions over timeHome and restores the home elements' alpha over 0.01 s.
    /// </summary>
    public void UIMoveIn()
    {
        if (_isHomeActive)
        {
            return;
        }
        // The background is made opaque again so the next loading phase can fade it out.
        var color = ImgBackGroup.color;
        color.a = 1;
        ImgBackGroup.color = color;

        _isInGame = false;

        //=> actve, deactive object
        ActivePanel();

        TimeTool = 0.01f;

        //=> out
        if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
        {

            // In the layout without the tree, the panels return to y 0 and the home tab (button 2)
            // is selected after currentBtn is reset. With the tree, both panels go to PostionRoof
            // instead.
            PanelButton.Instance.currentBtn = 0;

            PanelButton.Instance.onClickButton(2);

            // _isStartGame is cleared, and the gift checked, only when the top panel's tween
            // completes. The start buttons therefore stay blocked during the slide.
            LeanTween.moveLocalY(PanelButton.Instance.PanelTop, 0, PanelButton.Instance.timeHome).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
            {
                //=> in
                _isStartGame = false;

                HasActiveFreeGift();
                
                
            });

            LeanTween.moveLocalY(PanelButton.Instance.PanelBottom, 0, PanelButton.Instance.timeHome).setEase(LeanTweenType.easeOutExpo);

            PanelButton.Instance.PanelButtonUIIn();

        }
        else
        {
            LeanTween.moveLocalY(PanelButton.Instance.PanelTop, PanelButton.Instance.PostionRoof, PanelButton.Instance.timeHome).setEaseOutExpo().setOnComplete(() =>
            {
                _isStartGame = false;

                HasActiveFreeGift();
            });

            LeanTween.moveLocalY(PanelButton.Instance.PanelBottom, PanelButton.Instance.PostionRoof, PanelButton.Instance.timeHome).setEaseOutExpo();

            PanelButton.Instance.PanelButtonUIIn();
        }

        DisAppearImage(ImgIcon, 0, 1, 0.01f);
        DisAppearImage(ImgText, 0, 1, 0.01f);

        DisAppearImage(ImgButtonClear, 0, 1, 0.01f);
        DisAppearText(txtName, 0, 1, 0.01f);

        DisAppearImage(ImgButtonOff, 0, 1, 0.01f);
        DisAppearImage(ImgButtonOn, 0, 1, 0.01f);
    }

    /// <summary>
    /// Offline start, ignored while a start is already in progress. It stamps timeJoinGame, marks
    /// the player offline and in-game, prepares the multiplayer object and moves the menu out.
    /// </summary>
    public void ButtonOffLine()
    {
        Debug.Log("<======##### QualitySettings " + QualitySettings.GetQualityLevel());

        if (_isStartGame)
        {
            return;
        }

        _isStartGame = true;

        timeJoinGame = DateTime.Now;

        if (inputName.text.Length < 1)
        {
            inputName.text = string.Empty;
        }

        PlayerController.Instance.isOnlineModeActive = false;
        _isInGame = true;
        // Cleared so BGBack skips the online experience update.
        _isDoneOnline = false;

        MultiplayerGame.Instance.InitForStartGame();

        UIMoveOut();
    }

    /// <summary>
    /// Online start; MoveInFirstTime also calls it for players who have not finished the tutorial.
    /// Unlike ButtonOffLine, it moves the menu out before calling InitForStartGame.
    /// </summary>
    public void ButtonOnLine()
    {
        if (_isStartGame)
        {
            return;
        }

        // Blocks double taps, as in ButtonOffLine.
        _isStartGame = true;

        timeJoinGame = DateTime.Now;

        if (inputName.text.Length < 1)
        {
            inputName.text = string.Empty;
        }

        PlayerController.Instance.isOnlineModeActive = true;
        _isInGame = true;
        _isDoneOnline = true;
        

        UIMoveOutOnline();

        MultiplayerGame.Instance.InitForStartGame();
    }

    //__________ButtonBox
    public void AdsRemoveActive()
    {
    }

    //__________ButtonInput

    public void ButtonClear()
    {
        // Clears the name field and holds both top-panel flags for 0.2 s, so the panel does not
        // move meanwhile; repeat taps in that window are ignored. The 0.2 s is measured by a scale
        // tween on PlayerController's TimeTool.
        if (!_isClearDone)
        {
            return;
        }

        _isClearDone = false;

        _isMoveTop = true;
        _isMoveDown = true;

        inputName.text = string.Empty;

        LeanTween.scale(PlayerController.Instance.TimeTool, Vector3.one, 0.2f).setOnComplete(() =>
        {
            _isMoveTop = false;
            _isMoveDown = false;
            _isClearDone = true;
        });
    }

    /// <summary>
    /// Sets the name field's highlight colour to light grey (0.8). ColorBlock is a struct, so it is
    /// copied, changed and assigned back.
    /// </summary>
    public void NameChangeColorDown()
    {
        Color highlightColor = new Color(0.8f, 0.8f, 0.8f);
        ColorBlock cBlock = inputName.colors;
        cBlock.highlightedColor = highlightColor;

        inputName.colors = cBlock;
    }

    /// <summary>
    /// Sets the highlight back to white and slides the top panel up.
    /// </summary>
    public void NameChangeColorUp()
    {
        Color highlightColor = new Color(1f, 1f, 1f);
        ColorBlock cBlock = inputName.colors;
        cBlock.highlightedColor = highlightColor;

        inputName.colors = cBlock;

        TopMoveUp();

    }

    /// <summary>
    /// Slides the top panel to y 120 over 0.4 s. The flag is released by an MEC delay of the same
    /// length, not by the tween's completion.
    /// </summary>
    public void TopMoveUp()
    {
        if (_isMoveTop)
        {
            return;
        }

        _isMoveTop = true;

        LeanTween.moveLocalY(PannelTop, 120, 0.4f).setEase(LeanTweenType.easeOutExpo);

        Timing.RunCoroutine(GameObjectHelper.Instance.DelayMethodCoro_Float(0.4f, () =>
        {
            _isMoveTop = false;
        }));
    }

    /// <summary>
    /// Slides the top panel back to y 0 over 0.4 s and copies the displayed name into txtUserName.
    /// </summary>
    public void TopMoveDown()
    {
        if (_isMoveDown)
        {
            return;
        }

        _isMoveDown = true;

        txtUserName.text = txtName.text;

        LeanTween.moveLocalY(PannelTop, 0, 0.4f).setEase(LeanTweenType.easeOutExpo);

        Timing.RunCoroutine(GameObjectHelper.Instance.DelayMethodCoro_Float(0.4f, () =>
        {
            _isMoveDown = false;
        }));
    }

    //___________
    public void DisAppearImage(Image imgTaget, float from, float to, float timeDis = 0.5f)
    {
        // Tweens the image's alpha between the two given values, so it serves for fading out (1,
        // 0) or in (0, 1). The colour is copied once here, so each update writes the starting RGB
        // back with the new alpha.
        Color color = imgTaget.color;

        LeanTween.value(from, to, timeDis).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                color.a = value;
                imgTaget.color = color;
            });
    }

    public void DisAppearText(Text txtTaget, float from, float to, float timeDis = 0.2f)
    {
        // Text version of DisAppearImage, with a default duration of 0.2 s.
        Color color = txtTaget.color;

        LeanTween.value(from, to, timeDis).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                color.a = value;
                txtTaget.color = color;
            });
    }

    #region
    //=> hoat anim button
    bool checkName()
    {
        // Valid names have 1 to 10 characters. An empty name and an 11-character name fail; a
        // 10-character name passes.
        string name = inputName.text;

        if (name.Length < 1 || name.Length > 10)
        {
            return false;

        }
        return true;
    }

    /// <summary>
    /// Press feedback for buttons 0 to 9. It plays a tap sound, shrinks the button to 0.8 (skin) or
    /// 0.9 (all others) and, for buttons 1 to 6, puts the selected sprite on child 0. One flag
    /// covers every button, so a press during any running press tween is ignored. Only cases 0 to 9
    /// set the flag back, so btnNumber must stay in that range.
    /// </summary>
    public void AniButtonDown(int btnNumber)
    {
        if (!_isBtnDownDone)
        {
            return;
        }
        _isBtnDownDone = false;

        //=> Music
        MusicGameController.Instance.PlaySoundOneShort("sfx_button_tap", 1);

        // Button numbers: 0 skin, 1 offline, 2 online, 3 ads, 4 play, 5 no, 6 yes, 7 free gift, 8
        // rate yes, 9 rate later.
        switch (btnNumber)
        {
            case 0: //=>btn skin

                LeanTween.scale(btnSkin, Vector3.one * 0.8f, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnDownDone = true;

                });
                break;

            case 1://=>btn off

                btnOffLine.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = btnOffLineSelect;
                LeanTween.scale(btnOffLine, Vector3.one * 0.9f, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnDownDone = true;

                });

                break;

            case 2://btn on 

                btnOnLine.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = btnOnLineSelect;
                LeanTween.scale(btnOnLine, Vector3.one * 0.9f, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnDownDone = true;

                });

                break;

            case 3://=>btn ads

                btnAds.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = btnAdsSelect;
                LeanTween.scale(btnAds, Vector3.one * 0.9f, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnDownDone = true;

                });

                break;

            case 4://btn play 

                btnPlay.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = btnPlaySelect;
                LeanTween.scale(btnPlay, Vector3.one * 0.9f, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnDownDone = true;

                });

                break;

            case 5://=>btn no

                btnNo.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = btnNoSelect;
                LeanTween.scale(btnNo, Vector3.one * 0.9f, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnDownDone = true;

                });

                break;

            case 6://btn yes 

                btnYes.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = btnYesSelect;
                LeanTween.scale(btnYes, Vector3.one * 0.9f, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnDownDone = true;

                });

                break;

            case 7://btn free gift 
                 LeanTween.scale(btnFreeGift, Vector3.one * 0.9f, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnDownDone = true;

                });
                break;
            case 8:
                LeanTween.scale(btnRateYes, Vector3.one * 0.9f, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnDownDone = true;
                });
                break;
            case 9:
                LeanTween.scale(btnRateLater, Vector3.one * 0.9f, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnDownDone = true;
                });
                break;
        }
    }

    /// <summary>
    /// Release feedback, with its own flag. It scales the same button back to 1 and, for buttons 1
    /// to 6, restores the unselected sprite. It plays no sound and has the same 0 to 9 range.
    /// </summary>
    public void AniButtonUp(int btnNumber)
    {
        if (!_isBtnUpDone)
        {
            return;
        }

        _isBtnUpDone = false;

        switch (btnNumber)
        {
            case 0: //=>btn skin
                LeanTween.scale(btnSkin, Vector3.one, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnUpDone = true;
                });
                break;

            case 1://=>btn off

                btnOffLine.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = btnOffLineNonSelect;
                LeanTween.scale(btnOffLine, Vector3.one, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnUpDone = true;

                });
                break;

            case 2://btn on 

                btnOnLine.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = btnOnLineNonSelect;
                LeanTween.scale(btnOnLine, Vector3.one, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnUpDone = true;

                });

                break;

            case 3://=>btn ads

                btnAds.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = btnAdsNonSelect;
                LeanTween.scale(btnAds, Vector3.one, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnUpDone = true;

                });

                break;

            case 4://btn play 

                btnPlay.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = btnPlayNonSelect;
                LeanTween.scale(btnPlay, Vector3.one, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnUpDone = true;

                });

                break;

            case 5://=>btn no

                btnNo.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = btnNoNonSelect;
                LeanTween.scale(btnNo, Vector3.one, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnUpDone = true;

                });

                break;

            case 6://btn yes 

                btnYes.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = btnYesNonSelect;
                LeanTween.scale(btnYes, Vector3.one, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnUpDone = true;

                });

                break;

            case 7://btn free gift 
                LeanTween.scale(btnFreeGift, Vector3.one, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnUpDone = true;

                });
                break;

            case 8:
                LeanTween.scale(btnRateYes, Vector3.one, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnUpDone = true;
                });
                break;
            case 9:
                LeanTween.scale(btnRateLater, Vector3.one, timetool).setEase(LeanTweenType.easeOutExpo).setOnComplete(() =>
                {
                    _isBtnUpDone = true;
                });
                break;
        }
    }

    #endregion

    #region die

    /// <summary>
    /// Death overlay, skipped while the pause panel is up. It fades the block in over 0.5 s, starts
    /// the revive countdown and drops the cause text in.
    /// </summary>
    public void BlockDieActive()
    {
        if (PanelPause.Instance._isActive)
        {
            return;
        }

        BlockDie.SetActive(true);

        // These are the defaults when no killer is recorded. A recorded killer supplies its
        // BugName, and the action becomes STOMPED if the death was a stomp.
        string action = "CHOMPED";
        string killerName = "Boom";

        CanvasGroup canvasGroupDie = BlockDie.GetComponent<CanvasGroup>();
        canvasGroupDie.alpha = 0;

        LeanTween.value(0, 1, 0.5f).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                canvasGroupDie.alpha = value;
            }).setOnComplete(() =>
            {
                canvasGroupDie.alpha = 1;
            });

        StartCoroutine(TimeDieSet());

        if (MainCharacterController.Instance.BugRevenger != null)
        {
            killerName = MainCharacterController.Instance.BugRevenger.BugName;

            if (MainCharacterController.Instance._isDieByStomped)
            {
                action = "STOMPED";
            }
        }

        string message = string.Format("<color=#F53222FF>YOU WERE {0} BY </color><color=#FFFFFFFF>{1}</color>", action, killerName);

        // Later checks overwrite the message: a spike beats a killer, and a fence beats both.
        if (MainCharacterController.Instance._isDieByBoom)
        {
            message = "YOU GOT POPPED BY A SPIKE";
        }

        if (MainCharacterController.Instance._isDieByWall)
        {
            // A fence death leaves _isDieByBoom set and _isDieByWall cleared after this call.
            MainCharacterController.Instance._isDieByBoom = true;
            MainCharacterController.Instance._isDieByWall = false;
            message = "YOU GOT KILLED BY HITTING FENCE";
        }

        txtRevenger.text = message;

        float timeMove = 0.3f;

        // Drops the text to y 0 in 0.3 s, bounces it to 5 and settles it back. BlockDieEnd later
        // puts it back at y 100.
        LeanTween.moveLocalY(txtRevenger.gameObject, 0, timeMove).setEaseInQuart().setOnComplete(() =>
        {
            LeanTween.moveLocalY(txtRevenger.gameObject, 5, 0.1f).setEaseOutQuart().setOnComplete(() =>
            {
                LeanTween.moveLocalY(txtRevenger.gameObject, 0, 0.05f).setEaseInQuart();
            });
        });

        CanvasGroup canvasGroup = txtRevenger.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 0;

        LeanTween.value(0, 1, timeMove).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                canvasGroup.alpha = value;
            }).setOnComplete(() =>
            {
                canvasGroup.alpha = 1;
            });
    }

    /// <summary>
    /// Counts 3, 2, 1, 0 in one-second steps, with a tick sound on each. At the 1 step, child 0 of
    /// the block fades in over 1 s, and its completion calls OnLive about 3 s after the start, as 0
    /// is shown. The coroutine ends one second later.
    /// </summary>
    public IEnumerator TimeDieSet()
    {
        txtTimeDie.text = "3s";

        for (int i = 3; i > -1; i--)
        {
            txtTimeDie.text = i.ToString() + "s";

            if (i == 1)
            {
                Image renderer = BlockDie.transform.GetChild(0).gameObject.transform.GetComponent<Image>();
                renderer.color = new Color(1f, 1f, 1f, 0f);

                LeanTween.value(0, 1, 1).setEaseLinear().setOnUpdate(
                    (float value) =>
                    {
                        renderer.color = new Color(1f, 1f, 1f, value);
                    }).setOnComplete(() =>
                    {
                        renderer.color = new Color(1f, 1f, 1f, 1f);
                        MainCharacterController.Instance.OnLive();
                    });
            }

            MusicGameController.Instance.PlaySoundOneShort("sfx_revive_counting", 1);

            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Fades the overlay out over 0.2 s, then parks the cause text at y 100 and deactivates the
    /// block.
    /// </summary>
    public void BlockDieEnd()
    {
        CanvasGroup canvasGroupDie = BlockDie.GetComponent<CanvasGroup>();

        LeanTween.value(1, 0, 0.2f).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                canvasGroupDie.alpha = value;
            }).setOnComplete(() =>
            {
                txtRevenger.transform.SetLocalPositionY(100);
                canvasGroupDie.alpha = 0;
                BlockDie.SetActive(false);
            });
    }

    #endregion

    #region loading black

    /// <summary>
    /// Dark loading cover. ImgBack fades to 0.8 alpha and the loading skeleton to full alpha over
    /// 0.3 s. raycastTarget is on, so touches stop at the cover.
    /// </summary>
    public void ActiveLoadingBlack()
    {
        ImgBack.gameObject.SetActive(true);
        skeLoadingBlack.gameObject.SetActive(true);

        ImgBack.transform.GetComponent<CanvasGroup>().alpha = 1;

        Color color = ImgBack.color;
        color.a = 0;
        ImgBack.color = color;
        ImgBack.raycastTarget = true;

        Color colorBug = skeLoadingBlack.color;
        colorBug.a = 0;
        skeLoadingBlack.color = colorBug;

        LeanTween.value(0f, 0.8f, 0.3f).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                color.a = value;
                ImgBack.color = color;
            });

        LeanTween.value(0f, 1f, 0.3f).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                colorBug.a = value;
                skeLoadingBlack.color = colorBug;
            });
    }

    /// <summary>
    /// Fades both from 1 to 0 over 0.3 s. When the skeleton's fade ends, input passes through again
    /// and both objects are deactivated.
    /// </summary>
    public void DisActiveLoadingBlack()
    {
        Color colorBug = skeLoadingBlack.color;
        Color color = ImgBack.color;

        LeanTween.value(1f, 0f, 0.3f).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                color.a = value;
                ImgBack.color = color;
            });

        LeanTween.value(1f, 0f, 0.3f).setEaseLinear().setOnUpdate(
            (float value) =>
            {
                colorBug.a = value;
                skeLoadingBlack.color = colorBug;
            }).setOnComplete(() =>
            {
                ImgBack.raycastTarget = false;
                skeLoadingBlack.gameObject.SetActive(false);
                ImgBack.gameObject.SetActive(false);
            });
    }

    #endregion
    //================================
    int numCoinEffCollected;
    /// <summary>
    /// numCoininCoinOb is the coin value of each flying object, and numCoinEffCollected counts
    /// arrivals. Their product drives the running total shown during the effect.
    /// </summary>
    int numCoininCoinOb;
    List<GameObject> listCoinCollected = new List<GameObject>();
    /// <summary>
    /// Tween ids and spawn coroutine handles for the coin effect, kept so ForceOffEffectCoin can
    /// cancel them.
    /// </summary>
    private List<int> _listLeanTween = new List<int>();
    private List<CoroutineHandle> _listCoroutine = new List<CoroutineHandle>();

    /// <summary>
    /// Gift design table created in Start. The first startup step copies its first entry into the
    /// save.
    /// </summary>
    public FreegiftItemList _giftDesign;

    /// <summary>
    /// Uses up one gift grant and spawns the coin effect: up to 30 coin objects, each after a
    /// random delay of 0.3 to 1.2 s.
    /// </summary>
    public void FreeGiftActive()
    {
        numGetFreeGift--;

        listCoinCollected = new List<GameObject>();
        numCoinEffCollected = 0;


        int coinObjectCount = 30;

        // Integer split: 100 coins give 3 per object, so the text shows only 90 more during the
        // flight, while AddcurrentC later adds the full 100. Below 30 coins, each object is worth
        // 1 and one object is made per coin. A value of 0 spawns no objects, so nothing reaches
        // the final credit.
        numCoininCoinOb = _saveGame.designNumCoinAGift / coinObjectCount;

        if (numCoininCoinOb < 1)
        {
            numCoininCoinOb = 1;
            coinObjectCount = _saveGame.designNumCoinAGift;
        }

        for (int i = 0; i < coinObjectCount; i++)
        {
            float timeDelayOB = UnityEngine.Random.Range(0.3f, 1.2f);

            CoroutineHandle spawnHandle;

            spawnHandle = Timing.RunCoroutine(GameObjectHelper.Instance.DelayMethodCoro_Float(timeDelayOB, () =>
            {
                GameObject coinOb = Instantiate(PanelInGame.Instance.coinInChestObject);
                coinOb.transform.SetParent(btnFreeGift.transform, false);

                Vector3 pos = coinOb.transform.localPosition;

                // Random offset: x is a multiple of 5 from -50 to 45, plus offsetVideo, and y runs
                // from -25 to 45, because the integer Random.Range excludes its upper bound.
                pos += new Vector3(UnityEngine.Random.Range(-10, 10) * 5 + offsetVideo

                , UnityEngine.Random.Range(-5, 10) * 5, 0);

                coinOb.transform.localPosition = pos;

                coinOb.transform.localScale = Vector3.one * 0.7f;

                AddCoinFreeGift(coinOb);
            }));

            _listCoroutine.Add(spawnHandle);
        }
    }

    /// <summary>
    /// Starts a spawned coin's looping animation at 2.5x speed, records the coin for clean-up and
    /// sends it flying after 0.1 to 0.3 s.
    /// </summary>
    private void AddCoinFreeGift(GameObject coinOb)
    {
        if (coinOb == null)
            return;


        SpineAni spiAction = coinOb.transform.GetChild(0).GetComponent<SpineAni>();
        spiAction.PlayAnimationLoop("anim_Gold_loop");

        spiAction.SetTimeScale(2.5f);

        listCoinCollected.Add(coinOb);

        MusicGameController.Instance.PlaySoundOneShort("sfx_use_suns", 1);

        //=>effcoin
        float timeDelay = UnityEngine.Random.Range(0.1f, 0.3f);

        Timing.RunCoroutine(
           GameObjectHelper.Instance.DelayMethodCoro_Float(timeDelay, () =>
           {
               ActiveEffCoinCollect(coinOb);
           }));
    }

    /// <summary>
    /// Flies a coin to the sun-coin icon in 0.6 s. Each arrival shows GetCurrentC plus arrivals
    /// times the per-object value (for example 500 + 4 x 3 = 512) and makes the icon pulse from 1.6
    /// back to 1.1. When arrivals reach the number of recorded coins, all recorded coins are
    /// destroyed, the full designNumCoinAGift is credited, the gift is re-checked and the counter
    /// resets.
    /// </summary>
    private void ActiveEffCoinCollect(GameObject coinOb)
    {
        if (coinOb == null)
            return;

        Vector3 posFinal = PanelTree.Instance.SunCoinIcon.transform.position;

        int tweenId = LeanTween.move(coinOb, posFinal, 0.6f).setEase(LeanTweenType.easeOutExpo).setEaseInBack().setOnComplete((complete) =>
        {
            numCoinEffCollected++;

            // The bit-coin text is updated unless currentCostIsSun is FEATURE_TYPE_DISABLE, in
            // which case the sun-coin text is updated instead.
            if (GameDefineConstant.Instance.currentCostIsSun != GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
            {
                PanelButton.Instance.txtBitCoin.text = (PanelButton.Instance.GetCurrentC()
                    + numCoinEffCollected * numCoininCoinOb).ToString();
            }
            else
            {
                PanelButton.Instance.txtSunCoin.text = (PanelButton.Instance.GetCurrentC()
                    + numCoinEffCollected * numCoininCoinOb).ToString();
            }


            Vector3 scale = PanelTree.Instance.SunCoinIcon.transform.localScale;
            scale.x = scale.y = 1.6f;
            PanelTree.Instance.SunCoinIcon.transform.localScale = scale;
            LeanTween.value(PanelTree.Instance.SunCoinIcon.gameObject, scale.x, 1.1f, 0.1f).setOnUpdate(
           (float value) =>
           {
               scale.x = value;
               scale.y = value;

               MusicGameController.Instance.PlaySoundOneShort("sfx_purchase_done", 1);

               PanelTree.Instance.SunCoinIcon.transform.localScale = scale;
           });

            if (numCoinEffCollected >= listCoinCollected.Count)

            {
                

                // Walks the list from the end, so RemoveAt does not shift the entries still to be
                // removed.
                for (int i = (numCoinEffCollected - 1); i >= 0; i--)
                {
                    Destroy(listCoinCollected[i]);
                    listCoinCollected.RemoveAt(i);
                }

                HasActiveFreeGift();
                PanelButton.Instance.AddcurrentC(_saveGame.designNumCoinAGift);
                numCoinEffCollected = 0;
            }
        }).id;

        // The id is stored so that a forced stop can cancel this flight.
        _listLeanTween.Add(tweenId);

    }

    /// <summary>
    /// Ends the coin effect at once. It returns immediately when no coin object exists. Otherwise
    /// it cancels the live flight tweens, kills the spawn timers, destroys the coins and credits
    /// the full gift, so the reward matches a completed effect.
    /// </summary>
    public void ForceOffEffectCoin()
    {
        if (listCoinCollected == null)
            return;

        if (listCoinCollected.Count <= 0)
            return;

        foreach (var item in _listLeanTween)
        {
            if (LeanTween.descr(item) != null)
            {
                LeanTween.cancel(item);
            }
        }

        foreach (var item in _listCoroutine)
        {
            Timing.KillCoroutines(item);
        }

        _listCoroutine.Clear();

        _listLeanTween.Clear();

        for (int i = (listCoinCollected.Count - 1); i >= 0; i--)
        {
            Destroy(listCoinCollected[i]);
            listCoinCollected.RemoveAt(i);
        }

        HasActiveFreeGift();
        PanelButton.Instance.AddcurrentC(_saveGame.designNumCoinAGift);
        numCoinEffCollected = 0;
    }

    /// <summary>
    /// Zeroes the grants left and the games-played count toward the next gift.
    /// </summary>
    public void ResetInfoFreeGift()
    {
        numGetFreeGift = 0;
        countPlayGame = 0;
    }

    /// <summary>
    /// Decides whether the gift icon shows, but only while the daily cap has not been reached. The
    /// branches are checked in order: the interrupt time has passed; enough games have been played;
    /// grants are left; or none are left and the icon is up, in which case it is hidden. Whether
    /// the icon is up is read from the view-ads button's interactable flag, so it is only shown
    /// from the hidden state.
    /// </summary>
    public void HasActiveFreeGift()
    {
        //check max

        if (_saveGame.numFreeGiftCollectADay >= _saveGame.designMaxGiftADay)
        {
            return;
        }

        // Once the stored time has passed, the counters reset, the icon shows and the deadline is
        // pushed forward.
        if (Utilities.TotalSeconds(_saveGame.timeInterupt) <= Utilities.TotalSeconds(DateTime.Now))
        {
            if (btnFreeGiftViewAds.GetComponent<Button>().interactable == false)
            {
                ResetInfoFreeGift();
                ShowFreeGiftIcon();
            }
            _saveGame.timeInterupt = DateTime.Now + TimeSpan.FromHours(48);//48h
        }
        else if (countPlayGame >= _saveGame.designNumPlayForAGift)
        {
            //if play enought - active freegift icon

            if (btnFreeGiftViewAds.GetComponent<Button>().interactable == false)
            {
                ResetInfoFreeGift();
                // Example: with designNumPlayForAGift 3 and countPlayGame 3, this grants
                // designViewAdsAGift uses.
                numGetFreeGift = _saveGame.designViewAdsAGift;

                ShowFreeGiftIcon();
            }
        }
        else if (numGetFreeGift > 0)
        {
            if (btnFreeGiftViewAds.GetComponent<Button>().interactable == false)
            {
                ShowFreeGiftIcon();
            }
        }
        else if (numGetFreeGift <= 0 && btnFreeGiftViewAds.GetComponent<Button>().interactable == true)
        {
            HideFreeGiftIcon();
        }
    }

    /// <summary>
    /// Needs a rewarded ad; without one it sets the waiting flag so Update can retry. Otherwise the
    /// icon slides in from x 500 over timeHome. Only when it lands does the view-ads button return
    /// to x 0 and become interactable, which marks the icon as shown.
    /// </summary>
    public void ShowFreeGiftIcon()
    {
        if (!AdsController.Instance.HasRewardAds())
        {
            isWaitingForActiveFreeGift = true;
            return;
        }

        FirebaseModuleManagerController.Instance.Analytic_GC.LogEvent_EVENT_ADS_SHOW();

        FirebaseModuleManagerController.Instance.Analytic_GC.LogEvent_INIT_CHEST();


        isWaitingForActiveFreeGift = false;

        countForceRewardAds = 0;

        FirebaseModuleManagerController.Instance.Analytic_GC.LogEvent_EVENT_ADS_SHOW();

        FirebaseModuleManagerController.Instance.Analytic_GC.LogEvent_INIT_CHEST();

        btnFreeGiftViewAds.transform.SetLocalPositionX(500);

        Debug.Log("<^_^> ShowFreeGiftIcon");

        GameObject giftIcon = btnFreeGift.transform.GetChild(0).gameObject;

        giftIcon.transform.SetLocalPositionX(500);

        giftIcon.GetComponent<CanvasGroup>().alpha = 1;

        ltFreeGiftMoveIn = LeanTween.moveLocalX(giftIcon, 0, PanelButton.Instance.timeHome)
            .setEaseOutQuart().setOnComplete(() => 
        {
            btnFreeGiftViewAds.transform.SetLocalPositionX(0);

            btnFreeGiftViewAds.GetComponent<Button>().interactable = true;

            ltFreeGiftMoveIn = null;
        });
    }

    /// <summary>
    /// Fades the icon's CanvasGroup out over half of timeHome. On completion the view-ads button is
    /// disabled and moved to x 500, which marks the icon as hidden.
    /// </summary>
    public void HideFreeGiftIcon()
    {
        Debug.Log("<^_^> HideFreeGiftIcon");

        GameObject giftIcon = btnFreeGift.transform.GetChild(0).gameObject;

        CanvasGroup cg = giftIcon.GetComponent<CanvasGroup>();

        ltFreeGiftMoveOut = LeanTween.alphaCanvas(cg, 0, PanelButton.Instance.timeHome*0.5f)
            .setEaseOutQuart().setOnComplete((object complete) =>
        {

            btnFreeGiftViewAds.GetComponent<Button>().interactable = false;

            btnFreeGiftViewAds.transform.SetLocalPositionX(500);

            ltFreeGiftMoveOut = null;


            Debug.Log("<^_^> HideFreeGiftIcon Completed");

        });



    }

    /// <summary>
    /// On pause, it records the time and, if notifications are on, schedules a beetle notification
    /// for the nearest qualifying flower. When no gift grants are left, it also sets the next gift
    /// time designtimingInteruptForAGift seconds ahead. On resume, it clears notifications and
    /// measures the time away from that record. That time is then used for the online game, the
    /// loading screen and ad warm-up, the gift check and the flower timers.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus) //=> moveOut
        {

            //=> save timeinterupt for freeflower
            _saveGame.timeInteruptForFlower = DateTime.Now;

            //=> check notification state -GetTimeEggMin
            if (_saveGame.isNotifyEnable)
            {
                long min = GetTimeEggMin();

                TimeSpan timeSpan = TimeSpan.FromSeconds(min);

                // Times of 10 s or less get no notification. If no flower qualifies, the 172800
                // returned by GetTimeEggMin schedules the notification 172800 s out.
                if (min > 10)
                {

                    string title = "A new beetle is ready to collect!";

                    if (notifyManager != null)
                    {
                        notifyManager.AddNotification(title, timeSpan);
                    }
                }

            }

            //=> check notification state -timeInterupt
            if (numGetFreeGift <= 0)
            {
                _saveGame.timeInterupt = DateTime.Now + TimeSpan.FromSeconds(_saveGame.designtimingInteruptForAGift);
            }
        }
        else //=> moveIn
        {
            if (notifyManager != null)
            {
                notifyManager.ClearAllScheduleLocalNotification();
            }

            double secondsAway = (DateTime.Now - _saveGame.timeInteruptForFlower).TotalSeconds;

            if (PlayerController.Instance.isOnlineModeActive)
            {
                if (PlayerController.Instance._isGameRunning)
                {
                    // More than 5 s away pauses the online game. A shorter absence advances room
                    // time by the time away plus 1 s (for example 40 + 3 + 1 = 44), moves the
                    // character to a random place and shows the pause panel.
                    if (secondsAway > 5)
                    {
                        PlayerController.Instance.isPaused = true;
                    }

                    else
                    {
                        float newTime = MultiplayerGame.Instance.TimeOfRoom + (float)secondsAway + 1f;

                        MultiplayerGame.Instance.UpdateTimeInGame(newTime);

                        MainCharacterController.Instance.RandomPlace();

                        PanelPause.Instance.MoveIn();
                    }
                }

            }


            if (!skipShowAdsPopUp)
            {
                // Runs only after the first reveal has finished and after more than 30 s away.
                if (_isMoveFirstTimeDone && secondsAway > 30)
                {
                    Debug.Log("<^_^> Interupt ==> loading");
                    //=> load ads if cannot
                    AdsController.Instance.HasRewardAds();
                    AdsController.Instance.HasAdsPopUp();

                    UILoading.Instance.Active();
                }

                HasActiveFreeGift();
            }
            else
            {
                // The skip applies to this one resume only.
                skipShowAdsPopUp = false;
            }

            if (PanelTree.Instance._isActive)
            {
                if (secondsAway > 2)
                {
                    Debug.Log("Update Flower : " + secondsAway);

                    for (int i = 0; i < _saveGame.ListFlower.Count; i++)
                    {

                        // Each flower's FTime moves back by the time away (for example, 60 s
                        // earlier after a minute) before the tree redraws the flowers.
                        _saveGame.ListFlower[i].FTime -= TimeSpan.FromSeconds(secondsAway);

                    }

                    PanelTree.Instance.ResetFlower();

                }


            }
        }
    }

    //______Force stop all leanTween
    public void ForceStopAllLeanTween()
    {
        // Collects the text-kill line tween and whichever gift-icon tweens are still running
        // (their handles are nulled on completion), and passes them to LeanTween.ForceStopNotCase.
        List<LTDescr> lTDescrs = new List<LTDescr>();

        if(TextKillManager.Instance.ltLineMoveTimeOut != null)
        {
            lTDescrs.Add(TextKillManager.Instance.ltLineMoveTimeOut);
        }

        if (ltFreeGiftMoveIn != null)
        {
            lTDescrs.Add(ltFreeGiftMoveIn);
        }

        if (ltFreeGiftMoveOut != null)
        {
            lTDescrs.Add(ltFreeGiftMoveOut);
        }

        LeanTween.ForceStopNotCase(lTDescrs);
    }

    #region rate

    /// <summary>
    /// Opens the rate pop-up, scaling it and its alpha from 0 to 1 over 0.2 s.
    /// </summary>
    public void PopUpRateActive()
    {
        IsRateActive = true;

        panelPopUpRate.SetActive(true);

        LeanTween.value(0, 1, 0.2f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate(
            (float value) =>
            {
                panelPopUpRate.GetComponent<RectTransform>().SetLocalScaleX(value);
                panelPopUpRate.GetComponent<RectTransform>().SetLocalScaleY(value);

                panelPopUpRate.GetComponent<CanvasGroup>().alpha = value;
            });
    }

    /// <summary>
    /// Closes the rate pop-up. When the player has not rated, the next prompt is set 2 days after
    /// dayCurrent and saved.
    /// </summary>
    public void PopUpRateDeActive()
    {
        IsRateActive = false;

        if (!_saveGame.hasRated)
        {
            _saveGame.rateNextDay = _saveGame.dayCurrent + 2; 

            SaveGameManager.SaveGame();
        }

        LeanTween.value(1, 0, 0.2f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate(
            (float value) =>
            {
                panelPopUpRate.GetComponent<RectTransform>().SetLocalScaleX(value);
                panelPopUpRate.GetComponent<RectTransform>().SetLocalScaleY(value);

                panelPopUpRate.GetComponent<CanvasGroup>().alpha = value;

                panelPopUpRate.SetActive(false);
            });
    }

    /// <summary>
    /// hasRated is set before closing, so the close does not reschedule the prompt.
    /// skipShowAdsPopUp stops the return from the store from opening the loading screen.
    /// </summary>
    public void GotoAndroidStore()
    {
        _saveGame.hasRated = true;
        //=>deactive
        PopUpRateDeActive();

        SaveGameManager.SaveGame();

        skipShowAdsPopUp = true;

        Application.OpenURL(GameDefineConstant.GameGoogleStore);
    }

    /// <summary>
    /// Shows the rate pop-up when the player has not yet rated and rateNextDay has come (for
    /// example rateNextDay 12 on dayCurrent 12). Returns whether it did.
    /// </summary>
    public bool CallRating()
    {
        if (!_saveGame.hasRated && _saveGame.rateNextDay <= _saveGame.dayCurrent)
        {
            PopUpRateActive();
            return true;
        }

        return false;
    }


    #endregion


    #region notify


    /// <summary>
    /// Opens the notification pop-up when permission has not yet been asked and notifyNextDay is
    /// due.
    /// </summary>
    public void PopUpNotifyAutho()
    {
        Debug.Log(string.Format("PopUpNotifyAutho - hasPopUpNotifyAuth: {0} -- notifyNextDay: {1} -- dayCurrent: {2}",
            _saveGame.hasPopUpNotifyAuth, _saveGame.notifyNextDay, _saveGame.dayCurrent));
        if (!_saveGame.hasPopUpNotifyAuth && _saveGame.notifyNextDay <= _saveGame.dayCurrent)
        {
            PopUpActive();
        }
    }

    /// <summary>
    /// Marks permission as asked only when there is a notification manager to enable.
    /// </summary>
    public void CallSystemPopUpNotifyAutho()
    {
        //=> call Authorize
        if (notifyManager != null)
        {
            notifyManager.EnableLocalNotification();

            _saveGame.hasPopUpNotifyAuth = true;
        }
    }

    /// <summary>
    /// Opens the notification pop-up with the same 0.2 s scale and fade as the rate pop-up, saving
    /// on each tween update.
    /// </summary>
    public void PopUpActive()
    {
        IsNotyActive = true;

        panelPopUP.SetActive(true);

        LeanTween.value(0, 1, 0.2f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate(
            (float value) =>
            {
                panelPopUP.GetComponent<RectTransform>().SetLocalScaleX(value);
                panelPopUP.GetComponent<RectTransform>().SetLocalScaleY(value);

                panelPopUP.GetComponent<CanvasGroup>().alpha = value;

                SaveGameManager.SaveGame();
            });
    }

    /// <summary>
    /// Closing counterpart of PopUpActive, which also saves on each tween update.
    /// </summary>
    public void PupOpDeActive()
    {
        IsNotyActive = false;

        LeanTween.value(1, 0, 0.2f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate(
            (float value) =>
            {
                panelPopUP.GetComponent<RectTransform>().SetLocalScaleX(value);
                panelPopUP.GetComponent<RectTransform>().SetLocalScaleY(value);

                panelPopUP.GetComponent<CanvasGroup>().alpha = value;

                panelPopUP.SetActive(false);

                SaveGameManager.SaveGame();
            });
    }

    public void PopUpYesButton()
    {
        CallSystemPopUpNotifyAutho();

        PupOpDeActive();
    }

    /// <summary>
    /// The close tween's updates run on later frames, so their SaveGame calls come after this
    /// assignment.
    /// </summary>
    public void PopUpNoButton()
    {
        PupOpDeActive();
        _saveGame.notifyNextDay = _saveGame.dayCurrent + 3; //=> next 3 days
    }

    #endregion

    #region others

    /// <summary>
    /// Reports no network only when the tutorial is done, the device has no reachability and remote
    /// online mode is 1. Before the tutorial ends, it always returns true.
    /// </summary>
    public bool CheckNetWork()
    {
        if (!_saveGame._isDoneTutorial)
        {
            return true;
        }

        if (Application.internetReachability == NetworkReachability.NotReachable &&
            FirebaseRemoteController.Instance.Get_OnlineMode_Active() == 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    #endregion

    #region TimingCounting

    /// <summary>
    /// Returns the shortest FTimeCount among flowers with a positive count and FRare of 2 or more,
    /// truncated to whole seconds. For example, counts 500 and 90 with FRare 2 give 90; if no
    /// flower qualifies, the starting 172800 is returned.
    /// </summary>
    public long GetTimeEggMin()
    {
        float min = 172800;// equal 2days  - 3600 * 48


        for (int i = 0; i < _saveGame.ListFlower.Count; i++)
        {
            if (_saveGame.ListFlower[i].FTimeCount <= 0 || _saveGame.ListFlower[i].FRare < 2)
            {
                continue;
            }

            if (_saveGame.ListFlower[i].FTimeCount < min)
            {
                min = _saveGame.ListFlower[i].FTimeCount;
            }
                     
        }

        return (long)min;
    }

    #endregion

}
