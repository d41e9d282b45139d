/*
 * Shows a dialog saying there are not enough coins or suns, and offers the first shop pack, in
 * list order, that covers the shortfall. MoveInUI fills the dialog through ResetUI and animates it
 * in. ButtonYes hands the chosen pack index to UIShopCoin. ButtonNo closes the dialog through
 * MoveOutUI, which fades it out and deactivates the panel. The chosen pack is held in indexIAP
 * between ResetUI and ButtonYes, and the press and release animations share two flags that block
 * overlapping tweens.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UINoCoins : BrineZoObject
{
    /// <summary>
    /// Set by CreateSingleton in Awake; other scripts reach the dialog through this field.
    /// </summary>
    public static UINoCoins Instance;
    public bool _isActive = false;
    public GameObject PanelNotCoin;
    private CanvasGroup canvasGroupShow;

    public Image imgBG, imgDialog;
    public Text txtSunCoin;

    public Text txtMessage;
    public Button btnNo, btnYes;

    /// <summary>
    /// Zero-based shop index of the pack offered by the last ResetUI; ButtonYes buys it.
    /// </summary>
    private int indexIAP = 0;

    private readonly string NO_COINS = "Not enough coin!";
    private readonly string NO_SUNS = "Not enough sun!";

    /// <summary>
    /// Each flag is false while its press or release scale tween runs, so a second call of the same
    /// kind is ignored until the tween's completion callback sets the flag back.
    /// </summary>
    private bool _isBtnUpDone = true;
    private bool _isBtnDownDone = true;
    private float timetool = 0.2f;

    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
        Init();
    }
    public void Init()
    {
        // The panel starts hidden; ResetUI is the only method here that shows it again.
        PanelNotCoin.SetActive(false);
    }
    public void ResetUI(int valueNeed, bool isSun)
    {
        PanelNotCoin.SetActive(true);
        UIShopCoin.Instance.gameObject.SetActive(true);
        // canvasGroupShow is assigned only here, so MoveOutUI relies on ResetUI having run at
        // least once.
        canvasGroupShow = PanelNotCoin.transform.GetComponent<CanvasGroup>();
        canvasGroupShow.alpha = 1;

        // Color is a struct, so the alpha change takes effect only when the copy is written back.
        // Alpha 0 and scale 0.5 give MoveInUI's tweens a fixed starting point.
        Color backgroundColor = imgBG.color;
        backgroundColor.a = 0;
        imgBG.color = backgroundColor;
        imgDialog.transform.localScale = Vector3.one * 0.5f;

        // Clearing both flags re-enables presses if an earlier tween was stopped before its
        // completion callback ran.
        _isBtnUpDone = true;
        _isBtnDownDone = true;

        // These defaults survive only when the pack list is empty, and indexIAP then keeps its
        // previous value.
        string valuePrice = "0";
        string priceCoin = "0";
        string nameCoinAndSun = "suns";
        if (isSun)
        {
            List<IAP> _list = UIShopCoin.Instance._listSunCoin;
            txtSunCoin.text = NO_SUNS;
            // Keeps the first pack whose value is at least valueNeed (for ints, Value - valueNeed
            // > -1 means Value >= valueNeed), otherwise the last pack. For example, packs 10, 50,
            // 100 with a need of 30 pick 50, while a need of 500 ends on 100.
            for (int i = 0; i < _list.Count; i++)
            {
                int Value = DesignHelper.ExcelToInt(_list[i].value);
                if (Value - valueNeed > -1)
                {
                    valuePrice = _list[i].value;
                    priceCoin = _list[i].price;
                    // The pack's num is treated as one-based, so one is subtracted to get the shop
                    // index.
                    indexIAP = DesignHelper.ExcelToInt(_list[i].num) - 1;
                    break;
                }
                else
                {
                    valuePrice = _list[i].value;
                    priceCoin = _list[i].price;
                    indexIAP = DesignHelper.ExcelToInt(_list[i].num) - 1;
                }
            }
        }
        else
        {
            nameCoinAndSun = "coins";
            // Same selection as the sun branch, run over the coin packs.
            List<IAP> _list = UIShopCoin.Instance._listBitCoin;
            txtSunCoin.text = NO_COINS;
            for (int i = 0; i < _list.Count; i++)
            {
                int Value = DesignHelper.ExcelToInt(_list[i].value);
                if (Value - valueNeed > -1)
                {
                    valuePrice = _list[i].value;
                    priceCoin = _list[i].price;
                    indexIAP = DesignHelper.ExcelToInt(_list[i].num) - 1;
                    break;
                }
                else
                {
                    valuePrice = _list[i].value;
                    priceCoin = _list[i].price;
                    indexIAP = DesignHelper.ExcelToInt(_list[i].num) - 1;
                }
            }
        }
        string moneySing = "$ ";
        // A need of exactly one names the needed amount in the singular, "sun" or "coin"; the pack
        // keeps the plural.
        if (valueNeed > 1)
        {
            // For example, a need of 30 coins with pack value "50" gives "You need 30 more
            // coins.", then a second line offering 50 coins for the pack price after "$ ".
            txtMessage.text = string.Format("You need {0} more {1}. \n Buy {2} {3} for {4} {5}?", valueNeed, nameCoinAndSun, valuePrice, nameCoinAndSun, moneySing, priceCoin);
        }
        else
        {
            txtMessage.text = string.Format("You need {0} more {1}. \n Buy {2} {3} for {4} {5}?", valueNeed, isSun ? "sun" : "coin", valuePrice, nameCoinAndSun, moneySing, priceCoin);
        }
    }
    public void MoveInUI(int valueBuy, bool isSun)
    {
        _isActive = true;
        ResetUI(valueBuy, isSun);
        PanelNotCoin.transform.SetLocalPositionY(0);
        Color colorBG = imgBG.color;
        // The background fades from 0 to 1 over 0.4 s. colorBG is captured once and written back
        // on each update, so only its alpha changes.
        LeanTween.value(0, 1, 0.4f).setOnUpdate((float value) =>
        {
            colorBG.a = value;
            imgBG.color = colorBG;
        });

        // After a 0.1 s delay the dialog grows from 0.5 to 1.2 over 0.2 s, then settles at 1 over
        // 0.1 s, giving a pop of about 0.4 s in total.
        LeanTween.scale(imgDialog.gameObject, Vector3.one * 1.2f, 0.2f).setDelay(0.1f).setOnComplete(() =>
        {
            LeanTween.scale(imgDialog.gameObject, Vector3.one, 0.1f);
        });

    }

    public void MoveOutUI()
    {
        _isActive = false;
        if (PanelInGame.Instance._isActive)
        {
            PanelInGame.Instance._isButtonVideoActive = false;
        }
        // Alpha is forced to 1 so the fade starts from fully visible even if an earlier fade was
        // interrupted.
        canvasGroupShow.alpha = 1;

        Color colorBG = imgBG.color;
        LeanTween.value(1, 0, 0.3f).setOnUpdate((float value) =>
        {
            colorBG.a = value;
            imgBG.color = colorBG;
        });
        LeanTween.value(1, 0, 0.3f).setOnUpdate((float value) =>
        {
            canvasGroupShow.alpha = value;
        }).setOnComplete(() => { PanelNotCoin.SetActive(false); });

        LeanTween.scale(imgDialog.gameObject, Vector3.zero, 0.2f);

        // When StartGameManager's free-gift button is not interactable, closing also refreshes the
        // free-gift info and sets numGetFreeGift back to the design value from the save before
        // showing the icon.
        if (!StartGameManager.Instance.btnFreeGiftViewAds.GetComponent<Button>().interactable)
        {
            StartGameManager.Instance.ResetInfoFreeGift();
            StartGameManager.Instance.numGetFreeGift = StartGameManager.Instance._saveGame.designViewAdsAGift;
            StartGameManager.Instance.ShowFreeGiftIcon();
        }
    }

    public void ButtonYes()
    {
        // ButtonYes itself does not close the dialog.
        UIShopCoin.Instance.ButtonBuy(indexIAP);
    }
    public void ButtonNo()
    {
        MoveOutUI();
    }
    public void AniButtonDown(int btnNumber)
    {
        if (!_isBtnDownDone)
            return;
        _isBtnDownDone = false;
        // 0 is btnNo and 1 is btnYes. Any other number starts no tween, so the flag stays false
        // until ResetUI clears it.
        switch (btnNumber)
        {
            case 0:
                LeanTween.scale(btnNo.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() => _isBtnDownDone = true);
                break;
            case 1:
                LeanTween.scale(btnYes.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() => _isBtnDownDone = true);
                break;
        }
    }

    /// <summary>
    /// The release counterpart of AniButtonDown: it scales the same button back to 1, with its own
    /// flag.
    /// </summary>
    public void AniButtonUp(int btnNumber)
    {
        if (!_isBtnUpDone)
            return;
        _isBtnUpDone = false;
        switch (btnNumber)
        {
            case 0:
                LeanTween.scale(btnNo.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() => { _isBtnUpDone = true; });
                break;
            case 1:
                LeanTween.scale(btnYes.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() => _isBtnUpDone = true);
                break;
        }
    }
}
