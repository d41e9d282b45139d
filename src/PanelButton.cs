/*
 * Drives the main menu's five-tab bar (Home, Skin, Tree, Shop, Setting) and the wallet, level and
 * backup widgets around it, working on the save held in StartGameManager.Instance._saveGame. Init
 * must run first. It builds _listButton, which every tab and press method indexes, fills the coin
 * and level texts, and starts the backup-button check and the purchase restore. A tab tap goes
 * through onClickButton, which uses currentBtn to pick which LeanTween slides move the old screen
 * out and the new one in, then stores the new index. The press feedback methods scale the same
 * buttons and guard against re-entry with done flags, which onClickButton's delayed callback also
 * resets. Every coin, skin and level change writes straight into the save and calls
 * SaveGameManager.SaveGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using System;
using Spine.Unity;
using Firebase.Storage;
using Firebase.Database;
using Firebase;
public class PanelButton : BrineZoObject
{
    /// <summary>
    /// Assigned in Awake via CreateSingleton with isDontDestroyOnUnload false; Init itself reads
    /// GetCurrentC through it.
    /// </summary>
    public static PanelButton Instance;

    /// <summary>
    /// Hidden together with btnNoAds by RemoveBtnNoAds once no-ads is owned.
    /// </summary>
    public GameObject PanelNoAds;
    public GameObject PanelRestore;
    public GameObject PanelBugCount;

    public Button btnEvent;
    public Button btnAvaBitCoin;
    public Button btnAvaSunCoin;
    public Image imgNew;
    /// <summary>
    /// Built by Init. Indices 0-4 are the Home, Skin, Tree, Shop and Setting buttons, 5-9 their Dis
    /// counterparts in the same order, and 10 the no-ads button, so a tab's pair sits at i and i +
    /// countButton.
    /// </summary>
    private List<Button> _listButton; 

    /// <summary>
    /// Local Y targets for sliding panels. PostionRoof is the on-screen rest position, while
    /// PostionTop and PostionBottom park panels above and below it. PanelTreeHabi leaves to
    /// PostionTop + 500, which is 1500 with these defaults.
    /// </summary>
    public float PostionRoof = 0f;
    public float PostionTop = 1000f;
    public float PostionBottom = -1000f;
    private float PostionRight = 500f;
    private float PostionLeft = -500f;

    public SkeletonGraphic testAni;
    public Text txtBitCoin;
    public Text txtSunCoin;
    public Text txtName;

    [Header("Button Menu")]
    public Button btnHome;
    public Button btnSkin;
    public Button btnTree;
    public Button btnShop;
    public Button btnSetting;
    public Button btnHomeDis;
    public Button btnSkinDis;
    public Button btnTreeDis;
    public Button btnShopDis;
    public Button btnSettingDis;
    public Button btnNoAds;

    public LevelItemList levelItemList;
    public ExpItemList expItemList;
    /// <summary>
    /// The number of tabs, and also the offset from a tab button in _listButton to its Dis twin;
    /// the no-ads button at index 10 lies past both groups.
    /// </summary>
    private int countButton = 5;

    [Header("Home")]
    public GameObject PanelTop;
    public GameObject PanelBottom;
    public GameObject PanelAvatar;

    public GameObject Panel_Main_menu_effect;
    public ParticleSystem rain_effect;
    public ParticleSystem cloud_effect;
    public ParticleSystem leaf_effect;

    public Slider sliderExp;
    public Slider sliderExpFull;
    public Text txtLevel;
    /// <summary>
    /// Set by ActiveNewIcon and cleared when the Tree tab opens. Mirrors imgNew's visibility, which
    /// is switched by alpha rather than by deactivating the object.
    /// </summary>
    private bool _isIconNewActive = false;

    /// <summary>
    /// Duration of every panel slide. onClickButton reopens tapping timeHome - 0.5 seconds after a
    /// switch starts, which is 0.5 s with the default of 1.
    /// </summary>
    public float timeHome = 1f;

    /// <summary>
    /// Re-entry guards for AniButtonDown and AniButtonUp. Each is cleared when a press tween starts
    /// and set again when the tween completes, or by onClickButton's delayed reset.
    /// </summary>
    private bool _isBtnUpDone = true;
    private bool _isBtnDownDone = true;
    /// <summary>
    /// Duration of the button press scale tweens.
    /// </summary>
    private float timetool = 0.2f;
    /// <summary>
    /// Gate for onClickButton. It is false from the moment a tab switch begins until the delayed
    /// callback fires, so taps made during a transition are dropped.
    /// </summary>
    public bool _isCanClick = true;


    /// <summary>
    /// The same kind of guards for AniButtonDown2 and AniButtonUp2 on the avatar coin and event
    /// buttons.
    /// </summary>
    private bool _isBtnUpDone2 = true;
    private bool _isBtnDownDone2 = true;
    [Header("SkinBee")]
    public GameObject PanelSkinBee;
    public int newSkinType;
    public int newSkinId;

    [Header("Tree")]
    public Image TreeBG;
    public GameObject PanelTreeHabi;

    [Header("ShopCoin")]
    public GameObject PanelShopCoin;

    [Header("Setting")]
    public GameObject PanelSetting;

    [Header("Avatar Panel")]
    public Image AvatarBackgroundLongImg;
    public Image AvatarBackgroundSmallImg;
    public Button BackupDataBtn;

    /// <summary>
    /// Index of the open tab, compared with the tapped index to choose transitions. It starts at 0,
    /// and after a switch it holds the index as remapped by onClickButton.
    /// </summary>
    public int currentBtn;

    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance, isDontDestroyOnUnload: false);
    }

    public void ButtonShowRewardVideo()
    {
        AdsController.Instance.ShowAds(FirebaseRemoteConstant.enumAdsType.ADS_TYPE_REWARD);
    }
    public void ButtonShowInterstitial()
    {
        StartGameManager.Instance.CallShowAdsPopUp(false);
    }

    /// <summary>
    /// Asks CountriesFlags for the device location and writes the returned country code into
    /// txtLevel; on a network error it logs and writes "US" instead.
    /// </summary>
    public void GetCountryCode()
    {
        CountriesFlags.GetLocation(this, (data, isNetworkError) =>
        {
            if (!isNetworkError)
            {
                Sprite flag = CountriesFlags.LoadFlag(data.countryCode);
                txtLevel.text = "" + data.countryCode;
            }
            else
            {
                Debug.LogError("You must be connected to internet");
                txtLevel.text = "US";
                Sprite flag = CountriesFlags.LoadFlag("US");
            }
        });
    }

    /// <summary>
    /// Must run before any tab or press method, because those index _listButton, which is created
    /// here. Steps run in order: labels and tab alphas, the content panels' own Init calls,
    /// screen-size adjustment, the level display and backup check, then the no-ads and restore
    /// state.
    /// </summary>
    public void Init()
    {
        #region Init GUI
        //Check text nam length
        if (StartGameManager.Instance._saveGame.Name.Length > 10)
        {
            StartGameManager.Instance._saveGame.Name = StartGameManager.Instance._saveGame.Name.Substring(0, 10) + "...";
        }

        StartGameManager.Instance.inputName.text = StartGameManager.Instance._saveGame.Name;
        // This label shows whichever balance GetCurrentC selects, which is sun coins in one
        // configuration.
        txtBitCoin.text = Instance.GetCurrentC().ToString("n0");
        txtSunCoin.text = StartGameManager.Instance._saveGame.SunCoin.ToString("n0");

        _listButton = new List<Button>();
        _listButton.Add(btnHome);
        _listButton.Add(btnSkin);
        _listButton.Add(btnTree);
        _listButton.Add(btnShop);
        _listButton.Add(btnSetting);
        _listButton.Add(btnHomeDis);
        _listButton.Add(btnSkinDis);
        _listButton.Add(btnTreeDis);
        _listButton.Add(btnShopDis);
        _listButton.Add(btnSettingDis);
        _listButton.Add(btnNoAds);
        // Only the first five entries are touched: Home starts opaque and the other four tab
        // buttons transparent. The Dis buttons and the no-ads button keep their current alpha.
        for (int i = 0; i < countButton; i++)
        {
            if (i == 0)
            {
                AppearButton(_listButton[i]);
            }
            else
            {
                DisAppearButton(_listButton[i]);
            }
        }

        #endregion

        #region Init Content
        SkinManager.Instance.Init();
        PanelTree.Instance.Init();

        PanelShopBee.Instance.Init();
        PanelShopBee.Instance.AddContent();

        UISetting.Instance.Init();
        UIShopCoin.Instance.Init();
        #endregion

        #region Adjust
        // The tree overlay starts hidden; MainSCreenFakeInByOpac reactivates it when the tree
        // screen opens with the tree feature enabled.
        PanelTree.Instance.gameObject.SetActive(false);

        var bugCountRect = PanelBugCount.GetComponent<RectTransform>();
        // Sizes the bug-count panel by screen class: 20 by 20 for Other, and 150 by 150 for Small
        // and Big. Any other value leaves the size unchanged.
        switch ((eScreenType)GameObjectHelper.Instance.DetectScreen())
        {
            case eScreenType.Other:
                bugCountRect.sizeDelta = new Vector2(20, 20);
                break;
            case eScreenType.Small:
                bugCountRect.sizeDelta = new Vector2(150, 150);
                break;
            case eScreenType.Big:
                bugCountRect.sizeDelta = new Vector2(150, 150);
                break;
        }
        #endregion

        #region Init Level-Exp
        // Fresh lists are created on every Init, and the level display below reads itemList from
        // them.
        levelItemList = new LevelItemList();
        expItemList = new ExpItemList();

        // Runs as a coroutine, so the sign-in check happens one frame later rather than inside
        // Init.
        StartCoroutine(SetupAvatarBackupServer());

        // When CurrentLevel equals the list length, the last level is reached: the label shows
        // CurrentLevel and both bars are full. Otherwise the label shows CurrentLevel + 1 and the
        // bar shows CurrentExp as a fraction of the exp entry at index CurrentLevel. For example,
        // level 2, exp 30 and an entry of 120 give "3" and 0.25. The * 1f forces float division,
        // which would otherwise truncate to 0.
        if (StartGameManager.Instance._saveGame.CurrentLevel == levelItemList.itemList.Count)
        {
            sliderExpFull.gameObject.SetActive(true);
            sliderExpFull.value = 1;

            txtLevel.text = "" + StartGameManager.Instance._saveGame.CurrentLevel;
            sliderExp.value = 1f;
        }
        else
        {
            txtLevel.text = "" + (StartGameManager.Instance._saveGame.CurrentLevel + 1);
            sliderExp.value = StartGameManager.Instance._saveGame.CurrentExp * 1f / DesignHelper.ExcelToInt(levelItemList.itemList[StartGameManager.Instance._saveGame.CurrentLevel].exp);
        }

        //Neu remove ads thi mat button remove ads
        if (StartGameManager.Instance._saveGame._IsNoAds)
        {
            // Reapplies the no-ads state on every Init, hiding the button and panels and saving
            // again.
            RemoveBtnNoAds();
        }
        else
        {
            // Restores purchases only while no-ads is not owned. Successful results go to
            // UIShopCoin.AutoRestore, while the failure, completion and restore-failure callbacks
            // only log; an exception thrown by the call itself is logged too.
            try
            {
                UnityIAPController.Instance.RestorePurchases((onBuySuccess) =>
                {
                    UIShopCoin.Instance.AutoRestore(onBuySuccess);
                    Debug.Log("<>==### onBuySuccess SHOW: " + onBuySuccess);
                }, (onBuyFail, onBuyFail2) =>
                {
                    Debug.Log("<>==### onBuyFail SHOW: " + onBuyFail + "==" + onBuyFail2);

                }, (onComplete) =>
                {
                    Debug.Log("<>==### onComplete SHOW: " + onComplete);

                },
                (onRestoreFail) =>
                {
                    Debug.Log("<>==### onRestoreFail SHOW: " + onRestoreFail);
                }
                );
            }
            catch (Exception e)
            {
                Debug.Log("<===### Restore Error " + e);
            }
        }
        #endregion
    }

    /// <summary>
    /// Shows the new marker through alpha; the icon's object stays active in both states.
    /// </summary>
    public void ActiveNewIcon()
    {
        Color colorold = imgNew.color;
        colorold.a = 1;
        imgNew.color = colorold;
        _isIconNewActive = true;
    }

    public void DisActiveNewIcon()
    {
        Color colorold = imgNew.color;
        colorold.a = 0;
        imgNew.color = colorold;
        _isIconNewActive = false;
    }

    /// <summary>
    /// Switches tabs: 0-4 are the tabs and 10 the no-ads button. Each early return for an ignored
    /// tap reopens _isCanClick first, so the gate is not left shut.
    /// </summary>
    public void onClickButton(int index)
    {
        if (!_isCanClick)
        {
            return;
        }

        _isCanClick = false;

        // handle showing panels
        if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE && index == 0)
        {
            index = 2;
        }

        // Index 10 does no tab switch here.
        if(index == 10)
        {
            _isCanClick = true;
            return;
        }

        // Re-tapping the open tab does nothing. With the tree feature disabled, this includes
        // tapping Home while on Tree, after the remap.
        if(currentBtn == index)
        {
            _isCanClick = true;
            return;
        }

        // isDisableAdsPopUp suppresses exactly one popup; it is consumed and cleared here.
        if (!StartGameManager.Instance.isDisableAdsPopUp)
        {
            StartGameManager.Instance.CallShowAdsPopUp(false);
        }
        else
        {
            StartGameManager.Instance.isDisableAdsPopUp = false;
        }

        StartGameManager.Instance.ForceOffEffectCoin();

        // Once the slide is mostly done, reopens tapping, clears all four press guards and
        // restores the avatar button scales, so a press tween cut short by the switch cannot block
        // later presses.
        StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(timeHome - 0.5f, () =>
        {
            _isCanClick = true;

            _isBtnDownDone = true;
            _isBtnUpDone = true;

            _isBtnUpDone2 = true;
            _isBtnDownDone2 = true;

            btnAvaBitCoin.transform.localScale = Vector3.one;
            btnAvaSunCoin.transform.localScale = Vector3.one;
        }));

        if (GameDefineConstant.Instance.particalBg == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
        {
            Panel_Main_menu_effect.gameObject.SetActive(true);
        }

        MusicGameController.Instance.PlaySoundOneShort("sfx_menu_slide_in", 1f);
        // Lights only the chosen tab and fades the others. Because the loop runs upward from 0,
        // when the tree feature is disabled and index is 2, button 0 is faded at i = 0 and then
        // made opaque at i = 2, so the Home button ends up lit for the tree screen.
        for (int i = 0; i < countButton; i++)
        {
            if (i == index)
            {
                if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
                {
                    if (index == 2)
                    {
                        AppearButton(_listButton[0]);
                    }
                    else
                    {
                        AppearButton(_listButton[i]);
                    }
                }
                else
                {
                    AppearButton(_listButton[i]);
                }

                // Returns both the tab button and its Dis twin (i + countButton) to full scale
                // after a press shrink.
                LeanTween.scale(_listButton[i].gameObject, Vector3.one, timetool).setEaseOutExpo().setOnComplete(() =>
                {
                });
                LeanTween.scale(_listButton[i + countButton].gameObject, Vector3.one, timetool).setEaseOutExpo().setOnComplete(() =>
                {
                });
                // Each case picks the outgoing animation from currentBtn, which still holds the
                // previous tab here and is updated only after the loop.
                switch (i)
                {
                    //Home
                    case 0:
                        // Leaving Tree: the tree panel goes to -1000, the home panels come back
                        // and the tree background fades out over 0.3 s.
                        if (currentBtn == 2)
                        {
                            PanelTree.Instance.PanelTreeMoveToTarget(-1000f);
                            ButtonHomeMoveIn();

                            CanvasGroup treeBG = TreeBG.GetComponent<CanvasGroup>();
                            LeanTween.value(1, 0, 0.3f).setEaseLinear().setOnUpdate((float value) =>
                            {
                                treeBG.alpha = value;
                            });
                        }
                        if (currentBtn == 1)
                        {
                            ButtonSkinMoveOutTopDown();
                            if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
                            {
                                ButtonHomeMoveIn();
                            }


                        }
                        if (currentBtn == 3)
                        {
                            ShopCoinToHome();
                        }
                        if (currentBtn == 4)
                        {
                            SettingToHome();
                        }
                        PanelShopBee.Instance._isActive = false;
                        break;
                    //Skin
                    case 1:
                        // From Home, the skin panel rises from below. From Tree with the tree
                        // feature disabled, the tree panel drops and skin enters from above;
                        // otherwise the tree screen exits upward and skin rises from below.
                        if (currentBtn == 0)
                        {
                            if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
                            {
                                ButtonHomeMoveOut();
                            }
                            ButtonSkinMoveInBottomUp();
                        }
                        else if (currentBtn == 2)
                        {
                            if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
                            {
                                PanelTree.Instance.PanelTreeMoveToTarget(-1000f);

                                CanvasGroup treeBG = TreeBG.GetComponent<CanvasGroup>();
                                LeanTween.value(1, 0, 0.3f).setEaseLinear().setOnUpdate((float value) =>
                                {
                                    treeBG.alpha = value;
                                });

                                ButtonSkinMoveInTopDown();
                            }
                            else
                            {
                                ButtonTreeMoveOutBottomUp();
                                PanelTree.Instance.PanelTreeMoveToTarget(1000);

                                ButtonSkinMoveInBottomUp();
                            }
                        }
                        // Puts the select button and its first two children back to full size
                        // before the shop bee data is refreshed.
                        PanelShopBee.Instance.btnSelect.transform.localScale = Vector3.one;
                        PanelShopBee.Instance.btnSelect.transform.GetChild(0).localScale = Vector3.one;
                        PanelShopBee.Instance.btnSelect.transform.GetChild(1).localScale = Vector3.one;

                        PanelShopBee.Instance.UpdateShopSave();

                        PanelShopBee.Instance._isActive = true;
                        PanelTree.Instance._isActive = false;
                        break;
                    //Tree
                    case 2:
                        // Opening the tree tab clears the new marker.
                        if (_isIconNewActive)
                        {
                            DisActiveNewIcon();
                        }
                        if (currentBtn == 0)
                        {
                            if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
                            {
                                ButtonHomeMoveOut();
                            }

                            ButtonTreeMoveInBottomUp();
                        }
                        if (currentBtn == 1)
                        {
                            ButtonSkinMoveOutTopDown();
                            ButtonTreeMoveInBottomUp();
                        }
                        // From Shop or Setting, the tab bar slides back first, the old panel drops
                        // to PostionBottom and the tree screen comes in.
                        if (currentBtn == 3)
                        {
                            PanelButtonUIIn();
                            LeanTween.moveLocalY(PanelShopCoin, PostionBottom, timeHome).setEaseOutExpo();
                            ButtonTreeMoveInBottomUp();
                        }
                        if (currentBtn == 4)
                        {
                            PanelButtonUIIn();
                            LeanTween.moveLocalY(PanelSetting, PostionBottom, timeHome).setEaseOutExpo();
                            ButtonTreeMoveInBottomUp();
                        }
                        PanelTree.Instance.ResetFlower();
                        PanelShopBee.Instance._isActive = false;
                        break;
                    //Shop
                    case 3:
                        // Shop and Setting both slide the tab bar and avatar off-screen, then move
                        // the previous screen out and slide their own panel up from -1000 to 0.
                        UIShopCoin.Instance.ResetUIShopCoin();
                        if (currentBtn == 0)
                        {
                            PanelButtonUIOut();

                            if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
                            {
                                ButtonHomeMoveOut();
                            }

                            ShopCoinMoveIn();
                        }
                        if (currentBtn == 1)
                        {
                            PanelButtonUIOut();

                            ButtonSkinMoveOutBottomUp();
                            ShopCoinMoveIn();
                        }
                        if (currentBtn == 2)
                        {
                            PanelButtonUIOut();

                            ButtonTreeMoveOutBottomUp();
                            ShopCoinMoveIn();
                        }
                        PanelTree.Instance._isActive = false;
                        break;
                    //Setting
                    case 4:
                        UISetting.Instance.ResetPanelSetting();
                        if (currentBtn == 0)
                        {
                            PanelButtonUIOut();

                            if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
                            {
                                ButtonHomeMoveOut();
                            }

                            SettingMoveIn();
                        }
                        if (currentBtn == 1)
                        {
                            PanelButtonUIOut();

                            ButtonSkinMoveOutBottomUp();
                            SettingMoveIn();
                        }
                        if (currentBtn == 2)
                        {
                            PanelButtonUIOut();

                            ButtonTreeMoveOutBottomUp();
                            SettingMoveIn();
                        }
                        PanelTree.Instance._isActive = false;
                        break;
                }
            }
            else
            {
                DisAppearButton(_listButton[i]);
            }
        }
        // Stores the remapped index, so with the tree feature disabled, currentBtn is never 0
        // after a switch.
        currentBtn = index;
    }


    public void UpdateExp()
    {
    }

    /// <summary>
    /// Refreshes the level display after CurrentLevel changes. At the cap the bars fill; below it
    /// the bar is set to 0 rather than read from CurrentExp.
    /// </summary>
    public void AddLevel()
    {
        if (StartGameManager.Instance._saveGame.CurrentLevel == levelItemList.itemList.Count)
        {
            txtLevel.text = "" + StartGameManager.Instance._saveGame.CurrentLevel;
            sliderExp.value = 1f;

            sliderExpFull.gameObject.SetActive(true);
            sliderExpFull.value = 1;
        }
        else
        {
            txtLevel.text = "" + (StartGameManager.Instance._saveGame.CurrentLevel + 1);
            sliderExp.value = 0;
        }
        SaveGameManager.SaveGame();
    }

    /// <summary>
    /// A negative amount is a spend and plays the spend sound. The balance is clamped at 0, so 50
    /// plus -80 gives 0. The label and the save are updated on every call.
    /// </summary>
    public void AddSunCoin(int suncoin)
    {
        if (suncoin < 0)
        {
            MusicGameController.Instance.PlaySoundOneShort("sfx_use_suns", 1f);
        }
        StartGameManager.Instance._saveGame.SunCoin = StartGameManager.Instance._saveGame.SunCoin + suncoin;

        if (StartGameManager.Instance._saveGame.SunCoin < 0)
        {
            StartGameManager.Instance._saveGame.SunCoin = 0;
        }
        txtSunCoin.text = StartGameManager.Instance._saveGame.SunCoin.ToString("n0");
        SaveGameManager.SaveGame();
    }

    /// <summary>
    /// Works like AddSunCoin for BitCoin, without the spend sound.
    /// </summary>
    public void AddBitCoin(int bitcoin)
    {
        StartGameManager.Instance._saveGame.BitCoin = StartGameManager.Instance._saveGame.BitCoin + bitcoin;
        if (StartGameManager.Instance._saveGame.BitCoin < 0)
        {
            StartGameManager.Instance._saveGame.BitCoin = 0;
        }
        txtBitCoin.text = StartGameManager.Instance._saveGame.BitCoin.ToString("n0");
        SaveGameManager.SaveGame();
    }

    /// <summary>
    /// Adds to the balance GetCurrentC reads: sun coins when currentCostIsSun is
    /// FEATURE_TYPE_DISABLE, BitCoin otherwise. Either way a negative amount plays the spend sound,
    /// the result is clamped at 0 and the save is written.
    /// </summary>
    public void AddcurrentC(int value)
    {
        if (GameDefineConstant.Instance.currentCostIsSun == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
        {
            if (value < 0)
            {
                MusicGameController.Instance.PlaySoundOneShort("sfx_use_suns", 1f);
            }
            StartGameManager.Instance._saveGame.SunCoin = StartGameManager.Instance._saveGame.SunCoin + value;
            if (StartGameManager.Instance._saveGame.SunCoin < 0)
            {
                StartGameManager.Instance._saveGame.SunCoin = 0;
            }
            txtSunCoin.text = StartGameManager.Instance._saveGame.SunCoin.ToString("n0");
        }
        else
        {
            if (value < 0)
            {
                MusicGameController.Instance.PlaySoundOneShort("sfx_use_suns", 1f);
            }
            StartGameManager.Instance._saveGame.BitCoin = StartGameManager.Instance._saveGame.BitCoin + value;
            if (StartGameManager.Instance._saveGame.BitCoin < 0)
            {
                StartGameManager.Instance._saveGame.BitCoin = 0;
            }
            txtBitCoin.text = StartGameManager.Instance._saveGame.BitCoin.ToString("n0");
        }
        SaveGameManager.SaveGame();
    }

    /// <summary>
    /// The balance used for costs; its branch matches AddcurrentC, so reads and writes hit the same
    /// currency.
    /// </summary>
    public int GetCurrentC()
    {
        if (GameDefineConstant.Instance.currentCostIsSun == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
        {
            return StartGameManager.Instance._saveGame.SunCoin;
        }
        else
        {
            return StartGameManager.Instance._saveGame.BitCoin;
        }
    }

    /// <summary>
    /// Marks no-ads as owned and hides its button and both related panels; Init also calls this on
    /// later starts.
    /// </summary>
    public void RemoveBtnNoAds()
    {
        StartGameManager.Instance._saveGame._IsNoAds = true;
        btnNoAds.gameObject.SetActive(false);
        PanelNoAds.gameObject.SetActive(false);
        PanelRestore.gameObject.SetActive(false);
        SaveGameManager.SaveGame();
    }

    /// <summary>
    /// Increments the play counter, resets it to 0 if that throws, and saves in either case.
    /// </summary>
    public void AddPlayCount()
    {
        try
        {
            StartGameManager.Instance._saveGame.CountPlay = StartGameManager.Instance._saveGame.CountPlay + 1;

        }
        catch (Exception e)
        {
            Debug.LogError("<====##### Error PanelButton/AddPlayCount() : " + e);
            StartGameManager.Instance._saveGame.CountPlay = 0;
        }
        SaveGameManager.SaveGame();
    }

    /// <summary>
    /// Adds number to the entry matching both skinID and bugrare, or appends a new entry with that
    /// count when no entry matches.
    /// </summary>
    public void AddSkin(int skinID, int bugrare, int number)
    {
        BugSkinModel bugSkinModel = StartGameManager.Instance._saveGame.FindSkin(skinID, bugrare);
        Debug.Log("Added Skin : " + skinID);
        if (bugSkinModel != null)
        {
            bugSkinModel.number = bugSkinModel.number + number;
        }
        else
        {
            bugSkinModel = new BugSkinModel(skinID, bugrare, number);
            StartGameManager.Instance._saveGame.ListBug.Add(bugSkinModel);
        }
        SaveGameManager.SaveGame();
    }

    /// <summary>
    /// Applies a delta to an existing entry and keeps the count at 1 or more. A count of 2 with a
    /// delta of -3 gives -1, which is raised to 1, and the shift panel's left and right ids both go
    /// back to 0. The entry must already exist, since its number is read directly.
    /// </summary>
    public void UpdateSkin(int skinID, int bugrare, int number)
    {
        BugSkinModel bugSkinModel = StartGameManager.Instance._saveGame.FindSkin(skinID, bugrare);
        bugSkinModel.number = bugSkinModel.number + number;
        if (bugSkinModel.number < 1)
        {
            bugSkinModel.number = 1;
            PanelShiftBug.Instance.curruntLeftId = 0;
            PanelShiftBug.Instance.curruntRightId = 0;
            Debug.Log("Remove Skin : " + skinID);
        }
        SaveGameManager.SaveGame();
    }

    /// <summary>
    /// Stores listF itself in the save, so later changes to that list also show up in the save.
    /// </summary>
    public void UpdateListFlower(List<FlowerModel> listF)
    {
        StartGameManager.Instance._saveGame.ListFlower = new List<FlowerModel>();
        StartGameManager.Instance._saveGame.ListFlower = listF;

        SaveGameManager.SaveGame();
    }

    #region Time Play
    /// <summary>
    /// Accumulates play time without saving; the total reaches disk with the next SaveGame call,
    /// such as those the coin methods make.
    /// </summary>
    public void UpdateTimePlay(float TimeAdd)
    {
        StartGameManager.Instance._saveGame.TimePlay = StartGameManager.Instance._saveGame.TimePlay + TimeAdd;
    }
    #endregion

    #region Appear  DisAppear Button
    /// <summary>
    /// Hides by alpha only and leaves the button active. Every entry in _listButton needs a
    /// CanvasGroup for this and for AppearButton.
    /// </summary>
    private void DisAppearButton(Button buttonObj)
    {
        CanvasGroup canvasGroup = buttonObj.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 0;
    }

    private void AppearButton(Button buttonObj)
    {
        CanvasGroup canvasGroup = buttonObj.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 1;
    }

    #endregion

    #region Button Anu
    /// <summary>
    /// Press feedback: shrinks the tab button and its Dis twin to 0.8 and makes a non-current tab
    /// opaque while held; AniButtonUp undoes both. Applies the same Home-to-Tree remap as
    /// onClickButton, so the comparison with currentBtn matches the tab a tap would open.
    /// </summary>
    public void AniButtonDown(int btnNumber)
    {
        if (!_isBtnDownDone)
        {
            return;
        }
        _isBtnDownDone = false;

        // handle showing panels
        if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE && btnNumber == 0)
        {
            btnNumber = 2;
        }

        // The no-ads button has no twin at index 15, so only the button itself is scaled.
        if(btnNumber == 10)
        {
            LeanTween.scale(_listButton[btnNumber].gameObject, Vector3.one * 0.8f, timetool).setEaseOutExpo().setOnComplete(() =>
            {
                _isBtnDownDone = true;
            });
            return;
        }

        if (currentBtn != btnNumber)
        {
            AppearButton(_listButton[btnNumber]);
        }
        // Whichever of the two tweens completes first reopens the guard.
        LeanTween.scale(_listButton[btnNumber].gameObject, Vector3.one * 0.8f, timetool).setEaseOutExpo().setOnComplete(() =>
        {
            _isBtnDownDone = true;
        });
        LeanTween.scale(_listButton[btnNumber + countButton].gameObject, Vector3.one * 0.8f, timetool).setEaseOutExpo().setOnComplete(() =>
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

        // handle showing panels
        if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE && btnNumber == 0)
        {
            btnNumber = 2;
        }

        if(btnNumber == 10)
        {
            LeanTween.scale(_listButton[btnNumber].gameObject, Vector3.one, timetool).setEaseOutExpo().setOnComplete(() =>
            {
                _isBtnUpDone = true;
            });
            return;
        }

        if (currentBtn != btnNumber)
        {
            DisAppearButton(_listButton[btnNumber]);
        }
        LeanTween.scale(_listButton[btnNumber].gameObject, Vector3.one, timetool).setEaseOutExpo().setOnComplete(() =>
        {
            _isBtnUpDone = true;
        });
        LeanTween.scale(_listButton[btnNumber + countButton].gameObject, Vector3.one, timetool).setEaseOutExpo().setOnComplete(() =>
        {
            _isBtnUpDone = true;
        });
    }

    /// <summary>
    /// Indices 0, 1 and 2 select the BitCoin, SunCoin and event avatar buttons. Any other value
    /// plays the tap sound, scales nothing and leaves the guard cleared.
    /// </summary>
    public void AniButtonDown2(int btnNumber)
    {
        if (!_isBtnDownDone2)
        {
            return;
        }
        _isBtnDownDone2 = false;
        MusicGameController.Instance.PlaySoundOneShort("sfx_button_tap", 1f);
        switch (btnNumber)
        {
            case 0:
                LeanTween.scale(btnAvaBitCoin.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() =>
                {
                    _isBtnDownDone2 = true;
                });
                break;
            case 1:
                LeanTween.scale(btnAvaSunCoin.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() =>
                {
                    _isBtnDownDone2 = true;
                });
                break;
            case 2:
                LeanTween.scale(btnEvent.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() =>
                {
                    _isBtnDownDone2 = true;
                });
                break;
        }
    }
    /// <summary>
    /// Releasing either coin button opens the Shop tab (3) once its scale-back finishes; the event
    /// button only scales back.
    /// </summary>
    public void AniButtonUp2(int btnNumber)
    {
        if (!_isBtnUpDone2)
        {
            return;
        }
        _isBtnUpDone2 = false;

        switch (btnNumber)
        {
            case 0:
                LeanTween.scale(btnAvaBitCoin.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() =>
                {
                    _isBtnUpDone2 = true;
                    onClickButton(3);
                });
                break;
            case 1:
                LeanTween.scale(btnAvaSunCoin.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() =>
                {
                    _isBtnUpDone2 = true;
                    onClickButton(3);
                });
                break;
            case 2:
                LeanTween.scale(btnEvent.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() =>
                {
                    _isBtnUpDone2 = true;
                });
                break;
        }
    }

    #endregion
    #region btn Home
    /// <summary>
    /// Both home panels go to PostionTop, above the screen. The home flag drops at once, while
    /// ButtonHomeMoveIn raises it only when the bottom panel's slide completes.
    /// </summary>
    public void ButtonHomeMoveOut()
    {
        StartGameManager.Instance._isBtnHomeActive = false;
        LeanTween.moveLocalY(PanelTop, PostionTop, timeHome).setEaseOutExpo();
        LeanTween.moveLocalY(PanelBottom, PostionTop, timeHome).setEaseOutExpo();
    }

    /// <summary>
    /// The rest Y is 0 with the tree feature disabled and PostionRoof otherwise; the two are equal
    /// unless PostionRoof is changed in the Inspector.
    /// </summary>
    public void ButtonHomeMoveIn()
    {
        if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
        {
            LeanTween.moveLocalY(PanelTop, 0f, timeHome).setEaseOutExpo();
            LeanTween.moveLocalY(PanelBottom, 0f, timeHome).setEaseOutExpo().setOnComplete(() =>
            {
                StartGameManager.Instance._isBtnHomeActive = true;
            });
        }
        else
        {
            LeanTween.moveLocalY(PanelTop, PostionRoof, timeHome).setEaseOutExpo();
            LeanTween.moveLocalY(PanelBottom, PostionRoof, timeHome).setEaseOutExpo().setOnComplete(() =>
            {
                StartGameManager.Instance._isBtnHomeActive = true;
            });
        }
    }
    #endregion


    public void ButtonTreeMoveOut()
    {

    }

    /// <summary>
    /// With the tree feature disabled, the tree screen is PanelTreeHabi: the background fades in
    /// over 0.3 s while the panel rises from PostionBottom to PostionRoof. With the feature
    /// enabled, the PanelTree overlay is faded in instead.
    /// </summary>
    public void ButtonTreeMoveInBottomUp()
    {
        if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
        {
            CanvasGroup treeBG = TreeBG.GetComponent<CanvasGroup>();
            LeanTween.value(0, 1, 0.3f).setEaseLinear().setOnUpdate((float value) =>
            {
                treeBG.alpha = value;
            });

            PanelTreeHabi.transform.SetLocalPositionY(PostionBottom);
            LeanTween.moveLocalY(PanelTreeHabi, PostionRoof, timeHome).setEaseOutExpo();
        }
        else
        {
            MainSCreenFakeInByOpac();
        }
    }
    /// <summary>
    /// The reverse of the above: fades the background out and sends PanelTreeHabi from PostionRoof
    /// up to PostionTop + 500.
    /// </summary>
    public void ButtonTreeMoveOutBottomUp()
    {
        if (GameDefineConstant.Instance.mainScenceWithTree == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
        {
            CanvasGroup treeBG = TreeBG.GetComponent<CanvasGroup>();
            LeanTween.value(1, 0, 0.3f).setEaseLinear().setOnUpdate((float value) =>
            {
                treeBG.alpha = value;
            });

            PanelTreeHabi.transform.SetLocalPositionY(PostionRoof);
            LeanTween.moveLocalY(PanelTreeHabi, PostionTop + 500, timeHome).setEaseOutExpo();
        }
        else
        {
            MainSCreenFakeOutByOpac();
        }
    }

    /// <summary>
    /// Slides the tab bar (this object) to local X 500 and the avatar panel to -1167 - offsetPos.x,
    /// so an offset of 100 gives -1267. With the tree feature enabled, it also closes the tree
    /// overlay and brings the home panels back.
    /// </summary>
    public void PanelButtonUIOut()
    {
        float posX = 500 + 667 + StartGameManager.Instance.offsetPos.x;
        posX = 500;
        LeanTween.moveLocalX(this.gameObject, posX, timeHome).setEaseOutExpo();
        LeanTween.moveLocalX(PanelAvatar, -500 - 667 + -StartGameManager.Instance.offsetPos.x, timeHome).setEaseOutExpo();
        if (GameDefineConstant.Instance.mainScenceWithTree != GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
        {
            ButtonTreeMoveOutBottomUp();
            PanelTree.Instance.PanelTreeMoveToTarget(1000);
            ButtonHomeMoveIn();

            CanvasGroup treeBG = TreeBG.GetComponent<CanvasGroup>();
            LeanTween.value(1, 0, 0.3f).setEaseLinear().setOnUpdate((float value) =>
            {
                treeBG.alpha = value;
            });
        }
    }

    /// <summary>
    /// Returns the tab bar to -0.4 × offsetPos.x (-40 for an offset of 100) and the avatar to -667
    /// + offsetPos.x. justPlayGame requests one ads popup after the slide and is cleared when used.
    /// </summary>
    public void PanelButtonUIIn()
    {
        float posX = 667 + StartGameManager.Instance.offsetPos.x;
        posX = -StartGameManager.Instance.offsetPos.x * 0.4f;
        LeanTween.moveLocalX(this.gameObject, posX, timeHome).setEaseOutExpo().setOnComplete((() =>
                {
                    if (StartGameManager.Instance.justPlayGame)
                    {
                        StartGameManager.Instance.justPlayGame = false;
                        StartGameManager.Instance.CallShowAdsPopUp(forceShow: false);
                    }
                }));
        LeanTween.moveLocalX(PanelAvatar, -667 + StartGameManager.Instance.offsetPos.x, timeHome).setEaseOutExpo();
    }

    /// <summary>
    /// The skin panel enters from below; ButtonSkinMoveInBotUp and ButtonSkinMoveInTopDown both
    /// enter from PostionTop.
    /// </summary>
    public void ButtonSkinMoveInBottomUp()
    {
        PanelSkinBee.transform.SetLocalPositionY(PostionBottom);
        LeanTween.moveLocalY(PanelSkinBee, PostionRoof, timeHome).setEaseOutExpo();
    }

    public void ButtonSkinMoveInBotUp()
    {
        PanelSkinBee.transform.SetLocalPositionY(PostionTop);
        LeanTween.moveLocalY(PanelSkinBee, PostionRoof, timeHome).setEaseOutExpo();
    }

    public void ButtonSkinMoveInTopDown()
    {
        PanelSkinBee.transform.SetLocalPositionY(PostionTop);
        LeanTween.moveLocalY(PanelSkinBee, PostionRoof, timeHome).setEaseOutExpo();
    }

    /// <summary>
    /// Exits downward to PostionBottom; ButtonSkinMoveOutBottomUp exits upward and also marks the
    /// shop bee inactive.
    /// </summary>
    public void ButtonSkinMoveOutTopDown()
    {
        LeanTween.moveLocalY(PanelSkinBee, PostionBottom, timeHome).setEaseOutExpo();
    }


    public void ButtonSkinMoveOutBottomUp()
    {
        PanelShopBee.Instance._isActive = false;
        LeanTween.moveLocalY(PanelSkinBee, PostionTop, timeHome).setEaseOutExpo();
    }

    /// <summary>
    /// Snaps to -1000 and then slides to 0. These are fixed values, so changing PostionBottom or
    /// PostionRoof does not affect this panel's entry.
    /// </summary>
    public void SettingMoveIn()
    {
        PanelSetting.transform.SetLocalPositionY(-1000f);
        LeanTween.moveLocalY(PanelSetting, 0, timeHome).setEaseOutExpo();
    }

    /// <summary>
    /// Reverses an open Setting screen: the tab bar and home panels return while the setting panel
    /// drops to PostionBottom.
    /// </summary>
    public void SettingToHome()
    {
        PanelButtonUIIn();
        ButtonHomeMoveIn();
        LeanTween.moveLocalY(PanelSetting, PostionBottom, timeHome).setEaseOutExpo();
    }

    /// <summary>
    /// Enters the same way as SettingMoveIn, from a fixed -1000 to 0.
    /// </summary>
    public void ShopCoinMoveIn()
    {
        PanelShopCoin.transform.SetLocalPositionY(-1000f);
        LeanTween.moveLocalY(PanelShopCoin, 0, timeHome).setEaseOutExpo();
    }

    public void ShopCoinToHome()
    {
        PanelButtonUIIn();
        ButtonHomeMoveIn();
        LeanTween.moveLocalY(PanelShopCoin, PostionBottom, timeHome).setEaseOutExpo();
    }

    /// <summary>
    /// Waits one frame, then shows the backup button when there is no signed-in user or sync is not
    /// set up, and hides it otherwise. RefreshGUI repeats the same choice.
    /// </summary>
    public IEnumerator SetupAvatarBackupServer()
    {
        yield return null;

        if (FirebaseModuleManagerController.Instance.Authentication_GC.Auth.CurrentUser != null)
        {
            Debug.Log(string.Format("<>===### UserID: {0}", FirebaseModuleManagerController.Instance.Authentication_GC.Auth.CurrentUser.UserId));
        }

        if (FirebaseModuleManagerController.Instance.Authentication_GC.Auth.CurrentUser == null || !StartGameManager.Instance._saveGame.IsSetupSyncData)
        {
            ShowAvatarWithBackUpData();
        }
        else
        {
            ShowAvatarWithoutBackUpData();
        }
    }

    public void ShowAvatarWithBackUpData()
    {
        Debug.Log("<====#### ShowAvatarWithBackUpData");

        UISetting.Instance.btnFbBackup.gameObject.SetActive(true);
    }

    public void ShowAvatarWithoutBackUpData()
    {
        Debug.Log("<====#### ShowAvatarWithoutBackUpData");
        // The buttons close the backup button's gap only on the call that hides it, not on later
        // calls.
        if (!UISetting.Instance.btnFbBackup.gameObject.activeSelf)
        {
            return;
        }
        UISetting.Instance.btnFbBackup.gameObject.SetActive(false);

        // The shifts are relative to the current positions. They move the buttons 46 units: sound
        // and notification down, contact and the two social buttons up.
        float offsetPosY = 46f;
        UISetting.Instance.btnSound.transform.SetLocalPositionY(UISetting.Instance.btnSound.transform.localPosition.y - offsetPosY);
        UISetting.Instance.btnNoti.transform.SetLocalPositionY(UISetting.Instance.btnNoti.transform.localPosition.y - offsetPosY);
        UISetting.Instance.btnContact.transform.SetLocalPositionY(UISetting.Instance.btnContact.transform.localPosition.y + offsetPosY);
        UISetting.Instance.btnFb.transform.SetLocalPositionY(UISetting.Instance.btnFb.transform.localPosition.y + offsetPosY);
        UISetting.Instance.btnTw.transform.SetLocalPositionY(UISetting.Instance.btnTw.transform.localPosition.y + offsetPosY);
    }

    /// <summary>
    /// Sets skipShowAdsPopUp before starting the backup.
    /// </summary>
    public void OnBackupBtnTouch()
    {
        StartGameManager.Instance.skipShowAdsPopUp = true;
        SyncingDataController.Instance.BackupDataProgress();
    }

    /// <summary>
    /// Refreshes the name, the current-currency balance and the backup button state from the save.
    /// </summary>
    public void RefreshGUI()
    {
        txtName.text = StartGameManager.Instance._saveGame.Name;

        txtBitCoin.text = GetCurrentC().ToString("n0");

        if (FirebaseModuleManagerController.Instance.Authentication_GC.Auth.CurrentUser == null || !StartGameManager.Instance._saveGame.IsSetupSyncData)
        {
            ShowAvatarWithBackUpData();
        }
        else
        {
            ShowAvatarWithoutBackUpData();
        }
    }

    public void LoadAds()
    {
        AdsController.Instance.LoadAllAds();
    }

    /// <summary>
    /// The tree overlay is activated first, so its CanvasGroup fade to 1 can be seen. The
    /// background is made opaque at once and the home flag is cleared.
    /// </summary>
    public void MainSCreenFakeInByOpac()
    {
        PanelTree.Instance.gameObject.SetActive(true);
        LeanTween.alphaCanvas(PanelTree.Instance.gameObject.GetComponent<CanvasGroup>(), 1, 0.3f).setOnUpdate((float value) =>
        {
        });
        PanelTree.Instance.PanelTreeMoveToTarget(PostionRoof);
        TreeBG.GetComponent<CanvasGroup>().alpha = 1;
        StartGameManager.Instance._isBtnHomeActive = false;
    }

    public void MainSCreenFakeOutByOpac()
    {
        // The overlay is deactivated from the update callback once the fade reaches 0.
        // PanelTreeHabi is snapped back to PostionRoof and the home flag is set immediately, not
        // when the fade ends.
        LeanTween.alphaCanvas(PanelTree.Instance.gameObject.GetComponent<CanvasGroup>(), 0, 0.3f).setOnUpdate((value) =>
        {
            if (value <= 0)
            {
                PanelTree.Instance.gameObject.SetActive(false);
            }
        });
        PanelTreeHabi.transform.SetLocalPositionY(PostionRoof);
        TreeBG.GetComponent<CanvasGroup>().alpha = 1;
        StartGameManager.Instance._isBtnHomeActive = true;
    }
}
